/*
 * Keeps a static, start-sorted list of happy hours built from the stored specials data and draws
 * it onto a set of calendar blocks and two labels. OnDataReady must run first: it stores the UI
 * references, snapshots the previous list, rebuilds the list, schedules local notifications only
 * for entries not seen before, sorts, and renders. Update is meant to be called each frame and
 * re-renders when its counter wraps; the lookup methods scan the current list and return the first
 * match.
 */
using pririto.plugins;
using pririto.storage;
using UnityEngine;
using System;
using System.Collections.Generic;

public static class HappyHourLogic {
  private static Comparison<HappyHour> happyHourComparer;
	private static List<HappyHour> _happyHours = new List<HappyHour> ();
	private static List<HappyHour> _previousHappyHours = new List<HappyHour>();
  private static UICalendarBlock[] _cals = null;
  private static UILabel _curr = null;
  private static UILabel _currTime = null; 
  public static string FREE_COUPON = "Free_Coupon";

  private static int _frame = 0;
  private static bool hasRendered = false;

  private static void PostNotification (HappyHour hh) {
    // Only windows that have not started are scheduled.
    if (hh.start > DateTime.Now) {
      string headline = string.Format (Localization.Localize ("HH_SPECIAL", string.Empty), Localization.Localize (hh.id, string.Empty));
      string message = string.Format (Localization.Localize ("HH_UNTIL", string.Empty), hh.End.ToString ("HH:mm"));
      // The local-time gap to the start is added to UtcNow, so the fire time is the same instant
      // as the start.
      double interval = (hh.start - DateTime.Now).TotalSeconds;
      LocalNotificationsPlugin.PostNotification (NotificationType.HAPPY_HOUR, DateTime.UtcNow.AddSeconds (interval), message, headline);
    }
  }

  public static void OnDataReady (UICalendarBlock[] cals, UILabel curr, UILabel currTime) {
		Debug.Log("2jhtw34m 1");
    _cals = cals;
    _curr = curr;
    _currTime = currTime;
    // Must run before the Clear below, because it copies the current list as the baseline
    // IsNewHappyHour compares against.
    populatePrevious();
		_happyHours.Clear ();
    // Cancels pending happy hour notifications; below, only entries absent from the previous list
    // are scheduled again.
    LocalNotificationsPlugin.KillNotification (NotificationType.HAPPY_HOUR);
    JsonDictionary specials = VPokerApp.Data.getSpecials ().getData ();
    // Without a specials dictionary the list stays empty and the method returns without rendering.
    if (specials.getDictionary ("specials") == null)  {
      return;
    }
    foreach (string key in specials.getDictionary("specials").Keys) {
      var special = specials.getJsonDictionary ("specials").getJsonDictionary (key);
      int startTimestamp = special.getInt ("start_time", 0);
      int endTimestamp = special.getInt ("end_time", 0);
      var tags = special.getString ("tag", string.Empty);
      // The tag string becomes the id, which drives lookups, localization keys and the display
      // text.
      var happyHour = new HappyHour (tags, startTimestamp, endTimestamp);
      _happyHours.Add (happyHour);
      if (IsNewHappyHour(happyHour)) {
        PostNotification(happyHour);
      }
    }
    // Sorted by start so Render and GetActive meet the earliest window first.
    _happyHours.Sort((HappyHour h1, HappyHour h2) => { return h1.start.CompareTo(h2.start);});
		Render ();
  }

  private static void populatePrevious() {
    _previousHappyHours.Clear();
    foreach (HappyHour hh in _happyHours) {
      _previousHappyHours.Add(hh);
    }
  }

  private static bool IsNewHappyHour(HappyHour newHH) {
    // With no previous list, as on the first load, every entry counts as new.
    if (_previousHappyHours.Count == 0) {
      return true;
    }
    foreach (HappyHour hh in _previousHappyHours) {
      // Identity is id plus start time; a changed end time alone does not make an entry new.
      if (newHH.start == hh.start && newHH.id == hh.id) {
        return false;
      }
    }
    return true;
  }
    
	public static bool CheckActive (string id) {
		foreach (HappyHour hh in _happyHours) {
			if (hh.id == id && hh.active) {
				return true;
			}
		}
		return false;
	}

	public static HappyHour GetHappyHour (string id) {
		foreach (HappyHour hh in _happyHours) {
			if (hh.id == id) {
				return hh;
			}
		}
		return null;
	}

	/// <summary>
	/// Returns the earliest-starting active entry, since the list is sorted by start.
	/// </summary>
	public static HappyHour GetActive() {
		foreach (HappyHour hh in _happyHours) {
			if (hh.active) {
				return hh;
			}
		}
		return null;
	}

	public static void Update () {
    // The counter cycles 0 to 29, so Render runs once every 30 calls, when it wraps to 0.
    _frame = (_frame + 1) % 30;
    if (_frame % 30 != 0) {
      return;
    }
		Render ();
	}

	private static void Render () {
    // Skips drawing until OnDataReady has supplied blocks, and while the first block is hidden.
    if (_cals==null || _cals.Length <= 0 || !_cals[0].gameObject.activeInHierarchy) {
      return;
    }

    bool _first = true;
    // Default text, replaced when the first block finds an active entry.
    _curr.text = "Check back later!";
    DateTime iter = DateTime.Today;

    // Each block is labeled with a successive day starting today, but receives the same set of
    // unexpired entries.
    foreach (UICalendarBlock cal in _cals) {
      cal.ClearCalendarBlock ();
      cal.SetCalendarDay (iter.DayOfWeek.ToString());
      bool _activeFound = false;
      int ind = 0;
      foreach (HappyHour hh in _happyHours) {
        if (!hh.expired) {
          cal.CreateCalendarEvent (ind, hh.desc, hh.timestamp, hh.day, hh.expired);        
          ind++;
        }
        // Only the first block updates the current labels, because _first is cleared at the end of
        // each pass.
        if (_first && hh.active) {
          _activeFound = true;
          _curr.text = hh.desc;
          NGUITools.SetActive (_currTime.gameObject, true);
          _currTime.text = hh.timestamp;
        }
      }
      // Editor-only sample rows at indices 10 to 15.
      if (Application.isEditor) {
        cal.CreateCalendarEvent (10, "Some Important Details And Stuff!", "Some Time", "SOMEDAY", false);
        cal.CreateCalendarEvent (11, "More Important Details!", "Some Other Time", "LATER", false);
        cal.CreateCalendarEvent (12, "Get the Deets!", "11:34pm - 1999am", "NINETYNINE", false);
        cal.CreateCalendarEvent (13, "Bonus Bonuses for Bonus Donuts!", "867-5309", "NEVER", false);
        cal.CreateCalendarEvent (14, "Wizard!", "And Never Again", "LONG AGO", false);
        cal.CreateCalendarEvent (15, "Now it Seems that They've Come Here To Stay...", "All my troubles seemed so far away...", "YESTERDAY", false);
      }
      if (!_activeFound) {
        NGUITools.SetActive (_currTime.gameObject, false);
      }
      // Scroll panels are reset only on the first render, so later refreshes keep the scroll
      // position.
      if (!hasRendered) {
        cal.dragPanel.ResetPosition ();
      }
      cal.Reposition ();
      iter = iter.AddDays (1d);
      _first = false;
    }
    hasRendered = true;
	}
}
