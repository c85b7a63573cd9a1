using UnityEngine;

/// <summary>
/// The bonus collect window of the maker's games; the periodic bonus in credits.
/// </summary>
public class GeneralBonusCollectWindow : MonoBehaviour
{
	public static decimal CreditsBonus
	{
		get { return Economy.getPeriodicCreditsBonus(); }
	}
}
