// Stand-in for TypeSafe (TypeSafe.IResource, Resource<T>, PrefabResource): typed entries of the Resources folder, loaded through UnityEngine.Resources.
using UnityEngine;

namespace TypeSafe
{
    public interface IResource
    {
        string Name { get; }
        string Path { get; }
        void Unload();
    }

    public class Resource<T> : IResource where T : Object
    {
        T _loaded;

        public Resource(string name, string path)
        {
            Name = name;
            Path = path;
        }

        public string Name { get; }
        public string Path { get; }

        public T Load()
        {
            if (_loaded == null) _loaded = Resources.Load<T>(Path);
            return _loaded;
        }

        public void Unload()
        {
            _loaded = null;
        }
    }

    public class PrefabResource : Resource<GameObject>
    {
        public PrefabResource(string name, string path) : base(name, path)
        {
        }
    }
}
