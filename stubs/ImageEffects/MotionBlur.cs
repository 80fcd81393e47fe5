// Stand-in for UnityStandardAssets.ImageEffects (Standard Assets camera effects): MotionBlur as plain state, nothing drawn.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class MotionBlur : MonoBehaviour
	{
		public float blurAmount = 0.8f;
	}
}
