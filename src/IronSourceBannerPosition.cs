/*
 * Banner positions start at 1, so the enum's default value, 0, names neither position.
 */
using UnityEngine;

public enum IronSourceBannerPosition {
	TOP = 1,
	BOTTOM = 2,
}
