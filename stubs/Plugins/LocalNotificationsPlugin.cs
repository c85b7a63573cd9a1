// Stand-in for the device's local notifications plugin: it keeps the scheduled notifications in a
// list and the types the player turned off (saved in the prefs); nothing is shown on this machine.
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

		private const string DISABLED_KEY = "notifications_disabled";

		static bool Disabled(NotificationType type)
		{
			return UnityEngine.PlayerPrefs.GetInt(DISABLED_KEY + type, 0) == 1;
		}

		static void SetDisabled(NotificationType type, bool disabled)
		{
			UnityEngine.PlayerPrefs.SetInt(DISABLED_KEY + type, disabled ? 1 : 0);
			UnityEngine.PlayerPrefs.Save();
		}

		public static bool IsNotificationEnabled(NotificationType type)
		{
			return !Disabled(type);
		}

		public static bool AllOn()
		{
			foreach (NotificationType type in System.Enum.GetValues(typeof(NotificationType)))
			{
				if (type != NotificationType.All && Disabled(type))
				{
					return false;
				}
			}
			return true;
		}

		public static void EnableNotification(NotificationType type)
		{
			SetDisabled(type, false);
		}

		public static void DisableNotification(NotificationType type)
		{
			SetDisabled(type, true);
			KillNotification(type);
		}

		public static void EnableNotifications()
		{
			foreach (NotificationType type in System.Enum.GetValues(typeof(NotificationType)))
			{
				SetDisabled(type, false);
			}
		}

		public static void DisableNotifications()
		{
			foreach (NotificationType type in System.Enum.GetValues(typeof(NotificationType)))
			{
				SetDisabled(type, true);
			}
			Clear();
		}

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
			if (Disabled(type))
			{
				return;
			}
			scheduled.Add(new Scheduled { type = type, fireDate = fireDate, message = message });
		}
	}
}
