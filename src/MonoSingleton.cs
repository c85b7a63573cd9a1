using UnityEngine;

/// <summary>
/// A behaviour of which the scene holds one; Instance finds it.
/// </summary>
public class MonoSingleton<T> : MonoBehaviour where T : MonoBehaviour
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
			return instance;
		}
	}
}
