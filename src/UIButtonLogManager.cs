using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Optional helper class to link GATracker to buttons. Keeps a reference to register buttons before the tracker is finished.
/// </summary>
public static class UIButtonLogManager
{
	private const bool LOGGING = false;

	/// <summary>
	/// Holds buttons registered before Init so Init can replay them to the tracker. The list is not
	/// cleared afterwards.
	/// </summary>
	static private List<UIButtonLog> _preRegistrationButtons = new List<UIButtonLog>();
	
	static private Tracker _tracker = null;

	private const string EVENT_PREFIX = "UIButtonLog_";
		
	/// <summary>
	/// Initializes the UIButtonLogManager. 
	/// </summary>
	/// <param name='tracker'>
	/// <see cref="Tracker"/> - The GATracker (or related variant) you wish to use in UIButtonLog.
	/// </param>
	static public void Init(Tracker tracker)
	{
		// Init reads tracker.GetType() right away, so tracker must not be null.
		Log ("UIButtonLogManager::Init - " + tracker.GetType().ToString());
        
		_tracker = tracker;
			
		// Register any pre-registration buttons with the tracker
		foreach (UIButtonLog b in _preRegistrationButtons)
		{
			RegisterEvent(b);
		}
	}
	
	/// <summary>
	/// Registers a UIButtonLog with the tracker.
	/// </summary>
	/// <param name='button'>
	/// <see cref="UIButtonLog"/> - The UIButtonLog to register.
	/// </param>
	static public void Register(UIButtonLog button)
	{
		Log ("UIButtonLogManager::Register - " + button.gameObject.name);
		
		// Until Init sets a tracker, each button is kept once. After Init, buttons go straight to
		// the tracker.
		if (_tracker == null)
		{
			if (!_preRegistrationButtons.Contains(button))
			{
				_preRegistrationButtons.Add(button);
			}
		}
		else
		{
			RegisterEvent(button);
		}
	}
		
	static private void RegisterEvent(UIButtonLog button)
	{
		Log ("UIButtonLogManager::RegisterEvent - " + button.gameObject.name);
		
		// The event name is the prefix plus the GameObject name, for example
		// "UIButtonLog_PlayButton". Renaming a button's object changes its event.
		_tracker.AddEvent(EVENT_PREFIX + button.gameObject.name);
	}
	
	/// <summary>
	/// Tracks a button press event.
	/// </summary>
	/// <param name='button'>
	/// <see cref="UIButtonLog"/> - The UIButtonLog that was pressed.
	/// </param>
	static public void TrackPress(UIButtonLog button)
	{
        if (button == null)
        {
            UnityEngine.Debug.LogError("Attempting to TrackPress of a button that no longer exists. Possibly a scene change happened?");
            return;
        }		
        
        // Add some extra parameters to the track data from the UIButtonLog
		Dictionary<string, object> trackData = new Dictionary<string, object>();
		trackData.Add("Enabled", button.isEnabled);
		if (button.GetComponent<UILabel>() != null)
		{
			trackData.Add("Label", button.GetComponent<UILabel>().text);
		}
		else if (button.GetComponentInChildren<UILabel>() != null)
		{
			trackData.Add("Label", button.GetComponentInChildren<UILabel>().text);
		}
		
		string logData = string.Empty;
		foreach (KeyValuePair<string, object> kvp in trackData)
		{
			logData += kvp.Key + ": " + kvp.Value + ", ";
		}
		// Drops the trailing ", ". trackData always holds "Enabled", so logData is never shorter
		// than two characters here.
		logData = logData.Substring (0, logData.Length - 2);
		
		Log ("UIButtonLogManager::TrackPress - " + button.gameObject.name + "(" + logData + ")");

        // Presses are sent through App.Tracker, not through the tracker given to Init.
        if (App.Tracker == null)
        {
            UnityEngine.Debug.LogError("Attempting to TrackPress of a button while App.Tracker is null.");
            return;
        }
		
		App.Tracker.track(EVENT_PREFIX + button.gameObject.name, trackData);
	}
	
	static private void Log (string message)
	{
	}
}
