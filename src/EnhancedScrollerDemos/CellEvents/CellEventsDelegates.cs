/*
 * Delegate types for button click callbacks that carry either an integer or a string.
 */
namespace EnhancedScrollerDemos.CellEvents
{
	public delegate void CellButtonIntegerClickedDelegate(int value);
	public delegate void CellButtonTextClickedDelegate(string value);
}
