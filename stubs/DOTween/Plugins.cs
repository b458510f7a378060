// Stand-in for DOTween's plugins and easing (DG.Tweening.Plugins): value interpolation, ease curves, shake paths.
using System;
using UnityEngine;

namespace DG.Tweening.Plugins
{
    public static class TweenMath
    {
        public static float Evaluate(Ease ease, float t)
        {
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InOutSine: return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.OutExpo: return t >= 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.OutElastic:
                    if (t <= 0 || t >= 1) return t <= 0 ? 0 : 1;
                    const double amplitude = 1.70158, period = 0.3;
                    double s = period / (2 * Math.PI) * Math.Asin(1 / amplitude);
                    return (float)(amplitude * Math.Pow(2, -10 * t) * Math.Sin((t - s) * 2 * Math.PI / period) + 1);
                default: return -t * (t - 2);
            }
        }

        public static float Lerp(float a, float b, float k) => a + (b - a) * k;
        public static Vector2 Lerp(Vector2 a, Vector2 b, float k) => a + (b - a) * k;
        public static Vector3 Lerp(Vector3 a, Vector3 b, float k) => a + (b - a) * k;
        public static Color Lerp(Color a, Color b, float k) => a + (b - a) * k;

        public static Vector3 LerpEuler(Vector3 a, Vector3 b, float k)
            => new Vector3(a.x + Shortest(b.x - a.x) * k, a.y + Shortest(b.y - a.y) * k, a.z + Shortest(b.z - a.z) * k);

        static float Shortest(float d)
        {
            d %= 360;
            return d > 180 ? d - 360 : d < -180 ? d + 360 : d;
        }

        public static Vector3 Round(Vector3 v) => new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z));

        public static Vector3[] ShakePoints(float duration, float strength, int vibrato, float randomness, bool fadeOut)
        {
            int n = Math.Max(2, (int)(vibrato * duration));
            var points = new Vector3[n + 1];
            Vector3 dir = RandomDirection();
            for (int i = 1; i < n; i++)
            {
                dir = Quaternion.AngleAxis(UnityEngine.Random.Range(-randomness, randomness), RandomDirection()) * -dir;
                points[i] = dir * (fadeOut ? strength * (1 - (float)i / n) : strength);
            }
            return points;
        }

        static Vector3 RandomDirection()
        {
            float z = UnityEngine.Random.Range(-1f, 1f), a = UnityEngine.Random.Range(0f, 2 * Mathf.PI), r = Mathf.Sqrt(1 - z * z);
            return new Vector3(r * Mathf.Cos(a), r * Mathf.Sin(a), z);
        }

        public static Vector3 AlongPoints(Vector3[] points, float k)
        {
            float f = Mathf.Clamp01(k) * (points.Length - 1);
            int i = Math.Min((int)f, points.Length - 2);
            return Lerp(points[i], points[i + 1], f - i);
        }
    }
}
