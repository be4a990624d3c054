// Stand-in for the IGAWorks Unity plugin for Android (IgaworksUnityAOS: Adbrix, LiveOps; the LiveOps popup
// event manager stays in src): calls are logged; a popup-resource request is answered on the next frame
// through OnRequestPopupResource, as the plugin's component receives it from the device.
using System;
using UnityEngine;

namespace IgaworksUnityAOS
{
    public class IgaworksUnityPluginAOS : MonoBehaviour
    {
        public static Action<bool> OnRequestPopupResource;
        /// <summary>
        /// This stub never invokes it, so no deferred link ever arrives; the plugin raises it when
        /// its SDK delivers one.
        /// </summary>
        public static Action<string> OnReceiveDeferredLink;

        static IgaworksUnityPluginAOS sInstance;
        static bool sPopupResourceRequested;

        public static void InitPlugin()
        {
            if (sInstance != null)
                return;
            var plugin = new GameObject("IgaworksUnityPluginAOS");
            sInstance = plugin.AddComponent<IgaworksUnityPluginAOS>();
            DontDestroyOnLoad(plugin);
            Debug.Log("[IGAWorks] plugin initialised");
        }

        void Update()
        {
            if (!sPopupResourceRequested)
                return;
            sPopupResourceRequested = false;
            Debug.Log("[IGAWorks] popup resource received");
            if (OnRequestPopupResource != null)
                OnRequestPopupResource(true);
        }

        public static class Common
        {
            public static void setUserId(string userId)
            {
                Debug.Log("[IGAWorks] user id " + userId);
            }

            public static void startSession()
            {
                Debug.Log("[IGAWorks] session started");
            }

            public static void endSession()
            {
                Debug.Log("[IGAWorks] session ended");
            }

            public static void setDeferredLinkListener()
            {
                Debug.Log("[IGAWorks] deferred link listener set");
            }
        }

        public static class LiveOps
        {
            public static void initialize()
            {
                Debug.Log("[IGAWorks] LiveOps initialised");
            }

            public static void setNotificationIconStyle(string smallIcon, string largeIcon, string color)
            {
                Debug.Log("[IGAWorks] notification icon " + smallIcon + " " + largeIcon + " " + color);
            }

            public static void setStackingNotificationOption(bool useStacking, bool useTitleForStacking, string contentTitle,
                string contentText, string bigContentTitle, string bigContentSummaryText)
            {
                Debug.Log("[IGAWorks] notification stacking " + useStacking);
            }

            public static void requestPopupResource()
            {
                sPopupResourceRequested = true;
                Debug.Log("[IGAWorks] popup resource requested");
            }

            public static void resume()
            {
                Debug.Log("[IGAWorks] LiveOps resumed");
            }

            public static void setNotificationOption(int priority, int visibility)
            {
                Debug.Log("[IGAWorks] notification option " + priority + " " + visibility);
            }

            public static void enableService(bool enable)
            {
                Debug.Log("[IGAWorks] LiveOps service " + (enable ? "on" : "off"));
            }

            public static void showPopUp(string spaceKey)
            {
                Debug.Log("[IGAWorks] popup " + spaceKey + " shown");
            }
        }

        public static class Adbrix
        {
            public enum Currency
            {
                KR_KRW
            }

            public static void firstTimeExperience(string name)
            {
                Debug.Log("[IGAWorks] Adbrix first time " + name);
            }

            public static void retention(string name)
            {
                Debug.Log("[IGAWorks] Adbrix retention " + name);
            }

            public static void purchase(string orderId, string productId, string productName, double price, int quantity,
                Currency currency, string category)
            {
                Debug.Log("[IGAWorks] Adbrix purchase " + orderId + " " + productId + " " + productName + " " + price + " " + currency
                    + " x" + quantity + " " + category);
            }
        }
    }

    public static class LiveOpsPluginIOS
    {
        public static void LiveOpsPopupShowPopups(string spaceKey)
        {
            Debug.Log("[IGAWorks] iOS popup " + spaceKey + " shown");
        }
    }

    public class IgawLiveOpsPopupUnityEventListener
    {
    }

    public class AJPLiveOpsPopupUnityEventListener : AndroidJavaProxy
    {
        /// <summary>
        /// The listener argument is dropped, so nothing is ever called on it; the plugin's proxy
        /// forwards popup events from Java to it.
        /// </summary>
        public AJPLiveOpsPopupUnityEventListener(IgawLiveOpsPopupUnityEventListener listener)
            : base("com.igaworks.liveops.pub.LiveOpsPopupEventListener")
        {
        }
    }
}

namespace IgaworksUnityAOS.MiniJSON { }
