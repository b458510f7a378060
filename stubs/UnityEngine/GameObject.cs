// Stand-in for the Unity engine (UnityEngine.GameObject): components, activation, tags, lookups, messages.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool selfActive = true;
        internal bool isAsset;
        internal int sceneHandle;
        string objectTag = "Untagged";

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Player.Register(this);
            AddComponent(typeof(Transform));
            foreach (Type t in components) AddComponent(t);
        }
        internal GameObject(string name, bool clone) { this.name = name; }

        public Transform transform { get { return (Transform)components[0]; } }
        public GameObject gameObject { get { return this; } }
        /// <summary>
        /// Any int is stored in this stub, unlike Unity, which rejects a layer outside 0 to 31 with
        /// an error.
        /// </summary>
        public int layer { get; set; }
        public bool isStatic { get; set; }
        /// <summary>
        /// Any string is accepted and null becomes "Untagged" in this stub, unlike Unity, which
        /// throws a UnityException for a tag not defined in the project.
        /// </summary>
        public string tag { get { return objectTag; } set { objectTag = value ?? "Untagged"; } }
        public bool CompareTag(string t) { return objectTag == t; }
        public bool activeSelf { get { return selfActive; } }
        public bool activeInHierarchy { get { return !IsAsset && InHierarchyActive(); } }
        internal bool IsAsset { get { return transform.root.gameObject.isAsset; } }
        internal bool InHierarchyActive()
        {
            for (Transform t = transform; t != null; t = t.parent) if (!t.gameObject.selfActive) return false;
            return true;
        }
        public Scene scene { get { return new Scene(transform.root.gameObject.sceneHandle); } }

        public void SetActive(bool value)
        {
            if (selfActive == value) return;
            var before = Player.ActiveStates(this);
            selfActive = value;
            Player.ApplyActivation(before);
        }
        [Obsolete] public void SetActiveRecursively(bool state)
        {
            var before = Player.ActiveStates(this);
            foreach (var g in SelfAndDescendants(true)) g.selfActive = state;
            Player.ApplyActivation(before);
        }
        [Obsolete] public bool active { get { return activeInHierarchy; } set { SetActive(value); } }

        internal void MoveToScene(int handle)
        {
            sceneHandle = handle;
            foreach (Transform c in transform) c.gameObject.MoveToScene(handle);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type componentType)
        {
            if (typeof(Transform).IsAssignableFrom(componentType) && components.Count > 0)
            {
                if (components[0].GetType() == componentType) return components[0];
                return Transform.Replace(this, componentType);
            }
            foreach (var a in componentType.GetCustomAttributes(true).Where(a => a.GetType().Name == "RequireComponent"))
                foreach (var f in a.GetType().GetFields().Where(f => f.FieldType == typeof(Type)))
                {
                    var required = (Type)f.GetValue(a);
                    if (required != null && GetComponent(required) == null) AddComponent(required);
                }
            var c = (Component)Activator.CreateInstance(componentType, true);
            c.gameObject = this;
            components.Add(c);
            Player.ComponentAdded(c);
            return c;
        }

        public T GetComponent<T>() { foreach (var c in components) if (c is T t && Object.IsAlive(c)) return t; return default(T); }
        public Component GetComponent(Type type) { return components.FirstOrDefault(c => type.IsInstanceOfType(c) && Object.IsAlive(c)); }
        public Component GetComponent(string type) { return components.FirstOrDefault(c => c.GetType().Name == type && Object.IsAlive(c)); }
        public T[] GetComponents<T>() { return components.Where(Object.IsAlive).OfType<T>().ToArray(); }
        public Component[] GetComponents(Type type) { return components.Where(c => type.IsInstanceOfType(c) && Object.IsAlive(c)).ToArray(); }

        internal IEnumerable<GameObject> SelfAndDescendants(bool includeInactive)
        {
            if (!includeInactive && !selfActive) yield break;
            yield return this;
            foreach (Transform c in transform)
                foreach (var g in c.gameObject.SelfAndDescendants(includeInactive)) yield return g;
        }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !InHierarchyActive()) return new T[0];
            return SelfAndDescendants(includeInactive).SelectMany(g => g.GetComponents<T>()).ToArray();
        }
        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return GetComponentsInChildren<Component>(includeInactive).Where(type.IsInstanceOfType).ToArray();
        }
        public T GetComponentInParent<T>() { return GetComponentsInParent<T>(false).FirstOrDefault(); }
        public T[] GetComponentsInParent<T>(bool includeInactive = false)
        {
            var list = new List<T>();
            for (Transform t = transform; t != null; t = t.parent)
                if (includeInactive || t.gameObject.InHierarchyActive()) list.AddRange(t.gameObject.GetComponents<T>());
            return list.ToArray();
        }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            if (!Messages.Send(new[] { this }, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            var list = new List<GameObject>();
            for (Transform t = transform; t != null; t = t.parent) list.Add(t.gameObject);
            if (!Messages.Send(list, methodName, value) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
        public void SendMessageUpwards(string methodName, SendMessageOptions options) { SendMessageUpwards(methodName, null, options); }
        public void BroadcastMessage(string methodName, object parameter = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            if (!Messages.Send(SelfAndDescendants(false).ToList(), methodName, parameter) && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver!");
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options) { BroadcastMessage(methodName, null, options); }

        public static GameObject Find(string name)
        {
            if (name == null) return null;
            string[] path = name.Trim('/').Split('/');
            foreach (var go in Player.LiveObjects())
            {
                if (!go.activeInHierarchy) continue;
                if (path.Length == 1) { if (go.name == name) return go; continue; }
                if (go.transform.parent != null || go.name != path[0]) continue;
                Transform found = go.transform.Find(string.Join("/", path.Skip(1)));
                if (found != null && found.gameObject.activeInHierarchy) return found.gameObject;
            }
            return null;
        }
        public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject FindGameObjectWithTag(string tag) { return FindWithTag(tag); }
        /// <summary>
        /// A tag that is not defined gives an empty array in this stub, unlike Unity, which throws
        /// a UnityException for it.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Player.LiveObjects().Where(g => g.activeInHierarchy && g.CompareTag(tag)).ToArray();
        }
    }

    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }
}
