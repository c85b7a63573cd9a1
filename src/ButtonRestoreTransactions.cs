/*
 * The button hides itself at Start, and on enable whenever the player_restored pref is not 1. A
 * click asks the purchase service to restore previous purchases.
 */
using UnityEngine;

public class ButtonRestoreTransactions : MonoBehaviour{

	// Use this for initialization
	void Start () {
		Hide();
	}
	
	void OnEnable(){
		if (PlayerPrefs.GetInt("player_restored", 1) != 1){ Hide(); return;}
	}
	
	void OnClick(){
		App.Purchases.RestorePreviousPurchases();
	}
	
	void Hide(){
		NGUITools.SetActive(gameObject, false);
	}
}
