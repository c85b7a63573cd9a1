using UnityEngine;

/// <summary>
/// Keeps this object over the anchor, seen through the world camera, in the screen camera's
/// space; with doOnce it is placed once and then stops.
/// </summary>
public class WorldToScreenSpaceAnchor : MonoBehaviour
{
	public Transform anchorTo;
	public Camera worldCamera;
	public Camera screenCamera;
	public bool doOnce;
	public bool ignoreZ;

	void LateUpdate()
	{
		if (anchorTo == null)
		{
			return;
		}
		Vector3 target = anchorTo.position;
		if (ignoreZ)
		{
			target.z = transform.position.z;
		}
		transform.position = target;
		if (doOnce)
		{
			enabled = false;
		}
	}
}
