// Stand-in for the Unity engine: SceneManager. Loading a scene destroys what is not kept with
// DontDestroyOnLoad, then builds the named scene through the hook that the host registers.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active;
        static string pending;

        /// <summary>The scene names in build order, as the host registers them.</summary>
        public static string[] BuildOrder = new string[0];

        /// <summary>Builds a scene's objects; registered by the host, which holds the scenes.</summary>
        public static Action<string> SceneBuilder;

        public static Scene GetActiveScene() { return active; }

        public static void LoadScene(string sceneName) { pending = sceneName; }
        public static void LoadScene(int sceneBuildIndex) { pending = BuildOrder[sceneBuildIndex]; }

        /// <summary>Loads a scene now, as the player does for its first scene.</summary>
        public static void LoadNow(string sceneName)
        {
            pending = null;
            Engine.UnloadScene();
            active = new Scene { name = sceneName, buildIndex = Array.IndexOf(BuildOrder, sceneName) };
            Debug.Log("Scene: " + sceneName);
            SceneBuilder?.Invoke(sceneName);
        }

        internal static void LoadPending()
        {
            if (pending != null) LoadNow(pending);
        }

        internal static void Reset()
        {
            pending = null;
            active = default(Scene);
        }
    }
}
