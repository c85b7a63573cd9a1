// Stand-in for the analytics tracker: it keeps the tracked events and sends nothing.
using System.Collections.Generic;

public class Tracker
{
	public readonly List<string> tracked = new List<string>();

	public void AddEvent(string eventName, System.Collections.Hashtable data = null)
	{
		tracked.Add(eventName);
	}

	public void track(string eventName, Dictionary<string, object> data)
	{
		tracked.Add(eventName + " " + MiniJSON.Json.Serialize(data));
	}

	public void track(string eventName)
	{
		tracked.Add(eventName);
	}

	public void track(string eventName, string param)
	{
		tracked.Add(eventName + " " + param);
	}

	public void track(string eventName, string param, object value)
	{
		tracked.Add(eventName + " " + param + "=" + value);
	}
}
