// Stand-in for the Unity engine's script messaging: calls methods by name (private ones too), as Awake, Update, SendMessage and Invoke do.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Messages
    {
        static readonly Dictionary<string, MethodInfo> cache = new Dictionary<string, MethodInfo>();
        const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

        /// <summary>The most derived method of that name taking paramCount parameters (any count when -1).</summary>
        internal static MethodInfo Find(Type type, string name, int paramCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + paramCount;
            MethodInfo found;
            if (cache.TryGetValue(key, out found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
                foreach (var m in t.GetMethods(Flags))
                    if (m.Name == name && !m.IsGenericMethodDefinition && (paramCount < 0 || m.GetParameters().Length == paramCount)) { found = m; break; }
            cache[key] = found;
            return found;
        }

        /// <summary>Calls a method without arguments by name; false when the object has none.</summary>
        internal static bool Call(Component target, string name)
        {
            var m = Find(target.GetType(), name, 0);
            if (m == null) return false;
            Invoke(target, m, null);
            return true;
        }

        internal static void Invoke(Component target, MethodInfo m, object[] args)
        {
            try
            {
                object result = m.Invoke(target, args);
                var routine = result as IEnumerator;
                var mb = target as MonoBehaviour;
                if (routine != null && mb != null) Coroutines.Start(mb, routine, m.Name);
            }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException ?? e, target); }
        }

        /// <summary>SendMessage: every component of each active object that has the method; true when one had it.</summary>
        internal static bool Send(IEnumerable<GameObject> targets, string name, object value)
        {
            bool any = false;
            foreach (var go in targets)
            {
                if (!Object.IsAlive(go) || !go.activeInHierarchy) continue;
                foreach (var c in go.components.ToArray())
                {
                    if (!(c is MonoBehaviour) || c.destroyed) continue;
                    var m = Find(c.GetType(), name, 1) ?? Find(c.GetType(), name, 0);
                    if (m == null) continue;
                    if (value == null && m.GetParameters().Length == 1) m = Find(c.GetType(), name, 0) ?? m;
                    any = true;
                    var ps = m.GetParameters();
                    object[] args = null;
                    if (ps.Length == 1)
                    {
                        object arg = value;
                        if (arg == null && ps[0].ParameterType.IsValueType) arg = Activator.CreateInstance(ps[0].ParameterType);
                        args = new[] { arg };
                    }
                    Invoke(c, m, args);
                }
            }
            return any;
        }
    }
}
