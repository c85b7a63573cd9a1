/*
 * Requests fullscreen whenever this object is enabled and leaves fullscreen when it is disabled.
 * OnApplicationQuit runs before objects are disabled at shutdown, so isQuitting skips the exit
 * call then.
 */
using UnityEngine;

public class FullScreenWhileEnabled : MonoBehaviour {
	private bool isQuitting;

	private void OnEnable ()
	{
		FullScreenManager.Instance.GoFullScreen (true, false);
	}

	private void OnApplicationQuit ()
	{
		isQuitting = true;
	}
	
	private void OnDisable ()
	{
		if (!isQuitting)
		{
			FullScreenManager.Instance.GoFullScreen (false, false);
		}
	}
}
