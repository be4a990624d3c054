/*
 * Shows Unity Ads placements behind the IADBase interface. ADManager.ADType values map to
 * placement IDs: Reward to the rewarded placement, Interstitial to the skippable one, anything
 * else to an empty string. Show wraps Show_Internal and turns the ShowResult into a success flag
 * plus a message. Readiness checks ask Advertisement.IsReady for the mapped placement.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds_Manager : MonoBehaviour, IADBase {
    public enum ADType {
        InterstitialAD = 0,
        RewardVideoAD = 1,
    }

    const string App_Id = "YOUR_UNITY_ADS_GAME_ID";


    public static string SkipAd_ID = "video";
    public static string RewordAd_Id = "rewardedVideo";

    public static UnityAds_Manager Instance;
    bool TestMode = false;

    void Awake()
    {
        Instance = this;
		
    }

    #region Show 

    public static void Show_Internal(ADManager.ADType type, Action<ShowResult> callback = null)
    {
        // This GameManager flag is set before the readiness check, so it turns on even when no ad
        // is shown.
        GameManager.Instance.freemovechk = true;
        var integrationID = GetIntegrationIDFromType(type);

        // When the placement is not ready nothing is shown and the callback gets Failed.
        if (Advertisement.IsReady(integrationID))
        {
            // A caller-supplied callback replaces the default HandleShowResult logger.
            ShowOptions option = new ShowOptions
            {
                resultCallback = callback != null ? callback : HandleShowResult
            };

            Advertisement.Show(integrationID, option);
        }
        else
        {
            JewelLogger.LOG<UnityAds_Manager>("Advertisement({0}). isReady is {1}. ", integrationID, Advertisement.IsReady(integrationID));
            // On this path the default handler is not called; a null callback means nothing is
            // notified.
            if (callback != null) callback(ShowResult.Failed);
        }
    }

    private static string GetIntegrationIDFromType(ADManager.ADType type)
    {
        switch (type)
        {
            case ADManager.ADType.Reward:
                return RewordAd_Id;
            case ADManager.ADType.Interstitial:
                return SkipAd_ID;
            default:
                // Unknown types yield an empty ID, which then goes to Advertisement.IsReady as is.
                return string.Empty;
        }
    }

    /// <summary>
    /// Default result handler: it only logs each outcome and grants nothing.
    /// </summary>
    static void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                Debug.Log("Video completed. Offer a reward to the player.");
                
                break;
            case ShowResult.Skipped:
                {
                    Debug.LogWarning("Video was skipped.");
                   
                }
                break;
            case ShowResult.Failed:
                Debug.LogError("Video failed to show.");
                break;
        }
        
    }

    
    #endregion
    
    public bool IsUnityAdsReady()
    {
        return Advertisement.IsReady(UnityAds_Manager.RewordAd_Id);
    }

    public void Initialize()
    {

    }

    public void Show(ADManager.ADType adType, Action<bool, string> onComplete)
    {
        // Only Finished counts as success; a skipped ad, for example, reports (false, "Skipped"),
        // and a finished one reports (true, "").
        Show_Internal(adType, result => {
            if (onComplete != null)
            {
                var success = result == ShowResult.Finished;
                var msg = string.Empty;
                if (!success)
                {
                    msg = result.ToString();
                }
                onComplete.Invoke(success, msg);
            }
        });
    }

    /// <summary>
    /// Explicit interface implementation, callable only through an IADBase reference; types other
    /// than Reward and Interstitial report not ready.
    /// </summary>
    bool IADBase.isADReady(ADManager.ADType adType)
    {
        switch (adType)
        {
            case ADManager.ADType.Reward:
                return Advertisement.IsReady(UnityAds_Manager.RewordAd_Id);
            case ADManager.ADType.Interstitial:
                return Advertisement.IsReady(UnityAds_Manager.SkipAd_ID);
            default:
                return false;
        }
    }
}
