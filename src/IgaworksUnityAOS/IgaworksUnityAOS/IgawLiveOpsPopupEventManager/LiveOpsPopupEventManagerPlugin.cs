/*
 * Wraps an Android plugin object: the constructor reads the current activity from the Unity player
 * class and builds the Java popup event manager with it, passing the Unity listener inside an
 * AJPLiveOpsPopupUnityEventListener.
 */
using UnityEngine;
namespace IgaworksUnityAOS.IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
    internal class LiveOpsPopupEventManagerPlugin
    {
        AndroidJavaObject popupEventMgrAndroidObject;
        public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
        {
            AndroidJavaClass player = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", activity, new AJPLiveOpsPopupUnityEventListener(listener));
        }
    }
}
