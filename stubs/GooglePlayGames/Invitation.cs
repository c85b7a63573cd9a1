// Stand-in for Google Play Games' Invitation: a multiplayer invitation; none arrives here.
namespace GooglePlayGames.BasicApi.Multiplayer
{
    public class Invitation
    {
    }
}
