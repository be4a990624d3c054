// Part of the Unity engine stand-in (headless): the host-facing frame loop, the object registry and
// the settings read from the environment. Engine is not a Unity API; the host and the tests drive it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 60f;

        /// <summary>Set by the host; SceneManager.LoadScene calls it at the end of the frame.</summary>
        public static Action<string> SceneBuilder;

        public static bool QuitRequested { get; internal set; }

        /// <summary>Settings from the environment, each read here only.</summary>
        public static class Settings
        {
            static bool read;
            static string dataDir, language;
            static bool online;

            /// <summary>GAME_DATA_DIR (default ./userdata), created when missing.</summary>
            public static string DataDir { get { Read(false); Directory.CreateDirectory(dataDir); return dataDir; } }
            /// <summary>GAME_LANGUAGE (default "en").</summary>
            public static string Language { get { Read(false); return language; } }
            /// <summary>GAME_ONLINE ("0" = offline, else online).</summary>
            public static bool Online { get { Read(false); return online; } }

            internal static void Read(bool again)
            {
                if (read && !again) return;
                read = true;
                string dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                dataDir = Path.GetFullPath(string.IsNullOrEmpty(dir) ? "userdata" : dir);
                string lang = Environment.GetEnvironmentVariable("GAME_LANGUAGE");
                language = string.IsNullOrEmpty(lang) ? "en" : lang;
                online = Environment.GetEnvironmentVariable("GAME_ONLINE") != "0";
            }
        }

        // ---- registry ----
        internal static readonly List<GameObject> gameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        internal static int nextInstanceId = 1;
        internal static bool registryDirty;

        // ---- frame state ----
        internal static double time;
        internal static double unscaledTime;
        internal static double fixedTime;
        internal static bool inFixedStep;
        internal static int frameCount;
        internal static readonly HashSet<KeyCode> keysThisFrame = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysNextFrame = new HashSet<KeyCode>();
        internal static string pendingScene;

        public static IEnumerable<GameObject> RootObjects
        {
            get
            {
                var list = new List<GameObject>();
                foreach (var go in gameObjects)
                    if (!go.destroyed && go.transform.parent == null) list.Add(go);
                return list;
            }
        }

        public static void KeyDown(KeyCode key) { keysNextFrame.Add(key); }

        /// <summary>Runs one frame.</summary>
        public static void Frame()
        {
            keysThisFrame.Clear();
            foreach (var k in keysNextFrame) keysThisFrame.Add(k);
            keysNextFrame.Clear();

            RunStarts();
            RunFixedSteps();
            foreach (var b in Snapshot())
                if (b.started && b.ShouldUpdate()) b.SendMessageSafe("Update");
            Animation.TickAll();
            ParticleSystem.TickAll();
            AudioSource.TickAll();
            Coroutines.ResumeFrame();
            Invokes.Run();
            RunStarts();
            foreach (var b in Snapshot())
                if (b.started && b.ShouldUpdate()) b.SendMessageSafe("LateUpdate");
            Coroutines.ResumeEndOfFrame();
            Object.ProcessDestroyQueue();
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                SceneManager.DoLoad(scene);
            }
            Compact();
            time += Time.deltaTime;
            // Unscaled time always grows by exactly 1/60 s a frame here, where Unity measures the
            // real time that has passed.
            unscaledTime += FrameTime;
            frameCount++;
            keysThisFrame.Clear();
        }

        /// <summary>Runs frames until that much unscaled time has passed (stops early on quit).</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds / FrameTime);
            if (frames < 1 && seconds > 0) frames = 1;
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        public static void Pause(bool paused)
        {
            foreach (var b in Snapshot())
                if (!b.destroyed && b.gameObject.activeInHierarchy)
                    b.SendMessageSafe("OnApplicationPause", paused);
        }

        public static void Quit()
        {
            foreach (var b in Snapshot())
                if (!b.destroyed) b.SendMessageSafe("OnApplicationQuit");
            PlayerPrefs.Save();
        }

        public static void Reset()
        {
            foreach (var go in gameObjects) go.MarkDestroyed();
            gameObjects.Clear();
            behaviours.Clear();
            Coroutines.Clear();
            Invokes.Clear();
            Object.ClearDestroyQueue();
            time = 0; unscaledTime = 0; fixedTime = 0; frameCount = 0;
            Time.ResetState();
            Screen.ResetState();
            RenderTexture.active = null;
            Random.InitState(Environment.TickCount);
            keysThisFrame.Clear(); keysNextFrame.Clear();
            pendingScene = null;
            SceneManager.SetActiveName(null);
            QuitRequested = false;
            Settings.Read(true);
            PlayerPrefs.Reload();
            AndroidJavaObject.ResetDevice();
            Social.Active = null;
        }

        internal static void RequestQuit() { QuitRequested = true; }

        // ---- helpers ----
        internal static List<MonoBehaviour> Snapshot() { return new List<MonoBehaviour>(behaviours); }

        static void RunStarts()
        {
            foreach (var b in Snapshot())
            {
                if (!b.started && b.ShouldUpdate())
                {
                    b.started = true;
                    b.SendMessageSafe("Start");
                }
            }
        }

        /// <summary>FixedUpdate as many times as the fixed clock (Time.fixedDeltaTime) needs to catch up.</summary>
        static void RunFixedSteps()
        {
            float step = Time.fixedDeltaTime;
            if (step <= 0f) return;
            while (fixedTime + step <= time + 1e-6)
            {
                fixedTime += step;
                inFixedStep = true;
                try
                {
                    foreach (var b in Snapshot())
                        if (b.started && b.ShouldUpdate()) b.SendMessageSafe("FixedUpdate");
                }
                finally { inFixedStep = false; }
            }
        }

        static void Compact()
        {
            if (!registryDirty) return;
            registryDirty = false;
            gameObjects.RemoveAll(g => g.destroyed);
            behaviours.RemoveAll(b => b.destroyed);
        }

        internal static void LogException(Exception e)
        {
            if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
            Debug.LogException(e);
        }
    }
}
