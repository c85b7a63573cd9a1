/*
 * Builds the jackpot winner's text and avatar, then queues the popup with AbstractWindowsManager
 * instead of showing it directly.
 */
using UnityEngine;

public class JackpotWinnerPopup : MonoBehaviour
{
	public UILabel  jackpotWinnerLabel;
	public UIAtlas  avatarAtlas;
	public UISprite jackpotWinnerAvatarSprite;
	
	public void SetupAndShow(string playerName, string clubName, string message, int avatarId)
	{
		jackpotWinnerLabel.text = playerName + " ";
		// The club line appears only when a club name is given. Without one, the label reads the
		// name, a newline, the localized jackpot_won text, then the message with an exclamation
		// mark.
		if (clubName != string.Empty)
		{
			jackpotWinnerLabel.text += Localization.Localize("jackpot_club", string.Empty) + "\n" + clubName;
		}
		jackpotWinnerLabel.text += "\n" + Localization.Localize("jackpot_won", string.Empty) + " " + message + "!";
		
		// An avatarId of -1 leaves the sprite unchanged; otherwise avatarId is used directly as an
		// index into spriteList.
		if (avatarId != -1 && avatarAtlas.spriteList.Count > 0)
		{
			jackpotWinnerAvatarSprite.spriteName = avatarAtlas.spriteList[avatarId].name;	
		}
		
		// Add to the queue...
		AbstractWindowsManager.Instance.AddToQueue(this.gameObject);
	}
}
