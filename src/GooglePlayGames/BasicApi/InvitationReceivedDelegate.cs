using GooglePlayGames.BasicApi.Multiplayer;
using System;

namespace GooglePlayGames.BasicApi
{
    /// <summary>Delegate that gets called to show the user an invitation.</summary>
    /// <param name="invitation"> Invitation received from another player. </param>
    /// <param name="shouldAutoAccept"> Indicates whether or not the invitation
    ///                                 should be accepted automatically. </param>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
