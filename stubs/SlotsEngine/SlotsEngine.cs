// Stand-in for the maker's slot-machine engine, which this video poker game does not contain.
// Economy prices its bets with machinePrice, which is 1 here.
using UnityEngine;

public class SlotsEngine : MonoBehaviour
{
	public decimal machinePrice = 1;
	public SlotMachine machine = new SlotMachine();
	public bool betSelectionLocked;

	// The QA overrides of the next spin.
	public bool debugForceFreespin;
	public bool debugForceFixed;
	public bool debugForceMinigame;
	public bool debugForceScatter;
	public string[] debugFixedResults;
	private int betIndex;

	/// <summary>Steps up Economy's bet ladder.</summary>
	public void IncrementBet()
	{
		betIndex = System.Math.Min(betIndex + 1, Economy.getBetCount() - 1);
	}

	public void DecrementBet()
	{
		betIndex = System.Math.Max(betIndex - 1, 0);
	}

	/// <summary>There are no reels, so there are no spins to sample.</summary>
	public void SampleSpins(int count)
	{
		Debug.Log("Sampling " + count + " spins: this machine has no reels");
	}

	public static SlotsEngine Instance
	{
		get { return MonoSingletonSelfGenerating<SlotsEngine>.Instance; }
	}
}
