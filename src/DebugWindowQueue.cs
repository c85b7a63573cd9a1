/*
 * Draws one box on each GUI pass with the window manager's active and queued window counts, the
 * current window name and the queued list.
 */
using UnityEngine;

public class DebugWindowQueue : MonoBehaviour
{
	void OnGUI ()
	{
		GUILayout.Box(
			"Active windows: " + AbstractWindowsManager.Instance.DebugGetActiveWindowsCount() + 
			"\nQueued Windows: " + AbstractWindowsManager.Instance.DebugGetQueuedWindowsCount() + 
			"\n" + AbstractWindowsManager.Instance.DebugGetCurrentWindowName() + 
			"\n" + AbstractWindowsManager.Instance.DebugGetQueuedWindowsList() + "\n"
		);
	}
}
