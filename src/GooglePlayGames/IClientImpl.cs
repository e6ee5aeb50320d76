/*
 * Declares a client contract that builds the native platform configuration and creates a token
 * client for a player id. It also loads player stats from a native API client pointer through a
 * callback.
 */
#region Namespaces

using System;

using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using GooglePlayGames.Native;

#endregion

namespace GooglePlayGames
{
    internal interface IClientImpl
    {
        Native.PInvoke.PlatformConfiguration CreatePlatformConfiguration();

        TokenClient CreateTokenClient(string playerId, bool reset);
        
        void GetPlayerStats(System.IntPtr apiClientPtr,
            Action<CommonStatusCodes, PlayerStats> callback);
    }
}
