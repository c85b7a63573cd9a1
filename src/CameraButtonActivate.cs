/*
 * On click, either activates the linked CameraOperator's object or asks it to turn off, depending
 * on the state flag.
 */
using UnityEngine;

public class CameraButtonActivate : MonoBehaviour {
	public CameraOperator cameraOperator;
	public bool state;
	
	/// <summary>
	/// Only logs a missing reference; OnClick then ignores clicks because of its null check.
	/// </summary>
	void Awake() {
		if (cameraOperator == null) {
			Debug.LogError("Missing a CameraOperator to activate/deactivate. Please fix me!", gameObject);
		}
	}
	
	void OnClick() {
		if (cameraOperator != null) {
			if (state) {
				// If the object was inactive, activating it fires CameraOperator.OnEnable, which
				// calls TurnOn unless ignoreOnEnable is set.
				NGUITools.SetActive(cameraOperator.gameObject, true);
			}
			else {
				cameraOperator.TurnOff();
			}
		}
	}
}
