/*
 * Starts hidden and registers with the knob manager, which toggles it by feature key.
 */
using UnityEngine;

public class KnobUI : MonoBehaviour {
  public string featureKey = "happy_hour";
	void Start () {
    NGUITools.SetActive (gameObject, false);
    KnobUIManager.Register(this);
	}

  public void SetActive(bool state) {
    NGUITools.SetActive(gameObject, state);
  }
}
