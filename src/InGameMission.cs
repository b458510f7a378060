using UnityEngine;
using System.Collections.Generic;
using ExtensityMethodLibrary;

/// <summary>
/// The level's open targets for the guide arrow, main and side ("other") ones, and the count of
/// missions done.
/// </summary>
public class InGameMission : MonoBehaviour
{
    public List<Transform> mainTarget = new List<Transform>();
    public List<Transform> othertarget = new List<Transform>();
    public int completeMissionNumber;

    /// <summary>
    /// Null when the chosen list is empty.
    /// </summary>
    public Transform GetNearestTarget(Transform from, bool isOther)
    {
        ClearNullItem();
        List<Transform> targets = isOther ? othertarget : mainTarget;
        Transform nearest = null;
        float minDis = float.MaxValue;
        for (int i = 0; i < targets.Count; i++)
        {
            float dis = (targets[i].position - from.position).sqrMagnitude;
            if (dis < minDis)
            {
                nearest = targets[i];
                minDis = dis;
            }
        }
        return nearest;
    }

    public void ClearNullItem()
    {
        mainTarget.ClearNullItem();
        othertarget.ClearNullItem();
    }
}
