/*
 * Extension methods on Graphics draw the patterned cable lines. Each consecutive pair of polyline
 * points becomes a list of Bézier control points from ExLineType. Each point is mapped through
 * act, and the points are drawn four at a time as cubic Béziers.
 */
using System.Drawing;
using System;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.Resolution
{
    public static class DrawExLineType
    {
        /// <summary>
        /// 贝塞尔曲线
        /// A型绝缘来源信线
        /// </summary>
        public static void DrawATypeLine(this Graphics g, Pen pen, PointF[] ps, Func<PointF, PointF> act)
        {
            // A null mapper draws nothing, rather than drawing unmapped points.
            if (act == null)
                return;

            for (int i = 1; i < ps.Length; i++)
            {
                var s = ExLineType.ArcTearingCable(ps[i - 1], ps[i]);
                // Points are taken in groups of four, from k−3 to k. A trailing group shorter than
                // four is skipped, but the shown generators always produce multiples of 16.
                for (int k = 3; k < s.Count; k += 4)
                    g.DrawBezier(pen, act(s[k - 3]), act(s[k - 2]), act(s[k - 1]), act(s[k]));
            }
        }

        public static void DrawAaTypeLine(this Graphics g, Pen pen, PointF[] ps, Func<PointF, PointF> act)
        {
            if (act == null)
                return;

            for (int i = 1; i < ps.Length; i++)
            {
                var s = ExLineType.AaTearingCable(ps[i - 1], ps[i]);
                for (int k = 3; k < s.Count; k += 4)
                    g.DrawBezier(pen, act(s[k - 3]), act(s[k - 2]), act(s[k - 1]), act(s[k]));
            }
        }
    }
}
