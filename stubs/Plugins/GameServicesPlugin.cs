// Stand-in for the game-services SDK (achievements and leaderboards): it keeps the unlocked
// achievements and logs what it would show.
using System.Collections.Generic;

namespace pririto.plugins
{
	public class GameServicesPlugin
	{
		public static readonly List<string> unlocked = new List<string>();

		public static void DisplayAchievements()
		{
			UnityEngine.Debug.Log("Game services: achievements shown");
		}

		public static void DisplayLeaderboards(string leaderboardId)
		{
			UnityEngine.Debug.Log("Game services: leaderboard " + leaderboardId + " shown");
		}

		public static void UnlockAchievement(string achievementId)
		{
			if (!unlocked.Contains(achievementId))
			{
				unlocked.Add(achievementId);
			}
		}
	}
}
