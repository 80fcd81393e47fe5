// Stand-in for CnControls (on-screen joystick plugin): its axes are the engine's Input axes, which the host sets.
using UnityEngine;

namespace CnControls
{
	public class CnInputManager
	{
		public static float GetAxis(string axisName)
		{
			return Input.GetAxis(axisName);
		}
	}

	/// <summary>
	/// On-screen d-pad axis; headless, its axis comes through Input like the others.
	/// </summary>
	public class DpadAxis : MonoBehaviour
	{
	}
}
