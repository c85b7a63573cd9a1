/*
 * Mirrors this object's enable and disable events onto each non-null partner, using the same state
 * or its inverse when useOppositeStates is set.
 */
using UnityEngine;

public class ActivePartners : MonoBehaviour
{
	public GameObject[] partners = new GameObject[0];
	public bool useOppositeStates;
	/// <summary>
	/// These two flags gate each direction: enable for OnEnable, disable for OnDisable.
	/// </summary>
	public bool enable = true;
	public bool disable = true;

	void OnEnable() { if (enable) ActivatePartners(true); }
	void OnDisable() { if (disable) ActivatePartners(false); }

	private void ActivatePartners(bool isActive)
	{
		if (partners.Length > 0)
		{
			for (int i = 0; i < partners.Length; i++)
			{
				if (partners[i] != null)
				{
					partners[i].SetActive(useOppositeStates ? !isActive : isActive);
				}
			}
		}
	}
}
