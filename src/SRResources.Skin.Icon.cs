public sealed partial class SRResources
{
    public sealed partial class Skin
    {
        /// <summary>
        /// Each accessor here reads one fixed slot of __ts_internal_resources and casts it to
        /// Resource&lt;Texture2D&gt;. This one reads slot 29, and the ones below step up one slot
        /// at a time to 39. The slot numbers must match the order of the entries in that list.
        /// Reordering or inserting an entry moves every later accessor onto a different asset, and
        /// a slot that holds another resource type makes the cast throw InvalidCastException.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_prefabPaneDropdownIcon_closed_active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[29]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateActiveIcon_on { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[30]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_prefabPaneDropdownIcon_open_active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[31]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SaveBrushIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[32]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateTabBackground_inactive { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[33]); } }
        /// <summary>
        /// qb_prefabFieldBackground reads slot 34, the middle of the eleven slots. Counting 29 to
        /// 39 inclusive gives 39 - 29 + 1 = 11 accessors.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_prefabFieldBackground { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[34]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateActiveIcon_off { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[35]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_selectPrefabCheck_on { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[36]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_LoadBrushIconLarge_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[37]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_addPrefabField { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[38]); } }
        /// <summary>
        /// qb_bullet reads slot 39, the highest slot used by Skin. The list must therefore hold at
        /// least 40 entries, or the indexer throws ArgumentOutOfRangeException when this property
        /// is read.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> qb_bullet { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[39]); } }

        /// <summary>
        /// Returns the stored list itself, not a copy. Every caller therefore sees the same
        /// entries, in the same order the slot-based accessors above depend on.
        /// </summary>
        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
        {
            return __ts_internal_resources;
        }

        /// <summary>
        /// On the first call this copies Skin's entries into a new List and stores it in
        /// __ts_internal_recursiveLookupCache. Later calls return that same List instance. Skin
        /// adds no nested groups, so the result holds the same items as GetContents, in the same
        /// order, as a separate List.
        /// </summary>
        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
        {
            // A non-null cache means the flattened list was already built. Returning early keeps
            // all callers on one shared instance and avoids copying the entries again.
            if (__ts_internal_recursiveLookupCache != null) {
                return __ts_internal_recursiveLookupCache;
            }

            var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
            // AddRange copies the entry references as they are in that moment. Entries are shared
            // objects, but the List itself is independent of the source collection.
            collection.AddRange(GetContents());

            // Once stored, this instance is what every later call returns. Any change a caller
            // makes to the returned List is seen by all later callers, because no fresh copy is
            // made after this point.
            __ts_internal_recursiveLookupCache = collection;
            return __ts_internal_recursiveLookupCache;
        }

        /// <summary>
        /// Passes the direct entries to TypeSafeUtil.GetResourcesOfType and returns the
        /// List&lt;Resource&lt;TResource&gt;&gt; that call produces. The where clause only admits
        /// TResource types that derive from UnityEngine.Object, such as Texture2D.
        /// </summary>
        public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
        {
            return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }

        /// <summary>
        /// Works like the generic GetContents but starts from the flattened list. The first call
        /// here therefore also builds and stores the recursive cache.
        /// </summary>
        public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
        {
            return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }

        /// <summary>
        /// Hands only the direct entries to TypeSafeUtil.UnloadAll. For Skin that is the same set
        /// of items as the flattened list, since Skin adds nothing nested.
        /// </summary>
        public static void UnloadAll()
        {
            TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
        }

        private void UnloadAllRecursive()
        {
            TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
        }
    }

    /// <summary>
    /// Icon holds four textures of its own and five nested groups: mark, Forklift,
    /// CareerModeLevelIcon, CashPack and WheelIcon. Each group is a static container with the same
    /// layout: a read-only entry list, slot accessors, and plain, typed and flattened content
    /// queries.
    /// </summary>
    public sealed class Icon
    {
        /// <summary>
        /// Fixed entry list, set once by the static constructor. It is wrapped in a
        /// ReadOnlyCollection, so Add, Remove or index assignment through it throws
        /// NotSupportedException, and the slot order the accessors rely on cannot change.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
        /// <summary>
        /// Flattened list of Icon and all nested groups. It stays null until GetContentsRecursive
        /// first runs, then holds the built List for the rest of the run.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        /// <summary>
        /// The private constructor stops instances from being created outside the class, so every
        /// use goes through static members.
        /// </summary>
        private Icon() {
        }

        /// <summary>
        /// The runtime runs this before the first use of any static member of Icon.
        /// __ts_internal_resources is therefore always filled by the time an accessor, GetContents
        /// or GetContentsRecursive reads it.
        /// </summary>
        static Icon()
        {
            // Each entry pairs a short name with a path under "Icon/". Its position in this array
            // is the slot number its accessor reads. For example, "retry" is the fourth entry, so
            // retry reads slot 3.
            __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                new TypeSafe.Resource<UnityEngine.Texture2D>("RemoveAd", "Icon/RemoveAd"),
                new TypeSafe.Resource<UnityEngine.Texture2D>("Empty", "Icon/Empty"),
                new TypeSafe.Resource<UnityEngine.Texture2D>("Installed", "Icon/Installed"),
                new TypeSafe.Resource<UnityEngine.Texture2D>("retry", "Icon/retry"),
            });
        }
        /// <summary>
        /// RemoveAd reads slot 0, the first entry. The cast succeeds because every entry in this
        /// array was created as a Resource&lt;Texture2D&gt;.
        /// </summary>
        public static TypeSafe.Resource<UnityEngine.Texture2D> RemoveAd { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Empty { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> Installed { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
        public static TypeSafe.Resource<UnityEngine.Texture2D> retry { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }

        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
        {
            return __ts_internal_resources;
        }

        /// <summary>
        /// Flattens Icon and its five nested groups into one List, built once and cached. The order
        /// is Icon's own four entries, then mark (8), Forklift (8), CareerModeLevelIcon (8),
        /// CashPack (5) and WheelIcon (10), for 4 + 8 + 8 + 8 + 5 + 10 = 43 entries. Positions are
        /// 0-3 Icon, 4-11 mark, 12-19 Forklift, 20-27 CareerModeLevelIcon, 28-32 CashPack and 33-42
        /// WheelIcon.
        /// </summary>
        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
        {
            if (__ts_internal_recursiveLookupCache != null) {
                return __ts_internal_recursiveLookupCache;
            }

            var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
            // Icon's own four entries go first, so RemoveAd is position 0 of the flattened list,
            // just as it is slot 0 of the direct list.
            collection.AddRange(GetContents());
            // Calling a nested group's GetContentsRecursive runs that group's static constructor
            // if it has not run yet. It also fills that group's own cache, so after Icon's first
            // build each nested group hands back its cached List as well.
            collection.AddRange(SRResources.Icon.mark.GetContentsRecursive());
            collection.AddRange(SRResources.Icon.Forklift.GetContentsRecursive());
            collection.AddRange(SRResources.Icon.CareerModeLevelIcon.GetContentsRecursive());
            collection.AddRange(SRResources.Icon.CashPack.GetContentsRecursive());
            // WheelIcon is appended last. Its final entry, Wheel_Truck_04, becomes position 42,
            // the last of the 43.
            collection.AddRange(SRResources.Icon.WheelIcon.GetContentsRecursive());

            // Icon's cache holds its own copies of the nested entry references. Adding to or
            // removing from a nested group's returned List later does not change this flattened
            // list.
            __ts_internal_recursiveLookupCache = collection;
            return __ts_internal_recursiveLookupCache;
        }

        public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
        {
            // Filters only Icon's four direct textures. Nested groups' textures are not included;
            // use the recursive variant for those.
            return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
        }

        public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
        {
            // Works over all 43 flattened entries, so textures from every nested group are
            // included, not just Icon's four.
            return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
        }

        /// <summary>
        /// Unloads only Icon's own four textures. Textures in the nested groups stay as they are
        /// unless each group's UnloadAll is called too.
        /// </summary>
        public static void UnloadAll()
        {
            TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
        }

        private void UnloadAllRecursive()
        {
            TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
        }
        /// <summary>
        /// mark holds eight textures named by a single digit. The accessors are _1 to _8 because a
        /// C# identifier cannot start with a digit.
        /// </summary>
        public sealed class mark
        {
            /// <summary>
            /// Set once by mark's static constructor. It is read-only, so the eight slots keep
            /// their order for the whole run.
            /// </summary>
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
            private mark() {
            }

            /// <summary>
            /// The runtime runs this before the first use of any static member of mark. That
            /// includes the call from Icon.GetContentsRecursive, which runs it if mark has not yet
            /// been touched.
            /// </summary>
            static mark()
            {
                // The entries are not in numeric order: "8" is first and "1" is seventh. So _8
                // reads slot 0 and _1 reads slot 6. Accessors must follow this array order, not
                // the digits in their names.
                __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                    new TypeSafe.Resource<UnityEngine.Texture2D>("8", "Icon/mark/8"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("7", "Icon/mark/7"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("3", "Icon/mark/3"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("6", "Icon/mark/6"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("5", "Icon/mark/5"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("4", "Icon/mark/4"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("1", "Icon/mark/1"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("2", "Icon/mark/2"),
                });
            }
            /// <summary>
            /// _8 reads slot 0 because "Icon/mark/8" is the first entry above.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> _8 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _7 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _6 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[4]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[5]); } }
            /// <summary>
            /// _1 reads slot 6 because "Icon/mark/1" is the seventh entry above.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> _1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[6]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[7]); } }

            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
            {
                return __ts_internal_resources;
            }

            /// <summary>
            /// mark has no nested groups. The cached List holds the same eight entries as
            /// GetContents, in the same order, and fills positions 4 to 11 of Icon's flattened
            /// list.
            /// </summary>
            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
            {
                if (__ts_internal_recursiveLookupCache != null) {
                    return __ts_internal_recursiveLookupCache;
                }

                var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
                collection.AddRange(GetContents());

                __ts_internal_recursiveLookupCache = collection;
                return __ts_internal_recursiveLookupCache;
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            /// <summary>
            /// Unloads the eight mark textures and nothing else.
            /// </summary>
            public static void UnloadAll()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

        /// <summary>
        /// Forklift holds eight digit-named textures in an order different from mark's. The same
        /// accessor name points at a different slot here.
        /// </summary>
        public sealed class Forklift
        {
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
            private Forklift() {
            }

            static Forklift()
            {
                // Here "5" comes first and "6" last, so _5 reads slot 0 and _6 reads slot 7. The
                // same digit maps to different slots in mark, Forklift and CareerModeLevelIcon, so
                // a slot number from one group cannot be reused in another.
                __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                    new TypeSafe.Resource<UnityEngine.Texture2D>("5", "Icon/Forklift/5"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("4", "Icon/Forklift/4"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("7", "Icon/Forklift/7"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("1", "Icon/Forklift/1"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("2", "Icon/Forklift/2"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("3", "Icon/Forklift/3"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("8", "Icon/Forklift/8"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("6", "Icon/Forklift/6"),
                });
            }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _7 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
            /// <summary>
            /// _1 is the fourth entry here, slot 3, while in mark _1 is slot 6.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> _1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[4]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[5]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _8 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[6]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _6 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[7]); } }

            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
            {
                return __ts_internal_resources;
            }

            /// <summary>
            /// Builds and caches a List of the eight entries on the first call.
            /// Icon.GetContentsRecursive calls this second, after mark, so these entries fill
            /// positions 12 to 19 there.
            /// </summary>
            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
            {
                if (__ts_internal_recursiveLookupCache != null) {
                    return __ts_internal_recursiveLookupCache;
                }

                var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
                collection.AddRange(GetContents());

                __ts_internal_recursiveLookupCache = collection;
                return __ts_internal_recursiveLookupCache;
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            public static void UnloadAll()
            {
                // Unloads the eight Forklift textures only.
                TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

        /// <summary>
        /// CareerModeLevelIcon holds eight more digit-named textures, again in its own order.
        /// </summary>
        public sealed class CareerModeLevelIcon
        {
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
            private CareerModeLevelIcon() {
            }

            static CareerModeLevelIcon()
            {
                // "6" is first and "4" is last, so _6 reads slot 0 and _4 reads slot 7. The slot
                // for each digit follows this array alone.
                __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                    new TypeSafe.Resource<UnityEngine.Texture2D>("6", "Icon/CareerModeLevelIcon/6"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("7", "Icon/CareerModeLevelIcon/7"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("3", "Icon/CareerModeLevelIcon/3"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("8", "Icon/CareerModeLevelIcon/8"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("2", "Icon/CareerModeLevelIcon/2"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("1", "Icon/CareerModeLevelIcon/1"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("5", "Icon/CareerModeLevelIcon/5"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("4", "Icon/CareerModeLevelIcon/4"),
                });
            }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _6 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _7 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _8 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[4]); } }
            /// <summary>
            /// _1 reads slot 5, because "Icon/CareerModeLevelIcon/1" is the sixth entry.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> _1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[5]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[6]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> _4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[7]); } }

            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
            {
                return __ts_internal_resources;
            }

            /// <summary>
            /// This is the third nested group added by Icon.GetContentsRecursive. With 4 + 8 + 8 =
            /// 20 entries before it, its eight entries take positions 20 to 27 there.
            /// </summary>
            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
            {
                if (__ts_internal_recursiveLookupCache != null) {
                    return __ts_internal_recursiveLookupCache;
                }

                var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
                collection.AddRange(GetContents());

                __ts_internal_recursiveLookupCache = collection;
                return __ts_internal_recursiveLookupCache;
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            public static void UnloadAll()
            {
                // Unloads the eight CareerModeLevelIcon textures only.
                TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

        /// <summary>
        /// CashPack holds five textures. Their names are already valid identifiers, so each
        /// accessor uses the name as it stands.
        /// </summary>
        public sealed class CashPack
        {
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
            private CashPack() {
            }

            static CashPack()
            {
                // The order runs 5, 3, 4, 2, 1, so store_cash5 reads slot 0 and store_cash1 reads
                // slot 4. With five entries, valid slots are 0 to 4, and any accessor past slot 4
                // would throw ArgumentOutOfRangeException.
                __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                    new TypeSafe.Resource<UnityEngine.Texture2D>("store_cash5", "Icon/CashPack/store_cash5"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("store_cash3", "Icon/CashPack/store_cash3"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("store_cash4", "Icon/CashPack/store_cash4"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("store_cash2", "Icon/CashPack/store_cash2"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("store_cash1", "Icon/CashPack/store_cash1"),
                });
            }
            public static TypeSafe.Resource<UnityEngine.Texture2D> store_cash5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> store_cash3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> store_cash4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> store_cash2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }
            /// <summary>
            /// store_cash1 reads slot 4, the last of CashPack's five entries.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> store_cash1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[4]); } }

            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
            {
                return __ts_internal_resources;
            }

            /// <summary>
            /// CashPack is the fourth group in Icon's flattened list. Its five entries take
            /// positions 28 to 32 there, after 4 + 8 + 8 + 8 = 28 earlier entries.
            /// </summary>
            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
            {
                if (__ts_internal_recursiveLookupCache != null) {
                    return __ts_internal_recursiveLookupCache;
                }

                var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
                collection.AddRange(GetContents());

                __ts_internal_recursiveLookupCache = collection;
                return __ts_internal_recursiveLookupCache;
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            public static void UnloadAll()
            {
                // Unloads the five CashPack textures only.
                TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

        /// <summary>
        /// WheelIcon holds ten textures from two naming families, Forklift_wheel and Wheel_Truck,
        /// mixed in one list.
        /// </summary>
        public sealed class WheelIcon
        {
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
            private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
            private WheelIcon() {
            }

            static WheelIcon()
            {
                // The order mixes the two families. Forklift_wheel04 sits at slot 8, after four
                // truck wheels, and Wheel_Truck_04 is last at slot 9, so neither family forms an
                // unbroken run of slots.
                __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift_wheel01", "Icon/WheelIcon/Forklift_wheel01"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift_wheel03", "Icon/WheelIcon/Forklift_wheel03"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift_wheel02", "Icon/WheelIcon/Forklift_wheel02"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift_wheel05", "Icon/WheelIcon/Forklift_wheel05"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Wheel_Truck_01", "Icon/WheelIcon/Wheel_Truck_01"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Wheel_Truck_02", "Icon/WheelIcon/Wheel_Truck_02"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Wheel_Truck_03", "Icon/WheelIcon/Wheel_Truck_03"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Wheel_Truck_05", "Icon/WheelIcon/Wheel_Truck_05"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift_wheel04", "Icon/WheelIcon/Forklift_wheel04"),
                    new TypeSafe.Resource<UnityEngine.Texture2D>("Wheel_Truck_04", "Icon/WheelIcon/Wheel_Truck_04"),
                });
            }
            /// <summary>
            /// Forklift_wheel01 reads slot 0, the first of the ten entries.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift_wheel01 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[0]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift_wheel03 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[1]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift_wheel02 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[2]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift_wheel05 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[3]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Wheel_Truck_01 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[4]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Wheel_Truck_02 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[5]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Wheel_Truck_03 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[6]); } }
            public static TypeSafe.Resource<UnityEngine.Texture2D> Wheel_Truck_05 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[7]); } }
            /// <summary>
            /// Forklift_wheel04 reads slot 8, not slot 3, because of where its entry sits in the
            /// array above.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift_wheel04 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[8]); } }
            /// <summary>
            /// Wheel_Truck_04 reads slot 9, the highest valid slot for this ten-entry list.
            /// </summary>
            public static TypeSafe.Resource<UnityEngine.Texture2D> Wheel_Truck_04 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)(__ts_internal_resources[9]); } }

            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
            {
                return __ts_internal_resources;
            }

            /// <summary>
            /// This is the last group appended by Icon.GetContentsRecursive. It takes positions 33
            /// to 42, so Wheel_Truck_04 ends up as the 43rd and final flattened entry.
            /// </summary>
            public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
            {
                if (__ts_internal_recursiveLookupCache != null) {
                    return __ts_internal_recursiveLookupCache;
                }

                var collection = new System.Collections.Generic.List<TypeSafe.IResource>();
                collection.AddRange(GetContents());

                __ts_internal_recursiveLookupCache = collection;
                return __ts_internal_recursiveLookupCache;
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>() where TResource : UnityEngine.Object
            {
                return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            public static void UnloadAll()
            {
                // Unloads the ten WheelIcon textures only.
                TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

    }

    public sealed partial class ShowBus
    {
        /// <summary>
        /// Set once by ShowBus's static constructor to a one-entry read-only list.
        /// </summary>
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources;
        private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;
        private ShowBus() {
        }

        /// <summary>
        /// Runs before the first use of any static member of ShowBus, so Particle_System and
        /// GetContents always see the filled list.
        /// </summary>
        static ShowBus()
        {
            // Unlike the Texture2D entries elsewhere, this single entry is a PrefabResource. Its
            // name "Particle System" contains a space, and its accessor is named Particle_System.
            __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[] {
                new TypeSafe.PrefabResource("Particle System", "ShowBus/Particle System"),
            });
        }
        /// <summary>
        /// Reads slot 0, the only slot. The cast to PrefabResource matches the type the entry was
        /// created with.
        /// </summary>
        public static TypeSafe.PrefabResource Particle_System { get { return (TypeSafe.PrefabResource)(__ts_internal_resources[0]); } }

        /// <summary>
        /// Returns the one-element read-only list itself. Callers can read it but cannot add to it.
        /// </summary>
        public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
        {
            return __ts_internal_resources;
        }
    }
}
