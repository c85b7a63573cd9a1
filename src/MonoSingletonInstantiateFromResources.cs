using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one; Instance finds it or brings it from its prefab,
/// Resources/prefabs/[type name].
/// </summary>
public class MonoSingletonInstantiateFromResources<T> : MonoBehaviour where T : MonoBehaviour
{
	private static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = FindObjectOfType(typeof(T)) as T;
			}
			if (instance == null)
			{
				GameObject prefab = Resources.Load("prefabs/" + typeof(T).Name) as GameObject;
				if (prefab != null)
				{
					GameObject root = Instantiate(prefab) as GameObject;
					root.name = typeof(T).Name;
					root.SetActive(true);
					instance = root.GetComponent<T>();
				}
			}
			return instance;
		}
	}
}
