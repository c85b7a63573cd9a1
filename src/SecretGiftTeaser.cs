/*
 * Fills the teaser text and level label with the next secret-gift level on enable, and hides
 * itself when its color tween finishes.
 */
using UnityEngine;

public class SecretGiftTeaser : MonoBehaviour {

	public UILabel textLabel;
	public UILabel lvlLabel;
	
	void OnEnable() {
		textLabel.text = string.Format(Localization.Localize("earn_gift_color", string.Empty), Economy.nextSecretCreditBonusLevel.ToString());
		lvlLabel.text = Economy.nextSecretCreditBonusLevel.ToString();
	}
	
	// TweenColor.OnFinished
	void OnFinished() {
		NGUITools.SetActive(this.gameObject, false);
	}

}
