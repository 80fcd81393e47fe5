using UnityEngine;

/// <summary>
/// Copies one property (position, rotation or scale) of a target onto this object, combined with
/// value: added, multiplied or divided component by component, or value alone. World reads and
/// writes world values; Local and Self the local ones (a world scale is written as local scale).
/// </summary>
public class TransformTrack : MonoBehaviour
{
	public Transform target;
	public TransformProperties property = TransformProperties.Position;
	public TransformAdjustSpace space = TransformAdjustSpace.World;
	public TransformAdjustCalculation calculation = TransformAdjustCalculation.Addition;
	public Vector3 value;

	public void TrackInfo ()
	{
		if (target == null) {
			return;
		}
		bool world = space == TransformAdjustSpace.World;
		Vector3 result;
		if (property == TransformProperties.Position) {
			result = Calculate (world ? target.position : target.localPosition);
			if (world) {
				transform.position = result;
			} else {
				transform.localPosition = result;
			}
		} else if (property == TransformProperties.Rotaition) {
			result = Calculate (world ? target.eulerAngles : target.localEulerAngles);
			if (world) {
				transform.eulerAngles = result;
			} else {
				transform.localEulerAngles = result;
			}
		} else {
			transform.localScale = Calculate (world ? target.lossyScale : target.localScale);
		}
	}

	Vector3 Calculate (Vector3 source)
	{
		switch (calculation) {
		case TransformAdjustCalculation.Addition:
			return source + value;
		case TransformAdjustCalculation.multiply:
			return Vector3.Scale (source, value);
		case TransformAdjustCalculation.Divide:
			return new Vector3 (source.x / value.x, source.y / value.y, source.z / value.z);
		}
		return value;
	}
}
