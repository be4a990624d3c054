/*
 * Wraps the AdMob SDK as an ad provider for ADManager, covering a top banner, a bottom medium
 * rectangle, a reloading interstitial and a rewarded video. Initialize starts the SDK and prepares
 * the interstitial and the video, while banners load only when Init_Banner is called. ADManager
 * reaches this class through isADReady and Show; Show stores the caller's callback, and the SDK's
 * rewarded and closed events later consume it. After each interstitial or video closes, a new ad
 * is loaded so the next request can be served.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;

public class AdMob_Manager : MonoBehaviour, IADBase
{
    public static AdMob_Manager Instance;

    /// <summary>
    /// Banner height in pixels, scaled to a 1136-pixel-tall reference screen by Init_Banner.
    /// </summary>
    public float AdMob_Height;

    #region Initialize
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Called by ADManager.Awake for an active child; it does not build banners.
    /// </summary>
    public void Initialize()
    {
        MobileAds.Initialize(App_ID);

        Init_Video();

        Init_interstitial();
    }
    #endregion

    #region Banner Ads
    private const string App_ID = "YOUR_ADMOB_APP_ID";
    private const string Banner_ID = "YOUR_ADMOB_BANNER_UNIT_ID";
    private const string Medium_ID = "YOUR_ADMOB_MEDIUM_UNIT_ID";

    private BannerView adBannerView, adMediumView;
    private InterstitialAd interstitial;

    AdRequest adRequest1, adRequest2;

    /// <summary>
    /// Converts the screen height to density-independent units (pixels divided by dpi/160) to pick
    /// a banner height tier. Example: 1920 px at 480 dpi gives 640, which falls in the 50 tier;
    /// that is 50*480/160 = 150 px, then 150*1136/1920 is about 88.75.
    /// </summary>
    public void Init_Banner()
    {
        float Dpi = Screen.dpi;
        float adHeight = Screen.height / (Dpi / 160f);

        float sizeValue = 0;

        if (adHeight <= 400)
        {
            sizeValue = 32;

            AdMob_Height = sizeValue * Dpi / 160f;
        }
        else if (adHeight <= 720)
        {
            sizeValue = 50;

            AdMob_Height = sizeValue * Dpi / 160f;
        }
        else if (adHeight <= 1200)
        {
            sizeValue = 90;

            AdMob_Height = sizeValue * Dpi / 160f;
        }
        else
        {
            sizeValue = 110;

            AdMob_Height = sizeValue * Dpi / 160f;
        }

        AdMob_Height = AdMob_Height * (1136f / Screen.height);

        adRequest1 = new AdRequest.Builder().Build();
        adRequest2 = new AdRequest.Builder().Build();

        // Both views are loaded and then hidden at once, so a later Show only makes an already
        // loaded ad visible.
        adBannerView = new BannerView(Banner_ID, AdSize.Banner, AdPosition.Top);
        adBannerView.LoadAd(adRequest1);
        adBannerView.Hide();

        adMediumView = new BannerView(Medium_ID, AdSize.MediumRectangle, AdPosition.Bottom);
        adMediumView.LoadAd(adRequest2);
        adMediumView.Hide();
    }

    /// <summary>
    /// Stops repeated show or hide calls from reaching the banner view; the medium view has no such
    /// flag.
    /// </summary>
    private bool isBannerShow = false;
    public void AdMob_Banner_Show()
    {
        if (isBannerShow || adBannerView == null) return;

        isBannerShow = true;
        adBannerView.Show();
    }

    public void AdMob_Banner_Hide()
    {
        if (!isBannerShow || adBannerView == null) return;

        isBannerShow = false;
        adBannerView.Hide();
    }

    public void AdMob_Banner_Destory()
    {
        if (adBannerView != null) adBannerView.Destroy();
    }

    public void AdMob_Medium_Show()
    {
        if (adMediumView == null) return;

        adMediumView.Show();
    }

    public void AdMob_Medium_Hide()
    {
        if (adMediumView == null) return;

        adMediumView.Hide();
    }

    public void AdMob_Medium_Destory()
    {
        if (adMediumView != null) adMediumView.Destroy();
    }
    #endregion

    #region Full Ads
    private const string Full_ID = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";

    private Action OnInterstitialComplete;

    public void Init_interstitial()
    {
        interstitial = new InterstitialAd(Full_ID);

        interstitial.OnAdClosed += OnAdClose;
        interstitial.OnAdFailedToLoad += OnAdFailedToLoad;

        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// The stored callback is cleared first so a callback from an earlier show cannot fire for this
    /// one; if the ad is not loaded, the new callback is dropped and is never invoked.
    /// </summary>
    public void AdMob_FullAd_Show(Action onComplete = null)
    {
        OnInterstitialComplete = null;

        if (interstitial == null) return;

        if (interstitial.IsLoaded())
        {
            if (onComplete != null)
            {
                OnInterstitialComplete += onComplete;
            }

            interstitial.Show();
        }

        else
        {
            Debug.Log("The interstitial wasn't loaded yet.");
        }
    }

    /// <summary>
    /// Runs the pending completion after setting the popup flag, then replaces the used ad with a
    /// new object that has the same handlers and starts loading it.
    /// </summary>
    public void OnAdClose(object sender, EventArgs args)
    {
        Popup_Manager.INSTANCE.add_displaychk = true;

        if (OnInterstitialComplete != null)
        {
            OnInterstitialComplete();
        }

        interstitial.Destroy();

        interstitial = new InterstitialAd(Full_ID);

        interstitial.OnAdClosed += OnAdClose;
        interstitial.OnAdFailedToLoad += OnAdFailedToLoad;

        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    /// <summary>
    /// Only logs the reason; no new load is requested here.
    /// </summary>
    public void OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        Debug.Log("실패한 이유 : " + args.Message);
    }

    public bool isInterstitalReady()
    {
        return interstitial.IsLoaded();
    }
    #endregion

    #region Video Ads
    private const string Video_ID = "YOUR_ADMOB_REWARDED_UNIT_ID";

    private RewardBasedVideoAd rewardBasedVideo;
    private AdRequest adRequest_V;

    bool isPaused;

    /// <summary>
    /// RewardBasedVideoAd is a shared SDK instance, so these handlers are attached to that one
    /// object.
    /// </summary>
    public void Init_Video()
    {
        rewardBasedVideo = RewardBasedVideoAd.Instance;
        adRequest_V = new AdRequest.Builder().Build();

        rewardBasedVideo.LoadAd(adRequest_V, Video_ID);

        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.OnAdClosed += HandleRewardBasedVideoClosed;
    }

    public bool IsVideoAdLoaded()
    {
        return rewardBasedVideo.IsLoaded();
    }

    /// <summary>
    /// freemovechk is set only when a loaded video is actually shown.
    /// </summary>
    public void AdMob_VideoAd_Show()
    {
        if (rewardBasedVideo.IsLoaded())
        {
            GameManager.Instance.freemovechk = true;
            rewardBasedVideo.Show();
        }
        else
        {
            JewelLogger.LOG<AdMob_Manager>("RewardBasedVideo is not loaded. details : {0}", rewardBasedVideo);
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        isPaused = pauseStatus;
    }

    private System.Action<bool, string> reward_ad_close_callback;
    private System.Action<bool, string> reward_ad_complete_callback;

    /// <summary>
    /// The next video is loaded here only when a callback is pending, which means the video was
    /// shown through Show with a callback.
    /// </summary>
    public void HandleRewardBasedVideoClosed(object sender, EventArgs args)
    {
        if (reward_ad_close_callback != null)
        {
            Debug.Log("VideoAd 닫기");

            rewardBasedVideo.LoadAd(adRequest_V, Video_ID);

            // Reports false only when no reward was reported: ADManager runs the same delegate
            // for both, so a finished video reports true once.
            if (reward_ad_complete_callback != null) reward_ad_close_callback(false, string.Empty);
            reward_ad_close_callback = reward_ad_complete_callback = null; //돌려주고 나면 null Setting
        }
    }

    /// <summary>
    /// Clearing the complete callback is what makes the close handler skip its false report after a
    /// reward.
    /// </summary>
    public void HandleRewardBasedVideoRewarded(object sender, Reward args)
    {
        if (reward_ad_complete_callback != null)
        {
            Debug.Log("보상 코루틴.");

            reward_ad_complete_callback(true, string.Empty);
            reward_ad_complete_callback = null;
        }
    }
    #endregion

    /// <summary>
    /// Only Reward and Interstitial can be ready; Banner and NotDefined always return false, so
    /// ADManager never routes them to this provider.
    /// </summary>
    bool IADBase.isADReady(ADManager.ADType adType)
    {
        switch(adType)
        {
            case ADManager.ADType.Reward :
                return rewardBasedVideo.IsLoaded();

            case ADManager.ADType.Interstitial :
                return interstitial.IsLoaded();

            default:
                return false;
        }
    }

    /// <summary>
    /// Reports only the rewarded video, not the interstitial.
    /// </summary>
    public bool isADReady
    {
        get { return rewardBasedVideo.IsLoaded(); }
    }

    public void Show(ADManager.ADType adType, Action<bool, string> onComplete)
    {
        if (adType == ADManager.ADType.Interstitial)
        {
            // An interstitial has no reward: its close reports success.
            AdMob_FullAd_Show(onComplete == null ? (Action)null : () => onComplete(true, string.Empty));
            return;
        }

        if (onComplete != null)
        {
            // Both callbacks share one delegate; it fires once, and the close clears both.
            reward_ad_complete_callback = reward_ad_close_callback = onComplete;
        }

        AdMob_VideoAd_Show();
    }
}
