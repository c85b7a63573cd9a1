/*
 * Lazy singleton: reading Instance creates a persistent GameObject carrying this component. Start
 * loads the prefabs/StoreRoot resource asynchronously. Once the request is done, Update
 * instantiates it as a persistent "Store (instanced)" object and disables itself. In the editor,
 * with the StoreRoot scene loaded, it destroys itself instead.
 */
using UnityEngine;

public class StoreRoot : MonoBehaviour 
{
	ResourceRequest request;
	System.DateTime start_time;
	bool initialized;
	bool loaded;

	static private StoreRoot _instance;
	static public StoreRoot Instance
	{
		get 
		{
			if (_instance == null)
			{
				GameObject store = new GameObject("StoreInstancer (self-instantiated)");
				_instance = store.AddComponent<StoreRoot>();
			}

			return _instance;
		}
	}

	void Awake ()
	{
		DontDestroyOnLoad (this.gameObject);
	}

	void Start () 
	{
		if (loaded)
		{
			return;
		}

		if (UnityEngine.Application.isEditor && UnityEngine.Application.loadedLevelName == "StoreRoot")
		{
			Destroy(this.gameObject);
		}
		else
		{
			request = Resources.LoadAsync ("prefabs/StoreRoot");
		}
	}

	void Update () 
	{
		if (request.isDone && !initialized)
		{
			// Setting the flag first guarantees the prefab is instantiated only once.
			initialized = true;
			GameObject go = Instantiate(request.asset) as GameObject;
			go.name = "Store (instanced)";
			DontDestroyOnLoad (go);

			enabled = false;
			loaded = true;
		}
	}
}
