/*
 * Forwards data-ready notifications and per-frame updates to the shared progressive jackpot
 * display, passing the lobby label and no sale sprite.
 */
using UnityEngine;

public class JackpotLobbyUI : MonoBehaviour
{
    public UILabel progressiveJackpotLabel;

    private void Awake()
    {
        NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
    }
    
    private void Start()
    {
    }
    
    private void OnDataReady()
    {
        ProgressiveJackpot.OnDataReady(progressiveJackpotLabel, null);
    }
    
    private void Update()
    {
        ProgressiveJackpot.Update();
    }
}
