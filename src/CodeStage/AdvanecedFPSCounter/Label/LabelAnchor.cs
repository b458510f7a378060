/*
 * A byte-sized enum of four corner anchors: upper or lower, and left or right.
 */
namespace CodeStage.AdvanecedFPSCounter.Label
{
	public enum LabelAnchor : byte
	{
		UpperLeft = 0,
		UpperRight = 1,
		LowerLeft = 2,
		LowerRight = 3,
	}
}
