// Stand-in for UnityEngine.UI.ScrollRect (Unity UI): content, axes, normalized position and velocity as plain state.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		[System.Serializable]
		public class ScrollRectEvent : UnityEvent<Vector2> { }

		public RectTransform content;
		public RectTransform viewport;
		public bool horizontal = true;
		public bool vertical = true;
		public ScrollRectEvent onValueChanged = new ScrollRectEvent();

		Vector2 m_Velocity;
		float m_Horizontal, m_Vertical;

		public Vector2 velocity { get { return m_Velocity; } set { m_Velocity = value; } }
		public void StopMovement() { m_Velocity = Vector2.zero; }

		public Vector2 normalizedPosition
		{
			get { return new Vector2(m_Horizontal, m_Vertical); }
			set { SetNormalizedPosition(value.x, value.y); }
		}
		public float horizontalNormalizedPosition { get { return m_Horizontal; } set { SetNormalizedPosition(value, m_Vertical); } }
		public float verticalNormalizedPosition { get { return m_Vertical; } set { SetNormalizedPosition(m_Horizontal, value); } }

		/// <summary>
		/// Only the two numbers are stored; unlike Unity, content is never moved and the position
		/// is not read from its bounds.
		/// </summary>
		void SetNormalizedPosition(float h, float v)
		{
			if (h == m_Horizontal && v == m_Vertical) return;
			m_Horizontal = h;
			m_Vertical = v;
			onValueChanged.Invoke(normalizedPosition);
		}
	}
}
