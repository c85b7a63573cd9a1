/// <summary>
/// Window kinds, each with an explicit integer value starting at zero.
/// </summary>
public enum ConnectionlessWindowType 
{
	MoreGamesWindow = 0,
	WatchVideosPopupStandalone = 1,
	SettingsWindow = 2,
	DailyGoals = 3,
	DoubleUp = 4,
	DailyTresure = 5,
	SecretGiftPopUp = 6,
	Scrapbook = 7,
}
