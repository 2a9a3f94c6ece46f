using Com.Google.Android.Gms.Common.Api;

namespace Com.Google.Android.Gms.Games.Stats
{
    /// <summary>
    /// Defines the interface to the stats service.
    /// </summary>
    public interface Stats
    {
        /// <summary>
        /// Loads the player's stats for the current player.
        /// </summary>
        /// <returns>The player stats.</returns>
        /// <param name="googleApiClient">The API client to use.</param>
        /// <param name="forceReload">Whether to reload the data instead of using cached data.</param>
        Com.Google.Android.Gms.Common.Api.PendingResult<Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient googleApiClient, bool forceReload);
    }

    /// <summary>
    /// The result of a stats load operation.
    /// </summary>
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result
    {
        /// <summary>Gets the player stats object.</summary>
        /// <returns>The player stats.</returns>
        PlayerStats getPlayerStats();
    }
}
