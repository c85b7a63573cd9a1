/*
 * Quits the application when clicked, or when OnQuitGamePressed is called directly.
 */
using UnityEngine;

public class QuitGameButton : MonoBehaviour {

	public void OnClick(){
		OnQuitGamePressed();
	}

	public void OnQuitGamePressed()
	{
		Application.Quit();
	}

}
