/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using milaTor.Widget;

public class RateMenu : MonoBehaviour
{
}
