/*
 * Endless checkpoint mode for the small car. It uses RandomRingAdder on the traffic system's
 * roads, with no camera switch. Each ring reached places a new one at a random distance and sets
 * the game timer to that distance divided by a speed that rises by speedIncreaseInterval per ring.
 */
using UnityEngine;
public class SmallCarMode : MissionNode {
    public RandomRingAdder randomRingAdder;
    float speedIncreaseMulti;
    public float speedIncreaseInterval = 1f;
    public float nowSpeed = 10f;
    public float nowIntervalTime = 30f;

    [Range(100,200)]
    public float MinDiatance = 100f;
    [Range(200,1000)]
    public float MaxDiatance = 1000;
    public float nowDiatance = 100f;

	/// <summary>
	/// With the defaults (speed 10, interval 1) and no rings reached yet, a 600-unit distance gives
	/// 60 seconds; after three rings the same distance gives 600/13 ≈ 46 seconds.
	/// </summary>
	public float GetNowIntervalTime(){
		nowIntervalTime = nowDiatance/(nowSpeed + speedIncreaseInterval * speedIncreaseMulti);
		return nowIntervalTime;
	}

    public float GetRandomDiatance(){
        nowDiatance = Random.Range(MinDiatance, MaxDiatance);
        return nowDiatance;
    }


	public override void MissionInit () {
		base.MissionInit ();
	}
   
	public override void MissionStart () {
		base.MissionStart ();
        UserVehicles.GetSington().SearchVehicle();
        randomRingAdder.roads = CarParkGameRule.single.trafficSystem.roads;
        randomRingAdder.IntTarget(UserVehicles.GetSington().nowUserCar.transform);
        randomRingAdder.CreatRandomPoints(GetRandomDiatance());
        CarParkGameRule.single.time = GetNowIntervalTime();
	}

    public void EnterMessage(GameObject target){
        milaTor.Widget.UITween.ShowTween("CheckPointAnimation", true);
        randomRingAdder.CreatRandomPoints(GetRandomDiatance());
        CarParkGameRule.single.time = GetNowIntervalTime();
        // Raised after the timer is set, so the new speed affects only the following ring.
        speedIncreaseMulti++;
        CarParkGameRule.single.ingameMission.completeMissionNumber++;

        AchievementManager.GetSington().SmallCarModeCheckpointNumber++;
        Debug.Log("EnterTarget:" + target);
    }

	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
