/*
 * Declares native ad callback delegates. The public ones take nothing or an error string, and the
 * internal ones add an integer id.
 */
namespace AudienceNetwork
{
    // Types of callbacks used in NativeAd
    public delegate void FBNativeAdBridgeCallback();
    public delegate void FBNativeAdBridgeErrorCallback(string error);

    internal delegate void FBNativeAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBNativeAdBridgeErrorExternalCallback(int uniqueId, string error);
    /// <summary>
    /// Receives only a success flag, with no id or error text.
    /// </summary>
    public delegate void FBNativeAdHandlerValidationCallback(bool success);

}
