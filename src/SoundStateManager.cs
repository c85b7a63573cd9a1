/*
 * Switches all game audio on or off. On Start it applies the saved "AudioPlaybackEnabled"
 * preference; after that it follows toggle presses and "OnSoundOnOffToggled" notifications,
 * setting the listener, SoundManager and NGUI volumes together.
 */
using UnityEngine;

public class SoundStateManager : MonoBehaviour {
	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnSoundOnOffToggled");
	}

	// Use this for initialization
	void Start ()
	{
		if (PlayerPrefs.HasKey("AudioPlaybackEnabled"))
		{
			if (PlayerPrefs.GetInt("AudioPlaybackEnabled") == 0)
			{
				SoundOff();
			}
			else
			{
				SoundOn();
			}
		}
		else if (Application.isEditor)
		{
			// When no preference is saved, the editor stores 0 and starts muted, while builds keep
			// their current audio state.
			PlayerPrefs.SetInt("AudioPlaybackEnabled", 0);
			SoundOff();
		}
	}

	public void OnSoundOnOffPressed(bool isChecked)
	{
		if (isChecked)
		{
			SoundOn();
		}
		else
		{
			SoundOff();
		}
	}

	public void OnSoundOnOffToggled(Notification notification)
	{
		// The notification's data must hold a bool under "state", or this cast throws.
		bool isChecked = (bool)notification.data["state"];
		OnSoundOnOffPressed( isChecked );
	}

	private void SoundOn()
	{
		AudioListener.volume = 1;
		SoundManager.SetVolume( 1 );
		SoundManager.MuteMusic( false );
		SoundManager.UnPause();
		NGUITools.soundVolume = 1f;
	}
	
	private void SoundOff()
	{
		AudioListener.volume = 0;
		SoundManager.SetVolume( 0 );
		NGUITools.soundVolume = 0f;
		SoundManager.MuteMusic( true );
		SoundManager.Pause();
	}
}
