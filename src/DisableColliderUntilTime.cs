/*
 * On enable, sets the collider to the inverse flag and then flips it after time seconds; with
 * inverse false, the collider stays off for 0.5 seconds and then turns on.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class DisableColliderUntilTime : MonoBehaviour
{
	[Tooltip("Keep Collider Enabled Until Time instead.")]
	public bool inverse;

	private Collider objectCollider;

	public float time = 0.5f;

	private void OnEnable()
	{
		this.objectCollider = base.GetComponent<Collider>();
		this.objectCollider.enabled = this.inverse;
		base.Invoke("Enable", this.time);
	}

	private void Enable()
	{
		this.objectCollider.enabled = !this.inverse;
	}
}
