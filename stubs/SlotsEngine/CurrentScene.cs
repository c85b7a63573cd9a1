// Stand-in for the slots engine's scene names: a video poker game stays out of the slot machines.
public enum CurrentScene
{
	MainMenu,
	SlotMachine
}
