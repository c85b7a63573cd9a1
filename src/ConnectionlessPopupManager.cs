/*
 * Finds popup windows by component type under this singleton's object, loading them on demand, and
 * can also show them. GetWindow and EnableWindow first check the recorded type names. On a miss,
 * LoadPrefab loads a Resources prefab named after the type, adds it as a child and records the
 * name. DoGetWindow then searches this object's children, inactive ones included. If needed it
 * falls back to each additional root held by OtherWindowsManager.
 */
using System.IO;
using System.Collections.Generic;
using UnityEngine;

public class ConnectionlessPopupManager : MonoSingleton<ConnectionlessPopupManager>
{
	/// <summary>
	/// The load path is this folder plus the type's full name, so a type Foo loads
	/// prefabs/MonolithWindows/Foo.
	/// </summary>
	private string folder = "prefabs/MonolithWindows/";
	/// <summary>
	/// Keys are type names whose prefab was instantiated, and each value repeats its key. A name is
	/// recorded only after a successful add, so a failed load is tried again on every later call.
	/// </summary>
	private Dictionary<string, string> prefabs = new Dictionary<string, string>();

	public static T GetWindow<T>() where T : Component
	{
		// create monolith first
		if (MonoSingletonInstantiateFromResources<Monolith>.Instance == null)
		{
			// This only logs; the lookup goes ahead either way.
			Debug.LogError("Monolith is missing");
		}

		if (!Instance.FindPrefab<T>())
		{
			Instance.LoadPrefab<T>();
		}

		return Instance.DoGetWindow<T>();

	}

	private bool FindPrefab<T>() where T : Component
	{
		return prefabs.ContainsKey(typeof(T).ToString()) ? true : false;
	}

	// look it up in the asset folder
	private void LoadPrefab<T>() where T : Component
	{
		string windowName = typeof(T).ToString();
		GameObject prefab = Resources.Load<GameObject>(Path.Combine(folder, windowName));
		if (prefab == null)
		{
			Debug.LogError("CS :: No monolith window prefab found for type " + windowName + ". "
				+ "Skipping LoadPrefab and hoping it exists within some other window root. Check for other errors relating to type " + windowName + ". "
				+ "This might be OK.");
			return;
		}

		// error check for prefab found in root
		if (transform.Find(prefab.name))
		{
			Debug.LogError(gameObject.name + " (PrefabsFromFolder) - " + prefab.name + " has unfinished edits. Be sure to apply or discard when finished.", transform.Find(prefab.name));
			return;
		}

		GameObject go = NGUITools.AddChild(gameObject, prefab);
		OnLoadedAsset(go, prefab);
		prefabs.Add(windowName, windowName);
	}

	private void OnLoadedAsset(GameObject go, GameObject prefab)
	{
		Transform t = go.transform;
		t.localPosition = prefab.transform.localPosition;
		t.localRotation = prefab.transform.localRotation;
		t.localScale = prefab.transform.localScale;

		// The new child takes the layer of this object's parent, so this object must have a
		// parent.
		go.layer = transform.parent.gameObject.layer;
		go.name = prefab.name;
	}

	private T DoGetWindow<T>() where T : Component
	{

		Component[] localResults = gameObject.GetComponentsInChildren(typeof(T), true);
		Component results = null;

		if (localResults.Length == 1)
		{
			results = localResults[0];

		}
		else if (localResults.Length > 1)
		{
			Debug.LogWarning("ConnectionlessPopupManager: Found " + localResults.Length + " '" + typeof(T).Name + "s on main root when searching."
				+ " There should be no more than 1.", gameObject);

			// With several matches the first is returned at once, and other roots are not
			// searched.
			return localResults[0] as T;
		}

		// if results still null, look in other goddamn windows
		foreach (GameObject otherRoot in OtherWindowsManager.Instance.additionalRoots)
		{
			localResults = otherRoot.GetComponentsInChildren(typeof(T), true);

			if (localResults.Length == 1)
			{
				results = localResults[0];
			}
			else if (localResults.Length > 1)
			{
				Debug.LogWarning("ConnectionlessPopupManager: Found " + localResults.Length + " '" + typeof(T).Name + "s on other root when searching."
					+ " There should be no more than 1.", otherRoot);

				return localResults[0] as T;
			}
		}


		if (!results)
		{
			Debug.LogWarning("ConnectionlessPopupManager: Did not find any " + typeof(T).Name + " types when searching. Add one as a child of ConnectionlessPopupManager please.", gameObject);

			return null;
		}

		return results as T;
	}

	/// <summary>
	/// priority reaches OtherWindowsManager.ShowWindow only when doQueue is true; otherwise the
	/// window is activated directly.
	/// </summary>
	public static T EnableWindow<T>(int priority = 128, bool doQueue = true) where T : Component
	{
		// create monolith first
		if (MonoSingletonInstantiateFromResources<Monolith>.Instance == null)
		{
			Debug.LogError("Monolith is missing");
		}

		if (!Instance.FindPrefab<T>())
		{
			Instance.LoadPrefab<T>();
		}

		T window = Instance.DoGetWindow<T>();
		if (null == window)
		{
			return null;
		}

		if (doQueue)
		{
			OtherWindowsManager.Instance.ShowWindow(window.gameObject, priority);
		}

		else
		{
			NGUITools.SetActive(window.gameObject, true);
		}

		return window;

	}
}
