/*
 * Each time this object is enabled, waits until the end of that frame, then moves it to
 * partnerEnabledPoint or partnerDisabledPoint depending on whether partner is active in the
 * hierarchy.
 */
using UnityEngine;
using System.Collections;

public class ButtonPosition : MonoBehaviour {
	
	public Vector3 partnerDisabledPoint;
	public Vector3 partnerEnabledPoint;
	public GameObject partner;
	
	void OnEnable()
	{
		StartCoroutine(shortWaitReposition());
	}
	
	IEnumerator shortWaitReposition()
	{
		yield return new WaitForEndOfFrame();
		
		if(partner.activeInHierarchy)
		{
			transform.localPosition = partnerEnabledPoint;
		}
		else
		{
			transform.localPosition = partnerDisabledPoint;
		}
	}
}
