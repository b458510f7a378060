// Stand-in for the Unity engine (UnityEngine.Events): runtime listeners called in order on Invoke.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }

    public abstract class UnityEventList<TAction> : UnityEventBase where TAction : class
    {
        List<TAction> listeners = new List<TAction>();
        public void AddListener(TAction call) { listeners = new List<TAction>(listeners) { call }; }
        public void RemoveListener(TAction call)
        {
            var l = new List<TAction>(listeners);
            // List.Remove drops only the first matching listener, unlike Unity, which removes
            // every runtime listener with the same target and method.
            l.Remove(call);
            listeners = l;
        }
        public void RemoveAllListeners() { listeners = new List<TAction>(); }
        protected List<TAction> Listeners { get { return listeners; } }
    }

    [System.Serializable]
    public class UnityEvent : UnityEventList<UnityAction>
    {
        public void Invoke() { foreach (var a in Listeners) a(); }
    }

    [System.Serializable]
    public abstract class UnityEvent<T0> : UnityEventList<UnityAction<T0>>
    {
        public void Invoke(T0 arg0) { foreach (var a in Listeners) a(arg0); }
    }

    [System.Serializable]
    public abstract class UnityEvent<T0, T1> : UnityEventList<UnityAction<T0, T1>>
    {
        public void Invoke(T0 arg0, T1 arg1) { foreach (var a in Listeners) a(arg0, arg1); }
    }
}
