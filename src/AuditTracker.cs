using UnityEngine;

/// <summary>
/// A QA view of the tracked events: once activated it lists them.
/// </summary>
public class AuditTracker : MonoBehaviour
{
	public bool activate;

	void OnGUI()
	{
		if (!activate)
		{
			return;
		}
		foreach (string tracked in App.Tracker.tracked)
		{
			GUILayout.Label(tracked);
		}
		if (GUILayout.Button("Close Events"))
		{
			activate = false;
		}
	}
}
