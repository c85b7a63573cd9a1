/*
 * Shows gameplay feedback by queuing one of three panels with AbstractWindowsManager according to
 * FeedbackType, after turning the ad bonus label on or off. WIN also writes the message and amount
 * labels; any other type queues nothing. The short overload uses the default priority and hides
 * the bonus label.
 */
using UnityEngine;

public class FeedbackOverlay : MonoSingleton<FeedbackOverlay> {
	public UILabel messageLabel;
	public UILabel amountLabel;
	public UISprite coinSprite;
	public GameObject redeemHandGameobject;
	public GameObject getKeyGameobject;
	public GameObject tryAgainGameobject;
	public UILabel keyAmount;
	public GameObject adBonusLabel;

	public void showMessage(string msg, string amount, FeedbackType type){
		showMessage (msg, amount, type, WindowsManager.WindowAttributes.DefaultPriorityIndex, false);
	}
	
	public void showMessage(string msg, string amount, FeedbackType type, int priority, bool allowBonus = false){
		if(allowBonus)
			NGUITools.SetActive(adBonusLabel, true);
		else
			NGUITools.SetActive(adBonusLabel, false);
		switch(type) {
			case FeedbackType.WIN:
				AbstractWindowsManager.Instance.AddToQueue(redeemHandGameobject, priority);

				//This doesn't seem to be display anywhere.
				messageLabel.text = msg;
				amountLabel.text = amount;
				break;

			case FeedbackType.LOSS:
				AbstractWindowsManager.Instance.AddToQueue(tryAgainGameobject, priority);
				break;

			case FeedbackType.KEY:
				AbstractWindowsManager.Instance.AddToQueue(getKeyGameobject, priority);
				break;

			default:
				break;

		} // end switch
	}

} // end class FeedbackOverlay
