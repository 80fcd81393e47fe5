// Stand-in for UnityEngine (engine core): Input fed by the host (EngineHost.SetAxis / PressKey).
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		None = 0, Escape = 27, Space = 32, R = 114, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276, Menu = 319,
	}

	public static class Input
	{
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static readonly HashSet<KeyCode> queued = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		internal static void ResetAll() { axes.Clear(); queued.Clear(); down.Clear(); }
		// A pressed key is down for one frame.
		internal static void BeginFrame()
		{
			down.Clear();
			down.UnionWith(queued);
			queued.Clear();
		}

		public static float GetAxis(string axisName) { float v; return axes.TryGetValue(axisName, out v) ? v : 0f; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetMouseButton(int button) { return false; }
	}
}
