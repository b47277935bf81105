/*
 * Geometry helpers on System.Drawing.PointF that snap one segment or polyline onto another, find
 * where a segment should be split, merge collinear segments and read segments from text. Side and
 * box tests (Direction, OnSegmentRect, SegmentIntersect), distance catches (CatchLine,
 * CatchLineDist), angle tests (PointAngle, ArcAngle, ProjectionOnSegment) and the perpendicular
 * foot (ExtensionLinePoint) feed the snapping routines LineUniteOneOnOne, LineUniteOneWay,
 * LineUnite and GetDivide. Those routines share two static tolerances: E for near-exact
 * coincidence and Diff for snap reach. Diff is public and writable, so changing it alters every
 * later snapping result. GetMergeLines groups NLine values by collinearity and combines their
 * spans through rangeAnalysis, while GenerateList parses the 'line:x1,y1,x2,y2;' text that
 * NLine.ToString writes. StaticClasses adds the tolerance comparison Equals2 and two small string
 * helpers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using CaltaLor;


namespace Belvotra.PackMage.MathFunc
{
    /// <summary>
    /// All members are static, and the class holds no state besides the tolerances E and Diff.
    /// </summary>
    public class LineFunction
    {
        /// <summary>
        /// Euclidean distance. The squared differences are computed in float and only the square
        /// root is taken in double, so (0,0) and (3,4) give 5.
        /// </summary>
        public static double LineLength(PointF p1, PointF p2)
        {
            return Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y));
        }

        /// <summary>
        /// Z component of the 2D cross product of the direction vectors line1[1]−line1[0] and
        /// line2[1]−line2[0]. Only indices 0 and 1 are read, so shorter arrays throw
        /// IndexOutOfRangeException. Zero means the segments are parallel or one has zero length.
        /// For example, (0,0)-(1,0) against (0,0)-(0,1) gives 1·1 − 0·0 = 1.
        /// </summary>
        public static float CrossProduct(PointF[] line1, PointF[] line2)
        {
            return (line1[1].X - line1[0].X) * (line2[1].Y - line2[0].Y) - (line2[1].X - line2[0].X) * (line1[1].Y - line1[0].Y);
        }
        
        /// <summary>
        /// 计算偏差
        /// </summary>
        static float E = 0.0001F;
        /// <summary>
        /// 求点与有向线段关系
        /// </summary>
        /// <param name="p1">有向线段第一个点</param>
        /// <param name="p2">有向线段第二个点</param>
        /// <param name="pt">点</param>
        /// <returns>左边返回1，线上返回0，右边返回-1</returns>
        public static int Direction(PointF p1, PointF p2, PointF pt)
        {
            // sign is the cross product of pt−p1 with p2−p1, which equals the segment length times
            // the signed distance of pt from the line. For example, p1=(0,0), p2=(1,0), pt=(0,1)
            // gives 0·0 − 1·1 = −1, so the result is −1.
            double sign = (pt.X - p1.X) * (p2.Y - p1.Y) - (p2.X - p1.X) * (pt.Y - p1.Y);
            // Values within ±E count as on the line. Because sign grows with segment length, the
            // distance tolerance shrinks on long segments: on a 20-long segment, a point 0.00001
            // off the line gives |sign| = 0.0002 > E and is not treated as on it.
            if (sign > E) return 1;
            else if (sign < -E) return -1;
            else return 0;
        }
        /// <summary>
        /// 点是否在线段矩形范围内部（包括边界）
        /// </summary>
        /// <param name="p1">线段一</param>
        /// <param name="p2">线段二</param>
        /// <param name="pt">点</param>
        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt)
        {
            // The segment's box is widened by E on each side, and the inclusive tests accept
            // points on its edges, so float noise on an axis-aligned segment still passes. This
            // checks only the box; only together with Direction returning 0 does it place the
            // point on the segment.
            float x1 = (p1.X < p2.X ? p1.X : p2.X) - E;
            float y1 = (p1.Y < p2.Y ? p1.Y : p2.Y) - E;
            float x2 = (p1.X > p2.X ? p1.X : p2.X) + E;
            float y2 = (p1.Y > p2.Y ? p1.Y : p2.Y) + E;
            return pt.X >= x1 && pt.X <= x2 && pt.Y >= y1 && pt.Y <= y2;
        }
        /// <summary>
        /// 点是否在线段矩形范围内部
        /// </summary>
        /// <param name="p1">线段一</param>
        /// <param name="p2">线段二</param>
        /// <param name="pt">点</param>
        /// <param name="band">扩大的范围</param>
        public static bool OnSegmentRect(PointF p1, PointF p2, PointF pt, float band)
        {
            // This is the same box widened by the caller's band, but the comparisons are strict.
            // With band 0 a point exactly on the box edge, an endpoint included, is rejected, and
            // a negative band shrinks the box.
            float x1 = (p1.X < p2.X ? p1.X : p2.X) - band;
            float y1 = (p1.Y < p2.Y ? p1.Y : p2.Y) - band;
            float x2 = (p1.X > p2.X ? p1.X : p2.X) + band;
            float y2 = (p1.Y > p2.Y ? p1.Y : p2.Y) + band;
            return pt.X > x1 && pt.X < x2 && pt.Y > y1 && pt.Y < y2;
        }

        /// <summary>
        /// 判断两线段是否相交（包含跨立，端点相交，端点在线段上）
        /// </summary>
        /// <param name="st1">线段一起点</param>
        /// <param name="ed1">线段一终点</param>
        /// <param name="st2">线段二起点</param>
        /// <param name="ed2">线段二终点</param>
        /// <returns>true或者false</returns>
        public static bool SegmentIntersect(PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            //两线段的方向
            int d1 = Direction(st2, ed2, st1);
            // d1 and d2 place segment one's endpoints against segment two's line, and d3 and d4 do
            // the reverse. Each is −1, 0 or 1, so a product below zero means the two endpoints lie
            // on opposite sides.
            int d2 = Direction(st2, ed2, ed1);
            int d3 = Direction(st1, ed1, st2);
            int d4 = Direction(st1, ed1, ed2);

            //如果是严格相交,显然d1*d2<0且d3*d4<0
            if (d1 * d2 < 0 && d3 * d4 < 0) return true;
            else if (d1 < 1 && d1 > -1 && d2 < 1 && d2 > -1 || d3 < 1 && d3 > -1 && d4 < 1 && d4 > -1) return false;
            //不完全正交时
            if (d1 < 1 && d1 > -1 && OnSegmentRect(st2, ed2, st1)) return true;
            // These checks are reached only when neither segment lies wholly on the other's line.
            // Earlier, a pair of zeros (d1 and d2, or d3 and d4) returns false, so collinear
            // segments report no intersection even when they overlap. A single zero side means
            // that endpoint lies on the other line, and the box test decides whether it falls
            // within that segment.
            if (d2 < 1 && d2 > -1 && OnSegmentRect(st2, ed2, ed1)) return true;
            if (d3 < 1 && d3 > -1 && OnSegmentRect(st1, ed1, st2)) return true;
            if (d4 < 1 && d4 > -1 && OnSegmentRect(st1, ed1, ed2)) return true;
            // For example, (0,0)-(1,0) against (2,−1)-(2,1): d3 and d4 differ, but d1 = d2 = −1
            // and no side is 0, so the result is false.
            return false;
        }

        /// <summary>
        /// 线段选择，扩大范围
        /// </summary>
        public static float Diff = 0.5f;
        /// <summary>
        /// 线段选择
        /// </summary>
        /// <param name="firstPoint">线段起始点</param>
        /// <param name="secondPoint">线段结束点</param>
        /// <param name="mousePt">鼠标点击点</param>
        /// <returns>选中返回true，没选中返回false</returns>
        private static bool CatchLine(PointF firstPoint, PointF secondPoint, PointF mousePt)
        {
            // Quick reject: the mouse point must lie strictly inside the segment's box, grown by
            // Diff on every side.
            float xg = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + Diff;
            float xi = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - Diff;
            float yg = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + Diff;
            float yi = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - Diff;
            if (mousePt.X < xg && mousePt.X > xi && mousePt.Y < yg && mousePt.Y > yi)
            {
                // p1 is the absolute 3-point determinant (twice the triangle area) and p2 is the
                // segment length, so p1 < p2·Diff tests distance to the infinite line below Diff
                // without dividing. For example, segment (0,0)-(10,0), mouse (5,0.3), Diff 0.5: p1
                // = 3 and p2 = 10, and 3 < 5, so the point is caught.
                float p1 = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                float p2 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                // For a zero-length segment, p1 and p2 are both 0 and 0 < 0 is false, so a
                // degenerate segment never catches a point.
                return p1 < p2 * Diff;
            }
            else
                return false;
        }
        /// <summary>
        /// Returns the perpendicular distance from mousePt to the segment's line when mousePt lies
        /// strictly inside the box grown by band. Otherwise it returns band + band + 1, which can
        /// never pass the callers' below-2·Diff tests when band is Diff.
        /// </summary>
        private static float CatchLineDist(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {
            // A zero-length segment would make the divisor p2 zero, so the plain point-to-point
            // distance is returned first, without the box test.
            if (firstPoint.X == secondPoint.X && firstPoint.Y == secondPoint.Y)
                return (float)Math.Sqrt((firstPoint.X - mousePt.X) * (firstPoint.X - mousePt.X) + (firstPoint.Y - mousePt.Y) * (firstPoint.Y - mousePt.Y));
            float xg = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float xi = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float yg = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float yi = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < xg && mousePt.X > xi && mousePt.Y < yg && mousePt.Y > yi)
            {
                // This is the same twice-area numerator as CatchLine; dividing by the length gives
                // the distance. For example, mouse (10.3,0.1) against (10,0)-(20,0) gives p1 = 1
                // and p2 = 10, so the result is 0.1.
                float p1 = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                float p2 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                if (p1 == 0) return 0;
                return p1 / p2;
            }
            else
                return band + band + 1;
        }

        /// <summary>
        /// 求夹角
        /// </summary>
        /// <param name="cp">交点</param>
        /// <param name="pt">第二点</param>
        /// <returns>弧度</returns>
        static double PointAngle(PointF cp, PointF pt)
        {
            // Angle of pt around cp, in [0, 2π). Y is flipped (cp.Y − pt.Y), so on a y-down screen
            // the angle grows counterclockwise. Axis-aligned cases are answered exactly without
            // Atan2, and cp == pt falls into this first branch and yields 1.5π.
            if (cp.X == pt.X)
            {
                // A pt with smaller Y (above cp on screen) is straight up at 0.5π; otherwise it is
                // straight down at 1.5π.
                if (cp.Y > pt.Y)
                    return Math.PI * 0.5;
                else
                    return Math.PI * 1.5;
            }
            else if (cp.Y == pt.Y)
            {
                // A pt left of cp gives π, and right of cp gives 0.
                if (cp.X > pt.X)
                    return Math.PI;
                else
                    return 0;
            }
            else
            {
                float offsetX = pt.X - cp.X;
                float offsetY = cp.Y - pt.Y;
                // For example, cp=(0,0) and pt=(1,−1) give offsetX 1, offsetY 1 and an angle of
                // π/4.
                double tempAngle = Math.Atan2(offsetY, offsetX);
                // Atan2 returns values in (−π, π]; adding 2π to negative values maps them into [0,
                // 2π), matching the axis cases.
                if (tempAngle < 0)
                    tempAngle = Math.PI * 2 + tempAngle;

                return tempAngle;
            }
        }

        /// <summary>
        /// 夹角值
        /// </summary>
        /// <param name="cp">中心点</param>
        /// <param name="st">起点</param>
        /// <param name="ed">终点</param>
        /// <param name="IsLagArc">是否优弧</param>
        /// <returns>弧度</returns>
        static double ArcAngle(PointF cp, PointF st, PointF ed, bool IsLagArc = false)
        {
            // Counterclockwise (screen sense) sweep from ray cp→st to ray cp→ed, in [0, 2π). Equal
            // st and ed give no sweep, or a full turn when IsLagArc is set.
            if (st == ed)
                if (IsLagArc)
                    return Math.PI * 2;
                else
                    return 0;

            double startAngle = PointAngle(cp, st);
            double endAngle = PointAngle(cp, ed);
            if (endAngle < 0)
                endAngle += Math.PI * 2;

            if (startAngle > Math.PI * 2)
                startAngle -= Math.PI * 2;
            // When the end ray comes before the start, a full turn is added so the difference
            // stays non-negative. For example, start 0.5π (up) and end 0 (right) make end 2π, so
            // the sweep is 1.5π.
            if (startAngle > endAngle)
                endAngle += Math.PI * 2;

            return endAngle - startAngle;
        }

        /// <summary>
        /// 判断垂足是否在线段上
        /// </summary>
        /// <param name="st">起点</param>
        /// <param name="ed">终点</param>
        /// <param name="mousePt">鼠标点</param>
        /// <returns>存在为true</returns>
        static bool ProjectionOnSegment(PointF st, PointF ed, PointF mousePt)
        {
            // angle1 is the sweep at st from the ray toward ed to the ray toward mousePt, and
            // angle2 is the same at ed toward st. The perpendicular foot lies between the
            // endpoints when both angles are acute, that is, below 0.5π or above 1.5π in either
            // turning direction; an exact right angle counts as outside.
            double angle1 = ArcAngle(st, ed, mousePt, false);
            double angle2 = ArcAngle(ed, st, mousePt, false);
            // For example, st=(0,0), ed=(10,0), mousePt=(5,−2) give angle1 ≈ 0.38 and angle2 ≈
            // 5.90, which is above 1.5π ≈ 4.71, so the result is true.
            return (angle1 < Math.PI * 0.5F || angle1 > Math.PI * 1.5F) && (angle2 < Math.PI * 0.5F || angle2 > Math.PI * 1.5F);
        }
        /// <summary>
        /// 垂线点
        /// </summary>
        /// <param name="st">直线起点</param>
        /// <param name="ed">直线终点</param>
        /// <param name="mousePt">鼠标点</param>
        /// <returns>垂线与鼠标连线点</returns>
        public static PointF ExtensionLinePoint(PointF st, PointF ed, PointF mousePt)
        {
            //垂直线
            if (st.X == ed.X)
                return VerticalLinePoint(st, mousePt);
            //水平线
            if (st.Y == ed.Y)
                return HorizontalLinePoint(st, mousePt);
            // Foot of the perpendicular from mousePt onto the infinite line through st and ed, so
            // it can lie beyond the segment. The y formula below divides by x1 − x2, which is why
            // vertical lines are answered earlier. A float-to-decimal cast throws
            // OverflowException for NaN, infinity or values beyond decimal's range.
            decimal x1 = (decimal)st.X;
            decimal y1 = (decimal)st.Y;
            decimal x2 = (decimal)ed.X;
            decimal y2 = (decimal)ed.Y;
            decimal tgx = (decimal)mousePt.X;
            decimal tgy = (decimal)mousePt.Y;
            // x comes from projecting mousePt onto the line's direction, and y is then read from
            // the line equation slope·x + intercept. For example, st=(0,0), ed=(2,2),
            // mousePt=(2,0): the numerator 8 over the denominator 8 gives x = 1, then y = 1, so
            // the foot is (1,1).
            decimal x = ((x1 - x2) * (y1 - y2) * tgy + (x1 - x2) * (x1 - x2) * tgx - (y2 * x1 - y1 * x2) * (y1 - y2)) / ((y1 - y2) * (y1 - y2) + (x1 - x2) * (x1 - x2));
            decimal y = (y1 - y2) / (x1 - x2) * x + (y2 * x1 - y1 * x2) / (x1 - x2);
            return new PointF((float)x, (float)y);
        }
        /// <summary>
        /// 竖直线点
        /// </summary>
        /// <param name="pt">道路中心点</param>
        /// <param name="mousePt">鼠标点</param>
        /// <returns>垂线与鼠标连线点</returns>
        public static PointF VerticalLinePoint(PointF pt, PointF mousePt)
        {
            // The foot on a vertical line through pt keeps pt.X and takes mousePt.Y; pt.Y is never
            // read.
            PointF gpt = new PointF();
            gpt.X = pt.X;
            gpt.Y = mousePt.Y;
            // NaN in either coordinate raises ArgumentException instead of being returned. Because
            // ExtensionLinePoint calls this method, the exception also surfaces through LineUnite
            // and GetDivide.
            if (float.IsNaN(gpt.X) || float.IsNaN(gpt.Y))
            {
                throw new ArgumentException("竖直上的点计算出错");
            }
            return gpt;
        }
        /// <summary>
        /// 水平线点
        /// </summary>
        /// <param name="pt">道路中心点</param>
        /// <param name="mousePt">鼠标点</param>
        /// <returns>垂线与鼠标连线点</returns>
        public static PointF HorizontalLinePoint(PointF pt, PointF mousePt)
        {
            // Horizontal counterpart: it takes mousePt.X with pt.Y and applies the same NaN check.
            PointF gpt = new PointF();
            gpt.X = mousePt.X;
            gpt.Y = pt.Y;
            if (float.IsNaN(gpt.X) || float.IsNaN(gpt.Y))
            {
                throw new ArgumentException("水平线上的点计算出错");
            }
            return gpt;
        }

        /// <summary>
        /// 一对一
        /// </summary>
        /// <param name="otgPt">移动的点</param>
        /// <param name="ost">移动的线段起点</param>
        /// <param name="oed">移动的线段终点</param>
        /// <param name="tgPt">目标点</param>
        /// <param name="st">目标线段起点</param>
        /// <param name="ed">目标线段终点</param>
        /// <returns>线合并：起点终点</returns>
        public static PointF[] LineUniteOneOnOne(PointF otgPt, PointF ost, PointF oed, PointF tgPt, PointF st, PointF ed)
        {
            //是在那个矩形范围内，内部不计算
            if (Math.Min(ost.X, oed.X) >= Math.Max(st.X, ed.X) + Diff || Math.Max(ost.X, oed.X) + Diff <= Math.Min(st.X, ed.X) ||
                Math.Min(ost.Y, oed.Y) >= Math.Max(st.Y, ed.Y) + Diff || Math.Max(ost.Y, oed.Y) + Diff <= Math.Min(st.Y, ed.Y))
                return null;
            //端点重叠（暂时处理）
            else if (StaticClasses.Equals2(ost, st, E)) return new PointF[] { ost };
            else if (StaticClasses.Equals2(ost, ed, E)) return new PointF[] { ost };
            else if (StaticClasses.Equals2(oed, st, E)) return new PointF[] { oed };
            else if (StaticClasses.Equals2(oed, ed, E)) return new PointF[] { oed };
            //端点不重叠，线段相交
            else if (SegmentIntersect(ost, oed, st, ed))
                return null;
            //相离
            else if (StaticClasses.Equals2(otgPt, tgPt, Diff)) return new PointF[] { otgPt, tgPt };
            // The guards above return in this order. First, null when the boxes of the moved and
            // target segments are at least Diff apart on x or y. Next, one endpoint of the moved
            // segment when it coincides with a target endpoint within E. Then null when the
            // segments intersect. Finally, {otgPt, tgPt} when those two points are within Diff on
            // both axes. Everything else reaches this null.
            return null;
        }
        /// <summary>
        /// 一对一
        /// </summary>
        /// <param name="tgPt">目标点</param>
        /// <param name="ost">目标线段起点</param>
        /// <param name="oed">目标线段终点</param>
        /// <param name="st">源线段起点</param>
        /// <param name="ed">源线段终点</param>
        /// <returns>线合并：起点终点</returns>
        public static PointF[] LineUniteOneWay(PointF tgPt, PointF ost, PointF oed, PointF st, PointF ed)
        {
            //是在那个矩形范围内，内部不计算
            if (Math.Min(ost.X, oed.X) >= Math.Max(st.X, ed.X) + Diff || Math.Max(ost.X, oed.X) + Diff <= Math.Min(st.X, ed.X) ||
                Math.Min(ost.Y, oed.Y) >= Math.Max(st.Y, ed.Y) + Diff || Math.Max(ost.Y, oed.Y) + Diff <= Math.Min(st.Y, ed.Y))
                return null;
            //端点重叠（暂时处理）
            else if (StaticClasses.Equals2(ost, st, E)) return new PointF[] { ost };
            else if (StaticClasses.Equals2(ost, ed, E)) return new PointF[] { ost };
            else if (StaticClasses.Equals2(oed, st, E)) return new PointF[] { oed };
            else if (StaticClasses.Equals2(oed, ed, E)) return new PointF[] { oed };
            //端点不重叠，线段相交
            else if (SegmentIntersect(ost, oed, st, ed))
                return null;
            else
            {
                // The guards match LineUniteOneOnOne; this branch picks the closest snap of tgPt
                // onto st–ed. minDist starts at 2·Diff, so only closer candidates win. Each winner
                // is stored as a lambda, so ExtensionLinePoint runs only for the final choice, and
                // the initial lambda yields null when nothing wins.
                float minDist = Diff + Diff;
                Func<PointF[]> retFunc = () => null;
                // An endpoint candidate must first lie within Diff on each axis, and then its
                // Euclidean distance competes. The comparison is a strict <, so on a tie the
                // earlier candidate (st, then ed, then the perpendicular) is kept.
                if (StaticClasses.Equals2(tgPt, st, Diff))
                {
                    float tempDist = (float)LineLength(tgPt, st);
                    if (tempDist < minDist)
                    {
                        minDist = tempDist;
                        retFunc = () => new PointF[] { tgPt, st };
                    }
                }
                if (StaticClasses.Equals2(tgPt, ed, Diff))
                {
                    float tempDist = (float)LineLength(tgPt, ed);
                    if (tempDist < minDist)
                    {
                        minDist = tempDist;
                        retFunc = () => new PointF[] { tgPt, ed };
                    }
                }
                // The perpendicular counts only when its foot falls inside the segment; otherwise
                // it gets 2·Diff, which never wins. For example, with Diff 0.5, tgPt=(10.3,0.1)
                // and st–ed=(10,0)-(20,0): st is 0.316 away and the perpendicular 0.1, so the
                // result is {tgPt, (10.3,0)}.
                float capDist = ProjectionOnSegment(st, ed, tgPt) ? CatchLineDist(st, ed, tgPt, Diff) : Diff + Diff;
                if (capDist < minDist)
                {
                    minDist = capDist;
                    retFunc = () => new PointF[] { tgPt, ExtensionLinePoint(st, ed, tgPt) };
                }
                return retFunc();//吸附方法
            }
        }

        /// <summary>
        /// 求线段吸附
        /// </summary>
        /// <param name="st1">target line start</param>
        /// <param name="ed1">target line end</param>
        /// <param name="st2">source line start</param>
        /// <param name="ed2">source line end</param>
        /// <returns>ret set.length should be 2.eg:target start point,source first point</returns>
        public static PointF[] LineUnite(PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            ///是在那个矩形范围内，内部不计算
            if (Math.Min(st1.X, ed1.X) >= Math.Max(st2.X, ed2.X) + Diff || Math.Max(st1.X, ed1.X) + Diff <= Math.Min(st2.X, ed2.X) ||
                Math.Min(st1.Y, ed1.Y) >= Math.Max(st2.Y, ed2.Y) + Diff || Math.Max(st1.Y, ed1.Y) + Diff <= Math.Min(st2.Y, ed2.Y))
                return null;
            //端点重叠（暂时处理）
            else if (StaticClasses.Equals2(st1, st2, E)) return new PointF[] { st1 };
            else if (StaticClasses.Equals2(st1, ed2, E)) return new PointF[] { st1 };
            else if (StaticClasses.Equals2(ed1, st2, E)) return new PointF[] { ed1 };
            else if (StaticClasses.Equals2(ed1, ed2, E)) return new PointF[] { ed1 };
            //端点不重叠，线段相交
            else if (SegmentIntersect(st1, ed1, st2, ed2))
            {
                // The guards above return a single endpoint of segment one when endpoints coincide
                // within E. Crossing segments instead yield their intersection, found by solving
                // both line equations with determinants. For example, (0,0)-(2,2) and (0,2)-(2,0)
                // give numerators 8 and 8 over denominator 8, so the point is (1,1).
                float x = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.X - ed1.X) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.X - ed2.X)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                float y = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.Y - ed1.Y) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.Y - ed2.Y)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                return new PointF[] { new PointF(x, y) };
            }
            //相离
            else if (StaticClasses.Equals2(st1, st2, Diff)) return new PointF[] { st1, st2 };
            else if (StaticClasses.Equals2(st1, ed2, Diff)) return new PointF[] { st1, ed2 };
            else if (StaticClasses.Equals2(ed1, st2, Diff)) return new PointF[] { ed1, st2 };
            else if (StaticClasses.Equals2(ed1, ed2, Diff)) return new PointF[] { ed1, ed2 };
            else
            {
                // Before this branch, endpoint pairs within Diff on both axes are returned
                // directly, with segment one's point first. Otherwise each endpoint is tried as a
                // perpendicular snap onto the other segment: segment one's start and end onto
                // segment two, then segment two's ends onto segment one. The first element
                // returned is the endpoint being moved, from either segment, and the second is its
                // foot.
                float minDist = Diff + Diff;
                Func<PointF[]> retFunc = () => null;
                // A candidate counts only when its foot lies inside the other segment; otherwise
                // it gets 2·Diff and can never win. On a tie, the earlier candidate is kept.
                float capDist = ProjectionOnSegment(st2, ed2, st1) ? CatchLineDist(st2, ed2, st1, Diff) : Diff + Diff;
                float capDist2 = ProjectionOnSegment(st2, ed2, ed1) ? CatchLineDist(st2, ed2, ed1, Diff) : Diff + Diff;
                float capDist3 = ProjectionOnSegment(st1, ed1, st2) ? CatchLineDist(st1, ed1, st2, Diff) : Diff + Diff;
                float capDist4 = ProjectionOnSegment(st1, ed1, ed2) ? CatchLineDist(st1, ed1, ed2, Diff) : Diff + Diff;
                if (capDist < minDist)
                {
                    minDist = capDist;
                    retFunc = () => new PointF[] { st1, ExtensionLinePoint(st2, ed2, st1) };
                }
                if (capDist2 < minDist)
                {
                    minDist = capDist2;
                    retFunc = () => new PointF[] { ed1, ExtensionLinePoint(st2, ed2, ed1) };
                }
                if (capDist3 < minDist)
                {
                    minDist = capDist3;
                    retFunc = () => new PointF[] { st2, ExtensionLinePoint(st1, ed1, st2) };
                }
                if (capDist4 < minDist)
                {
                    minDist = capDist4;
                    retFunc = () => new PointF[] { ed2, ExtensionLinePoint(st1, ed1, ed2) };
                }
                // The result is null when no candidate came closer than 2·Diff.
                return retFunc();//吸附方法
            }
        }

        /// <summary>
        /// 折线连接
        /// </summary>
        /// <param name="line1">折线一</param>
        /// <param name="line2">折线二</param>
        /// <returns>第一个值为与折线一的吸附点，第二个值为折线2对折线1的吸附点</returns>
        public static PointF[] LineUnite(PointF[] line1,PointF[] line2)
        {
            // Every segment of line1 is tried against every segment of line2, with line1 in the
            // outer loop, and the first non-null result is returned, so an earlier pair beats a
            // closer later one. A polyline with fewer than two points has no segments, and the
            // result is null.
            PointF[] result =null;
            for(int i=1;i<line1.Length;i++)
                for (int j = 1; j < line2.Length; j++)
                {
                    result = LineUnite(line1[i - 1], line1[i], line2[j - 1], line2[j]);
                    if (result != null)
                        return result;
                }
            return null;
        }

        /// <summary>
        /// 求两线段的交点，及两线段
        /// </summary>
        /// <param name="st1">线段一的端点起点</param>
        /// <param name="ed1">线段一的端点终点</param>
        /// <param name="st2">线段二的端点起点</param>
        /// <param name="ed2">线段二的端点终点</param>
        /// <param name="line">执行吸附时的辅助线</param>
        public static PointF? GetDivide(PointF st1, PointF ed1, PointF st2, PointF ed2, out PointF[] line)
        {
            // The return value and line are separate outputs. The return value is a point on
            // segment one's line where it should be split, or null. line is a two-point helper
            // from a moved endpoint to its target, or null.
            PointF? ret = null;
            line = null;
            if (SegmentIntersect(st1, ed1, st2, ed2))
            {
                float x = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.X - ed1.X) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.X - ed2.X)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                float y = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.Y - ed1.Y) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.Y - ed2.Y)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                var pt = new PointF(x, y);
                // An intersection within E of segment one's own endpoints is not a split, so ret
                // stays null; line is null throughout this path.
                if (!StaticClasses.Equals2(pt, st1, E) && !StaticClasses.Equals2(pt, ed1, E))
                    ret = pt;
                return ret;
            }
            // genFunc builds the helper only when its two ends differ by at least E on some axis,
            // so an already-joined pair gives null.
            Func<PointF, PointF, PointF[]> genFunc = (p1, p2) =>
            {
                if (!StaticClasses.Equals2(p1, p2, E))
                    return new PointF[] { p1, p2 };
                else return null;
            };
            // Endpoint pairs within Diff on both axes are checked in a fixed order, and the first
            // match returns with ret still null, even when genFunc gives null, so later cases are
            // not tried.
            if (StaticClasses.Equals2(st1, st2, Diff)) //求线段一的起点在线段二之上
            {
                line = genFunc(st1, st2);
                return ret;
            }
            if (StaticClasses.Equals2(st1, ed2, Diff)) //求线段一的起点在线段二之上
            {
                line = genFunc(st1, ed2);
                return ret;
            }
            if (StaticClasses.Equals2(ed1, st2, Diff)) //求线段一的终点在线段二之上
            {
                line = genFunc(ed1, st2);
                return ret;
            }
            if (StaticClasses.Equals2(ed1, ed2, Diff)) //求线段一的终点在线段二之上
            {
                line = genFunc(ed1, ed2);
                return ret;
            }
            // An endpoint of segment one caught by segment two (closer than Diff, inside the grown
            // box) gets a helper line to its foot on segment two's line; no split point is
            // returned.
            if (CatchLine(st2, ed2, st1))
            {
                line = genFunc(st1, ExtensionLinePoint(st2, ed2, st1));
                return ret;
            }

            if (CatchLine(st2, ed2, ed1))
            {
                line = genFunc(ed1, ExtensionLinePoint(st2, ed2, ed1));
                return ret;
            }
            // An endpoint of segment two caught by segment one splits segment one at the
            // perpendicular foot. That foot is both the return value and the far end of the helper
            // line.
            if (CatchLine(st1, ed1, st2))
            {
                ret = ExtensionLinePoint(st1, ed1, st2);
                line = genFunc(st2, ret ?? new PointF());
                return ret;
            }
            if (CatchLine(st1, ed1, ed2))
            {
                ret = ExtensionLinePoint(st1, ed1, ed2);
                line = genFunc(ed2, ret ?? new PointF());
                return ret;
            }
            // Nothing is within reach, so both outputs stay null.
            return null;
        }

        /// <summary>
        /// 计算有共线部分的线段
        /// </summary>
        /// <param name="input">输入线段</param>
        /// <returns>输出线段</returns>
        public static List<NLine> GetMergeLines(List<NLine> input)
        {
            // Output comes group by group, in the order each group first appeared; a group with a
            // single line is copied unchanged.
            List<NLine> res = new List<NLine>();
            List<List<NLine>> lists = new List<List<NLine>>();
            Func<NLine, NLine, bool> isOnSameLine = (NLine current, NLine another) =>
            {
                // isSamePoint is the 3×3 determinant of the points (twice the signed triangle
                // area), so the 0.00001 tolerance applies to area, not distance. A zero-length
                // line makes both determinants zero, so it joins the first existing group.
                Func<PointF, PointF, PointF, bool> isSamePoint = (P1, P2, P3) =>
                    Math.Abs((P1.X * P2.Y + P2.X * P3.Y + P3.X * P1.Y - P2.Y * P3.X - P3.Y * P1.X - P1.Y * P2.X)) <= 0.00001;
                return isSamePoint(current.StartPt, current.EndPt, another.StartPt)
                     && isSamePoint(current.StartPt, current.EndPt, another.EndPt);
            };
            // Merges one collinear group. The direction of lines[0] selects the case: horizontal
            // and vertical groups collect spans of one coordinate, while sloped groups collect
            // both.
            Func<List<NLine>, List<NLine>> combine_line = (List<NLine> lines) =>
              {
                  List<NLine> mids = new List<NLine>();
                  List<range> xrs = new List<range>();
                  List<range> yrs = new List<range>();
                  //计算x的集合和y的集合
                  if (lines[0].StartPt.Y == lines[0].EndPt.Y)
                  {
                      foreach (var l in lines)
                      {
                          // Each line's x span is passed to rangeAnalysis.mergeRange with the
                          // running list, and each range left in xrs becomes one output line at
                          // lines[0]'s Y.
                          rangeAnalysis.mergeRange(xrs, new range(l.StartPt.X, l.EndPt.X));
                      }
                      foreach (var r in xrs)
                      {
                          mids.Add(new NLine((float)r.Start, lines[0].StartPt.Y, (float)r.End, lines[0].StartPt.Y));
                      }
                  }
                  else if (lines[0].StartPt.X == lines[0].EndPt.X)
                  {
                      foreach (var l in lines)
                      {
                          // This is the vertical counterpart: y spans are collected, and each
                          // range left becomes a line at lines[0]'s X.
                          rangeAnalysis.mergeRange(yrs, new range(l.StartPt.Y, l.EndPt.Y));
                      }
                      foreach (var r in yrs)
                      {
                          mids.Add(new NLine(lines[0].StartPt.X, (float)r.Start, lines[0].StartPt.X, (float)r.End));
                      }
                  }//计算集合
                  else
                  {
                      // For sloped groups, x spans and y spans are collected separately and then
                      // paired below.
                      foreach (var l in lines)
                      {
                          rangeAnalysis.mergeRange(xrs, new range(l.StartPt.X, l.EndPt.X));
                      }
                      foreach (var l in lines)
                      {
                          rangeAnalysis.mergeRange(yrs, new range(l.StartPt.Y, l.EndPt.Y));
                      }
                      // calcRange maps a y range to x on lines[0], using x = (y − y0)·dx/dy + x0,
                      // and calcRange2 maps an x range to y. Neither divides by zero, because
                      // horizontal and vertical lines[0] were handled above.
                      Func<NLine, range, range> calcRange = (NLine l, range r) =>
                      {
                          return new range()
                          {
                              Start = (r.Start - l.StartPt.Y) * (l.EndPt.X - l.StartPt.X) / (l.EndPt.Y - l.StartPt.Y) + l.StartPt.X,
                              End = (r.End - l.StartPt.Y) * (l.EndPt.X - l.StartPt.X) / (l.EndPt.Y - l.StartPt.Y) + l.StartPt.X
                          };
                      };
                      Func<NLine, range, range> calcRange2 = (NLine l, range r) =>
                      {
                          return new range()
                          {
                              Start = (r.Start - l.StartPt.X) * (l.EndPt.Y - l.StartPt.Y) / (l.EndPt.X - l.StartPt.X) + l.StartPt.Y,
                              End = (r.End - l.StartPt.X) * (l.EndPt.Y - l.StartPt.Y) / (l.EndPt.X - l.StartPt.X) + l.StartPt.Y
                          };
                      };
                      // With equal counts the ranges are paired by index. For a positive slope,
                      // starts pair with starts. For a negative slope, x falls as y rises, so the
                      // j-th y range takes the x range counted from the end, with its End as the
                      // start x.
                      if (xrs.Count == yrs.Count)
                      {
                          for (int j = 0; j < xrs.Count; j++)
                              if ((lines[0].StartPt.X - lines[0].EndPt.X) * (lines[0].StartPt.Y - lines[0].EndPt.Y) > 0)
                              {
                                  mids.Add(new NLine((float)xrs[j].Start, (float)yrs[j].Start, (float)xrs[j].End, (float)yrs[j].End));
                              }
                              else
                              {
                                  mids.Add(new NLine((float)xrs[xrs.Count - 1 - j].End, (float)yrs[j].Start, (float)xrs[xrs.Count - 1 - j].Start, (float)yrs[j].End));
                              }
                      }
                      else if (xrs.Count < yrs.Count)
                      {
                          // With fewer x ranges, x drives and y is recomputed from lines[0]. For
                          // example, lines[0] (0,0)-(2,4) and x range 1..2 give y 2..4.
                          for (int j = 0; j < xrs.Count; j++)
                          {
                              var r = calcRange2(lines[0], xrs[j]);
                              mids.Add(new NLine((float)xrs[j].Start, (float)r.Start, (float)xrs[j].End, (float)r.End));
                          }
                      }
                      else if (xrs.Count > yrs.Count)
                      {
                          // With fewer y ranges, y drives and x is recomputed through calcRange.
                          for (int j = 0; j < yrs.Count; j++)
                          {
                              var r = calcRange(lines[0], yrs[j]);
                              mids.Add(new NLine((float)r.Start, (float)yrs[j].Start, (float)r.End, (float)yrs[j].End));
                          }
                      }

                  }

                  return mids;
              };
            // Each input line joins the first group whose first line lies on its own line, or else
            // it starts a new group; it is tested only against each group's first line.
            for (int i = 0; i < input.Count; i++)
            {
                bool flag = false;
                //计算是在哪个列表中
                for (int j = 0; j < lists.Count; j++)
                {
                    if (isOnSameLine(input[i], lists[j][0]))
                    {
                        lists[j].Add(input[i]);
                        flag = true;
                        break;
                    }
                }
                //创建新的列表
                if (!flag)
                {
                    List<NLine> temp = new List<NLine>();
                    temp.Add(input[i]);
                    lists.Add(temp);
                }
            }
            for (int i = 0; i < lists.Count; i++)
            {
                if (lists[i].Count >= 2)
                    res.AddRange(combine_line(lists[i]));
                else
                    res.AddRange(lists[i]);
            }
            return res;
        }
        /// <summary>
        /// 生成线段列表
        /// </summary>
        /// <param name="lineExp">需要处理的文本</param>
        /// <param name="lineProperty">生成线的指定类型（空为所有，solid为实线，其他指定特定虚线样式）</param>
        public static List<NLine> GenerateList(string lineExp, string lineProperty)
        {
            // The expected text is entries separated by ';', then an optional '|' followed by
            // per-entry style names separated by ';' and matched by index. For example,
            // 'line:0,0,10,0;line:0,5,10,5|solid;dash'.
            List<NLine> res = new List<NLine>();
            Action<string> work = (string exp) =>
            {
                // The numbers are the part after the first ':' (or the whole entry if there is no
                // ':'), split by ','. Entries without exactly four parts are skipped.
                // Convert.ToSingle parses with the current culture and throws FormatException for
                // a non-number.
                string[] arr = exp.Substring(exp.IndexOf(':') + 1).Split(',');
                if (arr.Length == 4)
                {
                    res.Add(new NLine(Convert.ToSingle(arr[0]), Convert.ToSingle(arr[1]),
                        Convert.ToSingle(arr[2]), Convert.ToSingle(arr[3])));
                }
            };
            string[] arr2 = lineExp.Split('|');
            string[] lineArr = arr2[0].Split(';');
            // Style names count only when the text contains exactly one '|'. With no '|' or with
            // more than one, every entry is treated as having no style.
            string[] lineProperties = arr2.Length == 2 ? arr2[1].Split(';') : new string[0];
            for (int i = 0; i < lineArr.Length; i++)
            {
                // Empty entries, such as the one after a trailing ';', are skipped. An entry is
                // kept when lineProperty is empty, when its style equals lineProperty ignoring
                // case, or when it has no style and lineProperty is 'solid'. In the example above,
                // 'dash' keeps only the second line.
                if (lineArr[i] != "" && (lineProperty == "" || (lineProperties.Length > i && lineProperties[i].Equals(lineProperty, StringComparison.CurrentCultureIgnoreCase)) ||
                    (lineProperties.Length <= i && lineProperty.Equals("solid", StringComparison.CurrentCultureIgnoreCase))))
                    work(lineArr[i]);
            }
            return res;
        }
        /// <summary>
        /// 线的定义
        /// </summary>
        public struct NLine
        {
            /// <summary>
            /// NLine is a mutable value type: changing a field on an element taken from a
            /// List&lt;NLine&gt; changes only that copy.
            /// </summary>
            public PointF StartPt;
            public PointF EndPt;

            public NLine(float x1, float y1, float x2, float y2)
            {
                this.StartPt = new PointF(x1, y1);
                this.EndPt = new PointF(x2, y2);
            }
            public override string ToString()
            {
                // Writes 'line:x1,y1,x2,y2;', the entry shape GenerateList reads.
                return string.Format("line:{0},{1},{2},{3};", StartPt.X, StartPt.Y, EndPt.X, EndPt.Y);
            }
        }
    }

    /// <summary>
    /// 扩展方法
    /// </summary>
    public static class StaticClasses
    {
        /// <summary>
        /// 判断两个点之间的差值在某个范围内
        /// </summary>
        public static bool Equals2(this PointF pt, PointF pt2, float band)
        {
            // This is a box test, not a circle: each axis difference must lie strictly within
            // (−band, band). So (0,0) and (0.4,0.4) match for band 0.5 although they are about
            // 0.57 apart, and band 0 never matches.
            return pt.X - pt2.X > -band && pt.X - pt2.X < band && pt.Y - pt2.Y > -band && pt.Y - pt2.Y < band;
        }
        /// <summary>
        /// 判断两个数之间的差值在某个范围内
        /// </summary>
        public static bool Equals2(this float tb, float nb, float band)
        {
            // Both bounds are strict, so a difference exactly equal to band fails.
            return tb - nb < band && tb - nb > -band;
        }
        /// <summary>
        /// 判断两个数之间的差值在某个范围内
        /// </summary>
        public static bool Equals2(this double tb, double nb, double band)
        {
            return tb - nb < band && tb - nb > -band;
        }
        /// <summary>
        /// 连接几个字符串
        /// </summary>
        public static string Add(this string str, params string[] s)
        {
            // A null str starts an empty builder, and the entries of s are appended in order.
            StringBuilder res = new StringBuilder(str);
            for (int i = 0; i < s.Length; i++) res.Append(s[i]);
            return res.ToString();
        }
        /// <summary>
        /// 将点转化为字符串
        /// </summary>
        /// <param name="format">数字的标记语言</param>
        public static string ToStringP(this PointF p, string format)
        {
            // Formats X and Y with the same format string under the current culture, joined by ',
            // '.
            StringBuilder sb = new StringBuilder();
            sb.Append(p.X.ToString(format));
            sb.Append(", ");
            sb.Append(p.Y.ToString(format));
            return sb.ToString();
        }
    }
}
