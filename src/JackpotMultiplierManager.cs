/*
 * Sets the jackpot multiplier from a bet and writes the multiplier and the multiplied jackpot
 * total to labels.
 */
using UnityEngine;

public class JackpotMultiplierManager : MonoBehaviour
{
    public UILabel multiplierLabel;
    public UILabel jackpotAmountLabel;
    public TweenScale scaleTween;

    public void updateUI()
    {
        multiplierLabel.text = "x" + ProgressiveJackpot.jackpotMultiplier.ToString("#.#");
        jackpotAmountLabel.text = ((decimal)ProgressiveJackpot.JackpotTotal * ProgressiveJackpot.jackpotMultiplier).ToString("#");

        ProgressiveJackpot.forceJackpotUIUpdate();
    }

    public void updateMultiplier(int betAmount)
    {
        // Log10 of the bet, rounded to one decimal; a bet of 50 gives 16.99 rounded to 17, so 1.7.
        ProgressiveJackpot.jackpotMultiplier = (decimal)Mathf.Round(Mathf.Log10((float)betAmount)*10f) / 10m;
        updateUI();
    }
}
