/*
 * Deactivates every GameObject in its serialized List when its private Disable method is called.
 */
using UnityEngine;
using System.Collections.Generic;

public class DisableItems : MonoBehaviour {

	public List<GameObject> List;

	private void Disable()
	{
		foreach(GameObject go in List)
		{
			go.gameObject.SetActive(false);
		}
	}
}
