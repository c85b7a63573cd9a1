// Stand-in for the maker's slot-machine engine, which this video poker game does not contain.
// Economy prices its bets with machinePrice, which is 1 here.
using UnityEngine;

public class SlotsEngine : MonoBehaviour
{
	public decimal machinePrice = 1;
	public SlotMachine machine = new SlotMachine();

	public static SlotsEngine Instance
	{
		get { return MonoSingletonSelfGenerating<SlotsEngine>.Instance; }
	}
}
