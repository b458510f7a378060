/*
 * Nine garage states, from Overview = 0 to BoardCustom = 8.
 */
using UnityEngine;

public enum GarageState {
	Overview = 0,
	Detail = 1,
	WheelCustom = 2,
	PaintCustom = 3,
	EngineCustom = 4,
	UpgradeCustom = 5,
	DecalCustom = 6,
	CustomMenu = 7,
	BoardCustom = 8,
}
