/*
 * Fills the pay table rows for the current game mode at start, hiding every row and then enabling
 * one per payout with its label and multiplier, and shows that mode's jackpot sprite. Data-ready
 * notifications forward the jackpot label and sale sprite to the shared progressive jackpot.
 */
using UnityEngine;

public class PayTableUI : MonoBehaviour
{
	public GameObject[] payoutGroups;
	public UILabel[] payoutLabels;
	public UILabel[] payoutMuliplierLabels;
	
	public GameObject[] jackpotSprites;
	public UILabel progressiveJackpotLabel;
  public UISprite jackpotTimedSaleSprite;

	private void Awake()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "OnDataReady");
	}
	
	private void Start()
	{
		// Hides as many groups as there are labels, so unused rows stay off.
		for (int i = 0; i < payoutLabels.Length; i++)
		{
			payoutGroups[i].SetActive(false);
		}
		if (GameController.gameMode == GameController.GameMode.JACKS_OR_BETTER)
		{
			// The bound stops one short of the table, so its last entry, royal flush, gets no row;
			// with 9 entries, rows 0 to 7 are filled.
			for (int i = 0; i  < Payouts.LabelTableJacks.Length - 1; i++)
			{
        if (i == 0) {
          // Row 0 gets a localized pair-of-jacks-or-better label instead of the table's one-pair
          // text.
          payoutLabels[i].text = Localization.Localize("pair", string.Empty) + " " + Localization.Localize("jacks_better", string.Empty);
        } else {
          payoutLabels[i].text = Payouts.LabelTableJacks[i];
        }
				payoutMuliplierLabels[i].text = "x" + Payouts.MultiplierTableJacks[i].ToString();
				payoutGroups[i].SetActive(true);
			}
			
			// Index 0 is the jacks sprite, index 1 the deuces sprite.
			jackpotSprites[0].SetActive(true);
			jackpotSprites[1].SetActive(false);
		}
		else if (GameController.gameMode == GameController.GameMode.DEUCES_WILD)
		{
			// Same length-minus-one bound: 10 deuces entries fill rows 0 to 8.
			for (int i = 0; i  < Payouts.LabelTableDeucesWild.Length - 1; i++)
			{
				payoutLabels[i].text = Payouts.LabelTableDeucesWild[i];
				payoutMuliplierLabels[i].text = "x" + Payouts.MultiplierTableDeucesWild[i].ToString();
				payoutGroups[i].SetActive(true);
			}
			
			jackpotSprites[1].SetActive(true);
			jackpotSprites[0].SetActive(false);
		}
	}
	
	private void OnDataReady()
	{
		ProgressiveJackpot.OnDataReady(progressiveJackpotLabel, jackpotTimedSaleSprite);
	}
}
