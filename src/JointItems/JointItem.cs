using System.Collections.Generic;
using UnityEngine;

namespace JointItems
{
	/// <summary>
	/// Base of the joint items: an action value on one axis of actionCurrentValue, applied to
	/// itemRoot by the subclass; connected items refresh after a change.
	/// </summary>
	public class JointItem : MonoBehaviour
	{
		public Transform itemRoot;
		public JointActionAxis actionAxis;
		public Vector3 actionCurrentValue;
		public List<JointItem> connectedItems = new List<JointItem>();

		public virtual void Reset()
		{
			itemRoot = transform;
		}

		public virtual void Init()
		{
		}

		public virtual void FreshItem()
		{
		}

		public float GetCurrentValue()
		{
			return actionCurrentValue[(int)actionAxis];
		}

		public virtual void SetCurrentValue(float value)
		{
			actionCurrentValue[(int)actionAxis] = value;
		}

		/// <summary>
		/// Undoes the scale of itemRoot on a point local to it.
		/// </summary>
		public void LocalScalePositionToNormalScale(ref Vector3 localPosition)
		{
			localPosition = Vector3.Scale(localPosition, itemRoot.localScale);
		}

		public void FreshConnectedItem()
		{
			for (int i = 0; i < connectedItems.Count; i++)
			{
				if (connectedItems[i] != null)
				{
					connectedItems[i].FreshItem();
				}
			}
		}
	}
}
