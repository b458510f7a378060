/*
 * Endless checkpoint mode for the plane. MissionStart hands the sky roads to the RandomCheckPoint
 * spawner, targets it at the player's vehicle, places rings at a random distance and sets the game
 * timer, then switches to the plane camera. Each EnterMessage places the next ring and resets the
 * timer, and later time limits grow shorter as the assumed speed rises.
 */
using UnityEngine;
public class PlaneMode : MissionNode {
    public RandomCheckPoint randomRingAdder;
    float speedIncreaseMulti;
    public float speedIncreaseInterval = 1f;
    public float nowSpeed = 10f;
    public float nowIntervalTime = 30f;

    [Range(100,1000)]
    public float MinDiatance = 500;
    [Range(200,3000)]
    public float MaxDiatance = 1000;

    public float nowDiatance = 100f;

	/// <summary>
	/// Time allowed is distance divided by an assumed speed that grows by speedIncreaseInterval per
	/// ring reached. For example, 500 units at 10 + 1×2 = 12 gives about 41.7 seconds.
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

    public void SetCamera(){
        var ins = GameObject.FindObjectOfType<CamerasCollect>().GetComponent<CamerasCollect>();
        ins.mainCamera.gameObject.SetActive(false);
        ins.planeCamera.gameObject.SetActive(true);
    }

   
	public override void MissionStart () {
		base.MissionStart ();
        UserVehicles.GetSington().SearchVehicle();
        randomRingAdder.roads = CarParkGameRule.single.skyCurvy.roads;
        randomRingAdder.IntTarget(UserVehicles.GetSington().nowUserCar.transform);
        randomRingAdder.CreatRandomPoints(GetRandomDiatance());
        CarParkGameRule.single.time = GetNowIntervalTime();
        SetCamera();
	}

    public void EnterMessage(GameObject target){
        milaTor.Widget.UITween.ShowTween("CheckPointAnimation", true);
        randomRingAdder.CreatRandomPoints(GetRandomDiatance());
        CarParkGameRule.single.time = GetNowIntervalTime();
        // Incremented after the timer is set, so the higher speed applies from the next ring on.
        speedIncreaseMulti++;
        CarParkGameRule.single.ingameMission.completeMissionNumber++;

        AchievementManager.GetSington().planeModeCheckPointNumber++;
        Debug.Log("EnterTarget:" + target);
    }

    /// <summary>
    /// Small points only raise the star achievement count; they do not touch the timer or rings.
    /// </summary>
    public void SmallPointEnterMessage(GameObject target){
        AchievementManager.GetSington().planeModeStarNumber++;
        Debug.Log("SmallPointEnterMessage:" + target);
    }

	public override void MissionComplete () {
		base.MissionComplete ();
	}
}
