/*
 * Keeps an app ID, two flags and a version string; its callbacks do nothing.
 */
using UnityEngine;

public class CrittercismInit : MonoBehaviour {

	string CrittercismAppID = "YOUR_CRITTERCISM_APP_ID";      
	const bool bDelaySendingAppLoad = false;
	const bool bShouldCollectLogcat = false;
	const string CustomVersionName = "1.15";
	void Awake ()
	{
	}

	void Update ()
	{
	}
}
