// Stand-in for the slots engine's machine level description.
using UnityEngine;

public class LevelInfo
{
	public string levelName = string.Empty;
	public float price;
	public bool hasPowerSpins;
	public string miniGame = string.Empty;
	public Color buttons = Color.white;
	public Color background = Color.white;
	public Color reelsBG = Color.white;
	public Color machineLevelColor = Color.white;
}
