using System;

/// <summary>
/// Whether the high-roller bet is offered.
/// </summary>
public class HighRollerManager
{
	public static bool isEnabled
	{
		get { throw new NotImplementedException("Economy, XP and level-ups, the secret gift, feature unlocks and the currency views"); }
	}
}
