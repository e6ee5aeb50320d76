using UnityEngine;

namespace Facebook.Unity.Mobile.Android
{
    /// <summary>
    /// Wraps the AndroidJavaClass to allow it to be mocked in tests.
    /// </summary>
    internal interface IAndroidJavaClass
    {
        /// <summary>
        /// The generic overload takes no arguments; only the void overload forwards args.
        /// </summary>
        T CallStatic<T>(string methodName);
        void CallStatic(string methodName, params object[] args);
    }
}
