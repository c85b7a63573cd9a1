using System;

/// <summary>
/// The specials the server turns on: happy hours and other timed boosts.
/// </summary>
public class SpecialsManager
{
	public const string bonus_each_2_hours = "bonus_each_2_hours";
	public const string double_bonus_collect = "double_bonus_collect";
	public const string double_levelup_reward = "double_levelup_reward";

	public static bool IsActive(string special)
	{
		throw new NotImplementedException("Economy, XP and level-ups, the secret gift, feature unlocks and the currency views");
	}
}
