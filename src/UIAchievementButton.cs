/*
 * Activates buttonGroup on Start with no condition. ButtonClicked opens the achievements display.
 */
using UnityEngine;

public class UIAchievementButton : MonoBehaviour
{
	public GameObject buttonGroup;
	
	void Start()
	{
		CheckVisibility();
	}
	
	void CheckVisibility()
	{
		NGUITools.SetActive(buttonGroup, true);
	}
	
	public void ButtonClicked()
	{
		AchievementsManager.DisplayAchievements();
	}
}
