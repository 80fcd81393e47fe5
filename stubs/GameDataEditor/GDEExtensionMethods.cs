// Stand-in for the GameDataEditor runtime: the TryGet... extensions that read a record's field dictionary.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// Field values are as parsed from the data file (bool, int, long, double, string, lists as
	/// List&lt;object&gt;). A missing or unfitting field gives false and the type's default.
	/// Colors and vectors are number lists ([r,g,b,a], [x,y,z]) or "r,g,b,a" / "x,y,z" strings.
	/// A record field holds the referenced record's key.
	/// </summary>
	public static class GDEExtensionMethods
	{
		static bool TryGetValue(Dictionary<string, object> dict, string key, out object value)
		{
			value = null;
			return dict != null && key != null && dict.TryGetValue(key, out value) && value != null;
		}

		static bool IsNumber(object value)
		{
			return value is int || value is long || value is double || value is float;
		}

		public static bool TryGetBool(this Dictionary<string, object> dict, string key, out bool value)
		{
			object o;
			bool found = TryGetValue(dict, key, out o) && o is bool;
			value = found && (bool)o;
			return found;
		}

		public static bool TryGetInt(this Dictionary<string, object> dict, string key, out int value)
		{
			object o;
			bool found = TryGetValue(dict, key, out o) && IsNumber(o);
			value = found ? Convert.ToInt32(o, CultureInfo.InvariantCulture) : 0;
			return found;
		}

		public static bool TryGetFloat(this Dictionary<string, object> dict, string key, out float value)
		{
			object o;
			bool found = TryGetValue(dict, key, out o) && IsNumber(o);
			value = found ? Convert.ToSingle(o, CultureInfo.InvariantCulture) : 0f;
			return found;
		}

		public static bool TryGetString(this Dictionary<string, object> dict, string key, out string value)
		{
			object o;
			bool found = TryGetValue(dict, key, out o) && (o is string || o is bool || IsNumber(o));
			value = found ? Convert.ToString(o, CultureInfo.InvariantCulture) : null;
			return found;
		}

		public static bool TryGetColor(this Dictionary<string, object> dict, string key, out Color value)
		{
			List<float> f;
			bool found = TryGetNumbers(dict, key, 3, out f);
			value = found ? ToColor(f) : default(Color);
			return found;
		}

		public static bool TryGetVector3(this Dictionary<string, object> dict, string key, out Vector3 value)
		{
			List<float> f;
			bool found = TryGetNumbers(dict, key, 3, out f);
			value = found ? new Vector3(f[0], f[1], f[2]) : default(Vector3);
			return found;
		}

		public static bool TryGetIntList(this Dictionary<string, object> dict, string key, out List<int> value)
		{
			List<float> f;
			bool found = TryGetNumbers(dict, key, 0, out f);
			value = found ? f.ConvertAll(x => (int)x) : null;
			return found;
		}

		public static bool TryGetFloatList(this Dictionary<string, object> dict, string key, out List<float> value)
		{
			return TryGetNumbers(dict, key, 0, out value);
		}

		/// <summary>A list of record keys; keys naming no record are left out.</summary>
		public static bool TryGetCustomList<T>(this Dictionary<string, object> dict, string key, out List<T> value) where T : IGDEData, new()
		{
			object o;
			value = null;
			if (!TryGetValue(dict, key, out o) || !(o is List<object>)) return false;
			value = new List<T>();
			foreach (object recordKey in (List<object>)o)
			{
				T data;
				if (GDEDataManager.DataDictionary.TryGetCustom(recordKey as string, out data)) value.Add(data);
			}
			return true;
		}

		/// <summary>Builds the record stored under key in dict (a record-key -> fields dictionary).</summary>
		public static bool TryGetCustom<T>(this Dictionary<string, object> dict, string key, out T value) where T : IGDEData, new()
		{
			return TryGetCustom<string, object, T>(dict, key, out value);
		}

		public static bool TryGetCustom<TKey, TValue, T>(this Dictionary<TKey, TValue> dict, TKey key, out T value) where T : IGDEData, new()
		{
			TValue record = default(TValue);
			value = default(T);
			if (dict == null || key == null || !dict.TryGetValue(key, out record) || !(record is Dictionary<string, object>)) return false;
			value = new T();
			value.LoadFromDict(key.ToString(), record as Dictionary<string, object>);
			return true;
		}

		static bool TryGetNumbers(Dictionary<string, object> dict, string key, int minCount, out List<float> value)
		{
			object o;
			value = null;
			if (!TryGetValue(dict, key, out o)) return false;
			if (o is string) return ParseFloats((string)o, minCount, out value);
			List<object> list = o as List<object>;
			if (list == null || list.Count < minCount || !list.TrueForAll(IsNumber)) return false;
			value = list.ConvertAll(x => Convert.ToSingle(x, CultureInfo.InvariantCulture));
			return true;
		}

		static bool ParseFloats(string text, int minCount, out List<float> value)
		{
			value = new List<float>();
			foreach (string part in text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				float f;
				if (!float.TryParse(part, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return false;
				value.Add(f);
			}
			return value.Count >= minCount;
		}

		static Color ToColor(List<float> f)
		{
			return new Color(f[0], f[1], f[2], f.Count > 3 ? f[3] : 1f);
		}

		internal static bool ParseColor(string text, out Color value)
		{
			List<float> f;
			bool found = ParseFloats(text, 3, out f);
			value = found ? ToColor(f) : default(Color);
			return found;
		}

		internal static bool ParseVector3(string text, out Vector3 value)
		{
			List<float> f;
			bool found = ParseFloats(text, 3, out f);
			value = found ? new Vector3(f[0], f[1], f[2]) : default(Vector3);
			return found;
		}
	}
}
