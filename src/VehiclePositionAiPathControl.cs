/*
 * Drives a VehiclePositionAiControl through pathPoint in order. Each move ends by calling
 * NextAiPathPoint, which finds the reached point's index in the list and starts a move to the next
 * point. It uses finalPointCondition for the last point and middlePointCondition for the others,
 * and after the last point it runs the path callback.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehiclePositionAiPathControl : MonoBehaviour
{

    //#######################################################################################
    //### VehiclePositionAiPathControl.cs
    //### 车辆 AI 轨迹控制
    //#######################################################################################

    public List<Transform> pathPoint ;

    public int currentPointIndex = -1;
    public int lastPointIndex = -1;

    public VehiclePositionAiControl aiControl ;

    public  System.Action aiPathActionCallBack;

    public AiPointCondition middlePointCondition ;
    public AiPointCondition finalPointCondition ;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {


    }


    [ContextMenu("BeginAiPathControl")]
    public void BeginAiPathControl()
    {
        BeginAiPathControl(null);
    }

    public void BeginAiPathControl(System.Action callBack)
    {
        // Ignored while a move is active, so a running path is not restarted.
        if (aiControl.inActionState)
        {
            return;
        }
        aiPathActionCallBack = callBack;
        // Clearing the target makes IndexOf return -1, so the path starts at index 0.
        aiControl.targetPosition = null;
        NextAiPathPoint();
    }

    [ContextMenu("NextAiPathPoint")]
    public void NextAiPathPoint()
    {
        // The index comes from a list lookup, so a Transform listed twice resolves to its first
        // occurrence.
        lastPointIndex = pathPoint.IndexOf(aiControl.targetPosition);
        currentPointIndex = lastPointIndex + 1;
        
        Debug.Log("NextAiPathPoint: " + currentPointIndex);
        if (currentPointIndex>=pathPoint.Count)
        {
            EndAiPathControl();
        }
        else
        {
            // Only the last point uses the final condition; all earlier points use the middle one.
            if (currentPointIndex == (pathPoint.Count - 1))
            {
                aiControl.BeginMoveTargetPosition(pathPoint[currentPointIndex], finalPointCondition, NextAiPathPoint);
            }
            else
            {
                aiControl.BeginMoveTargetPosition(pathPoint[currentPointIndex], middlePointCondition, NextAiPathPoint);
            }
        }
    }

    public void EndAiPathControl()
    {
        Debug.Log("EndAiPathControl");
        if (aiPathActionCallBack != null)
        {
            aiPathActionCallBack();
        }
    }
}
