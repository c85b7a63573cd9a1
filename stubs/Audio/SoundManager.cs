// Stand-in for the sound manager, an audio device: it plays nothing and keeps the volume, mute
// and pause state that the game sets.
using UnityEngine;

public class SoundManager
{
	public static int volume = 100;
	public static bool musicMuted;
	public static bool paused;

	public static void PlayCappedSFX(AudioClip clip, string cappedID)
	{
	}

	public static void SetVolume(int volume)
	{
		SoundManager.volume = volume;
	}

	public static void MuteMusic(bool mute)
	{
		musicMuted = mute;
	}

	public static void Pause()
	{
		paused = true;
	}

	public static void UnPause()
	{
		paused = false;
	}
}
