using UnityEngine;

/// <summary>
/// The clubs screen. Clubs open at the CLUBS feature's unlock level (11 when no locker says).
/// </summary>
public class UIClub : MonoBehaviour
{
	public static bool UserMeetsClubRequirements
	{
		get { return FeatureLocker.IsFeatureUnlocked("CLUBS", 11); }
	}

	/// <summary>
	/// A player who has not reached clubs yet.
	/// </summary>
	public static bool UserIsClubsNoob
	{
		get { return !UserMeetsClubRequirements; }
	}
}
