using UnityEngine;

/// <summary>
/// The prompt to update the app, shown once per player-stats version.
/// </summary>
public class UpdatePrompt
{
	public const string STATS_VERSION_KEY = "player_stats_version";

	public static void DebugResetPlayerStatsVersion()
	{
		PlayerPrefs.DeleteKey(STATS_VERSION_KEY);
	}
}
