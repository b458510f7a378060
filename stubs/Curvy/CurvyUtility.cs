// Stand-in for Curvy (FluffyUnderware.Curvy.Utils.CurvyUtility): clamping of a distance along a spline.
using UnityEngine;

namespace FluffyUnderware.Curvy.Utils
{
    public static class CurvyUtility
    {
        /// <summary>clamping: 0 Clamp, 1 Loop, 2 PingPong (which flips direction on each bounce).</summary>
        public static float ClampDistance(float distance, ref int direction, int clamping, float length)
        {
            if (length <= 0) return 0;
            switch (clamping)
            {
                case 1:
                    return Mathf.Repeat(distance, length);
                case 2:
                    int k = Mathf.FloorToInt(distance / length);
                    float r = distance - k * length;
                    if (k % 2 == 0) return r;
                    direction = -direction;
                    return length - r;
                default:
                    return Mathf.Clamp(distance, 0, length);
            }
        }
    }
}
