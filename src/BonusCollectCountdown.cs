/*
 * Chooses between a return-to-lobby group and the OOCGroup countdown, based on whether the
 * periodic bonus interval has passed since the player's last daily credit collection. OnEnable
 * reads the collection time, refreshes at once, and then sets initialized so that Update starts
 * counting frames. After that, UpdateTimer runs every frameSkipper frames and recomputes the state
 * from App.Player and Economy.
 */
using UnityEngine;
using System;

public class BonusCollectCountdown : MonoBehaviour
{
    [SerializeField] private GameObject ReturnToLobbyGroup = null;
    [SerializeField] private GameObject OOCGroup = null;
	[SerializeField] private UILabel timerLabel = null;
    DateTime lastCollected;
    int currentFrame = 0;
    private bool initialized = false;

    private int frameSkipper = 20;

	private void Start () 
    {
	}

    public void OnEnable()
    {
        lastCollected = App.Player.last_daily_credits;
        UpdateTimer();
        initialized = true;
    }
	
	private void Update ()
    {
        // Update does nothing until OnEnable has run once, so no refresh happens before the first
        // collection time is read.
        if (!initialized)
        {
            return;
        }

		currentFrame ++;
        // With frameSkipper at 20, UpdateTimer runs on every twentieth frame and the counter goes
        // back to zero after each refresh.
        if (currentFrame % frameSkipper == 0)
        {
            UpdateTimer();
			currentFrame = 0;
        }
	}

	void UpdateTimer()
	{
        lastCollected = App.Player.last_daily_credits;
        TimeSpan differenceToLastCollected = DateTime.UtcNow - lastCollected;
        // A positive value means the interval has elapsed. For example, if the interval were
        // 86,400 s and 90,000 s had passed, this gives 3,600 and the lobby group is shown.
        double _numSeconds = (differenceToLastCollected.TotalSeconds - Economy.getPeriodicIntervalSeconds());
        if (_numSeconds > 0)
        {
            NGUITools.SetActive(ReturnToLobbyGroup, true);
            NGUITools.SetActive(OOCGroup, false);
        }
        else
        {
            NGUITools.SetActive(ReturnToLobbyGroup, false);
            NGUITools.SetActive(OOCGroup, true);
            DateTime _availableTime = lastCollected.AddSeconds(Economy.getPeriodicIntervalSeconds());

            TimeSpan _timeLeft = _availableTime - DateTime.UtcNow;
            // Hours has no zero padding and leaves out whole days, so 1 h 5 min 3 s left shows as
            // 1:05:03.
            timerLabel.text = _timeLeft.Hours.ToString() + ":" + _timeLeft.Minutes.ToString("00") + ":" + _timeLeft.Seconds.ToString("00");
        }
	}
}
