/*
 * Moves its object along a chain of Curvy splines treated as one path. BeginAction snaps the
 * starting end of the first spline to the object, joins each spline's entry point to the previous
 * spline's exit (RecaculatePath) and sums their lengths. Update then adds an eased speed to a
 * travelled distance each frame, maps that distance to a point and heading on the chain, and ends
 * the action once the total is reached. backwardFlagList tells, per spline, whether it is walked
 * from its last control point to its first, so it needs at least as many entries as pathSplines.
 */
using UnityEngine;
using FluffyUnderware.Curvy;
using System.Collections.Generic;

public class VehiclePathAI : MonoBehaviour
{

    //#######################################################################################
    //### VehiclePathAI.cs
    //### 车辆轨迹 AI脚本
    //#######################################################################################


#region  // variable

    public float vehicleLength = 4;
    /// <summary>
    /// Eased toward maxMoveSpeed every frame; only its absolute value advances the distance.
    /// </summary>
    public float moveSpeed;
    /// <summary>
    /// Its magnitude is the top speed in units per second; its sign is flipped to match the current
    /// spline's backward flag.
    /// </summary>
    public float maxMoveSpeed = 4;
    public float moveSpeedAccelerate = 2;
    public float currentMoveLengthOffset;

    //### 轨迹
    public List<CurvySpline> pathSplines = new List<CurvySpline>();
    /// <summary>
    /// Parallel to pathSplines: true means that spline is travelled from its last visible control
    /// point toward its first.
    /// </summary>
    public List<bool> backwardFlagList = new List<bool>();
    /// <summary>
    /// Set by RecaculatePathTotalLength; the distance clamps and the end check in Update depend on
    /// it.
    /// </summary>
    public float totalPathLength;
    /// <summary>
    /// Distance covered so far along the whole chain, reset to 0 by BeginAction.
    /// </summary>
    public float totalCurrentPathLength;
    public float totalTargetLength;
    /// <summary>
    /// Index of the spline holding the current position, written by GetPositonInPathByDistance each
    /// frame.
    /// </summary>
    public int currentIndex = -1;

    public float vehicleLengthPercentOffset;
    public float moveSpeedPercentOffset;
    public float currentPositionPercent;
    public bool inAction;
    public System.Action actionCallback;


    public Vector3 targetInversePoint;
    public Vector3 targetPosition;
    public Transform targetRotationTransform;
    public float maxSteerAngleOffset;
    public float rotationLerpValue;

    public Transform myTransform;


    private string notice = string.Empty;

    #endregion

    #region 生命周期

    void Start()
    {
        myTransform = GetComponent<Transform>();
        // A child helper whose forward is set each frame to the wanted heading; the object's own
        // rotation then lerps toward the helper's rotation.
        targetRotationTransform = new GameObject("TargetRotationTransform").transform;
        targetRotationTransform.parent = myTransform;
        targetRotationTransform.localPosition =Vector3.zero;
    }

    void Update()
    {
        // The Return key starts an action whose callback is Reverse, which only logs.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            BeginAction(Reverse);
       }
        if (inAction)
        {
            // The 0.01 margin ends the action just short of the exact total, before the callback
            // runs.
            if (totalCurrentPathLength >= totalPathLength - 0.01f)
            {
                EndAction();
                return;
            }


            // Refreshes happen before any sampling in this frame, so the lengths and positions
            // read below come after the refresh.
            ReFreshPaths();

            moveSpeed = Mathf.MoveTowards(moveSpeed, maxMoveSpeed, moveSpeedAccelerate * Time.deltaTime);

            // The sampled vector points from the point ahead back to the current one, so it is
            // negated to face along the direction of travel.
            targetRotationTransform.forward = -GetForwardDirectionInPathByDistance(totalCurrentPathLength, 0.2f);
            // The lerp fraction is rotationLerpValue times deltaTime; for example, 5 at 60 fps
            // closes about 8% of the remaining angle per frame.
            myTransform.rotation = Quaternion.Lerp(myTransform.rotation, targetRotationTransform.rotation, rotationLerpValue * Time.deltaTime);

            // Abs means the distance only ever grows, whatever the sign of the speed.
            currentMoveLengthOffset = Mathf.Abs(moveSpeed) * Time.deltaTime;
            totalCurrentPathLength += currentMoveLengthOffset;
            myTransform.position = GetPositonInPathByDistance(totalCurrentPathLength, out currentIndex);

            //###### 正反方向的判断
            if ((backwardFlagList[currentIndex] && maxMoveSpeed > 0) || (!backwardFlagList[currentIndex] && maxMoveSpeed < 0))
            {
                // The flip makes moveSpeed ease through zero. With 4 and an acceleration of 2, the
                // object slows to a stop over 2 s and regains full speed over the next 2 s
                // whenever the direction flag changes between splines.
                maxMoveSpeed = -maxMoveSpeed;
            }
        }
    }
    /// <summary>
    /// 反转测试
    /// </summary>
    public void Reverse()
    {
        Debug.Log("Reverse "+Time.deltaTime);
    }


    #endregion

    #region AI行为

    public void BeginAction(System.Action callBack)
    {
        actionCallback = callBack;

        // At least one spline is needed; otherwise the action ends at once and the callback runs
        // immediately.
        if (pathSplines.Count > 0)
        {
            inAction = true;
            // State is reset before the splines are touched, so calling this during a running
            // action restarts from the beginning.
            currentIndex = 0;

            moveSpeed = 0;
            totalCurrentPathLength = 0;
            ReFreshPaths();


            if (backwardFlagList[0]) {
                // The end the object starts from (the last point for a backward spline, the first
                // otherwise) is moved onto the object, so travel begins where it stands.
                pathSplines[0].LastVisibleControlPoint.Position = myTransform.position;
            }
            else
            {
                pathSplines[0].FirstVisibleControlPoint.Position = myTransform.position;
            }


            // Chaining and the total length are recomputed after the start point has moved.
            RecaculatePath();
            RecaculatePathTotalLength();
        }
        else {
            EndAction();
        }
    }

    /// <summary>
    /// Stops movement in Update and runs the callback; clearing it afterwards means a repeat call
    /// does not run it again.
    /// </summary>
    public void  EndAction()
    {
        inAction = false;
        if (actionCallback != null)
        {
            actionCallback();
            actionCallback = null;
        }
    }

    #endregion

    #region 方法

    /// <summary>
    /// True when the object is farther from the spline's first visible control point than from its
    /// last, that is, nearer the end; ties give false.
    /// </summary>
    public bool IsBackwarPath(CurvySpline path)
    {
        if ((path.FirstVisibleControlPoint.Position - myTransform.position).magnitude > (path.LastVisibleControlPoint.Position - myTransform.position).magnitude)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Converts a length into a fraction of the spline, clamped to 0..1. For example, 2 on a
    /// 10-long spline gives 0.2, while 0 or less gives 0 and anything over the length gives 1. The
    /// value is both returned and written to percent.
    /// </summary>
    public float CaculatePercentOffset(CurvySpline path, float length, out float percent)
    {
        if (length <= 0)
        {
            percent = 0;
        }
        else if (length > path.Length)
        {
            percent = 1;
        }
        else
        {
            percent = length / path.Length;
        }

        return percent;
    }


    /// <summary>
    /// Subtracts each whole spline length until the remainder falls inside one. For example,
    /// lengths 10 and 6 with distance 13 give index 1 and local distance 3, sampled at 6 - 3 = 3 if
    /// that spline is backward.
    /// </summary>
    public Vector3 GetPositonInPathByDistance(float distance, out int index)
    {
        distance = Mathf.Clamp(distance, 0, totalPathLength);
        for (int i = 0; i < pathSplines.Count; i++)
        {
            // A distance exactly equal to a spline's length moves on to the next spline at local
            // distance 0.
            if (distance >= pathSplines[i].Length)
            {
                distance -= pathSplines[i].Length;
            }
            else
            {
                index = i;

                if (backwardFlagList[i])
                {
                    return pathSplines[i].InterpolateByDistance(pathSplines[i].Length - distance);
                }
                else
                {
                    return pathSplines[i].InterpolateByDistance(distance);
                }
            }
        }
        // Reached when the distance equals the total. The last spline's exit is returned, which is
        // its distance-0 point when that spline is walked backward.
        index = pathSplines.Count - 1;

        distance = backwardFlagList[index] ? 0 : pathSplines[index].Length;
        return pathSplines[pathSplines.Count - 1].InterpolateByDistance(distance);
    }
    /// <summary>
    /// Uses the same walk over the splines as GetPositonInPathByDistance, returning a unit vector
    /// that points back against travel; Update negates it.
    /// </summary>
    public Vector3 GetForwardDirectionInPathByDistance(float distance, float defaultMaxOffsetLength = 0.2f)
    {
        distance = Mathf.Clamp(distance, 0, totalPathLength);

        for (int i = 0; i < pathSplines.Count; i++)
        {
            if (distance >= pathSplines[i].Length)
            {
                distance -= pathSplines[i].Length;
            }
            else
            {
                return GetForwardDirectionInSplineByDistance(pathSplines[i], backwardFlagList[i], distance, 0.2f);
            }
        }
        distance = Mathf.Clamp(distance, 0, pathSplines[pathSplines.Count - 1].Length);
        return pathSplines[pathSplines.Count - 1].InterpolateByDistance(distance);
    }

    /// <summary>
    /// Distance is pulled back from the spline end by the offset length, so both samples stay on
    /// the spline. anotherDis lies the offset length further along the direction of travel.
    /// </summary>
    public Vector3 GetForwardDirectionInSplineByDistance(CurvySpline path, bool backwardFlag, float distance, float defaultMaxOffsetLength = 0.2f)
    {
        // Offsets of 0.02 or less are replaced with 0.2.
        if (defaultMaxOffsetLength <= 0.02f)
        {
            defaultMaxOffsetLength = 0.2f;
        }


        // For example, on a 5-long spline a distance of 4.9 becomes 4.8 and is compared with the
        // sample at 5.0.
        if (distance > path.Length - defaultMaxOffsetLength)
        {
            distance = path.Length - defaultMaxOffsetLength;
        }


        float anotherDis = distance + defaultMaxOffsetLength;
        if (backwardFlag)
        {
            // Both branches return the current sample minus the sample ahead; for a backward
            // spline both distances are mirrored from the end.
            return (path.InterpolateByDistance(path.Length - distance) - path.InterpolateByDistance(path.Length - anotherDis)).normalized;
        }
        else
        {
            return (path.InterpolateByDistance(distance) - path.InterpolateByDistance(anotherDis)).normalized;
        }
    }

    public Vector3 GetPositonInSplineByPercent(CurvySpline path, float percent)
    {

        return path.Interpolate(percent);
    }

    public Vector3 GetForDirectionInSplineByPercent(CurvySpline path, float percent, float defaultStepInterval = 0.01f, float defaultMaxOffsetLength = 0.1f)
    {
        if (defaultMaxOffsetLength <= 0.01f)
        {
            defaultMaxOffsetLength = 0.1f;
        }

        percent = Mathf.Clamp01(percent);
        float percentOffset;
        CaculatePercentOffset(path, defaultMaxOffsetLength, out percentOffset);
        // The step is capped at the fraction that the offset length covers, then floored at 0.01.
        // For example, an offset of 0.1 on a 20-long spline gives 0.005, which is raised to 0.01.
        if (defaultStepInterval > percentOffset)
        {
            defaultStepInterval = percentOffset;
        }
        if (defaultStepInterval <= 0.01f)
        {
            defaultStepInterval = 0.01f;
        }
        // Near the end, for example percent 0.995 with step 0.01, percent becomes 0.99 and the
        // second sample is taken at the spline's end, 1.
        if (percent >= 1 - defaultStepInterval)
        {
            percent = 1 - defaultStepInterval;
            percentOffset = 1;
        }
        return (GetPositonInSplineByPercent(path, percentOffset) - GetPositonInSplineByPercent(path, percent)).normalized;
    }

    /// <summary>
    /// For each adjacent pair, the next spline's entry point (its last point if walked backward,
    /// else its first) is moved onto the current spline's exit point (its first if backward, else
    /// its last), leaving no gaps. The final spline has no successor, and with an empty list the
    /// guard stops the single do-while pass.
    /// </summary>
    public void RecaculatePath()
    {
        //## 重新计算路径
        Transform start;
        Transform end;
        int i = 0;
        do
        {

            //### 最后一条轨迹不计算
            if (i< pathSplines.Count-1)
            {
                if (backwardFlagList[i])
                {
                    start = pathSplines[i].FirstVisibleControlPoint.transform;
                }
                else
                {
                    start = pathSplines[i].LastVisibleControlPoint.transform;
                }


                if (backwardFlagList[i + 1])
                {
                    end = pathSplines[i+1].LastVisibleControlPoint.transform;
                }
                else
                {
                    end = pathSplines[i + 1].FirstVisibleControlPoint.transform;
                }
                // Only the position is copied; the control points' rotations are left alone.
                end.position = start.position;
            }
            i++;
        } while (i < pathSplines.Count);
    }

    public float RecaculatePathTotalLength()
    {
        float finalLength = 0;
        for (int i = 0; i < pathSplines.Count; i++)
        {
            finalLength += pathSplines[i].Length;
        }
        // The sum is stored as well as returned, because the distance lookups and the end check
        // read totalPathLength.
        totalPathLength = finalLength;
        return finalLength;
    }

    public void ReFreshPaths()
    {
        for (int i = 0; i < pathSplines.Count; i++)
        {
            pathSplines[i].RefreshImmediately();
        }
    }

    #endregion
}
