// Stand-in for the AppsFlyer Unity SDK (legacy static AppsFlyer class, plugin 4.x API): the calls are logged.
using UnityEngine;

public class AppsFlyer
{
    public static void setAppsFlyerKey(string key)
    {
        Debug.Log("[AppsFlyer] dev key " + key);
    }

    public static void setAppID(string appID)
    {
        Debug.Log("[AppsFlyer] app id " + appID);
    }

    public static void init(string devKey, string callbackObject)
    {
        Debug.Log("[AppsFlyer] tracking started, callbacks to " + callbackObject);
    }
}
