/*
 * Plays the assigned clip through SoundController on every enable, under the default UI cap ID.
 */
using UnityEngine;

public class OnEnablePlaySound : MonoBehaviour {
	public AudioClip audioClip;

	private void OnEnable ()
	{
		if (audioClip != null)
		{
			SoundController.Instance.PlaySound (audioClip);
		}
	}
}
