// Stand-in for the Unity engine's scenes (UnityEngine.SceneManagement): a scene is what the host registered for its name.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal readonly int handle;
        internal Scene(int handle) { this.handle = handle; }
        internal Scenes.Info Info { get { return Scenes.Get(handle); } }
        public string name { get { return Info?.name; } }
        public int buildIndex { get { return Info != null ? Info.buildIndex : -1; } }
        /// <summary>
        /// A fixed path built from the name, not the scene's real asset path as in Unity.
        /// </summary>
        public string path { get { return Info != null ? "Assets/Scenes/" + Info.name + ".unity" : null; } }
        /// <summary>
        /// Same test as IsValid, so any scene this stub knows counts as loaded, whereas Unity can
        /// report a valid scene that is not loaded.
        /// </summary>
        public bool isLoaded { get { return Info != null; } }
        public bool IsValid() { return Info != null; }
        public int rootCount { get { return GetRootGameObjects().Length; } }
        public GameObject[] GetRootGameObjects()
        {
            int h = handle;
            return Player.LiveObjects().Where(g => g.transform.parent == null && g.sceneHandle == h).ToArray();
        }
        public static bool operator ==(Scene a, Scene b) { return a.handle == b.handle; }
        public static bool operator !=(Scene a, Scene b) { return a.handle != b.handle; }
        public override bool Equals(object o) { return o is Scene && ((Scene)o).handle == handle; }
        public override int GetHashCode() { return handle; }
    }

    public static class SceneManager
    {
        public static int sceneCount { get { return Scenes.loaded.Count; } }
        public static int sceneCountInBuildSettings { get { return Scenes.registered.Count; } }
        public static Scene GetActiveScene() { return new Scene(Scenes.activeHandle); }
        public static bool SetActiveScene(Scene scene) { if (!scene.IsValid()) return false; Scenes.activeHandle = scene.handle; return true; }
        public static Scene GetSceneAt(int index) { return new Scene(Scenes.loaded[index].handle); }
        public static Scene GetSceneByName(string name) { var i = Scenes.loaded.FirstOrDefault(s => s.name == name); return new Scene(i != null ? i.handle : 0); }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { Scenes.Request(sceneName, mode); }
        public static void LoadScene(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { Scenes.Request(Scenes.NameOf(sceneBuildIndex), mode); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) { return Scenes.Request(sceneName, mode); }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex, LoadSceneMode mode = LoadSceneMode.Single) { return Scenes.Request(Scenes.NameOf(sceneBuildIndex), mode); }
        /// <summary>
        /// The scene is unloaded before this returns, and the operation is already finished,
        /// whereas Unity unloads over later frames.
        /// </summary>
        public static AsyncOperation UnloadSceneAsync(string sceneName) { var op = new AsyncOperation(); Scenes.Unload(sceneName); op.Finish(); return op; }
        public static event Action<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseLoaded(Scene s, LoadSceneMode m) { sceneLoaded?.Invoke(s, m); }
    }
}

namespace UnityEngine
{
    using UnityEngine.SceneManagement;

    internal static class Scenes
    {
        internal class Info { public int handle, buildIndex; public string name; }
        class LoadRequest { public string name; public LoadSceneMode mode; public AsyncOperation op; }

        internal const int DontDestroyOnLoadHandle = -1;
        internal static readonly Dictionary<string, KeyValuePair<int, Action>> registered = new Dictionary<string, KeyValuePair<int, Action>>();
        internal static readonly List<Info> loaded = new List<Info>();
        static readonly List<LoadRequest> pending = new List<LoadRequest>();
        static readonly Info dontDestroy = new Info { handle = DontDestroyOnLoadHandle, buildIndex = -1, name = "DontDestroyOnLoad" };
        internal static int activeHandle;
        static int buildHandle, nextHandle;

        static Scenes() { Reset(); }

        internal static int NewObjectHandle { get { return buildHandle != 0 ? buildHandle : activeHandle; } }
        internal static Info Get(int handle) { return handle == DontDestroyOnLoadHandle ? dontDestroy : loaded.FirstOrDefault(s => s.handle == handle); }

        internal static void Register(string name, int buildIndex, Action build) { registered[name] = new KeyValuePair<int, Action>(buildIndex, build); }

        internal static string NameOf(int buildIndex)
        {
            foreach (var pair in registered) if (pair.Value.Key == buildIndex) return pair.Key;
            Debug.LogError("Scene with build index " + buildIndex + " couldn't be loaded because it has not been added to the build settings.");
            return null;
        }

        internal static void Reset()
        {
            registered.Clear(); loaded.Clear(); pending.Clear();
            buildHandle = 0;
            var untitled = new Info { handle = ++nextHandle, buildIndex = -1, name = "" };
            loaded.Add(untitled);
            activeHandle = untitled.handle;
        }

        internal static AsyncOperation Request(string name, LoadSceneMode mode)
        {
            var op = new AsyncOperation();
            if (name != null) pending.Add(new LoadRequest { name = name, mode = mode, op = op });
            return op;
        }

        internal static void ProcessPending()
        {
            while (pending.Count > 0 && pending[0].op.allowSceneActivation)
            {
                var r = pending[0];
                pending.RemoveAt(0);
                Load(r.name, r.mode);
                r.op.Finish();
            }
            foreach (var r in pending) r.op.progress = 0.9f;
        }

        static void Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
            {
                foreach (var go in Player.LiveObjects())
                    if (go.transform.parent == null && go.sceneHandle != DontDestroyOnLoadHandle && Object.IsAlive(go)) Player.DestroyNow(go);
                loaded.Clear();
            }
            var info = new Info { handle = ++nextHandle, name = name, buildIndex = -1 };
            KeyValuePair<int, Action> entry;
            // Unity refuses to load a name that is not in the build settings and logs an error.
            // Here an unknown name still loads: it becomes an empty scene with build index -1.
            bool known = registered.TryGetValue(name, out entry);
            if (known) info.buildIndex = entry.Key;
            loaded.Add(info);
            if (mode == LoadSceneMode.Single) activeHandle = info.handle;
            Player.BeginBuild();
            int saved = buildHandle;
            buildHandle = info.handle;
            try { if (known && entry.Value != null) entry.Value(); }
            catch (Exception e) { Debug.LogException(e); }
            finally { buildHandle = saved; Player.EndBuild(); }
            SceneManager.RaiseLoaded(new Scene(info.handle), mode);
        }

        internal static void Unload(string name)
        {
            var info = loaded.FirstOrDefault(s => s.name == name);
            if (info == null) return;
            foreach (var go in new Scene(info.handle).GetRootGameObjects()) Player.DestroyNow(go);
            loaded.Remove(info);
            if (activeHandle == info.handle && loaded.Count > 0) activeHandle = loaded[0].handle;
        }
    }
}
