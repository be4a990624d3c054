/*
 * Bridges to the Android side. The static helpers fetch the current activity from UnityPlayer and
 * call its methods by name for connectivity, locale, device id, quitting, sharing, saving images
 * and package version. The instance methods receive callbacks and either forward them to other
 * managers or only log them. Each Java call runs synchronously and returns its result directly.
 */
using System;
using UnityEngine;

public class Native_Brige : MonoBehaviour
{
    public static bool isOnline()
    {
        // Attaching the calling thread to the Java VM lets these JNI calls run from any thread;
        // the same activity lookup repeats in the helpers below.
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<bool>("isOnline");
    }

    public void onResume(string text)
    {
        Debug.Log("onResume : ");

        // Forwards the resume notice to the popup manager's static instance, which does the pause
        // check.
        Popup_Manager.INSTANCE.OnResumePauseChk();
    }

    public static string GetLanguage()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("GetLanguage");
    }

    public static string GetCountry_ISO_3166_1()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("GetCountry_ISO_3166_1_alpha_3");
    }

    /// <summary>
    /// Only stores the id; GetUUID reads this key back before asking the device.
    /// </summary>
    public static void SetUUID(string uuid)
    {
        SecurityPlayerPrefs.SetString("uuid", uuid);
    }

    public static string GetUUID()
    {
        string uuid = string.Empty;
        uuid = SecurityPlayerPrefs.GetString("uuid", "null");

        // The literal text "null" is the default, so a missing key and a stored "null" both lead
        // to the native lookup.
        if (uuid.Equals("null"))
        {
            AndroidJNI.AttachCurrentThread();
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The fetched id is returned but not written back; only SetUUID stores one.
            uuid = jo.Call<string>("getDeviceUuid");
        }
        return uuid;
    }

    public static void Application_Quit()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The three calls run in this order, and each runs only if the previous one returned
        // without throwing.
        jo.Call("Application_MoveTaskToBack");
        jo.Call("Application_Finish");
        jo.Call("Application_KillProcess");
    }

    // 더보기 팝업 부르기
    public static void CallMoreGame()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("pgp_CallMoreGame");
    }

    // 더보기팝업에서 취소버튼을 눌러 게임으로 돌아옴
    public void CancelMoreGame()
    {
        // Forwards the cancel to the world map UI's static instance.
        WorldMapUI.instance.CancelMoreGame();
    }

    /// <summary>
    /// This callback and the next two ignore their argument and only log a fixed marker.
    /// </summary>
    public void GamePlaychk(string str)
    {
        Debug.Log("GamePlaychk:::::::::::::::::::::");
    }

    public void AlarmSetting(string str)
    {
        Debug.Log("AlarmSetting:::::::::::::::::::::");
    }

    public void releaseAlarm(string str)
    {
        Debug.Log("releaseAlarm:::::::::::::::::::::");
    }

    /// <summary>
    /// The prefix marks text that comes from the native side in the Unity log.
    /// </summary>
    public void PluginLog(string text)
    {
        Debug.Log("Plugin : " + text);
    }

    public static void SaveImageFile(byte[] data)
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The C# byte array is passed to the Java method as a Java byte array.
        jo.Call("Save_Image", data);
    }

    public static void ShareFuntion()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("Share_Function");
    }

    public static string GetPhoneNumber()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        return jo.Call<string>("GetPhoneNumber");
    }

    // 버전 숫자
    public static int GetVersionCode()
    {
        // The version comes from the package manager's record for this app's own package name.
        AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        string packageName = activity.Call<string>("getPackageName");
        // Flags 0 request no extra package details; versionCode is read as a field, not through a
        // getter.
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
        return packageInfo.Get<int>("versionCode");
    }

    // 버전 글자
    public static string GetVersionName()
    {
        AndroidJavaClass activityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = activityClass.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        string packageName = activity.Call<string>("getPackageName");
        AndroidJavaObject packageInfo = packageManager.Call<AndroidJavaObject>("getPackageInfo", packageName, 0);
        return packageInfo.Get<string>("versionName");
    }

    public static bool CheckLootingPhone()
    {
        bool checking = false;
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // Returns whatever the native execCmd reports; nothing is checked on the C# side.
        checking = jo.Call<bool>("execCmd");
        return checking;
    }

    public static void Firebase_FCM()
    {
        AndroidJNI.AttachCurrentThread();
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // CallStatic invokes a static method on the activity's class, unlike the instance calls
        // elsewhere in this class.
        jo.CallStatic("FirebaseMessing");
    }
}
