namespace GooglePlayGames.BasicApi
{
    /// <summary>
    /// The source you would like to use when you retrieve Data from the Server
    /// </summary>
    public enum DataSource
    {
        /// <summary>
        /// Read from the cache if it exists, otherwise read from the network and
        /// update the cache.
        /// </summary>
        ReadCacheOrNetwork = 0,

        /// <summary>
        /// Fetch from the network only and update the cache. Will return error if network unavailable.
        /// </summary>
        ReadNetworkOnly = 1,
    }
}
