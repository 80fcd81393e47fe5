/*
 * Drives the garage through the host's text commands. Each test starts from a fresh save with the
 * title scene running. It bumps the engine-start counter so that Play on the cover opens the
 * garage, and keeps the Garage found after ten frames. The helpers read state straight from game
 * objects and saved data: coins, the saved and shown car, the top widget, the dialog text, the
 * lock position and the body colour. Run sends clicks and frame steps and returns what the host
 * prints. Coin checks rely on the 5000 coins the fresh save is expected to hold, so each price
 * follows from the amount left after a buy.
 */
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using Xunit;

// J7 - J12: the garage from the title: browse and unlock cars, paint, wheels, engine, badges and tip, go racing.
public class GarageTests : HostTest
{
	Garage garage;

	public GarageTests()
	{
		// as the first race does (GameControlCenter), so Play opens the garage
		MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1f, false, true);
		Run("click Cover.PlayGame", "frames 10");
		garage = Object.FindObjectOfType<Garage>();
	}

	/// <summary>
	/// Goes through the garage, so it follows whichever car the carousel shows, locked or not.
	/// NowCar is different: it is the car saved in user data, and it changes only on a buy or on
	/// Play.
	/// </summary>
	GDECarData Car { get { return garage.GetNowCar(); } }
	static int Money { get { return Main.Sington().GetUserData().money; } set { Main.Sington().GetUserData().money = value; } }
	static string NowCar { get { return Main.Sington().GetUserData().nowcar; } }
	/// <summary>
	/// Null when the widget stack is empty, which is how the Play test checks that coming back to
	/// the garage leaves no panel open.
	/// </summary>
	static WidgetName? Top { get { Widget w = WidgetManager.Instance.GetTopWidget(); return w == null ? (WidgetName?)null : w.Id; } }
	/// <summary>
	/// The null-conditional gives null when no InfoWindowsCtrl is in the scene, so a missing dialog
	/// makes the StartsWith checks fail.
	/// </summary>
	static string Dialog { get { return Object.FindObjectOfType<InfoWindowsCtrl>()?.info.text; } }
	static float Achievement(GDEMissionTypeDataKeys key) { return MissionSystem.GetAchievementValue(key); }
	/// <summary>
	/// The lock panel counts as shown only when its local y is exactly 0, so any other y means it
	/// is moved out of view.
	/// </summary>
	bool LockShown { get { return garage.racerLock.transform.localPosition.y == 0; } }
	/// <summary>
	/// Reads _Color from the first body material of the car on show. A paint preview therefore
	/// shows up here before it is bought, and a revert shows up after leaving the list.
	/// </summary>
	Color BodyColor { get { return garage.nowRacer.appearanceRefit.bodyMaterial[0].GetColor("_Color"); } }

	[Fact]
	public void BrowsingShowsTheCarAndItsStatsAndSelectsOnlyUnlockedCars()
	{
		Assert.Equal("car1", garage.nowRacer.performance.RacerName);
		// Run("screen") prints the UI as "path = text" lines. car1 at level 0 shows 160 for
		// MaxSpeed.
		Assert.Contains("MaxSpeed/currentInfoText = 160", Run("screen"));
		Assert.False(LockShown);
		Run("click Garage.BuyCarDragEnd 1");
		// Only the shown car's object stays active: car2's racer is on, and car1's, racerList[0],
		// is off.
		Assert.True(garage.nowRacer.gameObject.activeSelf && !garage.racerList[0].gameObject.activeSelf);
		Assert.Equal("car2", garage.nowRacer.performance.RacerName);
		// the list is centred on the car, its cell shows the name; stats of car2 at level 0
		BuyCarItemView centre = (BuyCarItemView)garage.buyCarScroller.activeCellViews[2];
		Assert.Equal(1, centre.number);
		string screen = Run("screen");
		Assert.Contains(centre.name + "/nameText = Sedan", screen);
		Assert.Contains("MaxSpeed/currentInfoText = 180", screen);
		// 20000 is car2's coin price, which the unlock test relies on: 25000 − 20000 leaves 5000.
		Assert.Contains("coinPrice = 20000", screen);
		Assert.True(LockShown);
		// Browsing to a locked car does not change the saved car: nowcar stays car1 while the lock
		// panel shows.
		Assert.Equal("car1", NowCar);
		Run("click Garage.BuyCarDragEnd 0");
		Assert.Equal("car1", NowCar);
		Assert.False(LockShown);
		// the garage's flash points flash in a colour of their list
		FlashLight flash = new GameObject("FlashLight").AddComponent<FlashLight>();
		GameObject point = new GameObject("Point");
		// The point is switched off while its components go on and switched on after, so
		// FlashLightPoint is enabled only once pointSprite is set.
		point.SetActive(false);
		point.transform.SetParent(flash.transform, false);
		tk2dSprite sprite = point.AddComponent<tk2dSprite>();
		point.AddComponent<FlashLightPoint>().pointSprite = sprite;
		point.SetActive(true);
		flash.garageLight = flash.gameObject.AddComponent<Light>();
		flash.lightFadeSpeed = 1;
		flash.insitensityRangeValue = new Vector2(0, 1);
		flash.flashPoints = new System.Collections.Generic.List<FlashLightPoint> { point.GetComponent<FlashLightPoint>() };
		flash.periodRange = new Vector2(1, 1);
		flash.rangeColor = true;
		flash.rangeColorList = new System.Collections.Generic.List<Color> { Color.blue };
		Run("frames 10");
		// The sprite starts white, with red 1, so a red of 0 shows that the blue from the list was
		// applied.
		Assert.Equal(0f, sprite.color.r);
	}

	[Fact]
	public void CoinUnlockPaysSellsStockAndCountsTheAchievements()
	{
		// 25000 covers car2's 20000 price and leaves 5000.
		Money = 25000;
		float total = Achievement(GDEMissionTypeDataKeys.TotalCarUnlock), life = Achievement(GDEMissionTypeDataKeys.LifeAchievement);
		Run("click Garage.BuyCarDragEnd 1", "click Garage.racerLock.UnLockByCashBuy");
		Assert.True(Car.isunlock);
		Assert.Equal(5000, Money);
		// The unlock item's stock drops to 0 after the single sale.
		Assert.Equal(0, Car.unLockItem.goodCount);
		// A car bought for coins becomes the saved car, and its lock panel hides.
		Assert.Equal("car2", NowCar);
		Assert.False(LockShown);
		// CarUnlock records the car's index: the achievement for car No. 1 is reached
		Assert.True(GDEDataExtensions.TryGetCustom<GDEAchievementData>("Achievement12").isunlock);
		// Both counters must rise by exactly one from the values read before the buy.
		Assert.Equal(total + 1, Achievement(GDEMissionTypeDataKeys.TotalCarUnlock));
		Assert.Equal(life + 1, Achievement(GDEMissionTypeDataKeys.LifeAchievement));
	}

	[Fact]
	public void ShortOfCoinsNothingIsPaidAndTheDialogYesOpensTheShop()
	{
		// The fresh save's 5000 coins are short of 20000: the car stays locked, no coin is taken,
		// and the shortage dialog opens.
		Run("click Garage.BuyCarDragEnd 1", "click Garage.racerLock.UnLockByCashBuy");
		Assert.False(Car.isunlock);
		Assert.Equal(5000, Money);
		Assert.StartsWith("Not Enough Coins", Dialog);
		// Yes on the dialog pushes the shop panel, which is then expected on top after two frames.
		Run("click InfoWindowsCtrl.OnYes", "frames 2");
		Assert.Equal(WidgetName.ShopPanle, Top);
	}

	[Fact]
	public void AdMoneyAndGiftUnlocksLeaveTheCarLockedOrOpenTheGiftPanel()
	{
		// ZallalinSDK never has a reward ad ready, so the watch-ad unlock shows the no-ad dialog
		// instead of unlocking.
		Run("click Garage.BuyCarDragEnd 2", "click Garage.racerLock.UnLockByWatchAd");
		Assert.StartsWith("No Ad Available", Dialog);
		// BillItem never calls BuySucceeded unless a test sets TestPurchasesPaid, so the money
		// purchase of car 3 leaves it locked.
		Run("click InfoWindowsCtrl.OnNo", "click Garage.BuyCarDragEnd 3", "click Garage.racerLock.UnLockPurchassItem", "frames 5");
		Assert.False(Car.isunlock);
		// The gift route does not unlock car 4; it opens the first-purchase panel.
		Run("click Garage.BuyCarDragEnd 4", "click Garage.racerLock.UnLockByOnGift", "frames 5");
		Assert.Equal(WidgetName.FirstPuechasePanel, Top);
		Assert.Equal(5000, Money);
		// Cars 1 to 4 must all still be locked after the ad, purchase and gift attempts, and the
		// 5000 coins must be untouched.
		for (int i = 1; i < 5; i++) Assert.False(garage.cars[i].isunlock);
	}

	[Fact]
	public void PaintPreviewRevertsUnlessBoughtAndBuyingMakesTheNextUnlockable()
	{
		// Paints 0 and 1 of car1 are read from its data before any preview, to compare against the
		// body colour later.
		Color paint1 = Car.paint_list[0].paintcolor, paint2 = Car.paint_list[1].paintcolor;
		Assert.Equal(paint1, BodyColor);
		// JumpTo 1 and then Snap centre the second paint, which is previewed on the body at once
		// without being bought.
		Run("click Garage.BodyColorCustom", "frames 20", "click PaintItemControl.JumpTo 1", "click PaintItemControl.scroller.Snap");
		Assert.Equal(paint2, BodyColor);
		Assert.Equal("1000", Object.FindObjectOfType<WatchAdToUnlockItem>().itembuyText.text);
		// Overview leaves the list. With paint 1 unbought, it puts back paint 0 on the body and
		// keeps car1_Paint1 as nowpaint.
		Run("click Garage.Overview");
		Assert.Equal(paint1, BodyColor);
		Assert.Equal("car1_Paint1", Car.nowpaint.Key);
		// bought: it stays, the next one can be bought, the list shows it
		Assert.False(Car.paint_list[2].isunlockable);
		Run("frames 20", "click Garage.BodyColorCustom", "frames 20", "click PaintItemControl.JumpTo 1", "click PaintItemControl.scroller.Snap", "click WatchAdToUnlockItem.OnBuy");
		Assert.True(Car.paint_list[1].isunlock);
		Assert.True(Car.paint_list[2].isunlockable);
		// 5000 − 1000 for the paint leaves 4000.
		Assert.Equal(4000, Money);
		Assert.Contains("_2/unlockable = can unlock", Run("screen"));
		Run("click Garage.Overview");
		Assert.Equal(paint2, BodyColor);
		// Read through the saved nowcar key rather than through the garage, to show that the
		// bought paint reached the stored car data.
		Assert.Equal("car1_Paint2", Main.Sington().GetUserData().nowcar.TryGetCustom<GDECarData>().nowpaint.Key);
	}

	[Fact]
	public void WheelsPreviewOnTheCarAndAPartIsRefusedWhenShort()
	{
		// Wheels preview by swapping the model under Wheels/WheelFrontL: wheel_02 appears for the
		// second wheel while it is centred.
		Run("click Garage.WheelCustom", "frames 20");
		Run("click WheelItemControl.JumpTo 1", "click WheelItemControl.scroller.Snap");
		Assert.Equal("car1_Wheel2", Car.nowwheel.Key);
		Assert.NotNull(garage.nowRacer.transform.FindChild("Wheels/WheelFrontL/wheel_02"));
		// 1000 coins are too few for the wheel, so the buy is refused with the cash dialog and the
		// wheel stays locked.
		Money = 1000;
		Run("click WatchAdToUnlockItem.OnBuy");
		Assert.False(Car.nowwheel.isunlock);
		Assert.Equal(1000, Money);
		Assert.StartsWith("Not enough cash!", Dialog);
		// Leaving the list puts the unbought wheel back: wheel_01 returns and the wheel_02 model
		// is removed.
		Run("click Garage.Overview", "frames 2");
		Assert.Equal("car1_Wheel1", Car.nowwheel.Key);
		Assert.NotNull(garage.nowRacer.transform.FindChild("Wheels/WheelFrontL/wheel_01"));
		Assert.Null(garage.nowRacer.transform.FindChild("Wheels/WheelFrontL/wheel_02"));
	}

	[Fact]
	public void EngineIsTheCarLevelAndStatsFollowBasePlusOffsetTimesLevel()
	{
		// The engine list sets the car's level: centring the second engine previews level 1 and
		// starts the change animation.
		Run("click Garage.EngineCustom", "frames 20", "click EngineItemControl.JumpTo 1", "click EngineItemControl.scroller.Snap");
		Assert.Equal(1, Car.nowLevel);
		Assert.True(garage.engineChangeAnimation.gameObject.activeSelf);
		// 160 + 10 x 1 km/h, acceleration (18 + 2 x 1) x 10, frame 100 + 20 x 1
		string screen = Run("screen");
		Assert.Contains("MaxSpeed/currentInfoText = 170", screen);
		Assert.Contains("Acceleration/currentInfoText = 200", screen);
		Assert.Contains("Frame/currentInfoText = 120", screen);
		// Buying it leaves 2000 of the 5000, so this engine costs 3000. After 40 frames the change
		// animation is expected to be switched off.
		Run("click WatchAdToUnlockItem.OnBuy", "frames 40");
		Assert.True(Car.engine_list[1].isunlock && Car.engine_list[2].isunlockable);
		Assert.Equal(2000, Money);
		Assert.False(garage.engineChangeAnimation.gameObject.activeSelf);
		// a locked engine previews its level; leaving the list takes the bought one back
		Run("click EngineItemControl.JumpTo 2", "click EngineItemControl.scroller.Snap");
		Assert.Equal(2, Car.nowLevel);
		Run("click Garage.Overview");
		// Overview drops the previewed level 2 back to the bought level 1, and MaxSpeed back to
		// 160 + 10 × 1 = 170.
		Assert.Equal(1, Car.nowLevel);
		Assert.Contains("MaxSpeed/currentInfoText = 170", Run("screen"));
	}

	[Fact]
	public void BadgesFollowCoinsAndTheCarLockAndTheTipOpensTheGiftPanel()
	{
		// With the 5000 start, the paint, tyre and engine badges show, but the car-buy badge does
		// not, since no car is within reach.
		GarageUnlockCheck check = Object.FindObjectOfType<GarageUnlockCheck>();
		Assert.True(check.paintUnlockAvailable.activeSelf && check.tyreUnlockAvailable.activeSelf && check.engineUnlockAvailable.activeSelf);
		Assert.False(check.buyCarAvailable.activeSelf);
		// At 1200 only the paint badge stays. That fits the paint's 1000 price, the refused wheel
		// at 1000 and the engine's 3000.
		Money = 1200;
		Run("frames 10");
		Assert.True(check.paintUnlockAvailable.activeSelf);
		Assert.False(check.tyreUnlockAvailable.activeSelf || check.engineUnlockAvailable.activeSelf);
		// 20000 reaches car2's price and lights the car-buy badge.
		Money = 20000;
		Run("frames 10");
		Assert.True(check.buyCarAvailable.activeSelf);
		Run("click Garage.BuyCarDragEnd 1");
		// On a locked car the part and upgrade badges go off, even with 20000 coins.
		Assert.False(check.paintUnlockAvailable.activeSelf || check.upgradeAvailable.activeSelf);
		// the tip comes 1 s after the garage opens while the gift offer is open, once
		Run("frames 30");
		Assert.Contains("Garege_Tip1(Clone)/label", Run("screen"));
		Run("click GarageTip.OnClick", "frames 1");
		Assert.Null(Object.FindObjectOfType<GarageTip>());
		Assert.Equal(WidgetName.FirstPuechasePanel, Top);
		// The tip stores ShowGarageTip1 = 1 in PlayerPrefs when clicked.
		Assert.Equal(1, PlayerPrefs.GetInt("ShowGarageTip1"));
	}

	[Fact]
	public void PlaySavesTheCarRevertsLockedPartsAndReopensThePanelsLeft()
	{
		// Play with an unbought paint previewed reverts it to paint 1 and pushes mode select.
		Run("click Garage.BodyColorCustom", "frames 20", "click PaintItemControl.JumpTo 1", "click PaintItemControl.scroller.Snap", "click Garage.OnPlay", "frames 5");
		Assert.Equal(WidgetName.ModesSelectPanel, Top);
		Assert.Equal("car1_Paint1", Car.nowpaint.Key);
		// back to the garage keeps the panels; Play saves the car shown (locked too) and reopens them
		Run("click RacingPreviewInfoPanel.OnNext", "click WidgetPopAndCacheButton.OnClick", "frames 20", "click Garage.BuyCarDragEnd 1");
		// Coming back from mode select leaves no widget open. Browsing to car2 still keeps car1
		// saved until Play is pressed.
		Assert.Null(Top);
		Assert.Equal("car1", NowCar);
		Run("click Garage.OnPlay", "frames 5");
		// Play saves the shown car even though car2 is locked, and reopens the panels left
		// earlier, with level select on top.
		Assert.Equal("car2", NowCar);
		Assert.Equal(WidgetName.LevelSelectPanel, Top);
	}

	[Fact]
	public void BackFromARaceTheGarageReopensThePanelsAskedFor()
	{
		// as GameControlCenter.OnLevelSelect does
		Garage.initWidgets = true;
		Garage.initWidgetType = WidgetName.LevelSelectPanel;
		DataConfigure.Singleton().LoadGarageScene();
		Run("frames 10");
		Assert.False(Garage.initWidgets);
		Assert.Equal(2, WidgetManager.Instance.nowStackSize);
		Assert.Equal(WidgetName.LevelSelectPanel, Top);
	}

	[Fact]
	public void TheStartRefusesWhatNoPlayerCanPress()
	{
		// a paid answer is no button
		Money = 25000;
		Run("click Garage.BuyCarDragEnd 1");
		// BuySucceeded is an SDK callback, not a control, so the host answers "is no button" and
		// the car stays locked.
		Assert.Contains("is no button", Run("click Garage.racerLock.BuySucceeded"));
		Assert.False(Car.isunlock);
		// an owned car's lock panel is hidden: its coin buy is refused
		Run("click Garage.BuyCarDragEnd 0");
		// The host refuses clicks on a hidden control. The owned car's lock panel is hidden, so
		// nothing leaves the 25000.
		Assert.StartsWith("refused", Run("click Garage.racerLock.UnLockByCashBuy"));
		Assert.Equal(25000, Money);
		// a part not yet unlockable is not sold
		Run("click Garage.BodyColorCustom", "frames 20", "click PaintItemControl.JumpTo 2", "click PaintItemControl.scroller.Snap");
		// Paint 3 is not yet unlockable, so its buy is refused, and no coin moves.
		Assert.StartsWith("refused", Run("click WatchAdToUnlockItem.OnBuy"));
		Assert.False(Car.paint_list[2].isunlock);
		Assert.Equal(25000, Money);
		// Next on a locked mode
		Run("click Garage.Overview", "frames 20", "click Garage.OnPlay", "frames 5", "click SelectTypeRotation.PageStep -1", "frames 20");
		Assert.StartsWith("refused", Run("click RacingPreviewInfoPanel.OnNext"));
		Assert.Equal(WidgetName.ModesSelectPanel, Top);
	}
}
