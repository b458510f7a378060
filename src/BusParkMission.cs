/*
 * Runs a bus stop. It removes some waiting people at random, and once ParkOK receives the bus's
 * BusRoadInfo it sends the rest walking along that route, one every two seconds. When every
 * person's GameObject is inactive, it destroys its parent, shows the bus door tween and posts
 * "BusPeopleGoInOver".
 */
using System.Collections.Generic;
using UnityEngine;
using milaTor.Widget;
public class BusParkMission : MonoBehaviour
{

    public List<DancePeople> list;
    public BusRoadInfo info;
    private int nowindex = 0;
    bool detect = false;
    void Start()
    {
        // Integer Random.Range excludes the max, so 3 or 4 people are removed.
        int num = UnityEngine.Random.Range(3, 5);
        for (int i = 0; i < num; i++)
        {
            int index = UnityEngine.Random.Range(0, list.Count);
            Destroy(list[index].gameObject);
            list.RemoveAt(index);
        }
    }

    void ParkOK(GameObject obj)
    {
        detect = true;
        //2 人出来，面向门的位置.
        info = obj.GetComponent<BusRoadInfo>();
        list[nowindex].WalkToTarget(info.list);
        UITween.HideTween("OpenBusDoor");
        Invoke("NextPeople", 2);
        // Scaling to zero hides this object while Update keeps running.
        transform.localScale = Vector3.zero;
    }

    void NextPeople()
    {
        // Re-invokes itself until every remaining person has been sent.
        nowindex++;
        if (nowindex < list.Count)
        {
            list[nowindex].WalkToTarget(info.list);
            Invoke("NextPeople", 2);
        }
    }

    void Update()
    {
        if (!detect)
        {
            return;
        }
        // Any person who is still active keeps the mission waiting for another frame.
        for (int i = 0; i < list.Count; i++)
        {
            if (list[i].gameObject.activeSelf)
            {
                return;
            }
        }
        Destroy(transform.parent.gameObject);
        UITween.ShowTween("OpenBusDoor");
        NotificationCenter.DefaultCenter.PostNotification(this, "BusPeopleGoInOver");
    }
}
