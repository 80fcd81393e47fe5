// Stand-in for ZallalinSDK (the maker's ads and billing SDK): nothing is ever paid, no reward ad is ever ready, interstitials only log; the ad-removal flags are kept in PlayerPrefs.
using UnityEngine;

public class ZallalinSDK
{
	public enum InterstitialAdsType { InterstitialHeyzapAds }

	/// <summary>
	/// Test-only switch: while a test's own code sets it, BillItem answers paid. False by default;
	/// no start, setting or game code sets it.
	/// </summary>
	public static bool TestPurchasesPaid;

	const string interstitialClosedKey = "ZallalinSDK_InterstitialClosed";
	const string bannerClosedKey = "ZallalinSDK_BannerClosed";

	static ZallalinSDK instance;

	public static ZallalinSDK Instance()
	{
		if (instance == null) instance = new ZallalinSDK();
		return instance;
	}

	/// <summary>
	/// False for good once an ad-removing purchase called CloseAdMobeInterstitialAllTheTime.
	/// </summary>
	public bool isAdmobInterstitialOpen
	{
		get { return PlayerPrefs.GetInt(interstitialClosedKey, 0) == 0; }
	}

	public void CloseAdMobeInterstitialAllTheTime()
	{
		PlayerPrefs.SetInt(interstitialClosedKey, 1);
	}

	public void CloseAdMobeBannerAllTheTime()
	{
		PlayerPrefs.SetInt(bannerClosedKey, 1);
	}

	/// <summary>
	/// Asks the store for productId. Unpaid: the buyer's BuySucceeded is not called, unless a test set TestPurchasesPaid.
	/// </summary>
	public void BillItem(ZallalinComponent buyer, string productId)
	{
		Debug.Log("ZallalinSDK: BillItem " + productId + (TestPurchasesPaid ? ": paid (test)" : ": not paid"));
		if (TestPurchasesPaid) buyer.BuySucceeded();
	}

	public bool IsRewardAdReady()
	{
		return false;
	}

	/// <summary>
	/// No reward ad is ready, so the viewer's OnRewardAdCompleted is never called.
	/// </summary>
	public void WatchRewardAd(ZallalinComponent viewer)
	{
		Debug.Log("ZallalinSDK: no reward ad ready");
	}

	public void ShowInterstitialAds(InterstitialAdsType type)
	{
		Debug.Log(isAdmobInterstitialOpen ? "ZallalinSDK: interstitial " + type + " (shows nothing)" : "ZallalinSDK: interstitial " + type + " skipped, ads removed");
	}
}

/// <summary>
/// Base of the game's components that buy or watch ads; the SDK answers through these overrides.
/// </summary>
public class ZallalinComponent : MonoBehaviour
{
	public virtual void BuySucceeded()
	{
	}

	public virtual void OnRewardAdCompleted()
	{
	}
}
