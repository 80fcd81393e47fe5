using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;
using UnityEngine;

/// <summary>
/// Notifications by name: PostNotification calls, on every observer of that name, its method of
/// the same name (any access), with the Notification when it takes one, else without argument.
/// Observers are never removed by their owners, so destroyed ones are dropped here.
/// </summary>
public class NotificationCenter
{
	public class Notification
	{
		public Component sender;

		public Notification(Component sender)
		{
			this.sender = sender;
		}
	}

	static NotificationCenter defaultCenter;

	public static NotificationCenter DefaultCenter
	{
		get
		{
			if (defaultCenter == null)
			{
				defaultCenter = new NotificationCenter();
			}
			return defaultCenter;
		}
	}

	Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			list = new List<Component>();
			observers[name] = list;
		}
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			return;
		}
		list.RemoveAll(o => o == null);
		Notification notification = new Notification(sender);
		// A copy, since an observer may add observers while it is called.
		foreach (Component observer in list.ToArray())
		{
			if (observer != null)
			{
				Call(observer, name, notification);
			}
		}
	}

	static void Call(Component observer, string name, Notification notification)
	{
		for (Type type = observer.GetType(); type != null; type = type.BaseType)
		{
			foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				if (method.Name != name)
				{
					continue;
				}
				ParameterInfo[] parameters = method.GetParameters();
				if (parameters.Length == 1 && parameters[0].ParameterType == typeof(Notification))
				{
					Invoke(method, observer, new object[] { notification });
					return;
				}
				if (parameters.Length == 0)
				{
					Invoke(method, observer, null);
					return;
				}
			}
		}
	}

	static void Invoke(MethodInfo method, Component observer, object[] arguments)
	{
		try
		{
			method.Invoke(observer, arguments);
		}
		catch (TargetInvocationException e)
		{
			// The observer's own exception, not the reflection wrapper.
			ExceptionDispatchInfo.Capture(e.InnerException).Throw();
		}
	}
}
