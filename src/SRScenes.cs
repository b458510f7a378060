/// <summary>
/// Keeps a fixed read-only list of scene entries, each built from a name and an integer, with one
/// static property per entry that returns it by array position; for example, Garage returns
/// position 1. All returns the whole list, and adding to it throws NotSupportedException because it
/// is a ReadOnlyCollection. The private constructor blocks instances.
/// </summary>
public sealed class SRScenes {
    private const string _tsInternal = "1.2.1-Unity4";
    private SRScenes () {
    }
    private static global::System.Collections.Generic.IList<global::TypeSafe.Scene> __all = new global::System.Collections.ObjectModel.ReadOnlyCollection<global::TypeSafe.Scene>(new global::TypeSafe.Scene[] {new global::TypeSafe.Scene("Spalsh_CG", 0), new global::TypeSafe.Scene("Garage", 1), new global::TypeSafe.Scene("ingame", 2), new global::TypeSafe.Scene("Loading", 3), new global::TypeSafe.Scene("CraneCity", 4)});
    public static global::TypeSafe.Scene Spalsh_CG {
        get {
            return __all[0];
        }
    }
    public static global::TypeSafe.Scene Garage {
        get {
            return __all[1];
        }
    }
    public static global::TypeSafe.Scene ingame {
        get {
            return __all[2];
        }
    }
    public static global::TypeSafe.Scene Loading {
        get {
            return __all[3];
        }
    }
    public static global::TypeSafe.Scene CraneCity {
        get {
            return __all[4];
        }
    }
    public static global::System.Collections.Generic.IList<global::TypeSafe.Scene> All {
        get {
            return __all;
        }
    }
}
