using UnityEngine;

public class EmailSupport {
	
	public static void OpenEmail(string subjectDetail, string body)
	{
		// On this model no mail is opened at all.
		if (SystemInfo.deviceModel == "Amazon Kindle Fire")
		{
			return;
		}
		// Android does not handle the "+" characters correctly, so we replace them with correct escape sequence.
		string subject = WWW.EscapeURL( "[" + App.Config.Free_Android.appName + "] " + subjectDetail );
		string body2 = WWW.EscapeURL( body );
		// Three URL-encoded CR-LF pairs that separate the body from the device details.
		string cr = "%0D%0A%0D%0A%0D%0A";
		string devId = WWW.EscapeURL( "===DO NOT DELETE THIS INFORMATION===\nDevice ID: " + DeviceIdPlugin.GetDeviceId() ); 
		string platform = WWW.EscapeURL( " Platform: " + SystemInfo.operatingSystem + " Model: " + SystemInfo.deviceModel );
		string version = WWW.EscapeURL( "\n Version:" + DeviceIdPlugin.GetClientVersion() ); 
		string support = WWW.EscapeURL( "\nSupport ID: " + App.Player.support );
		// The support address is chosen from the player's total purchase, truncated to int.
		string emailURL = "mailto:" + App.Config.GetSupportEmail((int)App.Player.TotalPurchase) + "?subject=" + subject + "&body=" + body2 + cr + devId + platform + version + support + cr;
		// Need to convert + to ASCII, because Android doesn't support spaces correctly
		emailURL = emailURL.Replace("+", "%20");
		Debug.Log("emailURL: " + emailURL);
		Application.OpenURL(emailURL);	
	}
}
