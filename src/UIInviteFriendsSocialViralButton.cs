/*
 * On click, opens the contacts plugin's friend picker with invitation texts that carry the
 * configured recommender URL; the last text also names the free Android app.
 */
using UnityEngine;
using pririto.plugins;

public class UIInviteFriendsSocialViralButton : MonoBehaviour
{
	public UIInviteFriendsSocialViralButton() {
	}
	
	private string URL {
		get { return App.Config.recommenderUrl; }
	}

	public void OnClick() {
		Debug.Log("#########################################SOCIAL########################");
		
		ContactsPlugin.SelectContacts(true, 0, 0, "Chips", "Select Friends and Press Send", "I think you'll like this game: " + URL, "I think you'll like this game.", "Here's the link if you'd like to try it: " + App.Config.Free_Android.appName + " " + URL);
	}
}
