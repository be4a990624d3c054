/*
 * Builds a plain-text ACTION_SEND intent carrying the subject and body, wraps it in a system
 * chooser titled with the subject, and starts that chooser from Unity's current activity through
 * JNI.
 */
using UnityEngine;

/// <summary>
/// Shares text through Android's share sheet (an ACTION_SEND intent started from the activity).
/// </summary>
public class GeneralShare
{
    public void shareText(string subject, string body)
    {
        // JNI calls need the calling thread attached to the Java VM, so this runs before any Java
        // object is created.
        AndroidJNI.AttachCurrentThread();
        AndroidJavaObject intent = new AndroidJavaObject("android.content.Intent");
        intent.Call<AndroidJavaObject>("setAction", "android.intent.action.SEND");
        intent.Call<AndroidJavaObject>("setType", "text/plain");
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.SUBJECT", subject);
        intent.Call<AndroidJavaObject>("putExtra", "android.intent.extra.TEXT", body);

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject chooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intent, subject);

        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("startActivity", chooser);
    }
}
