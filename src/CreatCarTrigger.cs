using UnityEngine;
using FluffyUnderware.Curvy;

/// <summary>
/// Car spawn point on a road: when the player's car range (CarMainTrigger) reaches it, it asks its
/// traffic system for a car, which drives on towards target.
/// </summary>
public class CreatCarTrigger : MonoBehaviour
{
    public EasyTrafficSystem rootSystem;
    public CurvySplineSegment target;

    /// <summary>
    /// Takes the first control point of the road past tf.
    /// </summary>
    public void GetTarget(CurvySpline road, float tf)
    {
        target = null;
        for (int i = 0; i < road.ControlPointCount; i++)
        {
            if (road.ControlPoints[i].TF > tf)
            {
                target = road.ControlPoints[i];
                break;
            }
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "CarMainTrigger")
        {
            rootSystem.CreatCar(this);
        }
    }
}
