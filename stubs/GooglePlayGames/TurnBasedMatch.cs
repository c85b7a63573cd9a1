// Stand-in for Google Play Games' TurnBasedMatch: a turn-based match; none is played here.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class TurnBasedMatch
    {
    }
}
