/*
 * Sets the label from the current happy hour's localized id at Start, then every 120 frames,
 * resetting the counter so it stays between 0 and 119.
 */
using UnityEngine;

public class HappyHourTextSetter : MonoBehaviour {
	
	public UILabel happyHourLabel;
	int currentFrame = 0;
	int frameSkipper = 120;

	void Start(){
		happyHourLabel.text = Localization.Localize(SpecialsManager.GetCurrentHappyHour()["id"].ToString());
	}

	void Update () {
		currentFrame++;
		if (currentFrame % frameSkipper == 0){
			happyHourLabel.text = Localization.Localize(SpecialsManager.GetCurrentHappyHour()["id"].ToString());
			currentFrame = 0;
		}
	}
}
