using UnityEngine;

/// <summary>
/// Turntable: turns this object about its local up axis at rotateSpeed degrees per second while
/// turning is on.
/// </summary>
public class AutoRotation : MonoBehaviour
{
	public float rotateSpeed = 10f;
	private bool rotating = true;

	/// <summary>
	/// Garage turns it off while it tweens the floor, and back on after.
	/// </summary>
	public void ToggleCameraControl (bool flag)
	{
		rotating = flag;
	}

	void Update ()
	{
		if (!rotating) {
			return;
		}
		Vector3 angles = transform.localEulerAngles;
		angles.y += rotateSpeed * Time.deltaTime;
		transform.localEulerAngles = angles;
	}
}
