/*
 * Forwards achievement display and unlock requests to GameServicesPlugin, and holds achievement
 * IDs as public static strings that callers pass to UnlockAchievement.
 */
using System;

using pririto.plugins;

public static class AchievementsManager {

	/// <summary>
	/// These fields are static but not readonly, so other code can reassign an ID before it is
	/// passed on.
	/// </summary>
	public static String VPOKER_COLLECT_DAILY_BONUS = "YOUR_ACHIEVEMENT_ID_COLLECT_DAILY_BONUS";
	public static String VPOKER_PLAY_5_HANDS = "YOUR_ACHIEVEMENT_ID_PLAY_5_HANDS";
	public static String VPOKER_3_OF_A_KIND = "YOUR_ACHIEVEMENT_ID_3_OF_A_KIND";
	public static String VPOKER_FULL_HOUSE = "YOUR_ACHIEVEMENT_ID_FULL_HOUSE";
	public static String VPOKER_REACH_LEVEL_7 = "YOUR_ACHIEVEMENT_ID_REACH_LEVEL_7";
	
	public static void DisplayAchievements() {
		UnityEngine.Debug.Log("DISPLAY ACHIEVEMENTS");
		GameServicesPlugin.DisplayAchievements ();
	}

	public static void UnlockAchievement(string achievementId) {
		GameServicesPlugin.UnlockAchievement (achievementId);
	}

}
