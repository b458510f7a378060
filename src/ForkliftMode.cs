/*
 * Drives a timed forklift mode across every ForkliftBoxArea in the scene. Shortly after start it
 * collects the areas, starts their timers from forkliftBoxAreasTime, and sets per-box rewards from
 * the in-game UI. Each FreshBoxNumber notification copies box counts to the colour labels and to
 * AchievementManager. Update refreshes the remaining-time labels every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class ForkliftMode : MissionNode
{
	public List<ForkliftBoxArea> forkliftBoxAreas;
	public ForkliftModeInGameUI forkliftModeInGameUI;

	public float[] forkliftBoxAreasTime;
	public override void MissionInit ()
	{
		base.MissionInit ();
	}
	public override void MissionStart ()
	{
		base.MissionStart ();
		NotificationCenter.DefaultCenter.AddObserver(this, "FreshBoxNumber");
		// The UI and the box areas are looked up 0.3 s after start.
		Invoke("DelayStart",0.3f);
	}

	public void DelayStart()
	{
		this.forkliftModeInGameUI = FindObjectOfType<ForkliftModeInGameUI>();
		ForkliftBoxArea[] tempBoxs  = FindObjectsOfType<ForkliftBoxArea>();
		for(int i=0;i<tempBoxs.Length;i++)
		{
			// Adds the areas in reverse of the order they were found; for example, found [A, B, C]
			// becomes [C, B, A].
			forkliftBoxAreas.Add(tempBoxs[tempBoxs.Length - (1+i)]);
		}
		// Area i is paired with entry i of forkliftBoxAreasTime and of rewardMoneyEachBox, so both
		// arrays need at least as many entries as there are areas.
		for(int i=0;i<forkliftBoxAreas.Count;i++)
		{
			forkliftBoxAreas[i].updateTime=true;
			forkliftBoxAreas[i].startTime = forkliftBoxAreasTime[i];
			forkliftBoxAreas[i].SetRewardMoneyEachBox(this.forkliftModeInGameUI.rewardMoneyEachBox[i]);
		}
		this.FreshBoxNumber();
	}

	public void FreshBoxNumber()
	{
		// Seeded with the stored counts; only the entries with a matching colour label are
		// overwritten, and the rest are written back unchanged.
		float[] forkliftModeColorBoxNumbers = new float[]{AchievementManager.GetSington().forkLiftModeColorBoxNumber1,
			AchievementManager.GetSington().forkLiftModeColorBoxNumber2,AchievementManager.GetSington().forkLiftModeColorBoxNumber3,
			AchievementManager.GetSington().forkLiftModeColorBoxNumber4,AchievementManager.GetSington().forkLiftModeColorBoxNumber5};
		for(int i=0;i<this.forkliftModeInGameUI.colors.Length;i++)
		{
			this.forkliftModeInGameUI.colors[i].text = forkliftBoxAreas[i].boxNumber.ToString();
			forkliftModeColorBoxNumbers[i] =  forkliftBoxAreas[i].boxNumber;
		}
		AchievementManager manager = AchievementManager.GetSington();
		manager.forkLiftModeColorBoxNumber1 = (int)forkliftModeColorBoxNumbers[0];
		manager.forkLiftModeColorBoxNumber2 = (int)forkliftModeColorBoxNumbers[1];
		manager.forkLiftModeColorBoxNumber3 = (int)forkliftModeColorBoxNumbers[2];
		manager.forkLiftModeColorBoxNumber4 = (int)forkliftModeColorBoxNumbers[3];
		manager.forkLiftModeColorBoxNumber5 = (int)forkliftModeColorBoxNumbers[4];
		this.UpdataBoxReaminTime();
		// The all-box total is taken from the number of completed missions.
		AchievementManager.GetSington().forkLiftModeAllBoxNumber = CarParkGameRule.single.ingameMission.completeMissionNumber;
	}

	void UpdataBoxReaminTime()
	{
		// Update runs from the first frame, so this returns early until DelayStart has found the
		// UI.
		if(this.forkliftModeInGameUI == null)
		{
			return;
		}
		for(int i=0;i<this.forkliftBoxAreas.Count;i++)
		{
			this.forkliftBoxAreas[i].freshCarparkTimeList();
		}
		CarParkGameRule.single.mode6FreshTime();
		for(int i=0 ; i<this.forkliftModeInGameUI.colors_Times.Length;i++)
		{
			// The remaining time is truncated before formatting; for example, 12.7 seconds shows
			// as 12.
			this.forkliftModeInGameUI.colors_Times[i].text = string.Format(this.forkliftModeInGameUI.timeFormat,(int)forkliftBoxAreas[i].startTime);
		}
	}

	public override void MissionComplete ()
	{
		base.MissionComplete ();
	}

	void Update()
	{
		this.UpdataBoxReaminTime();
	}
}
