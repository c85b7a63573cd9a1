/*
 * Models one scheduled bonus window. The constructor turns Unix-second start and end times into
 * local DateTimes, and the read-only properties compare them against DateTime.Now to report state,
 * countdown and display text. Each state property reads the clock on every access, so its result
 * changes over time without any update call.
 */
using pririto.plugins;
using pririto.storage;
using UnityEngine;
using System;

/// <summary>
/// One timed bonus event. Start and end are Unix seconds and are converted to the device's local
/// time, the time base of DateTime.Now that they are compared with.
/// </summary>
public class HappyHour {

	private string _id;
	private DateTime _start;
	private DateTime _end;

	public HappyHour (string happyHourId, int startTimestamp, int endTimestamp) {
		_id = happyHourId;
		_start = FromUnixTime (startTimestamp);
		_end = FromUnixTime (endTimestamp);
	}

	public string id {
		get { return _id; }
	}

	public DateTime start {
		get { return _start; }
	}
	public DateTime End {
		get { return _end; }
	}

	public bool active {
		// Active means started and not yet at the end; at exactly _end the window counts as
		// expired, not active.
		get { return (DateTime.Now >= _start && !expired);  }
	}

	public bool expired {
		get { return (DateTime.Now >= _end); }
	}

	public string desc {
		get {
			string desc = id.Replace("_", " ") + "!";
			return desc;
		}
	}
	public string timestamp {
		get {
			// The suffix comes from the 24-hour Hour because h:mm has no am/pm marker, so 13:30
			// becomes 1:30pm.
			string s = _start.Hour < 12 ? "am" : "pm";
			string e = _end.Hour < 12 ? "am" : "pm";
      return _start.ToString("h:mm") + s + " - " + _end.ToString("h:mm") + e;
		}
	}
	public string day {
		get {
			string timestamp = string.Empty;
			if (_start.Date == DateTime.Today) {
				timestamp = "TODAY";
				return timestamp;
			} else if (_start.Date == DateTime.Today.AddDays(1)) {
				timestamp = "TOMORROW";
				return timestamp;
			} else {
				timestamp = _start.Date.DayOfWeek.ToString();
				return timestamp;				
			}
		}
	}
	public TimeSpan countdown {
		get {
			TimeSpan countdown;
			if (expired) {
				countdown = TimeSpan.Zero;
			} else if (active) {
				countdown = (_end - DateTime.Now);
			} else {
				countdown = (_start - DateTime.Now);
			}
			// Rebuilt from hours, minutes and seconds only, which drops whole days; e.g. 1 day 2 h
			// 5 min left becomes 2:05:00.
			return new TimeSpan (countdown.Hours, countdown.Minutes, countdown.Seconds);
		}
	}
  private DateTime FromUnixTime( int unixTime ) {
    // Starts at the Unix epoch in UTC, adds the seconds, then converts to local time; e.g. 3600 is
    // 01:00 UTC, shown in the device zone.
    return new DateTime(1970, 1, 1, 0, 0, 0, 0, System.DateTimeKind.Utc).AddSeconds( unixTime ).ToLocalTime();
  }
}
