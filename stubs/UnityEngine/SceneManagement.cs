// Part of the Unity engine stand-in (headless): UnityEngine.SceneManagement — LoadScene destroys the
// scene's objects (not DontDestroyOnLoad ones) at the end of the frame and asks the host
// (Engine.SceneBuilder) to build the named scene.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0 }

    public struct Scene
    {
        internal string m_Name;
        public string name { get { return m_Name; } }
    }

    public static class SceneManager
    {
        static string s_ActiveScene;

        public static Scene GetActiveScene() { return new Scene { m_Name = s_ActiveScene ?? "" }; }

        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }

        public static void LoadScene(string sceneName, LoadSceneMode mode) { Engine.pendingScene = sceneName; }

        /// <summary>End of frame: the old scene goes, the host builds the new one.</summary>
        internal static void DoLoad(string sceneName)
        {
            var roots = new List<GameObject>();
            foreach (var go in Engine.RootObjects) if (!go.dontDestroyOnLoad) roots.Add(go);
            foreach (var go in roots) Object.DestroyImmediate(go);
            s_ActiveScene = sceneName;
            if (Engine.SceneBuilder != null) Engine.SceneBuilder(sceneName);
            else Debug.LogWarning("No scene builder for scene '" + sceneName + "'");
            if (sceneLoaded != null) sceneLoaded(GetActiveScene(), LoadSceneMode.Single);
        }

        /// <summary>Names the scene the host builds directly (the first one), without a load.</summary>
        internal static void SetActiveName(string sceneName) { s_ActiveScene = sceneName; }

        public static event Action<Scene, LoadSceneMode> sceneLoaded;
    }
}
