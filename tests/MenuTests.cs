/*
 * Drives the menus that follow the garage through host commands. Each test starts a fresh save and
 * bumps the engine-start counter so that the cover's Play opens the garage. It then presses the
 * garage's Play to reach mode select. From there the tests turn the mode and scene carousels, buy
 * locks for coins and step through level select. They read back the saved game data, the high
 * score tables, the leaderboard and the achievement counters. Coin checks assume the fresh save's
 * 5000 coins, so each price follows from the amount asserted after a buy.
 */
using System.Collections.Generic;
using GameDataEditor;
using milaTor.Widget;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// J13 - J17: mode, scene and level select, high scores and the leaderboard, achievements; pushed from the garage's Play.
public class MenuTests : HostTest
{
	public MenuTests()
	{
		// as the first race does (GameControlCenter), so Play opens the garage
		MissionSystem.AdjustAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine, 1f, false, true);
		Run("click Cover.PlayGame", "frames 10", "click Garage.OnPlay", "frames 5");
	}

	static ModesSelect Modes { get { return Object.FindObjectOfType<ModesSelect>(); } }
	static EnvironmentSelect SceneSelect { get { return Object.FindObjectOfType<EnvironmentSelect>(); } }
	static LevelSelect Levels { get { return Object.FindObjectOfType<LevelSelect>(); } }
	static int Money { get { return Main.Sington().GetUserData().money; } set { Main.Sington().GetUserData().money = value; } }
	/// <summary>
	/// Dereferences the top widget at once, so it may only be read while some panel is on the
	/// stack.
	/// </summary>
	static WidgetName Top { get { return WidgetManager.Instance.GetTopWidget().Id; } }
	static string Dialog { get { return Object.FindObjectOfType<InfoWindowsCtrl>()?.info.text; } }
	static bool NextEnabled { get { return Object.FindObjectOfType<RacingPreviewInfoPanel>().nextButton.interactable; } }
	static float Counter(GDEMissionTypeDataKeys key) { return MissionSystem.GetAchievementValue(key); }
	/// <summary>
	/// Reads the stored data record by key, so the checks see what the buys and choices wrote, not
	/// the UI.
	/// </summary>
	static T Saved<T>(string key) where T : IGDEData, new() { return GDEDataExtensions.TryGetCustom<T>(key); }

	[Fact]
	public void ModeCarouselSavesTheLaneAndNextOpensLevelOrSceneSelect()
	{
		Assert.Equal(WidgetName.ModesSelectPanel, Top);
		// one item per mode plus the house-ad slot, opened on the saved mode
		Assert.Equal(GDEDataExtensions.GetDataList<GDEGameModeData>().Count + 1, Modes.itemList.Count);
		Assert.Contains("Mode Normal/selected = selected", Run("screen"));
		// Next on the saved Normal mode goes to level select.
		Run("click RacingPreviewInfoPanel.OnNext");
		Assert.Equal(WidgetName.LevelSelectPanel, Top);
		// PopWidget goes back to mode select, and PageStep 1 turns one page on to EndLessMode.
		Run("click DataConfigure.PopWidget", "click SelectTypeRotation.PageStep 1", "frames 20");
		Assert.Equal("EndLessMode", Modes.currentPageItem.data.Key);
		// OptionTwo is the two-way lane: inOneWayFlag turns false in the saved mode data, even
		// before that lane is bought.
		Run("click ModesSelectItemLaneButton.OnOptionTwo", "frames 20");
		Assert.False(Saved<GDEGameModeData>("EndLessMode").inOneWayFlag);
		// the two-way road is locked: Next is not available until it is bought
		Assert.False(Modes.NextActionAvailable);
		Assert.False(NextEnabled);
		Assert.Contains("two-way locked", Run("screen"));
		// The two-way lane takes all of the 5000 starting coins, leaving 0.
		Run("click ModesSelect.currentPageItem.lockitem.UnLockByCashBuy", "frames 2");
		Assert.Equal(0, Money);
		Assert.True(Saved<GDEGameModeData>("EndLessMode").twoWayUnLock);
		Assert.True(NextEnabled);
		Run("click RacingPreviewInfoPanel.OnNext");
		// Next in endless mode goes to scene select, not level select, and saves the mode both in
		// user data and in DataConfigure.
		Assert.Equal(WidgetName.ScenePanel, Top);
		Assert.Equal("EndLessMode", Main.Sington().GetUserData().nowMode.Key);
		Assert.Equal(GDEGameModeDataKeys.EndLessMode, DataConfigure.Singleton().currentGameMode);
		// the carousel's sorts by local scale order by the scale, not the position
		Transform big = new GameObject("big").transform, small = new GameObject("small").transform;
		big.SetParent(Modes.sortChild.transform);
		small.SetParent(Modes.sortChild.transform);
		// big has scale 2 in y and z against small's 1, but sits at position 0, while small sits
		// at 1 in y and z. Ordering by position would put big first, and ordering by scale puts
		// small first, as asserted.
		big.localScale = new Vector3(1, 2, 2);
		big.localPosition = Vector3.zero;
		small.localPosition = new Vector3(0, 1, 1);
		Modes.sortChild.SortChildSibilingByLocalScaleY();
		Assert.Equal(0, small.GetSiblingIndex());
		Modes.sortChild.SortChildSibilingByLocalScaleZ();
		Assert.Equal(0, small.GetSiblingIndex());
	}

	[Fact]
	public void LockedModeUnlocksForCoinsAndCountsTheModeUnlocks()
	{
		float total = Counter(GDEMissionTypeDataKeys.TotalModeUnlock), life = Counter(GDEMissionTypeDataKeys.LifeAchievement);
		// PageStep -1 turns back from Normal to TrackMode, which is locked, so Next is off.
		Run("click SelectTypeRotation.PageStep -1", "frames 20");
		Assert.Equal("TrackMode", Modes.currentPageItem.data.Key);
		Assert.False(NextEnabled);
		// 5000 coins for a 10000 coin unlock: nothing is paid, the dialog offers the shop
		Run("click ModesSelect.currentPageItem.lockitem.UnLockByCashBuy");
		Assert.Equal(5000, Money);
		Assert.False(Saved<GDEGameModeData>("TrackMode").isunlock);
		Assert.StartsWith("Not Enough Coins", Dialog);
		// 12000 − 10000 for the mode leaves the 2000 checked next.
		Money = 12000;
		Run("click ModesSelect.currentPageItem.lockitem.UnLockByCashBuy", "frames 2");
		Assert.Equal(2000, Money);
		Assert.True(Saved<GDEGameModeData>("TrackMode").isunlock);
		// ModeUnlock records the mode's index, the totals count one more
		Assert.Contains(0f, GDEDataManager.GetFloatList("Mission_ModeUnlock", new List<float>()));
		Assert.Equal(total + 1, Counter(GDEMissionTypeDataKeys.TotalModeUnlock));
		Assert.Equal(life + 1, Counter(GDEMissionTypeDataKeys.LifeAchievement));
		Assert.True(NextEnabled);
		Run("click RacingPreviewInfoPanel.OnNext");
		Assert.Equal(WidgetName.LevelSelectPanel, Top);
	}

	[Fact]
	public void ModeUIShowsOnlyTheObjectsOfTheCurrentMode()
	{
		// The ModeUISetter is built by hand, with each entry tying objects to one game mode. On
		// the saved Normal mode only normal is active; choosing EndLessMode and pressing Next
		// swaps them.
		ModeUISetter setter = new GameObject("ModeUI").AddComponent<ModeUISetter>();
		GameObject normal = new GameObject("normal"), endless = new GameObject("endless");
		setter.modeUIs.Add(new ModeUISetter.ModeUI { gameMode = GDEGameModeDataKeys.NormalMode, items = { normal } });
		setter.modeUIs.Add(new ModeUISetter.ModeUI { gameMode = GDEGameModeDataKeys.EndLessMode, items = { endless } });
		Run("frames 1");
		Assert.True(normal.activeSelf && !endless.activeSelf);
		Run("click SelectTypeRotation.PageStep 1", "frames 20", "click RacingPreviewInfoPanel.OnNext");
		Assert.True(!normal.activeSelf && endless.activeSelf);
	}

	[Fact]
	public void SceneCarouselSavesDayOrNightUnlocksAndNextLoadsTheRace()
	{
		// Endless mode goes through scene select, which opens on City.
		Run("click SelectTypeRotation.PageStep 1", "frames 20", "click RacingPreviewInfoPanel.OnNext", "frames 5");
		Assert.Equal("City", SceneSelect.currentPageItem.data.Key);
		// OptionTwo is night: inDayTime turns false in City's saved data.
		Run("click EnvironmentItemTimeButtons.OnOptionTwo", "frames 5");
		Assert.False(Saved<GDESceneData>("City").inDayTime);
		Assert.Contains("night chosen", Run("screen"));
		// the next scene is locked, its night too once it is bought
		Run("click EnvironmentSelect.selectTypeRotation.PageStep 1", "frames 20");
		Assert.Equal("Desert", SceneSelect.currentPageItem.data.Key);
		Assert.False(NextEnabled);
		Run("click EnvironmentSelect.currentPageItem.lockitem.UnLockByCashBuy");
		Assert.StartsWith("Not Enough Coins", Dialog);
		// 18000 pays for Desert and then its night: the night costs 3000, and 0 is left, so Desert
		// itself costs 15000.
		Money = 18000;
		float total = Counter(GDEMissionTypeDataKeys.TotalSceneUnlock);
		Run("click EnvironmentSelect.currentPageItem.lockitem.UnLockByCashBuy", "click EnvironmentItemTimeButtons.OnOptionTwo", "frames 20");
		Assert.True(Saved<GDESceneData>("Desert").isunlock);
		Assert.Equal(total + 1, Counter(GDEMissionTypeDataKeys.TotalSceneUnlock));
		// Desert is bought but its chosen night is not yet owned, so Next stays off and the
		// night's 3000 price shows.
		Assert.False(NextEnabled);
		Assert.Contains("coinPriceText = 3000", Run("screen"));
		Run("click EnvironmentSelect.currentPageItem.lockitem.UnLockByCashBuy", "frames 2");
		Assert.True(Saved<GDESceneData>("Desert").nightTimeUnLock);
		Assert.Equal(0, Money);
		// Next loads the race scene named for the scene and its time of day, here
		// ingameDesertNight.
		Run("click RacingPreviewInfoPanel.OnNext", "frames 30");
		Assert.Equal("Desert", Main.Sington().GetUserData().nowScene.Key);
		Assert.Equal("ingameDesertNight", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void BackFromARaceSceneSelectOpensOverModeSelectWithTheModesLane()
	{
		// Counts logged lines that mention an exception while the garage rebuilds the stack; the
		// test requires none.
		int errors = 0;
		System.Action<string> count = line => { if (line.Contains("Exception")) errors++; };
		EngineHost.Log += count;
		// what GameControlCenter.OnSceneSelect does
		Garage.initWidgets = true;
		Garage.initWidgetType = WidgetName.ScenePanel;
		DataConfigure.Singleton().LoadGarageScene();
		// After the load, the stack holds two widgets with scene select on top, and the mode's
		// saved one-way lane is shown.
		string screen = Run("frames 40", "screen");
		Assert.Equal(2, WidgetManager.Instance.nowStackSize);
		Assert.Equal(WidgetName.ScenePanel, Top);
		EngineHost.Log -= count;
		Assert.Contains("lane/nameText = One way", screen);
		Assert.Equal(0, errors);
	}

	[Fact]
	public void ClosingTheNewGamesPanelOnTheScenesAdPageTurnsTheSceneCarousel()
	{
		Run("click SelectTypeRotation.PageStep 1", "frames 20", "click RacingPreviewInfoPanel.OnNext", "frames 5");
		// the house-ad slot is the last page; tapping it opens the new-games panel
		Run("click EnvironmentSelect.selectTypeRotation.PageStep " + (SceneSelect.itemList.Count - 1), "frames 20");
		Assert.True(SceneSelect.inHouseAdPage);
		Run("click RacingPreviewInfoPanel.ShowNewGamesPanel", "click RacingPreviewInfoPanel.CloseNewGamesPanel", "frames 20");
		Assert.False(SceneSelect.inHouseAdPage);
	}

	[Fact]
	public void LevelSelectPicksAnUnlockedLevelDoublesItsRewardOnceAndPlaysIt()
	{
		// a won race unlocks the next level
		Saved<GDELevelData>("Normallevel2").isunlock = true;
		Run("click RacingPreviewInfoPanel.OnNext");
		Assert.Equal(5, Levels.levelIcons.Count);
		Assert.Equal(Levels.levelIcons[0], Levels.currentSelectLevel);
		Assert.Contains("copyLevel_2/lockimage/locked = locked", Run("screen"));
		Run("click LevelSelect.OnLeveIconClick copyLevel_2");
		Assert.False(NextEnabled);
		Assert.Equal(1, Main.Sington().nowModeLevel);
		// copyLevel_1 is the unlocked Normallevel2: picking it sets nowlevel to 2 and turns Next
		// back on.
		Run("click LevelSelect.OnLeveIconClick copyLevel_1");
		Assert.Equal(2, Main.Sington().GetUserData().nowlevel);
		Assert.DoesNotContain("double reward", Run("screen"));
		// The double reward costs 1000: 5000 leaves 4000, and the level's multiReward becomes 2.
		Run("click LevelSelect.levelTaskMultiRewardUnlock.UnLockByCashBuy", "frames 2");
		Assert.Equal(2, Saved<GDELevelData>("Normallevel2").multiReward);
		Assert.Equal(4000, Money);
		// bought once: the offer is gone
		Assert.False(Levels.levelTaskMultiRewardUnlock.coinUnlockRoot.activeSelf);
		Assert.Contains("double reward", Run("screen"));
		Run("click RacingPreviewInfoPanel.OnNext", "frames 30");
		Assert.StartsWith("ingameDesert", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void PastTheLastLevelLevelSelectOpensWithNoLevelChosenAndItsPageDotsRebuild()
	{
		int errors = 0;
		System.Action<string> count = line => { if (line.Contains("Exception")) errors++; };
		EngineHost.Log += count;
		// what OnLevelSelect leaves after the last level won, on a panel as its prefab holds it: nothing chosen
		Main.Sington().GetUserData().nowlevel = 6;
		Levels.currentSelectLevel = null;
		Run("click RacingPreviewInfoPanel.OnNext", "frames 5");
		EngineHost.Log -= count;
		Assert.Equal(0, errors);
		Assert.Null(Levels.currentSelectLevel);
		// Picking copyLevel_0, the first level, turns Next on again after opening with nothing
		// chosen.
		Run("click LevelSelect.OnLeveIconClick copyLevel_0");
		Assert.True(NextEnabled);
		// dots of the level pages, made again when the page count changes
		PagePoint1 dots = new GameObject("dots").AddComponent<PagePoint1>();
		dots.selector = Levels.pageSelect;
		// Going from 3 pages to 2 and then calling Creat must leave exactly two dots, none of them
		// a destroyed leftover.
		Levels.pageSelect.maxPage = 3;
		Run("frames 5");
		Levels.pageSelect.maxPage = 2;
		dots.Creat();
		Run("frames 1");
		Assert.Equal(2, dots.points.Count);
		Assert.All(dots.points, point => Assert.True(point != null));
	}

	[Fact]
	public void HighScoresShowAModesLaneTableAndTheLeaderboardSumsPerPlayer()
	{
		// PageStep 1 picks EndLessMode, and High Score opens the table of its current lane, topped
		// by Alex.
		Run("click SelectTypeRotation.PageStep 1", "frames 20", "click RacingPreviewInfoPanel.OnHighScore");
		Assert.Equal(WidgetName.HighScorePanel, Top);
		string screen = Run("screen");
		Assert.Contains("row1/nameText = Alex", screen);
		Assert.Contains("row1/scoreText = 20000", screen);
		// Distance shows in kilometres with two decimals.
		Assert.Contains("row1/distanceText = 6.00KM", screen);
		// Rows with no record show "-".
		Assert.Contains("row4/nameText = -", screen);
		// a new record (as the submit after a race) shows in its row, highlighted
		DataConfigure data = DataConfigure.Singleton();
		// AddNewHighScore returns the row it took: true is the one-way lane, and 15000 lands in
		// row 1, behind Alex's 20000.
		int row = data.AddNewHighScore(GDEGameModeDataKeys.EndLessMode, true, "Zoe", 15000, 5000);
		Run("click DataConfigure.PopWidget");
		// Reopened with that row passed, only row 1 has its selected flag scaled to one; every
		// other row's flag is at zero.
		data.PushHighScoreWidget(Saved<GDEGameModeData>("EndLessMode"), true, row);
		HighScore table = Object.FindObjectOfType<HighScore>();
		Assert.Equal("Zoe", table.itemList[1].nameText.text);
		Assert.Equal("Sam", table.itemList[2].nameText.text);
		for (int i = 0; i < table.itemList.Count; i++)
			Assert.Equal(i == 1 ? Vector3.one : Vector3.zero, table.itemList[i].selectedFlagUItween[0].transform.localScale);
		Run("click WidgetManager.Push GeneraLeaderBoardPanel");
		screen = Run("screen");
		// best score per mode and lane summed: Alex 2 x (12000 + 15000 + 20000 + 8000)
		Assert.Contains("row1/nameText = Alex", screen);
		Assert.Contains("row1/totalScoreText = 110000", screen);
		// Zoe, with one record of 15000, ranks fourth; the lane she has no record in shows "-".
		Assert.Contains("row4/nameText = Zoe", screen);
		Assert.Contains("row4/EndLessModeOneWay = 15000", screen);
		Assert.Contains("row4/EndLessModeTwoWay = -", screen);
	}

	[Fact]
	public void NewHighScoresGoInOrderAndOnlyBetterOnesCount()
	{
		DataConfigure data = DataConfigure.Singleton();
		List<GDEHighScoreData> list = data.GetHighScoreList(GDEGameModeDataKeys.ChallengeMode, false);
		// false is the two-way lane. A score of 0 is not new, while 1 already is, though it is
		// below Kim's 2666.
		Assert.False(data.DetectNewHighScore(GDEGameModeDataKeys.ChallengeMode, false, 0, 0));
		Assert.True(data.DetectNewHighScore(GDEGameModeDataKeys.ChallengeMode, false, 1, 0));
		Assert.Equal(0, data.AddNewHighScore(GDEGameModeDataKeys.ChallengeMode, false, "Top", 9000, 100));
		// same score, farther: ahead of Sam's 4000
		Assert.Equal(2, data.AddNewHighScore(GDEGameModeDataKeys.ChallengeMode, false, "Far", 4000, 3500));
		// one that beats no row changes none
		Assert.Equal(-1, data.AddNewHighScore(GDEGameModeDataKeys.ChallengeMode, false, "Low", 100, 0));
		// The list fetched before the adds shows the new order, so it is updated in place. Ties go
		// to the longer distance, so Far, at 3500, ranks ahead of Sam's 4000.
		Assert.Equal(new[] { "Top", "Alex", "Far", "Sam", "Kim" }, list.ConvertAll(h => h.playerName));
		Assert.Equal(new[] { 9000, 8000, 4000, 4000, 2666 }, list.ConvertAll(h => h.score));
		// saved: the rows read again hold the new order
		Assert.Equal("Far", Saved<GDEHighScoreData>(list[2].Key).playerName);
	}

	[Fact]
	public void AchievementsShowProgressClaimOnceClaimAllAndTheRedDot()
	{
		// The red dot shows as soon as the one counted engine start reaches the first achievement.
		AchievementButton button = Object.FindObjectOfType<AchievementButton>();
		Assert.True(button.dot.activeSelf);
		// 60 of 200 overtakes is progress only and leaves nothing to claim.
		MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.TotalOvertakes, 60, false, true);
		Run("click WidgetManager.Push AchievementPanel");
		Assert.Equal(WidgetName.AchievementPanel, Top);
		string screen = Run("screen");
		Assert.Contains("1:TotalStartEngine --> 1/conditionDescriptionText = 1 / 1", screen);
		Assert.Contains("TotalOvertakes --> 200/conditionDescriptionText = 60 / 200", screen);
		// the first row (one engine start) is reached: its coins once
		Run("click AchievementItem#0.OnClaim", "click AchievementItem#0.OnClaim");
		Assert.Equal(5100, Money);
		Assert.True(Saved<GDEAchievementData>("Achievement1").isreward);
		Assert.True(button.dot.activeSelf);
		// Claim all takes the remaining reached rewards, 500 more, and clears the new-record
		// count, which turns the dot off.
		Run("click Achievement.ClaimAllAchievement");
		Assert.Equal(5600, Money);
		Assert.Equal(0, MissionSystem.GetNewRecordCount());
		Assert.False(button.dot.activeSelf);
	}

	[Fact]
	public void CountersKeepTheBestValueForwardOrBackward()
	{
		// Saved first with no time recorded, the best-time achievement must hold 0.
		MissionSystem.SaveAndCheckNewAchivenemt();
		// a time with no value yet stays 0 when saved
		Assert.Equal(0, Saved<GDEAchievementData>("Achievement14").currentValue);
		foreach (float score in new float[] { 12000, 3000 })
			MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.HighestScores, score);
		// Scores keep the highest value and times the lowest above zero: 150, 100, 0 and 130 leave
		// 100, since 0 is not taken as a time.
		foreach (float time in new float[] { 150, 100, 0, 130 })
			MissionSystem.SetAchievementValue(GDEMissionTypeDataKeys.LessDrivingTimeInChallengeOneWay, time);
		Assert.Equal(12000, Counter(GDEMissionTypeDataKeys.HighestScores));
		Assert.Equal(100, Counter(GDEMissionTypeDataKeys.LessDrivingTimeInChallengeOneWay));
		MissionSystem.SaveAndCheckNewAchivenemt();
		// 12000 reaches Achievement8's target but not Achievement9's.
		Assert.True(Saved<GDEAchievementData>("Achievement8").isunlock);
		Assert.False(Saved<GDEAchievementData>("Achievement9").isunlock);
		// 100 s is within the 120 s target
		Assert.True(Saved<GDEAchievementData>("Achievement14").isunlock);
		Assert.Equal(100, Saved<GDEAchievementData>("Achievement14").currentValue);
	}
}
