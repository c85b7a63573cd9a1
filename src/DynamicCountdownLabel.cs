using System;
using UnityEngine;

/// <summary>
/// Shows on its UILabel the time left until a bonus can be collected again.
/// </summary>
[RequireComponent(typeof(UILabel))]
public class DynamicCountdownLabel : MonoBehaviour
{
	public enum Countdown
	{
		LoginBonus,
		MoreGamesBonus
	}

	public Countdown countdown;

	void Update()
	{
		DateTime available = countdown == Countdown.LoginBonus
			? App.Player.last_daily_credits.AddSeconds(Economy.getPeriodicIntervalSeconds())
			: App.Player.Properties.last_more_games_bonus.AddSeconds(MoreGamesBonusManager.collectInterval);
		TimeSpan left = available - DateTime.UtcNow;
		if (left < TimeSpan.Zero)
		{
			left = TimeSpan.Zero;
		}
		GetComponent<UILabel>().text = ((int)left.TotalHours).ToString() + ":" + left.Minutes.ToString("00") + ":" + left.Seconds.ToString("00");
	}
}
