using System;
using UnityEngine;

/// <summary>
/// The periodic bonus: it can be collected once the interval has passed since the last collect.
/// </summary>
public class LoginBonus
{
	public const string DAILY_GOAL_KEY = "daily_goal_bonus_collected";

	public static bool GetCollectState()
	{
		return (DateTime.UtcNow - App.Player.last_daily_credits).TotalSeconds >= Economy.getPeriodicIntervalSeconds();
	}

	public static void BonusCollected()
	{
		App.Player.last_daily_credits = DateTime.UtcNow;
		App.Player.SaveState();
	}

	/// <summary>
	/// Marks today's collect-the-bonus goal as done.
	/// </summary>
	public static void setDailyGoalFlag()
	{
		PlayerPrefs.SetInt(DAILY_GOAL_KEY, 1);
	}
}
