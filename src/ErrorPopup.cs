/*
 * The constructor stores the latest instance in a static field, and ShowErrorPopup writes the
 * title and message into that instance's labels before enabling the popup window.
 */
using UnityEngine;

public class ErrorPopup : MonoBehaviour {

	const string TITLE = "Title";
	const string MESSAGE = "Message";

	private static ErrorPopup _ep;

	public UILabel titleLabel;
	public UILabel messageLabel;

	public ErrorPopup() {
		_ep = this;
	}

	// Use this for initialization
	void Start () {
	
	}

	public void ShowErrorPopup(string title="", string message="") {
		if(_ep.titleLabel != null) {
			_ep.titleLabel.text = title;
		}

		if(_ep.messageLabel != null) {
			_ep.messageLabel.text = message;
		}

		ConnectionlessPopupManager.EnableWindow<ErrorPopup>(128, true);
	}

} // end class ErrorPopup
