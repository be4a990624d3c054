// Stand-in for the Google Mobile Ads Unity plugin (GoogleMobileAds.Api, v3.x API; AdFailedToLoadEventArgs,
// Gender and NativeAdType stay in src): an ad is ready as soon as it is loaded; banners keep their shown or
// hidden state; a shown interstitial closes at once; a shown rewarded video is watched to the end
// (OnAdRewarded, then OnAdClosed).
using System;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top,
        Bottom
    }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
        public static readonly AdSize MediumRectangle = new AdSize();
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
    }

    public class CustomNativeEventArgs : EventArgs
    {
    }

    public static class MobileAds
    {
        public static void Initialize(string appId)
        {
            UnityEngine.Debug.Log("[AdMob] initialised " + appId);
        }
    }

    public class BannerView
    {
        readonly string mAdUnitId;
        bool mLoaded;
        bool mShown = true;
        bool mDestroyed;

        /// <summary>
        /// The size and position are ignored in this stub, unlike the plugin, which lays out the
        /// banner by them.
        /// </summary>
        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            mLoaded = !mDestroyed;
            LogState();
        }

        public void Show()
        {
            mShown = true;
            LogState();
        }

        public void Hide()
        {
            mShown = false;
            LogState();
        }

        public void Destroy()
        {
            mDestroyed = true;
            mLoaded = false;
            LogState();
        }

        void LogState()
        {
            UnityEngine.Debug.Log("[AdMob] banner " + mAdUnitId + (mLoaded && mShown ? " on screen" : " off screen"));
        }
    }

    public class InterstitialAd
    {
        readonly string mAdUnitId;
        bool mLoaded;
        bool mDestroyed;

        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public InterstitialAd(string adUnitId)
        {
            mAdUnitId = adUnitId;
        }

        public void LoadAd(AdRequest request)
        {
            // Loading here succeeds at once unless the ad was destroyed, so OnAdFailedToLoad is
            // never raised. The plugin loads over the network and can fail.
            mLoaded = !mDestroyed;
        }

        public bool IsLoaded()
        {
            return mLoaded;
        }

        public void Show()
        {
            if (!mLoaded)
                return;
            mLoaded = false;
            UnityEngine.Debug.Log("[AdMob] interstitial " + mAdUnitId + " shown and closed");
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }

        public void Destroy()
        {
            mDestroyed = true;
            mLoaded = false;
        }
    }

    public class RewardBasedVideoAd
    {
        static readonly RewardBasedVideoAd sInstance = new RewardBasedVideoAd();
        string mAdUnitId;
        bool mLoaded;

        public event EventHandler<Reward> OnAdRewarded;
        public event EventHandler<EventArgs> OnAdClosed;

        RewardBasedVideoAd()
        {
        }

        public static RewardBasedVideoAd Instance { get { return sInstance; } }

        /// <summary>
        /// Loading always succeeds at once in this stub, even with no network, unlike the plugin,
        /// which loads asynchronously and can fail.
        /// </summary>
        public void LoadAd(AdRequest request, string adUnitId)
        {
            mAdUnitId = adUnitId;
            mLoaded = true;
        }

        public bool IsLoaded()
        {
            return mLoaded;
        }

        public void Show()
        {
            if (!mLoaded)
                return;
            mLoaded = false;
            UnityEngine.Debug.Log("[AdMob] rewarded video " + mAdUnitId + " watched and closed");
            if (OnAdRewarded != null)
                OnAdRewarded(this, new Reward());
            if (OnAdClosed != null)
                OnAdClosed(this, EventArgs.Empty);
        }
    }
}
