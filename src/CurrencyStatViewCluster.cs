/*
 * Declares a serializable UISetup holding a CurrencyStatView prefab field. Start and CreateStats
 * contain no code.
 */
using UnityEngine;

public class CurrencyStatViewCluster : MonoBehaviour
{
	[System.Serializable]
	public class UISetup
	{
		private CurrencyStatView currencyStatViewPrefab;
	}

	[SerializeField]
	private UISetup UI;

	void Start ()
	{
	}

	void CreateStats ()
	{
	}
}
