/*
 * Refreshes the level counter and localized details text from the next secret-gift level each time
 * the window is enabled.
 */
using UnityEngine;

public class SecretGiftWindow : MonoBehaviour {

	public UILabel levelCounterLabel;
	public UILabel levelDetailsLabel;

	void Start () {
	}
	
	void Update () {
	}
	
	void OnEnable () {
		UpdateLabels();
	}
	
	public void UpdateLabels() {
		levelCounterLabel.text = Economy.nextSecretCreditBonusLevel.ToString();
		levelDetailsLabel.text = string.Format(Localization.Localize("secret_gift_details", string.Empty), Economy.nextSecretCreditBonusLevel);
	}
}
