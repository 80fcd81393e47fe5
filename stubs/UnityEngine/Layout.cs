// Stand-in for UnityEngine (engine core): TextAnchor, a plain value used by the UI stand-in.
namespace UnityEngine
{
	public enum TextAnchor { UpperLeft = 0, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
