// Stand-in for UnityEngine.SceneManagement (Unity engine): the scenes are not here, so loading one completes at
// once with no content of its own; a single load destroys what the scene before held, as Unity does.
namespace UnityEngine.SceneManagement
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public struct Scene
    {
        internal int _handle;
        internal string _name;

        public string name
        {
            get { return _name; }
        }

        public bool isLoaded
        {
            get
            {
                int handle = _handle;
                return SceneManager.Loaded.Any(s => s._handle == handle);
            }
        }

    }

    public enum LoadSceneMode
    {
        Single,
        Additive
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> Loaded = new List<Scene> { new Scene { _handle = 0, _name = "Boot" } };
        private static int _nextHandle = 1;
        private static int _active;

        internal static int ActiveSceneHandle
        {
            get { return _active; }
        }

        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene()
        {
            return Loaded.First(s => s._handle == _active);
        }

        public static Scene GetSceneByName(string name)
        {
            return Loaded.FirstOrDefault(s => s._name == name);
        }

        public static void LoadScene(string sceneName)
        {
            LoadScene(sceneName, LoadSceneMode.Single);
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            var scene = new Scene { _handle = _nextHandle++, _name = sceneName };
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in GameObject.All.Where(g => g.transform.parent == null && !g._dontDestroyOnLoad).ToList())
                {
                    EngineLoop.DestroyNow(go);
                }
                Loaded.Clear();
            }
            Loaded.Add(scene);
            if (mode == LoadSceneMode.Single) _active = scene._handle;
            foreach (var go in GameObject.All.ToList())
            {
                foreach (var c in go._components.OfType<MonoBehaviour>().ToList())
                {
                    // The scene's handle is passed here, where Unity passes the scene's build
                    // index.
                    if (c.isActiveAndEnabled) Messages.Invoke(c, "OnLevelWasLoaded", scene._handle);
                }
            }
            var handler = sceneLoaded;
            if (handler != null) handler(scene, mode);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return LoadSceneAsync(sceneName, LoadSceneMode.Single);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode)
        {
            LoadScene(sceneName, mode);
            return new AsyncOperation(true);
        }

        internal static void Reset()
        {
            Loaded.Clear();
            Loaded.Add(new Scene { _handle = 0, _name = "Boot" });
            _active = 0;
            _nextHandle = 1;
        }
    }
}
