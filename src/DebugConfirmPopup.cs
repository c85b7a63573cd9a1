using UnityEngine;

/// <summary>
/// Asks QA to confirm resetting the player; once active, yes resets and no closes.
/// </summary>
public class DebugConfirmPopup : MonoBehaviour
{
	public bool active;

	void OnGUI()
	{
		if (!active)
		{
			return;
		}
		GUILayout.Label("Reset the player?");
		if (GUILayout.Button("Yes, reset"))
		{
			DebugGame.ResetPlayer();
			active = false;
		}
		if (GUILayout.Button("No"))
		{
			active = false;
		}
	}
}
