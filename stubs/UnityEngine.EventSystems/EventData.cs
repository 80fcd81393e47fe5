// Stand-in for UnityEngine.EventSystems event data (Unity UI): BaseEventData, PointerEventData.
namespace UnityEngine.EventSystems
{
	/// <summary>
	/// Made without an EventSystem here; in Unity both event-data constructors take one.
	/// </summary>
	public class BaseEventData
	{
		public bool used { get; private set; }
		public void Use() { used = true; }
		public virtual void Reset() { used = false; }
	}

	public class PointerEventData : BaseEventData
	{
		public enum InputButton { Left = 0, Right = 1, Middle = 2 }

		public int pointerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public InputButton button { get; set; }
		public int clickCount { get; set; }
		public float clickTime { get; set; }
		public bool dragging { get; set; }
		public bool eligibleForClick { get; set; }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
	}
}
