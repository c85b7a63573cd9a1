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

	/// <summary>
	/// The happy hours not over yet, the earliest first.
	/// </summary>
	public static List<string> GetAllHappyHours()
	{
		List<HappyHour> specials = Specials();
		specials.Sort(delegate(HappyHour a, HappyHour b) { return a.start.CompareTo(b.start); });
		List<string> ids = new List<string>();
		foreach (HappyHour happyHour in specials)
		{
			if (!happyHour.expired)
			{
				ids.Add(happyHour.id);
			}
		}
		return ids;
	}

	/// <summary>
	/// The running happy hour, else the next one; "-----" when none is coming.
	/// </summary>
	public static Dictionary<string, object> GetCurrentHappyHour()
	{
		List<string> coming = GetAllHappyHours();
		string current = coming.Count > 0 ? coming[0] : "-----";
		foreach (HappyHour happyHour in Specials())
		{
			if (happyHour.active)
			{
				current = happyHour.id;
			}
		}
		Dictionary<string, object> happyHourData = new Dictionary<string, object>();
		happyHourData.Add("id", current);
		return happyHourData;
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
