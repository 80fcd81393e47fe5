using System;
using System.Collections.Generic;
using System.Reflection;
using GameDataEditor;
using EnhancedUI.EnhancedScroller;
using UnityEngine;
using UnityEngine.UI;
using milaTor.Widget;
using Object = UnityEngine.Object;

/// <summary>The "Garage" scene and the prefabs only the garage loads (list cells, wheel models, the garage tip).</summary>
public static partial class Scenes
{
	static partial void RegisterGarage()
	{
		EngineHost.RegisterScene("Garage", GarageBuild.Scene);
		EngineHost.RegisterPrefab("Garege_Tip1", GarageBuild.Tip);
		EngineHost.RegisterPrefab("Host/Garage/CarCell", GarageBuild.CarCell);
		EngineHost.RegisterPrefab("Host/Garage/PaintCell", () => GarageBuild.ItemCell(CarItemsView.ItemType.paint, "ChangeColor"));
		EngineHost.RegisterPrefab("Host/Garage/WheelCell", () => GarageBuild.ItemCell(CarItemsView.ItemType.wheel, "ChangeWheel"));
		EngineHost.RegisterPrefab("Host/Garage/EngineCell", () => GarageBuild.ItemCell(CarItemsView.ItemType.engine, "ChangeEngine"));
		// the wheel models PartyBusWheelChanger loads by the wheel item's resouce
		foreach (string number in new[] { "01", "02", "03" })
			EngineHost.RegisterPrefab("Wheel/wheel_" + number, () => new GameObject("wheel_" + number));
	}
}

static class GarageBuild
{
	// ---- prefabs ----

	internal static GameObject CarCell()
	{
		BuyCarItemView cell = Scenes.Make<BuyCarItemView>("CarCell");
		cell.lockObj = Label("lockObj", cell, "locked");
		return cell.gameObject;
	}

	internal static GameObject ItemCell(CarItemsView.ItemType type, string changeMessage)
	{
		CarItemsView cell = Scenes.Make<CarItemsView>(type + "Cell");
		cell.type = type;
		// the garage handler the pick goes to (the default "ChangeColor" would repaint for every list)
		cell.changeMessage = changeMessage;
		cell.unlockMessage = "Do you wanna unlock this " + type + "?";
		cell.lockObj = Label("lockObj", cell, "locked");
		cell.unlockAbleFlags.Add(Label("unlockable", cell, "can unlock"));
		cell.limitUnlockAbleFlags.Add(Label("limit", cell, "not yet unlockable"));
		return cell.gameObject;
	}

	internal static GameObject Tip()
	{
		GarageTip tip = Scenes.Make<GarageTip>("Garege_Tip1");
		// GarageTip copies the frames of the first-purchase button's animation into its own
		tip.targetButton = Scenes.Make<ThreeStateButton>("targetButton", tip);
		tip.targetButton.gameObject.AddComponent<UiAnimation>();
		Label("label", tip, "Gift offer: tap to open");
		return tip.gameObject;
	}

	// ---- scene ----

	internal static void Scene()
	{
		Canvas canvas = Scenes.Make<Canvas>("Canvas");
		// dialogs are parented under the scene's "FWindow" (InfoWindowsCtrl.AddInfo)
		new GameObject("FWindow");
		Scenes.Make<Coins>("Coins", canvas);

		// four lists, each its own scroller (Garage listens to the drag end of each)
		EnhancedScroller carScroller = Scenes.Make<EnhancedScroller>("CarScroller", canvas);
		// the controls start before Garage, so Garage.Start's first JumpTo finds the list loaded
		BuyCarControl carControl = Scenes.Make<BuyCarControl>("BuyCarControl");
		carControl.scroller = carScroller;
		carControl.cellViewPrefab = Resources.Load<BuyCarItemView>("Host/Garage/CarCell");
		PaintItemControl paint = ItemControl<PaintItemControl>("Paint", canvas);
		WheelItemControl wheel = ItemControl<WheelItemControl>("Wheel", canvas);
		EngineItemControl engine = ItemControl<EngineItemControl>("Engine", canvas);

		Garage garage = Scenes.Make<Garage>("Garage");
		garage.CarControl = carControl;
		garage.paintItemControl = paint;
		garage.wheelControl = wheel;
		garage.engineControl = engine;
		// the stat bars: one displayer each; a full value of 0 would make the bars NaN
		garage.maxSpeedPropertyDisplayer = Stat("MaxSpeed", canvas, 300, out garage.maxSpeedPropertyDisplayerFullValue);
		garage.accelerationPropertyDisplayer = Stat("Acceleration", canvas, 400, out garage.accelerationPropertyDisplayerFullValue);
		garage.handlerPropertyDisplayer = Stat("Handling", canvas, 100, out garage.handlerPropertyDisplayerFullValue);
		garage.brakePropertyDisplayer = Stat("Brake", canvas, 100, out garage.brakePropertyDisplayerFullValue);
		garage.framePropertyDisplayer = Stat("Frame", canvas, 300, out garage.framePropertyDisplayerFullValue);
		garage.upgradePropertyDisplayer = Stat("Upgrade", canvas, 2, out garage.upgradePropertyDisplayerFullValue);
		garage.topbarToggleItem = Scenes.Make<ToggleItem>("TopBarToggle", canvas);

		// the lock panel of a locked car, shown and hidden by its UITween "CarLock"
		LockedItem racerLock = Scenes.Make<LockedItem>("CarLock", canvas);
		Scenes.OutOfView(racerLock, "CarLock");
		racerLock.coinPriceText = Scenes.Make<Text>("coinPrice", Label("coinUnlockRoot", racerLock, "Buy with coins").transform);
		racerLock.coinUnlockRoot = racerLock.coinPriceText.transform.parent.gameObject;
		racerLock.watchUnlockRoot = Label("watchUnlockRoot", racerLock, "Watch an ad");
		racerLock.dollarPrice = Scenes.Make<Text>("dollarPrice", Label("dollarUnlockRoot", racerLock, "Buy").transform);
		racerLock.dollarUnlockRoot = racerLock.dollarPrice.transform.parent.gameObject;
		racerLock.giftUnlockRoot = Label("giftUnlockRoot", racerLock, "Gift");
		// each way's button on its root
		Scenes.Press(racerLock.coinUnlockRoot, racerLock.UnLockByCashBuy);
		Scenes.Press(racerLock.watchUnlockRoot, racerLock.UnLockByWatchAd);
		Scenes.Press(racerLock.dollarUnlockRoot, racerLock.UnLockPurchassItem);
		Scenes.Press(racerLock.giftUnlockRoot, racerLock.UnLockByOnGift);
		garage.racerLock = racerLock;

		// engine change animation: its own progress bar and the tween it copies onto each car's wheels
		EngineChangeAnimation change = Scenes.Make<EngineChangeAnimation>("EngineChangeAnimation", canvas);
		change.changeProcess = Scenes.Make<ProcessBar>("changeProcess", change);
		change.wheelTweenPrefab = Scenes.Make<UITween>("wheelTween", change);
		change.wheelTweenPrefab.id = "EngineChangeWheels";
		change.nowEngineImages.Add(Scenes.Make<Image>("nowEngine", change));
		change.targetEngineImages.Add(Scenes.Make<Image>("targetEngine", change));
		Label("label", change, "Engine change");
		garage.engineChangeAnimation = change;

		// one display car per car record, in data order (Garage pairs racerList[i] with cars[i])
		garage.racerList = new List<Racer>();
		foreach (GDECarData car in GDEDataExtensions.GetDataList<GDECarData>())
			garage.racerList.Add(Racer(car.Key));

		GarageUnlockCheck check = Scenes.Make<GarageUnlockCheck>("GarageUnlockCheck", canvas);
		check.paintUnlockAvailable = Label("paintBadge", check, "paint affordable");
		check.tyreUnlockAvailable = Label("wheelBadge", check, "wheel affordable");
		check.engineUnlockAvailable = Label("engineBadge", check, "engine affordable");
		check.upgradeAvailable = Label("upgradeBadge", check, "upgrade affordable");
		check.buyCarAvailable = Label("buyCarBadge", check, "car affordable");

		Preview(canvas);
		// the part unlock dialog, out of view when hidden; its buy and ad buttons show for a part that can be
		// unlocked now and hide for one that is not yet unlockable (the lock events of each part list)
		WatchAdToUnlockItem watch = Scenes.Make<WatchAdToUnlockItem>("WatchAdToUnlockItem", canvas);
		Scenes.OutOfView(watch, "WatchAdToUnlockItem");
		GameObject buttons = new GameObject("buttons");
		buttons.transform.SetParent(watch.transform, false);
		GameObject buy = Label("buy", buttons.transform, "Buy");
		Scenes.Press(buy, watch.OnBuy);
		watch.itembuyText = Scenes.Make<Text>("price", buy.transform);
		Scenes.Press(Label("watchAd", buttons.transform, "Watch an ad"), watch.OnWatchAd);
		foreach (CarItemsView.ItemType type in new[] { CarItemsView.ItemType.paint, CarItemsView.ItemType.wheel, CarItemsView.ItemType.engine })
		{
			Garage.LockItemEvent events = new Garage.LockItemEvent { itemType = type };
			events.lockAction.AddListener(() => buttons.SetActive(true));
			events.limitLockAction.AddListener(() => buttons.SetActive(false));
			garage.lockItemEvents.Add(events);
		}

		// the top bar: the garage tip copies the first-purchase button's animation
		TopBarW topBar = Scenes.Make<TopBarW>("TopBarW", canvas);
		topBar.firstPuechaseButton = Scenes.Make<UiAnimation>("firstPuechaseButton", topBar).gameObject;
		// its dot shows while a reward waits
		AchievementButton achievements = Scenes.Make<AchievementButton>("AchievementButton", canvas);
		achievements.dot = Label("Dot", achievements, "NEW");
		// special offer, gift button, ad buttons
		Scenes.AddStoreObjects("Garage");
	}

	static T ItemControl<T>(string name, Component parent) where T : CarItemsControlBase
	{
		T control = Scenes.Make<T>(name + "ItemControl");
		control.scroller = Scenes.Make<EnhancedScroller>(name + "Scroller", parent);
		control.cellViewPrefab = Resources.Load<CarItemsView>("Host/Garage/" + name + "Cell");
		return control;
	}

	static PropertyDisplayer[] Stat(string name, Component parent, float full, out float fullValue)
	{
		PropertyDisplayer stat = Scenes.Make<PropertyDisplayer>(name, parent);
		stat.current = Scenes.Make<ProcessBar>("current", stat);
		stat.target = Scenes.Make<ProcessBar>("target", stat);
		stat.max = Scenes.Make<ProcessBar>("max", stat);
		fullValue = full;
		return new[] { stat };
	}

	/// <summary>A garage display car: the registered car prefab, with a body material to paint and wheel changers.</summary>
	static Racer Racer(string key)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Racers/" + key));
		go.name = key;
		Racer racer = go.GetComponent<Racer>();
		KeepNull(go);
		// the body material the paint colour goes on (a car model has one)
		racer.appearanceRefit.bodyMaterial.Add(new Material { name = key + "_body" });
		// the wheel models change through a changer per wheel
		foreach (Transform w in go.transform.FindChild("Wheels").GetComponentsInChildren<Transform>(true))
			if (w.name.StartsWith("Wheel")) w.gameObject.AddComponent<PartyBusWheelChanger>();
		racer.appearanceRefit.GetWheelChanger();
		return racer;
	}

	/// <summary>
	/// The preview strip over the mode / scene / level panels, which the scene holds (WidgetManager takes
	/// them from the scene): each out of view until pushed.
	/// </summary>
	static void Preview(Component parent)
	{
		RacingPreviewInfoPanel panel = Scenes.Make<RacingPreviewInfoPanel>("RacingPreviewInfoPanel", parent);
		panel.currentTopWidget = Scenes.Missing<Widget>();
		panel.modesSelectWidget = ScenePanel(WidgetName.ModesSelectPanel, parent).GetComponent<ModesSelect>();
		panel.environmentSelectWidget = ScenePanel(WidgetName.ScenePanel, parent).GetComponent<EnvironmentSelect>();
		panel.levelSelectWidget = ScenePanel(WidgetName.LevelSelectPanel, parent).GetComponent<LevelSelect>();
		// back to the garage: the panels are kept for the next Play
		panel.cacheWidgetsToGarageButton = Scenes.Make<ToggleItem>("cacheWidgetsToGarageButton", panel);
		Scenes.Press(panel.cacheWidgetsToGarageButton.gameObject, panel.cacheWidgetsToGarageButton.gameObject.AddComponent<WidgetPopAndCacheButton>().OnClick);
		panel.showInWidgets.AddRange(new[] { WidgetName.ModesSelectPanel, WidgetName.ScenePanel, WidgetName.LevelSelectPanel });
		panel.showHighScoreButtonGameModes.AddRange(new[] { GDEGameModeDataKeys.EndLessMode, GDEGameModeDataKeys.ChallengeMode });
		// Next, interactable while the chosen mode, scene or level can be played
		panel.nextButton = Scenes.Make<Button>("nextButton", panel);
		panel.nextButton.onClick.AddListener(panel.OnNext);
		panel.panelToggle = Scenes.Make<ToggleItem>("panelToggle", panel);
		panel.newGamePanel = Scenes.Make<ToggleItem>("newGamePanel", panel);
		panel.playercarItem = PreviewItem("car", panel);
		panel.gameModeItem = PreviewItem("mode", panel);
		panel.sceneItem = PreviewItem("scene", panel);
		// lane and time slots have fixed entries (Start fills only the car, scene and mode ones)
		panel.laneItem = PreviewItem("lane", panel, "Unidirection", "One way", "Bidirection", "Two way");
		panel.timeItem = PreviewItem("time", panel, "Day", "Day", "Night", "Night");
		foreach (FieldInfo f in typeof(RacingPreviewInfoPanel).GetFields())
			if (f.FieldType == typeof(ToggleItem) && f.GetValue(panel) == null)
				f.SetValue(panel, Scenes.Make<ToggleItem>(f.Name, panel));
	}

	static GameObject ScenePanel(WidgetName id, Component parent)
	{
		GameObject go = (GameObject)Object.Instantiate(Resources.Load(id.ToString()), parent.transform, false);
		go.name = id.ToString();
		Scenes.OutOfView(go.transform, null).SetHide();
		Widget widget = go.GetComponent<Widget>() ?? go.AddComponent<Widget>();
		widget.Id = id;
		widget.Init();
		return go;
	}

	static RacingPreviewInfoItem PreviewItem(string name, Component parent, params string[] idAndNames)
	{
		RacingPreviewInfoItem item = Scenes.Make<RacingPreviewInfoItem>(name, parent);
		item.toggleItem = item.gameObject.AddComponent<ToggleItem>();
		for (int i = 0; i + 1 < idAndNames.Length; i += 2)
			item.AddIconInfo(idAndNames[i], idAndNames[i + 1], null);
		return item;
	}

	/// <summary>A child object showing a fixed text while it is active (so `screen` shows the state).</summary>
	static GameObject Label(string name, Component parent, string text)
	{
		Text label = Scenes.Make<Text>(name, parent);
		label.text = text;
		return label.gameObject;
	}

	/// <summary>
	/// A car placed in the scene keeps the empty references its prefab has (the scene fill would
	/// otherwise give it the scene's objects, or new ones).
	/// </summary>
	static void KeepNull(GameObject root)
	{
		Assembly game = typeof(Garage).Assembly;
		foreach (MonoBehaviour mb in root.GetComponentsInChildren<MonoBehaviour>(true))
			for (Type t = mb.GetType(); t != null && t.Assembly == game; t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if ((f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && typeof(MonoBehaviour).IsAssignableFrom(f.FieldType)
						&& f.FieldType.Assembly == game && !f.FieldType.IsAbstract && f.GetValue(mb) == null)
					{
						Component c = new GameObject("missing").AddComponent(f.FieldType);
						Object.DestroyImmediate(c.gameObject);
						f.SetValue(mb, c);
					}
	}
}
