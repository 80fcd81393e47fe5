// Stand-in for UnityEngine.Events: UnityEvent and UnityAction.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine.Events
{
	public delegate void UnityAction();
	public delegate void UnityAction<T0>(T0 arg0);
	public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);
	public delegate void UnityAction<T0, T1, T2>(T0 arg0, T1 arg1, T2 arg2);

	// Listeners added while a scene or prefab is built count as the scene's persistent calls:
	// Instantiate copies them (re-aimed at the clone) and RemoveAllListeners keeps them.
	[Serializable]
	public abstract class UnityEventBase
	{
		internal readonly List<KeyValuePair<Delegate, bool>> calls = new List<KeyValuePair<Delegate, bool>>();

		protected void Add(Delegate d) { if (d != null) calls.Add(new KeyValuePair<Delegate, bool>(d, EngineHost.building > 0)); }
		protected void Remove(Delegate d)
		{
			int i = calls.FindIndex(c => c.Key.Equals(d));
			if (i >= 0) calls.RemoveAt(i);
		}
		/// <summary>
		/// In Unity, every listener added by AddListener is a runtime listener: RemoveAllListeners
		/// drops it and GetPersistentEventCount never counts it. Here, listeners added during a
		/// scene or prefab build are kept and counted.
		/// </summary>
		public void RemoveAllListeners() { calls.RemoveAll(c => !c.Value); }
		public int GetPersistentEventCount() { int n = 0; foreach (var c in calls) if (c.Value) n++; return n; }
		protected Delegate[] Snapshot() { Delegate[] a = new Delegate[calls.Count]; for (int i = 0; i < a.Length; i++) a[i] = calls[i].Key; return a; }

		internal UnityEventBase CloneFor(Dictionary<Object, Object> map)
		{
			UnityEventBase n = (UnityEventBase)Activator.CreateInstance(GetType(), true);
			foreach (var c in calls)
			{
				if (!c.Value) continue;
				Delegate d = c.Key;
				Object target = d.Target as Object;
				Object clone;
				if (!ReferenceEquals(target, null) && map.TryGetValue(target, out clone)) d = Delegate.CreateDelegate(d.GetType(), clone, d.Method);
				else if (ReferenceEquals(target, null) && d.Target != null && d.Target.GetType().IsDefined(typeof(CompilerGeneratedAttribute), false))
				{
					// a call with arguments (a closure): the objects it holds point into the clone too
					object copy = d.Target.GetType().GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(d.Target, null);
					foreach (FieldInfo f in copy.GetType().GetFields())
						if (f.GetValue(copy) is Object && map.TryGetValue((Object)f.GetValue(copy), out clone)) f.SetValue(copy, clone);
					d = Delegate.CreateDelegate(d.GetType(), copy, d.Method);
				}
				n.calls.Add(new KeyValuePair<Delegate, bool>(d, true));
			}
			return n;
		}
	}

	[Serializable]
	public class UnityEvent : UnityEventBase
	{
		public void AddListener(UnityAction call) { Add(call); }
		public void RemoveListener(UnityAction call) { Remove(call); }
		public void Invoke() { foreach (Delegate d in Snapshot()) ((UnityAction)d)(); }
	}

	[Serializable]
	public abstract class UnityEvent<T0> : UnityEventBase
	{
		public void AddListener(UnityAction<T0> call) { Add(call); }
		public void RemoveListener(UnityAction<T0> call) { Remove(call); }
		public void Invoke(T0 arg0) { foreach (Delegate d in Snapshot()) ((UnityAction<T0>)d)(arg0); }
	}

	[Serializable]
	public abstract class UnityEvent<T0, T1> : UnityEventBase
	{
		public void AddListener(UnityAction<T0, T1> call) { Add(call); }
		public void RemoveListener(UnityAction<T0, T1> call) { Remove(call); }
		public void Invoke(T0 arg0, T1 arg1) { foreach (Delegate d in Snapshot()) ((UnityAction<T0, T1>)d)(arg0, arg1); }
	}
}
