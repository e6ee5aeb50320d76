namespace Facebook.Unity
{
    /// <summary>
    /// Public defintion of enum used for GraphRequest.
    /// </summary>
    public enum HttpMethod
    {
        GET,
        POST,
        DELETE
    }

    /// <summary>
    /// Public defintion of the ogActionType enum.
    /// </summary>
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }

    /// <summary>
    /// Public defintion of the ShareDialogMode enum.
    /// </summary>
    public enum ShareDialogMode
    {
        /// <summary>
        /// AUTOMATIC is 0, the default for an unset field; NATIVE is 1, WEB 2 and FEED 3.
        /// </summary>
        AUTOMATIC,
        NATIVE,
        WEB,
        FEED
    }
}
