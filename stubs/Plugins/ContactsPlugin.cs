// Stand-in for the device's contacts picker. The contacts come from the local setting
// contacts.json in the persistent data path (a list of names or addresses); none is a valid
// answer. With none, the app is told so and shows its no-contacts popup; the invite that would
// be sent is logged.
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using MiniJSON;

namespace pririto.plugins
{
	public class ContactsPlugin
	{
		static List<object> Contacts()
		{
			string file = Path.Combine(Application.persistentDataPath, "contacts.json");
			List<object> contacts = File.Exists(file) ? Json.Deserialize(File.ReadAllText(file)) as List<object> : null;
			return contacts ?? new List<object>();
		}

		public static bool ContactsExist()
		{
			return Contacts().Count > 0;
		}

		public static void SelectContacts(bool multiple, int minimum, int maximum, string title, string prompt, string message, string subject, string fallbackMessage)
		{
			if (!ContactsExist())
			{
				ConnectionlessPopupManager.EnableWindow<NoContactsFoundPopup>();
				return;
			}
			Debug.Log("Invite to " + Contacts().Count + " contacts: " + message);
		}
	}
}
