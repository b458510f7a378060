/*
 * Exposes the level prefabs of the Forklift_Mode group as named, typed static properties, each
 * reading a fixed slot of the group's resource list and casting it to PrefabResource. GetContents
 * returns that list, and every property and helper reads through it. GetContentsRecursive copies
 * the list once into a lazily built cache and then keeps returning that same copy. The generic
 * overloads filter either list by Unity object type through TypeSafeUtil, and UnloadAll passes the
 * direct list to TypeSafeUtil for unloading. ForkliftCareer_Mode declares its own private static
 * list, its own cache and a private constructor, so its state stays separate from Forklift_Mode's.
 */
using TypeSafe;
using UnityEngine;

public sealed partial class SRResources
{
    public sealed partial class Level
    {
        public sealed partial class Forklift_Mode
        {
            /// <summary>
            /// Level105 maps to slot 61, the lowest index used in this block. The property names
            /// follow no numeric order, so a level number never predicts its slot: Level1 reads 85
            /// and Level160 reads 132.
            /// </summary>
            public static PrefabResource Level105
            {
                // The cast throws InvalidCastException if slot 61 holds some other kind of
                // IResource. A list with 61 or fewer entries makes the indexer throw rather than
                // return null.
                get { return (PrefabResource)GetContents()[61]; }
            }

            public static PrefabResource Level17
            {
                // Every read calls GetContents again and casts afresh. No property caches its
                // result, so a replaced list entry shows up on the next read.
                get { return (PrefabResource)GetContents()[62]; }
            }

            public static PrefabResource Level67
            {
                get { return (PrefabResource)GetContents()[63]; }
            }

            public static PrefabResource Level155
            {
                get { return (PrefabResource)GetContents()[64]; }
            }

            public static PrefabResource Level12
            {
                // Slot 65 is the base 61 plus 4, so Level12 is the fifth entry of this run.
                get { return (PrefabResource)GetContents()[65]; }
            }

            public static PrefabResource Level46
            {
                get { return (PrefabResource)GetContents()[66]; }
            }

            public static PrefabResource Level14
            {
                get { return (PrefabResource)GetContents()[67]; }
            }

            public static PrefabResource Level118
            {
                get { return (PrefabResource)GetContents()[68]; }
            }

            public static PrefabResource Level8
            {
                get { return (PrefabResource)GetContents()[69]; }
            }

            /// <summary>
            /// Level144 reads slot 70, while Level140 reads 80 and Level141 reads 135. Nearby level
            /// numbers can sit far apart in the list.
            /// </summary>
            public static PrefabResource Level144
            {
                get { return (PrefabResource)GetContents()[70]; }
            }

            public static PrefabResource Level78
            {
                get { return (PrefabResource)GetContents()[71]; }
            }

            public static PrefabResource Level59
            {
                get { return (PrefabResource)GetContents()[72]; }
            }

            public static PrefabResource Level36
            {
                get { return (PrefabResource)GetContents()[73]; }
            }

            public static PrefabResource Level152
            {
                get { return (PrefabResource)GetContents()[74]; }
            }

            public static PrefabResource Level128
            {
                get { return (PrefabResource)GetContents()[75]; }
            }

            public static PrefabResource Level15
            {
                get { return (PrefabResource)GetContents()[76]; }
            }

            public static PrefabResource Level13
            {
                get { return (PrefabResource)GetContents()[77]; }
            }

            public static PrefabResource Level5
            {
                // Level5 reads slot 78. Any reordering of the underlying list would silently
                // attach a different prefab to this name, because the index is fixed here.
                get { return (PrefabResource)GetContents()[78]; }
            }

            public static PrefabResource Level119
            {
                get { return (PrefabResource)GetContents()[79]; }
            }

            public static PrefabResource Level140
            {
                get { return (PrefabResource)GetContents()[80]; }
            }

            public static PrefabResource Level81
            {
                get { return (PrefabResource)GetContents()[81]; }
            }

            public static PrefabResource Level9
            {
                get { return (PrefabResource)GetContents()[82]; }
            }

            public static PrefabResource Level157
            {
                get { return (PrefabResource)GetContents()[83]; }
            }

            public static PrefabResource Level94
            {
                get { return (PrefabResource)GetContents()[84]; }
            }

            public static PrefabResource Level1
            {
                // Level1 reads slot 85, 24 places after the first slot, 61. The order follows the
                // list's layout, not the level numbers.
                get { return (PrefabResource)GetContents()[85]; }
            }

            public static PrefabResource Level3
            {
                get { return (PrefabResource)GetContents()[86]; }
            }

            public static PrefabResource Level61
            {
                get { return (PrefabResource)GetContents()[87]; }
            }

            public static PrefabResource Level39
            {
                get { return (PrefabResource)GetContents()[88]; }
            }

            public static PrefabResource Level149
            {
                get { return (PrefabResource)GetContents()[89]; }
            }

            public static PrefabResource Level82
            {
                get { return (PrefabResource)GetContents()[90]; }
            }

            public static PrefabResource Level66
            {
                get { return (PrefabResource)GetContents()[91]; }
            }

            public static PrefabResource Level24
            {
                get { return (PrefabResource)GetContents()[92]; }
            }

            public static PrefabResource Level20
            {
                get { return (PrefabResource)GetContents()[93]; }
            }

            public static PrefabResource Level45
            {
                get { return (PrefabResource)GetContents()[94]; }
            }

            public static PrefabResource Level26
            {
                get { return (PrefabResource)GetContents()[95]; }
            }

            public static PrefabResource Level154
            {
                get { return (PrefabResource)GetContents()[96]; }
            }

            public static PrefabResource Level85
            {
                get { return (PrefabResource)GetContents()[97]; }
            }

            public static PrefabResource Level158
            {
                get { return (PrefabResource)GetContents()[98]; }
            }

            public static PrefabResource Level4
            {
                // Level4 reads slot 99 while Level3 reads 86. Neighbours in level number are not
                // neighbours in the list.
                get { return (PrefabResource)GetContents()[99]; }
            }

            public static PrefabResource Level125
            {
                get { return (PrefabResource)GetContents()[100]; }
            }

            public static PrefabResource Level97
            {
                get { return (PrefabResource)GetContents()[101]; }
            }

            public static PrefabResource Level28
            {
                get { return (PrefabResource)GetContents()[102]; }
            }

            public static PrefabResource Level19
            {
                get { return (PrefabResource)GetContents()[103]; }
            }

            public static PrefabResource Level102
            {
                get { return (PrefabResource)GetContents()[104]; }
            }

            public static PrefabResource Level37
            {
                get { return (PrefabResource)GetContents()[105]; }
            }

            public static PrefabResource Level30
            {
                get { return (PrefabResource)GetContents()[106]; }
            }

            public static PrefabResource Level42
            {
                get { return (PrefabResource)GetContents()[107]; }
            }

            public static PrefabResource Level131
            {
                get { return (PrefabResource)GetContents()[108]; }
            }

            public static PrefabResource Level139
            {
                get { return (PrefabResource)GetContents()[109]; }
            }

            public static PrefabResource Level86
            {
                get { return (PrefabResource)GetContents()[110]; }
            }

            public static PrefabResource Level33
            {
                get { return (PrefabResource)GetContents()[111]; }
            }

            public static PrefabResource Level120
            {
                get { return (PrefabResource)GetContents()[112]; }
            }

            public static PrefabResource Level127
            {
                get { return (PrefabResource)GetContents()[113]; }
            }

            public static PrefabResource Level18
            {
                get { return (PrefabResource)GetContents()[114]; }
            }

            public static PrefabResource Level44
            {
                // Level44 reads slot 115, the 55th property counting from Level105 (115 minus 61
                // plus 1).
                get { return (PrefabResource)GetContents()[115]; }
            }

            public static PrefabResource Level150
            {
                get { return (PrefabResource)GetContents()[116]; }
            }

            public static PrefabResource Level116
            {
                get { return (PrefabResource)GetContents()[117]; }
            }

            public static PrefabResource Level148
            {
                get { return (PrefabResource)GetContents()[118]; }
            }

            public static PrefabResource Level100
            {
                get { return (PrefabResource)GetContents()[119]; }
            }

            public static PrefabResource Level77
            {
                get { return (PrefabResource)GetContents()[120]; }
            }

            public static PrefabResource Level115
            {
                get { return (PrefabResource)GetContents()[121]; }
            }

            public static PrefabResource Level16
            {
                get { return (PrefabResource)GetContents()[122]; }
            }

            public static PrefabResource Level32
            {
                get { return (PrefabResource)GetContents()[123]; }
            }

            public static PrefabResource Level34
            {
                get { return (PrefabResource)GetContents()[124]; }
            }

            public static PrefabResource Level108
            {
                get { return (PrefabResource)GetContents()[125]; }
            }

            public static PrefabResource Level93
            {
                get { return (PrefabResource)GetContents()[126]; }
            }

            public static PrefabResource Level156
            {
                get { return (PrefabResource)GetContents()[127]; }
            }

            public static PrefabResource Level60
            {
                get { return (PrefabResource)GetContents()[128]; }
            }

            public static PrefabResource Level49
            {
                get { return (PrefabResource)GetContents()[129]; }
            }

            public static PrefabResource Level6
            {
                get { return (PrefabResource)GetContents()[130]; }
            }

            public static PrefabResource Level70
            {
                get { return (PrefabResource)GetContents()[131]; }
            }

            public static PrefabResource Level160
            {
                // The highest level number, 160, maps to slot 132, not to the last slot used.
                get { return (PrefabResource)GetContents()[132]; }
            }

            public static PrefabResource Level89
            {
                get { return (PrefabResource)GetContents()[133]; }
            }

            public static PrefabResource Level130
            {
                get { return (PrefabResource)GetContents()[134]; }
            }

            public static PrefabResource Level141
            {
                get { return (PrefabResource)GetContents()[135]; }
            }

            public static PrefabResource Level90
            {
                get { return (PrefabResource)GetContents()[136]; }
            }

            public static PrefabResource Level123
            {
                get { return (PrefabResource)GetContents()[137]; }
            }

            public static PrefabResource Level48
            {
                get { return (PrefabResource)GetContents()[138]; }
            }

            public static PrefabResource Level47
            {
                get { return (PrefabResource)GetContents()[139]; }
            }

            public static PrefabResource Level135
            {
                get { return (PrefabResource)GetContents()[140]; }
            }

            public static PrefabResource Level29
            {
                get { return (PrefabResource)GetContents()[141]; }
            }

            public static PrefabResource Level104
            {
                get { return (PrefabResource)GetContents()[142]; }
            }

            public static PrefabResource Level54
            {
                get { return (PrefabResource)GetContents()[143]; }
            }

            public static PrefabResource Level96
            {
                get { return (PrefabResource)GetContents()[144]; }
            }

            public static PrefabResource Level43
            {
                get { return (PrefabResource)GetContents()[145]; }
            }

            public static PrefabResource Level151
            {
                get { return (PrefabResource)GetContents()[146]; }
            }

            public static PrefabResource Level111
            {
                // Level111 reads slot 147. As with every getter here, a null entry in that slot
                // casts to null rather than throwing.
                get { return (PrefabResource)GetContents()[147]; }
            }

            public static PrefabResource Level41
            {
                get { return (PrefabResource)GetContents()[148]; }
            }

            public static PrefabResource Level112
            {
                get { return (PrefabResource)GetContents()[149]; }
            }

            public static PrefabResource Level134
            {
                get { return (PrefabResource)GetContents()[150]; }
            }

            public static PrefabResource Level21
            {
                get { return (PrefabResource)GetContents()[151]; }
            }

            public static PrefabResource Level62
            {
                get { return (PrefabResource)GetContents()[152]; }
            }

            public static PrefabResource Level98
            {
                get { return (PrefabResource)GetContents()[153]; }
            }

            public static PrefabResource Level31
            {
                get { return (PrefabResource)GetContents()[154]; }
            }

            public static PrefabResource Level63
            {
                get { return (PrefabResource)GetContents()[155]; }
            }

            public static PrefabResource Level69
            {
                get { return (PrefabResource)GetContents()[156]; }
            }

            public static PrefabResource Level25
            {
                get { return (PrefabResource)GetContents()[157]; }
            }

            public static PrefabResource Level22
            {
                get { return (PrefabResource)GetContents()[158]; }
            }

            public static PrefabResource Level7
            {
                get { return (PrefabResource)GetContents()[159]; }
            }

            /// <summary>
            /// Level107 reads slot 160, the last one used. Slots 61 through 160 give exactly 100
            /// consecutive entries, one per property, with none skipped or shared.
            /// </summary>
            public static PrefabResource Level107
            {
                get { return (PrefabResource)GetContents()[160]; }
            }

            /// <summary>
            /// Returns the same static list reference on every call, not a copy. Whatever that list
            /// holds is exactly what the properties index into and what the helpers below filter or
            /// unload.
            /// </summary>
            public static System.Collections.Generic.IList<IResource> GetContents()
            {
                // If the field is still null, this returns null, and each property getter then
                // throws NullReferenceException when it indexes the result.
                return __ts_internal_resources; 
            }

            /// <summary>
            /// Builds the recursive view lazily. The first call copies the direct contents into a
            /// new List and stores it, and later calls return that stored list without consulting
            /// GetContents again.
            /// </summary>
            public static System.Collections.Generic.IList<IResource> GetContentsRecursive()
            {
                // A null cache means it has not been built yet. Nothing in this code resets the
                // field once it is set, so the first snapshot is kept for the life of the class.
                if (__ts_internal_recursiveLookupCache != null)
                {
                    return __ts_internal_recursiveLookupCache;
                }
                else
                {
                    var cache = new System.Collections.Generic.List<IResource>();
                    // AddRange copies the entries present at this moment, so the cache has the
                    // same count and order as GetContents had then. If GetContents returned null,
                    // AddRange throws ArgumentNullException before the cache is stored.
                    cache.AddRange(GetContents());

                    // The cache field is assigned only after the copy finishes. If AddRange threw,
                    // the field stays null and the next call tries again.
                    __ts_internal_recursiveLookupCache = cache;
                    return __ts_internal_recursiveLookupCache;
                }
            }

            /// <summary>
            /// Filters the direct list through TypeSafeUtil.GetResourcesOfType. Object in the
            /// constraint resolves to UnityEngine.Object through the using directive, so TResource
            /// must be a Unity object type such as GameObject.
            /// </summary>
            public static System.Collections.Generic.List<Resource<TResource>> GetContents<TResource>()
                where TResource : Object
            {
                return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
            }

            public static System.Collections.Generic.List<Resource<TResource>> GetContentsRecursive<TResource>()
                where TResource : Object
            {
                // Same filter applied to the cached copy. It gives the same result as the
                // non-recursive overload only while the direct list is unchanged since the cache
                // was built.
                return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
            }

            public static void UnloadAll()
            {
                // Hands only the direct list to TypeSafeUtil.UnloadAll. Calling it does not touch
                // or clear the recursive cache field.
                TypeSafeUtil.UnloadAll(GetContents());
            }

            private void UnloadAllRecursive()
            {
                // The recursive list is a copy of the direct list, so this targets the same
                // entries UnloadAll does, read through the cache. Calling it also builds the cache
                // if it is still null.
                TypeSafeUtil.UnloadAll(GetContentsRecursive());
            }
        }

        public sealed partial class ForkliftCareer_Mode
        {
            /// <summary>
            /// This resource list is static and private to ForkliftCareer_Mode, so it belongs to
            /// this class alone. Forklift_Mode's GetContents cannot reach it by this simple name.
            /// </summary>
            private static System.Collections.Generic.IList<IResource> __ts_internal_resources;

            /// <summary>
            /// The cache slot paired with the list above, also private to this class. It starts as
            /// null until something assigns it.
            /// </summary>
            private static System.Collections.Generic.IList<IResource> __ts_internal_recursiveLookupCache;

            /// <summary>
            /// The private constructor stops code outside the class from creating instances, so
            /// outside callers can use only its static members.
            /// </summary>
            private ForkliftCareer_Mode()
            {
            }
        }
    }
}
