/*
 * Stand-in for the Google Play services Java bindings (not the bindings themselves): empty
 * declarations of the types that the Play Games files in src/ name and that no job uses.
 */
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public class PendingResult<R> where R : Result
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class Stats_LoadPlayerStatsResultObject : Stats_LoadPlayerStatsResult
    {
        public Com.Google.Android.Gms.Common.Api.Status getStatus()
        {
            return null;
        }

        public PlayerStats getPlayerStats()
        {
            return null;
        }
    }

    public class PlayerStats
    {
    }
}
