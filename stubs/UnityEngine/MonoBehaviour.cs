// Stand-in for UnityEngine (engine core): MonoBehaviour lifecycle, Invoke and coroutines, yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;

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
				EngineHost.StopCoroutines(this, null);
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
		public bool IsInvoking() { return EngineHost.IsInvoking(this, null); }
		public bool IsInvoking(string methodName) { return EngineHost.IsInvoking(this, methodName); }

		public Coroutine StartCoroutine(IEnumerator routine) { return EngineHost.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			var m = EngineHost.FindMethod(GetType(), methodName, value != null ? 1 : 0);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			return EngineHost.StartCoroutine(this, (IEnumerator)m.Invoke(this, value != null ? new[] { value } : null), methodName);
		}
		public void StopCoroutine(IEnumerator routine) { EngineHost.StopCoroutine(this, routine); }
		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.done = true; }
		public void StopCoroutine(string methodName) { EngineHost.StopCoroutines(this, methodName); }
		public void StopAllCoroutines() { EngineHost.StopCoroutines(this, null); }

		public static void print(object message) { Debug.Log(message); }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string methodName;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;        // what the top routine yielded
		internal double wakeAt;      // for WaitForSeconds(Realtime)
		internal int yieldFrame;     // frame of the last yield
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class WaitForSecondsRealtime
	{
		internal float seconds;
		public WaitForSecondsRealtime(float time) { seconds = time; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public sealed class WaitForFixedUpdate : YieldInstruction { }

	// Scene loads in progress: progress climbs to 0.9 over two frames, then the scene activates once allowed.
	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		internal float progressValue;
		internal bool doneFlag;
		public bool isDone { get { return doneFlag; } }
		public float progress { get { return progressValue; } }
		public bool allowSceneActivation { get; set; } = true;
	}
}
