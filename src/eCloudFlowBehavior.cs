/*
 * Two cloud flow modes: switch between left and right, or flow the same way.
 */
using UnityEngine;

public enum eCloudFlowBehavior {
	SwitchLeftRight = 0,
	FlowTheSameWay = 1,
}
