// Stand-in for TypeSafe (TypeSafe.TypeSafeUtil): filtering and unloading of resource lists.
using System.Collections.Generic;

namespace TypeSafe
{
    public static class TypeSafeUtil
    {
        public static List<Resource<T>> GetResourcesOfType<T>(IList<IResource> resources) where T : UnityEngine.Object
        {
            var list = new List<Resource<T>>();
            foreach (var r in resources)
                if (r is Resource<T> typed) list.Add(typed);
            return list;
        }

        public static void UnloadAll(IList<IResource> resources)
        {
            foreach (var r in resources) r.Unload();
        }
    }
}
