/*
 * Component with a private hide flag that starts true, and empty Awake and OnEnable handlers.
 */
using UnityEngine;

public class AutoHide : MonoBehaviour {

	private bool hide = true;

	void Awake () {
		
	}
	
	void OnEnable () {
	}

}
