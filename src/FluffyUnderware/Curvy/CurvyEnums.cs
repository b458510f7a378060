/*
 * Option enums for splines, covering connection heading, Bezier handling, clamping, interpolation,
 * orientation, planes, position units, repeat order and update phase.
 */
namespace FluffyUnderware.Curvy
{
	public enum ConnectionHeadingEnum
	{
		/// <summary>
		/// Minus, Sharp and Plus take the signed values -1, 0 and 1, while Auto takes 2, outside
		/// that sign range.
		/// </summary>
		Minus = -1,
		Sharp = 0,
		Plus = 1,
		Auto = 2,
	}

	public enum CurvyBezierModeEnum
	{
		/// <summary>
		/// Values are powers of two, so bitwise combinations such as Direction | Length = 3 stay
		/// distinct, although the enum has no Flags attribute.
		/// </summary>
		None = 0,
		Direction = 1,
		Length = 2,
		Connections = 4,
	}

	public enum CurvyClamping
	{
		Clamp = 0,
		Loop = 1,
		PingPong = 2,
	}

	public enum CurvyInterpolation
	{
		Linear = 0,
		CatmullRom = 1,
		TCB = 2,
		Bezier = 3,
	}

	public enum CurvyOrientation
	{
		None = 0,
		Dynamic = 1,
		Static = 2,
	}

	public enum CurvyOrientationSwirl
	{
		None = 0,
		Segment = 1,
		AnchorGroup = 2,
		AnchorGroupAbs = 3,
	}

	public enum CurvyPlane
	{
		XY = 0,
		XZ = 1,
		YZ = 2,
	}

	public enum CurvyPositionMode
	{
		Relative = 0,
		WorldUnits = 1,
	}

	public enum CurvyRepeatingOrderEnum
	{
		Random = 0,
		Row = 1,
	}

	public enum CurvyUpdateMethod
	{
		Update = 0,
		LateUpdate = 1,
		FixedUpdate = 2,
	}
}
