// Part of the Unity engine stand-in (headless): Application, Screen, QualitySettings, Input, KeyCode,
// RuntimePlatform.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXPlayer = 1, IPhonePlayer = 8, Android = 11
    }

    public static class Application
    {
        public static string persistentDataPath { get { return Engine.Settings.DataDir; } }
        /// <summary>
        /// Always Android, whereas Unity reports the platform the player really runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        /// <summary>True in the Unity editor, where the stage-editor scene is run (set by the start).</summary>
        public static bool isEditor { get; internal set; }
        public static string version { get { return "1.0"; } }
        public static string identifier { get { return "com.unity3d.player"; } }
        public static int targetFrameRate { get; set; } = -1;

        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("Application.OpenURL: " + url); }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            Engine.RequestQuit();
        }
    }

    public static class Screen
    {
        static int s_Width = 720, s_Height = 1280;
        public static int width { get { return s_Width; } }
        public static int height { get { return s_Height; } }
        public static float dpi { get { return 320f; } }
        public static bool fullScreen { get; set; } = true;

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            s_Width = width;
            s_Height = height;
            fullScreen = fullscreen;
        }

        internal static void ResetState() { s_Width = 720; s_Height = 1280; fullScreen = true; }
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public static class Input
    {
        /// <summary>
        /// True only for the one frame after Engine.KeyDown queued the key; in Unity GetKey stays
        /// true for as long as the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) { return Engine.keysThisFrame.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return Engine.keysThisFrame.Contains(key); }
    }

    public enum KeyCode
    {
        Escape = 27, LeftControl = 306
    }
}
