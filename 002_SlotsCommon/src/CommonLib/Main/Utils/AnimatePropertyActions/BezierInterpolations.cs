/*
 * Evaluates quadratic and cubic Bezier curves on Vector2D points, either at one parameter t or as
 * evenly spaced samples along t.
 */
using System.Collections.Generic;
using Monosyne;

namespace Slots.Common.Utils.AnimatePropertyActions
{
    public static class BezierInterpolations
    {
        public static class Quadratic
        {
            public static Vector2D CalculateBezierPoint(float t, Vector2D p0, Vector2D p1, Vector2D p2)
            {
                // Bernstein weights u², 2ut and t²; at t = 0.5 they are 0.25, 0.5 and 0.25, and
                // they always sum to 1.
                var u = 1 - t;
                var tt = t * t;
                var uu = u * u;

                var p = (p0 * uu) + (p1 * 2 * u * t) + (p2 * tt);

                return p;
            }

            public static IEnumerable<Vector2D> CalculateBezierCurvePoints(int segmentsCount, Vector2D p0, Vector2D p1,
                Vector2D p2)
            {
                // Float conversion avoids integer division; the loop is inclusive, so
                // segmentsCount 4 yields 5 points at t = 0, 0.25, 0.5, 0.75, 1, and 0 yields one
                // point with t = NaN.
                float convertedCount = segmentsCount;
                for (var i = 0; i <= segmentsCount; i++)
                {
                    yield return CalculateBezierPoint(i / convertedCount, p0, p1, p2);
                }
            }
        }

        public static class Cubic
        {
            public static Vector2D CalculateBezierPoint(float t, Vector2D p0, Vector2D p1, Vector2D p2, Vector2D p3)
            {
                // Cubic weights u³, 3u²t, 3ut² and t³; at t = 0.5 they are 0.125, 0.375, 0.375 and
                // 0.125.
                var u = 1 - t;
                var tt = t * t;
                var uu = u * u;
                var uuu = uu * u;
                var ttt = tt * t;

                var p = (p0 * uuu) + (p1 * 3 * uu * t) + (p2 * 3 * u * tt) + (p3 * ttt);

                return p;
            }

            public static IEnumerable<Vector2D> CalculateBezierCurvePoints(int segmentsCount, Vector2D p0, Vector2D p1,
                Vector2D p2, Vector2D p3)
            {
                float convertedCount = segmentsCount;
                for (var i = 0; i <= segmentsCount; i++)
                {
                    yield return CalculateBezierPoint(i / convertedCount, p0, p1, p2, p3);
                }
            }
        }
    }
}
