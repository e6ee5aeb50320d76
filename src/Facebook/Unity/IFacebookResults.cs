using System.Collections.Generic;

namespace Facebook.Unity
{
    /// <summary>
    /// Represents the result of an applink operation.
    /// </summary>
    public interface IAppLinkResult : IResult
    {
        /// <summary>
        /// Gets the consolidated link.
        /// </summary>
        string Url { get; }

        /// <summary>
        /// Gets the target url encoded in the link.
        /// </summary>
        string TargetUrl { get; }

        /// <summary>
        /// Gets the ref from the link.
        /// </summary>
        string Ref { get; }

        /// <summary>
        /// Gets the extra response data from the link.
        /// </summary>
        IDictionary<string, object> Extras {  get; }
    }

    /// <summary>
    /// Result of an app request.
    /// </summary>
    public interface IAppRequestResult : IResult
    {
        /// <summary>
        /// Gets the request ID.
        /// </summary>
        string RequestID { get; }

        /// <summary>
        /// Gets the list of users to which the request was sent.
        /// </summary>
        IEnumerable<string> To { get; }
    }

    /// <summary>
    /// Result of a graph operation.
    /// </summary>
    public interface IGraphResult : IResult
    {
        /// <summary>
        /// Gets an Enumerable of results. The results can be other IResults.
        /// </summary>
        IList<object> ResultList { get; }

        /// <summary>
        /// Gets the texture loaded from the Graph operation.
        /// </summary>
        UnityEngine.Texture2D Texture { get; }
    }

    /// <summary>
    /// Result of a Login operation.
    /// </summary>
    public interface ILoginResult : IResult
    {
        /// <summary>
        /// Gets the AccessToken after the Login operation completes.
        /// </summary>
        AccessToken AccessToken { get; }
    }

    /// <summary>
    /// Result of an operation.
    /// </summary>
    public interface IResult
    {
        /// <summary>
        /// Gets the error.
        /// </summary>
        string Error { get; }

        /// <summary>
        /// Gets the result as a dictionary
        /// </summary>
        IDictionary<string, object> ResultDictionary { get; }

        /// <summary>
        /// Gets the raw result.
        /// </summary>
        string RawResult { get; }

        /// <summary>
        /// Gets a value indicating whether the operation was cancelled
        /// </summary>
        bool Cancelled { get; }
    }

    /// <summary>
    /// Result of a share operation.
    /// </summary>
    public interface IShareResult : IResult
    {
        /// <summary>
        /// Gets the ID of the shared post.
        /// </summary>
        string PostId { get; }
    }


    /// <summary>
    /// Result of a create group operation.
    /// </summary>
    public interface IGroupCreateResult : IResult
    {
        /// <summary>
        /// Gets the ID of the group created.
        /// </summary>
        string GroupId { get; }

    }
}
