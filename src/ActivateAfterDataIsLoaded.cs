/*
 * Registers in Awake for the "OnDataReady" notification and, when it arrives, activates each
 * GameObject listed in enableGameObject through NGUITools.
 */
using UnityEngine;

public class ActivateAfterDataIsLoaded : MonoBehaviour 
{
	public GameObject[] enableGameObject;
	
	void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
	}
	
	private void OnDataReady(Notification notification)
	{
		for(int i=0;i<enableGameObject.Length;i++)
		{
			NGUITools.SetActive(enableGameObject[i], true);			
		}
	}
}
