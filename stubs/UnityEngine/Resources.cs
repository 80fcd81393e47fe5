// Stand-in for UnityEngine (engine core): Resources (registered prefabs, text files, blank art placeholders), TextAsset.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		byte[] data = new byte[0];
		public TextAsset() { }
		internal TextAsset(byte[] bytes) { data = bytes; }
		public string text { get { return Encoding.UTF8.GetString(data).TrimStart('\uFEFF'); } }
		public byte[] bytes { get { return data; } }
		public override string ToString() { return text; }
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

		public static Object Load(string path) { return Load(path, typeof(Object)); }
		public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
		/// <summary>
		/// When nothing is found, a concrete type that is not a component or GameObject comes back
		/// as a new blank object named after the path. Unity returns null for a missing asset.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			Type type = systemTypeInstance ?? typeof(Object);
			GameObject prefab = EngineHost.Prefab(path);
			if (prefab != null)
			{
				if (type.IsInstanceOfType(prefab)) return prefab;
				if (typeof(Component).IsAssignableFrom(type)) return prefab.GetComponent(type);
			}
			Object found;
			string key = path + "|" + type.FullName;
			if (cache.TryGetValue(key, out found) && found != null) return found;
			found = null;
			if (type.IsAssignableFrom(typeof(TextAsset)))
			{
				foreach (string ext in new[] { ".json", ".txt", ".bytes" })
				{
					string file = Path.Combine(EngineHost.ResourcesFolder, path + ext);
					if (!File.Exists(file)) continue;
					found = new TextAsset(File.ReadAllBytes(file));
					found.name = Path.GetFileName(path);
					break;
				}
			}
			else if (!type.IsAbstract && type != typeof(GameObject) && !typeof(Component).IsAssignableFrom(type))
			{
				// art the project does not hold: a blank placeholder named like the asset
				try { found = (Object)Activator.CreateInstance(type, true); found.name = Path.GetFileName(path); }
				catch (MissingMethodException) { found = null; }
			}
			if (found != null) cache[key] = found;
			return found;
		}

		/// <summary>
		/// This frees nothing and keeps the cache, unlike Unity, which unloads assets that are no
		/// longer referenced.
		/// </summary>
		public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { progressValue = 1f, doneFlag = true }; }
	}
}
