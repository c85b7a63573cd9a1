/*
 * Each call reads the current player, config, club or VIP value afresh, so nothing is cached
 * between calls.
 */
using System;

/// <summary>
/// The game values that localized texts can show, by data type.
/// </summary>
public class UIDataBinding
{
	public static string BindData(DefaultDataType key)
	{
		switch (key)
		{
			case DefaultDataType.SUPPORT_ID:
				return App.Player.support;
			case DefaultDataType.VERSION:
				return DeviceIdPlugin.GetClientVersion();
			case DefaultDataType.EMAIL:
				// The email is picked by total spend cast to int, which drops the fraction: 49.99
				// becomes 49.
				return App.Config.GetSupportEmail((int)App.Player.TotalPurchase);
			case DefaultDataType.CLUB_BONUS_CREDITS:
				return ClubManager.ClubPointsEarned_CollectBonus.ToString();
			case DefaultDataType.CLUB_LEVELUP:
				return ClubManager.ClubPointsEarned_LevelUp.ToString();
			case DefaultDataType.CLUB_BIGWIN:
				return VipHandler.Instance.GetClubPointsByLevel().ToString();
			default:
				// Any data type without a case here throws.
				throw new ArgumentException("No game value for " + key);
		}
	}
}
