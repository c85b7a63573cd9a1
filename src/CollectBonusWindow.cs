/*
 * While active, posts BONUS_COLLECT_WINDOW_UPDATE every frame and tracks opening and closing.
 * Close deactivates the window.
 */
using UnityEngine;

public class CollectBonusWindow : MonoBehaviour
{
	public void Close()
	{
		NGUITools.SetActive(gameObject, false);
	}
	
	void Update()
	{
		NotificationCenter.DefaultCenter.PostNotification(this, "BONUS_COLLECT_WINDOW_UPDATE");
	}
	
	private void OnEnable()
	{
		App.Tracker.track(Events.BONUS_COLLECT_OPEN, "OpenedBonusCollect", null);
	}

	private void OnDisable()
	{
		App.Tracker.track(Events.BONUS_COLLECT_CLOSED, "ClosedBonusCollect", null);
	}
}
