/*
 * Turns off the required collider on the first click, so the object stops receiving clicks until
 * something enables the collider again.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class DisableButtonOnClick : MonoBehaviour
{
	private void OnClick()
	{
		Collider component = base.GetComponent<Collider>();
		component.enabled = false;
	}
}
