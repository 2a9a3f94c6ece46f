namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Callback to be invoked when the results of an asynchronous operation are ready.
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /// <summary>
        /// Callback invoked when the results are ready.
        /// </summary>
        /// <param name="result">The result.</param>
        void onResult(R result);
    }
}
