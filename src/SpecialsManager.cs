using System.Collections;
using System.Collections.Generic;
using pririto.storage;

/// <summary>
/// The specials the server turns on for a time (happy hours and other boosts), read from the
/// specials data: each has a tag, a start_time and an end_time.
/// </summary>
public class SpecialsManager
{
	public const string bonus_each_2_hours = "bonus_each_2_hours";
	public const string double_bonus_collect = "double_bonus_collect";
	public const string double_levelup_reward = "double_levelup_reward";

	private static List<HappyHour> Specials()
	{
		List<HappyHour> specials = new List<HappyHour>();
		JsonDictionary data = VPokerApp.Data.getSpecials().getData().getJsonDictionary("specials");
		foreach (DictionaryEntry entry in data.Data)
		{
			JsonDictionary special = data.getJsonDictionary(entry.Key.ToString());
			specials.Add(new HappyHour(special.getString("tag", string.Empty), special.getInt("start_time", 0), special.getInt("end_time", 0)));
		}
		return specials;
	}

	public static bool IsActive(string special)
	{
		foreach (HappyHour happyHour in Specials())
		{
			if (happyHour.id == special && happyHour.active)
			{
				return true;
			}
		}
		return false;
	}
}
