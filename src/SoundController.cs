/*
 * Gives global access to a scene SoundController, found with FindObjectOfType and cached. It plays
 * clips through SoundManager.PlayCappedSFX under a cap ID that defaults to UI.
 */
using UnityEngine;


public class SoundController : MonoBehaviour
{
	public AudioClip smallWin;
	public AudioClip mediumWin;
	public AudioClip bigWin;
	public AudioClip cardThump;
	public AudioClip scrapbookChest;

	static SoundController	instance;

	public static SoundController Instance {
		get {
			// The search runs again whenever the cached reference compares as null, such as after
			// the object is destroyed.
			if (instance == null) {
				instance = FindObjectOfType (typeof(SoundController)) as SoundController;
			}
			return instance;
		}
	}

	public void PlaySound (AudioClip audioClip, string cappedID = "UI")
	{
		SoundManager.PlayCappedSFX(audioClip, cappedID);
	}

	public void PlaySound (SoundCondition sc, string cappedID = "UI")
	{
		// Maps each condition to its assigned clip field, and conditions not listed here play
		// nothing.
		switch (sc) 
		{
			case SoundCondition.WIN_SMALL:
			SoundManager.PlayCappedSFX(smallWin, cappedID);
				break;
			case SoundCondition.WIN_MEDIUM:
			SoundManager.PlayCappedSFX(mediumWin, cappedID);
				break;
			case SoundCondition.WIN_BIG:
			SoundManager.PlayCappedSFX(bigWin, cappedID);
				break;
			case SoundCondition.CARD_THUMP:
			SoundManager.PlayCappedSFX(cardThump, cappedID);
				break;
			case SoundCondition.SCRAPBOOK_CHEST:
			SoundManager.PlayCappedSFX(scrapbookChest, cappedID);
			break;
		}
	}
}
