/*
 * Synchronously loads the StoreRoot prefab in Awake and parents the instance under this persistent
 * singleton so it survives scene loads.
 */
using UnityEngine;

public class StoreRootOnDemand : MonoSingletonSelfGenerating<StoreRootOnDemand> 
{
	void Awake ()
	{
		DontDestroyOnLoad (this.gameObject);
		
		Object obj = Resources.Load ("prefabs/StoreRoot");
		GameObject go = Instantiate (obj) as GameObject;
		go.name = "Store (instanced)";
		go.transform.parent = this.transform;

		DontDestroyOnLoad (go);
	}
}
