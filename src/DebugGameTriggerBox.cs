/*
 * Gates the debug panel to allowed devices, and shows or hides it on each OnDoubleClick that
 * DebugGame sends upward. It also shows or hides the FPS and memory panels on request.
 */
using UnityEngine;

public class DebugGameTriggerBox : MonoBehaviour
{
    /// <summary>
    /// Tracks debugObject's active state; Start hides the panel, so the two begin in step.
    /// </summary>
    private bool showDebug = false;
    public GameObject debugObject;
    public GameObject FPSPanel;
    public GameObject MemoryPanel;

    public void Start()
    {
        NGUITools.SetActive(debugObject, false);
        if (!AllowedDevices.CompanyDevice())
        {
            NGUITools.SetActive(gameObject, false);
            return;
        }
    }

    public void OnDoubleClick()
    {
        showDebug = !showDebug;
        NGUITools.SetActive(debugObject, showDebug);
    }

	public void ShowFPS()
	{
		NGUITools.SetActive( FPSPanel, true );
	}

	public void HideFPS()
	{
		NGUITools.SetActive( FPSPanel, false );
	}

    public void ShowMemoryUse()
    {
        NGUITools.SetActive(MemoryPanel, true);
    }

    public void HideMemoryUse()
    {
        NGUITools.SetActive(MemoryPanel, false);
    }
}
