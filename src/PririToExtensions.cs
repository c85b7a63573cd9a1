using UnityEngine;

/// <summary>
/// Shorthands on Unity's types.
/// </summary>
public static class PririToExtensions
{
	public static T GetOrAddComponent<T>(this Component component) where T : Component
	{
		T found = component.GetComponent<T>();
		return found != null ? found : component.gameObject.AddComponent<T>();
	}

	public static void DestroyChildren(this Transform transform)
	{
		foreach (Transform child in transform)
		{
			Object.Destroy(child.gameObject);
		}
	}

	/// <summary>
	/// Sets x on the copy it is given: a Vector3 is a value.
	/// </summary>
	public static void SetX(this Vector3 v, float x)
	{
		v.x = x;
	}

	public static void SetY(this Vector3 v, float y)
	{
		v.y = y;
	}
}
