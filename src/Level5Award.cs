/*
 * Displays the credit award and pays it out each time this component is disabled, then posts
 * "UpdatePlayerStats" so listeners refresh.
 */
using UnityEngine;

public class Level5Award : MonoBehaviour {
	public static int awardLevel = 5;

	public static int awardAmount = 2000;

	[SerializeField]
	private UILabel awardLabel;

	// Use this for initialization
	void Start () 
	{
		// With awardAmount 2000, the "n0" format shows "+2,000" in cultures that use a comma
		// separator.
		awardLabel.text = "+" + awardAmount.ToString("n0");	
	}
	

	void OnDisable () 
	{
		PlayerStatsUIDeductibles.RemoveCreditsDeduction(awardAmount);

		//Award Credits
		App.Player.AddCredits(awardAmount);
		
		NotificationCenter.DefaultCenter.PostNotification(this, "UpdatePlayerStats");
	}
}
