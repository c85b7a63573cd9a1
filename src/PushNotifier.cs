/*
 * Turns local notifications on or off for PushType, logging each change. The All type switches
 * every notification; any other type switches only that one.
 */
using UnityEngine;
using pririto.plugins;

public class PushNotifier : MonoBehaviour
{
	[SerializeField]
	public NotificationType PushType;
	
	public void NotifyOn()
	{
		Debug.Log("NOTIFY " + PushType + " TURNED ON");
		
		if(PushType == NotificationType.All)
		{
			LocalNotificationsPlugin.EnableNotifications();			
		}
		else
		{
			LocalNotificationsPlugin.EnableNotification(PushType);			
		}
	}
	
	public void NotifyOff()
	{
		Debug.Log("NOTIFY " + PushType + " TURNED OFF");
		
		if(PushType == NotificationType.All)
		{
			LocalNotificationsPlugin.DisableNotifications();
		}
		else
		{
			LocalNotificationsPlugin.DisableNotification(PushType);	
		}
	}
}
