/*
 * Singleton label showing the next secret-gift level, refreshed on enable and shown or hidden on
 * request.
 */
using UnityEngine;

public class SecretGiftIndicator : MonoSingleton<SecretGiftIndicator> {

	public UILabel levelCounterLabel;
	
	void OnEnable () {
		UpdateLevelCounter();
	}
	
	public void UpdateLevelCounter() {
		levelCounterLabel.text = Economy.nextSecretCreditBonusLevel.ToString();
	}
	public void ToggleLevelLabel(bool b){
		NGUITools.SetActive(levelCounterLabel.gameObject, b);
	}
}
