// Stand-in for the slots engine's birthday machine: it keeps the feature set the player chose.
public class BirthdaySlotMachine : SlotMachine
{
	private int featureSet = -1;

	public void SelectFeatureSet(int index)
	{
		featureSet = index;
	}
}
