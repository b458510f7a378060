/*
 * Provides static, strongly typed handles to texture resources, grouped into nested classes by
 * folder, so callers pick a texture through a property instead of a path string. Each group builds
 * one read-only array of TypeSafe.Resource entries, and each entry pairs a name with a path. The
 * named properties read entries back by fixed index and cast them to the texture type. GetContents
 * returns that array, GetContentsRecursive copies it once into a cached list, and the generic and
 * unload methods pass those lists to TypeSafe.TypeSafeUtil. Property indices depend on array
 * order, so moving an entry means renumbering its property.
 */
using System;
using System.Collections.Generic;
using TypeSafe;
using System.Collections.ObjectModel;
using UnityEngine;

// ReSharper disable RedundantNameQualifier

public sealed partial class SRResources
{
	public sealed partial class CarTex
	{
		public sealed partial class Forklift06
		{
			/// <summary>
			/// The static constructor runs once, before the first use of any static member of
			/// Forklift06, so every property and method below always sees the assigned entry list.
			/// </summary>
			static Forklift06()
			{
				// Wrapping the array in ReadOnlyCollection lets GetContents hand out the shared
				// list directly; writes through its IList interface throw NotSupportedException
				// instead of changing the catalog. Each entry pairs a name with its path under
				// CarTex/Forklift06, and its position here fixes the index that the matching
				// property reads.
				__ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[]
				{
					new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift06_1", "CarTex/Forklift06/Forklift06_1"),
					new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift06_4", "CarTex/Forklift06/Forklift06_4"),
					new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift06_3", "CarTex/Forklift06/Forklift06_3"),
					new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift06_2", "CarTex/Forklift06/Forklift06_2"),
					new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift06_5", "CarTex/Forklift06/Forklift06_5"),
				});
			}

			/// <summary>
			/// Each getter reads a hard-coded index and casts the entry from IResource back to
			/// Resource&lt;Texture2D&gt;. Forklift06_4 reads index 1 because it is the second entry
			/// in the array, not index 3. If the array is reordered and these getters are not
			/// renumbered, they return the wrong texture; a non-texture entry at the index would
			/// throw InvalidCastException.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift06_1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift06_4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift06_3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift06_2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
			/// <summary>
			/// Index 4 is the last of the five entries. An index of 5 or more would throw
			/// ArgumentOutOfRangeException from the read-only collection.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift06_5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }

			/// <summary>
			/// Returns the shared read-only list itself, not a copy, so every call yields the same
			/// instance in declaration order.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Builds the flattened list once and then reuses it. The first call copies the direct
			/// entries into a new List, and later calls return that same object. Forklift06
			/// declares no nested groups, so the result holds the same five entries as GetContents,
			/// in the same order.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
			{
				// The cache is null only before the first call and is never cleared, so later
				// calls skip the copy.
				if (__ts_internal_recursiveLookupCache != null)
				{
					return __ts_internal_recursiveLookupCache;
				}

				// The buffer is an ordinary List, unlike the read-only source. Because it is
				// cached and returned directly, all callers share it, and a change made through it
				// is seen by every later call.
				var buffer = new System.Collections.Generic.List<TypeSafe.IResource>();

				// AddRange keeps the source order, so index 1 of the cached list is still
				// Forklift06_4.
				buffer.AddRange(GetContents());

				__ts_internal_recursiveLookupCache = buffer;
				return __ts_internal_recursiveLookupCache;
			}

			/// <summary>
			/// Gives a typed view of the direct entries: the list from GetContents goes to
			/// TypeSafeUtil.GetResourcesOfType, which returns a new List of
			/// Resource&lt;TResource&gt;. The constraint limits TResource to Unity object types.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			/// <summary>
			/// Same as the generic GetContents, but its input is the cached recursive list. For
			/// this class both inputs hold the same entries, and calling this also fills the cache
			/// if it is still empty.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Passes only the direct entries to TypeSafeUtil.UnloadAll. The entry list itself is
			/// not changed here, so the properties still return the same handles afterwards.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
			}

			/// <summary>
			/// Runs the same unload as UnloadAll but over GetContentsRecursive, so it also builds
			/// and stores the cached list when that has not happened yet.
			/// </summary>
			private void UnloadAllRecursive()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
		}

		/// <summary>
		/// Has the same layout as Forklift06, but assigns the entry list in a field initializer
		/// rather than a static constructor. In both cases the list is set before any static member
		/// is used.
		/// </summary>
		public sealed class Forklift05
		{
			/// <summary>
			/// Array order, not name order, sets the indices: Forklift05_2 is index 0, and
			/// Forklift05_1 comes last at index 4.
			/// </summary>
			private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[]
			{
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift05_2", "CarTex/Forklift05/Forklift05_2"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift05_4", "CarTex/Forklift05/Forklift05_4"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift05_3", "CarTex/Forklift05/Forklift05_3"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift05_5", "CarTex/Forklift05/Forklift05_5"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift05_1", "CarTex/Forklift05/Forklift05_1"),
			});

			/// <summary>
			/// Each property has the same name as its entry, and its index is that entry's position
			/// in the array above. For example, Forklift05_4 is second and reads index 1.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift05_2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift05_4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift05_3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift05_5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
			/// <summary>
			/// Forklift05_1 reads index 4 because it is the fifth entry, even though its suffix is
			/// 1.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift05_1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }

			/// <summary>
			/// The private constructor stops outside code from creating instances, so the class is
			/// used only through its static members.
			/// </summary>
			private Forklift05() {}

			/// <summary>
			/// Returns the shared read-only list, not a copy, with the five Forklift05 entries in
			/// array order.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Holds the flattened list once GetContentsRecursive has built it, and stays null
			/// until then.
			/// </summary>
			private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;

			/// <summary>
			/// Copies the direct entries into a new List on the first call, stores it, and returns
			/// that same List on every later call. With no nested groups, its contents match
			/// GetContents.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
				{
					return __ts_internal_recursiveLookupCache;
				}

				var buffer = new System.Collections.Generic.List<TypeSafe.IResource>();

				buffer.AddRange(GetContents());

				__ts_internal_recursiveLookupCache = buffer;
				return __ts_internal_recursiveLookupCache;
			}

			/// <summary>
			/// Hands the direct entry list to TypeSafeUtil.GetResourcesOfType and returns its typed
			/// List of Resource&lt;TResource&gt;.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			/// <summary>
			/// Uses the cached recursive list as input, so the first call here also fills the
			/// cache.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Unloads through TypeSafeUtil using only the direct entries; the catalog list itself
			/// is left as it is.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
			}

			/// <summary>
			/// Unloads through the recursive list, which is built and cached first if this is its
			/// first use.
			/// </summary>
			private void UnloadAllRecursive()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
		}

		/// <summary>
		/// Has the same layout as Forklift05, with a different order: Forklift01_5 comes first in
		/// its array.
		/// </summary>
		public sealed class Forklift01
		{
			/// <summary>
			/// The five entries sit under CarTex/Forklift01. Their order here is the order the
			/// properties below depend on.
			/// </summary>
			private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[]
			{
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift01_5", "CarTex/Forklift01/Forklift01_5"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift01_3", "CarTex/Forklift01/Forklift01_3"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift01_2", "CarTex/Forklift01/Forklift01_2"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift01_1", "CarTex/Forklift01/Forklift01_1"),
				new TypeSafe.Resource<UnityEngine.Texture2D>("Forklift01_4", "CarTex/Forklift01/Forklift01_4"),
			});

			/// <summary>
			/// Forklift01_5 reads index 0 because it is the first array entry. Forklift01_1 reads
			/// index 3 because it is the fourth.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift01_5 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift01_3 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift01_2 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift01_1 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
			/// <summary>
			/// Forklift01_4 is the fifth entry, so it reads the last valid index, 4.
			/// </summary>
			public static TypeSafe.Resource<UnityEngine.Texture2D> Forklift01_4 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }

			private Forklift01() {}

			/// <summary>
			/// Returns the same read-only list instance on every call.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
			{
				return __ts_internal_resources;
			}

			/// <summary>
			/// Starts null and receives the flattened copy on the first GetContentsRecursive call.
			/// </summary>
			private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;

			/// <summary>
			/// Lazy build and reuse: the first call copies the entries into a List and caches it,
			/// and later calls return the cached List unchanged.
			/// </summary>
			public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
			{
				if (__ts_internal_recursiveLookupCache != null)
				{
					return __ts_internal_recursiveLookupCache;
				}

				var buffer = new System.Collections.Generic.List<TypeSafe.IResource>();

				buffer.AddRange(GetContents());

				__ts_internal_recursiveLookupCache = buffer;
				return __ts_internal_recursiveLookupCache;
			}

			/// <summary>
			/// The typed result comes from TypeSafeUtil.GetResourcesOfType applied to the direct
			/// entries.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
			}

			/// <summary>
			/// Uses the recursive list as input, so its cache gets filled as a side effect.
			/// </summary>
			public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>()
					where TResource : UnityEngine.Object
			{
				return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
			}

			/// <summary>
			/// Only the direct entries are passed to TypeSafeUtil.UnloadAll.
			/// </summary>
			public static void UnloadAll()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
			}

			/// <summary>
			/// Unloads over the recursive list, creating and caching it first when it is still
			/// null.
			/// </summary>
			private void UnloadAllRecursive()
			{
				TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
			}
		}
	}

	/// <summary>
	/// Groups fourteen textures found directly under the GUI path prefix. Several file names
	/// contain hyphens, which C# identifiers cannot hold, so the property names below differ from
	/// the entry names.
	/// </summary>
	public sealed class GUI
	{
		/// <summary>
		/// The entry names keep the original spelling, hyphens included, such as
		/// "camera-64x64-dark". The paths add the GUI/ prefix to that name.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[]
		{
			new TypeSafe.Resource<UnityEngine.Texture2D>("camera-64x64-dark", "GUI/camera-64x64-dark"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_UV_ShowTexture_On", "GUI/ProBuilderGUI_UV_ShowTexture_On"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_UV_ShowTexture_Off", "GUI/ProBuilderGUI_UV_ShowTexture_Off"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_UV_Manip_Off", "GUI/ProBuilderGUI_UV_Manip_Off"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Vertex-Off_Small-Pro", "GUI/ProBuilderGUI_Mode_Vertex-Off_Small-Pro"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("GenericIcons_16px_Eye_Off", "GUI/GenericIcons_16px_Eye_Off"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Face-Off_Small-Pro", "GUI/ProBuilderGUI_Mode_Face-Off_Small-Pro"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("camera-64x64", "GUI/camera-64x64"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Edge-Off_Small", "GUI/ProBuilderGUI_Mode_Edge-Off_Small"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Vertex-Off_Small", "GUI/ProBuilderGUI_Mode_Vertex-Off_Small"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("GenericIcons_16px_Eye_On", "GUI/GenericIcons_16px_Eye_On"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_UV_Manip_On", "GUI/ProBuilderGUI_UV_Manip_On"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Edge-Off_Small-Pro", "GUI/ProBuilderGUI_Mode_Edge-Off_Small-Pro"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("ProBuilderGUI_Mode_Face-Off_Small", "GUI/ProBuilderGUI_Mode_Face-Off_Small"),
		});

		/// <summary>
		/// The private constructor means the class is used only through its static members.
		/// </summary>
		private GUI() {}

		/// <summary>
		/// Hyphens are dropped to form the identifier, so "camera-64x64-dark" becomes
		/// camera64x64dark. The name string stored in the entry keeps the hyphens.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> camera64x64dark { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_UV_ShowTexture_On { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_UV_ShowTexture_Off { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_UV_Manip_Off { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
		/// <summary>
		/// "ProBuilderGUI_Mode_Vertex-Off_Small-Pro" loses both hyphens and becomes
		/// ProBuilderGUI_Mode_VertexOff_SmallPro, still reading index 4 where that entry sits.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_VertexOff_SmallPro { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> GenericIcons_16px_Eye_Off { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[5]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_FaceOff_SmallPro { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[6]; } }
		/// <summary>
		/// camera64x64 reads index 7, far from its dark variant at index 0, because indices follow
		/// array order rather than name grouping.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> camera64x64 { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[7]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_EdgeOff_Small { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[8]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_VertexOff_Small { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[9]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> GenericIcons_16px_Eye_On { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[10]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_UV_Manip_On { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[11]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_EdgeOff_SmallPro { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[12]; } }
		/// <summary>
		/// Index 13 is the fourteenth and last entry; any higher index would throw when read.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> ProBuilderGUI_Mode_FaceOff_Small { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[13]; } }

		/// <summary>
		/// Returns the shared read-only list of all fourteen GUI entries in array order.
		/// </summary>
		public static System.Collections.Generic.IList<TypeSafe.IResource> GetContents()
		{
			return __ts_internal_resources;
		}

		/// <summary>
		/// Null until GetContentsRecursive first runs, then holds the cached flattened copy.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;

		/// <summary>
		/// On the first call, copies the fourteen direct entries into a new List, caches it and
		/// returns it. Later calls return the cached List without copying again.
		/// </summary>
		public static System.Collections.Generic.IList<TypeSafe.IResource> GetContentsRecursive()
		{
			if (__ts_internal_recursiveLookupCache != null)
			{
				return __ts_internal_recursiveLookupCache;
			}

			var buffer = new System.Collections.Generic.List<TypeSafe.IResource>();

			buffer.AddRange(GetContents());

			__ts_internal_recursiveLookupCache = buffer;
			return __ts_internal_recursiveLookupCache;
		}

		/// <summary>
		/// Gives a typed view of the direct entries by passing them to
		/// TypeSafeUtil.GetResourcesOfType.
		/// </summary>
		public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContents<TResource>()
				where TResource : UnityEngine.Object
		{
			return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContents());
		}

		/// <summary>
		/// Same typed view, but built from the cached recursive list, which it fills on first use.
		/// </summary>
		public static System.Collections.Generic.List<TypeSafe.Resource<TResource>> GetContentsRecursive<TResource>()
				where TResource : UnityEngine.Object
		{
			return TypeSafe.TypeSafeUtil.GetResourcesOfType<TResource>(GetContentsRecursive());
		}

		/// <summary>
		/// Hands the direct GUI entries to TypeSafeUtil.UnloadAll without changing the catalog
		/// list.
		/// </summary>
		public static void UnloadAll()
		{
			TypeSafe.TypeSafeUtil.UnloadAll(GetContents());
		}

		/// <summary>
		/// Unloads over the recursive list, which is built and cached first if it is still null.
		/// </summary>
		private void UnloadAllRecursive()
		{
			TypeSafe.TypeSafeUtil.UnloadAll(GetContentsRecursive());
		}
	}

	public sealed partial class Skin
	{
		/// <summary>
		/// Holds forty entries under the Skin path prefix. As in the other groups, each entry's
		/// position is the index a property casts from, so the first entry,
		/// qb_TemplateTabBackground, sits at index 0.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_resources = new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.IResource>(new TypeSafe.IResource[]
		{
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateTabBackground", "Skin/qb_TemplateTabBackground"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SaveIcon_hover", "Skin/qb_SaveIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_eraserIcon_Active", "Skin/qb_eraserIcon_Active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_ClearBrushIcon_hover", "Skin/qb_ClearBrushIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_brushIcon_Active", "Skin/qb_brushIcon_Active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_removePrefabXIcon_normal", "Skin/qb_removePrefabXIcon_normal"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_brushPositive", "Skin/qb_brushPositive"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SaveIcon", "Skin/qb_SaveIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_ResetSliderIcon", "Skin/qb_ResetSliderIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_ResetSliderIcon_hover", "Skin/qb_ResetSliderIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_LoadBrushIcon", "Skin/qb_LoadBrushIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_addPrefabIcon", "Skin/qb_addPrefabIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_LoadBrushIconLarge", "Skin/qb_LoadBrushIconLarge"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_brushIcon_Inactive", "Skin/qb_brushIcon_Inactive"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SavedBrushIcon", "Skin/qb_SavedBrushIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SavedBrushIcon_Active", "Skin/qb_SavedBrushIcon_Active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_LoadBrushIcon_hover", "Skin/qb_LoadBrushIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SaveBrushIcon", "Skin/qb_SaveBrushIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_removePrefabXIcon_hover", "Skin/qb_removePrefabXIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_placementIcon_Active", "Skin/qb_placementIcon_Active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_selectPrefabCheck_off", "Skin/qb_selectPrefabCheck_off"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_prefabPaneDropdownIcon_open_normal", "Skin/qb_prefabPaneDropdownIcon_open_normal"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateActiveIcon_active", "Skin/qb_TemplateActiveIcon_active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_eraserIcon_Inactive", "Skin/qb_eraserIcon_Inactive"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SelectPrefabCheck_active", "Skin/qb_SelectPrefabCheck_active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_brushIcon_Locked", "Skin/qb_brushIcon_Locked"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_prefabPaneDropdownIcon_closed_normal", "Skin/qb_prefabPaneDropdownIcon_closed_normal"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_ClearBrushIcon", "Skin/qb_ClearBrushIcon"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateDirtyAsterisk", "Skin/qb_TemplateDirtyAsterisk"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_prefabPaneDropdownIcon_closed_active", "Skin/qb_prefabPaneDropdownIcon_closed_active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateActiveIcon_on", "Skin/qb_TemplateActiveIcon_on"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_prefabPaneDropdownIcon_open_active", "Skin/qb_prefabPaneDropdownIcon_open_active"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_SaveBrushIcon_hover", "Skin/qb_SaveBrushIcon_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateTabBackground_inactive", "Skin/qb_TemplateTabBackground_inactive"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_prefabFieldBackground", "Skin/qb_prefabFieldBackground"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_TemplateActiveIcon_off", "Skin/qb_TemplateActiveIcon_off"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_selectPrefabCheck_on", "Skin/qb_selectPrefabCheck_on"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_LoadBrushIconLarge_hover", "Skin/qb_LoadBrushIconLarge_hover"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_addPrefabField", "Skin/qb_addPrefabField"),
			new TypeSafe.Resource<UnityEngine.Texture2D>("qb_bullet", "Skin/qb_bullet"),
		});

		/// <summary>
		/// Holds a flattened copy of the entries once one is stored, and is null before that.
		/// </summary>
		private static System.Collections.Generic.IList<TypeSafe.IResource> __ts_internal_recursiveLookupCache;

		/// <summary>
		/// The private constructor keeps Skin from being created as an instance, so access goes
		/// through its static members.
		/// </summary>
		private Skin() {}

		/// <summary>
		/// Each Skin property reads the entry at its own array position. qb_TemplateTabBackground
		/// is first, so it reads index 0.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateTabBackground { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[0]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SaveIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[1]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_eraserIcon_Active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[2]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_ClearBrushIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[3]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_brushIcon_Active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[4]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_removePrefabXIcon_normal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[5]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_brushPositive { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[6]; } }
		/// <summary>
		/// qb_SaveIcon reads index 7, while its hover variant reads index 1, because positions
		/// follow array order rather than pairing related icons.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SaveIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[7]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_ResetSliderIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[8]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_ResetSliderIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[9]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_LoadBrushIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[10]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_addPrefabIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[11]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_LoadBrushIconLarge { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[12]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_brushIcon_Inactive { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[13]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SavedBrushIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[14]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SavedBrushIcon_Active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[15]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_LoadBrushIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[16]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SaveBrushIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[17]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_removePrefabXIcon_hover { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[18]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_placementIcon_Active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[19]; } }
		/// <summary>
		/// Case matters here: qb_selectPrefabCheck_off at index 20 and qb_SelectPrefabCheck_active
		/// at index 24 differ in their first letter, so they are separate properties.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_selectPrefabCheck_off { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[20]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_prefabPaneDropdownIcon_open_normal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[21]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateActiveIcon_active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[22]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_eraserIcon_Inactive { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[23]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_SelectPrefabCheck_active { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[24]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_brushIcon_Locked { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[25]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_prefabPaneDropdownIcon_closed_normal { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[26]; } }
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_ClearBrushIcon { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[27]; } }
		/// <summary>
		/// qb_TemplateDirtyAsterisk is the 29th array entry, so its getter reads index 28.
		/// </summary>
		public static TypeSafe.Resource<UnityEngine.Texture2D> qb_TemplateDirtyAsterisk { get { return (TypeSafe.Resource<UnityEngine.Texture2D>)__ts_internal_resources[28]; } }
	}
}
