using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

/// <summary>
/// The player's contributions of points to their club. They are kept until the next server call,
/// which sends them.
/// </summary>
public class ClubManager
{
	private const string PENDING_KEY = "club_contributions";

	public static int ClubPointsEarned_CollectBonus = 10;
	public static int ClubPointsEarned_LevelUp = 25;

	/// <summary>
	/// Keeps the points for the next server call, which sendNow makes at once.
	/// </summary>
	public static void contribute(int points, ContributionCondition condition, bool sendNow)
	{
		List<object> pending = Pending();
		Dictionary<string, object> contribution = new Dictionary<string, object>();
		contribution.Add("points", points);
		contribution.Add("condition", (int)condition);
		pending.Add(contribution);
		PlayerPrefs.SetString(PENDING_KEY, Json.Serialize(pending));
		PlayerPrefs.Save();
		if (sendNow)
		{
			ServerHandler.Instance.RequestDataFlush(true);
		}
	}

	/// <summary>
	/// Adds the kept contributions to what the server is sent, and forgets them.
	/// </summary>
	public static void Encode(Dictionary<string, object> json)
	{
		json.Add("club_contributions", Pending());
		PlayerPrefs.DeleteKey(PENDING_KEY);
	}

	private static List<object> Pending()
	{
		return Json.Deserialize(PlayerPrefs.GetString(PENDING_KEY, "[]")) as List<object>;
	}
}
