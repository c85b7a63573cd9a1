using System;
using UnityEngine;

/// <summary>
/// The QA clock: a number of days added to today's date, kept in the prefs.
/// </summary>
public class DateTimeCheat : MonoBehaviour
{
	private const string DAYS_KEY = "date_cheat_days";

	public static DateTime SimulatedNow
	{
		get { return DateTime.UtcNow.AddDays(PlayerPrefs.GetInt(DAYS_KEY, 0)); }
	}

	public static string GetSimulatedDate()
	{
		return SimulatedNow.ToString("yyyy-MM-dd");
	}

	public void AddDays(int days)
	{
		AddDays(days, false);
	}

	/// <summary>
	/// Unless quiet, the game is told the player's data changed.
	/// </summary>
	public void AddDays(int days, bool quiet)
	{
		PlayerPrefs.SetInt(DAYS_KEY, PlayerPrefs.GetInt(DAYS_KEY, 0) + days);
		if (!quiet)
		{
			NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
		}
	}

	public void ResetDays(GameObject go)
	{
		PlayerPrefs.DeleteKey(DAYS_KEY);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
}
