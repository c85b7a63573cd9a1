/*
 * Shows the secret credit bonus while active and grants it on disable, hiding the gift indicator
 * in between; each disable adds the credits again.
 */
using UnityEngine;

public class SecretGiftAnimation : MonoBehaviour {

	public UILabel giftLabel;
	
	private string offset = "  ";
	
	void OnEnable() {
		giftLabel.text = offset + Economy.secretCreditBonus.ToString("#,##0");
		GameController.Instance.ToggleGiftIndicator(false);
	}
	
	void OnDisable() {
		App.Player.AddCredits(Economy.secretCreditBonus);
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
        GameController.Instance.ToggleGiftIndicator(true);
		MonoSingleton<SecretGiftIndicator>.Instance.ToggleLevelLabel(true);
	}
}
