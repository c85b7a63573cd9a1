/*
 * Deactivates its own GameObject delay seconds after each enable; disabling it sooner cancels the
 * pending timer, so a later enable starts a fresh countdown.
 */
using UnityEngine;

public class DeactivateAfterDelay : MonoBehaviour 
{
	public float delay = 3.0f;
	
	void OnEnable () 
	{
		CancelInvoke();
		Invoke("DisableSelf", delay);
	}

	void OnDisable()
	{
		CancelInvoke();
	}

	
	void DisableSelf()
	{
		NGUITools.SetActive(gameObject, false);
	}
}
