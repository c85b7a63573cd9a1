/*
 * Registers named properties as tracker events with the "PropertyLog_" prefix. Names registered
 * before Init are queued without duplicates and replayed once Init supplies the tracker; later
 * names go straight to the tracker.
 */
using UnityEngine;
using System;
using System.Collections.Generic;



public static class PropertyLogManager
{
	private static List<string> _preRegistrationProperties = new List<string>();
	private static Tracker _tracker = null;
	
	/// <summary>
	/// While LOGGING is false, Log returns at once, so the messages in this class print nothing.
	/// </summary>
	private const bool LOGGING = false;
	
	private const string EVENT_PREFIX = "PropertyLog_";
	
	public static void Init(Tracker tracker)
	{
		// tracker must not be null, since its type is read for this log line.
		Log("PropertyLogManager::Init - "+ tracker.GetType().ToString());
		_tracker = tracker;
		foreach (string property in _preRegistrationProperties)
		{
			RegisterEvent(property);
		}
	}
	
	public static void Register(string property)
	{
		Log("PropertyLogManager::Register - "+ property);
		if (null == _tracker)
		{
			if (!_preRegistrationProperties.Contains(property))
			{
				_preRegistrationProperties.Add(property);
			}
			
			return;
		}
		
		RegisterEvent(property);
	}
	
	private static void RegisterEvent(string property)
	{
		Log("PropertyLogManager::RegisterEvent - "+ property);
		_tracker.AddEvent(EVENT_PREFIX + property, null);
	}
	
	public static void TrackProperty(string property, object startValue, object endValue)
	{
	}
	
	private static void Log(string message)
	{
		if (!LOGGING)
		{
			return;
		}
		
		Debug.Log(message);
	}
}
