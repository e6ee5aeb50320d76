namespace Facebook.Unity
{
    /// <summary>
    /// Represents an internal result object.
    /// </summary>
    internal interface IInternalResult : IResult
    {
        /// <summary>
        /// Gets the callback identifier.
        /// </summary>
        string CallbackId { get; }
    }
}
