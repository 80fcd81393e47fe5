// Stand-in for the GameDataEditor runtime: GDEDataManager, the data set from Resources and the saved values in PlayerPrefs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using LitJson;
using UnityEngine;

namespace GameDataEditor
{
	/// <summary>
	/// The data file is a JSON object: sheet name -> { record key -> { field name -> value } }.
	/// Records land in DataDictionary (record key -> field dictionary); each sheet keeps its record
	/// keys in file order. A Set... saves under "&lt;record&gt;_&lt;field&gt;" through PlayerPrefs and
	/// a Get... returns the saved value, or the fallback when nothing is saved.
	/// </summary>
	public static class GDEDataManager
	{
		static readonly Dictionary<string, object> dataDictionary = new Dictionary<string, object>();
		static readonly Dictionary<string, List<string>> sheetKeys = new Dictionary<string, List<string>>();
		static string loadedFile;

		public static Dictionary<string, object> DataDictionary { get { return dataDictionary; } }

		/// <summary>Loads Resources/&lt;dataFilePath&gt; once; later calls with the same file do nothing.</summary>
		public static bool Init(string dataFilePath)
		{
			if (loadedFile == dataFilePath)
				return true;
			TextAsset asset = Resources.Load<TextAsset>(dataFilePath);
			if (asset == null)
			{
				Debug.LogError("GDE data file not found in Resources: " + dataFilePath);
				return false;
			}
			dataDictionary.Clear();
			sheetKeys.Clear();
			JsonData root = JsonMapper.ToObject(asset.text);
			foreach (KeyValuePair<string, object> sheet in (Dictionary<string, object>)ToPlain(root))
			{
				List<string> keys = new List<string>();
				foreach (KeyValuePair<string, object> record in (Dictionary<string, object>)sheet.Value)
				{
					dataDictionary[record.Key] = record.Value;
					keys.Add(record.Key);
				}
				sheetKeys[sheet.Key] = keys;
			}
			loadedFile = dataFilePath;
			return true;
		}

		static object ToPlain(JsonData data)
		{
			if (data == null) return null;
			if (data.IsObject)
			{
				Dictionary<string, object> dict = new Dictionary<string, object>();
				IDictionaryEnumerator e = ((IOrderedDictionary)data).GetEnumerator();
				while (e.MoveNext())
					dict[(string)e.Key] = ToPlain((JsonData)e.Value);
				return dict;
			}
			if (data.IsArray)
			{
				List<object> list = new List<object>();
				for (int i = 0; i < data.Count; i++)
					list.Add(ToPlain(data[i]));
				return list;
			}
			if (data.IsBoolean) return (bool)data;
			if (data.IsInt) return (int)data;
			if (data.IsLong) return (long)data;
			if (data.IsDouble) return (double)data;
			return (string)data;
		}

		/// <summary>Record keys of one sheet, in file order.</summary>
		public static bool GetAllDataKeysBySchema(string schema, out List<string> keys)
		{
			List<string> found;
			keys = sheetKeys.TryGetValue(schema, out found) ? new List<string>(found) : new List<string>();
			return found != null;
		}

		public static bool Get(string key, out Dictionary<string, object> data)
		{
			object value = null;
			data = key != null && dataDictionary.TryGetValue(key, out value) ? value as Dictionary<string, object> : null;
			return data != null;
		}

		public static void ResetToDefault(string itemName, string fieldName)
		{
			PlayerPrefs.DeleteKey(itemName + "_" + fieldName);
		}

		public static bool GetBool(string key, bool defaultVal)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) != 0 : defaultVal;
		}

		public static void SetBool(string key, bool val)
		{
			PlayerPrefs.SetInt(key, val ? 1 : 0);
		}

		public static int GetInt(string key, int defaultVal)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetInt(key) : defaultVal;
		}

		public static void SetInt(string key, int val)
		{
			PlayerPrefs.SetInt(key, val);
		}

		public static float GetFloat(string key, float defaultVal)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetFloat(key) : defaultVal;
		}

		public static void SetFloat(string key, float val)
		{
			PlayerPrefs.SetFloat(key, val);
		}

		public static string GetString(string key, string defaultVal)
		{
			return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key) : defaultVal;
		}

		public static void SetString(string key, string val)
		{
			PlayerPrefs.SetString(key, val ?? string.Empty);
		}

		public static Color GetColor(string key, Color defaultVal)
		{
			Color c;
			return PlayerPrefs.HasKey(key) && GDEExtensionMethods.ParseColor(PlayerPrefs.GetString(key), out c) ? c : defaultVal;
		}

		public static void SetColor(string key, Color val)
		{
			PlayerPrefs.SetString(key, Join(new List<float> { val.r, val.g, val.b, val.a }));
		}

		public static Vector3 GetVector3(string key, Vector3 defaultVal)
		{
			Vector3 v;
			return PlayerPrefs.HasKey(key) && GDEExtensionMethods.ParseVector3(PlayerPrefs.GetString(key), out v) ? v : defaultVal;
		}

		public static void SetVector3(string key, Vector3 val)
		{
			PlayerPrefs.SetString(key, Join(new List<float> { val.x, val.y, val.z }));
		}

		public static List<int> GetIntList(string key, List<int> defaultVal)
		{
			if (!PlayerPrefs.HasKey(key)) return defaultVal;
			return Split(PlayerPrefs.GetString(key)).ConvertAll(s => int.Parse(s, CultureInfo.InvariantCulture));
		}

		public static void SetIntList(string key, List<int> val)
		{
			PlayerPrefs.SetString(key, val == null ? string.Empty : string.Join(",", val));
		}

		public static List<float> GetFloatList(string key, List<float> defaultVal)
		{
			if (!PlayerPrefs.HasKey(key)) return defaultVal;
			return Split(PlayerPrefs.GetString(key)).ConvertAll(s => float.Parse(s, CultureInfo.InvariantCulture));
		}

		public static void SetFloatList(string key, List<float> val)
		{
			PlayerPrefs.SetString(key, val == null ? string.Empty : Join(val));
		}

		/// <summary>A record field is saved as the referenced record's key ("" for none).</summary>
		public static T GetCustom<T>(string key, T defaultVal) where T : IGDEData, new()
		{
			if (!PlayerPrefs.HasKey(key)) return defaultVal;
			T data;
			dataDictionary.TryGetCustom(PlayerPrefs.GetString(key), out data);
			return data;
		}

		public static void SetCustom<T>(string key, T val) where T : IGDEData
		{
			PlayerPrefs.SetString(key, val == null ? string.Empty : val.Key);
		}

		public static List<T> GetCustomList<T>(string key, List<T> defaultVal) where T : IGDEData, new()
		{
			if (!PlayerPrefs.HasKey(key)) return defaultVal;
			List<T> list = new List<T>();
			foreach (string recordKey in Split(PlayerPrefs.GetString(key)))
			{
				T data;
				if (dataDictionary.TryGetCustom(recordKey, out data)) list.Add(data);
			}
			return list;
		}

		public static void SetCustomList<T>(string key, List<T> val) where T : IGDEData
		{
			PlayerPrefs.SetString(key, val == null ? string.Empty : string.Join(",", val.ConvertAll(d => d == null ? string.Empty : d.Key)));
		}

		static string Join(List<float> values)
		{
			return string.Join(",", values.ConvertAll(f => f.ToString("R", CultureInfo.InvariantCulture)));
		}

		static List<string> Split(string text)
		{
			return string.IsNullOrEmpty(text) ? new List<string>() : new List<string>(text.Split(','));
		}
	}
}
