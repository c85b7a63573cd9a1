using UnityEngine;

/// <summary>
/// The happy hour calendar: on each data update it hands its day blocks and labels to
/// HappyHourLogic, which reads the server's specials into them, and it lets the logic refresh them.
/// </summary>
public class HappyHourCalendar : MonoBehaviour
{
	public UICalendarBlock[] blocks;
	public UILabel current;
	public UILabel currentTime;

	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, VPokerApp.EVENT_DATA_READY);
	}

	void OnDataReady()
	{
		HappyHourLogic.OnDataReady(blocks, current, currentTime);
	}

	void Update()
	{
		HappyHourLogic.Update();
	}
}
