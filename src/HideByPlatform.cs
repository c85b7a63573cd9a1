/*
 * Deactivates its GameObject through NGUITools whenever hideOnAndroid is true.
 */
using UnityEngine;

public class HideByPlatform : MonoBehaviour
{
	public bool hideOnAndroid = false;
	public bool hideInEditor = false;
	public bool hideInWebPlayer = false;
	public bool hideOnIphone = true;
	public bool hideOnKindle = false;
	public bool hideOnMicrosoft = false;
	
	// Use this for initialization
	void Start ()
	{
		DoHideCheck();
	}
	
	void OnEnable()
	{
		DoHideCheck();
	}
	
	/// <summary>
	/// Called from both Start and OnEnable, so the check repeats each time the object is activated
	/// again.
	/// </summary>
	void DoHideCheck()
	{
		if(hideOnAndroid)
		{
			NGUITools.SetActive(gameObject, false);
		}
	}
}
