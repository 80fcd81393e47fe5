using UnityEngine;

/// <summary>
/// Game time scale: 0 freezes the race (ready, pause, result), 1 runs it; menus tween on unscaled
/// time.
/// </summary>
public static class TimeManager
{
	public static float scale
	{
		get { return Time.timeScale; }
		set { Time.timeScale = value; }
	}
}
