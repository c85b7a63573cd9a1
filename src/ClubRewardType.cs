/// <summary>
/// Club reward categories, with explicit values zero through five.
/// </summary>
public enum ClubRewardType
{
    MILESTONE = 0,
	TOP_CLUB_RANK = 1,
	MVP = 2,
	YESTERDAY = 3,
	COMMENDABLE = 4,
	COMMENDATION = 5,
}
