/*
 * On enable, logs warnings and shows the plus-one plugin with the marketUrl config value. On
 * disable it only logs.
 */
using UnityEngine;

public class OnEnableShowGooglePlusOne : MonoBehaviour
{
	void OnEnable()
	{
		Debug.LogWarning("*********************");
		Debug.LogWarning("Show Google Plus One");
		GooglePlusOnePlugin.Show(App.Config.Key("marketUrl"));
	}

	void OnDisable()
	{
		Debug.LogWarning("*********************");
		Debug.LogWarning("Stop Showing Google Plus One");	
	}
}
