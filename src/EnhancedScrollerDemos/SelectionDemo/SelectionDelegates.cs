/*
 * Delegates for selection callbacks: one passes a flag and the other passes the cell view.
 */
using EnhancedUI.EnhancedScroller;

namespace EnhancedScrollerDemos.SelectionDemo
{
	public delegate void SelectedChangedDelegate(bool val);
	public delegate void SelectedDelegate(EnhancedScrollerCellView cellView);
}
