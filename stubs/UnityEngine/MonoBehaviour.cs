// Stand-in for UnityEngine (engine core): MonoBehaviour lifecycle, Invoke, scene loads in progress.
using System;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, onEnabled;
		internal EngineHost.Messages messages;

		// Awake once the object is first active, then OnEnable/OnDisable as active && enabled changes.
		internal void Refresh()
		{
			if (destroyed || go == null || go.isTemplate || EngineHost.suppress > 0) return;
			if (!go.activeInHierarchy)
			{
				if (onEnabled) { onEnabled = false; EngineHost.CallLife(this, messages.OnDisable); }
				return;
			}
			if (!awoken)
			{
				awoken = true;
				EngineHost.CallLife(this, messages.Awake);
				if (destroyed || !go.activeInHierarchy) return;
			}
			if (enabledFlag && !onEnabled) { onEnabled = true; EngineHost.CallLife(this, messages.OnEnable); }
			else if (!enabledFlag && onEnabled) { onEnabled = false; EngineHost.CallLife(this, messages.OnDisable); }
		}

		public void Invoke(string methodName, float time) { EngineHost.AddInvoke(this, methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { EngineHost.AddInvoke(this, methodName, time, repeatRate); }
		public void CancelInvoke() { EngineHost.CancelInvoke(this, null); }
		public void CancelInvoke(string methodName) { EngineHost.CancelInvoke(this, methodName); }

		public static void print(object message) { Debug.Log(message); }
	}

	// Scene loads in progress: progress climbs to 0.9 over two frames, then the scene activates once allowed.
	public class AsyncOperation
	{
		internal string scene;
		internal float progressValue;
		internal bool doneFlag;
		public bool isDone { get { return doneFlag; } }
		public float progress { get { return progressValue; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}
