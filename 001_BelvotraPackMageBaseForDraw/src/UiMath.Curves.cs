/*
 * Geometry helpers for the drawing code. They cover angles, projection, mirroring, rotation and
 * extension of points, the meeting points of segments with segments and with ellipses, and fitting
 * a polyline to a circular arc. Where input is degenerate (a zero-length line, a zero axis,
 * parallel segments), the helpers return early with an endpoint, the centre, a NaN point, null or
 * false.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    public static partial class UiMath
    {
        /// <summary>
        /// 大弧判断：端点重合时（整圆或空弧）由给定的标志决定，否则按圆心与两端点计算
        /// </summary>
        public static bool IsItLargeArc(PointF cp, PointF st, PointF ed, bool isLagArc)
        {
            // When the ends coincide within 0.001, the points cannot tell a full circle from an
            // empty arc, so the caller's flag decides.
            if (st.Equals2(ed, 0.001f)) return isLagArc;
            return IsItLargeArc(cp, st, ed);
        }

        /// <summary>
        /// 点相对椭圆长轴(ax,ay)的角度（弧度，0~2π，屏幕上逆时针）
        /// </summary>
        public static double PointEllipseAngle(double cx, double cy, double px, double py, double ax, double ay)
        {
            // Y is negated for both the offset and the axis, so that with screen Y pointing down a
            // positive angle turns counterclockwise on screen. atan2(cross, dot) then gives the
            // signed angle from the axis to the point. Example: centre (0,0), axis (1,0) and point
            // (0,-1) give dx 0 and dy 1, so atan2(1, 0) = π/2.
            double dx = px - cx, dy = cy - py, lx = ax, ly = -ay;
            double a = Math.Atan2(lx * dy - ly * dx, lx * dx + ly * dy);
            // Negative results get 2π added, giving the range 0 to 2π.
            return a < 0 ? a + Math.PI * 2 : a;
        }

        /// <summary>
        /// 折线点是否落在同一圆弧上；是则给出逆时针（屏幕）方向的圆弧
        /// </summary>
        public static bool PointsCanToArc(PointF[] pts, out Parts arc)
        {
            arc = new Parts();
            if (pts == null || pts.Length < 3) return false;
            // Only the first, middle and last points define the circle; every point is then
            // checked against it below.
            PointF st = pts[0], md = pts[pts.Length / 2], ed = pts[pts.Length - 1];
            // When d is near zero the three points are collinear and no circle exists. Example:
            // (0,0), (1,1), (2,0) give d = -4, and the formulas below give the centre (1,0).
            double d = 2 * ((st.X - md.X) * (md.Y - ed.Y) - (md.X - ed.X) * (st.Y - md.Y));
            if (Math.Abs(d) < 1e-6) return false;
            double s1 = st.X * st.X + st.Y * st.Y, s2 = md.X * md.X + md.Y * md.Y, s3 = ed.X * ed.X + ed.Y * ed.Y;
            PointF cp = new PointF((float)((s1 * (md.Y - ed.Y) + s2 * (ed.Y - st.Y) + s3 * (st.Y - md.Y)) / d),
                (float)((s1 * (ed.X - md.X) + s2 * (st.X - ed.X) + s3 * (md.X - st.X)) / d));
            float r = GetLong(cp, st);
            // Every point must lie within max(0.01, 0.2% of r) of the radius. For r = 1 that
            // tolerance is 0.01; for r = 500 it is 1.
            foreach (PointF p in pts)
                if (Math.Abs(GetLong(cp, p) - r) > Math.Max(0.01f, r * 0.002f)) return false;
            // 屏幕坐标下叉积为负即逆时针
            if ((md.X - st.X) * (ed.Y - st.Y) - (md.Y - st.Y) * (ed.X - st.X) > 0)
            {
                PointF t = st; st = ed; ed = t;
            }
            // Passing true makes a closed polyline, whose first and last points coincide, a large
            // arc.
            arc = new Parts(0, st, ed, cp, r, IsItLargeArc(cp, st, ed, true));
            return true;
        }

        /// <summary>
        /// 两线段的公共点（交点或重叠部分的端点），没有时返回false
        /// </summary>
        public static bool CommonPoint(PointF st1, PointF ed1, PointF st2, PointF ed2, out List<PointF> pts)
        {
            float band = 0.001f;
            pts = new List<PointF>();
            // When both ends of the second segment give Direction 0 against the first, the
            // segments are collinear, and the ends of their overlap are collected instead of a
            // crossing.
            if (LineIntersect.Direction(st1, ed1, st2) == 0 && LineIntersect.Direction(st1, ed1, ed2) == 0)
                pts.AddRange(LineCollinearPoint(st1, ed1, st2, ed2, band));
            else
            {
                PointF p = LineIntersectPoint(st1, ed1, st2, ed2);
                // A NaN or infinite X from LineIntersectPoint is rejected. The point counts only
                // when MouseControls.CatchLine accepts it on both segments within 0.001.
                if (!float.IsNaN(p.X) && !float.IsInfinity(p.X) && MouseControls.CatchLine(st1, ed1, p, band) && MouseControls.CatchLine(st2, ed2, p, band))
                    pts.Add(p);
            }
            // pts is never null, so a caller can read it even when the result is false.
            return pts.Count > 0;
        }

        /// <summary>
        /// 贝塞尔曲线的尖锐角：起点切线与终点切线的夹角（度，0~180）
        /// </summary>
        public static double SharpnessAngle4Bezier(PointF sp, PointF c1, PointF c2, PointF ed)
        {
            // A control point lying on its own endpoint gives no tangent, so the other control
            // point is used. The end vector points from t2 toward ed, which is the direction of
            // travel at the end.
            PointF t1 = c1 != sp ? c1 : c2, t2 = c2 != ed ? c2 : c1;
            double x1 = t1.X - sp.X, y1 = t1.Y - sp.Y, x2 = ed.X - t2.X, y2 = ed.Y - t2.Y;
            double l = Math.Sqrt(x1 * x1 + y1 * y1) * Math.Sqrt(x2 * x2 + y2 * y2);
            // When either tangent has zero length, the angle is 0.
            if (l == 0) return 0;
            // The cosine is clamped to [-1, 1] so that rounding cannot make Math.Acos return NaN.
            // Example: sp (0,0), c1 (1,0), c2 (2,1), ed (2,2) give vectors (1,0) and (0,1), cosine
            // 0, so acos gives π/2.
            return ConvertToAngle(Math.Acos(Math.Max(-1, Math.Min(1, (x1 * x2 + y1 * y2) / l))));
        }

        /// <summary>
        /// 圆心cp到pt的射线与椭圆（长轴向量lp，短轴比r）的交点
        /// </summary>
        public static PointF EllipsePoint(PointF cp, PointF lp, float r, PointF pt)
        {
            double a = Math.Sqrt(lp.X * lp.X + lp.Y * lp.Y), dx = pt.X - cp.X, dy = pt.Y - cp.Y;
            if (a == 0 || r == 0 || (dx == 0 && dy == 0)) return cp;
            // u and v are the offset's coordinates along and across the axis, and t scales the
            // offset so that (u·t/a)² + (v·t/b)² = 1. Example: axis (10,0), ratio 0.5, pt 20 to
            // the right of cp give a 10, u 20, v 0 and t 0.5, so the result is 10 to the right of
            // cp.
            double u = (dx * lp.X + dy * lp.Y) / a, v = (dy * lp.X - dx * lp.Y) / a, b = a * r;
            double t = 1 / Math.Sqrt(u * u / (a * a) + v * v / (b * b));
            return new PointF((float)(cp.X + dx * t), (float)(cp.Y + dy * t));
        }

        /// <summary>
        /// 线段与椭圆（长轴向量lp，短轴比r）的交点，没有时返回null
        /// </summary>
        public static PointF[] LineIntersectEllipse(PointF st, PointF ed, PointF cp, PointF lp, float r, double band = 0.0001)
        {
            double a = Math.Sqrt(lp.X * lp.X + lp.Y * lp.Y), b = a * r;
            if (a == 0 || b == 0) return null;
            double cx = lp.X / a, sy = lp.Y / a;
            // loc maps a point into a frame where the ellipse is the unit circle, dividing by a
            // along the axis and by b across it.
            Func<double, double, double[]> loc = (x, y) => new[] { ((x - cp.X) * cx + (y - cp.Y) * sy) / a, ((y - cp.Y) * cx - (x - cp.X) * sy) / b };
            double[] p0 = loc(st.X, st.Y), p1 = loc(ed.X, ed.Y);
            double dx = p1[0] - p0[0], dy = p1[1] - p0[1];
            // The segment p0 + t(p1 − p0) meets the unit circle where qa·t² + qb·t + qc = 0.
            // Example: axis (2,0), ratio 0.5 and segment (-4,0)–(4,0) give qa 16, qb −16, qc 3 and
            // disc 64. The roots are t 0.25 and 0.75, which give the points (-2,0) and (2,0).
            double qa = dx * dx + dy * dy, qb = 2 * (p0[0] * dx + p0[1] * dy), qc = p0[0] * p0[0] + p0[1] * p0[1] - 1;
            double disc = qb * qb - 4 * qa * qc;
            // A zero-length segment or a miss returns null.
            if (qa == 0 || disc < 0) return null;
            List<PointF> res = new List<PointF>();
            foreach (double t in new[] { (-qb - Math.Sqrt(disc)) / (2 * qa), (-qb + Math.Sqrt(disc)) / (2 * qa) })
                if (t >= -band && t <= 1 + band)
                {
                    PointF p = new PointF((float)(st.X + (ed.X - st.X) * t), (float)(st.Y + (ed.Y - st.Y) * t));
                    if (!res.Contains(p)) res.Add(p);
                }
            return res.Count == 0 ? null : res.ToArray();
        }

        /// <summary>
        /// pt关于cp的对称点（贝塞尔控制柄镜像）
        /// </summary>
        public static PointF MirrorCpPoint(PointF cp, PointF pt)
        {
            return new PointF(2 * cp.X - pt.X, 2 * cp.Y - pt.Y);
        }

        /// <summary>
        /// pt在直线st-ed上的投影点（垂足）
        /// </summary>
        public static PointF PointProjection(PointF st, PointF ed, PointF pt)
        {
            double dx = ed.X - st.X, dy = ed.Y - st.Y, l = dx * dx + dy * dy;
            if (l == 0) return st;
            // t is not clamped, so the foot can lie outside st-ed.
            double t = ((pt.X - st.X) * dx + (pt.Y - st.Y) * dy) / l;
            return new PointF((float)(st.X + dx * t), (float)(st.Y + dy * t));
        }
    
        /// <summary>
        /// 直线st-ed在ed一端延长v后的点
        /// </summary>
        public static PointF ArcExPoint(this PointF st, PointF ed, float v)
        {
            float l = GetLong(st, ed);
            if (l == 0) return ed;
            // The offset is the unit direction from st to ed times v, so a negative v moves back
            // toward st.
            return new PointF(ed.X + (ed.X - st.X) * v / l, ed.Y + (ed.Y - st.Y) * v / l);
        }

        /// <summary>
        /// 两线段在各自内部的交点（双精度计算），平行或交点不在两线段内部时返回NaN点
        /// </summary>
        public static PointF LineIntersectInner(this PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            double dx1 = ed1.X - st1.X, dy1 = ed1.Y - st1.Y, dx2 = ed2.X - st2.X, dy2 = ed2.Y - st2.Y;
            double d = dx1 * dy2 - dy1 * dx2;
            // A near-zero d means the lines are parallel or collinear.
            if (Math.Abs(d) < 1e-12) return new PointF(float.NaN, float.NaN);
            double t = ((st2.X - st1.X) * dy2 - (st2.Y - st1.Y) * dx2) / d;
            double u = ((st2.X - st1.X) * dy1 - (st2.Y - st1.Y) * dx1) / d;
            const double e = 1e-6;
            // t and u are the fractions along each segment. Anything within 1e-6 of an end is
            // rejected, so segments that only touch at an endpoint give NaN.
            if (t <= e || t >= 1 - e || u <= e || u >= 1 - e) return new PointF(float.NaN, float.NaN);
            return new PointF((float)(st1.X + dx1 * t), (float)(st1.Y + dy1 * t));
        }

        /// <summary>
        /// pt绕rCp旋转，转角为oldPt转到newPt的角度
        /// </summary>
        public static PointF RotationPoint(PointF rCp, PointF oldPt, PointF newPt, PointF pt)
        {
            // hd is the angle turned from oldPt to newPt about rCp. pt keeps its GetLong distance
            // from rCp while its PointAngle is advanced by hd.
            float hd = PointAngle(rCp, newPt) - PointAngle(rCp, oldPt);
            if (0 == hd) return pt;
            return AnglePoint(rCp, GetLong(rCp, pt), PointAngle(rCp, pt) + hd);
        }
    }
}
