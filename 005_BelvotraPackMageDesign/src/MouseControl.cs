/*
 * Static geometry helpers for mouse work on a drawing surface: selecting boxes and polylines with
 * a dragged box, picking points, boxes, segments, polylines and circular arcs within a tolerance
 * called band, and snap tests against extension lines, perpendiculars and vertical or horizontal
 * guides. The class holds no fields, and every method is static and reads only its arguments, so
 * calls may come in any order. Box selection depends on drag direction: a box dragged toward
 * smaller X accepts anything it touches, while one dragged toward larger X demands full
 * containment. Bool Catch methods have Dist partners that return a distance, and several of them
 * return a value above band (for positive band) to mean a miss. The polyline, arc and
 * extension-line tests build on CatchLine, CatchLineDist and CatchPoint.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 提供常用算法的类
    /// </summary>
    public class MouseControl
    {
        #region 是否框选矩形区域
        /// <summary>
        /// 不能用这个函数
        /// </summary>
        /// <param name="targetRect"></param>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <returns></returns>
        static bool IntersectRect(Rectangle targetRect, PointF startPos, PointF endPos)
        {
            return false;
        }
        /// <summary>
        /// 查测两个矩形是否相交
        /// </summary>
        /// <param name="st1"></param>
        /// <param name="ed1"></param>
        /// <param name="st2"></param>
        /// <param name="ed2"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool IntersectRect2(PointF st1, PointF ed1, PointF st2, PointF ed2, float band)
        {

            // Each box comes as two opposite corners in either order, so every side is found with
            // a ternary max or min. The boxes count as apart only when, on some axis, one box's
            // far edge plus band still does not pass the other box's near edge; otherwise the
            // result is true. Example: X spans 0..10 and 12..20 with band 3 give 10 + 3 <= 12,
            // which is false, so they are not apart on X and the 2-unit gap is bridged. With band
            // 0, boxes that merely share an edge (10 <= 10) count as apart.
            return !((st2.X > ed2.X ? st2.X : ed2.X) + band <= (st1.X < ed1.X ? st1.X : ed1.X) ||
                (st1.X > ed1.X ? st1.X : ed1.X) + band <= (st2.X < ed2.X ? st2.X : ed2.X)
            || (st2.Y > ed2.Y ? st2.Y : ed2.Y) + band <= (st1.Y < ed1.Y ? st1.Y : ed1.Y) ||
            (st1.Y > ed1.Y ? st1.Y : ed1.Y) + band <= (st2.Y < ed2.Y ? st2.Y : ed2.Y));
        }

        /// <summary>
        /// Inclusive range test whose two bounds may arrive in either order, which lets Intersect
        /// and Contains pass box corners unsorted. Example: Inside(5, 10, 0) swaps the bounds to 0
        /// and 10 and returns true; Inside(11, 10, 0) returns false.
        /// </summary>
        private static bool Inside(float Target, float Rate1, float Rate2)
        {
            // The swap touches only the by-value parameter copies; it puts the smaller bound first
            // so that one pair of comparisons serves both orders.
            if (Rate1 > Rate2)
            {
                float temp = Rate1;
                Rate1 = Rate2;
                Rate2 = temp;
            }
            // Both ends are inclusive, so a value equal to a bound counts as inside; equal bounds
            // make a one-value range that accepts only that value.
            return (Target >= Rate1 && Target <= Rate2);
        }

        /// <summary>
        /// Overlap test for two boxes, each given as two opposite corners in any order:
        /// (x1,y1)-(x2,y2) and (x3,y3)-(x4,y4). Boxes that only share an edge or a corner count as
        /// overlapping because Inside is inclusive.
        /// </summary>
        private static bool Intersect(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            // On each axis the intervals overlap when an end of one lies in the other. The first
            // two calls catch partial overlap or the second interval lying within the first, and
            // the last two catch the first lying within the second. Example: X 3..5 against 0..10
            // fails both 0 and 10 in 3..5 but passes 3 in 0..10. Both axes must overlap for true.
            return ((Inside(x3, x1, x2) || Inside(x4, x1, x2)
               || Inside(x1, x3, x4) || Inside(x2, x3, x4))
                  && ((Inside(y3, y1, y2) || Inside(y4, y1, y2)
                  || Inside(y1, y3, y4) || Inside(y2, y3, y4))));
        }

        /// <summary>
        /// Containment test: true when the box (x1,y1)-(x2,y2) lies wholly inside the box
        /// (x3,y3)-(x4,y4), boundaries included, with corners in any order.
        /// </summary>
        private static bool Contains(float x1, float y1, float x2, float y2,
            float x3, float y3, float x4, float y4)
        {
            // Checking the two corners is enough because a box is exactly the span between them.
            // Example: an object 2..8 by 2..8 inside a selection 0..10 by 0..10 gives true; an
            // object spanning 2..12 on X fails on x2.
            return (Inside(x1, x3, x4) && Inside(x2, x3, x4)
                  && Inside(y1, y3, y4) && Inside(y2, y3, y4));
        }
        /// <summary>
        /// 判断矩形是否相交,若开始位置比结束位置大，则判断是否包含关系
        /// </summary>
        /// <param name="rectTopLeft"></param>
        /// <param name="rectRightBottom"></param>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <returns></returns>
        public static bool IntersectRect(PointF rectTopLeft, PointF rectRightBottom, PointF startPos, PointF endPos)
        {
            // The object's box comes first and the dragged selection second. A drag that ends at
            // or left of where it started (startPos.X >= endPos.X, equal X included) uses the
            // overlap test, so touching the object is enough; a drag toward larger X uses
            // containment. Example: start (100,0), end (0,50) against an object 90..120 by 10..20
            // overlaps on both axes and returns true, while start (0,0), end (100,50) returns
            // false because 120 lies outside 0..100.
            if (startPos.X >= endPos.X)
                return Intersect(rectTopLeft.X, rectTopLeft.Y, rectRightBottom.X, rectRightBottom.Y, startPos.X, startPos.Y, endPos.X, endPos.Y);
            else
                return Contains(rectTopLeft.X, rectTopLeft.Y, rectRightBottom.X, rectRightBottom.Y, startPos.X, startPos.Y, endPos.X, endPos.Y);
        }
        /// <summary>
        /// 判断矩形是否相交,若拖动的框选结束位置比开始位置大，则判断是否包含关系
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="startPos"></param>
        /// <param name="endPos"></param>
        /// <returns></returns>
        public static bool IntersectRect(float x, float y, float w, float h, PointF startPos, PointF endPos)
        {
            // Same rule for a box given as origin plus size: the far corner is (x + w, y + h). A
            // negative w or h still works, because Inside orders each pair of bounds. Example: x
            // 10 with w -5 gives the X span 5..10.
            if (startPos.X >= endPos.X)
                return Intersect(x, y, x + w, y + h, startPos.X, startPos.Y, endPos.X, endPos.Y);
            else
                return Contains(x, y, x + w, y + h, startPos.X, startPos.Y, endPos.X, endPos.Y);	
        }

        #region 判断直线是否在框选矩形区内
        /// <summary>
        /// 判断线段是否在框选矩形区内
        /// </summary>
        /// <param name="lines">多边形顶点</param>
        /// <param name="rectS">开始顶点</param>
        /// <param name="rectE">结束顶点</param>
        /// <returns></returns>
        public static bool IntersectLine(PointF[] lines, PointF rectS, PointF rectE)
        {
            // lines holds polyline vertices; each consecutive pair is one segment passed to
            // LineIntersectRect, which repeats the drag-direction check itself. A null array
            // throws at Length, and an array of fewer than two vertices never enters either loop.
            int count = lines.Length;

            // Drag toward smaller X: the polyline is selected as soon as any one segment meets the
            // box, so the loop stops at the first hit; with no segments the result is false.
            if (rectS.X >= rectE.X)//框选矩形从大向小拉
            {
                // Segment i joins lines[i - 1] to lines[i], so count vertices give count - 1
                // segments.
                for (int i = 1; i < count; i++)
                {
                    if (LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                        return true;
                }

                return false;
            }
            else
            {
                // Drag toward larger X: every segment must lie wholly inside the box, so the first
                // segment that does not ends the check with false.
                for (int i = 1; i < count; i++)
                {
                    if (!LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                        return false;
                }

                // Reached when no segment failed, which includes a polyline with fewer than two
                // vertices; such input counts as selected in this mode.
                return true;
            }
        }

        /// <summary>
        /// 判断线段是否在框选矩形区内
        /// </summary>
        /// <param name="lineS">线段起点</param>
        /// <param name="lineE">线段的终点</param>
        /// <param name="rectS">开始顶点</param>
        /// <param name="rectE">结束顶点</param>
        /// <returns></returns>
        public static bool LineIntersectRect(PointF lineS, PointF lineE, PointF rectS, PointF rectE)
        {
            // x1..x2 and y1..y2 hold the selection box with its edges sorted; each branch fills
            // them for its own drag direction before testing the segment lineS-lineE.
            float x1, y1, x2, y2;
            // Drag toward smaller X: rectS is the right-hand corner, so rectE.X gives the left
            // edge; the Y edges come from min and max because the drag may run either way
            // vertically.
            if (rectS.X >= rectE.X)//框选矩形从大向小拉
            {
                x1 = rectE.X;
                y1 = rectS.Y < rectE.Y ? rectS.Y : rectE.Y;
                x2 = rectS.X;
                y2 = rectS.Y > rectE.Y ? rectS.Y : rectE.Y;
                // If either endpoint lies inside the box, edges included, the segment meets it and
                // no more work is needed; this check is also what ends the recursion below with
                // true.
                if ((lineS.X <= x2 && lineS.X >= x1 && lineS.Y <= y2 && lineS.Y >= y1)
                   || (lineE.X <= x2 && lineE.X >= x1 && lineE.Y <= y2 && lineE.Y >= y1))
                    return true;
                else
                {
                    // Quick rejection: when both endpoints lie beyond the same edge (both left of
                    // x1, both right of x2, both at smaller Y than y1, or both at larger Y than
                    // y2), the whole segment stays on the far side of that edge and cannot reach
                    // the box.
                    if (lineS.X < x1 && lineE.X < x1 || lineS.X > x2 && lineE.X > x2 || lineS.Y < y1 && lineE.Y < y1 || lineS.Y > y2 && lineE.Y > y2)
                        return false;
                    else//递归判断
                    {
                        // Neither rule settled it, so the segment is split at its midpoint and
                        // each half is tested; the halves shrink until one ends inside the box or
                        // lies wholly past an edge. Example: box 0..10 by 0..10, segment (-5,5) to
                        // (15,5): no endpoint is inside and the ends are not both past one edge,
                        // so it splits at (5,5), which is inside, and the first half returns true.
                        PointF m = new PointF((lineS.X + lineE.X) / 2, (lineS.Y + lineE.Y) / 2);
                        return LineIntersectRect(lineS, m, rectS, rectE) || LineIntersectRect(m, lineE, rectS, rectE);
                    }
                }
            }
            else
            {
                // Drag toward larger X: rectS is the left-hand corner, so its X gives the left
                // edge and rectE.X the right edge.
                x1 = rectS.X;
                y1 = rectS.Y < rectE.Y ? rectS.Y : rectE.Y;
                x2 = rectE.X;
                y2 = rectS.Y > rectE.Y ? rectS.Y : rectE.Y;

                // Both endpoints must be inside, edges included; because the box is convex, the
                // whole segment then lies inside, so this mode needs no splitting.
                return (lineS.X <= x2 && lineS.X >= x1 && lineS.Y <= y2 && lineS.Y >= y1)
                   && (lineE.X <= x2 && lineE.X >= x1 && lineE.Y <= y2 && lineE.Y >= y1);
            }
        }
        #endregion
        #endregion

        #region 图形区域测算很准确的函数
        /// <summary>
        /// 点击矩形（不是从右下角向左上角拉的情况）
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static bool CatchBox(float X, float Y, float width, float height, PointF mousePt)
        {
            // Strict comparisons: a point exactly on an edge is not a hit. The box spans X to X +
            // width and Y to Y + height, so a negative width or height makes the test false for
            // every point. Example: X 10 with width 20 catches mouse X 15 but not 10 or 30.
            return (mousePt.X > X && mousePt.X < width + X && mousePt.Y > Y && mousePt.Y < height + Y);
        }

        /// <summary>
        /// 点击矩形（不是从右下角向左上角拉的情况）
        /// </summary>
        /// <param name="topLeft">左上顶点</param>
        ///  <param name="rightBottom">右下顶点</param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static bool CatchBox(PointF topLeft, PointF rightBottom, PointF mousePt)
        {
            // Same strict test built from corner points; topLeft must have the smaller X and the
            // smaller Y, because reversed corners leave an empty range and the result is then
            // false for every point.
            return (mousePt.X > topLeft.X && mousePt.X < rightBottom.X && mousePt.Y > topLeft.Y && mousePt.Y < rightBottom.Y);
        }

        /// <summary>
        /// 捕捉直线
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchLine(Point firstPoint, Point secondPoint, Point mousePt, float band)
        {
            // Picking a segment takes two stages. First the segment's bounding box is grown by
            // band on every side, which keeps out points that lie on the segment's line but beyond
            // its ends.
            float xMax = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float xMin = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float yMax = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float yMin = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            // The prefilter is strict, so a point exactly on the edge of the grown box misses.
            if (mousePt.X < xMax && mousePt.X > xMin && mousePt.Y < yMax && mousePt.Y > yMin)
            {

                // Shoelace form: area is twice the area of the triangle mouse, first, second,
                // which equals the mouse's distance from the segment's line times the segment's
                // length. With Point inputs these products are computed in int arithmetic and
                // converted to float only afterwards.
                float area = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                // Segment length, the base of that triangle.
                float len1 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                // area < len1 * band is distance < band written without a division. Example: first
                // (0,0), second (10,0), mouse (5,2), band 3: the grown box is -3..13 by -3..3,
                // area = 20, len1 = 10, and 20 < 30 gives true (distance 2). A zero-length segment
                // has len1 = 0 and area = 0, so it is never caught.
                return area < len1 * band;

            }
            else
                return false;
        }

        /// <summary>
        /// 捕捉直线
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchLine(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {
            // PointF version of the integer CatchLine: the same grown bounding box followed by the
            // same distance test, with all arithmetic in float.
            float xMax = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float xMin = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float yMax = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float yMin = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < xMax && mousePt.X > xMin && mousePt.Y < yMax && mousePt.Y > yMin)
            {

                // Twice the triangle area, so area / len1 would be the perpendicular distance from
                // mousePt to the segment's line.
                float area = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                float len1 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                // Strict comparison: a point exactly band from the line misses, and coincident
                // endpoints give 0 < 0 and never catch.
                return area < len1 * band;

            }
            else
                return false;
        }

        /// <summary>
        /// 捕捉直线并获得与鼠标位置距离
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static float CatchLineDist(Point firstPoint, Point secondPoint, Point mousePt, float band)
        {
            // Same grown-box prefilter as CatchLine, but the result is the distance itself. Inside
            // the grown box the returned distance is not capped at band. Example: segment
            // (0,0)-(10,10), band 3, mouse (-2,12) passes the box test yet lies about 9.9 from the
            // line, so the value has to be compared with band to decide a hit.
            float xMax = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float xMin = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float yMax = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float yMin = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < xMax && mousePt.X > xMin && mousePt.Y < yMax && mousePt.Y > yMin)
            {

                // Twice the triangle area, as in CatchLine, computed from int products.
                float area = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                float len1 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                // A zero area returns 0 straight away. This covers a mouse exactly on the line and
                // also coincident endpoints, where len1 is 0 and float division would give NaN;
                // any mouse inside the band square around a zero-length segment therefore gets
                // distance 0.
                if(area == 0) return 0f;
                // Perpendicular distance to the infinite line through the two points; the
                // bounding-box check above is what keeps points beyond the ends out.
                return area / len1 ;

            }
            else
                return band + band+1;
        }


        /// <summary>
        /// 捕捉直线并获得与鼠标位置距离
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static float CatchLineDist(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {
            // PointF twin of the integer CatchLineDist with the same prefilter, zero-area shortcut
            // and miss marker, but with float arithmetic throughout.
            float xMax = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float xMin = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float yMax = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float yMin = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < xMax && mousePt.X > xMin && mousePt.Y < yMax && mousePt.Y > yMin)
            {

                float area = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);
                float len1 = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                // Zero area returns 0, which also sidesteps 0 / 0 when both points coincide.
                if (area == 0) return 0f;
                return area / len1;

            }
            else
                return band + band + 1;
        }
        /// <summary>
        /// 捕捉到折线
        /// </summary>
        /// <param name="pts">折线坐标</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchPolyLine(PointF[] pts, PointF mousePt, float band)
        {
            //捕捉
            int count = pts.Length;
            // Segments run from pts[i - 1] to pts[i], and the first segment CatchLine accepts ends
            // the search. Fewer than two points means no segments and false, and a null array
            // throws at Length.
            for (int i = 1; i < count; i++)
            {
                if (CatchLine(pts[i - 1], pts[i], mousePt, band))
                    return true;
            }
            return false;
        }

       /// <summary>
        /// 捕捉到折线
        /// </summary>
        /// <param name="pts">折线坐标</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchPolyLine(SpecialPoint[] pts, PointF mousePt, float band)
        {
            //捕捉
            int count = pts.Length;
            // Same walk over SpecialPoint vertices; each is turned into a PointF by an explicit
            // cast before the segment test.
            for (int i = 1; i < count; i++)
            {
                if (CatchLine((PointF)pts[i - 1], (PointF)pts[i], mousePt, band))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 捕捉到折线
        /// </summary>
        /// <param name="pts">折线坐标</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static float CatchPolyLineDist(PointF[] pts, PointF mousePt, float band)
        {
            //捕捉
            int count = pts.Length;
            // res starts at 2 * band, the value returned when no segment comes within band; it is
            // not the 2 * band + 1 marker that CatchLineDist returns for a single segment. ls
            // keeps the latest segment distance.
            float res = band + band;
            float ls = 0.0f;
            for (int i = 1; i < count; i++)
            {
                // Only distances strictly below band are candidates, which also discards
                // CatchLineDist's 2 * band + 1 marker and in-box distances beyond band; the
                // smallest survivor wins. Example: band 5 and segment distances 7, 3, 4 give 3; if
                // all were 5 or more the result stays 10.
                if(band > (ls=CatchLineDist(pts[i - 1], pts[i], mousePt, band)))
                    if (ls < res)
                        res = ls;
            }
            return res;
        }

        /// <summary>
        /// 捕捉到折线
        /// </summary>
        /// <param name="pts">折线坐标</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static float CatchPolyLineDist(SpecialPoint[] pts, PointF mousePt, float band)
        {
            //捕捉
            int count = pts.Length;
            // SpecialPoint version of the nearest-segment search, casting each vertex to PointF.
            float res = band + band;
            float ls = 0.0f;
            for (int i = 1; i < count; i++)
            {
                // Same rule: a distance counts only when it is below band, and the smallest one is
                // kept.
                if (band > (ls = CatchLineDist((PointF)pts[i - 1], (PointF)pts[i], mousePt, band)))
                    if (ls < res)
                        res = ls;
            }
            // Returns 2 * band when no segment came within band.
            return res;
        }

        /// <summary>
        /// 捕捉到点
        /// </summary>
        /// <param name="targetPt">目标位置</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <param name="band">捕捉区间</param>
        /// <returns></returns>
        public static bool CatchPoint(Point targetPt, Point mousePt, float band)
        {
            // Square catch zone, not a circle: mousePt must be strictly within band of targetPt on
            // each axis separately, so a diagonal offset can reach band times the square root of
            // 2. Example: band 5 and offset (4,4) is caught though its true distance is about
            // 5.66; offset (5,0) misses because the bounds are strict.
            return (mousePt.X > targetPt.X - band && mousePt.X < targetPt.X + band && mousePt.Y > targetPt.Y - band && mousePt.Y < targetPt.Y + band);
        }

        /// <summary>
        /// 捕捉到点
        /// </summary>
        /// <param name="targetPt">目标位置</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <param name="band">捕捉区间</param>
        /// <returns></returns>
        public static bool CatchPoint(PointF targetPt, PointF mousePt, float band)
        {
            // Float version of the same strict square test; CatchSLArc uses it to catch the arc's
            // end points.
            return (mousePt.X > targetPt.X - band && mousePt.X < targetPt.X + band && mousePt.Y > targetPt.Y - band && mousePt.Y < targetPt.Y + band);
        }

        /// <summary>
        /// 捕获到点并获得鼠标与目标距离
        /// </summary>
        /// <param name="targetPt"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static float CatchPointDist(PointF targetPt,PointF mousePt)
        {
            // Plain Euclidean distance with no band; points that share an X or a Y skip the square
            // root and return the other axis's absolute difference. Identical points return 0
            // through the first branch. Example: (0,0) and (3,4) take the general case and give 5.
            if (targetPt.X == mousePt.X)
                return Math.Abs(targetPt.Y - mousePt.Y);
            else if (targetPt.Y == mousePt.Y)
                return Math.Abs(targetPt.X - mousePt.X);
            else
                return (float)Math.Sqrt(Math.Pow(targetPt.X - mousePt.X, 2) + Math.Pow(targetPt.Y - mousePt.Y, 2));
        }       
       
        #region 劣弧
        /// <summary>
        /// 捕捉劣弧
        /// </summary>
        /// <param name="ed">劣弧的起始位置</param>
        /// <param name="st">劣弧的结束位置</param>
        /// <param name="cp">劣弧的圆心位置</param>
        /// <param name="mousePt">测试点位置</param>
        /// <param name="isLargeArc">是否优弧</param>
        /// <param name="r">半径</param>
        /// <returns></returns>
        public static bool CatchSLArcSide(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r)
        {

            // Only the angular half of an arc test: it decides whether mousePt lies in the sector
            // cut by the radius line from cp through ed and the one from cp through st, with no
            // check of distance from cp. The tree first places ed against cp (greater, smaller or
            // equal X, then Y), then st, and each labelled layout picks its side tests. In the
            // minor-arc branch both tests must hold, leaving one wedge; in the large-arc branch
            // either suffices, leaving the plane minus a wedge. Several layouts return false
            // outright.
            if (isLargeArc)
            {
                // Large-arc branch, ed right of cp. Every ed test in this part is the ed
                // expression <= 0, and every result is an OR, so a point is turned away only when
                // both side tests fail.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        // st right of cp as well: both radius lines have finite slopes, so both
                        // tests can use the slope form.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系1
                                // The ed expression rewrites ed's radius line as y = k(x - ed.X) +
                                // ed.Y with k = (ed.Y - cp.Y) / (ed.X - cp.X); it equals that
                                // line's y at mousePt.X minus mousePt.Y, so <= 0 puts the point on
                                // the larger-Y side and >= 0 on the smaller-Y side, the line
                                // itself passing either test. Example: cp (0,0), ed (4,-2), k =
                                // -0.5, mousePt (2,0): -1 + 2 - 2 - 0 = -1, the larger-Y side. The
                                // st expression works the same way for st's line.
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || ((st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    )
                                    );
                            }
                            else
                            {//坐标系2
                                // st right of cp but not at smaller Y: this layout returns false
                                // for every test point.
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: layouts 3 and 4 share the OR of ed <= 0 and st <= 0
                            // whether st has smaller or larger Y; only st level with cp changes
                            // st's test into a Y comparison.
                            if (st.Y < cp.Y)
                            {//坐标系3
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                    (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系4
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || ((st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    )
                                    );
                            }
                            else
                            {//坐标系5
                                // st level with cp: its radius line is horizontal, and since st.Y
                                // equals cp.Y its side test reduces to comparing mousePt.Y with
                                // st.Y.
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y <= 0)
                                    );
                            }
                        }
                        else
                        {//坐标系6，7
                            // st on cp's vertical line: forming its slope would divide by zero, so
                            // its side test becomes mousePt.X against cp.X instead.
                            if (st.Y < cp.Y)
                            {//坐标系6
                                return (ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || mousePt.X <= cp.X;
                            }
                            else
                            {//坐标系7
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed right of cp at larger Y, st right of cp: layouts 8 and 9 share ed <=
                        // 0 OR st >= 0, and st level with cp turns the st test into mousePt.Y <=
                        // st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系8
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系9
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系10
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: only st at smaller Y gets a test (layout 11); st at
                            // equal or larger Y returns false.
                            if (st.Y < cp.Y)
                            {//坐标系11
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系12
                                return false;
                            }
                        }
                        else
                        {
                            // st on cp's vertical: st at smaller Y pairs ed's slope test with
                            // mousePt.X <= cp.X; st at equal or larger Y returns false.
                            if (st.Y < cp.Y)
                            {//坐标系13
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系14
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed level with cp (ed.Y equals cp.Y): ed's line is horizontal, so its
                        // test is ed.Y - mousePt.Y <= 0, that is mousePt.Y >= ed.Y; st keeps its
                        // slope test wherever st.X differs from cp.X.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系15
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系16
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: smaller Y pairs ed's Y test with st's slope test,
                            // larger Y returns false, and level Y reduces both tests to mousePt.Y
                            // >= cp.Y.
                            if (st.Y < cp.Y)
                            {//坐标系17
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系18
                                return false;
                            }
                            else
                            {//坐标系19
                                // Both radius lines are horizontal here (ed and st level with cp
                                // on opposite sides), so the two Y comparisons are the same test,
                                // mousePt.Y >= cp.Y.
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y <= 0 )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系20
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || mousePt.X <= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系21
                                return false;
                            }
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    // ed left of cp. Every ed test in this part uses >= 0, the reverse of the ed.X
                    // > cp.X part, so ed's accepted side flips as ed crosses to the left of the
                    // centre.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系22
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系23
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // ed left at smaller Y, st left: layouts 24 and 25 share ed >= 0 OR st
                            // <= 0, and st level with cp uses mousePt.Y >= st.Y instead.
                            if (st.Y < cp.Y)
                            {//坐标系24
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系25
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系26
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            // st on cp's vertical: st at larger Y pairs ed's test with mousePt.X
                            // >= cp.X; any other st.Y returns false.
                            if (st.Y > cp.Y)
                            {//坐标系27
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系28
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed left at larger Y, st right: layouts 29 and 30 share ed >= 0 OR st >=
                        // 0, and st level with cp uses mousePt.Y <= st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系29
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系30
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系31
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: only st at larger Y gets a test (layout 32);
                            // otherwise the result is false.
                            if (st.Y > cp.Y)
                            {//坐标系32
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系33
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系34
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系35
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed level with cp on the left, so ed's test reads mousePt.Y <= ed.Y; st
                        // right of cp at smaller Y returns false.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系36
                                return false;
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系37
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系38
                                // ed level on the left and st level on the right: both radius
                                // lines lie on the horizontal through cp, and the OR reduces to
                                // the single half-plane mousePt.Y <= cp.Y.
                                return (mousePt.Y <= cp.Y);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系39
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0 )
                                    );
                            }
                            else
                            {//坐标系40
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系41
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X )
                                    );
                            }
                            else
                            {//坐标系42
                                return false;
                            }
                        }
                    }
                   
                }
                else
                {
                    // ed on cp's vertical line (ed.X equals cp.X): its slope cannot be formed, so
                    // ed's test is mousePt.X against cp.X, using >= when ed has smaller Y than cp
                    // and <= when it has larger Y.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            // st right of cp with ed on the vertical at smaller Y: false for every
                            // point.
                            return false;
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: layouts 43 and 44 share mousePt.X >= cp.X OR st <= 0
                            // for either st.Y, and st level with cp uses mousePt.Y >= st.Y.
                            if (st.Y < cp.Y)
                            {//坐标系43
                                return (
                                     (mousePt.X >= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系44
                                return (
                                     (mousePt.X >= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系45
                                return (
                                     (mousePt.X >= cp.X
                                    || st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系46
                                // ed and st both on cp's vertical at smaller Y: every point
                                // reaching this layout is accepted.
                                return true;
                            }
                            else
                            {//坐标系47
                                return mousePt.X >= cp.X;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed on the vertical at larger Y, st right: mousePt.X <= cp.X OR st >= 0,
                        // with level st using mousePt.Y <= st.Y; st left of cp returns false.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系48
                                return (
                                    (mousePt.X <= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系49
                                return (
                                    (mousePt.X <= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系50
                                return (
                                    (mousePt.X <= cp.X
                                    || st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系51
                                return (mousePt.X <= cp.X);
                            }
                            else
                            {//坐标系52
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed equal to cp leaves no radius line to test against, so the result is
                        // false.
                        return false;
                    }
                }
            }
            else
            {
                // Minor-arc branch: every result is an AND, so only the wedge between the two
                // radius lines is accepted. For each placement of ed its test keeps the same sign
                // as in the large-arc branch: <= 0 when ed is right of cp, >= 0 when left, and
                // mousePt.X against cp.X when on the vertical.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        // ed right at smaller Y, st right: all three st placements share ed <= 0
                        // AND st >= 0, the level case reading st's test as mousePt.Y <= st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系1
                                // Example: cp (0,0), ed (10,-10), st (10,-5), mousePt (10,-8): the
                                // ed test with k = -1 gives -10 + 10 - 10 + 8 = -2 <= 0, and the
                                // st test with k = -0.5 gives -5 + 5 - 5 + 8 = 3 >= 0, so the
                                // point lies between the two rays and the result is true.
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系2
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系3
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系4
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系5
                                // st left of cp but not at larger Y: false for this placement of
                                // ed.
                                return false;
                            }
                        }
                        else
                        {
                            // st on cp's vertical: st at larger Y pairs ed's test with mousePt.X
                            // >= cp.X; any other st.Y returns false.
                            if (st.Y > cp.Y)
                            {//坐标系6
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系7
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed right at larger Y: st right of cp is tested only when st also has
                        // larger Y (layout 8).
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系8
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系9
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: layouts 10 and 11 share ed <= 0 AND st <= 0, and
                            // level st uses mousePt.Y >= st.Y.
                            if (st.Y < cp.Y)
                            {//坐标系10
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系11
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系12
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系13
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系14
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed level with cp on the right, so ed's test reads mousePt.Y >= ed.Y; st
                        // right of cp is tested only at larger Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系15
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系16
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系17
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系18
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y <= 0 )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系19
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系20
                                return false;
                            }
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    // ed left of cp, with the >= 0 form of its test throughout this part.
                    if (ed.Y < cp.Y)
                    {
                        // st right of cp: layouts 21 and 22 share ed >= 0 AND st >= 0, and level
                        // st uses mousePt.Y <= st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系21
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系22
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系23
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系24
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系27
                                return false;
                            }
                        }
                        else
                        {
                            // st on the vertical: st at smaller Y pairs ed's test with mousePt.X
                            // <= cp.X; otherwise false.
                            if (st.Y < cp.Y)
                            {//坐标系28
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系29
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed left at larger Y: st right of cp is tested only at smaller Y (layout
                        // 30).
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系30
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系31
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp: layouts 32 and 33 share ed >= 0 AND st <= 0, and
                            // level st uses mousePt.Y >= st.Y.
                            if (st.Y < cp.Y)
                            {//坐标系32
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系33
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系34
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系35
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系36
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed level with cp on the left, so ed's test reads mousePt.Y <= ed.Y; st
                        // right at smaller Y adds st >= 0, and st right at larger Y returns false.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系37
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系38
                                return false;
                            }
                            else
                            {//坐标系39
                                // ed level on the left and st level on the right, both on cp's
                                // horizontal: the AND reduces to mousePt.Y <= cp.Y.
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系40
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系41
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系42
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系43
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // ed on cp's vertical line: its test becomes mousePt.X >= cp.X when ed has
                    // smaller Y and mousePt.X <= cp.X when it has larger Y.
                    if (ed.Y < cp.Y)
                    {
                        // st right of cp: layouts 44 and 45 share mousePt.X >= cp.X AND st >= 0,
                        // and level st uses mousePt.Y <= st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系44
                                return (
                                     (mousePt.X >= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系45
                                return (
                                     (mousePt.X >= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系46
                                return (
                                     (mousePt.X >= cp.X
                                    && st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // st left of cp with ed on the vertical at smaller Y: false.
                            return false;
                        }
                        else
                        {
                            // st on the vertical: at larger Y the half-plane mousePt.X >= cp.X
                            // alone decides; otherwise false.
                            if (st.Y > cp.Y)
                            {//坐标系47
                                return mousePt.X >= cp.X;
                            }
                            else
                            {//坐标系48
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // Only st left of cp gets a slope test here; any other st.X falls to the
                        // else branch, where the result turns on st.Y and mousePt.X alone.
                        if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系48
                                return (
                                    (mousePt.X <= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系49
                                return (
                                    (mousePt.X <= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系50
                                return (
                                    (mousePt.X <= cp.X
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            // st at or right of cp's X: st at smaller Y leaves only mousePt.X <=
                            // cp.X, and any other st.Y returns false.
                            if (st.Y < cp.Y)
                            {//坐标系51
                                return (mousePt.X <= cp.X);
                            }
                            else
                            {//坐标系52
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed equal to cp: false.
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// 捕捉劣弧
        /// </summary>
        /// <param name="ed">劣弧的起始位置</param>
        /// <param name="st">劣弧的结束位置</param>
        /// <param name="cp">劣弧的圆心位置</param>
        /// <param name="mousePt">测试点位置</param>
        /// <param name="isLargeArc">是否优弧</param>
        /// <param name="r">半径</param>
        /// <param name="band">捕捉宽度</param>
        /// <returns></returns>
        public static bool CatchSLArc(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r, float band)
        {
            // Full arc pick: a ring test around the centre, then shortcuts for a whole circle and
            // for the end points, then the same sector test as CatchSLArcSide. dst comes from
            // UiMath.GetLong(mousePt, cp) and is compared with the radius as the mouse's distance
            // from the centre.
            float dst = UiMath.GetLong(mousePt, cp);
            // The ring runs from r - band to r + band, both ends included; outside it the point is
            // refused whatever its angle. Example: r 10, band 2 accepts dst 8 through 12 and
            // rejects 12.5. Past the ring, equal st and ed with isLargeArc set mean a full circle
            // and return true, and a mouse within the band square around ed or st returns true
            // before any angle work.
            if (dst > r + band)
                return false;
            else if (dst < r - band)
                return false;
            else if (st.Equals(ed) && isLargeArc) //绘制圆
                return true;
            else if (CatchPoint(ed,mousePt,band)) //捕捉起点
                return true;
            else if (CatchPoint(st, mousePt,band)) //捕捉结束点
                return true;
            else if(isLargeArc)
            {
                // From here the quadrant tree repeats CatchSLArcSide branch by branch, large-arc
                // ORs first and minor-arc ANDs after, so the two methods agree on the sector; a
                // change to the side tests in one has to be copied into the other to keep that
                // agreement.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系1
                                // Layout 1: with ed and st both right of cp at smaller Y, the
                                // point passes if it lies on the larger-Y side of ed's line or on
                                // the smaller-Y side of st's line.
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系2
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系3
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                    (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系4
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || ((st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    )
                                    );
                            }
                            else
                            {//坐标系5
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y <= 0)
                                    );
                            }
                        }
                        else
                        {//坐标系6，7
                            if (st.Y < cp.Y)
                            {//坐标系6
                                // st on cp's vertical, so mousePt.X <= cp.X replaces the slope
                                // test that would divide by zero.
                                return (ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || mousePt.X <= cp.X;
                            }
                            else
                            {//坐标系7
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed right at larger Y: the same layouts 8 to 14 as in CatchSLArcSide,
                        // with st's vertical case using mousePt.X <= cp.X.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系8
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系9
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系10
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系11
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系12
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系13
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    || mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系14
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系15
                                // ed level with cp, so its side test is only mousePt.Y compared
                                // with ed.Y.
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系16
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系17
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系18
                                return false;
                            }
                            else
                            {//坐标系19
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || st.Y - mousePt.Y <= 0 )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系20
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    || mousePt.X <= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系21
                                return false;
                            }
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    // ed left of cp: its tests switch to >= 0, as in the matching part of
                    // CatchSLArcSide.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系22
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系23
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系24
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系25
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系26
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系27
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系28
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed left at larger Y: each layout ORs ed >= 0 with an st test, and st
                        // left of cp at smaller Y returns false.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系29
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系30
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系31
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系32
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系33
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系34
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系35
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系36
                                return false;
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系37
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系38
                                // Both radius lines are horizontal here, so the OR is the
                                // half-plane mousePt.Y <= cp.Y.
                                return (mousePt.Y <= cp.Y);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系39
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0 )
                                    );
                            }
                            else
                            {//坐标系40
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系41
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    || mousePt.X >= cp.X )
                                    );
                            }
                            else
                            {//坐标系42
                                return false;
                            }
                        }
                    }
                   
                }
                else
                {
                    // ed on cp's vertical line: its test compares mousePt.X with cp.X instead of
                    // using a slope.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系43
                                return (
                                     (mousePt.X >= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系44
                                return (
                                     (mousePt.X >= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系45
                                return (
                                     (mousePt.X >= cp.X
                                    || st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系46
                                // Every point in the ring that reaches this layout counts as on
                                // the arc.
                                return true;
                            }
                            else
                            {//坐标系47
                                return mousePt.X >= cp.X;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed on the vertical at larger Y: mousePt.X <= cp.X is ORed with st's
                        // test; st left of cp returns false.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系48
                                return (
                                    (mousePt.X <= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系49
                                return (
                                    (mousePt.X <= cp.X
                                    || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系50
                                return (
                                    (mousePt.X <= cp.X
                                    || st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系51
                                return (mousePt.X <= cp.X);
                            }
                            else
                            {//坐标系52
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed equal to cp: false even for a point inside the ring.
                        return false;
                    }
                }
            }
            else
            {
                // Minor-arc part: every result needs both side tests, leaving the single wedge
                // between the two radius lines.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系1
                                // Example: cp (0,0), ed (6,-8), st (8,-6), mousePt (7.07,-7.07),
                                // once past the ring and end-point checks: the ed test with k
                                // about -1.333 gives -9.43 + 8 - 8 + 7.07 = -2.36 <= 0, and the st
                                // test with k = -0.75 gives -5.30 + 6 - 6 + 7.07 = 1.77 >= 0, so
                                // the result is true.
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系2
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系3
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系4
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系5
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系6
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系7
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed right at larger Y: st right of cp is tested only when st also has
                        // larger Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系8
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系9
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系10
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系11
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系12
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系13
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    ));
                            }
                            else
                            {//坐标系14
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed level with cp: its test is the Y comparison ed.Y - mousePt.Y <= 0.
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系15
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系16
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {//坐标系17
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系18
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && st.Y - mousePt.Y <= 0 )
                                    );
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系19
                                return (
                                    ( ed.Y - mousePt.Y <= 0
                                    && mousePt.X >= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系20
                                return false;
                            }
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    // ed left of cp, where every ed test takes the >= 0 form.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系21
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系22
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系23
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系24
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系27
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系28
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系29
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // ed left at larger Y: st right of cp is tested only at smaller Y, st left
                        // of cp uses st <= 0, and level st uses mousePt.Y >= st.Y.
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系30
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0)
                                    );
                            }
                            else
                            {//坐标系31
                                return false;
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系32
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系33
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系34
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系35
                                return (
                                    ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    ));
                            }
                            else
                            {//坐标系36
                                return false;
                            }
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系37
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系38
                                return false;
                            }
                            else
                            {//坐标系39
                                return (
                                    (ed.Y - mousePt.Y >= 0
                                    && st.Y - mousePt.Y >= 0)
                                    );

                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系40
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0)
                                    );
                            }
                            else
                            {//坐标系41
                                return false;
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系42
                                return (
                                    ( ed.Y - mousePt.Y >= 0
                                    && mousePt.X <= cp.X
                                    )
                                    );
                            }
                            else
                            {//坐标系43
                                return false;
                            }
                        }
                    }
                }
                else
                {
                    // ed on cp's vertical line: mousePt.X against cp.X stands in for ed's slope
                    // test.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系44
                                return (
                                     (mousePt.X >= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系45
                                return (
                                     (mousePt.X >= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系46
                                return (
                                     (mousePt.X >= cp.X
                                    && st.Y - mousePt.Y >= 0
                                    )
                                    );
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {//坐标系47
                                return (mousePt.X >= cp.X);
                            }
                            else
                            {//坐标系48
                                return false;
                            }
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        // Only st left of cp is tested with a slope; other st.X values reach the
                        // else branch, which depends on st.Y alone.
                        if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {//坐标系48
                                return (
                                    (mousePt.X <= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else if (st.Y > cp.Y)
                            {//坐标系49
                                return (
                                    (mousePt.X <= cp.X
                                    && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0
                                    )
                                    );
                            }
                            else
                            {//坐标系50
                                return (
                                    (mousePt.X <= cp.X
                                    && st.Y - mousePt.Y <= 0)
                                    );

                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {//坐标系51
                                return (mousePt.X <= cp.X);
                            }
                            else
                            {//坐标系52
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // ed equal to cp: false.
                        return false;
                    }
                }
            }
        }
        /// <summary>
        /// 捕捉劣弧
        /// </summary>
        /// <param name="ed">劣弧的起始位置</param>
        /// <param name="st">劣弧的结束位置</param>
        /// <param name="cp">劣弧的圆心位置</param>
        /// <param name="mousePt">测试点位置</param>
        /// <param name="isLargeArc">是否优弧</param>
        /// <param name="r">半径</param>
        /// <param name="band">捕捉宽度</param>
        /// <returns></returns>
        public static float CatchSLArcDist(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r, float band)
        {
            // Distance form of CatchSLArc: only a point the full arc test accepts gets a real
            // distance, so points inside the ring but outside the sector still count as misses.
            if (CatchSLArc(ed,st,cp,mousePt,isLargeArc,r,band))
            {
                // Radial gap between the mouse and the circle, from the same UiMath.GetLong value
                // as the ring test. Because that ring test runs first, a hit here never returns
                // more than band. Example: r 10 and a GetLong result of 11.5 give 1.5.
                return Math.Abs(r - UiMath.GetLong(mousePt, cp));
            }

            // Miss marker 2 * band + 1, the same one CatchLineDist uses.
            return band+band+1;
        }
        #endregion

        /// <summary>
        /// 判断是否捕捉到直线的延长线
        /// </summary>
        /// <param name="st">直线的起点</param>
        /// <param name="ed">直线的终点</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchExtensionLine(PointF st, PointF ed, PointF mousePt, float band)
        {
            // A point inside the grown box and within band of the line is a CatchLine hit and is
            // refused here, so a true result comes only from points outside that box, out along
            // the extended line.
            if (CatchLine(st, ed, mousePt, band))
                return false;
            // Distance from mousePt to the infinite line through st and ed: a vertical line (equal
            // X) uses the X gap; otherwise slope m = (st.Y - ed.Y) / (st.X - ed.X) and intercept b
            // = (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X) give |m * x - y + b| / sqrt(m * m +
            // 1). Example: st (0,0), ed (10,10), mousePt (20,21), band 2: outside the box -2..12,
            // m = 1, b = 0, distance 1 / 1.414 = 0.71.
            float dst = st.X == ed.X ? Math.Abs(mousePt.X - st.X) : Math.Abs((st.Y - ed.Y) / (st.X - ed.X) * mousePt.X - mousePt.Y + (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X)) / (float)Math.Sqrt(Math.Pow((st.Y - ed.Y) / (st.X - ed.X), 2) + 1);
            // Strict comparison: a point exactly band away misses. In the example, 0.71 < 2 gives
            // true.
            return dst < band;
        }

        /// <summary>
        /// 判断是否捕捉到直线的延长线
        /// </summary>
        /// <param name="st">直线的起点</param>
        /// <param name="ed">直线的终点</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static float CatchExtensionLineDist(PointF st, PointF ed, PointF mousePt, float band)
        {
            // A point that CatchLine catches on the segment gets the miss marker 2 * band + 1
            // rather than a distance.
            if (CatchLine(st, ed, mousePt, band))
                return band + band + 1; 
            // Otherwise the same point-to-line distance as CatchExtensionLine, returned without
            // any comparison to band, so it can be of any size.
            return st.X == ed.X ? Math.Abs(mousePt.X - st.X) : Math.Abs((st.Y - ed.Y) / (st.X - ed.X) * mousePt.X - mousePt.Y + (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X)) / (float)Math.Sqrt(Math.Pow((st.Y - ed.Y) / (st.X - ed.X), 2) + 1);
        }
        /// <summary>
        /// 判断是否捕捉到垂线
        /// </summary>
        /// <param name="st">直线的起点</param>
        /// <param name="ed">直线的终点</param>
        /// <param name="pt">垂线点</param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchPerpendicular(PointF st, PointF ed, PointF pt, PointF mousePt, float band)
        {
            // Distance from mousePt to the line through pt perpendicular to st-ed. A horizontal
            // st-ed (equal Y) makes the perpendicular vertical, so the X gap to pt is used;
            // otherwise the perpendicular slope is s = -(st.X - ed.X) / (st.Y - ed.Y) and the
            // distance is |s * (x - pt.X) + pt.Y - y| / sqrt(s * s + 1). Example: st (0,0), ed
            // (0,10), pt (5,5), mousePt (8,6): s = 0, distance |5 - 6| = 1.
            float dst = st.Y == ed.Y ? Math.Abs(mousePt.X - pt.X) : Math.Abs(-(st.X - ed.X) / (st.Y - ed.Y) * mousePt.X - mousePt.Y + pt.Y + pt.X * (st.X - ed.X) / (st.Y - ed.Y)) / (float)Math.Sqrt(Math.Pow((st.X - ed.X) / (st.Y - ed.Y), 2) + 1);
            // Strict comparison: with band 2 the example is caught, while a point exactly band
            // away is not.
            return dst < band;
        }

        /// <summary>
        /// 判断是否捕捉到垂线
        /// </summary>
        /// <param name="st">直线的起点</param>
        /// <param name="ed">直线的终点</param>
        /// <param name="pt">垂线点</param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static float CatchPerpendicularDist(PointF st, PointF ed, PointF pt, PointF mousePt)
        {
            // Same perpendicular-line distance, with no band and no miss marker.
            return st.Y == ed.Y ? Math.Abs(mousePt.X - pt.X) : Math.Abs(-(st.X - ed.X) / (st.Y - ed.Y) * mousePt.X - mousePt.Y + pt.Y + pt.X * (st.X - ed.X) / (st.Y - ed.Y)) / (float)Math.Sqrt(Math.Pow((st.X - ed.X) / (st.Y - ed.Y), 2) + 1);
        }

        /// <summary>
        /// 判断是否捕捉到平行垂线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchVerticalLine(PointF pt, PointF mousePt, float band)
        {
            // Two strict one-sided checks amount to |pt.X - mousePt.X| < band without calling
            // Math.Abs; only X matters, so the vertical line through pt is caught at any Y.
            // Example: pt.X 100 with band 3 catches X 98 and 102.9 but not 103.
            return (pt.X - mousePt.X < band && mousePt.X - pt.X < band);
        }

        /// <summary>
        /// 判断是否捕捉到平行垂线
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static float CatchVerticalLineDist(PointF pt, PointF mousePt)
        {
            // Gap to the vertical line through pt: the absolute X difference, whatever the Y.
            return Math.Abs(pt.X - mousePt.X);
        }

        /// <summary>
        /// 判断是否捕捉到平行水平
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="mousePt"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static bool CatchHorizontalLine(PointF pt, PointF mousePt, float band)
        {
            // Horizontal counterpart: |pt.Y - mousePt.Y| < band from two strict one-sided checks,
            // ignoring X entirely.
            return (pt.Y - mousePt.Y < band && mousePt.Y - pt.Y < band);
        }

        /// <summary>
        /// 判断是否捕捉到平行水平
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="mousePt"></param>
        /// <returns></returns>
        public static float CatchHorizontalLineDist(PointF pt, PointF mousePt)
        {
            // Gap to the horizontal line through pt: the absolute Y difference, whatever the X.
            return Math.Abs(pt.Y - mousePt.Y);
        }
        #endregion


    }
}
