/*
 * Message severity levels, None to Error, and value clamping modes, None to Range.
 */
namespace FluffyUnderware.DevTools
{
	public enum DTMessageType
	{
		None = 0,
		Info = 1,
		Warning = 2,
		Error = 3,
	}

	public enum DTValueClamping
	{
		None = 0,
		Min = 1,
		Max = 2,
		Range = 3,
	}
}
