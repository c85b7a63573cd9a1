/*
 * Keeps this object active only while the player sees ads. It checks again on the OnDataReady
 * notification and hides the object when the remove-ads purchase event fires.
 */
using System;
using UnityEngine;

public class DisableOnNoAds : MonoBehaviour
{
	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");		
		NGUITools.SetActive(gameObject, RemoveAdsPurchasedHandler.PlayerSeesAds);
		RemoveAdsPurchasedHandler.RemoveAdsPurchased += HandleRemoveAdsPurchased;
	}

	private void HandleRemoveAdsPurchased(object sender, EventArgs e)
	{
		NGUITools.SetActive(gameObject, false);
	}

	private void OnDataReady()
	{
		NGUITools.SetActive(gameObject, RemoveAdsPurchasedHandler.PlayerSeesAds);
	}	
}
