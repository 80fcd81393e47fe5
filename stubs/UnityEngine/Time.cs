// Stand-in for UnityEngine (engine core): Time, advanced by EngineHost.Step (scaled, unscaled and fixed clocks).
namespace UnityEngine
{
	public static class Time
	{
		internal static double now, unscaledNow, fixedNow;
		internal static float dt, udt, scale = 1f, fixedStep = 0.02f;
		internal static int frames;
		internal static bool inFixed;

		internal static void ResetAll()
		{
			now = unscaledNow = fixedNow = 0;
			dt = udt = 0f; scale = 1f; fixedStep = 0.02f; frames = 0; inFixed = false;
		}
		internal static void BeginFrame(float frameTime)
		{
			frames++;
			udt = frameTime;
			dt = frameTime * scale;
			unscaledNow += udt;
			now += dt;
		}

		// Inside FixedUpdate (and physics callbacks) time and deltaTime are the fixed step's.
		public static float time { get { return (float)(inFixed ? fixedNow : now); } }
		public static float deltaTime { get { return inFixed ? fixedStep : dt; } }
		public static float unscaledTime { get { return (float)unscaledNow; } }
		public static float unscaledDeltaTime { get { return udt; } }
		public static float realtimeSinceStartup { get { return (float)unscaledNow; } }
		public static float fixedDeltaTime { get { return fixedStep; } set { fixedStep = value > 0.0001f ? value : 0.0001f; } }
		public static float timeScale { get { return scale; } set { scale = value < 0f ? 0f : value; } }
		public static int frameCount { get { return frames; } }
	}
}
