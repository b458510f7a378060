// Stand-in for the Unity engine's Instantiate: clones a hierarchy, copies serialized fields and points references inside it at the clones.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    internal static class Cloner
    {
        const BindingFlags Fields = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
        static readonly Assembly engine = typeof(Object).Assembly;

        internal static Object Clone(Object original, Transform parent, bool worldSpace, Vector3? position, Quaternion? rotation)
        {
            if (!Object.IsAlive(original)) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original as Component)?.gameObject;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            if (source == null)
            {
                // An object with no GameObject gets every field copied through CopyAllFields,
                // private and non-serialized ones too; Unity's Instantiate of such an object
                // copies only its serialized fields.
                var copy = (Object)Activator.CreateInstance(original.GetType(), true);
                for (Type t = original.GetType(); t != typeof(Object); t = t.BaseType) CopyAllFields(original, copy, t, map, 0);
                copy.instanceId = new Object().instanceId;
                copy.name = original.name + "(Clone)";
                return copy;
            }
            Player.BeginBuild();
            try
            {
                GameObject root = CloneTree(source, map);
                foreach (var pair in map.ToList())
                    if (pair.Key is Component && !(pair.Key is Transform)) CopyComponent((Component)pair.Key, (Component)pair.Value, map);
                root.name = source.name + "(Clone)";
                Transform t = root.transform;
                t.localPos = source.transform.position; t.localRot = source.transform.rotation; t.localScl = source.transform.localScale;
                if (parent != null) t.SetParent(parent, worldSpace);
                if (position.HasValue) { t.position = position.Value; t.rotation = rotation.Value; }
                foreach (var c in map.Values.OfType<Component>()) if (!(c is Transform)) Player.ComponentAdded(c);
            }
            finally { Player.EndBuild(); }
            return (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Dictionary<object, object> map)
        {
            var g = new GameObject(src.name, true);
            Player.Register(g);
            g.tag = src.tag; g.layer = src.layer; g.isStatic = src.isStatic; g.selfActive = src.selfActive; g.hideFlags = src.hideFlags;
            map[src] = g;
            foreach (var comp in src.components.Where(Object.IsAlive))
            {
                var c = (Component)Activator.CreateInstance(comp.GetType(), true);
                c.gameObject = g;
                g.components.Add(c);
                map[comp] = c;
                var st = comp as Transform;
                if (st != null)
                {
                    var ct = (Transform)c;
                    ct.localPos = st.localPos; ct.localRot = st.localRot; ct.localScl = st.localScl;
                    for (Type t = st.GetType(); t != typeof(Transform); t = t.BaseType) CopyAllFields(st, ct, t, map, 0);
                }
            }
            foreach (var child in src.transform.children.Where(Object.IsAlive))
            {
                var cg = CloneTree(child.gameObject, map);
                cg.transform.parentT = g.transform;
                g.transform.children.Add(cg.transform);
                cg.sceneHandle = g.sceneHandle;
            }
            return g;
        }

        static void CopyComponent(Component src, Component dst, Dictionary<object, object> map)
        {
            var b = src as Behaviour;
            if (b != null) ((Behaviour)dst).enabled = b.enabled;
            for (Type t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
            {
                if (t.Assembly == engine) CopyAllFields(src, dst, t, map, 0);
                else CopySerializedFields(src, dst, t, map, 0);
            }
        }

        static void CopyAllFields(object src, object dst, Type t, Dictionary<object, object> map, int depth)
        {
            foreach (var f in t.GetFields(Fields))
                if (!f.IsLiteral && f.DeclaringType != typeof(Object)) f.SetValue(dst, CopyValue(f.GetValue(src), map, true, depth + 1));
        }

        static void CopySerializedFields(object src, object dst, Type t, Dictionary<object, object> map, int depth)
        {
            foreach (var f in t.GetFields(Fields))
            {
                if (f.IsLiteral || f.IsInitOnly || f.IsNotSerialized) continue;
                bool marked = f.GetCustomAttributes(false).Any(a => a.GetType().Name == "SerializeField");
                if ((f.IsPublic || marked) && Serializable(f.FieldType, 0)) f.SetValue(dst, CopyValue(f.GetValue(src), map, false, depth + 1));
            }
        }

        static bool Serializable(Type t, int depth)
        {
            if (t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)) return true;
            if (depth > 0 && (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))) return false;
            if (t.IsArray) return t.GetArrayRank() == 1 && Serializable(t.GetElementType(), depth + 1);
            if (t.IsGenericType) return t.GetGenericTypeDefinition() == typeof(List<>) && Serializable(t.GetGenericArguments()[0], depth + 1);
            if (t.Assembly == engine && t.IsValueType) return true;
            return t.IsSerializable && !t.IsAbstract && !typeof(Delegate).IsAssignableFrom(t);
        }

        static object CopyValue(object v, Dictionary<object, object> map, bool engineMode, int depth)
        {
            if (v == null) return null;
            object mapped;
            if (v is Object) return map.TryGetValue(v, out mapped) ? mapped : v;
            Type t = v.GetType();
            if (t.IsValueType || v is string || v is Type || v is MemberInfo) return v;
            var d = v as Delegate;
            if (d != null) return Delegate.Combine(d.GetInvocationList().Select(x =>
                x.Target != null && map.TryGetValue(x.Target, out mapped) ? Delegate.CreateDelegate(x.GetType(), mapped, x.Method) : x).ToArray());
            if (depth > 8) return v;
            var array = v as Array;
            if (array != null)
            {
                var copy = Array.CreateInstance(t.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map, engineMode, depth + 1), i);
                return copy;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)v) list.Add(CopyValue(item, map, engineMode, depth + 1));
                return list;
            }
            if (engineMode && v is IDictionary)
            {
                var dict = (IDictionary)Activator.CreateInstance(t);
                foreach (DictionaryEntry e in (IDictionary)v) dict[e.Key] = CopyValue(e.Value, map, engineMode, depth + 1);
                return dict;
            }
            bool engineType = t.Assembly == engine;
            if (!(engineMode && engineType) && !t.IsSerializable) return v;
            object clone = t.GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null) != null
                ? Activator.CreateInstance(t, true) : RuntimeHelpers.GetUninitializedObject(t);
            for (Type bt = t; bt != null && bt != typeof(object); bt = bt.BaseType)
            {
                if (engineMode && bt.Assembly == engine) CopyAllFields(v, clone, bt, map, depth);
                else CopySerializedFields(v, clone, bt, map, depth);
            }
            return clone;
        }
    }
}
