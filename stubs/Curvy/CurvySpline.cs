// Stand-in for Curvy (FluffyUnderware.Curvy.CurvySpline): a linear, open spline through its child control points in world space.
using System;
using System.Collections.Generic;
using FluffyUnderware.Curvy.Utils;
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySpline : MonoBehaviour
    {
        public bool IsInitialized { get; private set; }

        public List<CurvySplineSegment> ControlPoints
        {
            get
            {
                var list = new List<CurvySplineSegment>();
                for (int i = 0; i < transform.childCount; i++)
                {
                    var cp = transform.GetChild(i).GetComponent<CurvySplineSegment>();
                    if (cp != null) list.Add(cp);
                }
                return list;
            }
        }

        public int ControlPointCount => ControlPoints.Count;

        public List<CurvySplineSegment> Segments
        {
            get
            {
                var list = ControlPoints;
                if (list.Count > 0) list.RemoveAt(list.Count - 1);
                return list;
            }
        }

        public CurvySplineSegment FirstVisibleControlPoint
        {
            get { var cps = ControlPoints; return cps.Count > 0 ? cps[0] : null; }
        }

        public CurvySplineSegment LastVisibleControlPoint
        {
            get { var cps = ControlPoints; return cps.Count > 0 ? cps[cps.Count - 1] : null; }
        }

        public float Length
        {
            get
            {
                var p = Points();
                float len = 0;
                for (int i = 0; i + 1 < p.Length; i++) len += Vector3.Distance(p[i], p[i + 1]);
                return len;
            }
        }

        void OnEnable()
        {
            Refresh();
        }

        /// <summary>
        /// Refresh only sets IsInitialized in this stub, where Curvy also rebuilds its cached
        /// approximation of the curve; here every query reads the control points' transforms
        /// afresh.
        /// </summary>
        public void Refresh()
        {
            IsInitialized = true;
        }

        public void RefreshImmediately()
        {
            Refresh();
        }

        /// <summary>
        /// Gives a world-space point in this stub, while Curvy's Interpolate gives a position in
        /// the spline's local space, so a caller that passes the result through ToWorldPosition
        /// transforms it twice here.
        /// </summary>
        public Vector3 Interpolate(float tf)
        {
            var p = Points();
            if (p.Length == 0) return Vector3.zero;
            int seg = Locate(p.Length, tf, out float localF);
            return Vector3.Lerp(p[seg], p[Math.Min(seg + 1, p.Length - 1)], localF);
        }

        public Vector3 InterpolateByDistance(float distance)
        {
            return Interpolate(DistanceToTF(distance));
        }

        public float TFToDistance(float tf)
        {
            var p = Points();
            if (p.Length < 2) return 0;
            int seg = Locate(p.Length, tf, out float localF);
            float d = 0;
            for (int i = 0; i < seg; i++) d += Vector3.Distance(p[i], p[i + 1]);
            return d + localF * Vector3.Distance(p[seg], p[seg + 1]);
        }

        public float DistanceToTF(float distance)
        {
            if (distance <= 0) return 0;
            var p = Points();
            int n = p.Length - 1;
            for (int i = 0; i < n; i++)
            {
                float len = Vector3.Distance(p[i], p[i + 1]);
                if (distance <= len) return (i + distance / len) / n;
                distance -= len;
            }
            return 1;
        }

        public Vector3 GetTangent(float tf)
        {
            var p = Points();
            if (p.Length < 2) return Vector3.zero;
            int seg = Locate(p.Length, tf, out _);
            return (p[seg + 1] - p[seg]).normalized;
        }

        public Vector3 GetOrientationUpFast(float tf)
        {
            var cps = ControlPoints;
            if (cps.Count == 0) return Vector3.up;
            if (cps.Count == 1) return cps[0].transform.up;
            int seg = Locate(cps.Count, tf, out float localF);
            return Vector3.Lerp(cps[seg].transform.up, cps[seg + 1].transform.up, localF).normalized;
        }

        /// <summary>Local-space point at tf, radius away from the spline, turned by angle degrees around the tangent.</summary>
        public Vector3 GetExtrusionPoint(float tf, float radius, float angle)
        {
            Vector3 pos = Interpolate(tf);
            if (radius != 0)
                pos += Quaternion.AngleAxis(angle, GetTangent(tf)) * GetOrientationUpFast(tf) * radius;
            return transform.InverseTransformPoint(pos);
        }

        public Vector3 ToWorldPosition(Vector3 localPosition)
        {
            return transform.TransformPoint(localPosition);
        }

        /// <summary>
        /// Moves tf by fDistance world units in direction (1 or -1). clamping is a CurvyClamping
        /// value (Clamp, Loop, PingPong); PingPong turns direction round at the ends.
        /// </summary>
        public Vector3 MoveFast(ref float tf, ref int direction, float fDistance, Enum clamping)
        {
            float d = TFToDistance(tf) + fDistance * direction;
            tf = DistanceToTF(CurvyUtility.ClampDistance(d, ref direction, Convert.ToInt32(clamping), Length));
            return Interpolate(tf);
        }

        Vector3[] Points()
        {
            var cps = ControlPoints;
            var p = new Vector3[cps.Count];
            for (int i = 0; i < p.Length; i++) p[i] = cps[i].transform.position;
            return p;
        }

        static int Locate(int count, float tf, out float localF)
        {
            int n = count - 1;
            if (n < 1)
            {
                localF = 0;
                return 0;
            }
            float f = Mathf.Clamp01(tf) * n;
            int seg = Math.Min((int)f, n - 1);
            localF = f - seg;
            return seg;
        }
    }
}
