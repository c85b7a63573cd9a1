using System;
using System.Collections.Generic;
using pririto.plugins;

/// <summary>
/// Schedules the local notifications of the player's eggs.
/// </summary>
public class ScheduleNotificationManager
{
	public static void QueueAllNotifications()
	{
		LocalNotificationsPlugin.KillNotification(NotificationType.EGG_HATCH);
		foreach (KeyValuePair<int, DateTime> egg in App.Player.Properties.Eggs)
		{
			LocalNotificationsPlugin.PostNotification(NotificationType.EGG_HATCH, egg.Value.AddSeconds(-10), null, null);
		}
	}
}
