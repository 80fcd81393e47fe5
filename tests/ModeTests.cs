using System.Collections.Generic;
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;
using Row = GameOverItemDetail.DetailInfoType;

// J27 - J31: the five race modes end and score by their own rules, raced in the host-built race scene.
public class ModeTests : HostTest
{
	static GameControlCenter Game { get { return GameControlCenter.Singleton(); } }
	static NpcFactory Factory { get { return Game.npcFactory; } }
	static PlayingMenu Hud { get { return Game.gamePlaymenu; } }
	static T Data<T>(string key) where T : IGDEData, new() { return GDEDataExtensions.TryGetCustom<T>(key); }
	static float Counter(GDEMissionTypeDataKeys key) { return MissionSystem.GetAchievementValue(key); }
	static readonly float[] lanes = { -5f, -1.75f, 1.75f, 5f };

	/// <summary>The race as mode and level select leave it (user data), past the start lights, throttle on.</summary>
	static void Race(string mode, string car = "car1", int level = 1)
	{
		Main.Sington().GetUserData().nowcar = car;
		DataConfigure.Singleton().SetGameMode(Data<GDEGameModeData>(mode));
		Main.Sington().nowModeLevel = level;
		DataConfigure.Singleton().LoadRacingScene();
		Run("frames 260", "axis Vertical 1");
		Assert.Equal(GameState.Runing, Game.currentGameState);
	}

	/// <summary>
	/// Drives until the race is over, stop holds or frames run out, steering every 5 frames for the lane with the
	/// longest free road ahead (seek: the nearest car), taking the boost when it is offered.
	/// </summary>
	static void Drive(int frames, System.Func<bool> stop = null, bool seek = false)
	{
		for (int f = 0; f < frames && Game.currentGameState != GameState.Over && (stop == null || !stop()); f += 5)
		{
			float x = Game.playerCar.XPosition, z = Game.playerCar.ZPosition, best = -1e9f, target = x;
			List<PropertyAccessor> cars = Factory.currentTrafficNpcList.Where(t => t != null).Cast<PropertyAccessor>().ToList();
			if (Factory.currentChallenger != null) cars.Add(Factory.currentChallenger);
			foreach (float lane in lanes)
			{
				float gap = 100f, cost = Mathf.Abs(lane - x) * 2f, stuck = 0f;
				foreach (PropertyAccessor car in cars)
				{
					float dz = car.ZPosition - z, cx = car.XPosition;
					bool inLane = Mathf.Abs(cx - lane) < 2.3f;
					if (inLane && dz > (seek ? 8f : -6f)) gap = Mathf.Min(gap, dz);
					// seeking: a car just ahead is pushed along, not hit
					if (inLane && dz > -6f && dz <= 8f) stuck = 200f;
					// a car alongside, between here and the lane, bars the way
					if (cx > Mathf.Min(x, lane) - 1.3f && cx < Mathf.Max(x, lane) + 1.3f && Mathf.Abs(dz) < 6f && Mathf.Abs(cx - lane) > 0.5f && Mathf.Abs(cx - x) > 1.5f) cost += 200f;
				}
				float score = seek ? -gap - stuck - Mathf.Abs(lane - x) : gap - cost;
				if (score > best) { best = score; target = lane; }
			}
			EngineHost.SetAxis("Horizontal", Mathf.Round(Mathf.Clamp((target - x) * 0.7f, -1f, 1f) * 4f) / 4f);
			if (Game.boostButton.gameObject.activeSelf) Game.TurnOnBoost();
			Run("frames 5");
		}
	}

	[Fact]
	public void NormalCheckpointsAddTimeAndTheLastDistanceWinsTheLevel()
	{
		Race("Normal", "car5");
		float left = Hud.drivingTimeLeft;
		int bonuses = 0;
		Drive(3000, () => { if (Hud.drivingTimeLeft > left) bonuses++; left = Hud.drivingTimeLeft; return false; });
		// 1000 m and 2000 m add 20 s each, 3000 m wins
		Assert.Equal(2, bonuses);
		Assert.Equal("+20", Hud.timeRewardText.text);
		Assert.True(Game.gameOverMenu.winFlag);
		Assert.InRange(Game.resultDistance, 3000f, 3060f);
		Run("frames 150");
		Assert.True(Data<GDELevelData>("Normallevel1").isFinish);
		Assert.True(Data<GDELevelData>("Normallevel2").isunlock);
		Assert.Contains("LEVEL COMPLETE", Run("screen"));
	}

	[Fact]
	public void NormalAndTrackLoseWhenTheirClockRunsOut()
	{
		Race("Normal");
		// the last seconds count down on their clock, also on one set to count up
		Hud.drivingTimeLeftSecondClock.forwardCounter = true;
		Run("axis Vertical 0", "frames 1150");
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Assert.Contains("LastSeconds/Text = " + Mathf.CeilToInt(Hud.drivingTimeLeft), Run("screen"));
		Run("frames 100");
		Assert.False(Game.gameOverMenu.winFlag);
		Assert.Equal(GameState.Over, Game.currentGameState);
		// the continue is offered, refused here
		Run("frames 90");
		Assert.True(Game.savemePanel.gameObject.activeSelf);
		Run("click SavemePanel.CancelSaveme", "frames 90");
		Assert.Contains("LEVEL FAILED", Run("screen"));
		Assert.False(Data<GDELevelData>("Normallevel1").isFinish);
		Assert.False(Data<GDELevelData>("Normallevel2").isunlock);

		// the rival clock starts at the level's 30 s
		Race("TrackMode");
		Run("axis Vertical 0", "frames 800");
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Run("frames 200");
		Assert.Equal(GameState.Over, Game.currentGameState);
		Assert.False(Game.gameOverMenu.winFlag);
		Assert.Equal(0, Factory.currentChallengeNpcIndex);
	}

	[Fact]
	public void TrackRivalsComeOneAfterAnotherAndBeatingTheLastWins()
	{
		float defeated = Counter(GDEMissionTypeDataKeys.TotalRivalDefeated);
		Race("TrackMode", "car5");
		ChallengeNpc first = Factory.currentChallenger;
		Assert.True(first.ZPosition > Game.playerCar.ZPosition);
		Assert.Same(first, Hud.challengeNpcArrowControl.targetChallengeNpc);
		Drive(2000, () => Factory.currentChallengeNpcIndex == 1);
		Assert.True(first.isDefeated);
		// its notification with the coins for the time left, and the next rival some seconds later
		Assert.Contains("DefeatedCurrentChallenger = RIVAL DEFEATED", Run("frames 10", "screen"));
		Drive(100);
		Assert.Contains("ChallengeDefeatedLeftTimeReward/Coins = +", Run("screen"));
		Drive(50);
		Assert.True(Factory.currentChallenger == null);
		Drive(300, () => Factory.currentChallenger != null);
		Assert.StartsWith("Challenger2", Factory.currentChallenger.name);
		Drive(2000);
		Assert.Equal(2, Factory.currentChallengeNpcIndex);
		Assert.True(Game.gameOverMenu.winFlag);
		Assert.Equal(defeated + 2, Counter(GDEMissionTypeDataKeys.TotalRivalDefeated));
		Run("frames 150");
		Assert.True(Data<GDELevelData>("TrackModelevel2").isunlock);
		Assert.Contains("LEVEL COMPLETE", Run("screen"));
	}

	[Fact]
	public void RivalIsBeatenOnceTheCameraStaysAheadOfItForASecondAndNoneComesAfterTheLast()
	{
		int errors = 0;
		System.Action<string> count = line => { if (line.Contains("Exception")) errors++; };
		EngineHost.Log += count;
		Race("TrackMode");
		// a rival wears any paint of its car but the car's own; a car of one paint keeps it
		Performance looks = Factory.currentChallenger.performance;
		HashSet<string> paints = new HashSet<string>();
		for (int i = 0; i < 40; i++) { looks.Init(looks.carData.maxLevel, -ConstDataConfigure.ChallengeNpcEngineMaxSpeedDownRange, true); paints.Add(looks.nowPaint.Key); }
		Assert.Equal(looks.carData.paint_list.Select(p => p.Key).Where(k => k != looks.carData.nowpaint.Key).OrderBy(k => k), paints.OrderBy(k => k));
		looks.carData.paint_list.RemoveRange(1, looks.carData.paint_list.Count - 1);
		looks.Init(looks.carData.maxLevel, -ConstDataConfigure.ChallengeNpcEngineMaxSpeedDownRange, true);
		Assert.Equal(looks.carData.nowpaint.Key, looks.nowPaint.Key);
		// a scene may show the banner longer than the 6 s before the next rival comes
		Hud.challengeDefeatedWinDuration = 5f;
		for (int rival = 1; rival <= 2; rival++)
		{
			Run("frames 200");
			Assert.Equal(rival - 1, Factory.currentChallengeNpcIndex);
			Factory.currentChallenger.ZPosition = Game.racerCamera.ZPosition - 30f;
			Run("frames 25");
			Assert.Equal(rival - 1, Factory.currentChallengeNpcIndex);
			Run("frames 10");
			Assert.Equal(rival, Factory.currentChallengeNpcIndex);
		}
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Run("frames 240");
		EngineHost.Log -= count;
		Assert.True(Factory.currentChallenger == null);
		Assert.True(Game.gameOverMenu.winFlag);
		Assert.Equal(0, errors);
	}

	[Fact]
	public void TheRivalsArrowEngineAndBrakesFollowIt()
	{
		Race("TrackMode");
		ChallengeNpcArrow arrow = Hud.challengeNpcArrowControl;
		ChallengeNpc rival = Factory.currentChallenger;
		Run("frames 150");
		// the engine's pitch spans its range with the hour speed
		Assert.Equal(Mathf.Lerp(rival.motoSoundPitchRange.x, rival.motoSoundPitchRange.y, (rival.currentHourSpeed - rival.performance.engineMinSpeed) / rival.performance.engineSpeedRangeMagnitude), rival.motoSound.pitch, 1);
		// far ahead: the road arrow, posed like the head arrow in a first-person view, upright again after it
		Game.racerCamera.cameraList[1].firstView = true;
		rival.ZPosition = Game.racerCamera.ZPosition + 100f;
		Run("click GameControlCenter.OnButtonClick CameraButton", "frames 2", "click GameControlCenter.OnButtonClick CameraButton", "frames 2");
		Assert.Equal(arrow.normalShowScale, arrow.roadArrowTransformParent.localScale);
		Assert.Equal(arrow.normalRoadArrowRotation, arrow.roadArrowTransformParent.localEulerAngles);
		// as its forward ray sees a car 0.3 m ahead: the hardest brake
		float speed = rival.ZVelocity;
		rival.ForwardBrake(10f, Vector3.forward * 0.3f);
		Assert.True(rival.ZVelocity < speed - 10f);
		// no rival, no arrow
		Object.Destroy(rival.gameObject);
		Run("frames 2");
		Assert.Equal(Vector3.zero, arrow.roadArrowTransformParent.localScale);
	}

	[Fact]
	public void EndlessCrashesCostLivesTheLastEndsWithTheDeathCameraAndSaveMeRebuildsTheCar()
	{
		Race("EndLessMode");
		// the player's view, which the crash view must give back
		Run("click GameControlCenter.OnButtonClick CameraButton");
		List<int> lives = new List<int> { 3 };
		System.Func<bool> life = () => { if (Game.playerCar.performance.frameLifeCount != lives.Last()) lives.Add(Game.playerCar.performance.frameLifeCount); return false; };
		Drive(3000, life, true);
		life();
		// one life per crash; the race ends when the car's health is gone, with the last life at the latest
		Assert.Equal(Enumerable.Range(4 - lives.Count, lives.Count).Reverse(), lives);
		Assert.Equal(0f, Game.playerCar.GetHealthPercent());
		// the HUD's health bar fell with the crashes before the last
		Assert.InRange(Hud.carFrameProcess[0].slotImage.fillAmount, 0.01f, 0.99f);
		// the car is hidden and the camera flies free
		Assert.False(Game.playerCar.gameObject.activeSelf);
		Assert.False(Game.racerCamera.enabled);
		Assert.Equal(1, PlayerPrefs.GetInt("RacerCameraIndex"));
		Racer wreck = Game.playerCar;
		Run("frames 210");
		Assert.True(Game.savemePanel.gameObject.activeSelf);
		Run("click SavemePanel.unlockTypePanel.UnLockByCashBuy");
		Assert.Equal(4000, Main.Sington().GetUserData().money);
		// a new car where the old one crashed, all lives back, after the start lights again
		Assert.True(wreck == null);
		Assert.Equal(Game.resultDistance, Game.playerCar.ZPosition, 1);
		Assert.Equal(3, Game.playerCar.performance.frameLifeCount);
		Assert.Equal(GameState.Ready, Game.currentGameState);
		Assert.Equal(1, Game.racerCamera.currentCameraIndex);
		Run("frames 360");
		Assert.Equal(GameState.Runing, Game.currentGameState);
		// the camera follows the new car
		Assert.InRange(Game.playerCar.ZPosition - Game.racerCamera.cameraTransform.position.z, 0f, 20f);
		// light knocks: the third takes the last life and ends the race
		Assert.True(Game.playerCar.Damaged(1f) && Game.playerCar.Damaged(1f));
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Assert.False(Game.playerCar.Damaged(1f));
		Assert.Equal(0, Game.playerCar.performance.frameLifeCount);
		Assert.Equal(GameState.Over, Game.currentGameState);
		Assert.False(Game.racerCamera.enabled);
		// the camera's own reset ends the crash view and follows again
		Game.racerCamera.ResetToNormalCamera();
		Assert.True(Game.racerCamera.enabled);
	}

	[Fact]
	public void ChallengeEndsAt4000MetresWithoutSaveMeAndTheResultJudgesTheTime()
	{
		Race("ChallengeMode");
		Drive(6000);
		Assert.InRange(Game.resultDistance, 4000f, 4060f);
		float used = Hud.timeAttackTimeUsed;
		Run("frames 150");
		Assert.False(Game.savemePanel.gameObject.activeSelf);
		Assert.Contains("RESULT", Run("screen"));
		GameOverItemDetail row = Object.FindObjectsOfType<GameOverItemDetail>().First(d => d.infoConfigurate.infoType == Row.UsedTimes);
		// full award within the limit, less per second over it
		Assert.Equal(used > 120f ? Mathf.Max(0, Mathf.FloorToInt(500 - (used - 120f) * 5f)) : 500, row.targetCoinCount);
		Assert.Equal(used, Counter(GDEMissionTypeDataKeys.LessDrivingTimeInChallengeOneWay), 2);
	}

	[Fact]
	public void CasualNeverEndsKeepsNoScoreAndItsSavedDensitySetsTheTraffic()
	{
		DataConfigure.Singleton().SaveDefaultTrafficDensity(0.8f);
		Race("CasualModel");
		TrafficDensity density = Hud.casualTrafficDensity;
		Assert.Equal(0.8f, density.slider.value);
		Assert.Equal(8, Factory.trafficNpcMaxCount);
		Drive(1800);
		Game.GameOver(false);
		Assert.Equal(GameState.Runing, Game.currentGameState);
		Assert.Equal(0f, Hud.totalScore);
		Assert.False(Hud.scoreInfo.gameObject.activeSelf);
		// the slider stops at full: 10 cars at most
		Run("click TrafficDensity.OnStep 1", "click TrafficDensity.OnStep 1", "click TrafficDensity.OnStep 1");
		Assert.Equal(1f, density.slider.value);
		Assert.Equal(10, Factory.trafficNpcMaxCount);
		for (int i = 0; i < 12; i++) Run("click TrafficDensity.OnStep -1");
		Assert.Equal(0, Factory.trafficNpcMaxCount);
		Assert.Equal(0f, DataConfigure.Singleton().LoadDefaultTrafficDensity());
		// the cars on the road drive on until they are passed or left behind
		Drive(1200);
		Assert.Empty(Factory.currentTrafficNpcList);
	}
}
