/*
 * Copies the local scale of transformToMatch into this object's BoxCollider size, either once in
 * Start or every frame in Update, as runOnce selects.
 */
using UnityEngine;

public class BoxColliderSetSizeToTransform : MonoBehaviour 
{
	[SerializeField]
	[Tooltip("The box collider will match the local scale of this object")]
	private Transform transformToMatch;

	[Tooltip("True: only runs on start\nFalse: run every frame")]
	[SerializeField]
	private bool runOnce;

	BoxCollider boxCollider;

	void Start ()
	{
		boxCollider = GetComponent<BoxCollider> ();

		if (boxCollider == null)
		{
			// Without a collider the component disables itself, so Update never calls Resize.
			enabled = false;
		}
		else if (runOnce)
		{
			Resize ();
		}
	}

	void Update ()
	{
		// With runOnce set, Start has resized it once.
		if (!runOnce)
		{
			Resize ();
		}
	}

	void Resize ()
	{
		boxCollider.size = transformToMatch.localScale;
	}
}
