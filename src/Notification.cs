using System.Collections;

/// <summary>
/// What a NotificationCenter observer receives with a notification.
/// </summary>
public class Notification
{
	public Hashtable data;

	public Notification(Hashtable data)
	{
		this.data = data;
	}
}
