/*
 * Static 2D geometry helpers for line segments given as PointF endpoints. Direction gives a
 * tolerant orientation sign, and SegmentIntersect combines it with OnSegmentRect: the sign tests
 * whether the segments straddle each other, and the box test checks whether an endpoint on the
 * other segment's line lies within that segment. SegmentOverlap uses exact float comparisons
 * instead. It requires parallel, collinear segments, then tests projection overlap or a shared
 * endpoint. The only state shared between members is the tolerance E.
 */
using System;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    public class LineIntersect
    {
        /// <summary>
        /// Tolerance that lets Direction treat near-zero cross products as collinear and widens the
        /// three-argument OnSegmentRect box; SegmentOverlap does not use it.
        /// </summary>
        private static float E = 0.0001f;

        /// <summary>
        /// 计算叉积
        /// </summary>
        /// <param name="line1"></param>
        /// <param name="line2"></param>
        /// <returns></returns>
        public static double CrossProduct(PointF[] line1, PointF[] line2)
        {
            double dXa = (double)line1[1].X - line1[0].X;
            double dYa = (double)line2[1].Y - line2[0].Y;
            double dXb = (double)line2[1].X - line2[0].X;
            double dYb = (double)line1[1].Y - line1[0].Y;
            // Cross product of the two direction vectors: line1 (0,0)-(1,0) with line2 (0,0)-(0,1)
            // gives 1*1 - 0*0 = 1, and parallel lines give 0.
            return dXa * dYa - dXb * dYb;
        }

        /// <summary>
        ///  计算线段p1p2 与 p1 pt组成的点P与向量p1p2的关系
        /// </summary>
        /// <param name="p1">线段的端点1</param>
        /// <param name="p2">线段的端点2</param>
        /// <param name="pt">点P</param>
        /// <returns>返回1表示pt在p1p2左侧，返回-1表示pt在p1p2的右侧，0表示点在p1p2线上</returns>
        public static int Direction(PointF p1, PointF p2, PointF pt)
        {
            // d is cross(pt-p1, p2-p1); for p1=(0,0), p2=(1,0), pt=(0,1) it is 0*0 - 1*1 = -1, so
            // -1 is returned. E is an absolute threshold on this area-like value, so it tolerates
            // less relative error for short segments than long ones.
            double d = ((double)pt.X - p1.X) * ((double)p2.Y - p1.Y) - ((double)p2.X - p1.X) * ((double)pt.Y - p1.Y);
            if (d > E) return 1;
            if (d < -E) return -1;
            return 0;
        }

        /// <summary>
        /// 判断点是否在矩形内
        /// 矩形范围有误差，缺省为0.0001f
        /// </summary>
        /// <param name="p1">矩形的一个端点</param>
        /// <param name="p2">与上个端点对角的端点</param>
        /// <param name="pt">要测试的点</param>
        /// <returns>在矩形内时返回true,否则返回false</returns>
        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt)
        {
            float minX, minY, maxX, maxY;
            // Taking min and max makes corner order irrelevant, and the E margin still admits a
            // point on a horizontal or vertical segment despite rounding.
            minX = ((p1.X < p2.X) ? p1.X : p2.X) - E;
            minY = ((p1.Y < p2.Y) ? p1.Y : p2.Y) - E;
            maxX = ((p1.X > p2.X) ? p1.X : p2.X) + E;
            maxY = ((p1.Y > p2.Y) ? p1.Y : p2.Y) + E;
            return (pt.X >= minX && pt.X <= maxX && pt.Y >= minY && pt.Y <= maxY);
        }

        /// <summary>
        /// 判断点是否在矩形内
        /// </summary>
        /// <param name="p1">矩形的一个端点</param>
        /// <param name="p2">与上个端点对角的端点</param>
        /// <param name="pt">要测试的点</param>
        /// <param name="band">矩形边界的宽度</param>
        /// <returns>在矩形内时返回true,否则返回false</returns>
        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt, float band)
        {
            float minX, minY, maxX, maxY;
            // Same box with a caller-chosen margin: band 2 around (0,0)-(10,0) accepts (5,1.5).
            minX = ((p1.X < p2.X) ? p1.X : p2.X) - band;
            minY = ((p1.Y < p2.Y) ? p1.Y : p2.Y) - band;
            maxX = ((p1.X > p2.X) ? p1.X : p2.X) + band;
            maxY = ((p1.Y > p2.Y) ? p1.Y : p2.Y) + band;
            return (pt.X >= minX && pt.X <= maxX && pt.Y >= minY && pt.Y <= maxY);
        }

        /// <summary>
        /// 判断两线段是否相交/考虑相邻情况
        /// </summary>
        /// <param name="st1">线段1起点</param>
        /// <param name="ed1">线段1终点</param>
        /// <param name="st2">线段2起点</param>
        /// <param name="ed2">线段2终点</param>
        public static bool SegmentIntersect(PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            int d1, d2, d3, d4;
            d1 = Direction(st2, ed2, st1);
            d2 = Direction(st2, ed2, ed1);
            d3 = Direction(st1, ed1, st2);
            d4 = Direction(st1, ed1, ed2);
            // Proper crossing: each segment's endpoints lie strictly on opposite sides of the
            // other's line.
            if ((d1 * d2 < 0) && (d3 * d4 < 0)) return true;
            // Collinear pairs return false here even when they overlap; SegmentOverlap tests
            // those.
            if ((d1 == 0 && d2 == 0) || (d3 == 0 && d4 == 0)) return false;
            // An endpoint lying on the other line counts when inside its box, so touching and
            // T-junctions intersect: (0,0)-(2,0) with (1,0)-(1,1) gives d3=0 and (1,0) in the box,
            // so true.
            if ((d1 == 0) && OnSegmentRect(st2, ed2, st1)) return true;
            if ((d2 == 0) && OnSegmentRect(st2, ed2, ed1)) return true;
            if ((d3 == 0) && OnSegmentRect(st1, ed1, st2)) return true;
            if ((d4 == 0) && OnSegmentRect(st1, ed1, ed2)) return true;
            return false;
        }

    

        /// <summary>
        /// 判断两线段是否重叠
        /// </summary>
        /// <param name="st1">线段1起点</param>
        /// <param name="ed1">线段1终点</param>
        /// <param name="st2">线段2起点</param>
        /// <param name="ed2">线段2终点</param>
        public static bool SegmentOverlap(PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            double k1, k2, b1, b2;
            // (k, b) = (dy, -dx) is a normal vector of each segment.
            k1 = ed1.Y - st1.Y;
            b1 = st1.X - ed1.X;
            k2 = ed2.Y - st2.Y;
            b2 = st2.X - ed2.X;


            // Exact comparison, so nearly parallel segments are rejected.
            if (k1 * b2 != b1 * k2) return false;   //不平行返回false
            // Each segment's start must lie exactly on the other's line, i.e. both dot products
            // with the normals are zero.
            if (k1 * ((double)st2.X - st1.X) + b1 * ((double)st2.Y - st1.Y) != 0 ||
                k2 * ((double)st1.X - st2.X) + b2 * ((double)st1.Y - st2.Y) != 0) return false;   //不共线返回false

            //快速排斥试验：以两线段为对角线的矩形是否相交
            bool xo = (Math.Max(st1.X, ed1.X) > Math.Min(st2.X, ed2.X)) &&
                        (Math.Max(st2.X, ed2.X) > Math.Min(st1.X, ed1.X));
            bool yo = (Math.Max(st1.Y, ed1.Y) > Math.Min(st2.Y, ed2.Y)) &&
                        (Math.Max(st2.Y, ed2.Y) > Math.Min(st1.Y, ed1.Y));
            // The strict > rejects projections meeting at one value, and horizontal pairs always
            // have yo false, hence the extra cases: (0,0)-(2,0) with (1,0)-(3,0) has xo true, both
            // horizontal, so true.
            bool acd = (xo && yo) || (xo && st1.Y == ed1.Y && st2.Y == ed2.Y) || (yo && st1.X == ed1.X && st2.X == ed2.X);


            // Called with a candidate shared endpoint (p1, p2). When they coincide, the pair
            // overlaps if either far end lies in the other segment's box, or if both far ends
            // coincide too.
            Func<PointF, PointF, PointF, PointF, bool> pd = (p1, p2, q1, q2) => {

                //1.检查 特殊情况 
                if (p1.X == p2.X && p1.Y == p2.Y)
                {
                    if (!(q1.X == q2.X && q1.Y == q2.Y))
                    {
                        return ((!(q1.X == p1.X && q1.Y == p1.Y)) &&
                            (Math.Max(p2.X, q2.X) >= q1.X && q1.X >= Math.Min(p2.X, q2.X) &&
                            Math.Max(p2.Y, q2.Y) >= q1.Y && q1.Y >= Math.Min(p2.Y, q2.Y))
                            || (!(q2.X == p2.X && q2.Y == p2.Y)) && (Math.Max(p1.X, q1.X) >= q2.X &&
                            q2.X >= Math.Min(p1.X, q1.X) &&
                            Math.Max(p1.Y, q1.Y) >= q2.Y &&
                            q2.Y >= Math.Min(p1.Y, q1.Y)));
                    }
                    return true;

                }

                return false;
            };

            // The four calls try every endpoint pairing as the shared point. For (0,0)-(1,0) and
            // (1,0)-(2,0) acd is false, and only pd(ed1, st2, st1, ed2) finds a shared point.
            // Neither (0,0) nor (2,0) lies in the other segment's box, so end-to-end touching is
            // false.
            return (acd || pd(st1, st2, ed1, ed2) || pd(st1, ed2, ed1, st2) || pd(ed1, st2, st1, ed2) || pd(ed1, ed2, st1, st2));

        }
    }
}
