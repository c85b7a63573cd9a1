/*
 * On click, dispatches eventName on this object, or globally when local is false.
 */
using UnityEngine;

public class OnClickDispatchEvent : MonoBehaviour {
	[SerializeField] string eventName;
	[SerializeField] bool local = true;
	void OnClick () {
		if(local)
			gameObject.DispatchEvent(eventName);
		else
			gameObject.DispatchGlobalEvent(eventName);
	}
}
