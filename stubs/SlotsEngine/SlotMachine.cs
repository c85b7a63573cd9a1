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

	/// <summary>The kind of the next queued spin; with none queued, NONE.</summary>
	public SpinType NextToken()
	{
		return SpinType.NONE;
	}
}
