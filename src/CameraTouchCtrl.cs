using UnityEngine;

/// <summary>
/// Garage orbit camera: this object is the pivot and cameraTransform the camera under it. While
/// control is on, dragging with the mouse or a finger turns the pivot (yaw) and tilts it (pitch,
/// clamped).
/// </summary>
public class CameraTouchCtrl : MonoBehaviour
{
	public Transform cameraTransform;
	public float rotateSpeed = 5f;
	public float minPitch = -10f;
	public float maxPitch = 60f;
	private bool controlEnabled = true;
	private float yaw;
	private float pitch;

	void Start ()
	{
		ReadAngles ();
	}

	/// <summary>
	/// Garage turns control off while it tweens the pivot, and back on after; the angles are then
	/// read again so the next drag starts from where the tween left the pivot.
	/// </summary>
	public void ToggleCameraControl (bool flag)
	{
		controlEnabled = flag;
		if (flag) {
			ReadAngles ();
		}
	}

	void ReadAngles ()
	{
		Vector3 angles = transform.localEulerAngles;
		yaw = angles.y;
		pitch = Mathf.DeltaAngle (0, angles.x);
	}

	void Update ()
	{
		if (!controlEnabled || !Input.GetMouseButton (0)) {
			return;
		}
		yaw += Input.GetAxis ("Mouse X") * rotateSpeed;
		pitch = Mathf.Clamp (pitch - Input.GetAxis ("Mouse Y") * rotateSpeed, minPitch, maxPitch);
		transform.localEulerAngles = new Vector3 (pitch, yaw, 0);
	}
}
