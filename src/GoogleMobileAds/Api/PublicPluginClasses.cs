using UnityEngine;

namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Unknown is 0, which makes it the default value.
    /// </summary>
    public enum Gender
    {
        Unknown,
        Male,
        Female
    }
}

namespace GoogleMobileAds.Api
{
    public enum NativeAdType
    {
        CustomTemplate,
    }
}

namespace Com.Google.Android.Gms.Common.Api
{
    /**
     * Base interface for objects holding the result of a {@link PendingResult}.
     */
    public interface Result
    {
        /**
         * Returns the {@link Status} object for this result.
         *
         * @return a {@link Status} object for this result object.
         */
        Status getStatus();
    }
    /// <summary>
    /// The constraint means every callback result exposes getStatus().
    /// </summary>
    public interface ResultCallback<R> where R : Result
    {
        /**
         * Called when a {@link PendingResult} is completed.
         * @param result The result object.
         * @see PendingResult#setResultCallback
         */
        void onResult(R arg_Result_1);
    }
}

namespace Com.Google.Android.Gms.Games.Stats
{
    public interface Stats_LoadPlayerStatsResult : Com.Google.Android.Gms.Common.Api.Result {
        PlayerStats getPlayerStats();
    }
    /**
     * An interface with APIs for loading and managing stat data for the currently signed-in player.
     * <p>
     * To get an instance, call {@link Games#getStatsClient}.
     */
    public interface Stats {
        /// <summary>
        /// The returned PendingResult is typed on Stats_LoadPlayerStatsResultObject, not on the
        /// Stats_LoadPlayerStatsResult interface declared above.
        /// </summary>
        Com.Google.Android.Gms.Common.Api.PendingResult<Com.Google.Android.Gms.Games.Stats.Stats_LoadPlayerStatsResultObject> loadPlayerStats(Com.Google.Android.Gms.Common.Api.GoogleApiClient arg_GoogleApiClient_1, bool arg_bool_2);
    }
}

namespace GoogleMobileAds.Common
{
    public interface IAdLoaderClient
    {
        // Called when an ad request failed to load.
        event System.EventHandler<GoogleMobileAds.Api.AdFailedToLoadEventArgs> OnAdFailedToLoad;

        // Called when a specific Custom Native ad type is loaded.
        event System.EventHandler<GoogleMobileAds.Api.CustomNativeEventArgs> OnCustomNativeTemplateAdLoaded;

        // Used to request an ad.
        void LoadAd(GoogleMobileAds.Api.AdRequest request);
    }
}

namespace GoogleMobileAds.Common
{
    public interface ICustomNativeTemplateClient
    {
        // Returns the template used for this CustomNativeTemplateAd.
        string GetTemplateId();

        // Returns an image written to a byte[] using the specified key,
        // or null if no mapping exists.
        byte[] GetImageByteArray(string key);

        // Returns a string containing the available asset keys.
        System.Collections.Generic.List<string> GetAvailableAssetNames();

        // Returns a string asset by key, or null if no mapping exists.
        string GetText(string key);

        // The user notifies the SDK that it would like the click action to be
        // performed. Import asset names for button constitutes.
        void PerformClick(string assetName);

        // Notifies of impression.
        void RecordImpression();
    }
}

namespace DigitalRuby.LightningBolt
{
    public enum LightningBoltAnimationMode
    {
        /// <summary>
        /// None is 0, which makes it the default value.
        /// </summary>
        None,
        Random,
        Loop,
        PingPong
    }
}

namespace AnimationOrTween
{
    // Animating a game object
    public enum Direction
    {
        /// <summary>
        /// Reverse and Forward are negations of each other, and Toggle is 0 between them.
        /// </summary>
        Reverse = -1,
        Toggle = 0,
        Forward = 1,
    }

    public enum DisableCondition
    {
        /// <summary>
        /// These values match Direction: -1 pairs with Reverse and 1 with Forward.
        /// </summary>
        DisableAfterReverse = -1,
        DoNotDisable = 0,
        DisableAfterForward = 1,
    }

    public enum EnableCondition
    {
        /// <summary>
        /// DoNothing is 0, which makes it the default value.
        /// </summary>
        DoNothing = 0,
        EnableThenPlay = 1,
        IgnoreDisabledState = 2,
    }
}
