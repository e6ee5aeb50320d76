/*
 * Declares interstitial ad callback delegates. The public ones take nothing or an error string,
 * and the internal ones also take an integer id.
 */
namespace AudienceNetwork
{
    // Types of callbacks used in InterstitialAd
    public delegate void FBInterstitialAdBridgeCallback();
    public delegate void FBInterstitialAdBridgeErrorCallback(string error);

    internal delegate void FBInterstitialAdBridgeExternalCallback(int uniqueId);
    internal delegate void FBInterstitialAdBridgeErrorExternalCallback(int uniqueId, string error);

}
