/*
 * Each frame, shows the text label group when the login bonus can be collected and the timer label
 * group otherwise; its click handler opens the bonus collect popup.
 */
using UnityEngine;

public class BonusCollectButton : MonoBehaviour
{
	public GameObject TextLabelGrp;

	public GameObject TimerLabelGrp;

	private void Update()
	{
		if (LoginBonus.GetCollectState())
		{
			NGUITools.SetActive(this.TimerLabelGrp, false);
			NGUITools.SetActive(this.TextLabelGrp, true);
		}
		else
		{
			NGUITools.SetActive(this.TimerLabelGrp, true);
			NGUITools.SetActive(this.TextLabelGrp, false);
		}
	}

	private void ShowLoginBonusWindow()
	{
		ConnectionlessPopupManager.EnableWindow<BonusCollectPopUp>(128, true);
	}
}
