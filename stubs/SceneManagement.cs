// Stand-in for the engine's scene loading (namespace UnityEngine.SceneManagement). A load happens at
// the end of a frame: the scene's objects go, and sceneLoaded lets the start build the new scene.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        internal static string activeScene = "";
        public static event Action<Scene> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = activeScene };

        public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;

        /// <summary>Reports progress over a few frames, then loads the scene and is done.</summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { sceneName = sceneName };
            Engine.loads.Add(operation);
            return operation;
        }

        internal static void Loaded(string sceneName)
        {
            activeScene = sceneName;
            sceneLoaded?.Invoke(new Scene { name = sceneName });
        }
    }
}
