// Stand-in for UnityEngine immediate-mode GUI and editor gizmos (Event, EventType, Gizmos): no GUI events, nothing drawn.
namespace UnityEngine
{
	public enum EventType { MouseDown = 0, MouseUp = 1, MouseMove = 2, MouseDrag = 3, KeyDown = 4, KeyUp = 5, ScrollWheel = 6, Repaint = 7, Layout = 8, Ignore = 11 }

	public class Event
	{
		public EventType type = EventType.Ignore;
		public Vector2 delta;
		/// <summary>No input reaches the GUI headless: always an ignored event.</summary>
		public static Event current { get { return new Event(); } }
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name, bool allowScaling) { }
	}
}
