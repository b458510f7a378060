/*
 * Holds two inspector-set arrays of route transforms, and BusParkMission walks people along list.
 */
using UnityEngine;

public class BusRoadInfo : MonoBehaviour
{

    public Transform[] list;
    public Transform[] getOffPointList;

    void Start()
    {

    }
}
