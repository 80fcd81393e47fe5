/*
 * Shows the unlock options for an item (coins, reward ad, real-money purchase, gift) and runs
 * whichever one the player picks. Callers pass item data to SetUnlockData or SetUnlockType, which
 * store the unlock record and the success callback and show the option roots whose type key
 * matches. Each path first fires its optional click analytics, and on success fires its success
 * analytics and then the stored callback through UnlockSuccess. The ad and purchase paths finish
 * asynchronously, when the SDK calls OnRewardAdCompleted or BuySucceeded with this panel. Static
 * helpers toggle objects, match type keys, format prices and pick fallback icons and names.
 */
using System;
using System.Collections.Generic;
using milaTor.Widget;
using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;

public class UnlockTypePanel : ZallalinComponent
{
	/// <summary>
	/// Called by UnlockSuccess after any successful unlock; if it is null, only an error is logged.
	/// </summary>
	public Action successCallback;

	public GDEUnLockItemData unLockItem = new GDEUnLockItemData();

	public GameObject unlockTypesRoot;

	public GameObject unlockTypeMaskRoot;

	public Text coinPriceText;

	public GameObject coinUnlockRoot;

	public GameObject coinUnlockMaskRoot;

	public Action coinClickAnalyticsAction;

	public Action coinSuccessAnalyticsAction;

	public GameObject watchUnlockRoot;

	public GameObject watchUnlockMaskRoot;

	public Action watchAdClickAdditionAction;

	public Action watchAdClickAnalyticsAction;

	public Action watchAdSuccessAnalyticsAction;

	public Text dollarPrice;

	public GameObject dollarUnlockRoot;

	public GameObject dollarUnlockMaskRoot;

	public Action dollarClickAdditionAction;

	public Action dollarClickAnalyticsAction;

	public Action dollarSuccessAnalyticsAction;

	public GameObject giftUnlockRoot;

	public GameObject giftUnlockMaskRoot;

	/// <summary>
	/// The delegates built in SetUnlockAnalyticsAction(string) read this field when they run, so
	/// changing it later changes what they log.
	/// </summary>
	public string analyticsKeyWord = string.Empty;

	/// <summary>
	/// isunlock is inverted to get availability. SetUnlockType then sets the four option roots from
	/// the type key alone, while unlockTypesRoot and the mask objects keep the state set here.
	/// </summary>
	public void SetUnlockData<T>(T itemData, Action unlockSuccessCallback = null) where T : IGDEData, IGDEPropertyIsunlock, IGDEPropertyUnLockItem
	{
		bool isAvailable = !itemData.isunlock;
		SetAvailable(isAvailable);
		SetUnlockType(itemData.unLockItem, unlockSuccessCallback);
	}

	/// <summary>
	/// True shows each option root and hides its mask; false does the reverse.
	/// </summary>
	public void SetAvailable(bool flag)
	{
		ToggleOjectActive(unlockTypesRoot, flag);
		ToggleOjectActive(unlockTypeMaskRoot, !flag);
		ToggleOjectActive(coinUnlockRoot, flag);
		ToggleOjectActive(coinUnlockMaskRoot, !flag);
		ToggleOjectActive(watchUnlockRoot, flag);
		ToggleOjectActive(watchUnlockMaskRoot, !flag);
		ToggleOjectActive(dollarUnlockRoot, flag);
		ToggleOjectActive(dollarUnlockMaskRoot, !flag);
		ToggleOjectActive(giftUnlockRoot, flag);
		ToggleOjectActive(giftUnlockMaskRoot, !flag);
	}

	public void SetUnlockType(GDEUnLockItemData unLockItem, Action unlockSuccessCallback = null)
	{
		this.unLockItem = unLockItem;
		SetUnlockSuccessCallback(unlockSuccessCallback);
		SetUnlockType();
	}

	public void SetUnlockSuccessCallback(Action unlockSuccessCallback)
	{
		successCallback = unlockSuccessCallback;
	}

	public void SetUnlockAnalyticsAction(Action coinClickAction, Action coinSuccessAction, Action watchClickAdAction, Action watchSuccessAdAction, Action dollarClickAction, Action dollarSuccessAction)
	{
		coinClickAnalyticsAction = coinClickAction;
		coinSuccessAnalyticsAction = coinSuccessAction;
		watchAdClickAnalyticsAction = watchClickAdAction;
		watchAdSuccessAnalyticsAction = watchSuccessAdAction;
		dollarClickAnalyticsAction = dollarClickAction;
		dollarSuccessAnalyticsAction = dollarSuccessAction;
	}

	/// <summary>
	/// A non-empty keyword builds six delegates that log click and success events per method
	/// ("ByCoins", "ByWatch Ad", "ByDollar"). A null or empty keyword clears all six.
	/// </summary>
	public void SetUnlockAnalyticsAction(string keyword)
	{
		analyticsKeyWord = keyword;
		if (!string.IsNullOrEmpty(analyticsKeyWord))
		{
			SetUnlockAnalyticsAction(delegate
			{
				AnalyticsEvent.LogUnlockItemClickEvent(analyticsKeyWord, string.Empty, "ByCoins");
			}, delegate
			{
				AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKeyWord, string.Empty, "ByCoins");
			}, delegate
			{
				AnalyticsEvent.LogUnlockItemClickEvent(analyticsKeyWord, string.Empty, "ByWatch Ad");
			}, delegate
			{
				AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKeyWord, string.Empty, "ByWatch Ad");
			}, delegate
			{
				AnalyticsEvent.LogUnlockItemClickEvent(analyticsKeyWord, string.Empty, "ByDollar");
			}, delegate
			{
				AnalyticsEvent.LogUnlockItemSuccessEvent(analyticsKeyWord, string.Empty, "ByDollar");
			});
		}
		else
		{
			SetUnlockAnalyticsAction(null, null, null, null, null, null);
		}
	}

	/// <summary>
	/// Price texts are refreshed only for options whose key is present, so prices of hidden options
	/// are not read.
	/// </summary>
	public void SetUnlockType()
	{
		bool coinAvailable = CoinUnlockAvailable(unLockItem.unlockType);
		if (coinAvailable)
		{
			UpdateCoinPriceText();
		}
		ToggleOjectActive(coinUnlockRoot, coinAvailable);
		ToggleOjectActive(watchUnlockRoot, WatchUnlockAvailable(unLockItem.unlockType));
		bool dollarAvailable = DollarUnlockAvailable(unLockItem.unlockType);
		if (dollarAvailable)
		{
			UpdateDollarPriceText();
		}
		ToggleOjectActive(dollarUnlockRoot, dollarAvailable);
		ToggleOjectActive(giftUnlockRoot, GiftUnlockAvailable(unLockItem.unlockType));
	}

	public void UpdateDollarPriceText()
	{
		if (dollarPrice != null)
		{
			dollarPrice.text = GetUsdPrice(unLockItem.usd);
		}
	}

	public void UpdateCoinPriceText()
	{
		if (coinPriceText != null)
		{
			coinPriceText.text = unLockItem.coin.ToString();
		}
	}

	public void UnLockByOnGift()
	{
		WidgetManager.Instance.Push(WidgetName.FirstPuechasePanel, true, true, false, false);
	}

	/// <summary>
	/// Only the click analytics are guarded. The success analytics run unguarded before PayMoeny,
	/// so an exception there stops both the payment and UnlockSuccess.
	/// </summary>
	public void UnLockByCashBuy()
	{
		try
		{
			InvokeAction(coinClickAnalyticsAction);
		}
		catch (Exception ex)
		{
			Debug.LogError("Invoke Click Action Error:" + ex.Message);
		}
		if (Main.CheckEnoughtMoney(unLockItem.coin))
		{
			InvokeAction(coinSuccessAnalyticsAction);
			Main.PayMoeny(unLockItem.coin, true);
			UnlockSuccess();
		}
		else
		{
			DataConfigure.Singleton().ShowNoEnoughCoinsDialog();
		}
	}

	/// <summary>
	/// This only starts the store purchase; the unlock completes later in BuySucceeded if the SDK
	/// reports success.
	/// </summary>
	public void UnLockPurchassItem()
	{
		try
		{
			InvokeAction(dollarClickAnalyticsAction);
			InvokeAction(dollarClickAdditionAction);
		}
		catch (Exception ex)
		{
			Debug.LogError("Invoke Click Action Error:" + ex.Message);
		}
		ZallalinSDK.Instance().BillItem(this, unLockItem.purchaseId);
	}

	/// <summary>
	/// A completed real-money purchase also closes interstitial and banner ads before unlocking.
	/// </summary>
	public override void BuySucceeded()
	{
		InvokeAction(dollarSuccessAnalyticsAction);
		ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
		ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
		UnlockSuccess();
	}

	/// <summary>
	/// If no reward ad is ready, the no-ad dialog is shown and nothing unlocks; otherwise
	/// OnRewardAdCompleted finishes the unlock.
	/// </summary>
	public void UnLockByWatchAd()
	{
		try
		{
			InvokeAction(watchAdClickAnalyticsAction);
			InvokeAction(watchAdClickAdditionAction);
		}
		catch (Exception ex)
		{
			Debug.LogError("Invoke Click Action Error:" + ex.Message);
		}
		if (ZallalinSDK.Instance().IsRewardAdReady())
		{
			ZallalinSDK.Instance().WatchRewardAd(this);
		}
		else
		{
			ShowNoAdDialog();
		}
	}

	public void ShowNoAdDialog()
	{
		DataConfigure.Singleton().ShowNoAdDialog();
	}

	public override void OnRewardAdCompleted()
	{
		InvokeAction(watchAdSuccessAnalyticsAction);
		UnlockSuccess();
	}

	public void UnlockSuccess()
	{
		if (successCallback != null)
		{
			successCallback();
		}
		else
		{
			Debug.LogError("Success Callback is null");
		}
	}

	/// <summary>
	/// Null lists and null entries are skipped.
	/// </summary>
	public static void ToggleOjectActive<T>(List<T> list, bool flag) where T : Component
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleOjectActive(list[i], flag);
		}
	}

	/// <summary>
	/// SetActive is only called when the state would actually change.
	/// </summary>
	public static void ToggleOjectActive<T>(T obj, bool flag) where T : Component
	{
		if (obj != null && obj.gameObject.activeSelf != flag)
		{
			obj.gameObject.SetActive(flag);
		}
	}

	public static void ToggleOjectActive(List<GameObject> list, bool flag)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleOjectActive(list[i], flag);
		}
	}

	public static void ToggleOjectActive(GameObject obj, bool flag)
	{
		if (obj != null && obj.activeSelf != flag)
		{
			obj.SetActive(flag);
		}
	}

	public static void ToggleButtonInteractable(List<Button> list, bool flag)
	{
		if (list == null)
		{
			return;
		}
		for (int i = 0; i < list.Count; i++)
		{
			ToggleButtonInteractable(list[i], flag);
		}
	}

	/// <summary>
	/// interactable is assigned only when it differs; a null button is ignored.
	/// </summary>
	public static void ToggleButtonInteractable(Button btn, bool flag)
	{
		if (btn != null && btn.interactable != flag)
		{
			btn.interactable = flag;
		}
	}

	public static bool CoinUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable(unlockType.Key, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool WatchUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable(unlockType.Key, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool DollarUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable(unlockType.Key, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool GiftUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return UnlockTypeAvailable(unlockType.Key, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool OnlyCoinUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable(unlockType, GDEUnlockTypeDataKeys.Coin);
	}

	public static bool OnlyWatchUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable(unlockType, GDEUnlockTypeDataKeys.WatchAd);
	}

	public static bool OnlyDollarUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable(unlockType, GDEUnlockTypeDataKeys.Dollar);
	}

	public static bool OnlyGiftUnlockAvailable(GDEUnlockTypeData unlockType)
	{
		return OnlyUnlockTypeAvailable(unlockType, GDEUnlockTypeDataKeys.Gift);
	}

	public static bool UnlockTypeAvailable(GDEUnlockTypeData unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return UnlockTypeAvailable(unlockType.Key, targetType);
	}

	/// <summary>
	/// Substring test on the key, so one key that contains both "Coin" and "WatchAd" enables both
	/// options. The enum's ToString gives the member name, and a null key throws.
	/// </summary>
	public static bool UnlockTypeAvailable(string unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return unlockType.Contains(targetType.ToString());
	}

	public static bool OnlyUnlockTypeAvailable(GDEUnlockTypeData unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return OnlyUnlockTypeAvailable(unlockType.Key, targetType);
	}

	/// <summary>
	/// The Only variants need exact equality, so the combined key above makes OnlyCoin false.
	/// </summary>
	public static bool OnlyUnlockTypeAvailable(string unlockType, GDEUnlockTypeDataKeys targetType)
	{
		return unlockType == targetType.ToString();
	}

	/// <summary>
	/// Builds a debug string from the target and the method name. A static method yields " -&gt;
	/// null target --&gt; Name -- ", and a null action yields " null Action".
	/// </summary>
	public static string GetActionInfo(Action action)
	{
		string text = string.Empty;
		if (action == null)
		{
			text = " null Action";
		}
		else
		{
			text += ((action.Target != null) ? action.Target.ToString() : " -> null target");
			text = text + " --> " + action.Method.Name + " -- ";
		}
		return text;
	}

	public static string GetActionInfo<T>(Action<T> action)
	{
		string text = string.Empty;
		if (action == null)
		{
			text = " null Action";
		}
		else
		{
			text += ((action.Target != null) ? action.Target.ToString() : " -> null target");
			text = text + " --> " + action.Method.Name + " -- ";
		}
		return text;
	}

	public static string GetActionInfo<T1, T2>(Action<T1, T2> action)
	{
		string text = string.Empty;
		if (action == null)
		{
			text = " null Action";
		}
		else
		{
			text += ((action.Target != null) ? action.Target.ToString() : " -> null target");
			text = text + " --> " + action.Method.Name + " -- ";
		}
		return text;
	}

	public static void InvokeAction(Action action)
	{
		if (action != null)
		{
			action();
		}
	}

	/// <summary>
	/// Falls back to the unlock record's firstPurchaseIcon when icon is null or empty.
	/// </summary>
	public static string GetIconPath<T>(T item) where T : IGDEPropertyIcon, IGDEPropertyUnLockItem
	{
		if (string.IsNullOrEmpty(item.icon))
		{
			return item.unLockItem.firstPurchaseIcon;
		}
		return item.icon;
	}

	/// <summary>
	/// Same fallback as GetIconPath; the sprite is loaded from Resources, and the result is null if
	/// no sprite exists at that path.
	/// </summary>
	public static Sprite GetIcon<T>(T item) where T : IGDEPropertyIcon, IGDEPropertyUnLockItem
	{
		string path = item.icon;
		if (string.IsNullOrEmpty(item.icon))
		{
			path = item.unLockItem.firstPurchaseIcon;
		}
		return Resources.Load<Sprite>(path);
	}

	/// <summary>
	/// Uses the unlock record's info text when showName is null or empty.
	/// </summary>
	public static string GetShowName<T>(T item) where T : IGDEPropertyShowName, IGDEPropertyUnLockItem
	{
		if (string.IsNullOrEmpty(item.showName))
		{
			return item.unLockItem.info;
		}
		return item.showName;
	}

	/// <summary>
	/// "0.99" becomes "$0.99", and a string already starting with "$" is returned unchanged; a null
	/// argument throws.
	/// </summary>
	public static string GetUsdPrice(string usd)
	{
		if (!usd.StartsWith("$"))
		{
			usd = "$" + usd;
		}
		return usd;
	}

	/// <summary>
	/// All items go to showList when flag is true and to hideList otherwise; both lists must be
	/// non-null.
	/// </summary>
	public static void AddList<T>(ref List<T> showList, ref List<T> hideList, List<T> items, bool flag)
	{
		if (flag)
		{
			showList.AddRange(items);
		}
		else
		{
			hideList.AddRange(items);
		}
	}

	/// <summary>
	/// Each entry in items removes one matching occurrence from list, so extra duplicates in list
	/// remain.
	/// </summary>
	public static void RemoveRanger<T>(ref List<T> list, List<T> items)
	{
		for (int i = 0; i < items.Count; i++)
		{
			if (list.Contains(items[i]))
			{
				list.Remove(items[i]);
			}
		}
	}
}
