/// <summary>
/// Gives each tag name as a string constant, and All lists the same strings in a read-only
/// collection. Constant names match their strings except where a string has a space: Car_Collider
/// holds "Car Collider". Const values are copied into calling code at compile time, so changing one
/// needs callers recompiled. All is a separate array and has to be edited in step with the
/// constants.
/// </summary>
public sealed class SRTags {
    private const string _tsInternal = "1.2.1-Unity4";
    public const string Untagged = "Untagged";
    public const string Respawn = "Respawn";
    public const string Finish = "Finish";
    public const string EditorOnly = "EditorOnly";
    public const string MainCamera = "MainCamera";
    public const string Player = "Player";
    public const string GameController = "GameController";
    public const string RoadPoint = "RoadPoint";
    public const string Car_Collider = "Car Collider";
    public const string MissionPoint = "MissionPoint";
    public const string FinalPoint = "FinalPoint";
    public const string AnimTag = "AnimTag";
    public const string CarBody = "CarBody";
    public const string dirt = "dirt";
    public const string FxTemporaire = "FxTemporaire";
    public const string TruckBody = "TruckBody";
    public const string Fire = "Fire";
    public const string Enemy = "Enemy";
    public const string ForkliftBox = "ForkliftBox";
    public const string Parent = "Parent";
    public const string LanvozaCamera = "LanvozaCamera";
    private SRTags () {
    }
    private static global::System.Collections.Generic.IList<string> __all = new global::System.Collections.ObjectModel.ReadOnlyCollection<string>(new string[] {"Untagged", "Respawn", "Finish", "EditorOnly", "MainCamera", "Player", "GameController", "RoadPoint", "Car Collider", "MissionPoint", "FinalPoint", "AnimTag", "CarBody", "dirt", "FxTemporaire", "TruckBody", "Fire", "Enemy", "ForkliftBox", "Parent", "LanvozaCamera"});
    public static global::System.Collections.Generic.IList<string> All {
        get {
            return __all;
        }
    }
}
