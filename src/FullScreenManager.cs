using UnityEngine;

/// <summary>
/// Puts the screen in full-screen mode and takes it out again.
/// </summary>
public class FullScreenManager : MonoBehaviour
{
	public static FullScreenManager Instance
	{
		get { return MonoSingletonSelfGenerating<FullScreenManager>.Instance; }
	}

	public void GoFullScreen(bool fullScreen, bool arg)
	{
		Screen.fullScreen = fullScreen;
	}
}
