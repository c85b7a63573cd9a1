using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one; Instance finds it or creates it on a new object.
/// </summary>
public class MonoSingletonSelfGenerating<T> : MonoBehaviour where T : MonoBehaviour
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
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
