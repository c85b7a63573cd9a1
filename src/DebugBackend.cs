using UnityEngine;

/// <summary>
/// A QA view of the backend: once activated it shows whether the server can be reached and what
/// the player last sent it.
/// </summary>
public class DebugBackend : MonoBehaviour
{
	public bool activate;

	void OnGUI()
	{
		if (!activate)
		{
			return;
		}
		GUILayout.Label("Server reachable: " + App.ApiRequester.Reachable());
		GUILayout.Label("Player: " + MiniJSON.Json.Serialize(App.Player.Encode()));
		if (GUILayout.Button("Close Backend"))
		{
			activate = false;
		}
	}
}
