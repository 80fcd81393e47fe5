/*
 * Exercises the coin shop, the timed special offer, the first-purchase gift panel, the ad buttons
 * and the race interstitials. Purchases go through ZallalinSDK, whose TestPurchasesPaid switch
 * decides whether a buy is answered as paid; Paid turns it on only for the commands it runs.
 * ToGarage reaches the garage by recording an engine start and clicking Play. Clock gives the
 * seconds values that the tests write into the special offer's PlayerPrefs deadlines.
 * Interstitials counts ad requests by listening to EngineHost.Log while commands run in a race.
 */
using System;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using milaTor.Widget;
using Xunit;
using Object = UnityEngine.Object;

// J18 - J21: the coin shop, the special offer, the gift panel and the ads, against the billing and ad stand-ins.
public class StoreTests : HostTest
{
	static int Money { get { return Main.Sington().GetUserData().money; } }

	/// <summary>
	/// A paid shop purchase is expected to turn this off.
	/// </summary>
	static bool AdsOn { get { return ZallalinSDK.Instance().isAdmobInterstitialOpen; } }

	/// <summary>Runs the commands with billing answering paid (this test's own switch), then unpaid again.</summary>
	static void Paid(params string[] lines)
	{
		// The finally restores unpaid even if a command throws, so later tests never inherit paid
		// billing.
		ZallalinSDK.TestPurchasesPaid = true;
		try { Run(lines); }
		finally { ZallalinSDK.TestPurchasesPaid = false; }
	}

	static void ToGarage()
	{
		MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1, false, true);
		Run("click Cover.PlayGame", "frames 30");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
	}

	/// <summary>The special offer's clock: seconds since the start of the calendar, at time (default now).</summary>
	static double Clock(DateTime? time = null)
	{
		// Subtracting DateTime.MinValue gives a count of seconds that keeps rising across year
		// ends; Clock() - 1 is a deadline one second in the past.
		return ((time ?? DateTime.Now) - DateTime.MinValue).TotalSeconds;
	}

	[Fact]
	public void ShopListsEveryPackAndOnlyAPaidPurchaseGrantsCoinsAndRemovesAds()
	{
		Run("click DataConfigure.PushShopWidget");
		Assert.True(WidgetManager.Instance.CheckTopWidget(WidgetName.ShopPanle));
		var packs = GDEDataExtensions.GetDataList<GDEShopData>();
		BuyCashButton[] buttons = Object.FindObjectsOfType<BuyCashButton>();
		// Button names must equal the pack keys, in the same order as the data list.
		Assert.Equal(packs.Select(p => p.Key), buttons.Select(b => b.name));
		for (int i = 0; i < packs.Count; i++)
		{
			// The sprite is named after the last segment of the pack's icon path.
			Assert.Equal(packs[i].icon.Split('/').Last(), buttons[i].icon.sprite.name);
			Assert.Equal(packs[i].unLockItem.coin.ToString(), buttons[i].coinText.text);
			Assert.Equal("$" + packs[i].unLockItem.usd, buttons[i].priceText.text);
			Assert.Equal(packs[i].hotFlag, buttons[i].hotFlag.activeSelf);
		}
		int money = Money;
		// An unpaid purchase leaves both the balance and the ads unchanged.
		Run("click BuyCashButton#2.ClickBuy");
		Assert.Equal(money, Money);
		Assert.True(AdsOn);
		Paid("click BuyCashButton#2.ClickBuy");
		Assert.Equal(money + packs[2].unLockItem.coin, Money);
		// The paid pack's goodCount becomes -1, the value the stock rules never lower.
		Assert.Equal(-1, packs[2].unLockItem.goodCount);
		Assert.False(AdsOn);
	}

	[Fact]
	public void SpecialOfferShowsInItsWindowWithTheTimeLeftAndAPaidBuyGrantsItsCoins()
	{
		// not the first start, and the wait before the offer is over
		PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
		PlayerPrefs.SetString("lastRemainTime", (Clock() - 1).ToString());
		ToGarage();
		SpecialOfferTime button = Object.FindObjectOfType<SpecialOfferTime>();
		SpecialOffer offer = Object.FindObjectOfType<SpecialOffer>();
		Assert.Equal(Vector3.one, button.transform.localScale);
		// Scale one means the button is visible; a window that has just opened has under 30
		// minutes left.
		Assert.Matches(@"^29:\d\d$", button.remainTime.text);
		Run("click SpecialOfferTime.OnShow", "frames 15");
		// Showing tweens the offer panel to the origin within 15 frames.
		Assert.Equal(Vector3.zero, offer.transform.localPosition);
		int money = Money;
		Run("click SpecialOffer.ClickBuy", "frames 15");
		Assert.Equal(money, Money);
		// An unpaid buy leaves the panel open.
		Assert.Equal(Vector3.zero, offer.transform.localPosition);
		Paid("click SpecialOffer.ClickBuy", "frames 15");
		Assert.Equal(money + offer.AddCoin, Money);
		// A paid buy moves the panel back to its tween's hide position.
		Assert.Equal(offer.GetComponent<UITween>().hidePosition, offer.transform.localPosition);
	}

	[Fact]
	public void SpecialOfferWaitsAnHourFirstThenShowsHalfAnHourEveryHourAndAHalf()
	{
		ToGarage();
		SpecialOfferTime button = Object.FindObjectOfType<SpecialOfferTime>();
		// On a first start the button is hidden and the first window is under an hour away.
		Assert.Equal(Vector3.zero, button.transform.localScale);
		Assert.Matches(@"^59:\d\d$", button.remainShowTime.text);
		// the wait deadline passes (the saved times are read when the garage starts)
		PlayerPrefs.SetString("lastRemainTime", (Clock() - 1).ToString());
		Run("click DataConfigure.LoadGarageScene", "frames 30");
		button = Object.FindObjectOfType<SpecialOfferTime>();
		Assert.Equal(Vector3.one, button.transform.localScale);
		// Opening the window records the show flag.
		Assert.Equal(1, PlayerPrefs.GetInt("SpecialOfferShowFlag"));
		// the show deadline passes: hidden again, the next window after the show time plus the wait
		PlayerPrefs.SetString("futureTime_30min", (Clock() - 1).ToString());
		Run("frames 2");
		Assert.Equal(Vector3.zero, button.transform.localScale);
		// The next window reads as just under 90 minutes away.
		Assert.Matches(@"^01:29:\d\d$", button.remainShowTime.text);
	}

	[Fact]
	public void AWaitDeadlineSetLateLastDecemberHasPassedInTheNewYear()
	{
		PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
		// A deadline in the final half hour of the previous year must count as passed.
		PlayerPrefs.SetString("lastRemainTime", Clock(new DateTime(DateTime.Now.Year - 1, 12, 31, 23, 30, 0)).ToString());
		ToGarage();
		Assert.Equal(Vector3.one, Object.FindObjectOfType<SpecialOfferTime>().transform.localScale);
	}

	[Fact]
	public void GiftPanelListsTheGiftsInOrderPagesThemAndGrantsEachByItsTypeWhenPaid()
	{
		ToGarage();
		Run("click TopBarW.OnFirstPuechaseClick");
		// Only gifts with a list order of 0 or more are listed, in ascending order.
		var gifts = GDEDataExtensions.GetDataList<GDEUnLockItemData>().Where(g => g.firstPurchaseListOrder >= 0).OrderBy(g => g.firstPurchaseListOrder).ToList();
		FirstPurchaseItem[] items = Object.FindObjectsOfType<FirstPurchaseItem>();
		Assert.Equal(gifts.Select(g => g.Key), items.Select(i => i.item.Key));
		FirstPurchaseControl control = Object.FindObjectOfType<FirstPurchaseControl>();
		Assert.False(control.leftButton.interactable);
		// Pages are zero-based: with 4 gifts, 3 clicks reach nowPage 3, the last page.
		for (int i = 1; i < gifts.Count; i++) Run("click FirstPurchaseControl.OnRight");
		Assert.Equal(gifts.Count - 1, control.selectType1.nowPage);
		Assert.False(control.rightButton.interactable);
		Assert.True(control.leftButton.interactable);

		int car = Array.FindIndex(items, i => i.item.itemType.Key == "Vehicle");
		// An unpaid click on the vehicle gift must not unlock car5.
		Run("click FirstPurchaseItem#" + car + ".ClickBuy");
		Assert.False(GDEDataExtensions.TryGetCustom<GDECarData>("car5").isunlock);
		int money = Money;
		foreach (string type in new[] { "Vehicle", "Scene", "GameMode", "CashPack" })
			Paid("click FirstPurchaseItem#" + Array.FindIndex(items, i => i.item.itemType.Key == type) + ".ClickBuy");
		Assert.True(GDEDataExtensions.TryGetCustom<GDECarData>("car5").isunlock);
		// The garage's own car list must change too, not only the stored data.
		Assert.True(Object.FindObjectOfType<Garage>().cars.First(c => c.Key == "car5").isunlock);
		Assert.True(GDEDataExtensions.TryGetCustom<GDESceneData>("Coast").isunlock);
		Assert.True(GDEDataExtensions.TryGetCustom<GDEGameModeData>("CasualModel").isunlock);
		// Only the cash gift adds coins; the other gift types add none.
		Assert.Equal(money + items.First(i => i.item.itemType.Key == "CashPack").item.coin, Money);
		// the first cash gift also sold the one it is linked to: no gift left, the gift button hides
		Assert.All(gifts, g => Assert.Equal(0, GDEDataExtensions.TryGetCustom<GDEUnLockItemData>(g.Key).goodCount));
		// With no gift left in stock, the gift button is no longer found.
		Assert.Null(Object.FindObjectOfType<FirstPurchaseCheckButton>());
	}

	[Fact]
	public void ASoldOutGiftIsNotBilled()
	{
		ToGarage();
		Run("click TopBarW.OnFirstPuechaseClick");
		FirstPurchaseItem[] items = Object.FindObjectsOfType<FirstPurchaseItem>();
		// the 300000 pack sells its linked 120000 gift; the open panel's 120000 gift is then sold out
		string pack = "click FirstPurchaseItem#" + Array.FindIndex(items, i => i.item.Key == "cashPackUnlock5_FirstPurchase") + ".ClickBuy";
		string linked = "click FirstPurchaseItem#" + Array.FindIndex(items, i => i.item.Key == "cashPackUnlock4_FirstPurchase") + ".ClickBuy";
		int money = Money;
		Paid(pack, linked);
		// Only the pack's coins arrive, because the second click, on the sold-out gift, grants
		// nothing.
		Assert.Equal(money + 300000, Money);
	}

	[Fact]
	public void WithoutAnAdTheAdButtonsSayNoAdAndRemoveAdsOpensTheShopUntilAdsAreRemoved()
	{
		ToGarage();
		RewardWatchAdButton watch = Object.FindObjectOfType<RewardWatchAdButton>();
		// With no ad loaded, only the no-ad label is shown.
		Assert.True(watch.adStateNoAvailableText.gameObject.activeSelf);
		Assert.False(watch.adStateAvailableText.gameObject.activeSelf);
		Run("click RewardWatchAdButton.OnClickWatchVideo");
		Assert.StartsWith("No Ad Available", Object.FindObjectOfType<InfoWindowsCtrl>().info.text);
		// Closing the info window, then the no-ad button's dialog opens a tip window.
		Run("click InfoWindowsCtrl.OnNo", "click NoAdAvailableButton.showNoAdDialog");
		Assert.True(Object.FindObjectOfType<InfoWindowsCtrl>().istip);

		Assert.Equal(Color.white, Object.FindObjectOfType<RemoveAdButton>().GetComponent<UnityEngine.UI.Image>().color);
		// what the EventSystem does on a pointer-up over the button
		Object.FindObjectOfType<RemoveAdButton>().OnPointerUp(null);
		Run("frames 1");
		Assert.True(WidgetManager.Instance.CheckTopWidget(WidgetName.ShopPanle));
		Paid("click BuyCashButton#0.ClickBuy");
		// Reloading the garage lets the button read the new ad state.
		Run("click WidgetManager.Pop", "click DataConfigure.LoadGarageScene", "frames 30");
		Object.FindObjectOfType<RemoveAdButton>().OnPointerUp(null);
		Assert.NotEqual(Color.white, Object.FindObjectOfType<RemoveAdButton>().GetComponent<UnityEngine.UI.Image>().color);
		// Once ads are removed the button is no longer white and pushes nothing.
		Assert.Equal(0, WidgetManager.Instance.nowStackSize);
	}

	/// <summary>Interstitials the ad stand-in is asked to show while the commands run in a race of that mode and level.</summary>
	static int Interstitials(string mode, int level, params string[] lines)
	{
		// Mode and level are set before the race scene loads, so the race starts with them; two
		// frames let the load finish.
		DataConfigure.Singleton().SetGameMode(GDEDataExtensions.TryGetCustom<GDEGameModeData>(mode));
		Main.Sington().nowModeLevel = level;
		SceneManager.LoadScene("ingameCityDay");
		Run("frames 2");
		int shown = 0;
		// Counts log lines that mark an interstitial request.
		Action<string> count = line => { if (line.StartsWith("ZallalinSDK: interstitial")) shown++; };
		EngineHost.Log += count;
		try { Run(lines); }
		finally { EngineHost.Log -= count; }
		return shown;
	}

	[Fact]
	public void AfterARaceInterstitialsShowInNormalAndChallengeTrackFromLevelFourEndlessOncePer90Seconds()
	{
		// a race's end shows the over menu, which asks for the interstitial
		Assert.Equal(1, Interstitials("Normal", 1, "click GameControlCenter.GameOver true", "frames 90"));
		const string show = "click GameControlCenter.ShowInterstitialAds";
		Assert.Equal(1, Interstitials("ChallengeMode", 1, show));
		Assert.Equal(0, Interstitials("TrackMode", 3, show));
		// In TrackMode the ad starts at level 4; level 3 shows none.
		Assert.Equal(1, Interstitials("TrackMode", 4, show));
		// Two requests in a row show one ad, because the second comes within 90 seconds.
		Assert.Equal(1, Interstitials("EndLessMode", 1, show, show));
		// The last ad is dated 91 seconds ago, which is past the 90-second gap: the first request
		// then shows and the second is held back.
		PlayerPrefs.SetInt("lastEndLessInterstitalAd", (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds() - 91);
		Assert.Equal(1, Interstitials("EndLessMode", 1, show, show));
	}
}
