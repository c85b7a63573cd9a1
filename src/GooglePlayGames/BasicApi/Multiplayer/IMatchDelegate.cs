namespace GooglePlayGames.BasicApi.Multiplayer
{
    /// <summary>
    /// Defines an interface for a match event.
    /// </summary>
    /// <param name="match">The new match.</param>
    /// <param name="shouldAutoLaunch">Whether the game should launch this automatically
    /// (i.e. begin the gameplay proper) or just show a notification that a match is
    /// available.</param>
    public delegate void MatchDelegate(
        TurnBasedMatch match,
        bool shouldAutoLaunch);
}
