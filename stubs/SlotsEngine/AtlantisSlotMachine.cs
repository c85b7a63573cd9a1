// Stand-in for the slots engine's Atlantis machine: its free-spin bonus symbol count.
public class AtlantisSlotMachine : SlotMachine
{
	public int totalFreespinBonusSymbols;
}
