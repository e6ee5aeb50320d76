using System;

namespace Facebook.Unity.Mobile
{
    /// <summary>
    /// Defines the extended methods to be called on mobile devices.
    /// </summary>
    internal interface IMobileFacebook : IFacebook
    {
        /// <summary>
        /// The enum's zero value is AUTOMATIC, so an unassigned ShareDialogMode reads as AUTOMATIC.
        /// </summary>
        ShareDialogMode ShareDialogMode
        {
            get;
            set;
        }

        void AppInvite(System.Uri appLinkUrl, System.Uri previewImageUrl, FacebookDelegate<IAppInviteResult> callback);

        void FetchDeferredAppLink(FacebookDelegate<IAppLinkResult> callback);
    }
}
