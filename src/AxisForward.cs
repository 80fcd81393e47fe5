using UnityEngine;

/// <summary>
/// Turns this object so that one of its own axes points along a world direction (by default the
/// road's, +z), the other way round when inverse is set.
/// </summary>
public class AxisForward : MonoBehaviour
{
	public VectorAxis.Axis axis = VectorAxis.Axis.Z;
	public Vector3 forward = Vector3.forward;
	public bool inverse;

	public void LookForwardWithAxis ()
	{
		Vector3 localAxis = Vector3.zero;
		VectorAxis.SetValue (ref localAxis, axis, inverse ? -1 : 1);
		Vector3 worldAxis = transform.rotation * localAxis;
		transform.rotation = Quaternion.FromToRotation (worldAxis, forward) * transform.rotation;
	}
}
