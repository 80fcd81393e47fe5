using System;
using UnityEngine;

/// <summary>
/// Analytics events; there is no analytics service, so each event is only logged.
/// </summary>
public static class AnalyticsEvent
{
	public static void LogEvent(string[] parts)
	{
		Debug.Log("Analytics: " + string.Join(" | ", parts));
	}

	/// <summary>
	/// Runs log only when send is true.
	/// </summary>
	public static void CheckLogEvent(bool send, Action log)
	{
		if (send && log != null)
		{
			log();
		}
	}

	public static void LogItemShowEvent(string item)
	{
		LogEvent(new string[] { "Item Show", item });
	}

	public static void LogItemShowMenuEvent(string menu)
	{
		LogEvent(new string[] { "Item Show Menu", menu });
	}

	public static void LogItemClickEvent(string item, string keyWord = "")
	{
		LogEvent(new string[] { "Item Click", item, keyWord });
	}

	public static void LogItemSuccessEvent(string item, string keyWord = "")
	{
		LogEvent(new string[] { "Item Success", item, keyWord });
	}

	public static void LogUnlockItemClickEvent(string item, string keyWord, string way)
	{
		LogEvent(new string[] { "Unlock Item Click", item, keyWord, way });
	}

	public static void LogUnlockItemSuccessEvent(string item, string keyWord, string way = "")
	{
		LogEvent(new string[] { "Unlock Item Success", item, keyWord, way });
	}
}
