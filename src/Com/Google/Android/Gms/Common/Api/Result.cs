namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Represents the result of a Google API call.
    /// </summary>
    public interface Result
    {
        Status getStatus();
    }

    /// <summary>
    /// Represents a callback receiving the result of a Google API call.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// R is constrained to Result, so onResult can always call getStatus on it.
        /// </summary>
        void onResult(R result);
    }
}
