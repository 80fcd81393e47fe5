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
				return result;
			case "screen": return Screen();
			default: return "unknown command: " + words[0];
		}
	}

	/// <summary>What a button wired in a scene does: calls the public method on the scene's active object of that type.</summary>
	public static string Click(string target, string arg)
	{
		int dot = target.LastIndexOf('.');
		if (dot < 0) return "usage: click Type.Method [arg]";
		string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
		Type type = typeof(Main).Assembly.GetType(typeName) ?? typeof(Main).Assembly.GetTypes().FirstOrDefault(t => t.Name == typeName);
		if (type == null) return "no type " + typeName;
		UnityEngine.Object found = UnityEngine.Object.FindObjectOfType(type);
		if (found == null) return "no active " + typeName;
		int argCount = arg == null ? 0 : 1;
		MethodInfo method = type.GetMethods(BindingFlags.Public | BindingFlags.Instance)
			.Where(m => m.Name == methodName && m.GetParameters().Length >= argCount
				&& m.GetParameters().Skip(argCount).All(p => p.IsOptional))
			.OrderBy(m => m.GetParameters().Length).FirstOrDefault();
		if (method == null) return "no method " + target;
		ParameterInfo[] parameters = method.GetParameters();
		object[] values = new object[parameters.Length];
		for (int i = 0; i < parameters.Length; i++)
			values[i] = i < argCount ? Convert.ChangeType(arg, parameters[i].ParameterType, CultureInfo.InvariantCulture) : parameters[i].DefaultValue;
		try { method.Invoke(found, values); }
		catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
		return "";
	}

	/// <summary>Scene name, widget stack, and every active Text as path = text.</summary>
	public static string Screen()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("scene: " + SceneManager.GetActiveScene().name);
		WidgetManager manager = UnityEngine.Object.FindObjectOfType<WidgetManager>();
		if (manager != null && manager.nowStackSize > 0)
			sb.AppendLine("widgets: " + manager.nowStackSize + ", top " + manager.GetTopWidget().Id);
		foreach (Text text in UnityEngine.Object.FindObjectsOfType<Text>())
			if (!string.IsNullOrEmpty(text.text)) sb.AppendLine(PathOf(text.transform) + " = " + text.text);
		return sb.ToString();
	}

	public static string PathOf(Transform t)
	{
		return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
	}
}
