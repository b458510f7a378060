using UnityEngine;

/// <summary>
/// Crane truck panel: the truck panel plus the drive/crane switch and the two control sets it
/// toggles.
/// </summary>
public class CraneUI : TruckUi
{
    public TwoStateButton changeControlbutton;
    public GameObject craneControlRoot;
    public GameObject runControlRoot;
}
