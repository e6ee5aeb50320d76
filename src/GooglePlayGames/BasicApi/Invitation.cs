#region Namespaces

using System;
using GooglePlayGames.BasicApi.Multiplayer;

#endregion

namespace GooglePlayGames.BasicApi
{
    /// <summary>
    ///   Source of data for requests: the local cache or the network.
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// ReadCacheOrNetwork is 0, so an unset DataSource field defaults to it; ReadNetworkOnly is
        /// 1.
        /// </summary>
        ReadCacheOrNetwork,
        ReadNetworkOnly
    }

    /// <summary>
    ///   Delegate for processing invitation received notifications.
    ///
    ///   The parameter is the Invitation to process.  If shouldAutoAccept is true,
    ///   the invitation should be automatically accepted.
    /// </summary>
    public delegate void InvitationReceivedDelegate(Invitation invitation,
        bool shouldAutoAccept);
}
