// Stand-in for UnityEngine (engine core): Instantiate's deep copy and the filling of serialized fields of built scenes/prefabs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine.Events;

namespace UnityEngine
{
	internal static class Cloner
	{
		static readonly Assembly stubs = typeof(Object).Assembly;
		static readonly object Skip = new object();

		internal static Object Instantiate(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
		{
			if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
			GameObject src = original as GameObject;
			if (src == null && original is Component) src = ((Component)original).gameObject;
			if (src == null)
			{
				Object asset = original.CloneAsset();
				asset.name = original.name + "(Clone)";
				return asset;
			}
			var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			var pairs = new List<KeyValuePair<Component, Component>>();
			GameObject root;
			EngineHost.suppress++;
			try
			{
				root = CloneTree(src, map, pairs);
				root.name = src.name + "(Clone)";
				foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
				Transform t = root.tr;
				if (parent == null || position.HasValue || worldSpace) { t.localPosition = src.tr.position; t.localRotation = src.tr.rotation; }
				if (parent != null) t.SetParent(parent, worldSpace && !position.HasValue);
				if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
			}
			finally { EngineHost.suppress--; }
			root.RefreshTree();
			return map[original];
		}

		static GameObject CloneTree(GameObject src, Dictionary<Object, Object> map, List<KeyValuePair<Component, Component>> pairs)
		{
			GameObject g = new GameObject(src.name);
			g.layer = src.layer;
			g.activeFlag = src.activeFlag;
			map[src] = g;
			map[src.tr] = g.tr;
			g.tr.CopyFrom(src.tr);
			foreach (Component c in src.components)
			{
				if (c is Transform || c.destroyed) continue;
				Component n = g.AddComponentInternal(c.GetType());
				if (c is Behaviour) ((Behaviour)n).enabledFlag = ((Behaviour)c).enabledFlag;
				map[c] = n;
				pairs.Add(new KeyValuePair<Component, Component>(c, n));
			}
			foreach (Transform child in src.tr.children)
			{
				GameObject cg = CloneTree(child.gameObject, map, pairs);
				cg.tr.Attach(g.tr);
			}
			return g;
		}

		// Serialized fields: public or [SerializeField] in the project's classes; every field of the stand-ins' own
		// components (their plain state). Never static, readonly or [NonSerialized].
		static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
		static FieldInfo[] Fields(Type type)
		{
			FieldInfo[] cached;
			if (fieldCache.TryGetValue(type, out cached)) return cached;
			List<FieldInfo> list = new List<FieldInfo>();
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != typeof(Object); t = t.BaseType)
			{
				bool all = t.Assembly == stubs;
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false)) continue;
					if (!all && !f.IsPublic && !f.IsDefined(typeof(SerializeField), true)) continue;
					list.Add(f);
				}
			}
			return fieldCache[type] = list.ToArray();
		}

		static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
		{
			foreach (FieldInfo f in Fields(src.GetType()))
			{
				object v = Copy(f.GetValue(src), map, 0);
				if (v != Skip) f.SetValue(dst, v);
			}
		}

		// Engine objects inside the clone are remapped, lists/arrays/[Serializable] classes copied, the rest kept.
		static object Copy(object v, Dictionary<Object, Object> map, int depth)
		{
			if (v == null) return null;
			Object o = v as Object;
			if (!ReferenceEquals(o, null)) { Object n; return map.TryGetValue(o, out n) ? n : o; }
			Type t = v.GetType();
			if (t.IsPrimitive || t.IsEnum || v is string || v is decimal) return v;
			if (v is UnityEventBase) return ((UnityEventBase)v).CloneFor(map);
			if (v is Delegate || depth > 10) return Skip;
			if (t.IsArray)
			{
				Array a = (Array)v;
				if (t.GetArrayRank() != 1) return Skip;
				Array n = Array.CreateInstance(t.GetElementType(), a.Length);
				for (int i = 0; i < a.Length; i++)
				{
					object x = Copy(a.GetValue(i), map, depth + 1);
					if (x == Skip) return Skip;
					n.SetValue(x, i);
				}
				return n;
			}
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
			{
				IList n = (IList)Activator.CreateInstance(t);
				foreach (object e in (IList)v)
				{
					object x = Copy(e, map, depth + 1);
					if (x == Skip) return Skip;
					n.Add(x);
				}
				return n;
			}
			if (t.IsValueType && t.Assembly == stubs) return v;
			if (!t.IsDefined(typeof(SerializableAttribute), false) || t.Assembly.FullName.StartsWith("System")) return t.IsValueType ? v : Skip;
			object copy = New(t);
			foreach (FieldInfo f in Fields(t))
			{
				object x = Copy(f.GetValue(v), map, depth + 1);
				if (x != Skip) f.SetValue(copy, x);
			}
			return copy;
		}

		static object New(Type t)
		{
			if (t.IsValueType || t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) == null)
				return RuntimeHelpers.GetUninitializedObject(t);
			return Activator.CreateInstance(t, true);
		}

		// After a scene or prefab builder: fill every still-null serialized field of the project's components
		// the way a scene would hold it (see the engine contract).
		internal static void Fill(List<GameObject> scope, bool sceneWide)
		{
			var queue = new Queue<MonoBehaviour>();
			foreach (GameObject go in scope)
				foreach (Component c in go.components)
					if (c is MonoBehaviour && c.GetType().Assembly != stubs) queue.Enqueue((MonoBehaviour)c);
			while (queue.Count > 0)
			{
				MonoBehaviour mb = queue.Dequeue();
				if (mb.destroyed) continue;
				foreach (FieldInfo f in Fields(mb.GetType()))
				{
					if (f.DeclaringType.Assembly == stubs || f.IsDefined(typeof(HideInInspector), true)) continue;
					Type ft = f.FieldType;
					object v = f.GetValue(mb);
					if (v != null) continue;
					if (typeof(Object).IsAssignableFrom(ft))
					{
						Object made = Make(ft, f.Name, mb, scope, sceneWide, queue);
						if (!ReferenceEquals(made, null)) f.SetValue(mb, made);
					}
					else if (ft == typeof(string)) f.SetValue(mb, "");
					else if (ft.IsArray) f.SetValue(mb, Array.CreateInstance(ft.GetElementType(), 0));
					else if (ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(mb, Activator.CreateInstance(ft));
					else if (ft.IsClass && !ft.IsAbstract && ft.IsDefined(typeof(SerializableAttribute), false) && !typeof(Delegate).IsAssignableFrom(ft)
						&& !ft.Assembly.FullName.StartsWith("System"))
						f.SetValue(mb, New(ft));
				}
			}
		}

		static Object Make(Type ft, string name, MonoBehaviour owner, List<GameObject> scope, bool sceneWide, Queue<MonoBehaviour> queue)
		{
			if (typeof(MonoBehaviour).IsAssignableFrom(ft) && ft.Assembly != stubs)
			{
				// Unity leaves an unassigned script reference null; here the first component of
				// that type found in scope is used, and in a scene a missing one is created on a
				// new child named after the field, then queued to be filled in turn.
				Component found = Search(ft, sceneWide ? EngineHost.objects : scope, sceneWide);
				// a prefab holds no reference to a scene object: what it does not hold itself stays empty
				if (found != null || ft.IsAbstract || !sceneWide) return found;
				GameObject holder = NewChild(name, owner, scope);
				Component c = holder.AddComponent(ft);
				queue.Enqueue((MonoBehaviour)c);
				return c;
			}
			// Unity would leave these null too; here a still-null GameObject, Transform or other
			// concrete component field gets a new child of the owner named after the field, in
			// prefabs as well as scenes.
			if (ft == typeof(GameObject)) return NewChild(name, owner, scope);
			if (ft == typeof(Transform) || ft == typeof(RectTransform)) return NewChild(name, owner, scope).transform;
			if (typeof(Component).IsAssignableFrom(ft))
			{
				if (ft.IsAbstract || ft == typeof(Component) || ft == typeof(Behaviour) || ft == typeof(MonoBehaviour)) return null;
				return NewChild(name, owner, scope).AddComponent(ft);
			}
			// A still-null asset field gets a new, empty asset named after the field, where Unity
			// keeps null; if the asset can't be constructed, the field stays null.
			if (ft.IsAbstract || ft == typeof(Object)) return null;
			try
			{
				Object asset = (Object)Activator.CreateInstance(ft, true);
				asset.name = name;
				return asset;
			}
			catch (Exception) { return null; }
		}

		static GameObject NewChild(string name, MonoBehaviour owner, List<GameObject> scope)
		{
			GameObject g = new GameObject(name);
			g.tr.SetParent(owner.transform, false);
			if (g.isTemplate) scope.Add(g);
			return g;
		}

		// Scene-wide: the loaded scene's objects first, then DontDestroyOnLoad ones; inactive objects count.
		static Component Search(Type type, List<GameObject> scope, bool sceneWide)
		{
			for (int pass = 0; pass < 2; pass++)
				foreach (GameObject go in scope.ToArray())
				{
					if (go.destroyed || (sceneWide && go.tr.root.gameObject.dontDestroy != (pass == 1))) continue;
					Component c = go.GetComponent(type);
					if (c != null) return c;
				}
			return null;
		}
	}
}
