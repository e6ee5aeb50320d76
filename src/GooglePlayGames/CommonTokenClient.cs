/*
 * Declares a progress callback and a token client contract. The client returns the email and
 * access token directly, and returns the email or an ID token through callbacks.
 */
#region Namespaces

using GooglePlayGames.BasicApi;
using GooglePlayGames.OurUtils;
using System;

#endregion

namespace GooglePlayGames
{
    internal delegate void ReportProgress(string id, double progress,
                                          Action<bool> callback);

    internal interface TokenClient
    {
        string GetEmail();

        void GetEmail(Action<CommonStatusCodes, string> callback);

        string GetAccessToken();

        void GetIdToken(string serverClientId, Action<string> idTokenCallback);

        void SetRationale(string rationale);
    }
}
