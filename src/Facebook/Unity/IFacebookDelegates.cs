using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Represents a callback to handle the results of facebook operations.
    /// </summary>
    /// <typeparam name="T">The type of the result.</typeparam>
    /// <param name="result">The result.</param>
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    /// <summary>
    /// Represents a callback for Init.
    /// </summary>
    public delegate void InitDelegate();

    /// <summary>
    /// Represents a callback for HideUnity.
    /// </summary>
    /// <param name="isUnityShown">If set to <c>true</c> then unity is in the foreground.</param>
    public delegate void HideUnityDelegate(bool isUnityShown);
}
