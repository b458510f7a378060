/*
 * Declares camera motion modes and update phases; Free is an alias with the same value as
 * Axle3LerpMode, 0.
 */
using UnityEngine;

public enum CameraMotionType {
	Axle3LerpMode = 0,
	AxleSingleLerpMode = 1,
	Free = Axle3LerpMode,
}

public enum SmoothFollowUpdateType {
	Update = 0,
	LateUpdate = 1,
	FixedUpdate = 2,
}
