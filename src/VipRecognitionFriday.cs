using System;
using UnityEngine;

/// <summary>
/// On Fridays VIP players get a gift: the periodic bonus times their VIP level, once a day.
/// </summary>
public class VipRecognitionFriday : MonoSingletonSelfGenerating<VipRecognitionFriday>
{
	private const string LAST_GIFT_KEY = "vip_friday_last_gift";

	public static void Reset()
	{
		PlayerPrefs.DeleteKey(LAST_GIFT_KEY);
	}

	/// <summary>
	/// Grants today's gift now, whatever the day, for QA.
	/// </summary>
	public void DebugGameGrantFridayGift()
	{
		App.Player.AddCredits(Economy.getPeriodicCreditsBonus() * VipHandler.Instance.GetVIPLevel());
		PlayerPrefs.SetString(LAST_GIFT_KEY, DateTime.UtcNow.ToString("yyyy-MM-dd"));
		App.Player.SaveState();
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
}
