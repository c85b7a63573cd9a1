/*
 * Logs a warning each time the window is enabled or disabled, marking it opened or closed.
 */
using UnityEngine;

public class VideoWindow : MonoBehaviour
{
	public void OnEnable()
	{
		Debug.LogWarning("%%%%%%%%%%%%%%%%%%%%%%%%%%% OPENED %%%%%%%%%%%%%%%%%%%%%%%%%%%");
	}
	
	public void OnDisable()
	{
		Debug.LogWarning("%%%%%%%%%%%%%%%%%%%%%%%%%%% CLOSED %%%%%%%%%%%%%%%%%%%%%%%%%%%");
	}
}
