/*
 * Drives races the way a player reaches them from the cover screen, through the host's Run
 * commands (click, frames, axis, type) and its screen dump. StartRace waits for the race scene's
 * own NpcFactory and can stop traffic spawning before the first race frame. It then waits out the
 * start lights, and Drive and Traffic build on that running race. Game, Car, Hud and User are
 * fetched again on every access, so a test that restarts or changes level keeps reaching the
 * current objects. User data, PlayerPrefs and mission counters carry over between steps of one
 * test.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using GameDataEditor;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// J22 - J26, J32 - J34: a race from the start (first run: Play goes straight into Normal level 1).
public class RaceTests : HostTest
{
	/// <summary>
	/// Nothing is cached: each access calls the singleton again, across the scene loads a test sets
	/// off.
	/// </summary>
	static GameControlCenter Game { get { return GameControlCenter.Singleton(); } }
	static Racer Car { get { return Game.playerCar; } }
	static PlayingMenu Hud { get { return Game.gamePlaymenu; } }
	static GDEUserData User { get { return Main.Sington().GetUserData(); } }

	// Play, the start lights, and the race running
	static void StartRace(bool traffic = true, string button = "Cover.PlayGame")
	{
		// The factory from before the click; the race scene is taken as loaded once Singleton
		// returns a different one.
		NpcFactory old = NpcFactory.Singleton();
		Run("click " + button);
		while (NpcFactory.Singleton() == old) Run("frames 1");
		// a test that needs a road of its own stops the spawning before the first frame of the race
		if (!traffic) NpcFactory.Singleton().npcMakerProbability = 0;
		// 240 frames cover the start lights: the first test sees Ready after 20 frames and Runing
		// after 220 more.
		Run("frames 240");
		Assert.Equal(GameState.Runing, Game.currentGameState);
	}

	// full throttle, boost taken when offered, until the state leaves Runing or the frames run out
	static void Drive(int frames)
	{
		// The throttle stays held after Drive returns; callers release it with "axis Vertical 0"
		// or brake with -1.
		Run("axis Vertical 1");
		// Steps of 10 frames, so Drive(90) runs 9 steps, and the state is only checked between
		// steps.
		for (int f = 0; f < frames && Game.currentGameState == GameState.Runing; f += 10)
		{
			// Boost is only clicked while its button is shown.
			if (Game.boostButton.gameObject.activeSelf) Run("click GameControlCenter.TurnOnBoost");
			Run("frames 10");
		}
	}

	// a traffic car from the race's own template, zAhead metres ahead of the player at x
	static TrafficNpc Traffic(float x, float zAhead, float hourSpeed)
	{
		// A car built from the template outside the factory, placed at height 0 and zAhead metres
		// past the player's current Z.
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Host/Traffic/T1Sedan"), new Vector3(x, 0, Car.ZPosition + zAhead), Quaternion.identity);
		TrafficNpc npc = go.GetComponent<TrafficNpc>();
		// km/h to m/s: 40 km/h gives about 11.1.
		npc.currentSpeed = hourSpeed / 3.6f;
		// Set by hand because this car is not made through the factory.
		npc.racerTransform = Car.transform;
		return npc;
	}

	[Fact]
	public void RaceStartsFrozenBehindTheStartLightsThenRuns()
	{
		// After 20 frames the race is still behind the lights, with time frozen at scale 0.
		Run("click Cover.PlayGame", "frames 20");
		Assert.StartsWith("ingameCity", SceneManager.GetActiveScene().name);
		Assert.Equal(GameState.Ready, Game.currentGameState);
		Assert.Equal(0f, Time.timeScale);
		Assert.StartsWith("car1", Car.name);
		Assert.True(RoadControlCenter.Singleton().currentRoadList.Count >= 2);
		PropertyAccessor finish = Object.FindObjectsOfType<PropertyAccessor>().First(p => p.name.StartsWith("FinishPoint"));
		// The finish lies 3000 m past half the car's length, within 0.01.
		Assert.Equal(Car.length / 2 + 3000, finish.ZPosition, 2);
		Assert.Contains("PlayingMenu/TimeLeft/Text = ", Host.Screen());
		Assert.False(Hud.carFrameInfo.gameObject.activeSelf);
		Run("frames 220");
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(Vector3.zero, Hud.trafficeLightParent.localScale);
		// a car's display items in a race: its show items off, its hide items on
		RacerDisplayer display = new GameObject("Display").AddComponent<RacerDisplayer>();
		display.showItems.Add(new GameObject("Show"));
		display.hideItems.Add(new GameObject("Hide"));
		display.hideItems[0].SetActive(false);
		Run("frames 1");
		Assert.False(display.showItems[0].activeSelf);
		Assert.True(display.hideItems[0].activeSelf);
	}

	[Fact]
	public void ThrottleSteerBrakeBoostHornLightsAndCameraRespond()
	{
		MasterAudio.PlayedSounds.Clear();
		StartRace(false);
		Drive(210);
		Assert.True(Car.currentHourSpeed > 100);
		Assert.True(Car.hasTriggerBoost);
		// with a car alongside, inside the near-miss trigger, steering pushes as hard to the right as to the left
		float[] push = new float[2];
		for (int side = 0; side < 2; side++)
		{
			// Side 0 puts the other car 2.3 m to the right and steers left (-1); side 1 mirrors
			// both, so only the direction differs.
			TrafficNpc beside = Traffic(Car.XPosition + 2.3f * (1 - 2 * side), 0, Car.currentHourSpeed);
			Run("frames 2", "axis Horizontal " + (2 * side - 1), "frames 4");
			// Sideways speed 4 frames into the steer.
			push[side] = Mathf.Abs(Car.XVelocity);
			Object.Destroy(beside.gameObject);
			// 30 straight frames let the car settle before the mirrored run.
			Run("axis Horizontal 0", "frames 30");
		}
		Assert.Equal(push[0], push[1], 1);
		// A full minute of right steering pins the car at the road's right limit.
		Run("axis Horizontal 1", "frames 60");
		Assert.Equal(Car.roadSpaceLimit.y, Car.XPosition, 2);
		float speed = Car.currentHourSpeed;
		// Braking must cut at least 20 km/h in 30 frames and drop the boost.
		Run("axis Horizontal 0", "axis Vertical -1", "frames 30");
		Assert.True(Car.currentHourSpeed < speed - 20);
		Assert.False(Car.hasTriggerBoost);
		Run("click GameControlCenter.OnButtonClick HornButton");
		Assert.Contains("LowSpeedHorn", MasterAudio.PlayedSounds);
		Run("click GameControlCenter.OnButtonClick LightButton");
		Assert.True(Car.lowBeam.activeSelf && !Car.highBeam.activeSelf);
		Run("click GameControlCenter.OnButtonClick CameraButton");
		Assert.Equal(1, PlayerPrefs.GetInt("RacerCameraIndex"));
		// a speed bar with a colour indicator shades it from the start to the end colour
		ProcessBar bar = Hud.speedProcessInfo;
		// The indicator is added here so the bar has one to shade.
		bar.colorIndication = bar.gameObject.AddComponent<UnityEngine.UI.Image>();
		bar.startColor = Color.white;
		bar.endColor = Color.green;
		Run("frames 5");
		// White has red 1 and green has red 0, so red falls as 1 - t; the check takes the bar's
		// fill as t.
		Assert.Equal(1 - bar.slotImage.fillAmount, bar.colorIndication.color.r, 2);
	}

	[Fact]
	public void TrafficSpawnsAheadInLanesBrakesChangesLanesAndIsCulledAndTheRoadRecycles()
	{
		StartRace();
		NpcFactory factory = NpcFactory.Singleton();
		var seen = new System.Collections.Generic.HashSet<TrafficNpc>();
		bool braked = false, changed = false;
		// Road end before driving; the road must have grown by at least 500 m after 900 frames.
		float roadEnd = RoadControlCenter.Singleton().currentRoadList.Max(r => r.EndPosition);
		Run("axis Vertical 1");
		for (int f = 0; f < 900; f += 5)
		{
			// HashSet.Add is true only for an unseen car, so each car is checked once, at its
			// first sighting.
			foreach (TrafficNpc npc in factory.currentTrafficNpcList.Where(n => seen.Add(n)))
			{
				// Lane indexes are the odd values -3, -1, 1 and 3.
				Assert.Contains(npc.laneIndex, new[] { -3, -1, 1, 3 });
				Assert.Equal(ConstDataConfigure.GetRoadLaneCenterXOffset(npc.laneIndex), npc.XPosition, 1);
				Assert.True(npc.ZPosition > Car.ZPosition + 20);
			}
			// Brake lights count only on cars not lit by a crash.
			braked |= factory.currentTrafficNpcList.Any(n => n.brakeLights[0].activeSelf && !n.hasBeenCollision);
			changed |= factory.currentTrafficNpcList.Any(n => n.changeLane != 0);
			Run("frames 5");
		}
		Assert.True(seen.Count > 3 && braked && changed);
		// A culled car is destroyed, and Unity's == null holds for destroyed objects still in the
		// set.
		Assert.Contains(seen, n => n == null);
		// Cars left in the list are all within the behind-disable offset, with 1 m of slack.
		Assert.All(factory.currentTrafficNpcList, n => Assert.True(n.ZPosition > Car.ZPosition - ConstDataConfigure.TrafficNpcBehindDisableOffset - 1));
		Assert.True(RoadControlCenter.Singleton().currentRoadList.Max(r => r.EndPosition) >= roadEnd + 500);
	}

	[Fact]
	public void NearMissesScoreInChainsAndACrashSlowsTheCarAndStopsTheTrafficCar()
	{
		StartRace(false);
		// below 100 km/h passing close by is no near miss
		Drive(90);
		// After 90 frames the car is still under 100 km/h; a 10 km/h car 8 m ahead one step to the
		// side is passed without counting.
		TrafficNpc slow = Traffic(Car.XPosition + 2.3f, 8, 10);
		Run("frames 60");
		Assert.True(slow.ZPosition < Car.ZPosition - 3);
		Assert.Equal(0, Hud.totalCloseOvertakesCount);
		Drive(240);
		Assert.True(Car.currentHourSpeed > 120);
		// With no near misses yet, the score is distance plus the high-speed score, to whole
		// points.
		Assert.Equal(Car.ZPosition + Hud.highSpeedScore, Hud.totalScore, 0);
		// A 40 km/h car 15 m ahead, 2.3 m to the right: passed close, the first near miss.
		Traffic(Car.XPosition + 2.3f, 15, 40);
		Run("frames 30");
		Assert.Equal(1, Hud.totalCloseOvertakesCount);
		Assert.Equal(ConstDataConfigure.GetCloseOverTakeScore(1), Hud.overTakeScore);
		Assert.Contains("NearMissPopup/Text = +" + ConstDataConfigure.GetCloseOverTakeScore(1), Host.Screen());
		// Mirrored on the left, it chains: the chain scores of 1 and 2 add up.
		Traffic(Car.XPosition - 2.3f, 15, 40);
		Run("frames 30");
		Assert.Equal(2, Hud.currentCloseOvertakesCount);
		Assert.Equal(ConstDataConfigure.GetCloseOverTakeScore(1) + ConstDataConfigure.GetCloseOverTakeScore(2), Hud.overTakeScore);
		// the near-miss horn rests 2 s after it sounds, then may sound again
		for (int i = 0; i < 20 && Car.closeOvertakeHornLeftTime <= 0; i++) Car.PlayCloseOvertakesHorn();
		// 70 frames let the rest pass, so the next calls may sound it again.
		Run("frames 70");
		MasterAudio.PlayedSounds.Clear();
		for (int i = 0; i < 20; i++) Car.PlayCloseOvertakesHorn();
		Assert.Contains("HighSpeedHorn", MasterAudio.PlayedSounds);
		float speed = Car.currentHourSpeed;
		// In the player's own lane, 15 m ahead: a crash.
		TrafficNpc hit = Traffic(Car.XPosition, 15, 40);
		Run("frames 30");
		Assert.True(Car.currentHourSpeed < speed - 60);
		Assert.True(hit.hasBeenCollision);
		Assert.Equal(0, hit.direction);
		Assert.Equal(0f, hit.currentSpeed);
		// a race started again on the HUD counts from nothing
		Hud.Init();
		Assert.Equal(0f, Hud.overTakeScore);
		Assert.Equal(0f, Hud.totalDrivingTime);
	}

	[Fact]
	public void ATrafficLaneChangeEndsInItsLane()
	{
		StartRace(false);
		// Lane index 1, one step to the right (+1) ends at index 3; indexes move by 2 per lane.
		TrafficNpc npc = Traffic(ConstDataConfigure.GetRoadLaneCenterXOffset(1), 60, 40);
		npc.laneIndex = 1;
		// Copied from the factory, since a hand-made car has no lane change speed of its own.
		npc.changeLaneSpeed = NpcFactory.Singleton().changeLaneSpeed;
		npc.BeginChangeLane(1);
		Run("frames 60");
		Assert.Equal(0, npc.changeLane);
		Assert.InRange(npc.XPosition - ConstDataConfigure.GetRoadLaneCenterXOffset(3), -ConstDataConfigure.LanePositionErrorRange, ConstDataConfigure.LanePositionErrorRange);
		// one that made way for a rival goes back to its own lane
		TrafficNpc yielding = Traffic(ConstDataConfigure.GetRoadLaneCenterXOffset(1), 90, 40);
		yielding.laneIndex = 1;
		yielding.changeLaneSpeed = npc.changeLaneSpeed;
		// The true argument marks a change made to give way; RebackChangeLane then returns it to
		// lane 1.
		yielding.BeginChangeLane(1, true);
		Run("frames 60");
		yielding.RebackChangeLane();
		Run("frames 60");
		Assert.InRange(yielding.XPosition - ConstDataConfigure.GetRoadLaneCenterXOffset(1), -ConstDataConfigure.LanePositionErrorRange, ConstDataConfigure.LanePositionErrorRange);
	}

	[Fact]
	public void ATrafficCarBrakesHardestForAnObstacleRightAhead()
	{
		StartRace(false);
		float x = ConstDataConfigure.GetRoadLaneCenterXOffset(1);
		TrafficNpc npc = Traffic(x, 60, 40);
		// A second car 4.8 m past the first in the same lane, at the same speed.
		Traffic(x, 64.8f, 40);
		// its forward ray sees the car ahead 0.3 m off, within a sixteenth of the ray: it stops
		Run("frames 1");
		Assert.Equal(0f, npc.currentSpeed);
	}

	[Fact]
	public void TheSetStartPieceStartsTheRoad()
	{
		NpcFactory old = NpcFactory.Singleton();
		Run("click Cover.PlayGame");
		while (NpcFactory.Singleton() == old) Run("frames 1");
		// a spare piece that never starts a road comes first
		RoadControlCenter road = RoadControlCenter.Singleton();
		// Changed after the scene loads but before its first frame: the first spare piece can't
		// start a road, and a fixed start piece is chosen.
		road.unUsedRoadList[0].roadSubType = -1;
		road.initRoad = road.unUsedRoadList[2];
		road.randomInitRoadIndex = false;
		Run("frames 1");
		Assert.Same(road.initRoad, road.currentRoadList[0]);
	}

	[Fact]
	public void OnATwoWayRoadTimeInTheOppositeLaneScores()
	{
		// level 2 has a two-way road
		Main.Sington().nowModeLevel = 2;
		StartRace(false);
		Assert.Equal(RoadType.Bidirection, Game.currentRoadType);
		Drive(210);
		Assert.False(Car.inOpposingLaneState);
		// 20 frames of left steering reach the opposite lane; 60 straight frames build up time
		// there.
		Run("axis Horizontal -1", "frames 20", "axis Horizontal 0", "frames 60");
		Assert.True(Car.inOpposingLaneState);
		Assert.True(Hud.totalOpposingLaneTime > 1.5f);
		// 20 a second in the score (counted from the next frame on)
		Assert.InRange(Car.ZPosition + Hud.highSpeedScore + Hud.totalOpposingLaneTime * 20 - Hud.totalScore, 0f, 1f);
	}

	[Fact]
	public void PauseFreezesResumeCountsDownAgainAndThePauseMenuRestartsOrLeaves()
	{
		StartRace();
		// 30 frames of throttle before pausing, so Z changing would show.
		Run("axis Vertical 1", "frames 30", "click GameControlCenter.OnButtonClick PauseButton");
		Assert.Equal(GameState.Pause, Game.currentGameState);
		float z = Car.ZPosition;
		Run("frames 60");
		Assert.Equal(z, Car.ZPosition);
		Assert.Contains("PauseMenu/Paused = PAUSED", Host.Screen());
		// Resume goes back to Ready for the count down; 130 more frames reach Runing.
		Run("click GameControlCenter.OnButtonClick ResumeButton", "frames 100");
		Assert.Equal(GameState.Ready, Game.currentGameState);
		Assert.DoesNotContain("PAUSED", Host.Screen());
		Run("frames 130");
		Assert.Equal(GameState.Runing, Game.currentGameState);
		// Restart reloads the race scene, with the car back near Z 0.
		Run("click GameControlCenter.OnButtonClick PauseButton", "click GameControlCenter.OnButtonClick PauseRestartButton", "frames 10");
		Assert.StartsWith("ingameCity", SceneManager.GetActiveScene().name);
		Assert.True(Car.ZPosition < 1);
		// 240 frames for the restarted race's lights, then the pause menu leaves for the garage.
		Run("frames 240", "click GameControlCenter.OnButtonClick PauseButton", "click GameControlCenter.OnButtonClick PauseGarageButton", "frames 20");
		Assert.Equal("Garage", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void TheRaceAndItsMenusRefuseWhatNoPlayerCanPress()
	{
		StartRace(false);
		// what the menus' buttons do is no button of its own
		Assert.Contains("is no button", Run("click GameControlCenter.NextLevel"));
		// a lost level shows no next level button
		Run("frames 1290", "click SavemePanel.CancelSaveme", "frames 300");
		Assert.Contains("OverMenu/Lose = LEVEL FAILED", Host.Screen());
		Assert.StartsWith("refused", Run("click GameControlCenter.OnButtonClick NextLevelButton"));
		// The refused click left the level as it was.
		Assert.Equal(1, Main.Sington().nowModeLevel);
		// once every achievement is claimed, claim all is hidden
		Run("click GameControlCenter.OnButtonClick GarageButton", "frames 40", "click WidgetManager.Push AchievementPanel", "click Achievement.ClaimAllAchievement", "frames 10");
		Assert.StartsWith("refused", Run("click Achievement.ClaimAllAchievement"));
	}

	[Fact]
	public void ATimedOutRaceOffersToContinueForCoinsAndTheRaceGoesOn()
	{
		StartRace(false);
		// With no throttle, 1220 frames run out the level's clock.
		Run("frames 1220");
		Assert.Equal(GameState.Over, Game.currentGameState);
		Run("frames 70");
		Assert.Contains("SavemePanel/UnlockTypePanel/CoinPrice = 1000", Host.Screen());
		// Watching an ad does not continue the race in this host.
		Run("click SavemePanel.unlockTypePanel.UnLockByWatchAd");
		Assert.Equal(GameState.Over, Game.currentGameState);
		int money = User.money;
		Run("click SavemePanel.unlockTypePanel.UnLockByCashBuy");
		Assert.Equal(money - 1000, User.money);
		Assert.Equal(GameState.Ready, Game.currentGameState);
		// The continue gives back the user's added time, in whole seconds.
		Assert.Equal(User.normalModeAddTime, Hud.drivingTimeLeft, 0);
		Run("frames 230");
		Assert.Equal(GameState.Runing, Game.currentGameState);
	}

	[Fact]
	public void TooFewCoinsGoStraightToTheResultsWhichCreditTheCoinsAndSaveTheMissions()
	{
		StartRace(false);
		// Spends all but 500 coins, below the 1000 price of a continue.
		Main.PayMoeny(User.money - 500);
		// The first race started so far counts one engine start.
		Assert.Equal(1f, MissionSystem.GetAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine));
		Drive(600);
		// a brake ends the boost (which holds the throttle), then the car coasts until the time is out
		Run("axis Vertical -1", "frames 10", "axis Vertical 0");
		while (Game.currentGameState == GameState.Runing) Run("frames 10");
		Run("frames 70");
		// Too few coins: no continue panel is made at all.
		Assert.False(Object.FindObjectOfType<SavemePanel>());
		Run("frames 200");
		Assert.Contains("OverMenu/Lose = LEVEL FAILED", Host.Screen());
		int coins = Game.gameOverMenu.totalCoinDetail.targetCoinCount;
		Assert.True(coins > 0);
		Assert.Equal(500 + coins, User.money);
		// Each near miss pays 5 coins in the first result row.
		Assert.Equal(Hud.totalCloseOvertakesCount * 5, Game.gameOverMenu.itemDetails[0].targetCoinCount);
		// car1's top speed, 160, is below 180: its top-speed time pays the lowest ratio, 1
		Assert.Equal(Mathf.FloorToInt(Hud.totalHighSpeedTime), Game.gameOverMenu.itemDetails[1].targetCoinCount);
		Assert.Equal(Game.resultDistance / 1000f, MissionSystem.GetAchievementValue(GDEMissionTypeDataKeys.TotalDistance), 1);
		Assert.True(Game.gameOverMenu.GetComponentInChildren<AchievementButton>().dot.activeSelf);
		// the result menu's level select opens the garage's
		Run("click GameControlCenter.OnButtonClick LevelSelectButton", "frames 20");
		Assert.Contains("top LevelSelectPanel", Host.Screen());
		// The counter survives the host's reset, so the results saved it.
		EngineHost.Reset();
		Assert.Equal(1f, MissionSystem.GetAchievementValue(GDEMissionTypeDataKeys.TotalStartEngine));
	}

	[Fact]
	public void AWonLevelPaysTheTaskRewardAndUnlocksTheNextLevel()
	{
		// the level's reward was doubled in level select
		Main.Sington().GetNowLevelData(false).multiReward = 2;
		StartRace(false);
		Drive(2500);
		Assert.True(Game.gameOverMenu.winFlag);
		int money = User.money;
		Run("frames 300");
		Assert.Contains("OverMenu/Win = LEVEL COMPLETE", Host.Screen());
		Assert.True(Main.Sington().GetNowLevelData(false).isFinish);
		Assert.True(Main.Sington().GetNextLevelData().isunlock);
		OverMenu over = Game.gameOverMenu;
		// The task pays 500, counted twice in the total for the doubled reward.
		Assert.Equal(500, over.taskResultDetail.targetCoinCount);
		Assert.Equal(over.itemDetails.Sum(d => d.targetCoinCount) + 2 * 500, over.totalCoinDetail.targetCoinCount);
		Assert.Equal(money + over.totalCoinDetail.targetCoinCount, User.money);
		Assert.Equal(1f, MissionSystem.GetAchievementValue(GDEMissionTypeDataKeys.TotalFinishLevelCount));
		Run("click GameControlCenter.OnButtonClick NextLevelButton", "frames 10");
		// The next level button loads level 2, in the desert scene.
		Assert.Equal(2, Main.Sington().nowModeLevel);
		Assert.StartsWith("ingameDesert", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AnEndlessRecordIsSubmittedUnderANameAndShownInTheHighScoreTable()
	{
		StartRace();
		// Set while a Normal race runs; the restart below starts the race in the new mode.
		DataConfigure.Singleton().SetGameMode(GDEDataExtensions.TryGetCustom<GDEGameModeData>("EndLessMode"));
		Run("click GameControlCenter.OnButtonClick PauseButton");
		// Restart by the pause menu button, with StartRace again waiting for the new factory.
		StartRace(false, "GameControlCenter.OnButtonClick PauseRestartButton");
		Assert.Equal(GDEGameModeDataKeys.EndLessMode, Game.currentGameMode);
		// One crash per life: a stopped car 10 m ahead in the player's lane, then steering around
		// it to the right for odd lives and the left for even ones.
		for (int life = 3; life > 0; life--)
		{
			Drive(150);
			Traffic(Car.XPosition, 10, 0);
			Run("frames 20");
			// round the stopped car
			Run("axis Horizontal " + (life % 2 * 2 - 1), "frames 30", "axis Horizontal 0");
		}
		Assert.Equal(GameState.Over, Game.currentGameState);
		// Waits for the continue offer, refuses it, then waits for the results.
		Run("frames 250", "click SavemePanel.CancelSaveme", "frames 300");
		Assert.Contains("SubmitButton/Text = SUBMIT", Host.Screen());
		// an empty name can't be confirmed
		Run("click GameControlCenter.OnButtonClick SubmitButton", "type SubmitMenu.playerNameInput");
		Assert.StartsWith("refused", Run("click SubmitMenu.SubmitScore"));
		Run("type SubmitMenu.playerNameInput Zoe", "click SubmitMenu.SubmitScore", "frames 5");
		// The table row at the index the race's result was given.
		GDEHighScoreData row = DataConfigure.Singleton().GetHighScoreList(GDEGameModeDataKeys.EndLessMode, true)[Game.resultHighScoreIndex];
		Assert.Equal("Zoe", row.playerName);
		Assert.Equal(Game.resultScore, row.score);
		Assert.Contains("top HighScorePanel", Host.Screen());
	}
}
