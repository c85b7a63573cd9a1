/*
 * Listens for MessageFromServer notifications. When MessageType is jackpot, it passes the player
 * name, club name, message and avatar id to the jackpot winner popup.
 */
using UnityEngine;

public class JackpotNotificationManager : MonoBehaviour
{
	private JackpotWinnerPopup _jackpotWinnerPopup;
	
	public JackpotWinnerPopup jackpotWinnerPopup
	{
		get
		{
			// Looks up the popup through ConnectionlessPopupManager on first use and caches it; a
			// null result is looked up again on the next access.
			if (_jackpotWinnerPopup == null)
			{
				_jackpotWinnerPopup = ConnectionlessPopupManager.GetWindow<JackpotWinnerPopup>();
			}
			return _jackpotWinnerPopup;
		}
	}
	
	private void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "MessageFromServer");			
	}
	
	public void MessageFromServer(Notification note)
	{
		if ((string)note.data["MessageType"] == "jackpot")
		{
			jackpotWinnerPopup.SetupAndShow((string)note.data["PlayerName"],
			                                (string)note.data["ClubName"],
			                                (string)note.data["Message"],
			                                (int)   note.data["AvatarId"]);
		}
	}
}
