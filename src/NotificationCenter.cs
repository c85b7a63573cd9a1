/*
 * Keeps, per notification name, a list of observing components, and on a post calls on each live
 * one, by reflection, an instance method with that name taking no arguments or a single
 * Notification. DefaultCenter creates one shared instance on first use; an observer stays
 * registered until removed or destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The app's event bus. Posting a name calls, on each observer of that name, the method with
/// the same name, passing the Notification when the method takes one. Destroyed observers are
/// dropped.
/// </summary>
public class NotificationCenter
{
	private static NotificationCenter defaultCenter;

	private Dictionary<string, List<Component>> observers = new Dictionary<string, List<Component>>();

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

	public void AddObserver(Component observer, string name)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			list = new List<Component>();
			observers.Add(name, list);
		}
		// A repeat registration is ignored, so a post reaches each observer once.
		if (!list.Contains(observer))
		{
			list.Add(observer);
		}
	}

	public void RemoveObserver(Component observer, string name)
	{
		List<Component> list;
		if (observers.TryGetValue(name, out list))
		{
			list.Remove(observer);
		}
	}

	public void PostNotification(Component sender, string name)
	{
		PostNotification(sender, name, null);
	}

	public void PostNotification(Component sender, string name, Hashtable data)
	{
		List<Component> list;
		if (!observers.TryGetValue(name, out list))
		{
			return;
		}
		Notification notification = new Notification(data);
		// Unity's == reports destroyed components as null, so this drops them from the stored
		// list.
		list.RemoveAll(delegate(Component observer) { return observer == null; });
		// Loops over a copy, so a handler may add or remove observers of this name.
		foreach (Component observer in list.ToArray())
		{
			if (observer == null)
			{
				continue;
			}
			MethodInfo method = FindMethod(observer.GetType(), name);
			if (method != null)
			{
				method.Invoke(observer, method.GetParameters().Length == 0 ? null : new object[] { notification });
			}
		}
	}

	private static MethodInfo FindMethod(System.Type type, string name)
	{
		for (System.Type t = type; t != null; t = t.BaseType)
		{
			// DeclaredOnly with the BaseType walk finds private methods on base classes too, such
			// as OnDataReady in OnDataReadySubscriber.
			foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
			{
				ParameterInfo[] parameters = method.GetParameters();
				if (method.Name == name && (parameters.Length == 0 || (parameters.Length == 1 && parameters[0].ParameterType == typeof(Notification))))
				{
					return method;
				}
			}
		}
		return null;
	}
}
