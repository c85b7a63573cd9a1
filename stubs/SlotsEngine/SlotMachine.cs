// Stand-in for a slot machine of the maker's engine, which this game does not contain: there are
// no reels and no queued spins.
public class SlotMachine
{
	public enum SpinType
	{
		NONE,
		NORMAL,
		FREESPIN,
		RESPIN
	}

	public int numberOfReels;
	public System.Collections.Generic.List<string> allSymbols = new System.Collections.Generic.List<string>();
	public decimal lastWin;
	public decimal totalFreespinPayout;
	public decimal creditWinningsMult = 1;

	public int GetTokenCount(SpinType type)
	{
		return 0;
	}

	public void ResetSampling()
	{
	}

	/// <summary>The kind of the next queued spin; with none queued, NONE.</summary>
	public SpinType NextToken()
	{
		return SpinType.NONE;
	}
}
