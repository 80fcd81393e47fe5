using GameDataEditor;
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using Row = GameOverItemDetail.DetailInfoType;

/// <summary>
/// The race scenes "ingame&lt;Scene&gt;&lt;Day|Night&gt;" and what a race loads: the cars, the markers, the effects,
/// the traffic and challenger templates and the submit panel.
/// </summary>
public static partial class Scenes
{
	static readonly string[] trafficKeys = { "T1Sedan", "T2Van", "T3Pickup" };

	static partial void RegisterRace()
	{
		RegisterRacers();
		foreach (string scene in new[] { "City", "Desert", "Forest", "Coast" })
			foreach (string time in new[] { "Day", "Night" })
				EngineHost.RegisterScene("ingame" + scene + time, BuildRace);
		foreach (string point in new[] { "StartPoint", "MiddlePoint", "FinishPoint" })
			EngineHost.RegisterPrefab("Prefabs/Roads/" + point, () => Make<PropertyAccessor>(point).gameObject);
		foreach (string effect in new[] { "CFXM2_Sparks_Star", "CFXM2_SparksHit" })
			EngineHost.RegisterPrefab("Prefabs/Effect/" + effect, () => Make<ParticleSystem>(effect).gameObject);
		foreach (string key in trafficKeys)
			EngineHost.RegisterPrefab("Host/Traffic/" + key, () => BuildTrafficCar(key));
		foreach (GDECarData car in GDEDataExtensions.GetDataList<GDECarData>())
		{
			string key = car.Key;
			EngineHost.RegisterPrefab("Host/Challengers/" + key, () => BuildChallenger(key));
		}
		EngineHost.RegisterPrefab("SubmitPanel", BuildSubmitPanel);
	}

	static GameObject BuildTrafficCar(string key)
	{
		GameObject root = new GameObject(key);
		BoxCollider box = root.AddComponent<BoxCollider>();
		box.size = new Vector3(2f, 1.5f, 4.5f);
		// the body stands on the road, so the rays 0.8 m up see the car ahead
		box.center = new Vector3(0f, 0.75f, 0f);
		// moved by its transform until a contact hands it to physics; no gravity, the code never manages height
		Rigidbody body = root.AddComponent<Rigidbody>();
		body.isKinematic = true;
		body.useGravity = false;
		body.mass = 1000f;
		TrafficNpc npc = root.AddComponent<TrafficNpc>();
		npc.trafficNpcBoxCollider = box;
		// the trigger that sees cars beside it while changing lanes
		npc.trafficNpcBoxTrigger = Child("trafficNpcBoxTrigger", root).AddComponent<BoxCollider>();
		npc.trafficNpcBoxTrigger.isTrigger = true;
		npc.trafficNpcBoxTrigger.size = new Vector3(2.4f, 2f, 5.4f);
		// the forward and side rays see other traffic and challengers (default: nothing, no braking)
		npc.raycastLayers = LayerMask.GetMask("TrafficNpc", "ChallengeNpc");
		// its brake light, on while it brakes
		npc.brakeLights = new[] { Child("BrakeLight", root) };
		// what the editor baked: width, length and the 15 ray probes
		npc.InitPropertyLocation();
		int layer = LayerMask.NameToLayer("TrafficNpc");
		foreach (Transform t in root.GetComponentsInChildren<Transform>(true)) t.gameObject.layer = layer;
		return root;
	}

	static GameObject BuildChallenger(string carKey)
	{
		GameObject root = BuildRacer(carKey, "ChallengeNpc");
		ChallengeNpc npc = root.AddComponent<ChallengeNpc>();
		// what the editor baked from the car's Racer (body, lights, colliders, probes, size, name)
		npc.CopyDataFromRacer();
		return root;
	}

	static GameObject BuildSubmitPanel()
	{
		SubmitMenu submit = Make<SubmitMenu>("SubmitPanel");
		submit.playerNameInput = Make<InputField>("playerNameInput", submit);
		// the field shows the name typed
		submit.playerNameInput.textComponent = Make<Text>("Text", submit.playerNameInput);
		// shown when the name is empty
		submit.emptyNameWarningTween = Make<UITween>("emptyNameWarning", submit);
		// the confirm button, interactable while the name field holds a name
		submit.submitConfirm = LabelButton("submitConfirm", submit, "OK");
		submit.submitConfirm.onClick.AddListener(submit.SubmitScore);
		submit.playerNameInput.onValueChanged.AddListener(text => submit.InputFieldTextChange(submit.playerNameInput));
		return submit.gameObject;
	}

	static void BuildRace()
	{
		Make<Canvas>("Canvas");
		new GameObject("FWindow");

		GameControlCenter game = Make<GameControlCenter>("GameControlCenter");
		// the player's car comes from "Prefabs/Racers/<nowcar>"
		game.playerCar = Missing<Racer>();
		// the boost button is shown through its tween
		game.boostButton = Make<Button>("BoostButton", game);
		game.boostButton.gameObject.AddComponent<UITween>();
		Make<Text>("Text", game.boostButton).text = "BOOST";
		// the submit button the result menu shows on a new record
		Button submit = LabelButton("SubmitButton", game, "SUBMIT");
		submit.gameObject.SetActive(false);
		game.submitButtons.Add(submit);
		// the pause and camera view buttons, not interactable during the start lights
		foreach (string name in new[] { "PauseButton", "CameraButton" })
		{
			Button button = Make<Button>(name, game);
			(name == "PauseButton" ? game.pauseGameButtons : game.changeCameraViewButtons).Add(button);
			game.conflictButtonInReadyState.Add(button);
		}
		// the horn and headlight buttons beside them (GameControlCenter wires every button of its lists)
		game.carHornButtons.Add(LabelButton("HornButton", game, "HORN"));
		game.carHeadLightButtons.Add(LabelButton("LightButton", game, "LIGHTS"));

		BuildTraffic();
		BuildRoad();
		BuildCamera();
		BuildPlayingMenu();
		BuildOverMenu(game);

		PauseMenu pause = Make<PauseMenu>("PauseMenu");
		// the menu's root with its buttons, off until the menu is shown, tweened out of view as it hides
		Text root = Label("Paused", pause, "PAUSED");
		OutOfView(root, "PauseMenu");
		game.resumeGameButtons.Add(LabelButton("ResumeButton", root, "RESUME"));
		game.restartButtons.Add(LabelButton("PauseRestartButton", root, "RESTART"));
		game.garageButtons.Add(LabelButton("PauseGarageButton", root, "GARAGE"));
		game.mainMenuButtons.Add(LabelButton("PauseMainMenuButton", root, "MAIN MENU"));
		pause.rootObject = root.gameObject;
		pause.rootObject.SetActive(false);

		SavemePanel saveme = Make<SavemePanel>("SavemePanel");
		saveme.unlockTypePanel = Make<UnlockTypePanel>("UnlockTypePanel", saveme);
		// the price of a continue (the empty record costs nothing)
		saveme.unlockTypePanel.unLockItem = GDEDataExtensions.TryGetCustom<GDEUnLockItemData>("carPaintUnlock");
		saveme.unlockTypePanel.coinPriceText = Make<Text>("CoinPrice", saveme.unlockTypePanel);
		saveme.secondClock = Clock("Clock", saveme);

		Make<Skidmarks>("Skidmarks");
		Make<BGMStayCtrl>("BGMStayCtrl");
		ChallengeNpcArrow arrow = Make<ChallengeNpcArrow>("ChallengeNpcArrow");
		// no challenger until the factory makes one
		arrow.targetChallengeNpc = Missing<ChallengeNpc>();
		TrafficDensity density = Make<TrafficDensity>("TrafficDensity");
		density.slider = Make<Slider>("Slider", density);
		// the density buttons step the slider by this; the slider applies its value
		density.stepOffset = 0.1f;
		density.slider.onValueChanged.AddListener(v => density.RefresTrafficDensity());
	}

	static void BuildTraffic()
	{
		NpcFactory factory = Make<NpcFactory>("NpcFactory");
		// spawn chance per maker pass and a mix of models (code defaults: no traffic, one model)
		factory.npcMakerProbability = 0.5f;
		factory.testNpcPrefab = false;
		// start density outside the level modes, and lane changes seen in a short run
		factory.trafficNpcMaxCount = 4;
		factory.trafficNpcChangeLaneProbability = 0.2f;
		// a lane change moves at most 0.1 m a physics step, so it ends within its lane's 0.1 m
		factory.changeLaneSpeed = 5f;
		foreach (string key in trafficKeys) factory.npcPrefabList.Add(Resources.Load<GameObject>("Host/Traffic/" + key));
		foreach (GDECarData car in GDEDataExtensions.GetDataList<GDECarData>())
			factory.challengeNpcPrefabList.Add(Resources.Load<GameObject>("Host/Challengers/" + car.Key).GetComponent<ChallengeNpc>());
		// set by the factory at run time
		factory.currentChallenger = Missing<ChallengeNpc>();
		factory.currentMeshDamager = Missing<MeshDamager>();
		// one spawn point per lane, ahead of the start
		int[] lanes = { -3, -1, 1, 3 };
		for (int i = 0; i < lanes.Length; i++)
		{
			NpcMaker maker = Make<NpcMaker>("NpcMaker", factory);
			maker.gameObject.layer = LayerMask.NameToLayer("NpcMaker");
			maker.laneIndex = lanes[i];
			maker.width = 2.5f;
			maker.transform.position = new Vector3(ConstDataConfigure.GetRoadLaneCenterXOffset(lanes[i]), 0f, 40f + 15f * i);
			BoxCollider box = maker.gameObject.AddComponent<BoxCollider>();
			box.isTrigger = true;
			box.size = new Vector3(2.5f, 2f, 6f);
			factory.npcMakerList.Add(maker);
		}
	}

	static void BuildRoad()
	{
		RoadControlCenter road = Make<RoadControlCenter>("RoadControlCenter");
		// found by name in Init
		Child("RoadCollision", road.gameObject).layer = LayerMask.NameToLayer("RoadCollision");
		// random start piece
		road.initRoad = Missing<RoadConfigure>();
		for (int i = 0; i < 5; i++)
		{
			RoadConfigure piece = Make<RoadConfigure>("Road" + i);
			// a piece is 100 m long: its end marker
			piece.roadEndTransform = Child("End", piece.gameObject).transform;
			piece.roadEndTransform.localPosition = new Vector3(0f, 0f, 100f);
			road.unUsedRoadList.Add(piece);
		}
	}

	static void BuildCamera()
	{
		RacerCameraControl camera = Make<RacerCameraControl>("RacerCamera");
		camera.cameraViewsParent = Child("Views", camera.gameObject).transform;
		foreach (string view in new[] { "Third", "High", "Clamped" })
		{
			RacerCameraData data = Make<RacerCameraData>(view, camera.cameraViewsParent);
			data.viewID = view;
			camera.cameraList.Add(data);
		}
		camera.firstViewCamera = camera.cameraList[0];
		// no low road near at the start
		camera.highLimitRoad = Missing<RoadConfigure>();
		// the chosen view is kept for the next race
		camera.savePrePlayCameraIndex = true;
		// one offset per view, a speed range for the blur, and the crash view of the last life
		camera.moveTowardHitTargetOffset = new float[camera.cameraList.Count];
		camera.speedRange = new Vector2(100f, 300f);
		camera.useDeathCamera = true;
		camera.deathVelocity = new Vector3(0f, 5f, 10f);
	}

	static void BuildPlayingMenu()
	{
		PlayingMenu hud = Make<PlayingMenu>("PlayingMenu");
		// the race car is set by Init
		hud.playerCar = Missing<Racer>();
		// score per metre and per second in the opposing lane; the rival time warning
		hud.distanceScoreMetterRatio = 1f;
		hud.opposingLaneScoreSceondRatio = 20f;
		hud.challengeDefeatedLeftTimeMinWarningLeftTime = 10f;
		// the three start lights
		hud.trafficeLightParent = Child("StartLights", hud.gameObject).transform;
		hud.trafficeLights = new Image[3];
		for (int i = 0; i < 3; i++) hud.trafficeLights[i] = Make<Image>("Light" + i, hud.trafficeLightParent);
		// one bar, clock and progress per value (a shared one would show only the last)
		hud.scoreInfo = Bar("Score", hud);
		hud.distanceInfo = Bar("Distance", hud);
		hud.speedInfo = Bar("Speed", hud);
		hud.drivingTimeLeftInfo = Bar("TimeLeft", hud);
		hud.challengeTimeLeftInfo = Bar("RivalTimeLeft", hud);
		hud.challengerIndexInfo = Bar("Rival", hud);
		hud.timeAttackTimeUsedInfo = Bar("TimeUsed", hud);
		hud.timeAttackDistanceLeftInfo = Bar("DistanceLeft", hud);
		hud.carFrameInfo = Bar("Lives", hud);
		// the car's health bar in Endless (its fill image shows the health left)
		hud.carFrameProcess.Add(Make<ProcessBar>("HealthBar", hud.carFrameInfo));
		hud.highSpeedTimeInfo = Bar("TopSpeedTime", hud);
		hud.closeOverTakeCountInfo = Bar("NearMissChain", hud);
		hud.opposingLaneTimeInfo = Bar("OppositeLaneTime", hud);
		hud.checkPointFinalDistance = Bar("FinishDistance", hud);
		hud.drivingTimeLeftSecondClock = Clock("LastSeconds", hud);
		hud.speedProcessInfo = Make<ProcessBar>("SpeedBar", hud);
		hud.playercarDistanceProcess = Make<ProcessBar>("DistanceBar", hud);
		hud.checkPointParent = Child("CheckPoints", hud.gameObject).transform;
		hud.checkPointPrefab = Make<ProcessBar>("CheckPoint", hud.checkPointParent);
		// near-miss popup and checkpoint time popup, each its own animation
		ClosedOvertakeScore popup = Make<ClosedOvertakeScore>("NearMissPopup", hud);
		popup.scoreText = Make<Text>("Text", popup);
		popup.scoreAni = popup.gameObject.AddComponent<GetRewardAnim>();
		hud.closeOvertakesScoreShower = popup;
		hud.timeRewardText = Make<Text>("TimeReward", hud);
		hud.timeRewardAnim = hud.timeRewardText.gameObject.AddComponent<GetRewardAnim>();
		// the Track banners, each shown by its tween group and out of view when hidden; the time bonus holds "+N"
		foreach (string[] banner in new[] { new[] { "DefeatedCurrentChallenger", "RIVAL DEFEATED" }, new[] { "ChallengeDefeatedLeftTimeReward", "TIME BONUS" },
			new[] { "NextChallengeComing", "NEXT RIVAL" }, new[] { "ChallengeDefeatedLeftTimeWarning", "HURRY UP" } })
		{
			OutOfView(Label(banner[0], hud, banner[1]), banner[0]).SetHide();
		}
		hud.challengeDefeatedLeftTimeAwardCoins = Make<Text>("Coins", hud.transform.FindChild("ChallengeDefeatedLeftTimeReward"));
		Make<TruckUi>("TruckUi", hud);
		Make<HighSpeedImageEffect>("HighSpeedEffect", hud);
	}

	static void BuildOverMenu(GameControlCenter game)
	{
		OverMenu over = Make<OverMenu>("OverMenu");
		// the result menu's own tween (hidden out of view at start, shown with the results)
		OutOfView(over, "ResultMenu");
		// the time award of a time attack
		over.drivingTimeUsedLimit = 120f;
		over.drivingFullCoinAward = 500;
		over.detailGroup = Make<VerticalLayoutGroup>("Details", over);
		// four distinct rows: the task reward, the totals and the template of the stat rows
		over.taskResultDetail = ResultRow("TaskReward", over, Row.TaskResult, "Task reward", 1f);
		over.totalScoreDetail = ResultRow("TotalScore", over, Row.TotalScore, "Score", 1f);
		over.totalCoinDetail = ResultRow("TotalCoins", over, Row.TaskResult, "Coins", 1f);
		over.detailPrafab = ResultRow("DetailTemplate", over.detailGroup, Row.Distance, "", 1f);
		// name, coin ratio and format of every stat row the modes show
		AddInfo(over, Row.Distance, "Distance", "km", 100f, "f1");
		AddInfo(over, Row.TotalOverTakes, "Near misses", "", 5f, "D0");
		AddInfo(over, Row.TopSpeedTimes, "Top speed time", "s", 1f, "f1");
		AddInfo(over, Row.OppositeDirectionTimes, "Opposite lane time", "s", 2f, "f1");
		AddInfo(over, Row.FullHpTimes, "Full health time", "s", 1f, "f1");
		AddInfo(over, Row.RivalsDefeatedCount, "Rivals defeated", "", 100f, "D0");
		AddInfo(over, Row.TotalCountDownLeftTimes, "Rival time left", "s", 5f, "f1");
		AddInfo(over, Row.UsedTimes, "Time used", "s", 5f, "f1");
		AddInfo(over, Row.DrivingTimeLeft, "Time left", "s", 5f, "f1");
		// one result panel per mode, found by the mode's name, with the rows it shows
		over.gameOverItemList = new[]
		{
			ResultPanel("NormalMode", over, Row.TotalOverTakes, Row.TopSpeedTimes, Row.OppositeDirectionTimes, Row.DrivingTimeLeft),
			ResultPanel("TrackMode", over, Row.TotalOverTakes, Row.TopSpeedTimes, Row.RivalsDefeatedCount, Row.TotalCountDownLeftTimes),
			ResultPanel("EndLessMode", over, Row.Distance, Row.TotalOverTakes, Row.TopSpeedTimes, Row.OppositeDirectionTimes, Row.FullHpTimes),
			ResultPanel("ChallengeMode", over, Row.TotalOverTakes, Row.TopSpeedTimes, Row.OppositeDirectionTimes, Row.UsedTimes)
		};
		// the banners of a level won or lost and of a non-level result
		over.winFlags.Add(Label("Win", over, "LEVEL COMPLETE").gameObject);
		over.loseFlags.Add(Label("Lose", over, "LEVEL FAILED").gameObject);
		over.resultFlags.Add(Label("Result", over, "RESULT").gameObject);
		// the buttons, out of view until the results have counted up; next level among the flags of a won level
		Transform buttons = Child("Buttons", over.gameObject).transform;
		OutOfView(buttons, "ResultMenu_Button").SetHide();
		game.restartButtons.Add(LabelButton("RestartButton", buttons, "RESTART"));
		game.garageButtons.Add(LabelButton("GarageButton", buttons, "GARAGE"));
		game.mainMenuButtons.Add(LabelButton("MainMenuButton", buttons, "MAIN MENU"));
		game.levelSelectButtons.Add(LabelButton("LevelSelectButton", buttons, "LEVEL SELECT"));
		game.nextLevelButtons.Add(LabelButton("NextLevelButton", buttons, "NEXT LEVEL"));
		over.winFlags.Add(game.nextLevelButtons[0].gameObject);
		// the select buttons are the scene's own wiring (OnButtonClick does not dispatch them)
		LabelButton("ModeSelectButton", buttons, "MODE SELECT").onClick.AddListener(game.OnModeSelect);
		LabelButton("SceneSelectButton", buttons, "SCENE SELECT").onClick.AddListener(game.OnSceneSelect);
		foreach (GameObject flag in new[] { over.winFlags[0], over.winFlags[1], over.loseFlags[0], over.resultFlags[0] }) flag.SetActive(false);
		// the new-record banner, out of view until a record is reached
		OutOfView(Label("NewScoreRecord", over, "NEW RECORD"), "NewScoreRecord").SetHide();
		// the achievements button of the result menu shows its dot for new achievements
		AchievementButton achievements = Make<AchievementButton>("AchievementButton", over);
		achievements.dot = Label("Dot", achievements, "NEW").gameObject;
	}

	static PlayingInfoBar Bar(string name, Component parent)
	{
		PlayingInfoBar bar = Make<PlayingInfoBar>(name, parent);
		bar.valueText = Make<Text>("Text", bar);
		return bar;
	}

	static SecondClock Clock(string name, Component parent)
	{
		SecondClock clock = Make<SecondClock>(name, parent);
		clock.secondTextList.Add(Make<Text>("Text", clock));
		return clock;
	}

	static Text Label(string name, Component parent, string text)
	{
		Text label = Make<Text>(name, parent);
		label.text = text;
		return label;
	}

	static GameOverItemDetail ResultRow(string name, Component parent, Row type, string title, float ratio)
	{
		GameOverItemDetail row = Make<GameOverItemDetail>(name, parent);
		row.positionTween = row.gameObject.AddComponent<UITween>();
		row.positionTween.id = "InfoDetail";
		row.infoConfigurate = new OverMenu.DetailConfigurateInfo { infoType = type, InfoNameStr = title, ratio = ratio };
		// the value and coin counters roll from the number their text shows
		row.itemValue = Label("Value", row, "0");
		row.itemValueChanger = row.itemValue.gameObject.AddComponent<TextChangeAnimation>();
		row.itemCoinValue = Label("Coins", row, "0");
		row.itemCoinValueChanger = row.itemCoinValue.gameObject.AddComponent<TextChangeAnimation>();
		return row;
	}

	static void AddInfo(OverMenu over, Row type, string title, string unit, float ratio, string format)
	{
		over.infoTypes.Add(new OverMenu.DetailConfigurateInfo { infoType = type, InfoNameStr = title, unitStr = unit, ratio = ratio, valueFormat = format });
	}

	static GameOverItem ResultPanel(string mode, Component parent, params Row[] rows)
	{
		GameOverItem panel = Make<GameOverItem>(mode + "Result", parent);
		panel.itemTypes.AddRange(rows);
		panel.adRewardFlags.AddRange(new bool[rows.Length]);
		return panel;
	}
}
