/*
 * Runs a bus stop where passengers get off. MissionStart shows the park area. Update waits for
 * ParkArea.succeed and then calls ParkOK a single time, guarded by DoOnce. ParkOK spawns people
 * picked from BusContainer's on-bus list and sends the first one along GetGetOffPath. NextPeople
 * then releases each later person on an Invoke timer and increments the NodeCalculate counter.
 * Update completes the mission only when every spawned DancePeople reports isOver, and an optional
 * Skip speeds up the remaining walkers.
 */
using UnityEngine;
using System.Collections.Generic;
public class GetOffBusNode : MissionNode {
    public ParkArea parkAre;
    public PeoplePositions peoplePositions;
	private BusRoadInfo info;
	private int nowindex = 0;
	/// <summary>
	/// Filled by CreatePeople. nowindex indexes the person released most recently, and NextPeople
	/// advances it before releasing the next one.
	/// </summary>
	public List<DancePeople> getOutList = new List<DancePeople>();

    public bool skip = false;
    public GameObject busStation;
    public GameObject busStationPost;

    public int peopleNumber = 1;
    /// <summary>
    /// Gap in seconds between releases after the first. Skip lowers it to 0.1 seconds for the rest
    /// of the queue.
    /// </summary>
    float nextPeopleTime = 1.5f;

    public bool haveBusStation = true;

    bool DoOnce = true;

    public override void MissionInit () {
        base.MissionInit ();
        parkAre.gameObject.SetActive(false);
        if(haveBusStation){
            busStation.SetActive(true);
        }else{
            busStation.SetActive(false);
        }
    }

    public override void MissionStart () {
		base.MissionStart ();
        parkAre.gameObject.SetActive(true);
        CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
    }

	/// <summary>
	/// The route is every get-off point of the parked bus in order, then one random destination
	/// from peoplePositions, so each person can end at a different spot.
	/// </summary>
	public Transform[] GetGetOffPath(BusRoadInfo busRoadInfo){
		BusRoadInfo tempInfo = busRoadInfo;
		List<Transform> listway = new List<Transform>();
		listway.AddRange(tempInfo.getOffPointList);
        listway.Add(peoplePositions.RandomGetOffPosition());
		return listway.ToArray();
	}

    public void CreatePeople(){
        getOutList.Clear();

        // Clamps the count to the number of people on the bus and writes the clamp back into the
        // field. For example, peopleNumber 5 with 3 aboard spawns 3.
        if (peopleNumber > BusContainer.GetSington().inbusPersons.Count){
            peopleNumber = BusContainer.GetSington().inbusPersons.Count;
        }

        for (int i = 0; i < peopleNumber; i++)
        {
            var obj = (GameObject)Instantiate(Resources.Load("Persons/" + BusContainer.GetSington().GetRandomInBusPerson().name));
            // Spawned at zero scale so they stay invisible until their turn, when ParkOK or
            // NextPeople sets the scale to one.
            obj.transform.localScale = Vector3.zero;
            getOutList.Add(obj.GetComponent<DancePeople>());
        }
    }

    void ParkOK(GameObject obj){
        if(busStationPost != null) busStationPost.SetActive(false);
        milaTor.Widget.UITween.HideTween("OpenBackDoor", true);
        info = obj.GetComponent<BusRoadInfo>();
        CreatePeople();
        // With nobody aboard the list is empty, so no one is left to wait for and Update completes
        // the mission in the same call that ran ParkOK.
        if (getOutList.Count == 0) return;

        getOutList[nowindex].transform.position = info.getOffPointList[0].position;
        getOutList[nowindex].transform.rotation = info.getOffPointList[0].rotation;
		getOutList[nowindex].transform.localScale = Vector3.one;
        getOutList[nowindex].isGetOn = false;
        getOutList[nowindex].WalkToTarget(GetGetOffPath(info));
		// The first gap is fixed at 2 seconds; later gaps use nextPeopleTime.
		Invoke("NextPeople", 2f);
    }

    void NextPeople(){
        NodeCalculate.GetInstance.NodeChange();
        nowindex++;

        // With skip set, the fast-forward starts once the fourth person has been sent (nowindex
        // above 3). Clearing skip keeps it from firing again.
        if (skip){
            if(nowindex > 3){
                Skip();
                skip = false;
            }
        }

        if (nowindex < getOutList.Count)
        {
            getOutList[nowindex].transform.position = info.getOffPointList[0].position;
            getOutList[nowindex].transform.rotation = info.getOffPointList[0].rotation;
            getOutList[nowindex].transform.localScale = Vector3.one;
            getOutList[nowindex].isGetOn = false;
            getOutList[nowindex].WalkToTarget(GetGetOffPath(info));
            Invoke("NextPeople", nextPeopleTime);
        }
    }

     public void Skip(){
        nextPeopleTime = 0.1f;
        // The fade runs for 0.5 seconds. Walk speed is tripled at 0.5 seconds and restored to 1 at
        // 1 second by _ChangeOver.
        FadeEffect.DoFade(0.5f,gameObject,"ChangeOver",0.5f);
        Invoke("DoTimeScale", 0.5f);
        Invoke("_ChangeOver",1f);
    }

    public void DoTimeScale(){
        for (int i = 0; i < getOutList.Count; i++)
        {
            getOutList[i].tranlateSpeed = 3f;
        }
    }

    public void _ChangeOver(){
        for (int i = 0; i < getOutList.Count; i++)
        {
            getOutList[i].tranlateSpeed = 1f;
        }
    }

    public void ChangeOver(){

    }

    public override void GetExData(){
        base.GetExData();
        RegisterValue<bool>(haveBusStation, "haveBusStation");
        RegisterValue<int>(peopleNumber, "peopleNumber");
        RegisterValue<bool>(skip, "skip");
    }


    void Update(){
        // After the single ParkOK call, each frame only polls whether every walker has finished.
        if(isActive && parkAre.succeed){
            if (DoOnce)
            {
                DoOnce = false;
                ParkOK(parkAre.center.target.gameObject);
                parkAre.gameObject.SetActive(false);
            }
            for (int i = 0; i < getOutList.Count; i++)
            {
                // One walker that has not finished is enough to keep the mission open this frame.
                if (!getOutList[i].isOver)
                {
                    return;
                }
            }
            DarkTonic.MasterAudio.MasterAudio.PlaySound("BusDriverGoodBye");
            milaTor.Widget.UITween.ShowTween("OpenBackDoor", true);
            CarParkGameRule.single.decreaseTime = false;
            if (busStationPost != null) busStationPost.SetActive(true);
            MissionComplete();
        }
    }

    public override void MissionComplete () {
        CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
        base.MissionComplete ();
	}
}
