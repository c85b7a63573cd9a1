/*
 * Refreshes the label with the localized id of the current happy hour on frames 0, 30, 60 and so
 * on, instead of every frame.
 */
using UnityEngine;

public class HappyHourManager : MonoBehaviour
{
	public UILabel miniDisplay;
	private int currentFrame = 0;
	private int frameSkipper = 30;

	private void UpdateDisplay()
	{
		if(miniDisplay != null)
		{
			miniDisplay.text = Localization.Localize(SpecialsManager.GetCurrentHappyHour()["id"].ToString());
		}
	}

	private void Update()
	{
		if(currentFrame % frameSkipper == 0)
		{
			UpdateDisplay();
		}
		currentFrame += 1;
	}
}
