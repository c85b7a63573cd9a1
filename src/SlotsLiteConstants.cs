/// <summary>
/// The maker's shared game constants: which of its games this build is.
/// </summary>
public class SlotsLiteConstants
{
	public enum GameNames
	{
		SlotsLite,
		Favorites,
		VideoPoker
	}

	public static GameNames getGame()
	{
		return GameNames.VideoPoker;
	}
}
