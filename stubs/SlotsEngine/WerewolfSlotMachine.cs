// Stand-in for the slots engine's werewolf machine: whether a hot streak is on.
public class WerewolfSlotMachine : SlotMachine
{
	public bool hotStreak;
}
