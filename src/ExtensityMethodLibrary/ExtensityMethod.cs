using System;
using System.Collections.Generic;
using UnityEngine;

namespace ExtensityMethodLibrary
{
	/// <summary>
	/// Small helpers shared by the scripts: enum parsing of data keys, list clean-up, transform
	/// paths and comparisons for sorting children.
	/// </summary>
	public static class ExtensityMethod
	{
		/// <summary>
		/// The member named valueString; else the member whose name and valueString start one with
		/// the other, nearest in length (data key "Normal" gives NormalMode, "CasualModel" gives
		/// CasualMode); else the default member.
		/// </summary>
		public static T ParseEumn<T>(string valueString)
		{
			string best = null;
			if (!string.IsNullOrEmpty(valueString))
			{
				foreach (string name in Enum.GetNames(typeof(T)))
				{
					if (name == valueString)
					{
						best = name;
						break;
					}
					if ((name.StartsWith(valueString) || valueString.StartsWith(name))
						&& (best == null || Math.Abs(name.Length - valueString.Length) < Math.Abs(best.Length - valueString.Length)))
					{
						best = name;
					}
				}
			}
			return best == null ? default(T) : (T)Enum.Parse(typeof(T), best);
		}

		/// <summary>
		/// Removes null entries and destroyed engine objects.
		/// </summary>
		public static void ClearNullItem<T>(ref List<T> list)
		{
			list.RemoveAll(item => item == null || (item is UnityEngine.Object && (item as UnityEngine.Object) == null));
		}

		/// <summary>
		/// "Root/Child/Leaf"; withSceneName puts the loaded scene's name in front ("Garage:Root/...").
		/// </summary>
		public static string GetPath(this Transform transform, bool withSceneName = false)
		{
			string path = transform.name;
			for (Transform parent = transform.parent; parent != null; parent = parent.parent)
			{
				path = parent.name + "/" + path;
			}
			return withSceneName ? Application.loadedLevelName + ":" + path : path;
		}

		public static int NameIncreaseComparison<T>(T a, T b) where T : UnityEngine.Object
		{
			return a.name.NaturalCompare(b.name);
		}

		public static int InstanceIDIncreaseComparison(Transform a, Transform b)
		{
			return a.GetInstanceID().CompareTo(b.GetInstanceID());
		}

		public static int SibilingDecreaseComparison(Transform a, Transform b)
		{
			return b.GetSiblingIndex().CompareTo(a.GetSiblingIndex());
		}

		/// <summary>
		/// A shuffle order that stays the same within one frame (a sort needs a consistent order)
		/// and changes from frame to frame.
		/// </summary>
		public static int RandomComparison(Transform a, Transform b)
		{
			return RandomRank(a).CompareTo(RandomRank(b));
		}

		static uint RandomRank(Transform t)
		{
			return (uint)(t.GetInstanceID() ^ (Time.frameCount * 7919)) * 2654435761u;
		}

		public static int PositionIncreaseComparisonX(Transform a, Transform b)
		{
			return a.position.x.CompareTo(b.position.x);
		}

		public static int PositionIncreaseComparisonY(Transform a, Transform b)
		{
			return a.position.y.CompareTo(b.position.y);
		}

		public static int PositionIncreaseComparisonZ(Transform a, Transform b)
		{
			return a.position.z.CompareTo(b.position.z);
		}

		public static int LocalPositionIncreaseComparisonX(Transform a, Transform b)
		{
			return a.localPosition.x.CompareTo(b.localPosition.x);
		}

		public static int LocalPositionIncreaseComparisonY(Transform a, Transform b)
		{
			return a.localPosition.y.CompareTo(b.localPosition.y);
		}

		public static int LocalPositionIncreaseComparisonZ(Transform a, Transform b)
		{
			return a.localPosition.z.CompareTo(b.localPosition.z);
		}

		public static int LocalScaleIncreaseComparisonX(Transform a, Transform b)
		{
			return a.localScale.x.CompareTo(b.localScale.x);
		}

		public static int LocalScaleIncreaseComparisonY(Transform a, Transform b)
		{
			return a.localScale.y.CompareTo(b.localScale.y);
		}

		public static int LocalScaleIncreaseComparisonZ(Transform a, Transform b)
		{
			return a.localScale.z.CompareTo(b.localScale.z);
		}
	}
}
