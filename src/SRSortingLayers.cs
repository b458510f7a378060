/// <summary>
/// Holds two sorting-layer entries, each made from a name and an integer, in a read-only list set
/// once by a static initializer. Default and New_Layer return positions 0 and 1, and All returns
/// the list itself.
/// </summary>
public sealed class SRSortingLayers {
    private const string _tsInternal = "1.2.1-Unity4";
    private SRSortingLayers () {
    }
    private static global::System.Collections.Generic.IList<global::TypeSafe.SortingLayer> __all = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.SortingLayer>(new global::TypeSafe.SortingLayer[] {new global::TypeSafe.SortingLayer("Default", 0), new global::TypeSafe.SortingLayer("New Layer", 637762035)});
    public static global::TypeSafe.SortingLayer Default {
        get {
            return __all[0];
        }
    }
    public static global::TypeSafe.SortingLayer New_Layer {
        get {
            return __all[1];
        }
    }
    public static global::System.Collections.Generic.IList<global::TypeSafe.SortingLayer> All {
        get {
            return __all;
        }
    }
}
