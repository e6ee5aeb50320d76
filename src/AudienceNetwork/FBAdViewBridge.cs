namespace AudienceNetwork
{
    // Set AdView ad's position and size
    public enum AdSize
    {
        /// <summary>
        /// Values are explicit, so reordering members leaves 0, 1 and 2 unchanged.
        /// </summary>
        BANNER_HEIGHT_50 = 0,
        BANNER_HEIGHT_90 = 1,
        RECTANGLE_HEIGHT_250 = 2
    }

    // Types of callbacks used in AdSettings
    internal interface IAdSettingsBridge
    {
        void addTestDevice(string deviceID);
        void setUrlPrefix(string urlPrefix);
    }


    // Types of callbacks used in AdView
    public delegate void FBAdViewBridgeCallback();
    public delegate void FBAdViewBridgeErrorCallback(string error);

    /// <summary>
    /// The internal variants add an int uniqueId that the public callbacks never receive.
    /// </summary>
    internal delegate void FBAdViewBridgeExternalCallback(int uniqueId);
    internal delegate void FBAdViewBridgeErrorExternalCallback(int uniqueId, string error);

}
