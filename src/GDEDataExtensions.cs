using System;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// Lookups of game data records by key or by sheet. Each builds new record objects, so two
/// lookups of one record give two objects; lists are matched by Key, not by reference. Every
/// lookup loads the data set first if nobody has yet.
/// </summary>
public static class GDEDataExtensions
{
	private static string dataFileName = "gde_data";

	/// <summary>
	/// Loads the data set from Resources once; later calls do nothing.
	/// </summary>
	public static void InitGDEDataManager()
	{
		GDEDataManager.Init(dataFileName);
	}

	/// <summary>
	/// False and null when no record has this key.
	/// </summary>
	public static bool TryGetCustom<T>(this string key, out T data) where T : IGDEData, new()
	{
		InitGDEDataManager();
		return GDEDataManager.DataDictionary.TryGetCustom(key, out data);
	}

	public static T TryGetCustom<T>(this string key) where T : IGDEData, new()
	{
		T data;
		TryGetCustom(key, out data);
		return data;
	}

	/// <summary>
	/// The list's record with this key, or null.
	/// </summary>
	public static T TryGetCustom<T>(this List<T> list, string key) where T : IGDEData
	{
		int index = list.GetElementIndex(key);
		return index == -1 ? null : list[index];
	}

	/// <summary>
	/// Every record of T's sheet (the class name without "GDE" and "Data": GDECarData reads
	/// sheet "Car"), in the order of the data file.
	/// </summary>
	public static List<T> GetDataList<T>() where T : IGDEData, new()
	{
		InitGDEDataManager();
		string schema = typeof(T).Name;
		schema = schema.Substring(3, schema.Length - 7);
		List<string> keys;
		GDEDataManager.GetAllDataKeysBySchema(schema, out keys);
		List<T> list = new List<T>();
		for (int i = 0; i < keys.Count; i++)
		{
			T data;
			if (GDEDataManager.DataDictionary.TryGetCustom(keys[i], out data))
			{
				list.Add(data);
			}
		}
		return list;
	}

	/// <summary>
	/// Index of the first element whose Key is key, -1 when there is none.
	/// </summary>
	public static int GetElementIndex<T>(this List<T> list, string key) where T : IGDEData
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && list[i].Key == key)
			{
				return i;
			}
		}
		return -1;
	}

	public static int GetElementIndex<T>(this List<T> list, T item) where T : IGDEData
	{
		return item == null ? -1 : list.GetElementIndex(item.Key);
	}

	/// <summary>
	/// True for null and for a record with no key (Unity fills serialized fields with blank objects).
	/// </summary>
	public static bool IsNullOrEmpty(this IGDEData data)
	{
		return data == null || string.IsNullOrEmpty(data.Key);
	}

	/// <summary>
	/// Compares runs of digits by value and the rest by character, so "rank2" sorts before "rank10".
	/// </summary>
	public static int NaturalCompare(this string a, string b)
	{
		if (a == null || b == null)
		{
			return (a == null ? 0 : 1) - (b == null ? 0 : 1);
		}
		int i = 0, j = 0;
		while (i < a.Length && j < b.Length)
		{
			if (char.IsDigit(a[i]) && char.IsDigit(b[j]))
			{
				int startA = i, startB = j;
				while (i < a.Length && char.IsDigit(a[i])) i++;
				while (j < b.Length && char.IsDigit(b[j])) j++;
				string numberA = a.Substring(startA, i - startA).TrimStart('0');
				string numberB = b.Substring(startB, j - startB).TrimStart('0');
				int result = numberA.Length != numberB.Length ? numberA.Length - numberB.Length : string.CompareOrdinal(numberA, numberB);
				if (result != 0)
				{
					return result;
				}
			}
			else
			{
				if (a[i] != b[j])
				{
					return a[i] - b[j];
				}
				i++;
				j++;
			}
		}
		return (a.Length - i) - (b.Length - j);
	}
}
