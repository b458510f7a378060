using UnityEngine;
using FluffyUnderware.Curvy;

/// <summary>
/// World-space position, forward and up of a spline at tf.
/// </summary>
public static class CurvySplineAdapter
{
    public static Vector3 WorldPosition(CurvySpline spline, float tf)
    {
        return spline.ToWorldPosition(spline.GetExtrusionPoint(tf, 0F, 0F));
    }

    public static Vector3 TfToForward(CurvySpline spline, float tf)
    {
        return spline.GetTangent(tf);
    }

    public static Vector3 TfToUpward(CurvySpline spline, float tf)
    {
        return spline.GetOrientationUpFast(tf);
    }
}
