// Stand-in for Curvy (FluffyUnderware.Curvy.CurvySplineSegment): a control point, a child of its CurvySpline.
using UnityEngine;

namespace FluffyUnderware.Curvy
{
    public class CurvySplineSegment : MonoBehaviour
    {
        public CurvySpline Spline => transform.parent != null ? transform.parent.GetComponent<CurvySpline>() : null;

        public Vector3 Position
        {
            get { return transform.position; }
            set { transform.position = value; }
        }

        /// <summary>Position of this control point on its spline, spread evenly by segment: i / (count - 1).</summary>
        public float TF
        {
            get
            {
                var cps = Spline != null ? Spline.ControlPoints : null;
                if (cps == null || cps.Count < 2) return 0;
                return cps.IndexOf(this) / (float)(cps.Count - 1);
            }
        }

        public CurvySplineSegment NextControlPoint
        {
            get
            {
                var cps = Spline != null ? Spline.ControlPoints : null;
                if (cps == null) return null;
                int i = cps.IndexOf(this);
                return i >= 0 && i + 1 < cps.Count ? cps[i + 1] : null;
            }
        }

        public bool IsLastControlPoint => NextControlPoint == null;
    }
}
