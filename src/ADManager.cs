/*
 * Keeps a single persistent ad manager that hands ad requests to provider components found on its
 * active children. Awake collects each active child implementing IADBase in child order and
 * initializes it, and that order decides which provider is asked first. ShowAD wraps the caller's
 * callback so that when the result arrives the analytics event is sent and the playing flag is
 * cleared, which allows the next ad. Only one ad can run at a time: a request made while one is
 * playing returns false at once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;

public class ADManager : MonoBehaviour
{
    private static ADManager instance;

    private ADManager()
    {
    }

    public static ADManager Instance
    {
        get
        {
            // A manager placed in the scene has usually set instance in its own Awake, so this
            // search runs only when none has yet.
            if (instance == null)
            {
                var managers = FindObjectsOfType<ADManager>();

                if (managers.Length > 0)
                {
                    if (managers.Length == 1)
                    {
                        instance = managers[0];
                        // The found object is renamed to the class name, so it matches a container
                        // this getter would create.
                        instance.gameObject.name = typeof(ADManager).Name;

                        return instance;
                    }

                    // With duplicates, none is kept: every one is destroyed and a fresh container
                    // is built below.
                    Debug.LogError("Multiple Manager Found. Destory All.");

                    foreach (var manager in managers)
                    {
                        Destroy(manager.gameObject);
                    }
                }

                // A container built here has no child providers, so its ADManagers stays empty:
                // isADReady reports false and ShowAD returns false for every type.
                var container = new GameObject(typeof(ADManager).Name);
                instance = container.AddComponent<ADManager>();
                DontDestroyOnLoad(container);
            }

            return instance;
        }
    }

    /// <summary>
    /// Filled once in Awake, in child order; ShowAD and isADReady ask providers in this order, so
    /// the earlier child wins when two are ready.
    /// </summary>
    [HideInInspector]
    private List<IADBase> ADManagers = new List<IADBase>();

    /// <summary>
    /// Set to true just before a provider's Show and reset by the wrapper added in ShowAD; if a
    /// provider never invokes its callback, this stays true and every later ShowAD returns false.
    /// </summary>
    public bool isADPlaying { get; private set; }
    public bool isADReady(ADType adType)
    {
        for (int n = 0; n < ADManagers.Count; ++n)
        {
            if (ADManagers[n].isADReady(adType)) return true;
        }

        return false;
    }

    private int ADIndex = 0;

    public enum ADType
    {
        /// <summary>
        /// 기본값 - 이 상태이면 실패
        /// </summary>
        NotDefined,

        Banner,
        Interstitial,
        Reward,
    }

    #region Initialize
    /// <summary>
    /// Inactive children and children without an IADBase component are skipped, and each kept
    /// provider is initialized before it is added.
    /// </summary>
    void Awake()
    {
        instance = this;

        for (int n = 0; n < transform.childCount; ++n)
        {
            var child = transform.GetChild(n);

            if (child.gameObject.activeSelf)
            {
                var adBase = child.GetComponent<IADBase>();
                if(adBase != null)
                {
                    adBase.Initialize();

                    ADManagers.Add(adBase);
                }
            }
        }

        Debug.Log("ADManagers.Count : " + ADManagers.Count);
    }
    #endregion

    #region Show Ad
    /// <summary>
    /// Show the ad.
    /// </summary>
    /// <param name="adType">Ad type.</param>
    /// <param name="onResult">On result.</param>
    public bool ShowAD(ADType adType, string log, Action<bool, string> onResult = null)
    {
        if (isADPlaying) return false;

        // With no caller callback, LegacyReward is used so a failed ad is still logged.
        if (onResult == null) onResult += LegacyReward;

        // Added after the caller's delegate, so the caller's handler runs first, then the
        // analytics event, then the flag reset.
        onResult += (bool isSuccess, string message) =>
        {
            SendRewardADAnalyticsInfo(isSuccess, log);

            isADPlaying = false;
        };

        // Providers are tried in list order from ADIndex, and only the first one ready for this
        // type is shown; if none is ready, false is returned and onResult is never invoked.
        for (int n = 0; n < ADManagers.Count; ++n)
        {
            if (ADManagers[ADIndex + n].isADReady(adType))
            {
                isADPlaying = true;

                ADManagers[ADIndex + n].Show(adType, onResult);

                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Only a failed result is logged; a finished ad does nothing here.
    /// </summary>
    void LegacyReward(bool isFinished, string message)
    {
        if (!isFinished)
        {
            JewelLogger.LOG<ADManager>("AD Reward CAN NOT Reached. message is '{0}'", message);

            return;
        }
    }

    /// <summary>
    /// Sends the reward ad analytics info.
    /// </summary>
    /// <param name="isFinished">If set to <c>true</c> is finished.</param>
    private void SendRewardADAnalyticsInfo(bool isFinished, string location)
    {
        GoogleAnalytics_Manager.Instance.LogEvent_AdLocation(location, isFinished);
    }
    #endregion
}
