/*
 * Seven kinds of result entry: four reward kinds, a total, a mission count and a mission name.
 */
using UnityEngine;

public enum ResultInfoDetailType {
	StarReward = 0,
	TimeReward = 1,
	GoodCountReward = 2,
	MissionCountReward = 3,
	TotalReward = 4,
	MissionCount = 5,
	MissionName = 6,
}
