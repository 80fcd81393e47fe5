// Stand-in for GoogleAnalyticsV4 (Google Analytics plugin): events are logged, nothing is sent.
using UnityEngine;

public class GoogleAnalyticsV4
{
	public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();

	public void LogEvent(string eventCategory, string eventAction, string eventLabel, long value)
	{
		Debug.Log("GoogleAnalytics: " + eventCategory + " / " + eventAction + " / " + eventLabel + " / " + value);
	}
}
