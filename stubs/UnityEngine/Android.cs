// Part of the Unity engine stand-in (headless): AndroidJavaClass/Object/Proxy and AndroidJNI, and
// behind them the Android activity stand-in (a device, not rebuilt). The activity answers the calls
// Native_Brige makes: language and online state from the settings, a device uuid kept in
// GAME_DATA_DIR, version code/name, quit/finish/move-to-back ending the loop; every other call is
// logged with its arguments and returns the default value.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// No Java VM is involved here, unlike Unity on a device. Class names are never looked up,
    /// static and instance members share one path, and an object only remembers its class name and
    /// constructor arguments.
    /// </summary>
    public static class AndroidJNI
    {
        /// <summary>
        /// Always returns 0, JNI's success code, without attaching the thread to anything.
        /// </summary>
        public static int AttachCurrentThread() { return 0; }
    }

    public class AndroidJavaObject : IDisposable
    {
        internal const string UnityPlayer = "com.unity3d.player.UnityPlayer";
        internal const string Activity = "com.unity3d.player.UnityPlayerActivity";
        internal const string PackageManager = "android.content.pm.PackageManager";
        internal const string PackageInfo = "android.content.pm.PackageInfo";

        internal readonly string m_ClassName;
        internal readonly object[] m_ConstructorArgs;

        public AndroidJavaObject(string className, params object[] args)
        {
            m_ClassName = className;
            m_ConstructorArgs = args ?? new object[0];
            if (className != UnityPlayer && className != Activity && className != PackageManager && className != PackageInfo)
                Device.Log("new " + className, m_ConstructorArgs);
        }

        internal AndroidJavaObject(string className, bool silent)
        {
            m_ClassName = className;
            m_ConstructorArgs = new object[0];
        }

        /// <summary>
        /// Does nothing here. Unity releases the object's Java reference on Dispose.
        /// </summary>
        public void Dispose() { }

        public void Call(string methodName, params object[] args) { Device.Call(this, methodName, args, typeof(void)); }

        public ReturnType Call<ReturnType>(string methodName, params object[] args)
        {
            return Device.Convert<ReturnType>(Device.Call(this, methodName, args, typeof(ReturnType)));
        }

        /// <summary>
        /// CallStatic and GetStatic take the same path as Call and Get, so an object's static and
        /// instance members answer alike. Unity reaches the Java class's static members instead.
        /// </summary>
        public void CallStatic(string methodName, params object[] args) { Device.Call(this, methodName, args, typeof(void)); }

        public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
        {
            return Device.Convert<ReturnType>(Device.Call(this, methodName, args, typeof(ReturnType)));
        }

        public FieldType Get<FieldType>(string fieldName) { return Device.Convert<FieldType>(Device.Get(this, fieldName)); }

        public FieldType GetStatic<FieldType>(string fieldName) { return Device.Convert<FieldType>(Device.Get(this, fieldName)); }

        internal static void ResetDevice() { Device.Reset(); }

        /// <summary>The Android activity and the few system objects it hands out.</summary>
        static class Device
        {
            static AndroidJavaObject s_Activity;
            static string s_Uuid;

            internal static void Reset()
            {
                s_Activity = null;
                s_Uuid = null;
            }

            internal static void Log(string what, object[] args)
            {
                var parts = new List<string>();
                foreach (var a in args ?? new object[0]) parts.Add(Describe(a));
                Debug.Log("[Android] " + what + "(" + string.Join(", ", parts) + ")");
            }

            static string Describe(object a)
            {
                if (a == null) return "null";
                if (a is string s) return "\"" + s + "\"";
                if (a is byte[] b) return "byte[" + b.Length + "]";
                if (a is AndroidJavaObject o) return o.m_ClassName;
                if (a is AndroidJavaProxy p) return "proxy " + (p.javaInterface != null ? p.javaInterface.m_ClassName : "?");
                return System.Convert.ToString(a, System.Globalization.CultureInfo.InvariantCulture);
            }

            static AndroidJavaObject CurrentActivity
            {
                get { return s_Activity ?? (s_Activity = new AndroidJavaObject(Activity, true)); }
            }

            static string DeviceUuid
            {
                get
                {
                    if (s_Uuid != null) return s_Uuid;
                    string path = Path.Combine(Engine.Settings.DataDir, "device_uuid.txt");
                    if (File.Exists(path)) s_Uuid = File.ReadAllText(path).Trim();
                    if (string.IsNullOrEmpty(s_Uuid))
                    {
                        s_Uuid = Guid.NewGuid().ToString();
                        File.WriteAllText(path, s_Uuid);
                    }
                    return s_Uuid;
                }
            }

            internal static object Get(AndroidJavaObject obj, string field)
            {
                if (obj.m_ClassName == UnityPlayer && field == "currentActivity") return CurrentActivity;
                // Always 1 here, whatever the build. On a device, PackageInfo holds the installed
                // app's version code.
                if (obj.m_ClassName == PackageInfo && field == "versionCode") return 1;
                if (obj.m_ClassName == PackageInfo && field == "versionName") return Application.version;
                Log(obj.m_ClassName + "." + field, new object[0]);
                return null;
            }

            internal static object Call(AndroidJavaObject obj, string method, object[] args, Type returnType)
            {
                if (obj.m_ClassName == Activity)
                {
                    switch (method)
                    {
                        case "isOnline": return Engine.Settings.Online;
                        case "GetLanguage": return Engine.Settings.Language;
                        case "getDeviceUuid": return DeviceUuid;
                        case "getPackageName": return Application.identifier;
                        case "getPackageManager": return new AndroidJavaObject(PackageManager, true);
                        case "Application_MoveTaskToBack":
                        case "Application_Finish":
                        case "Application_KillProcess":
                        case "moveTaskToBack":
                        case "finish":
                            Log(obj.m_ClassName + "." + method, args);
                            Engine.RequestQuit();
                            return null;
                    }
                }
                if (obj.m_ClassName == PackageManager && method == "getPackageInfo") return new AndroidJavaObject(PackageInfo, true);
                Log(obj.m_ClassName + "." + method, args);
                return null;
            }

            internal static T Convert<T>(object value)
            {
                if (value == null) return default(T);
                if (value is T t) return t;
                return (T)System.Convert.ChangeType(value, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
            }
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        /// <summary>
        /// Any class name is accepted here and nothing is logged. Unity throws when the Java class
        /// cannot be found.
        /// </summary>
        public AndroidJavaClass(string className) : base(className, true) { }
    }

    /// <summary>A C# object standing for a Java interface; the device here never calls back into it.</summary>
    public class AndroidJavaProxy
    {
        public readonly AndroidJavaClass javaInterface;

        public AndroidJavaProxy(string javaInterface) : this(new AndroidJavaClass(javaInterface)) { }

        public AndroidJavaProxy(AndroidJavaClass javaInterface) { this.javaInterface = javaInterface; }
    }
}
