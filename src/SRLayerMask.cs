/// <summary>
/// This sealed class contains all of the layer masks defined in the Tag and Layer Manager. A 
/// layer is really just an int, but it is easy to mispell them and they do change. This class 
/// contains them as constants so there are no surprises.
/// </summary>
public sealed class SRLayerMask
{
	#region Layer Masks

    /// <summary>
    /// All is int.MaxValue, which sets bits 0 to 30 only, so layer 31 is not in it.
    /// </summary>
    public const int All = int.MaxValue;
    public const int None = 0;
    /// <summary>
    /// Each mask is 1 shifted by the layer number and must agree with SRLayers. For example,
    /// Vehicle is layer 8, so 1 &lt;&lt; 8 = 256. Combine masks with |, so Vehicle | Wheel = 768.
    /// </summary>
    public const int Default = 1 << 0;
    public const int TransparentFX = 1 << 1;
    public const int Ignore_Raycast = 1 << 2;
    public const int Water = 1 << 4;
    public const int UI = 1 << 5;
    public const int Vehicle = 1 << 8;
    public const int Wheel = 1 << 9;
    public const int Ground = 1 << 10;
    public const int Shodow = 1 << 11;
    public const int Item = 1 << 12;
    public const int TrafficPoint = 1 << 13;
    public const int SmallItem = 1 << 14;
    public const int Build = 1 << 15;
    public const int Goods = 1 << 16;
    public const int CarCreatTrigger = 1 << 17;
    public const int NpcCar = 1 << 18;
    public const int Ring = 1 << 19;
    public const int PlayerIgnore = 1 << 20;
    public const int Player = 1 << 21;
    public const int CraneBox = 1 << 22;
    public const int Building = 1 << 23;
    public const int Garage = 1 << 24;
    public const int PlaneInside = 1 << 25;
    public const int arrow = 1 << 26;
    public const int shovelCollider = 1 << 27;

	#endregion

	#region Internal

	private const string _tsInternal = "1.2.1-Unity4";
    private SRLayerMask () {}

	#endregion
}
