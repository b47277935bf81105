/*
 * Tests 2D segment geometry on float points: the cross product of two direction vectors, which
 * side of a line a point lies on, whether a point is inside a segment's bounding box, and whether
 * two segments intersect. SegmentIntersect combines the Direction signs with OnSegmentRect, and
 * both share the tolerance E, so results within E of zero count as collinear.
 */
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    public class LineIntersect
    {
        public static float CrossProduct(PointF[] line1, PointF[] line2) //方向矢量叉积
        {
            // A zero result means the segments are parallel; for example, (0,0)-(1,0) against
            // (0,0)-(0,1) gives 1*1 - 0*0 = 1.
            return (line1[1].X - line1[0].X) * (line2[1].Y - line2[0].Y) - (line2[1].X - line2[0].X) * (line1[1].Y - line1[0].Y);
        }
        public static int Direction(PointF p1, PointF p2, PointF pt)//判断点在线段的前面还是后面
        {
            float f = (pt.X - p1.X) * (p2.Y - p1.Y) - (p2.X - p1.X) * (pt.Y - p1.Y);
            // f within ±E returns 0, so points that are almost on the line count as on it.
            if (f > E)
                return 1;
            else if (f < -E)
                return -1;
            else
                return 0;
        }

        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt)//判断点是否在线段的包围矩形内
        {
            float left = (p1.X < p2.X ? p1.X : p2.X) - E;
            float down = (p1.Y < p2.Y ? p1.Y : p2.Y) - E;
            float right = (p1.X > p2.X ? p1.X : p2.X) + E;
            float up = (p1.Y > p2.Y ? p1.Y : p2.Y) + E;

            return pt.X >= left && pt.X <= right && pt.Y >= down && pt.Y <= up;
        }

        /// <summary>
        /// Same test, but with a margin chosen by the caller instead of E.
        /// </summary>
        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt, float band)//判断点是否在线段的包围矩形内
        {
            float left = (p1.X < p2.X ? p1.X : p2.X) - band;
            float down = (p1.Y < p2.Y ? p1.Y : p2.Y) - band;
            float right = (p1.X > p2.X ? p1.X : p2.X) + band;
            float up = (p1.Y > p2.Y ? p1.Y : p2.Y) + band;

            return pt.X >= left && pt.X <= right && pt.Y >= down && pt.Y <= up;
        }

        public static bool SegmentIntersect(PointF st1, PointF ed1, PointF st2, PointF ed2)//判断线段的相交关系
        {
            int sig1 = Direction(st2, ed2, st1);
            int sig2 = Direction(st2, ed2, ed1);
            int sig3 = Direction(st1, ed1, st2);
            int sig4 = Direction(st1, ed1, ed2);

            // Each segment must have the other's endpoints strictly on opposite sides. Collinear
            // segments return false even if they overlap, while an endpoint touching the other
            // segment returns true.
            if (sig1 * sig2 < 0 && sig3 * sig4 < 0) return true;  //规范相交
            else if ((sig1 == 0 && sig2 == 0) || (sig3 == 0 && sig4 == 0)) return false; //平行
            else if (sig1 == 0 && OnSegmentRect(st2, ed2, st1)) return true;
            else if (sig2 == 0 && OnSegmentRect(st2, ed2, ed1)) return true;
            else if (sig3 == 0 && OnSegmentRect(st1, ed1, st2)) return true;
            else if (sig4 == 0 && OnSegmentRect(st1, ed1, ed2)) return true;
            else return false;
        }

        private static float E = 0.0001f;
    }
}
