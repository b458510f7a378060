// Stand-in for the Unity player loop: what the engine does each frame, driven by the host or a test (no renderer, no physics).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>The part of the Unity player that runs the game: objects, life cycle, frames, scenes to load.</summary>
    public static class Player
    {
        public const float DefaultDeltaTime = 1f / 30f;
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<MonoBehaviour> pendingAwake = new List<MonoBehaviour>();
        static readonly List<KeyValuePair<Object, float>> destroyQueue = new List<KeyValuePair<Object, float>>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static int buildDepth, assetDepth;
        static float fixedAccumulator;

        class Invocation { public MonoBehaviour target; public string method; public float at, rate; }

        /// <summary>True once the game called Application.Quit.</summary>
        public static bool QuitRequested { get; internal set; }

        /// <summary>Registers what a scene holds: build creates its root objects when the scene loads.</summary>
        public static void RegisterScene(string name, int buildIndex, Action build) { Scenes.Register(name, buildIndex, build); }

        /// <summary>Destroys every object (OnDisable, OnDestroy), forgets scenes, resources, invokes and coroutines, and starts over with the PlayerPrefs kept under dataPath.</summary>
        public static void Reset(string dataPath = null)
        {
            foreach (var go in LiveObjects()) if (Object.IsAlive(go) && go.transform.parent == null) DestroyNow(go);
            foreach (var go in objects) MarkDestroyed(go);
            objects.Clear(); behaviours.Clear(); pendingAwake.Clear(); destroyQueue.Clear(); invokes.Clear();
            buildDepth = assetDepth = 0; fixedAccumulator = 0; QuitRequested = false;
            Coroutines.Clear();
            Scenes.Reset();
            Resources.Reset();
            Time.Reset();
            if (dataPath != null) Application.dataFolder = dataPath;
            PlayerPrefs.Reload();
        }

        /// <summary>Runs one frame of dt seconds (scaled by Time.timeScale for the game).</summary>
        public static void Step(float dt = DefaultDeltaTime)
        {
            Time.BeginFrame(dt);
            Scenes.ProcessPending();
            ForEach(mb => mb.awoken && !mb.started && mb.isActiveAndEnabled, mb => { mb.started = true; Messages.Call(mb, "Start"); });
            fixedAccumulator += Time.deltaTime;
            Time.inFixedStep = true;
            while (fixedAccumulator >= Time.fixedDeltaTime && Time.fixedDeltaTime > 0)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                ForEach(mb => mb.started && mb.isActiveAndEnabled, mb => Messages.Call(mb, "FixedUpdate"));
                Coroutines.Resume(Coroutines.Phase.Fixed);
            }
            Time.inFixedStep = false;
            ForEach(mb => mb.started && mb.isActiveAndEnabled, mb => Messages.Call(mb, "Update"));
            RunInvokes();
            Coroutines.Resume(Coroutines.Phase.Update);
            ForEach(mb => mb.started && mb.isActiveAndEnabled, mb => Messages.Call(mb, "LateUpdate"));
            Coroutines.Resume(Coroutines.Phase.EndOfFrame);
            ProcessDestroyQueue();
            Scenes.ProcessPending();
            // Written every frame that changed a value; Unity by default writes them on quit or on
            // Save.
            PlayerPrefs.Flush();
        }

        /// <summary>Runs frames until seconds of unscaled time have passed.</summary>
        public static void Run(float seconds, float dt = DefaultDeltaTime)
        {
            for (float t = 0; t < seconds - 1e-5f; t += dt) Step(dt);
        }

        /// <summary>Sends OnApplicationQuit and saves the PlayerPrefs, as the player does when it closes.</summary>
        public static void Quit()
        {
            ForEach(mb => true, mb => Messages.Call(mb, "OnApplicationQuit"));
            PlayerPrefs.Save();
        }

        /// <summary>Builds an asset (a prefab): the objects made by build belong to no scene and get no life cycle until instantiated.</summary>
        public static T BuildAsset<T>(Func<T> build)
        {
            assetDepth++;
            try { return build(); }
            finally { assetDepth--; }
        }

        static void ForEach(Func<MonoBehaviour, bool> when, Action<MonoBehaviour> act)
        {
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.go != null && !mb.go.destroyed && when(mb)) act(mb);
        }

        internal static void Register(GameObject go)
        {
            if (assetDepth > 0) { go.isAsset = true; return; }
            go.sceneHandle = Scenes.NewObjectHandle;
            objects.Add(go);
        }

        internal static void MakeAsset(GameObject go)
        {
            foreach (var g in go.SelfAndDescendants(true).ToList())
            {
                objects.Remove(g);
                foreach (var mb in g.components.OfType<MonoBehaviour>()) { behaviours.Remove(mb); ForgetBehaviour(mb); }
            }
            go.isAsset = true;
        }

        internal static IEnumerable<GameObject> LiveObjects() { return objects.Where(g => !g.destroyed && !g.IsAsset).ToArray(); }

        internal static IEnumerable<Object> FindObjects(Type type, bool includeInactive)
        {
            foreach (var go in LiveObjects())
            {
                if (!includeInactive && !go.activeInHierarchy) continue;
                if (type.IsInstanceOfType(go)) yield return go;
                foreach (var c in go.components.ToArray()) if (!c.destroyed && type.IsInstanceOfType(c)) yield return c;
            }
        }

        internal static void BeginBuild() { buildDepth++; }
        internal static void EndBuild()
        {
            if (--buildDepth > 0) return;
            var list = pendingAwake.ToArray();
            pendingAwake.Clear();
            foreach (var mb in list) if (!mb.destroyed && !mb.awoken && mb.go.activeInHierarchy) Activate(mb);
        }

        internal static void ComponentAdded(Component c)
        {
            var mb = c as MonoBehaviour;
            if (mb == null || c.go.IsAsset) return;
            behaviours.Add(mb);
            if (buildDepth > 0) pendingAwake.Add(mb);
            else if (c.go.activeInHierarchy) Activate(mb);
        }

        static void Activate(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Messages.Call(mb, "Awake"); }
            if (!mb.destroyed && mb.enabled && !mb.onEnableCalled && mb.go.activeInHierarchy) { mb.onEnableCalled = true; Messages.Call(mb, "OnEnable"); }
        }

        static void Deactivate(MonoBehaviour mb)
        {
            Coroutines.StopAll(mb);
            if (mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Call(mb, "OnDisable"); }
        }

        internal static List<KeyValuePair<GameObject, bool>> ActiveStates(GameObject go)
        {
            return go.SelfAndDescendants(true).Select(g => new KeyValuePair<GameObject, bool>(g, g.activeInHierarchy)).ToList();
        }

        internal static void ApplyActivation(List<KeyValuePair<GameObject, bool>> before)
        {
            if (buildDepth > 0) return;
            foreach (var pair in before)
            {
                GameObject g = pair.Key;
                if (g.destroyed || g.activeInHierarchy == pair.Value) continue;
                foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    if (mb.destroyed) continue;
                    if (g.activeInHierarchy) Activate(mb); else Deactivate(mb);
                }
            }
        }

        internal static void EnabledChanged(Behaviour b)
        {
            var mb = b as MonoBehaviour;
            if (mb == null || !mb.awoken || mb.go == null || !mb.go.activeInHierarchy) return;
            if (mb.enabled && !mb.onEnableCalled) { mb.onEnableCalled = true; Messages.Call(mb, "OnEnable"); }
            else if (!mb.enabled && mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Call(mb, "OnDisable"); }
        }

        internal static void QueueDestroy(Object obj, float delay)
        {
            destroyQueue.Add(new KeyValuePair<Object, float>(obj, Time.time + delay));
        }

        static void ProcessDestroyQueue()
        {
            var due = destroyQueue.Where(p => p.Value <= Time.time + 1e-6f).ToList();
            destroyQueue.RemoveAll(p => due.Contains(p));
            foreach (var p in due) if (Object.IsAlive(p.Key)) DestroyNow(p.Key);
        }

        internal static void DestroyNow(Object obj)
        {
            var go = obj as GameObject;
            if (go != null)
            {
                var all = go.SelfAndDescendants(true).ToList();
                foreach (var g in all)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToArray()) EndBehaviour(mb);
                if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                foreach (var g in all) { MarkDestroyed(g); objects.Remove(g); }
                return;
            }
            var c = obj as Component;
            if (c is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            if (c is MonoBehaviour b) EndBehaviour(b);
            if (c != null && c.go != null) c.go.components.Remove(c);
            obj.destroyed = true;
        }

        static void EndBehaviour(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            if (mb.onEnableCalled) { mb.onEnableCalled = false; Messages.Call(mb, "OnDisable"); }
            if (mb.awoken) Messages.Call(mb, "OnDestroy");
            ForgetBehaviour(mb);
            mb.destroyed = true;
            behaviours.Remove(mb);
        }

        static void ForgetBehaviour(MonoBehaviour mb)
        {
            Coroutines.StopAll(mb);
            invokes.RemoveAll(i => i.target == (object)mb);
            pendingAwake.Remove(mb);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
        }

        internal static void AddInvoke(MonoBehaviour mb, string method, float time, float rate)
        {
            invokes.Add(new Invocation { target = mb, method = method, at = Time.time + Math.Max(0f, time), rate = rate });
        }
        internal static void CancelInvoke(MonoBehaviour mb, string method)
        {
            invokes.RemoveAll(i => i.target == (object)mb && (method == null || i.method == method));
        }
        internal static bool IsInvoking(MonoBehaviour mb, string method)
        {
            return invokes.Any(i => i.target == (object)mb && (method == null || i.method == method));
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.Where(i => i.at <= Time.time + 1e-6f).OrderBy(i => i.at).ToList())
            {
                if (!invokes.Contains(inv)) continue;
                if (inv.rate > 0) inv.at += inv.rate; else invokes.Remove(inv);
                if (Object.IsAlive(inv.target) && !Messages.Call(inv.target, inv.method))
                    Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
            }
        }
    }
}
