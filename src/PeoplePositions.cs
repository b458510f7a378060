/*
 * Pools NPC get-in and get-out points. Each random pick moves a transform from its empty list to
 * its used list, so these methods hand out each point at most once.
 */
using UnityEngine;
using System.Collections.Generic;
//选择NPC的位置上下车的位置信息以及位置的使用情况
public class PeoplePositions : MonoBehaviour
{
    public List<Transform> emptyGetInPosition = new List<Transform>();
    public List<Transform> usedGetInPositionList = new List<Transform>();

    public List<Transform> emptyGetOffPosition = new List<Transform>();
    public List<Transform> usedGetOffPositionList = new List<Transform>();


    void Start()
    {
        // Hides the marker objects; their transforms are still handed out.
        for (int i = 0; i < emptyGetInPosition.Count; i++)
        {
            emptyGetInPosition[i].gameObject.SetActive(false);
        }
        for (int i = 0; i < emptyGetOffPosition.Count; i++)
        {
            emptyGetOffPosition[i].gameObject.SetActive(false);
        }
    }
    void Update()
    {
      
    }
	//进入
    //按照一定的概率获取进入汽车的位置信息
    public Transform RandomGetInPosition()
    {
        Transform nowPosition = null;
        if (emptyGetInPosition.Count > 0)
        {
            // Range(0, Count*100) then % Count gives an index below Count. For example, Count 3
            // draws 0–299 and maps that to 0, 1 or 2.
            nowPosition = emptyGetInPosition[Random.Range(0, emptyGetInPosition.Count * 100) % emptyGetInPosition.Count];
            usedGetInPositionList.Add(nowPosition);
            emptyGetInPosition.Remove(nowPosition);
        }

        // Returns null once every get-in point is used.
        return nowPosition;
    }


	//离开
	//按照一定的概率获取离开汽车的位置信息
    public Transform RandomGetOffPosition()
    {
        Transform nowPosition = null;
        if (emptyGetOffPosition.Count > 0)
        {
            nowPosition = emptyGetOffPosition[Random.Range(0, emptyGetOffPosition.Count * 100) % emptyGetOffPosition.Count];
            usedGetOffPositionList.Add(nowPosition);
            emptyGetOffPosition.Remove(nowPosition);
        }

        // Returns null once every get-off point is used.
        return nowPosition;
    }
}
