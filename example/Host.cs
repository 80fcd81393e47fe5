using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using milaTor.Widget;

/// <summary>
/// Does Unity's part: registers the scenes and prefabs by the names the code loads, starts "Cover",
/// steps frames and turns the commands of a player into engine input.
/// </summary>
public static class Host
{
	static bool registered;

	/// <summary>Fresh engine (saved data kept), the title scene loaded and started.</summary>
	public static void Start()
	{
		if (!registered) { Scenes.Register(); registered = true; }
		EngineHost.Reset();
		SceneManager.LoadScene("Cover");
		EngineHost.Step(3);
	}

	/// <summary>Runs one command line; returns what it prints, or null on quit.</summary>
	public static string Execute(string line)
	{
		string[] words = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return "";
		switch (words[0])
		{
			case "quit": return null;
			case "frames":
				EngineHost.Step(words.Length > 1 ? int.Parse(words[1]) : 1);
				return "";
			case "axis":
				EngineHost.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
				return "";
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1]));
				EngineHost.Step(1);
				return "";
			case "click":
				string result = Click(words[1], words.Length > 2 ? string.Join(" ", words.Skip(2)) : null);
				EngineHost.Step(1);
				return result.Length > 0 ? result + "\n" : result;
			case "type":
				string typed = Type(words[1], string.Join(" ", words.Skip(2)));
				EngineHost.Step(1);
				return typed.Length > 0 ? typed + "\n" : typed;
			case "screen": return Screen();
			default: return "unknown command: " + words[0] + "\n";
		}
	}

	/// <summary>
	/// What a button wired in a scene does: calls the public method on the scene's active object of that type.
	/// Target: Type[#n][.field...].Method, #n the n-th active object of the type; args: numbers, bools,
	/// enum names, or the name of a scene object for a parameter of an object type. Refused (one line, nothing
	/// done): a billing or ad answer, and a method whose scene button can't be pressed now.
	/// </summary>
	public static string Click(string target, string args)
	{
		string[] path = target.Split('.');
		if (path.Length < 2) return "usage: click Type[#n][.field].Method [args]";
		string error;
		object found = Resolve(path, path.Length - 1, out error);
		if (found == null) return error;
		string methodName = path[path.Length - 1];
		string[] words = args == null ? new string[0] : args.Split(' ');
		MethodInfo method = found.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.Name == methodName && !m.IsSpecialName && m.GetParameters().Length >= words.Length
				&& m.GetParameters().Skip(words.Length).All(p => p.IsOptional || !p.ParameterType.IsValueType))
			.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
		if (method == null) return "no method " + target;
		if (method.GetBaseDefinition().DeclaringType == typeof(ZallalinComponent) || answers.Contains(methodName))
			return target + " is no button: only the billing or ad service answers it";
		string viaButton;
		if (throughButtons.TryGetValue(method.DeclaringType.Name + "." + methodName, out viaButton))
			return target + " is no button: press GameControlCenter.OnButtonClick " + viaButton;
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
			values[i] = i < words.Length ? Argument(words[i], parameters[i].ParameterType) : parameters[i].IsOptional ? parameters[i].DefaultValue : null;
		// a click goes the way the scene's button does: the button handed in, else those wired to the method
		List<Button> buttons = values.OfType<Button>().ToList();
		if (buttons.Count == 0)
			buttons = UnityEngine.Object.FindObjectsOfType<Button>(true).Where(b => EngineHost.Calls(b.onClick, found, methodName)).ToList();
		if (buttons.Count > 0 && !buttons.Any(Pressable))
			return "refused: the button " + PathOf(buttons[0].transform) + " is inactive, not interactable or hidden";
		try { method.Invoke(found, values); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		return "";
	}

	// the success and reward handlers that only a billing or ad answer reaches (beside the answers themselves)
	static readonly string[] answers = { "UnlockSuccess", "UnlockOptionOneSuccess", "UnlockOptionTwoSuccess", "UnlockRacerSuccess",
		"ItemUnLockSuccess", "UnlockItemSuccess", "firstPurchaseReward", "FistPurchase", "CashReward", "CarReward", "MapReward",
		"GameModeReward", "SetDoubleReward", "SuccessSaveme", "SaveMeSuccessAction", "CoinReward" };

	// what the game reaches only through GameControlCenter.OnButtonClick, and the buttons to press for it
	static readonly Dictionary<string, string> throughButtons = new Dictionary<string, string>
	{
		{ "GameControlCenter.PauseGame", "PauseButton" }, { "GameControlCenter.GetReady", "ResumeButton" },
		{ "GameControlCenter.ChangeCameraView", "CameraButton" }, { "GameControlCenter.LoopHorn", "HornButton" },
		{ "GameControlCenter.OnGarage", "PauseGarageButton or GarageButton" }, { "GameControlCenter.TryAgain", "PauseRestartButton or RestartButton" },
		{ "GameControlCenter.NextLevel", "NextLevelButton" }, { "GameControlCenter.OnLevelSelect", "LevelSelectButton" },
		{ "GameControlCenter.OnSubmit", "SubmitButton" }, { "PlayingMenu.NextRacerLampState", "LightButton" }
	};

	/// <summary>
	/// What a player's typing does: sets the InputField at Type[#n][.field...] to text (empty clears it), its
	/// onValueChanged firing; refused while the field is inactive, not interactable or hidden.
	/// </summary>
	public static string Type(string target, string text)
	{
		string error;
		string[] path = target.Split('.');
		InputField field = Resolve(path, path.Length, out error) as InputField;
		if (field == null) return error ?? "no input field at " + target;
		if (!Pressable(field)) return "refused: the field " + PathOf(field.transform) + " is inactive, not interactable or hidden";
		field.text = text;
		return "";
	}

	/// <summary>The scene's active object of Type[#n] (path[0]), then the public fields path[1 .. count-1]; null with an error if none.</summary>
	static object Resolve(string[] path, int count, out string error)
	{
		error = null;
		string[] head = path[0].Split('#');
		Type type = typeof(Main).Assembly.GetTypes().FirstOrDefault(t => t.Name == head[0] || t.FullName == head[0]);
		if (type == null) { error = "no type " + head[0]; return null; }
		UnityEngine.Object[] all = UnityEngine.Object.FindObjectsOfType(type);
		int index = head.Length > 1 ? int.Parse(head[1]) : 0;
		if (index >= all.Length) { error = "no active " + path[0]; return null; }
		object found = all[index];
		for (int i = 1; i < count && found != null; i++)
		{
			// public fields only, as a scene's wiring reaches them
			FieldInfo field = found.GetType().GetField(path[i], BindingFlags.Public | BindingFlags.Instance);
			found = field != null ? field.GetValue(found) : null;
		}
		if (found == null || (found is UnityEngine.Object && (UnityEngine.Object)found == null)) { error = "nothing at " + string.Join(".", path); return null; }
		return found;
	}

	static bool Pressable(Selectable control)
	{
		return control.gameObject.activeInHierarchy && control.IsInteractable() && !Hidden(control.transform);
	}

	/// <summary>Whether t or a parent is held by a UITween in its hidden state.</summary>
	static bool Hidden(Transform t)
	{
		for (; t != null; t = t.parent)
			foreach (UITween tween in t.GetComponents<UITween>())
			{
				bool moves = tween.tweenPosition && (tween.hidePosition != tween.showStartPosition || tween.hidePosition != tween.showTargetPosition);
				bool scales = tween.tweenScale && (tween.hideScale != tween.showStartScale || tween.hideScale != tween.showTargetScale);
				if ((moves || scales) && (!tween.tweenPosition || t.localPosition == tween.hidePosition) && (!tween.tweenScale || t.localScale == tween.hideScale))
					return true;
			}
		return false;
	}

	static object Argument(string word, Type type)
	{
		if (type.IsEnum) return Enum.Parse(type, word);
		if (typeof(GameObject) == type) return GameObject.Find(word);
		// a button named is found hidden too: pressing it is then refused
		if (typeof(Component).IsAssignableFrom(type))
			return UnityEngine.Object.FindObjectsOfType<Component>(true).OrderBy(c => !c.gameObject.activeInHierarchy)
				.FirstOrDefault(c => c.name == word && type.IsInstanceOfType(c));
		if (type == typeof(string) || type.IsPrimitive) return Convert.ChangeType(word, type, CultureInfo.InvariantCulture);
		return null;
	}

	/// <summary>Scene name, widget stack, and every shown Text as path = text and ProcessBar as its fill.</summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + SceneManager.GetActiveScene().name);
		WidgetManager manager = UnityEngine.Object.FindObjectOfType<WidgetManager>();
		if (manager != null && manager.nowStackSize > 0)
			sb.AppendLine("widgets: " + manager.nowStackSize + ", top " + manager.GetTopWidget().Id);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			if (!string.IsNullOrEmpty(text.text) && !Hidden(text.transform)) sb.AppendLine(PathOf(text.transform) + " = " + text.text);
		foreach (ProcessBar bar in UnityEngine.Object.FindObjectsOfType<ProcessBar>())
			if (bar.slotImage != null && !Hidden(bar.transform)) sb.AppendLine(PathOf(bar.transform) + " = bar " + Mathf.RoundToInt(bar.slotImage.fillAmount * 100) + "%");
		return sb.ToString();
	}

	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
