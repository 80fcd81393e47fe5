using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using milaTor.Widget;

/// <summary>
/// What Unity would build from the project's scenes and prefabs: root objects carrying the project's
/// components. Still-null fields are filled by the engine stand-in; only what the game needs to run is set here.
/// </summary>
public static partial class Scenes
{
	public static void Register()
	{
		EngineHost.RegisterScene("Cover", BuildCover);
		EngineHost.RegisterScene("Loading", BuildLoading);
		EngineHost.RegisterPrefab("DataConfigure", () => Make<DataConfigure>("DataConfigure").gameObject);
		EngineHost.RegisterPrefab("ExitGame", () => Make<ExitGame>("ExitGame").gameObject);
		EngineHost.RegisterPrefab("Dialog", BuildDialog);
		RegisterGarage();
		RegisterPanels();
		RegisterStore();
		RegisterRace();
	}

	// each written in its own file: the Garage scene, the menu panels, the store panels, the race scenes and prefabs
	static partial void RegisterGarage();
	static partial void RegisterPanels();
	static partial void RegisterStore();
	static partial void RegisterRace();

	/// <summary>A new object named name carrying T, under parent if given.</summary>
	public static T Make<T>(string name, Component parent = null) where T : Component
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		return go.AddComponent<T>();
	}

	/// <summary>A UITween of group id on c's object that hides it out of view.</summary>
	public static UITween OutOfView(Component c, string id)
	{
		UITween tween = c.gameObject.AddComponent<UITween>();
		tween.id = id;
		tween.hidePosition = new Vector3(0f, -1000f, 0f);
		return tween;
	}

	/// <summary>A button on go that calls action.</summary>
	public static void Press(GameObject go, UnityEngine.Events.UnityAction action)
	{
		go.AddComponent<Button>().onClick.AddListener(action);
	}

	/// <summary>A button named name under parent, with its label.</summary>
	public static Button LabelButton(string name, Component parent, string label)
	{
		Button button = Make<Button>(name, parent);
		Make<Text>("Text", button).text = label;
		return button;
	}

	static void BuildCover()
	{
		Make<Cover>("Cover");
		Make<Coins>("Coins");
		Make<Canvas>("Canvas");
		// dialogs are parented under the scene's "FWindow" (InfoWindowsCtrl.AddInfo)
		new GameObject("FWindow");
	}

	static void BuildLoading()
	{
		// Loading updates before the info that reads it; the info shows the progress as its percent and bar
		Loading loading = Make<Loading>("Loading");
		LoadingProcessInfo info = Make<LoadingProcessInfo>("LoadingProcessInfo");
		info.targetLoading = loading;
		info.barList.Add(Make<ProcessBar>("bar", info));
	}

	static GameObject BuildDialog()
	{
		InfoWindowsCtrl dialog = Make<InfoWindowsCtrl>("Dialog");
		// the dialog shows and hides these parts through their UITweens
		dialog.info = Make<Text>("info", dialog);
		dialog.bgImage = dialog.info.gameObject.AddComponent<UITween>();
		dialog.ok = Make<UITween>("ok", dialog).gameObject;
		dialog.yes = Make<UITween>("yes", dialog).gameObject;
		dialog.no = Make<UITween>("no", dialog).gameObject;
		dialog.buyOBJ = Make<UITween>("buyOBJ", dialog).gameObject;
		dialog.watchOBJ = Make<UITween>("watchOBJ", dialog).gameObject;
		return dialog.gameObject;
	}
}
