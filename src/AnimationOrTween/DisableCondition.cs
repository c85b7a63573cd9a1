namespace AnimationOrTween
{
	/// <summary>
	/// If animation if over and direction matches, disable the game object that has this script attached to it.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Numbers match Direction: -1 after Reverse, 1 after Forward, 0 never disables.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
