/*
 * Shows a credit amount on the popup. Each time the popup is disabled, it adds that amount to the
 * player, saves and posts UpdatePlayerStats.
 */
using UnityEngine;

public class CreditsOnClosePopup : MonoBehaviour 
{
    [SerializeField]
    private UILabel AmountLabel = null;


    private int creditsToGain = 0;
    public void SetupAmount(int creditAmount)
    {
        creditsToGain = creditAmount;
        AmountLabel.text = creditAmount.ToString();
    }

    void OnDisable()
    {
        App.Player.AddCredits(creditsToGain);
        App.Player.SaveState();
        NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
    }
}
