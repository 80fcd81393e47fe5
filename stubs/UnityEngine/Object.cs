// Stand-in for UnityEngine (engine core): Object with Unity's null semantics, Instantiate, Destroy, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int nextId;
		internal int instanceId = ++nextId;
		internal bool destroyed;
		internal string objName = "";

		public string name
		{
			get { return GetName(); }
			set { SetName(value); }
		}
		internal virtual string GetName() { return objName; }
		internal virtual void SetName(string value) { objName = value; }

		public int GetInstanceID() { return instanceId; }
		public override string ToString() { return name + " (" + GetType().FullName + ")"; }
		public override int GetHashCode() { return instanceId; }
		public override bool Equals(object other)
		{
			Object o = other as Object;
			if (other != null && o == null) return false;
			return this == o;
		}

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b)
		{
			if (ReferenceEquals(a, b)) return true;
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return false;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		// Instantiate: a deep copy of the hierarchy (see Cloning.cs); Awake/OnEnable run on the clone before it returns.
		public static Object Instantiate(Object original) { return Cloner.Instantiate(original, null, false, null, null); }
		public static Object Instantiate(Object original, Transform parent) { return Cloner.Instantiate(original, parent, false, null, null); }
		public static Object Instantiate(Object original, Transform parent, bool instantiateInWorldSpace) { return Cloner.Instantiate(original, parent, instantiateInWorldSpace, null, null); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Cloner.Instantiate(original, null, true, position, rotation); }
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation, Transform parent) { return Cloner.Instantiate(original, parent, true, position, rotation); }
		public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }
		public static T Instantiate<T>(T original, Transform parent) where T : Object { return (T)Instantiate((Object)original, parent); }
		public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object { return (T)Instantiate((Object)original, parent, worldPositionStays); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return (T)Instantiate((Object)original, position, rotation); }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object { return (T)Instantiate((Object)original, position, rotation, parent); }

		internal Object CloneAsset() { Object o = (Object)MemberwiseClone(); o.instanceId = ++nextId; return o; }

		// Destroy happens at the end of the frame (or after t seconds of scaled time).
		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t)
		{
			if (obj == null) return;
			EngineHost.QueueDestroy(obj, t);
		}
		public static void DestroyImmediate(Object obj) { if (obj != null) EngineHost.DestroyNow(obj, true); }
		/// <summary>
		/// The allowDestroyingAssets flag is ignored here, whereas Unity refuses to destroy an
		/// asset unless it is true.
		/// </summary>
		public static void DestroyImmediate(Object obj, bool allowDestroyingAssets) { DestroyImmediate(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if (go == null && target is Component) go = ((Component)target).gameObject;
			// The root of any object is marked here, whereas Unity applies DontDestroyOnLoad only
			// to root objects or components on them and only warns when given a child.
			if (go != null) go.transform.root.gameObject.dontDestroy = true;
		}

		// Finds only components on active objects of the loaded scenes (templates, and inactive objects unless asked for, are skipped).
		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			List<Object> list = FindAll(type, true);
			return list.Count > 0 ? list[0] : null;
		}
		public static T[] FindObjectsOfType<T>() where T : Object { return FindAll(typeof(T), false).ConvertAll(o => (T)o).ToArray(); }
		public static T[] FindObjectsOfType<T>(bool includeInactive) where T : Object { return FindAll(typeof(T), false, includeInactive).ConvertAll(o => (T)o).ToArray(); }
		public static Object[] FindObjectsOfType(Type type) { return FindAll(type, false).ToArray(); }
		static List<Object> FindAll(Type type, bool first, bool includeInactive = false)
		{
			List<Object> found = new List<Object>();
			List<GameObject> all = EngineHost.objects;
			for (int i = 0; i < all.Count; i++)
			{
				GameObject go = all[i];
				if (go.destroyed || !includeInactive && !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) found.Add(go);
				else
					foreach (Component c in go.components)
						if (!c.destroyed && type.IsInstanceOfType(c)) { found.Add(c); if (first) return found; }
				if (first && found.Count > 0) return found;
			}
			return found;
		}
	}
}
