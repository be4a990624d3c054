/*
 * Keeps one AppsFlyerManager reachable through Instance and passes configuration to the AppsFlyer
 * SDK. With no instance set, Instance adopts a single existing component, or destroys every
 * duplicate and builds a new GameObject kept across scene loads; Awake lets the first component to
 * wake claim the slot.
 */
using UnityEngine;

public class AppsFlyerManager : MonoBehaviour
{

    private static AppsFlyerManager instance;

    private AppsFlyerManager() {}

    public static AppsFlyerManager Instance
    {
        get 
        {
            if (instance == null)
            {
                AppsFlyerManager[] managers = FindObjectsOfType<AppsFlyerManager>();
                if (managers.Length != 0)
                {
                    if (managers.Length == 1)
                    {
                        instance = managers[0];
                        // The adopted object is renamed to the class name, matching objects that
                        // Instance creates.
                        instance.gameObject.name = typeof(AppsFlyerManager).Name;
                        return instance;
                    }
                    // With duplicates, every found object is destroyed and control falls through
                    // to create a fresh container.
                    Debug.LogError("Multiple Manager Found. Destory All.");
                    foreach (AppsFlyerManager mng in managers)
                    {
                        Destroy(mng.gameObject);
                    }
                }

                GameObject container = new GameObject(typeof(AppsFlyerManager).Name);
                instance = container.AddComponent<AppsFlyerManager>();
                DontDestroyOnLoad(container);
            }
            return instance;
        }
    }

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    public void Initialize()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID("YOUR_APP_ID");
        // Runs after the key and app ID setters; the dev key is passed again here, with the
        // callback object name.
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
    }
}
