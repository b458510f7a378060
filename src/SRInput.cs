/// <summary>
/// This sealed class contains constants targeting the different Input axes. You must 
/// use these constants instead of directly calling the axis name. The benefit of using 
/// constants is that if you mispell the axis name you will know it at compilation time. 
/// If you use the string then your game will break once public. The best way to write 
/// your game is by having no weird strings lying around.
/// </summary>
public sealed class SRInput
{
	#region Axes

    /// <summary>
    /// Each string must match an axis name in the Input Manager exactly. The field name is only the
    /// C# handle. These are static readonly rather than const because a const cannot hold an object
    /// instance.
    /// </summary>
    public static readonly TypeSafe.InputAxis Horizontal = new TypeSafe.InputAxis ("Horizontal");
    public static readonly TypeSafe.InputAxis TX = new TypeSafe.InputAxis ("TX");
    public static readonly TypeSafe.InputAxis Vertical = new TypeSafe.InputAxis ("Vertical");
    public static readonly TypeSafe.InputAxis TY = new TypeSafe.InputAxis ("TY");
    public static readonly TypeSafe.InputAxis Fire1 = new TypeSafe.InputAxis ("Fire1");
    public static readonly TypeSafe.InputAxis Fire2 = new TypeSafe.InputAxis ("Fire2");
    public static readonly TypeSafe.InputAxis Fire3 = new TypeSafe.InputAxis ("Fire3");
    public static readonly TypeSafe.InputAxis Jump = new TypeSafe.InputAxis ("Jump");
    /// <summary>
    /// Axis names may contain spaces, so "Mouse X" is exposed as Mouse_X. Renaming the field is
    /// harmless, but changing the string breaks the lookup.
    /// </summary>
    public static readonly TypeSafe.InputAxis Mouse_X = new TypeSafe.InputAxis ("Mouse X");
    public static readonly TypeSafe.InputAxis Mouse_Y = new TypeSafe.InputAxis ("Mouse Y");
    public static readonly TypeSafe.InputAxis Mouse_ScrollWheel = new TypeSafe.InputAxis ("Mouse ScrollWheel");
    public static readonly TypeSafe.InputAxis Submit = new TypeSafe.InputAxis ("Submit");
    public static readonly TypeSafe.InputAxis Cancel = new TypeSafe.InputAxis ("Cancel");
    public static readonly TypeSafe.InputAxis LeftVertical = new TypeSafe.InputAxis ("LeftVertical");
    public static readonly TypeSafe.InputAxis CraneArmVertical = new TypeSafe.InputAxis ("CraneArmVertical");
    public static readonly TypeSafe.InputAxis Vertical_Pitch = new TypeSafe.InputAxis ("Vertical_Pitch");
    public static readonly TypeSafe.InputAxis Vertical_Speed = new TypeSafe.InputAxis ("Vertical_Speed");
    public static readonly TypeSafe.InputAxis CraneStretchVertical = new TypeSafe.InputAxis ("CraneStretchVertical");
    public static readonly TypeSafe.InputAxis CraneCordVertical = new TypeSafe.InputAxis ("CraneCordVertical");
    public static readonly TypeSafe.InputAxis ForkLiftLiftMoveVertical = new TypeSafe.InputAxis ("ForkLiftLiftMoveVertical");
    public static readonly TypeSafe.InputAxis ForkLiftLiftMoveVertical2 = new TypeSafe.InputAxis ("ForkLiftLiftMoveVertical2");
    public static readonly TypeSafe.InputAxis CraneHorizontal = new TypeSafe.InputAxis ("CraneHorizontal");
    public static readonly TypeSafe.InputAxis LeftHorizontal = new TypeSafe.InputAxis ("LeftHorizontal");
    public static readonly TypeSafe.InputAxis Horizontal_Roll = new TypeSafe.InputAxis ("Horizontal_Roll");

	#endregion

	#region Internal

	private const string _tsInternal = "1.2.1-Unity4";
    /// <summary>
    /// The private constructor keeps the class from being instantiated, since it only holds static
    /// members.
    /// </summary>
    private SRInput () {}

	#endregion
}
