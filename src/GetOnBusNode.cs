/*
 * Runs a bus stop where people board. MissionStart spawns the waiting crowd (optional teachers at
 * the teacher marker transforms, then waitPeopleCount dancers at random positions) before showing
 * the park area. Once Update sees ParkArea.succeed, ParkOK runs a single time and sends the first
 * person along the bus's path. NextPeople releases each later person on a timer, adds the previous
 * walker to BusContainer's on-bus list and increments the NodeCalculate total. The mission
 * completes when every spawned person's GameObject is inactive, and the skip flag can fast-forward
 * the queue.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using TypeSafe.Unity.Inspector;
public class GetOnBusNode : MissionNode {
    public ParkArea parkAre;
	PeoplePrefabLoader peoplePrefabLoader;
    public PeoplePositions peoplePositions;
	private BusRoadInfo info;
	private int nowindex = 0;

    public bool skip = false;
    public bool haveParents = false;
    public GameObject parents;
    public DancePeople[] teachers;
    public bool haveTeacher = false;
    public GameObject busStation;
    public GameObject busStationPost;

    public int waitPeopleCount = 1;
    
    public List<DancePeople> getInList = new List<DancePeople>();

    float nextPeopleTime = 1.5f;

    public bool haveBusStation = true;

    bool DoOnce = true;
	// Use this for initialization
	public override void MissionInit () {
        base.MissionInit ();
        parkAre.gameObject.SetActive(false);
        // The placed teacher objects serve only as position markers. They are hidden here, and
        // CreatePeople spawns random teacher prefabs at their transforms.
        for (int i = 0; i < teachers.Length; i++)
        {
            teachers[i].gameObject.SetActive(false);
        }

        if(haveBusStation){
            if(busStation != null) busStation.SetActive(true);
        }else{
            if(busStation != null) busStation.SetActive(false);
        }
    }

    public override void MissionStart () {
        CarParkGameRule.single.ingameMission.mainTarget.Add(this.transform);
        // Must be fetched before CreatePeople, which draws every prefab from this loader.
        peoplePrefabLoader = BusContainer.GetSington().peoplePrefabLoader.GetComponent<PeoplePrefabLoader>();
		base.MissionStart ();

        CreatePeople();
        parkAre.gameObject.SetActive(true);
        if (haveParents){
            parents.SetActive(true);
        }
        else{
            parents.SetActive(false);
        }


    }

    public void CreatePeople()
    {
        getInList.Clear();

        // Teachers are added first to getInList, so they board before the other passengers.
        if (haveTeacher)
        {
            for (int i = 0; i < teachers.Length; i++)
            {
                var obj = (GameObject)Instantiate(peoplePrefabLoader.RandomTeacherPrefab().gameObject);
                var trans = teachers[i].transform;
                obj.transform.position = trans.position;
                obj.transform.rotation = trans.rotation;
                getInList.Add(obj.GetComponent<DancePeople>());
            }
        }

        for (int i = 0; i < waitPeopleCount; i++)
        {
            var obj = (GameObject)Instantiate(peoplePrefabLoader.RandomDancePeoplePrefab().gameObject);
            var trans = peoplePositions.RandomGetInPosition();
            obj.transform.position = trans.position;
            obj.transform.rotation = trans.rotation;
            getInList.Add(obj.GetComponent<DancePeople>());
        }
    }

    void ParkOK(GameObject obj)
    {
        // The countdown stops while people board; Update turns it back on at completion.
        CarParkGameRule.single.decreaseTime = false;
        if (busStationPost != null) busStationPost.SetActive(false);
        info = obj.GetComponent<BusRoadInfo>();
        // Needs at least one entry in getInList. CreatePeople adds waitPeopleCount dancers plus
        // one per teacher marker when haveTeacher is set.
        getInList[nowindex].WalkToTarget(info.list);
        milaTor.Widget.UITween.HideTween("OpenBusDoor", true);
        Invoke("NextPeople", nextPeopleTime);
    }

    void NextPeople()
    {
        NodeCalculate.GetInstance.SumNode();
        // The person recorded here is the one sent before this call. Each walker therefore joins
        // inbusPersons one timer interval after it started walking.
        BusContainer.GetSington().inbusPersons.Add(getInList[nowindex]);
        nowindex++;

        // With teachers, the fast-forward waits until six people have been sent (nowindex above
        // 5); otherwise it waits for four. Clearing skip stops it from repeating.
        if (skip)
        {
            if (haveTeacher)
            {
                if (nowindex > 5)
                {
                    Skip();
                    skip = false;
                }
            }
            else
            {
                if (nowindex > 3)
                {
                    Skip();
                    skip = false;
                }
            }
        }

        if (nowindex < getInList.Count)
        {
            getInList[nowindex].WalkToTarget(info.list);
            Invoke("NextPeople", nextPeopleTime);
        }
    }

    public override void GetExData(){
        base.GetExData();
        RegisterValue<int>(waitPeopleCount, "waitPeopleCount");
        RegisterValue<bool>(skip, "skip");
        RegisterValue<bool>(haveParents, "haveParents");
        RegisterValue<bool>(haveBusStation, "haveBusStation");
        RegisterValue<bool>(haveTeacher, "haveTeacher");
    }

    public void Skip()
    {
        nextPeopleTime = 0.1f;
        FadeEffect.DoFade(0.5f, gameObject, "ChangeOver", 0.5f);
        Invoke("DoTimeScale", 0.5f);
        Invoke("_ChangeOver", 1f);
    }

    public void DoTimeScale(){
        for (int i = 0; i < getInList.Count; i++)
        {
            // Boarding walkers move five times faster during the skip fade, against three times
            // for people getting off.
            getInList[i].tranlateSpeed = 5f;
        }
    }

    public void _ChangeOver()
    {
        // Besides restoring walk speeds, this also resets the global TimeManager.scale to 1.
        TimeManager.scale = 1f;
        for (int i = 0; i < getInList.Count; i++)
        {
            getInList[i].tranlateSpeed = 1f;
        }
    }

    public void ChangeOver()
    {

    }

    void Update(){
        if (isActive)
        {
            if (parkAre.succeed)
            {
                if (DoOnce)
                {
                    DoOnce = false;
                    ParkOK(parkAre.center.target.gameObject);
                    parkAre.gameObject.SetActive(false);
                }
                for (int i = 0; i < getInList.Count; i++)
                {
                    // A person counts as boarded only once their GameObject is inactive. One that
                    // is still active keeps the mission open this frame.
                    if (getInList[i].gameObject.activeSelf)
                    {
                        return;
                    }
                }
                milaTor.Widget.UITween.ShowTween("OpenBusDoor", true);
                // Restores the countdown that ParkOK paused.
                CarParkGameRule.single.decreaseTime = true;
                if (busStationPost != null) busStationPost.SetActive(true);
                MissionComplete();
            }
        }
    }

    public override void MissionComplete () {
        CarParkGameRule.single.ingameMission.mainTarget.Remove(this.transform);
        base.MissionComplete ();
	}
}
