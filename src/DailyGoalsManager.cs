using UnityEngine;

/// <summary>
/// The player's daily goals.
/// </summary>
public class DailyGoalsManager : MonoSingletonSelfGenerating<DailyGoalsManager>
{
	/// <summary>
	/// Clears today's goals, for QA.
	/// </summary>
	public void QAHACKResetDailyGoals()
	{
		PlayerPrefs.DeleteKey(LoginBonus.DAILY_GOAL_KEY);
	}
}
