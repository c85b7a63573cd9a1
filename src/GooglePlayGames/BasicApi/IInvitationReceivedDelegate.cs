namespace GooglePlayGames.BasicApi
{
    using GooglePlayGames.BasicApi.Multiplayer;


    /// <summary>
    /// Defines an interface for an invitation-received event.
    /// </summary>
    /// <param name="invitation">The invitation received.</param>
    /// <param name="shouldAutoAccept">Whether the game should "autoaccept" the invitation
    /// (i.e. accept it without prompting the user) - true if the user already indicated they
    /// want to accept it by tapping on the notification.</param>
    public delegate void InvitationReceivedDelegate(
        Invitation invitation,
        bool shouldAutoAccept);
}
