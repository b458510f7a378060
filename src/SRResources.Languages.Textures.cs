public sealed partial class SRResources {
    /// <summary>
    /// Holds the single audio clip entry for this group. The static constructor fills a read-only
    /// list once, the hello property reads it back by position, and the Get and Unload methods all
    /// work from that same list.
    /// </summary>
    public sealed class Chinese {
        /// <summary>
        /// Read-only list built in the static constructor. Its element order is what each
        /// property's index refers to.
        /// </summary>
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        /// <summary>
        /// Stays null until GetContentsRecursive first runs, and from then on holds a List copy of
        /// the contents that later calls reuse.
        /// </summary>
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        /// <summary>
        /// C# runs this once, before any static member of the class is first used, so the
        /// properties never find the list unset.
        /// </summary>
        static Chinese () {
            SRResources.Chinese.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.Resource<global::UnityEngine.AudioClip>("hello", "Chinese/hello")});
        }
        /// <summary>
        /// Private, so the class acts only as a holder of static members and cannot be instantiated
        /// from outside.
        /// </summary>
        private Chinese () {
        }
        public static global::TypeSafe.Resource<global::UnityEngine.AudioClip> hello {
            get {
                // Index 0 must be the AudioClip entry created above. If the array order changes,
                // this cast can throw InvalidCastException or hand back a different entry of the
                // same type.
                return ((global::TypeSafe.Resource<global::UnityEngine.AudioClip>)(SRResources.Chinese.__ts_internal_resources[0]));
            }
        }
        /// <summary>
        /// Returns the read-only list itself, not a copy. Calling Add or Remove on it throws
        /// NotSupportedException.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.Chinese.__ts_internal_resources;
        }
        /// <summary>
        /// On the first call this copies GetContents into a new List, stores it and returns it.
        /// Every later call returns that same instance, so a change one caller makes to it is seen
        /// by all later callers. Here it holds exactly the one entry GetContents has.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.Chinese.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.Chinese.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.Chinese.__ts_internal_recursiveLookupCache = __list;
            return SRResources.Chinese.__ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// Delegates to TypeSafeUtil.GetResourcesOfType with this class's list. TResource types the
        /// result and must derive from UnityEngine.Object.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        /// <summary>
        /// Hands the uncached list to TypeSafeUtil.UnloadAll. The cache is not cleared, so
        /// GetContentsRecursive still returns its earlier List afterwards.
        /// </summary>
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Chinese.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Chinese.GetContentsRecursive());
        }
    }
    /// <summary>
    /// Same layout as Chinese, with one AudioClip entry. Each nested class keeps its own static
    /// list and cache, so filling or caching one never touches another.
    /// </summary>
    public sealed class Spanish {
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        static Spanish () {
            // This entry differs from the Chinese one only in its path string; its name and the
            // property reading it are the same.
            SRResources.Spanish.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.Resource<global::UnityEngine.AudioClip>("hello", "Spanish/hello")});
        }
        private Spanish () {
        }
        public static global::TypeSafe.Resource<global::UnityEngine.AudioClip> hello {
            get {
                return ((global::TypeSafe.Resource<global::UnityEngine.AudioClip>)(SRResources.Spanish.__ts_internal_resources[0]));
            }
        }
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.Spanish.__ts_internal_resources;
        }
        /// <summary>
        /// Once the cache is set, the early return skips the copy. Because the source is read-only,
        /// the cached List and GetContents cannot drift apart unless a caller edits the cached
        /// List.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.Spanish.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.Spanish.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.Spanish.__ts_internal_recursiveLookupCache = __list;
            return SRResources.Spanish.__ts_internal_recursiveLookupCache;
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Spanish.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Spanish.GetContentsRecursive());
        }
    }
    /// <summary>
    /// Holds five prefab entries, each a PrefabResource rather than a Resource of a stated type.
    /// Each property casts to PrefabResource at a fixed position from 0 to 4.
    /// </summary>
    public sealed class LoadBar {
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        static LoadBar () {
            // Array order sets the indexes the properties use: ParkInfoGetBody reads position 3
            // because it is the fourth element here, and ParkInfo, the last, reads 4. Inserting an
            // entry earlier in the array shifts every later position.
            SRResources.LoadBar.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.PrefabResource("ParkInfoLoadCargoToDisc", "LoadBar/ParkInfoLoadCargoToDisc"), new global::TypeSafe.PrefabResource("ParkInfoUnlockBody", "LoadBar/ParkInfoUnlockBody"), new global::TypeSafe.PrefabResource("ParkInfoUnLoadCargoToArea", "LoadBar/ParkInfoUnLoadCargoToArea"), new global::TypeSafe.PrefabResource("ParkInfoGetBody", "LoadBar/ParkInfoGetBody"), new global::TypeSafe.PrefabResource("ParkInfo", "LoadBar/ParkInfo")});
        }
        private LoadBar () {
        }
        public static global::TypeSafe.PrefabResource ParkInfoLoadCargoToDisc {
            get {
                return ((global::TypeSafe.PrefabResource)(SRResources.LoadBar.__ts_internal_resources[0]));
            }
        }
        public static global::TypeSafe.PrefabResource ParkInfoUnlockBody {
            get {
                return ((global::TypeSafe.PrefabResource)(SRResources.LoadBar.__ts_internal_resources[1]));
            }
        }
        public static global::TypeSafe.PrefabResource ParkInfoUnLoadCargoToArea {
            get {
                return ((global::TypeSafe.PrefabResource)(SRResources.LoadBar.__ts_internal_resources[2]));
            }
        }
        public static global::TypeSafe.PrefabResource ParkInfoGetBody {
            get {
                return ((global::TypeSafe.PrefabResource)(SRResources.LoadBar.__ts_internal_resources[3]));
            }
        }
        public static global::TypeSafe.PrefabResource ParkInfo {
            get {
                // Reads the last of the five entries. A shorter array would make this throw
                // ArgumentOutOfRangeException.
                return ((global::TypeSafe.PrefabResource)(SRResources.LoadBar.__ts_internal_resources[4]));
            }
        }
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.LoadBar.__ts_internal_resources;
        }
        /// <summary>
        /// The cached copy holds all five prefab entries in the same order as GetContents.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.LoadBar.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.LoadBar.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.LoadBar.__ts_internal_recursiveLookupCache = __list;
            return SRResources.LoadBar.__ts_internal_recursiveLookupCache;
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        /// <summary>
        /// Passes all five prefab entries to TypeSafeUtil.UnloadAll in one call.
        /// </summary>
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.LoadBar.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.LoadBar.GetContentsRecursive());
        }
    }
    /// <summary>
    /// Holds two Texture2D entries. The path strings keep their spaces, while the class name uses
    /// underscores because C# identifiers cannot contain spaces.
    /// </summary>
    public sealed class Multiple_Cell_Type_Demo {
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        static Multiple_Cell_Type_Demo () {
            // Order fixes the indexes: avatar_male is element 0 and avatar_female element 1.
            SRResources.Multiple_Cell_Type_Demo.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("avatar_male", "Multiple Cell Type Demo/avatar_male"), new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("avatar_female", "Multiple Cell Type Demo/avatar_female")});
        }
        private Multiple_Cell_Type_Demo () {
        }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> avatar_male {
            get {
                return ((global::TypeSafe.Resource<global::UnityEngine.Texture2D>)(SRResources.Multiple_Cell_Type_Demo.__ts_internal_resources[0]));
            }
        }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> avatar_female {
            get {
                // Reads position 1, so this getter depends on avatar_female staying second in the
                // array.
                return ((global::TypeSafe.Resource<global::UnityEngine.Texture2D>)(SRResources.Multiple_Cell_Type_Demo.__ts_internal_resources[1]));
            }
        }
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.Multiple_Cell_Type_Demo.__ts_internal_resources;
        }
        /// <summary>
        /// The first call copies both texture entries into the cache, and later calls return that
        /// List unchanged.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.Multiple_Cell_Type_Demo.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.Multiple_Cell_Type_Demo.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.Multiple_Cell_Type_Demo.__ts_internal_recursiveLookupCache = __list;
            return SRResources.Multiple_Cell_Type_Demo.__ts_internal_recursiveLookupCache;
        }
        /// <summary>
        /// The list handed on always holds both entries, and TypeSafeUtil builds the list that is
        /// returned.
        /// </summary>
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Multiple_Cell_Type_Demo.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Multiple_Cell_Type_Demo.GetContentsRecursive());
        }
    }
    /// <summary>
    /// A third AudioClip group with the same one-entry shape. Its hello and the Chinese and Spanish
    /// ones are separate static members, so the class name picks which clip a caller gets.
    /// </summary>
    public sealed class German {
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        static German () {
            // Only the path string sets this entry apart from the other language groups.
            SRResources.German.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.Resource<global::UnityEngine.AudioClip>("hello", "German/hello")});
        }
        private German () {
        }
        public static global::TypeSafe.Resource<global::UnityEngine.AudioClip> hello {
            get {
                return ((global::TypeSafe.Resource<global::UnityEngine.AudioClip>)(SRResources.German.__ts_internal_resources[0]));
            }
        }
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.German.__ts_internal_resources;
        }
        /// <summary>
        /// Every call after the first returns the cached List without reading the read-only source
        /// again.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.German.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.German.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.German.__ts_internal_recursiveLookupCache = __list;
            return SRResources.German.__ts_internal_recursiveLookupCache;
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.German.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.German.GetContentsRecursive());
        }
    }
    /// <summary>
    /// One Texture2D entry, GridBox_Default, exposed like the other groups.
    /// </summary>
    public sealed class Textures {
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_resources;
        private static global::System.Collections.Generic.IList<global::TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        static Textures () {
            // As the only array element, GridBox_Default reads index 0 and GetContents has a Count
            // of 1.
            SRResources.Textures.__ts_internal_resources = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.IResource>(new global::TypeSafe.IResource[] {new global::TypeSafe.Resource<global::UnityEngine.Texture2D>("GridBox_Default", "Textures/GridBox_Default")});
        }
        private Textures () {
        }
        public static global::TypeSafe.Resource<global::UnityEngine.Texture2D> GridBox_Default {
            get {
                return ((global::TypeSafe.Resource<global::UnityEngine.Texture2D>)(SRResources.Textures.__ts_internal_resources[0]));
            }
        }
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContents () {
            return SRResources.Textures.__ts_internal_resources;
        }
        /// <summary>
        /// The cached List here always has a Count of 1, matching GetContents.
        /// </summary>
        public static global::System.Collections.Generic.IList<global::TypeSafe.IResource> GetContentsRecursive () {
            if ((SRResources.Textures.__ts_internal_recursiveLookupCache != null)) {
                return SRResources.Textures.__ts_internal_recursiveLookupCache;
            }
            var __list = new global::System.Collections.Generic.List<global::TypeSafe.IResource>();
            __list.AddRange(GetContents());
            SRResources.Textures.__ts_internal_recursiveLookupCache = __list;
            return SRResources.Textures.__ts_internal_recursiveLookupCache;
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }
        public static global::System.Collections.Generic.List<global::TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object {
            return global::TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }
        /// <summary>
        /// Covers just GridBox_Default, the one entry in GetContents.
        /// </summary>
        public static void UnloadAll () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Textures.GetContents());
        }
        private void UnloadAllRecursive () {
            global::TypeSafe.TypeSafeUtil.UnloadAll(SRResources.Textures.GetContentsRecursive());
        }
    }
}
