/*
 * Four gradient directions, plus a choice of global or local gradient mode.
 */
using UnityEngine;

public enum GradientDir {
	Vertical = 0,
	Horizontal = 1,
	DiagonalLeftToRight = 2,
	DiagonalRightToLeft = 3,
}

public enum GradientMode {
	Global = 0,
	Local = 1,
}
