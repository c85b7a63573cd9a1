/*
 * Alternates the upsell between a video-rewards group and the purchase group, using an open
 * counter kept in PlayerPrefs. Awake finds the purchase group and instantiates the video prefab as
 * a child, copying its position and scale. OnEnable then picks a group each time the window is
 * enabled.
 */
using System;
using UnityEngine;

public class Upsell : MonoBehaviour
{
	[SerializeField]
	GameObject EarnMoreVideosPrefab;
	
	GameObject OmniPurchaseGroup;
	GameObject EarnMoreVideosGroup;
	
	bool hasInitialized = false;
	bool isSubscribed = false;
	int timesOpened = 0;
	
	void Awake()
	{
		if(!hasInitialized)
		{
			// Needs a ScalePurchaseOnShow in the children; if none is found, reading .gameObject
			// fails on null.
			OmniPurchaseGroup = transform.GetComponentInChildren<ScalePurchaseOnShow>().gameObject;
			
			EarnMoreVideosGroup = NGUITools.AddChild(gameObject, EarnMoreVideosPrefab);
			EarnMoreVideosGroup.transform.localPosition = EarnMoreVideosPrefab.transform.localPosition;
			EarnMoreVideosGroup.transform.localScale = EarnMoreVideosPrefab.transform.localScale;
			
			hasInitialized = true;
		}
	}
	
	void OnEnable()
	{
		Debug.Log(hasInitialized);
		if(hasInitialized)
		{
			ShowUpsell();
		}
	}
	
	void ShowUpsell()
	{
		timesOpened = PlayerPrefs.GetInt("times_looked_at_upsell", 0);
		
		// Even counts show videos when they are available, and odd counts show the purchase. For
		// example, a stored 4 with videos available shows videos and stores 5.
		if(timesOpened % 2 == 0 && AdsWrapper.VideoRewardsAvailable())
		{
			ShowEarnMoreVideos();	
		}
		else
		{
			ShowOmniPurchase();	
		}
		
		timesOpened++;
		PlayerPrefs.SetInt("times_looked_at_upsell", timesOpened);
	}

	private void HandleSocialReceiptInviteSucceeded(object sender, EventArgs e)
	{
		ShowUpsell();
	}
	
	public void ShowOmniPurchase()
	{
		OmniPurchaseGroup.SetActive(true);
		EarnMoreVideosGroup.SetActive(false);
	}
	
	public void ShowEarnMoreVideos()
	{
		OmniPurchaseGroup.SetActive(false);
		EarnMoreVideosGroup.SetActive(true);
		PlayerPrefs.SetInt("player_open_bonus", 2);
		
		App.Player.SaveState();
	}
}
