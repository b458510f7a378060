/*
 * Contract for refreshing a scroller view, with data reload off unless requested, and for jumping
 * to an item index.
 */
using UnityEngine;

public interface ScrollerControlBaseDelegate {
	void FreshView(bool reloadData = false);
	void JumpTo(int item_i);
}
