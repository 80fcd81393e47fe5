/*
 * Declares an empty component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using GDGeek;

public class Setting : MonoBehaviour
{
}
