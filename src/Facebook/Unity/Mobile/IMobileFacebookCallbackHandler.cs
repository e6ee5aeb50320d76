namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Defines the implementation of the Facebook interface for Mobile devices.
    /// </summary>
    internal interface IMobileFacebookCallbackHandler : IFacebookCallbackHandler
    {

        /// <summary>
        /// Each handler receives the raw message string and must parse it itself.
        /// </summary>
        void OnAppInviteComplete(string message);
        void OnFetchDeferredAppLinkComplete(string message);
    }
}
