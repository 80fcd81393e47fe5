using UnityEngine;

/// <summary>
/// Lays the active children of this object on a ring of radius around its Y axis, in sibling
/// order: child i at i * 360 / count degrees, child 0 in front (towards -Z), each turned to face
/// the front when its turn comes.
/// </summary>
public class SetPositionCircles : MonoBehaviour
{
	public float radius = 300;

	[ContextMenu("SetElementPosition")]
	public void SetElementPosition()
	{
		int count = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			if (transform.GetChild(i).gameObject.activeSelf)
			{
				count++;
			}
		}
		float step = count > 0 ? 360f / count : 0;
		int index = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (!child.gameObject.activeSelf)
			{
				continue;
			}
			float angle = index * step;
			float radian = angle * Mathf.Deg2Rad;
			child.localPosition = new Vector3(Mathf.Sin(radian) * radius, 0, -Mathf.Cos(radian) * radius);
			child.localRotation = Quaternion.Euler(0, -angle, 0);
			index++;
		}
	}
}
