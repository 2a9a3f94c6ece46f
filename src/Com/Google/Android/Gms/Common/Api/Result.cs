namespace Com.Google.Android.Gms.Common.Api
{
    /// <summary>
    /// Provides access to the result of an asynchronous request.
    /// </summary>
    public interface Result
    {
        /// <summary>
        /// Report the status of the operation.
        /// </summary>
        /// <returns>The status.</returns>
        Status getStatus();
    }
}
