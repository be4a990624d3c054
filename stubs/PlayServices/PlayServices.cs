// Stand-in for the Google Play services Java-binding types (Com.Google.Android.Gms.*) that
// src/GoogleMobileAds/Api/PublicPluginClasses.cs names; its interfaces Result, ResultCallback,
// Stats_LoadPlayerStatsResult and Stats stay in src. Nothing calls them.
namespace Com.Google.Android.Gms.Common.Api
{
    public class Status
    {
    }

    public interface PendingResult<R>
    {
    }

    public class GoogleApiClient
    {
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public class PlayerStats
    {
    }

    public class Stats_LoadPlayerStatsResultObject
    {
    }
}
