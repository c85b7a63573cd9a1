// Stand-in for the slots engine's level manager: the machine level on show, which a video poker
// table does not have, so its values are blank.
using UnityEngine;

public class LevelManager
{
	static readonly LevelInfo current = new LevelInfo();

	public static LevelInfo CurrentLevel
	{
		get { return current; }
	}
}
