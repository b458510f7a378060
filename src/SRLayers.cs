/*
 * Gives each project layer as a static property that reads a fixed slot of one shared read-only
 * list, so callers get the same Layer object whether they ask by name or enumerate All. The list
 * is built once from name and number pairs. The property indexes are list positions, not layer
 * numbers, so adding or reordering an entry means shifting every index after it.
 */
using System.Collections.Generic;

/// <summary>
/// This sealed class contains all of the layers properly defined in the Tag and Layer Manager.
/// </summary>
public sealed class SRLayers
{
    #region Layers

    /// <summary>
    /// The index here is a position in __all; layer 0 sits at position 0, so the two only happen to
    /// match for the first three entries.
    /// </summary>
    public static TypeSafe.Layer Default { get { return __all[0]; } }
    public static TypeSafe.Layer TransparentFX { get { return __all[1]; } }
    public static TypeSafe.Layer Ignore_Raycast { get { return __all[2]; } }
    /// <summary>
    /// Layer 3 is absent from the list, so from here on position and layer number differ: position
    /// 3 holds the entry numbered 4.
    /// </summary>
    public static TypeSafe.Layer Water { get { return __all[3]; } }
    public static TypeSafe.Layer UI { get { return __all[4]; } }
    public static TypeSafe.Layer Vehicle { get { return __all[5]; } }
    public static TypeSafe.Layer Wheel { get { return __all[6]; } }
    public static TypeSafe.Layer Ground { get { return __all[7]; } }
    public static TypeSafe.Layer Shodow { get { return __all[8]; } }
    public static TypeSafe.Layer Item { get { return __all[9]; } }
    public static TypeSafe.Layer TrafficPoint { get { return __all[10]; } }
    public static TypeSafe.Layer SmallItem { get { return __all[11]; } }
    public static TypeSafe.Layer Build { get { return __all[12]; } }
    public static TypeSafe.Layer Goods { get { return __all[13]; } }
    public static TypeSafe.Layer CarCreatTrigger { get { return __all[14]; } }
    public static TypeSafe.Layer NpcCar { get { return __all[15]; } }
    public static TypeSafe.Layer Ring { get { return __all[16]; } }
    public static TypeSafe.Layer PlayerIgnore { get { return __all[17]; } }
    public static TypeSafe.Layer Player { get { return __all[18]; } }
    public static TypeSafe.Layer CraneBox { get { return __all[19]; } }
    public static TypeSafe.Layer Building { get { return __all[20]; } }
    public static TypeSafe.Layer Garage { get { return __all[21]; } }
    public static TypeSafe.Layer PlaneInside { get { return __all[22]; } }
    public static TypeSafe.Layer arrow { get { return __all[23]; } }
    /// <summary>
    /// Index 24 is the last position and must stay equal to the array length minus one, or this
    /// getter throws ArgumentOutOfRangeException.
    /// </summary>
    public static TypeSafe.Layer shovelCollider { get { return __all[24]; } }

    #endregion

    #region Collections

    /// <summary>
    /// The static initializer runs before the first property read. Through IList, the
    /// ReadOnlyCollection wrapper makes Add, Remove and index assignment throw
    /// NotSupportedException. The layer 2 entry keeps its space in the name while its property uses
    /// an underscore.
    /// </summary>
    private static IList<TypeSafe.Layer> __all =
        new System.Collections.ObjectModel.ReadOnlyCollection<TypeSafe.Layer>
            (new TypeSafe.Layer[]
                {
                    new TypeSafe.Layer ("Default", 0),
                    new TypeSafe.Layer ("TransparentFX", 1),
                    new TypeSafe.Layer ("Ignore Raycast", 2),
                    new TypeSafe.Layer ("Water", 4),
                    new TypeSafe.Layer ("UI", 5),
                    new TypeSafe.Layer ("Vehicle", 8),
                    new TypeSafe.Layer ("Wheel", 9),
                    new TypeSafe.Layer ("Ground", 10),
                    new TypeSafe.Layer ("Shodow", 11),
                    new TypeSafe.Layer ("Item", 12),
                    new TypeSafe.Layer ("TrafficPoint", 13),
                    new TypeSafe.Layer ("SmallItem", 14),
                    new TypeSafe.Layer ("Build", 15),
                    new TypeSafe.Layer ("Goods", 16),
                    new TypeSafe.Layer ("CarCreatTrigger", 17),
                    new TypeSafe.Layer ("NpcCar", 18),
                    new TypeSafe.Layer ("Ring", 19),
                    new TypeSafe.Layer ("PlayerIgnore", 20),
                    new TypeSafe.Layer ("Player", 21),
                    new TypeSafe.Layer ("CraneBox", 22),
                    new TypeSafe.Layer ("Building", 23),
                    new TypeSafe.Layer ("Garage", 24),
                    new TypeSafe.Layer ("PlaneInside", 25),
                    new TypeSafe.Layer ("arrow", 26),
                    new TypeSafe.Layer ("shovelCollider", 27),
                });

    /// <summary>
    /// Every call returns the same shared instance, ordered by ascending layer number from 0 to 27.
    /// </summary>
    public static IList<TypeSafe.Layer> All { get { return __all; } }

	#endregion

	#region Internal

	private const string _tsInternal = "1.2.1-Unity4";
    /// <summary>
    /// The private constructor keeps the class from being instantiated, so it is used only through
    /// its static members.
    /// </summary>
    private SRLayers () {}

	#endregion
}
