/*
 * Remembers the alphas of the scrap textures and chest sprites and puts them back each time the
 * object is enabled. Save records the current alphas and resets and re-enables the tweens on
 * panel. Until Save has run, OnEnable does nothing.
 */
using UnityEngine;
using System.Collections.Generic;

public class SaveAlpha : MonoBehaviour {

	public UITexture[] scraps;
	public UISprite[] chests;
	public GameObject panel;

	private List<float> savedScrapAlpha;
	private List<float> savedChestAlpha;

	void OnEnable()
	{
		if(savedChestAlpha==null || savedScrapAlpha==null)
			return;
		
		Debug.Log ("Loaded alphas");
		for(int i=0; i<scraps.Length;i++)
		{
			// Relies on scraps and chests having the same lengths they had when Save ran, since
			// the saved lists are read by the same indexes.
			scraps[i].alpha = savedScrapAlpha[i];
		}
		
		for(int i=0;i<chests.Length;i++)
		{
			chests[i].alpha = savedChestAlpha[i];
		}
	}
	
	//Saves the current alphas
	void Save()
	{
		savedChestAlpha = new List<float>();
		savedScrapAlpha = new List<float>();
		for(int i=0; i<scraps.Length;i++)
		{
			savedScrapAlpha.Add(scraps[i].alpha);
		}
		
		for(int i=0;i<chests.Length;i++)
		{
			savedChestAlpha.Add(chests[i].alpha);
		}	
		
		UITweener[] tweens =panel.GetComponents<UITweener>();
		if(tweens.Length>0)
		{
			for(int i=0;i<tweens.Length;i++)
			{
				tweens[i].Reset();
				tweens[i].enabled=true;
			}
		}
	}
}
