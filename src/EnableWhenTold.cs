/*
 * Activates target when EnableTarget is called, after delay seconds through Invoke, or at once
 * when delay is zero or negative.
 */
using UnityEngine;

public class EnableWhenTold : MonoBehaviour {
	public GameObject target;
	public float delay;
	
	public void EnableTarget () 
	{
		if (delay > 0)
		{
			Invoke ("Activate", delay);
		}
		else
		{
			Activate ();
		}
	}
	
	private void Activate () 
	{
		Debug.LogError("WORKING");
		NGUITools.SetActive (target, true);
	}
}
