using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the windows that are found or loaded by type through the window manager's queue, and
/// can take them all down again. additionalRoots are the other objects that hold such windows.
/// </summary>
public class OtherWindowsManager : MonoSingleton<OtherWindowsManager>
{
	public List<GameObject> additionalRoots = new List<GameObject>();

	private List<GameObject> shownWindows = new List<GameObject>();

	public void ShowWindow(GameObject window, int priority)
	{
		if (!shownWindows.Contains(window))
		{
			shownWindows.Add(window);
		}
		AbstractWindowsManager.Instance.AddToQueue(window, priority);
	}

	/// <summary>
	/// Takes every window shown through here off the queue, closing the one on screen.
	/// </summary>
	public void ClearQueueAndDisableCurrentWindow()
	{
		foreach (GameObject window in shownWindows)
		{
			if (window != null)
			{
				AbstractWindowsManager.Instance.RemoveFromQueue(window);
			}
		}
		shownWindows.Clear();
	}
}
