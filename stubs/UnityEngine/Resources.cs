// Stand-in for the Unity engine (UnityEngine.Resources, TextAsset): files under Resources/, assets the host or a test registered, blank placeholders for art.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this("") { }
        public TextAsset(string text) { data = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes) { data = bytes; }
        public string text { get { return Encoding.UTF8.GetString(data); } }
        public byte[] bytes { get { return (byte[])data.Clone(); } }
        public override string ToString() { return text; }
    }

    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, Func<Object>> builders = new Dictionary<string, Func<Object>>();
        static readonly string[] artTypes = { "Sprite", "Texture", "Texture2D", "Material", "AudioClip", "Mesh", "Font", "AnimationClip", "RuntimeAnimatorController", "Shader", "PhysicMaterial", "Cubemap", "RenderTexture" };

        /// <summary>Where the files that Resources.Load reads lie: the Resources folder beside the program.</summary>
        public static string Folder { get; set; } = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Makes an asset loadable at path (as a prefab, material, ...). A GameObject becomes an asset outside every scene.</summary>
        public static void Register(string path, Object asset)
        {
            var go = asset as GameObject;
            if (go != null && !go.isAsset) Player.MakeAsset(go);
            assets[path] = asset;
        }

        /// <summary>Registers an asset that is built on its first load, as an asset (see Player.BuildAsset).</summary>
        public static void Register(string path, Func<Object> build) { builders[path] = build; assets.Remove(path); }

        internal static void Reset() { assets.Clear(); builders.Clear(); }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type type)
        {
            Object found = Find(path);
            if (found is GameObject && typeof(Component).IsAssignableFrom(type)) found = ((GameObject)found).GetComponent(type);
            if (found != null && type.IsInstanceOfType(found)) return found;
            // Unlike Unity, which gives null for a missing asset, this stub answers a miss for one
            // of the art types with a blank object named after the path's last part. It stores
            // that object, so later loads of the path get the same one.
            if (found == null && artTypes.Contains(type.Name) && type.Namespace == "UnityEngine")
            {
                var blank = (Object)Activator.CreateInstance(type, true);
                blank.name = Path.GetFileName(path);
                assets[path] = blank;
                return blank;
            }
            return null;
        }

        static Object Find(string path)
        {
            Object found;
            if (assets.TryGetValue(path, out found) && Object.IsAlive(found)) return found;
            Func<Object> build;
            if (builders.TryGetValue(path, out build))
            {
                found = Player.BuildAsset(build);
                if (found is GameObject) Player.MakeAsset((GameObject)found);
                return assets[path] = found;
            }
            string dir = Path.GetDirectoryName(Path.Combine(Folder, path));
            if (!Directory.Exists(dir)) return null;
            // Whatever its extension, the first non-.meta file that matches is read as raw bytes
            // into a TextAsset, whereas Unity imports an image as a texture.
            string file = Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault(f => !f.EndsWith(".meta"));
            if (file == null) return null;
            var asset = new TextAsset(File.ReadAllBytes(file)) { name = Path.GetFileName(path) };
            assets[path] = asset;
            return asset;
        }

        public static T[] LoadAll<T>(string path) where T : Object { return LoadAll(path, typeof(T)).Cast<T>().ToArray(); }
        public static Object[] LoadAll(string path) { return LoadAll(path, typeof(Object)); }
        public static Object[] LoadAll(string path, Type type)
        {
            string prefix = path.TrimEnd('/') + "/";
            var paths = assets.Keys.Concat(builders.Keys).Where(p => p.StartsWith(prefix) || p == path).Distinct().ToList();
            string dir = Path.Combine(Folder, path);
            if (Directory.Exists(dir))
                paths.AddRange(Directory.GetFiles(dir).Where(f => !f.EndsWith(".meta")).Select(f => prefix + Path.GetFileNameWithoutExtension(f)));
            return paths.Distinct().Select(p => Load(p, type)).Where(o => o != null).ToArray();
        }

        /// <summary>
        /// Empty body: nothing is freed, and a later Load still finds the asset in the cache.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Finish(); return op; }
    }
}
