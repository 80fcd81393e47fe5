/*
 * Holds one UITween reference assigned in the Inspector.
 */
using milaTor.Widget;
using UnityEngine;

public class TweenSaver : MonoBehaviour
{
	public UITween tween;
}
