// Stand-in for vg_owninterstitial (the maker's own house-interstitial plugin): headless nothing is ever preloaded, so no house ad is ready.
using UnityEngine;

public static class vg_owninterstitial
{
	public static bool IsReady()
	{
		return false;
	}

	/// <summary>
	/// The preloaded ad's image and store link; with none preloaded both are left as they are.
	/// </summary>
	public static void GetPreLoadInfo(ref Sprite image, ref string link)
	{
	}
}
