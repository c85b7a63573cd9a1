using UnityEngine;

/// <summary>
/// A button that opens another scene of the game.
/// </summary>
public class LoadSceneButton : MonoBehaviour
{
	public string sceneName;

	public void OnClick()
	{
		Application.LoadLevel(sceneName);
	}
}
