// Stand-in for the device's local notifications plugin: it keeps the scheduled notifications
// in a list; nothing is shown on this machine.
using System;
using System.Collections.Generic;

namespace pririto.plugins
{
	public class LocalNotificationsPlugin
	{
		public class Scheduled
		{
			public NotificationType type;
			public DateTime fireDate;
			public string message;
		}

		public static readonly List<Scheduled> scheduled = new List<Scheduled>();

		public static void Clear()
		{
			scheduled.Clear();
		}

		public static void KillNotification(NotificationType type)
		{
			scheduled.RemoveAll(delegate(Scheduled s) { return s.type == type; });
		}

		public static void PostNotification(NotificationType type, DateTime fireDate, string message, string headline)
		{
			scheduled.Add(new Scheduled { type = type, fireDate = fireDate, message = message });
		}
	}
}
