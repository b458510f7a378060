/*
 * Chooses the arithmetic operation, coordinate space and transform property that an adjustment
 * uses.
 */
using UnityEngine;

public enum TransformAdjustCalculation {
	Addition = 0,
	multiply = 1,
	Divide = 2,
	SetValue = 3,
}

public enum TransformAdjustSpace {
	World = 0,
	Self = 1,
	Local = 2,
}

public enum TransformProperties {
	Position = 0,
	Rotaition = 1,
	Scale = 2,
}
