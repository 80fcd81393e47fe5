// Stand-in for UnityEngine (engine core): the host-facing EngineHost, scene and prefab registry, the frame loop.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineHost
	{
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<string, Func<GameObject>> prefabs = new Dictionary<string, Func<GameObject>>();
		static string dataFolder, resourcesFolder;

		public static float FrameTime { get; set; } = 1f / 30f;
		public static bool Quitting { get; internal set; }
		public static event Action<string> Log;

		public static string DataFolder
		{
			get
			{
				if (dataFolder == null)
				{
					string env = Environment.GetEnvironmentVariable("TRAFFIC_RACER_DATA");
					dataFolder = !string.IsNullOrEmpty(env) ? env
						: Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "traffic-racer");
				}
				return dataFolder;
			}
			set { dataFolder = value; PlayerPrefs.Unload(); }
		}
		public static string ResourcesFolder
		{
			get { return resourcesFolder ?? Path.Combine(AppContext.BaseDirectory, "Resources"); }
			set { resourcesFolder = value; }
		}

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }
		public static void RegisterPrefab(string path, Func<GameObject> build) { prefabs[path] = build; }
		public static void SetAxis(string name, float value) { Input.axes[name] = value; }
		public static void PressKey(KeyCode key) { Input.queued.Add(key); }
		// whether one of the event's listeners calls target's method (which button a click goes through)
		public static bool Calls(Events.UnityEventBase e, object target, string method) { return e.calls.Exists(c => c.Key.Target == target && c.Key.Method.Name == method); }

		public static void Step(int frames = 1)
		{
			for (int i = 0; i < frames; i++) Frame();
		}

		// Destroys every object (DontDestroyOnLoad ones too) silently, clears time, input, loads, caches; keeps registrations.
		public static void Reset()
		{
			foreach (GameObject go in objects) { go.destroyed = true; foreach (Component c in go.components) c.destroyed = true; }
			foreach (GameObject go in prefabCache.Values) go.destroyed = true;
			objects.Clear(); behaviours.Clear(); invokes.Clear(); destroyQueue.Clear();
			prefabCache.Clear(); Resources.cache.Clear();
			pendingScene = null; pendingOp = null; sceneName = ""; inFrame = loading = false; suppress = building = prefabDepth = 0;
			Time.ResetAll(); Input.ResetAll(); Random.Reset();
			Quitting = false;
			PlayerPrefs.Unload();
			PlayerPrefs.Load();
		}

		// ---- state shared with the rest of the stand-in ----
		internal static readonly List<GameObject> objects = new List<GameObject>();       // scene objects, creation order
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		internal static readonly Dictionary<string, GameObject> prefabCache = new Dictionary<string, GameObject>();
		internal static int suppress, building, prefabDepth;
		internal static bool inFrame, loading;
		internal static string sceneName = "";
		static string pendingScene;
		static AsyncOperation pendingOp;

		internal static void Register(GameObject go) { if (!go.isTemplate) objects.Add(go); }
		internal static void Register(MonoBehaviour mb) { mb.messages = Messages.Of(mb.GetType()); if (!mb.go.isTemplate) behaviours.Add(mb); }
		internal static GameObject[] Snapshot() { return objects.ToArray(); }
		internal static void WriteLog(string line) { Console.WriteLine(line); Log?.Invoke(line); }

		// ---- frame ----
		static void Frame()
		{
			inFrame = true;
			Input.BeginFrame();
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadSceneNow(s); }
			Time.BeginFrame(FrameTime);

			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour mb = behaviours[i];
				if (mb.started || mb.destroyed || !mb.onEnabled || !mb.go.activeInHierarchy) continue;
				mb.started = true;
				CallLife(mb, mb.messages.Start);
			}

			float step = Time.fixedDeltaTime;
			while (Time.fixedNow + step <= Time.now + 1e-6)
			{
				Time.fixedNow += step;
				Time.inFixed = true;
				RunAll(m => m.FixedUpdate);
				try { Physics.Simulate(step); }
				catch (Exception e) { Debug.LogException(e); }
				Time.inFixed = false;
			}
			RunAll(m => m.Update);
			RunInvokes();
			RunAll(m => m.LateUpdate);
			RunDestroys();
			AdvanceLoad();
			Compact();
			inFrame = false;
			if (pendingScene != null) { string s = pendingScene; pendingScene = null; LoadSceneNow(s); }
		}

		static void RunAll(Func<Messages, MethodInfo> pick)
		{
			for (int i = 0; i < behaviours.Count; i++)
			{
				MonoBehaviour mb = behaviours[i];
				MethodInfo m = pick(mb.messages);
				if (m == null || !mb.started || mb.destroyed || !mb.onEnabled || !mb.go.activeInHierarchy) continue;
				CallLife(mb, m);
			}
		}

		static void Compact()
		{
			objects.RemoveAll(g => g.destroyed);
			behaviours.RemoveAll(b => b.destroyed);
		}

		// ---- messages by reflection ----
		internal sealed class Messages
		{
			static readonly Dictionary<Type, Messages> cache = new Dictionary<Type, Messages>();
			internal MethodInfo Awake, OnEnable, Start, Update, FixedUpdate, LateUpdate, OnDisable, OnDestroy;
			internal static Messages Of(Type t)
			{
				Messages m;
				if (cache.TryGetValue(t, out m)) return m;
				m = new Messages
				{
					Awake = FindMethod(t, "Awake", 0), OnEnable = FindMethod(t, "OnEnable", 0), Start = FindMethod(t, "Start", 0),
					Update = FindMethod(t, "Update", 0), FixedUpdate = FindMethod(t, "FixedUpdate", 0), LateUpdate = FindMethod(t, "LateUpdate", 0),
					OnDisable = FindMethod(t, "OnDisable", 0), OnDestroy = FindMethod(t, "OnDestroy", 0),
				};
				cache[t] = m;
				return m;
			}
		}
		static readonly Dictionary<(Type, string, int), MethodInfo> methodCache = new Dictionary<(Type, string, int), MethodInfo>();
		// A method of the script's own classes (any access) by name and parameter count.
		internal static MethodInfo FindMethod(Type type, string name, int args)
		{
			MethodInfo found;
			if (methodCache.TryGetValue((type, name, args), out found)) return found;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (m.Name == name && m.GetParameters().Length == args && !m.IsGenericMethodDefinition) { found = m; break; }
				if (found != null) break;
			}
			methodCache[(type, name, args)] = found;
			return found;
		}

		// Exceptions in scripts are logged and the loop goes on, as in Unity.
		internal static object CallLife(MonoBehaviour mb, MethodInfo m, object[] args = null)
		{
			if (m == null) return null;
			try { return m.Invoke(mb, BindingFlags.DoNotWrapExceptions, null, args, null); }
			catch (Exception e) { Debug.LogException(e); return null; }
		}

		internal static bool CallMessage(MonoBehaviour mb, string name, object value)
		{
			Type t = mb.GetType();
			MethodInfo m1 = FindMethod(t, name, 1);
			MethodInfo m0 = FindMethod(t, name, 0);
			if (m1 != null && (value != null || m0 == null))
			{
				Type p = m1.GetParameters()[0].ParameterType;
				if (value == null ? p.IsValueType : !p.IsInstanceOfType(value)) return false;
				CallLife(mb, m1, new[] { value });
				return true;
			}
			if (m0 != null) { CallLife(mb, m0); return true; }
			return false;
		}

		// ---- Invoke ----
		sealed class Invocation { internal MonoBehaviour owner; internal string name; internal double due; internal float rate; internal bool dead; }
		static readonly List<Invocation> invokes = new List<Invocation>();
		internal static void AddInvoke(MonoBehaviour mb, string name, float time, float rate)
		{
			invokes.Add(new Invocation { owner = mb, name = name, due = Time.now + Math.Max(0f, time), rate = rate });
		}
		internal static void CancelInvoke(MonoBehaviour mb, string name)
		{
			foreach (Invocation i in invokes) if (i.owner == (object)mb && (name == null || i.name == name)) i.dead = true;
		}
		static void RunInvokes()
		{
			while (true)
			{
				Invocation next = null;
				foreach (Invocation i in invokes)
					if (!i.dead && i.due <= Time.now + 1e-6 && (next == null || i.due < next.due)) next = i;
				if (next == null) break;
				if (next.rate > 0f) next.due += next.rate; else next.dead = true;
				if (next.owner.destroyed) { next.dead = true; continue; }
				MethodInfo m = FindMethod(next.owner.GetType(), next.name, 0);
				if (m == null) { Debug.LogError("Trying to Invoke method: " + next.owner.GetType().Name + "." + next.name + " couldn't be called."); continue; }
				CallLife(next.owner, m);
			}
			invokes.RemoveAll(i => i.dead);
		}

		// ---- destroy ----
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		internal static void QueueDestroy(Object obj, float delay)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, Time.now + Math.Max(0f, delay)));
		}
		static void RunDestroys()
		{
			List<KeyValuePair<Object, double>> due = destroyQueue.FindAll(p => p.Value <= Time.now + 1e-6);
			destroyQueue.RemoveAll(p => p.Value <= Time.now + 1e-6);
			foreach (var p in due) if (p.Key != null) DestroyNow(p.Key, false);
		}
		// OnDisable where enabled, OnDestroy where awoken, then the object and its children equal null.
		internal static void DestroyNow(Object obj, bool immediate)
		{
			GameObject go = obj as GameObject;
			if (go != null) { DestroyTree(go); if (go.tr.parent != null) go.tr.parent.children.Remove(go.tr); return; }
			Component c = obj as Component;
			if (c == null) { obj.destroyed = true; return; }
			if (c is Transform) { Debug.LogError("Destroying the transform component is not permitted. Destroy the GameObject instead."); return; }
			DestroyComponent(c);
			c.go.components.Remove(c);
		}
		static void DestroyTree(GameObject go)
		{
			if (go.destroyed) return;
			foreach (Component c in go.components.ToArray()) DestroyComponent(c);
			foreach (Transform child in go.tr.children.ToArray()) DestroyTree(child.gameObject);
			go.destroyed = true;
		}
		static void DestroyComponent(Component c)
		{
			if (c.destroyed) return;
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null)
			{
				CancelInvoke(mb, null);
				if (mb.onEnabled) { mb.onEnabled = false; CallLife(mb, mb.messages.OnDisable); }
				if (mb.awoken) CallLife(mb, mb.messages.OnDestroy);
			}
			c.destroyed = true;
		}

		// ---- building scenes and prefabs ----
		internal static void LoadScene(string name, AsyncOperation op)
		{
			if (!scenes.ContainsKey(name))
			{
				Debug.LogError("Scene '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			if (op != null) { op.scene = name; pendingOp = op; return; }
			if (inFrame || loading) pendingScene = name;
			else LoadSceneNow(name);
		}
		static void AdvanceLoad()
		{
			AsyncOperation op = pendingOp;
			if (op == null) return;
			// Progress rises by a fixed 0.3 per frame up to 0.9 (0 → 0.3 → 0.6 → 0.9), where Unity
			// reports real loading; as in Unity, it holds at 0.9 until allowSceneActivation is
			// set, and the next pass then marks it done and the scene is built at the end of that
			// same frame.
			if (op.progressValue < 0.9f) { op.progressValue = Math.Min(0.9f, op.progressValue + 0.3f); return; }
			if (!op.allowSceneActivation) return;
			pendingOp = null;
			pendingScene = op.scene;
			op.progressValue = 1f;
			op.doneFlag = true;
		}
		static void LoadSceneNow(string name)
		{
			loading = true;
			try
			{
				foreach (GameObject go in Snapshot())
					if (!go.destroyed && go.tr.parent == null && !go.dontDestroy) DestroyTree(go);
				destroyQueue.RemoveAll(p => p.Key == null);
				sceneName = name;
				int firstObject = objects.Count, firstBehaviour = behaviours.Count;
				suppress++; building++;
				try
				{
					scenes[name]();
					Cloner.Fill(objects.GetRange(firstObject, objects.Count - firstObject), true);
				}
				finally { suppress--; building--; }
				for (int i = firstBehaviour; i < behaviours.Count; i++) behaviours[i].Refresh();
			}
			finally { loading = false; }
		}
		// The template of a registered prefab, built once (its scripts never run).
		internal static GameObject Prefab(string path)
		{
			GameObject go;
			if (prefabCache.TryGetValue(path, out go) && go != null) return go;
			Func<GameObject> build;
			if (!prefabs.TryGetValue(path, out build)) return null;
			suppress++; building++; prefabDepth++;
			try
			{
				go = build();
				if (go != null)
				{
					List<GameObject> all = new List<GameObject>();
					foreach (Transform t in go.GetComponentsInChildren<Transform>(true)) all.Add(t.gameObject);
					Cloner.Fill(all, false);
				}
			}
			finally { suppress--; building--; prefabDepth--; }
			prefabCache[path] = go;
			return go;
		}
	}
}
