// Stand-in for the Unity engine: UnityEngine.SceneManagement (Scene, SceneManager, LoadSceneMode; only what the game calls).
// Scenes are not written: a scene is a name. Loading one adds it (Additive) or replaces the loaded ones
// (Single); unloading a scene, or replacing it, destroys the root objects created while it was the active scene.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public struct Scene
    {
        internal int handle;

        public string name { get; internal set; }

        public int buildIndex { get; internal set; }

        internal bool isLoaded
        {
            get
            {
                int h = handle;
                return h != 0 && SceneManager.loaded.Any(s => s.handle == h);
            }
        }
    }

    public static class SceneManager
    {
        // The scene the player starts in.
        private const string FirstSceneName = "Main";

        private static readonly List<string> buildIndices = new List<string>();
        private static int nextHandle = 1;
        internal static readonly List<Scene> loaded = new List<Scene> { NewScene(FirstSceneName) };
        private static Scene active = loaded[0];

        public static int sceneCount => loaded.Count;

        public static Scene GetActiveScene() => active;

        public static Scene GetSceneAt(int index) => loaded[index];

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded)
                return false;
            active = scene;
            return true;
        }

        /// <summary>
        /// The scene is loaded at once, while Unity finishes a LoadScene in the next frame, so the
        /// old scene's objects still exist until then.
        /// </summary>
        public static void LoadScene(string sceneName) => Load(sceneName, LoadSceneMode.Single);

        public static void LoadScene(string sceneName, LoadSceneMode mode) => Load(sceneName, mode);

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) => new AsyncOperation(() => Load(sceneName, mode));

        public static AsyncOperation UnloadSceneAsync(int sceneBuildIndex)
        {
            var scene = loaded.FirstOrDefault(s => s.buildIndex == sceneBuildIndex);
            if (!scene.isLoaded || loaded.Count == 1)
                return null;
            return new AsyncOperation(() => Unload(scene));
        }

        private static Scene NewScene(string name)
        {
            // Build indices follow the order in which names are first loaded, starting at 0 with
            // Main, while Unity takes them from the build settings and does not load a name that
            // is not listed there.
            int index = buildIndices.IndexOf(name);
            if (index < 0)
            {
                buildIndices.Add(name);
                index = buildIndices.Count - 1;
            }
            return new Scene { name = name, buildIndex = index, handle = nextHandle++ };
        }

        private static void Load(string sceneName, LoadSceneMode mode)
        {
            var scene = NewScene(sceneName);
            if (mode == LoadSceneMode.Single)
            {
                foreach (var old in loaded.ToList())
                    Unload(old);
                loaded.Add(scene);
                SetActiveScene(scene);
            }
            else
                loaded.Add(scene);
        }

        private static void Unload(Scene scene)
        {
            foreach (var go in GameObject.All())
                if (go.scene.handle == scene.handle && go.transform.parent == null)
                    Object.Destroy(go);
            loaded.RemoveAll(s => s.handle == scene.handle);
            if (active.handle == scene.handle && loaded.Count > 0)
                SetActiveScene(loaded[0]);
        }
    }
}
