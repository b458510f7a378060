/*
 * Exposes fixed catalogues of game assets as static typed properties: level prefabs under Level,
 * and Texture2D entries under CarTex with one nested class per forklift texture folder. Each
 * static constructor fills a read-only list of name/path entries. Each property casts the entry at
 * a fixed slot of that list, so the list order and the property indices must stay in step.
 * GetContents hands back a class's own list, while GetContentsRecursive builds a list of the
 * class's entries followed by those of its nested groups once, then reuses it. The generic
 * overloads and the unload methods pass these lists on to TypeSafeUtil.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;
using TypeSafe;
using Object = UnityEngine.Object;

public sealed partial class SRResources
{
	public sealed partial class Level
	{
		public sealed partial class ForkliftCareer_Mode
		{
			/// <summary>
			/// Reads slot 84 of this mode's resource list and casts it to PrefabResource. If
			/// entries are inserted or reordered, this getter returns a different prefab. If the
			/// slot holds a resource of another type, the getter throws InvalidCastException.
			/// </summary>
			public static PrefabResource ForkliftCareer_Level1_Wave2
			{
				get { return (PrefabResource)__ts_internal_resources[84]; }
			}

			public static PrefabResource ForkliftCareer_Level2_Wave8
			{
				get { return (PrefabResource)__ts_internal_resources[85]; }
			}

			public static PrefabResource ForkliftCareer_Level1
			{
				get { return (PrefabResource)__ts_internal_resources[86]; }
			}

			public static PrefabResource ForkliftCareer_Level3_Wave5
			{
				get { return (PrefabResource)__ts_internal_resources[87]; }
			}

			public static PrefabResource ForkliftCareer_Level7_Wave12
			{
				get { return (PrefabResource)__ts_internal_resources[88]; }
			}

			public static PrefabResource ForkliftCareer_Level3_Wave10
			{
				get { return (PrefabResource)__ts_internal_resources[89]; }
			}

			/// <summary>
			/// Slots 84 to 94 are not in level or wave order. For example, Level8_Wave18 is slot 90
			/// while Level2_Wave3 is slot 91, so the slot number, not the name, decides which
			/// prefab comes back.
			/// </summary>
			public static PrefabResource ForkliftCareer_Level8_Wave18
			{
				get { return (PrefabResource)__ts_internal_resources[90]; }
			}

			public static PrefabResource ForkliftCareer_Level2_Wave3
			{
				get { return (PrefabResource)__ts_internal_resources[91]; }
			}

			public static PrefabResource ForkliftCareer_Level1_Wave5
			{
				get { return (PrefabResource)__ts_internal_resources[92]; }
			}

			public static PrefabResource ForkliftCareer_Level4_Wave8
			{
				get { return (PrefabResource)__ts_internal_resources[93]; }
			}

			public static PrefabResource ForkliftCareer_Level8_Wave8
			{
				get { return (PrefabResource)__ts_internal_resources[94]; }
			}

			/// <summary>
			/// Returns the stored list itself rather than a copy, so every caller shares the same
			/// instance.
			/// </summary>
			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// This mode has no nested groups, so the recursive list holds exactly the entries of
			/// GetContents. It is, however, a separate List built on the first call.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				// Once the cache is set, the same List instance is returned from then on. A caller
				// that adds to or removes from the returned list changes what every later caller
				// receives.
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				// The list is filled completely before it is stored in the field, so the cached
				// field never holds a partly filled list.
				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			/// <summary>
			/// This overload only chooses the non-recursive list as input. The selection by
			/// TResource is done inside TypeSafeUtil.GetResourcesOfType.
			/// </summary>
			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			/// <summary>
			/// Same as the overload above, but the input is the recursive list, which is built and
			/// cached first if needed.
			/// </summary>
			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Unloads only the entries in this class's own list, through TypeSafeUtil.UnloadAll.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			/// <summary>
			/// Unloads the recursive list. As a side effect, it builds and stores the recursive
			/// cache if no earlier call has done so.
			/// </summary>
			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
		} // ForkliftCareer_Mode

		/// <summary>
		/// One-prefab catalogue. It keeps its own storage fields and static constructor, so it does
		/// not share state with ForkliftCareer_Mode.
		/// </summary>
		public sealed class ForkliftChallenge_Mode
		{
			/// <summary>
			/// Runs before the first use of any static member, so the getter and GetContents always
			/// see a filled list. The first argument of each entry is the short name and the second
			/// is the asset path. Wrapping the array in ReadOnlyCollection makes writes through the
			/// returned IList throw NotSupportedException.
			/// </summary>
			static ForkliftChallenge_Mode()
			{
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new PrefabResource("ForkliftChallenge_Level100", "Level/ForkliftChallenge Mode/ForkliftChallenge_Level100")
						});
			}

			/// <summary>
			/// Private, so no code outside the class can create an instance. Every public member is
			/// static.
			/// </summary>
			ForkliftChallenge_Mode()
			{
			}

			/// <summary>
			/// Slot 0 is the only entry, so the list's valid indices are 0 to 0.
			/// </summary>
			public static PrefabResource ForkliftChallenge_Level100
			{
				get { return (PrefabResource)__ts_internal_resources[0]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// With no nested groups, the first call copies the single entry into a new List,
			/// stores it in the cache and returns it. Later calls return that same List.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Unloads just the one prefab in this class's list.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			/// <summary>
			/// Set once by the static constructor. It is read by the property getter and by
			/// GetContents.
			/// </summary>
			static IList<IResource> __ts_internal_resources;
			/// <summary>
			/// Null until GetContentsRecursive first runs; once non-null, the flattened list is
			/// ready to reuse.
			/// </summary>
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // ForkliftChallenge_Mode
	} // Level

	public sealed partial class CarTex
	{
		/// <summary>
		/// Builds ten Texture2D entries in the order listed, and the getters below index this
		/// order. For example, wheel05 is slot 3 and Forklift_Wheel01 is slot 7, so swapping two
		/// lines here silently swaps which texture those properties return.
		/// </summary>
		static CarTex()
		{
			__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
						new Resource<Texture2D>("Forklift_Wheel05", "CarTex/Forklift_Wheel05"),
						new Resource<Texture2D>("wheel04", "CarTex/wheel04"),
						new Resource<Texture2D>("wheel02", "CarTex/wheel02"),
						new Resource<Texture2D>("wheel05", "CarTex/wheel05"),
						new Resource<Texture2D>("Forklift_Wheel04", "CarTex/Forklift_Wheel04"),
						new Resource<Texture2D>("Forklift_Wheel02", "CarTex/Forklift_Wheel02"),
						new Resource<Texture2D>("wheel01", "CarTex/wheel01"),
						new Resource<Texture2D>("Forklift_Wheel01", "CarTex/Forklift_Wheel01"),
						new Resource<Texture2D>("Forklift_Wheel03", "CarTex/Forklift_Wheel03"),
						new Resource<Texture2D>("wheel03", "CarTex/wheel03")
					});
		}

		/// <summary>
		/// Private, so the class cannot be instantiated from outside; its members are used
		/// statically.
		/// </summary>
		CarTex()
		{
		}

		public static Resource<Texture2D> Forklift_Wheel05
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
		}

		public static Resource<Texture2D> wheel04
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
		}

		public static Resource<Texture2D> wheel02
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
		}

		public static Resource<Texture2D> wheel05
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
		}

		public static Resource<Texture2D> Forklift_Wheel04
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
		}

		public static Resource<Texture2D> Forklift_Wheel02
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[5]; }
		}

		public static Resource<Texture2D> wheel01
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[6]; }
		}

		public static Resource<Texture2D> Forklift_Wheel01
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[7]; }
		}

		public static Resource<Texture2D> Forklift_Wheel03
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[8]; }
		}

		/// <summary>
		/// wheel03 is the last of the ten slots, so valid indices run from 0 to 9.
		/// </summary>
		public static Resource<Texture2D> wheel03
		{
			get { return (Resource<Texture2D>)__ts_internal_resources[9]; }
		}

		/// <summary>
		/// Covers only the ten textures directly in CarTex. The nested forklift groups are reached
		/// through GetContentsRecursive.
		/// </summary>
		public static IList<IResource> GetContents()
		{
			return __ts_internal_resources;
		}

		/// <summary>
		/// Flattens this folder and its nested groups. The own ten textures come first, then each
		/// group's recursive list in the fixed order 08, 04, 02, 07, 03, 06, 05, 01, which is not
		/// numeric. With five textures each in 08, 04, 02, 07 and 03, positions 0–9 are CarTex's
		/// own, 10–14 Forklift08, 15–19 Forklift04, 20–24 Forklift02, 25–29 Forklift07 and 30–34
		/// Forklift03.
		/// </summary>
		public static IList<IResource> GetContentsRecursive()
		{
			if (__ts_internal_recursiveLookupCache != null)
				return __ts_internal_recursiveLookupCache;

			var cache = new List<IResource>();
			cache.AddRange(GetContents());
			// Touching a group here runs its static constructor if it has not yet run. It also
			// builds and caches that group's own recursive list.
			cache.AddRange(SRResources.CarTex.Forklift08.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift04.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift02.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift07.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift03.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift06.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift05.GetContentsRecursive());
			cache.AddRange(SRResources.CarTex.Forklift01.GetContentsRecursive());
			// Assigned only after every group has been appended. Later calls return this same list
			// without asking the groups again.
			__ts_internal_recursiveLookupCache = cache;

			return __ts_internal_recursiveLookupCache;
		}

		public static List<Resource<TResource>> GetContents<TResource>()
			where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}

		/// <summary>
		/// The type selection runs over the flattened list, so it spans CarTex and all nested
		/// forklift groups.
		/// </summary>
		public static List<Resource<TResource>> GetContentsRecursive<TResource>()
			where TResource : UnityEngine.Object
		{
			return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
		}

		/// <summary>
		/// Unloads only the ten textures in CarTex's own list. Textures in the nested groups are
		/// not passed to TypeSafeUtil here.
		/// </summary>
		public static void UnloadAll()
		{
			TypeSafeUtil.UnloadAll(GetContents());
		}

		/// <summary>
		/// Passes the full flattened list, with CarTex's own textures and those of every nested
		/// group, to TypeSafeUtil.UnloadAll, building the cache first if needed.
		/// </summary>
		void UnloadAllRecursive()
		{
			TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}

		/// <summary>
		/// Filled once by the static constructor above and shared by every getter and GetContents.
		/// </summary>
		static IList<IResource> __ts_internal_resources;
		/// <summary>
		/// Null until the first GetContentsRecursive call, then holds the combined list of CarTex
		/// and its groups.
		/// </summary>
		static IList<IResource> __ts_internal_recursiveLookupCache;

		/// <summary>
		/// Texture group for the Forklift08 folder. It has no nested groups, so its recursive list
		/// equals its own five entries.
		/// </summary>
		public sealed class Forklift08
		{
			/// <summary>
			/// Entries are not in name order (02, 04, 05, 03, 01), and the getters below depend on
			/// this exact order.
			/// </summary>
			static Forklift08()
			{
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new Resource<Texture2D>("Forklift08_02", "CarTex/Forklift08/Forklift08_02"),
							new Resource<Texture2D>("Forklift08_04", "CarTex/Forklift08/Forklift08_04"),
							new Resource<Texture2D>("Forklift08_05", "CarTex/Forklift08/Forklift08_05"),
							new Resource<Texture2D>("Forklift08_03", "CarTex/Forklift08/Forklift08_03"),
							new Resource<Texture2D>("Forklift08_01", "CarTex/Forklift08/Forklift08_01")
						});
			}

			Forklift08()
			{
			}

			public static Resource<Texture2D> Forklift08_02
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
			}

			public static Resource<Texture2D> Forklift08_04
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
			}

			public static Resource<Texture2D> Forklift08_05
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
			}

			public static Resource<Texture2D> Forklift08_03
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
			}

			public static Resource<Texture2D> Forklift08_01
			{
				// Forklift08_01 is slot 4, the last one, because it is listed last in the static
				// constructor.
				get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// As a leaf group, this copies its five entries into a new List once. It is also
			/// called by CarTex.GetContentsRecursive, which then holds the same entries.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Unloads the five Forklift08 textures only.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			static IList<IResource> __ts_internal_resources;
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // Forklift08

		/// <summary>
		/// Texture group for the Forklift04 folder, with five entries and no nested groups.
		/// </summary>
		public sealed class Forklift04
		{
			static Forklift04()
			{
				// Listed order is 5, 2, 1, 4, 3, so slot numbers differ from the numeric suffixes.
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new Resource<Texture2D>("Forklift04_5", "CarTex/Forklift04/Forklift04_5"),
							new Resource<Texture2D>("Forklift04_2", "CarTex/Forklift04/Forklift04_2"),
							new Resource<Texture2D>("Forklift04_1", "CarTex/Forklift04/Forklift04_1"),
							new Resource<Texture2D>("Forklift04_4", "CarTex/Forklift04/Forklift04_4"),
							new Resource<Texture2D>("Forklift04_3", "CarTex/Forklift04/Forklift04_3")
						});
			}

			Forklift04()
			{
			}

			public static Resource<Texture2D> Forklift04_5
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
			}

			public static Resource<Texture2D> Forklift04_2
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
			}

			/// <summary>
			/// Forklift04_1 sits at slot 2, matching its third place in the static constructor.
			/// </summary>
			public static Resource<Texture2D> Forklift04_1
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
			}

			public static Resource<Texture2D> Forklift04_4
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
			}

			public static Resource<Texture2D> Forklift04_3
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Builds a one-time copy of the five entries. CarTex places this copy at positions
			/// 15–19 of its flattened list.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			static IList<IResource> __ts_internal_resources;
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // Forklift04

		/// <summary>
		/// Texture group for the Forklift02 folder, with five entries and no nested groups.
		/// </summary>
		public sealed class Forklift02
		{
			static Forklift02()
			{
				// Listed order is 1, 5, 4, 2, 3; the getters index this sequence, so Forklift02_2
				// is slot 3.
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new Resource<Texture2D>("Forklift02_1", "CarTex/Forklift02/Forklift02_1"),
							new Resource<Texture2D>("Forklift02_5", "CarTex/Forklift02/Forklift02_5"),
							new Resource<Texture2D>("Forklift02_4", "CarTex/Forklift02/Forklift02_4"),
							new Resource<Texture2D>("Forklift02_2", "CarTex/Forklift02/Forklift02_2"),
							new Resource<Texture2D>("Forklift02_3", "CarTex/Forklift02/Forklift02_3")
						});
			}

			Forklift02()
			{
			}

			public static Resource<Texture2D> Forklift02_1
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
			}

			public static Resource<Texture2D> Forklift02_5
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
			}

			public static Resource<Texture2D> Forklift02_4
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
			}

			public static Resource<Texture2D> Forklift02_2
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
			}

			public static Resource<Texture2D> Forklift02_3
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Copies the five entries into a cached List on the first call. CarTex places them at
			/// positions 20–24 of its flattened list.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			static IList<IResource> __ts_internal_resources;
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // Forklift02

		/// <summary>
		/// Texture group for the Forklift07 folder, with five entries and no nested groups.
		/// </summary>
		public sealed class Forklift07
		{
			static Forklift07()
			{
				// Entry names and the last path segment start with lowercase forklift07_, and the
				// property names follow the same spelling. Listed order is 02, 03, 04, 01, 05.
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new Resource<Texture2D>("forklift07_02", "CarTex/Forklift07/forklift07_02"),
							new Resource<Texture2D>("forklift07_03", "CarTex/Forklift07/forklift07_03"),
							new Resource<Texture2D>("forklift07_04", "CarTex/Forklift07/forklift07_04"),
							new Resource<Texture2D>("forklift07_01", "CarTex/Forklift07/forklift07_01"),
							new Resource<Texture2D>("forklift07_05", "CarTex/Forklift07/forklift07_05")
						});
			}

			Forklift07()
			{
			}

			public static Resource<Texture2D> forklift07_02
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
			}

			public static Resource<Texture2D> forklift07_03
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
			}

			public static Resource<Texture2D> forklift07_04
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
			}

			public static Resource<Texture2D> forklift07_01
			{
				// forklift07_01 is slot 3 because it is listed fourth.
				get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
			}

			public static Resource<Texture2D> forklift07_05
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Leaf group: the recursive list is a cached copy of the five entries, placed at
			/// positions 25–29 of CarTex's flattened list.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			static IList<IResource> __ts_internal_resources;
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // Forklift07

		/// <summary>
		/// Texture group for the Forklift03 folder, with five entries and no nested groups.
		/// </summary>
		public sealed class Forklift03
		{
			static Forklift03()
			{
				// Listed order is 4, 1, 2, 3, 5, so Forklift03_4 is slot 0 and Forklift03_5 is
				// slot 4.
				__ts_internal_resources = new ReadOnlyCollection<IResource>(new IResource[] {
							new Resource<Texture2D>("Forklift03_4", "CarTex/Forklift03/Forklift03_4"),
							new Resource<Texture2D>("Forklift03_1", "CarTex/Forklift03/Forklift03_1"),
							new Resource<Texture2D>("Forklift03_2", "CarTex/Forklift03/Forklift03_2"),
							new Resource<Texture2D>("Forklift03_3", "CarTex/Forklift03/Forklift03_3"),
							new Resource<Texture2D>("Forklift03_5", "CarTex/Forklift03/Forklift03_5")
						});
			}

			Forklift03()
			{
			}

			public static Resource<Texture2D> Forklift03_4
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[0]; }
			}

			public static Resource<Texture2D> Forklift03_1
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[1]; }
			}

			public static Resource<Texture2D> Forklift03_2
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[2]; }
			}

			public static Resource<Texture2D> Forklift03_3
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[3]; }
			}

			public static Resource<Texture2D> Forklift03_5
			{
				get { return (Resource<Texture2D>)__ts_internal_resources[4]; }
			}

			public static IList<IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Cached copy of the five entries, placed at positions 30–34 of CarTex's flattened
			/// list.
			/// </summary>
			public static IList<IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
					return __ts_internal_recursiveLookupCache;

				var cache = new List<IResource>();
				cache.AddRange(GetContents());
				__ts_internal_recursiveLookupCache = cache;

				return __ts_internal_recursiveLookupCache;
			}

			public static List<Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			public static List<Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
			{
				return TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Unloads the five Forklift03 textures only.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafeUtil.UnloadAll(GetContents());
			}

			void UnloadAllRecursive()
			{
				TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}

			static IList<IResource> __ts_internal_resources;
			static IList<IResource> __ts_internal_recursiveLookupCache;
		} // Forklift03

		public sealed partial class Forklift06
		{
			/// <summary>
			/// Private, so Forklift06 cannot be instantiated from outside the class.
			/// </summary>
			Forklift06()
			{
			}

			/// <summary>
			/// Entry list for the Forklift06 group. CarTex.GetContentsRecursive reaches it through
			/// Forklift06.GetContentsRecursive, placing it after Forklift03 and before Forklift05.
			/// </summary>
			static IList<IResource> __ts_internal_resources;
			/// <summary>
			/// Holds Forklift06's flattened list once it has been built; it stays null before that.
			/// </summary>
			static IList<IResource> __ts_internal_recursiveLookupCache;
		}
	} // CarTex
} // SRResources
