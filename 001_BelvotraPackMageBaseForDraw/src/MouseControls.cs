/*
 * Static hit tests for a drawing surface. Each method takes a pointer position or a dragged
 * selection rectangle and decides whether it lands on a shape: a box, a point, a segment, a
 * polyline, an elliptical arc, a circular arc or an unbounded guide line. Most boolean Catch tests
 * have a Dist companion that returns a distance, so callers can rank several candidates; a miss
 * comes back as band + band + 1 (or 2 × band for polylines). The rectangle-selection helpers read
 * the drag direction: a drag whose start X is at or right of its end X selects anything it
 * touches, while any other drag selects only what it fully encloses. The class holds no fields, so
 * calls need no set-up and may come in any order.
 */
using System;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// Stateless collection of static geometry tests; every public method depends only on its
    /// arguments plus the UiMath and SLDrawExp helpers called by the ellipse and arc tests.
    /// </summary>
    public class MouseControls
    {
        private static bool IntersectRect(Rectangle targetRect, PointF startPos, PointF endPos)
        {
            return false;
        }

        /// <summary>
        /// Tests whether the bounding boxes of two segments overlap, each box widened by band. On
        /// each axis, the max of one box plus band must exceed the min of the other, both ways
        /// round. Example: segment 1 (0,0)-(10,0), segment 2 (12,5)-(20,5), band 3: X passes (23
        /// &gt; 0 and 13 &gt; 12), Y passes 8 &gt; 0 but fails 3 &gt; 5, so the result is false.
        /// Comparisons are strict, so a gap of exactly band does not count as overlap.
        /// </summary>
        public static bool IntersectRect2(PointF st1, PointF ed1, PointF st2, PointF ed2, float band)
        {

            // Each min/max is formed inline with the conditional operator, so the endpoints may be
            // given in any order.
            return ((st2.X > ed2.X ? st2.X : ed2.X) + band > (st1.X < ed1.X ? st1.X : ed1.X) &&
            (st1.X > ed1.X ? st1.X : ed1.X) + band > (st2.X < ed2.X ? st2.X : ed2.X) &&
            (st2.Y > ed2.Y ? st2.Y : ed2.Y) + band > (st1.Y < ed1.Y ? st1.Y : ed1.Y) &&
            (st1.Y > ed1.Y ? st1.Y : ed1.Y) + band > (st2.Y < ed2.Y ? st2.Y : ed2.Y));
        }

        /// <summary>
        /// Closed-interval membership test whose bounds may come in either order. Example:
        /// Inside(5, 8, 2) swaps to 2..8 and returns true, and Inside(8, 8, 2) is also true because
        /// both ends are inclusive.
        /// </summary>
        private static bool Inside(float Target, float Rate1, float Rate2)
        {
            // The parameters are locals, so swapping them only normalises the range for this call.
            if (Rate1 > Rate2)
            {
                float temp = Rate1;
                Rate1 = Rate2;
                Rate2 = temp;
            }
            return (Target >= Rate1 && Target <= Rate2);
        }

        /// <summary>
        /// Box overlap for two boxes given by opposite corners (x1,y1)-(x2,y2) and (x3,y3)-(x4,y4),
        /// with corners in any order. On each axis the intervals overlap when some endpoint of one
        /// lies inside the other, and both axes must overlap. Example: X ranges 0..10 and 5..20
        /// pass via Inside(5,0,10); Y ranges 0..10 and 20..30 have no endpoint inside each other,
        /// so the result is false. Touching edges count as overlap.
        /// </summary>
        public static bool Intersect(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            return ((Inside(x3, x1, x2) || Inside(x4, x1, x2) || Inside(x1, x3, x4) || Inside(x2, x3, x4)) &&
            (Inside(y3, y1, y2) || Inside(y4, y1, y2) || Inside(y1, y3, y4) || Inside(y2, y3, y4)));

        }

        /// <summary>
        /// True when the first box (x1..x2, y1..y2) lies wholly inside the second (x3..x4, y3..y4),
        /// edges included. Argument order matters: the first four values are the inner box.
        /// </summary>
        public static bool Contains(float x1, float y1, float x2, float y2, float x3, float y3, float x4, float y4)
        {
            return (Inside(x1, x3, x4) && Inside(x2, x3, x4) && Inside(y1, y3, y4) && Inside(y2, y3, y4));
        }

        /// <summary>
        /// Rubber-band selection of a rectangle given by two corners. A right-to-left drag (start X
        /// &gt;= end X) uses Intersect, so touching the rectangle selects it; a left-to-right drag
        /// uses Contains with the rectangle as the inner box, so it must lie fully inside the drag.
        /// A zero-width drag counts as right-to-left.
        /// </summary>
        public static bool IntersectRect(PointF rectTopLeft, PointF rectRightBottom, PointF startPos, PointF endPos)
        {
            if (startPos.X >= endPos.X)
                return Intersect(rectTopLeft.X, rectTopLeft.Y, rectRightBottom.X, rectRightBottom.Y,
                    startPos.X, startPos.Y, endPos.X, endPos.Y);
            else
                return Contains(rectTopLeft.X, rectTopLeft.Y, rectRightBottom.X, rectRightBottom.Y,
                    startPos.X, startPos.Y, endPos.X, endPos.Y);

        }

        /// <summary>
        /// Same rule as the corner overload, with the rectangle given as origin plus size. Example:
        /// x 10, y 10, w 20, h 5 becomes the box 10..30 by 10..15. A negative w or h still works
        /// because Inside accepts bounds in either order.
        /// </summary>
        public static bool IntersectRect(float x, float y, float w, float h, PointF startPos, PointF endPos)
        {
            if (startPos.X >= endPos.X)
                return Intersect(x, y, x + w, y + h,
                    startPos.X, startPos.Y, endPos.X, endPos.Y);
            else
                return Contains(x, y, x + w, y + h,
                    startPos.X, startPos.Y, endPos.X, endPos.Y);

        }

        /// <summary>
        /// Rubber-band selection of a polyline given as consecutive points. Each adjacent pair is
        /// tested with LineIntersectRect, which itself switches between touching and enclosing by
        /// the same drag-direction rule.
        /// </summary>
        public static bool IntersectLine(PointF[] lines, PointF rectS, PointF rectE)
        {
            // A null array, or one with fewer than two points, has no segment and is never
            // selected.
            if (lines != null && lines.Length > 1)
                if (rectS.X >= rectE.X)
                {
                    // Right-to-left drag: the first segment that touches the drag box is enough.
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                            return true;
                    }
                    // No segment touched the drag box.
                    return false;
                }
                else
                {
                    // Left-to-right drag: every segment must be enclosed, so the first one that is
                    // not rejects the whole polyline.
                    for (int i = 1; i < lines.Length; i++)
                    {
                        if (!LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                            return false;
                    }
                    // Every segment lay inside the drag box.
                    return true;
                }

            else
                return false;
        }
        /// <summary>
        /// Tests one segment against a drag rectangle. A right-to-left drag (rectS.X &gt;= rectE.X)
        /// accepts any contact; any other drag needs both endpoints inside. The rectangle's Y
        /// bounds are sorted here, while its X bounds are taken from the drag direction that each
        /// branch already implies.
        /// </summary>
        public static bool LineIntersectRect(PointF lineS, PointF lineE, PointF rectS, PointF rectE)
        {
            // Touching mode. Here rectE is the left corner, because the drag went right to left.
            if (rectS.X >= rectE.X)
            {
                // Normalised bounds: rectsr* is the min corner and recten* the max corner. The Y
                // values are sorted explicitly, since the drag may have gone up or down.
                float rectsrX = rectE.X, rectsrY = (rectS.Y < rectE.Y ? rectS.Y : rectE.Y),
                    rectenX = rectS.X, rectenY = (rectS.Y > rectE.Y ? rectS.Y : rectE.Y);
                // Fast accept: if either endpoint lies inside the box (edges included), the
                // segment touches it.
                if ((lineS.X <= rectenX && lineS.X >= rectsrX && lineS.Y <= rectenY && lineS.Y >= rectsrY) ||
                    (lineE.X <= rectenX && lineE.X >= rectsrX && lineE.Y <= rectenY && lineE.Y >= rectsrY))
                    return true;
                else if ((lineS.X < rectsrX && lineE.X < rectsrX) || (lineS.X > rectenX && lineE.X > rectenX) ||
                    (lineS.Y < rectsrY && lineE.Y < rectsrY) || (lineS.Y > rectenY && lineE.Y > rectenY))
                    return false;
                else
                {
                    // Neither endpoint is inside, and the segment is not wholly past one side, so
                    // it may still cross the box. The segment is split at its midpoint and each
                    // half is tested recursively. Each half is then either accepted by the
                    // endpoint test or rejected by the same-side test. Example: segment
                    // (0,5)-(10,5) against X 2..8, Y 0..10: both ends are outside but on opposite
                    // sides, and the midpoint (5,5) is inside, so the first recursive call returns
                    // true.
                    PointF center = new PointF((lineS.X + lineE.X) / 2.0f, (lineS.Y + lineE.Y) / 2.0f);
                    return LineIntersectRect(lineS, center, rectS, rectE) || LineIntersectRect(center, lineE, rectS, rectE);
                }
            }
            else
            {
                // Enclosing mode (left-to-right drag). Here rectS is the left corner; Y is still
                // sorted because vertical direction is free.
                float rectsrX = rectS.X, rectsrY = (rectS.Y < rectE.Y ? rectS.Y : rectE.Y),
                    rectenX = rectE.X, rectenY = (rectS.Y > rectE.Y ? rectS.Y : rectE.Y);
                // Both endpoints must be inside, edges included. A segment between two inside
                // points cannot leave a box, so this is enough for full containment.
                return (lineS.X <= rectenX && lineS.X >= rectsrX && lineS.Y <= rectenY && lineS.Y >= rectsrY &&
                    lineE.X <= rectenX && lineE.X >= rectsrX && lineE.Y <= rectenY && lineE.Y >= rectsrY);
            }
        }


        //X,Y是控件参考点的位置，width是控件的有效宽度，height是控件的有效高度
        public static bool CatchBox(float X, float Y, float width, float height, PointF mousePt)
        {
            // Strict comparisons: a pointer exactly on the box edge is not caught. Example: X 10,
            // width 20 accepts mouse X from just above 10 to just below 30.
            return mousePt.X > X && mousePt.X < width + X && mousePt.Y > Y && mousePt.Y < height + Y;
        }

        //topLeft是控件左上参考点的位置，rightBottom是控件右下参考点的位置
        public static bool CatchBox(PointF topLeft, PointF rightBottom, PointF mousePt)
        {
            // Also strict on all four edges. The test assumes topLeft really holds the smaller X
            // and Y; swapped corners make the box empty.
            return mousePt.X > topLeft.X && mousePt.X < rightBottom.X && mousePt.Y > topLeft.Y && mousePt.Y < rightBottom.Y;
        }


        /// <summary>
        /// Hit test for a segment with integer endpoints. A zero-length segment falls back to the
        /// square point test; otherwise the pointer must lie inside the segment's bounding box
        /// widened by band and within band of the segment's line.
        /// </summary>
        public static bool CatchLine(Point firstPoint, Point secondPoint, Point mousePt, float band)
        {
            // Both endpoints coincide, so there is no line direction to measure against.
            if (firstPoint.X == secondPoint.X && firstPoint.Y == secondPoint.Y)
                return CatchPoint(firstPoint, mousePt, band);
            else
            {
                // Bounding box widened by band on every side. The pointer can therefore be caught
                // up to band past either end along the segment's own axis, but no further.
                float topx = ((firstPoint.X > secondPoint.X) ? firstPoint.X : secondPoint.X) + band,
                        botx = ((firstPoint.X < secondPoint.X) ? firstPoint.X : secondPoint.X) - band,
                        topy = ((firstPoint.Y > secondPoint.Y) ? firstPoint.Y : secondPoint.Y) + band,
                        boty = ((firstPoint.Y < secondPoint.Y) ? firstPoint.Y : secondPoint.Y) - band;
                // Strict box test. It is a cheap rejection that also limits the line-distance test
                // below to the segment's neighbourhood instead of the infinite line.
                if (mousePt.X < topx && mousePt.X > botx && mousePt.Y < topy && mousePt.Y > boty)
                {
                    // a is the absolute cross product of the three points, which is twice the area
                    // of the triangle they form; b is the segment length. So a / b is the
                    // perpendicular distance from the pointer to the segment's line. In this Point
                    // overload the products inside a are computed in int before becoming float.
                    float a = Math.Abs((((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y) + (firstPoint.X - mousePt.X) * secondPoint.Y)),
                            b = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                    // Compares a < b × band rather than a / b < band, which avoids a division; b
                    // is non-zero here because the degenerate case returned earlier. Example:
                    // (0,0)-(10,0), mouse (5,2), band 3: a = |(5-10)×0 + 10×2 + (0-5)×0| = 20, b =
                    // 10, and 20 < 30, so the pointer is caught at distance 2.
                    return (a < b * band);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Float overload of the Point version, with the same band box, cross-product distance and
        /// strict comparisons.
        /// </summary>
        public static bool CatchLine(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {
            if (firstPoint.X == secondPoint.X && firstPoint.Y == secondPoint.Y)
                return CatchPoint(firstPoint, mousePt, band);
            else
            {
                float topx = ((firstPoint.X > secondPoint.X) ? firstPoint.X : secondPoint.X) + band,
                        botx = ((firstPoint.X < secondPoint.X) ? firstPoint.X : secondPoint.X) - band,
                        topy = ((firstPoint.Y > secondPoint.Y) ? firstPoint.Y : secondPoint.Y) + band,
                        boty = ((firstPoint.Y < secondPoint.Y) ? firstPoint.Y : secondPoint.Y) - band;
                if (mousePt.X < topx && mousePt.X > botx && mousePt.Y < topy && mousePt.Y > boty)
                {
                    float a = Math.Abs((((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y) + (firstPoint.X - mousePt.X) * secondPoint.Y)),
                            b = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                    return (a < b * band);
                }
                else
                    return false;
            }
        }

        /// <summary>
        /// Distance from the pointer to an integer segment, for ranking candidates. It does not
        /// compare the distance with band; the caller does that. A pointer outside the widened
        /// bounding box returns the sentinel band + band + 1.
        /// </summary>
        public static float CatchLineDist(Point firstPoint, Point secondPoint, Point mousePt, float band)
        {
            // A zero-length segment returns the plain Euclidean distance to that point, however
            // large, with no band box check.
            if (firstPoint.X == secondPoint.X && firstPoint.Y == secondPoint.Y)
                return (float)Math.Sqrt((firstPoint.X - mousePt.X) * (firstPoint.X - mousePt.X) + (firstPoint.Y - mousePt.Y) * (firstPoint.Y - mousePt.Y));
            else
            {
                // Same band-widened bounding box as CatchLine, so a pointer that passes here is
                // ranked by its distance to the line.
                float topx = ((firstPoint.X > secondPoint.X) ? firstPoint.X : secondPoint.X) + band,
                        botx = ((firstPoint.X < secondPoint.X) ? firstPoint.X : secondPoint.X) - band,
                        topy = ((firstPoint.Y > secondPoint.Y) ? firstPoint.Y : secondPoint.Y) + band,
                        boty = ((firstPoint.Y < secondPoint.Y) ? firstPoint.Y : secondPoint.Y) - band;
                // Inside the box, the result is a / b, the perpendicular distance to the infinite
                // line through the segment. Outside it, the method returns band + band + 1, which
                // a caller comparing against band treats as a miss.
                if (mousePt.X < topx && mousePt.X > botx && mousePt.Y < topy && mousePt.Y > boty)
                {
                    float a = Math.Abs((((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y) + (firstPoint.X - mousePt.X) * secondPoint.Y)),
                             b = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                    // A pointer exactly on the line gives a = 0, and the method returns 0 without
                    // dividing.
                    if (a == 0)
                        return 0;
                    else
                        return a / b;
                }
                else
                    return band + band + 1;
            }
        }

        /// <summary>
        /// Float overload of the Point version, with the same zero-length fallback, box filter, a /
        /// b distance and band + band + 1 miss value.
        /// </summary>
        public static float CatchLineDist(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {
            if (firstPoint.X == secondPoint.X && firstPoint.Y == secondPoint.Y)
                return (float)Math.Sqrt((firstPoint.X - mousePt.X) * (firstPoint.X - mousePt.X) + (firstPoint.Y - mousePt.Y) * (firstPoint.Y - mousePt.Y));
            else
            {
                float topx = ((firstPoint.X > secondPoint.X) ? firstPoint.X : secondPoint.X) + band,
                        botx = ((firstPoint.X < secondPoint.X) ? firstPoint.X : secondPoint.X) - band,
                        topy = ((firstPoint.Y > secondPoint.Y) ? firstPoint.Y : secondPoint.Y) + band,
                        boty = ((firstPoint.Y < secondPoint.Y) ? firstPoint.Y : secondPoint.Y) - band;
                if (mousePt.X < topx && mousePt.X > botx && mousePt.Y < topy && mousePt.Y > boty)
                {
                    float a = Math.Abs((((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y) + (firstPoint.X - mousePt.X) * secondPoint.Y)),
                             b = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                    if (a == 0)
                        return 0;
                    else
                        return a / b;
                }
                else
                    return band + band + 1;
            }
        }

        /// <summary>
        /// Polyline hit test: true as soon as any consecutive pair of points is caught by CatchLine
        /// with the same band.
        /// </summary>
        public static bool CatchPolyLine(PointF[] pts, PointF mousePt, float band)
        {
            // A null array throws NullReferenceException here. An array with fewer than two points
            // skips the loop and returns false.
            int ptNum = pts.Length;
            // Segment i runs from pts[i-1] to pts[i], so n points give n-1 segments, with no
            // closing segment back to the first point.
            for (int i = 1; i < ptNum; ++i)
            {
                if (CatchLine(pts[i - 1], pts[i], mousePt, band))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Smallest distance from the pointer to any segment of the polyline, counting only
        /// segments whose CatchLineDist result is strictly below band. If no segment qualifies, the
        /// method returns its starting value 2 × band. Example: band 5 and segment distances 7, 3,
        /// 4 give 3; distances 7 and 11 give 10.
        /// </summary>
        public static float CatchPolyLineDist(PointF[] pts, PointF mousePt, float band)
        {
            int ptNum = pts.Length;
            // Starting value, and the result when nothing is near. It is larger than any accepted
            // distance, since those are all below band.
            float retDist = band + band;
            float dist = 0;
            for (int i = 1; i < ptNum; ++i)
            {
                // Stores the segment's distance in dist and, in the same step, drops it unless it
                // is below band. A segment miss returns band + band + 1, which this check always
                // rejects for non-negative band.
                if (band > (dist = CatchLineDist(pts[i - 1], pts[i], mousePt, band)))
                    if (dist < retDist)
                        retDist = dist;
            }
            // For a null array this line is never reached, because pts.Length already threw.
            return retDist;
        }

        /// <summary>
        /// Hit test for an elliptical arc centred at cp. lp is the vector from cp that gives the
        /// axis length and rotation, ratio scales the other axis, and st/ed bound the arc by angle.
        /// The pointer is tested against the focal definition of an ellipse and then against the
        /// angular range. A ratio of zero or below returns false at once.
        /// </summary>
        public static bool CatchEllipse(PointF st, PointF ed, PointF cp, PointF lp, float ratio, PointF mousePt, float band)
        {
            // A non-positive ratio would make the second axis zero or negative, so such an ellipse
            // is never hit.
            if (ratio <= 0)
                return false;

            // b is the length of lp; a is the other semi-axis. Example: lp (6,8), ratio 0.6 gives
            // b = 10 and a = 6.
            double b = Math.Sqrt(lp.X * lp.X + lp.Y * lp.Y), a = b * ratio;
            double x = 0, y = 0;
            // When ratio < 1, lp's axis is the longer one, and the foci lie on it at distance
            // sqrt(b² - a²) from the centre. For the example that is sqrt(100 - 36) = 8.
            if (ratio < 1)
                x = Math.Sqrt(b * b - a * a);
            else
            {
                // ratio >= 1 makes a the longer semi-axis, so the focal offset is placed on the
                // perpendicular (y) axis instead.
                y = Math.Sqrt(a * a - b * b);
                // Together with the next line, this re-points b at the larger semi-axis: a becomes
                // the old b, then b becomes old b × ratio, which equals the old a. The sum check
                // below needs b to be the major semi-axis.
                a = b;
                b = a * ratio;
            }
            // Direction of lp measured from the origin. The result is treated as degrees and
            // converted to radians on the next line before the focal offsets are rotated.
            double angle = UiMath.PointAngle(PointF.Empty, new PointF(lp.X, lp.Y));
            angle = angle / 180 * Math.PI;
            // The focal offsets (x, y) and (-x, -y), which are mirror images about the centre, are
            // rotated by lp's angle so the foci follow the ellipse's orientation.
            double[] shiftP1 = SLDrawExp.EllipseRotationPoint(x, y, angle), shiftP2 = SLDrawExp.EllipseRotationPoint(-x, -y, angle);
            // Converts the rotated offsets into absolute focus positions by adding the centre cp.
            PointF f1 = new PointF((float)shiftP1[0] + cp.X, (float)shiftP1[1] + cp.Y), f2 = new PointF((float)shiftP2[0] + cp.X, (float)shiftP2[1] + cp.Y);
            // On an ellipse, the distances to the two foci add up to the major axis 2b. The
            // deviation from 2b therefore serves as an approximate distance from the pointer to
            // the curve. In the example, a point on the curve has focal distances summing to 20.
            double dist = Math.Abs(UiMath.GetLong(f1, mousePt) + UiMath.GetLong(f2, mousePt) - (b + b));
            // Deviation strictly above band rejects. Exactly band still passes here, unlike
            // CatchEllipseDist, which needs a value strictly below band.
            if (dist > band)
                return false;
            // The angles of the arc's start, end and the pointer are all measured around the
            // centre cp.
            double angleS = UiMath.PointAngle(cp, st);
            double angleE = UiMath.PointAngle(cp, ed);
            double angleM = UiMath.PointAngle(cp, mousePt);
            // An end angle below the start angle means the arc passes through 0°. The end is
            // lifted by 360, and so is any pointer angle below the original end. Example: start
            // 350, end 20, pointer 10: the pointer becomes 370 and the end 380, so 370 lies in
            // 349..381 and is caught; a pointer at 180 stays 180 and is rejected.
            if (angleE < angleS)
            {
                if (angleM < angleE)
                    angleM += 360;
                angleE += 360;
            }
            // A 1-degree margin on both ends, so pointers just past an arc endpoint still count.
            return (angleM >= (angleS - 1) && angleM <= (angleE + 1));
        }

        /// <summary>
        /// Distance variant of CatchEllipse. It returns the focal-sum deviation when the pointer is
        /// within band of the curve and inside the arc's angle range; otherwise it returns band +
        /// band + 1.
        /// </summary>
        public static float CatchEllipseDist(PointF st, PointF ed, PointF cp, PointF lp, float ratio, PointF mousePt, float band)
        {
            // Non-positive ratio: nothing can be hit, so the miss value is returned.
            if (ratio <= 0)
                return band + band + 1;
            double b = Math.Sqrt(lp.X * lp.X + lp.Y * lp.Y), a = b * ratio;
            double x = 0, y = 0;
            // The major axis is kept in its own variable here, instead of swapping a and b as
            // CatchEllipse does. It starts as 2b for the ratio < 1 case.
            double majorAxis = b + b;
            if (ratio < 1)
                x = Math.Sqrt(b * b - a * a);
            else
            {
                y = Math.Sqrt(a * a - b * b);
                // When ratio >= 1 the other semi-axis a is the larger one, so the major axis
                // becomes 2a. Example: lp length 10 and ratio 1.5 give a = 15, a focal offset of
                // sqrt(225 - 100) ≈ 11.18, and a major axis of 30.
                majorAxis = a + a;
            }
            double angle = UiMath.PointAngle(PointF.Empty, new PointF(lp.X, lp.Y));
            angle = angle / 180 * Math.PI;
            double[] shiftP1 = SLDrawExp.EllipseRotationPoint(x, y, angle), shiftP2 = SLDrawExp.EllipseRotationPoint(-x, -y, angle);
            PointF f1 = new PointF((float)shiftP1[0] + cp.X, (float)shiftP1[1] + cp.Y), f2 = new PointF((float)shiftP2[0] + cp.X, (float)shiftP2[1] + cp.Y);
            // Deviation of the focal-distance sum from the major axis, as in CatchEllipse.
            double dist = Math.Abs(UiMath.GetLong(f1, mousePt) + UiMath.GetLong(f2, mousePt) - majorAxis);
            // The comparison is strict, so a deviation exactly equal to band is a miss here.
            if (dist < band)
            {
                double angleS = UiMath.PointAngle(cp, st), angleE = UiMath.PointAngle(cp, ed), angleM = UiMath.PointAngle(cp, mousePt);
                // Same wrap-around handling as CatchEllipse for arcs that pass through 0°, written
                // with the comparison reversed (angleE > angleM).
                if (angleE < angleS)
                {
                    if (angleE > angleM)
                        angleM += 360;
                    angleE += 360;
                }
                // In range, with the same 1-degree margin. The returned value is the focal-sum
                // deviation, not a true Euclidean distance to the curve.
                if (angleM >= (angleS - 1) && angleM <= (angleE + 1))
                    return (float)dist;
                return band + band + 1;
            }
            // Off the curve by band or more.
            return band + band + 1;
        }

        /// <summary>
        /// Square tolerance around an integer point: each axis offset may be at most band, edges
        /// included. Example: target (10,10), band 3 accepts (13,7) but rejects (14,10). Corners of
        /// the square, up to about 1.41 × band away, count as hits.
        /// </summary>
        public static bool CatchPoint(Point targetPt, Point mousePt, float band)
        {
            return (Math.Abs(mousePt.X - targetPt.X) <= band && Math.Abs(mousePt.Y - targetPt.Y) <= band);
        }

        /// <summary>
        /// Float version of the square tolerance test.
        /// </summary>
        public static bool CatchPoint(PointF targetPt, PointF mousePt, float band)
        {
            return (Math.Abs(mousePt.X - targetPt.X) <= band && Math.Abs(mousePt.Y - targetPt.Y) <= band);
        }

        /// <summary>
        /// Euclidean distance between two points. The axis-aligned cases skip the square root and
        /// Math.Pow, and give the same value. Example: (0,0) to (3,4) takes the last branch and
        /// returns 5.
        /// </summary>
        public static float CatchPointDist(PointF targetPt, PointF mousePt)
        {
            // Same X: only the Y offset contributes.
            if (targetPt.X == mousePt.X)
                return Math.Abs(targetPt.Y - mousePt.Y);
            else if (targetPt.Y == mousePt.Y)
                return Math.Abs(targetPt.X - mousePt.X);
            else
                return (float)Math.Sqrt(Math.Pow((targetPt.X - mousePt.X), 2) + Math.Pow((targetPt.Y - mousePt.Y), 2));
        }

        //判断点在圆弧的哪边
        public static bool CatchSLArcSide(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r)
        {
            // Decides whether the pointer lies in the angular sector that the arc from st to ed
            // spans around cp, ignoring radius; r is not read. For each endpoint p, the recurring
            // expression slope(p) × mouse.X - slope(p) × p.X + p.Y - mouse.Y is the Y of the line
            // through cp and p at the pointer's X, minus the pointer's Y. Its sign says which side
            // of that line the pointer is on. Example: cp (0,0), ed (10,-10): mouse (0,-5) gives
            // 5, and mouse (0,5) gives -5. The branches pick the sign needed for each endpoint's
            // quadrant relative to cp.
            if (isLargeArc)
            {
                // A large arc covers more than half the circle, so its sector is the union (||) of
                // two half-planes. The small-arc branch further down uses the intersection (&&) of
                // two half-planes instead.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                // ed and st both have larger X and smaller Y than cp. The pointer
                                // is in the sector if it is on one side of the line through ed or
                                // on the other side of the line through st. Quadrant combinations
                                // without a formula return false.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                // st has the same Y as cp, so its line through cp is horizontal,
                                // and the slope form is replaced by a direct comparison of the
                                // pointer's Y with st.Y.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                // st has the same X as cp, so its line through cp is vertical and
                                // its slope would divide by zero. The half-plane test becomes a
                                // plain comparison of the pointer's X with cp.X.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 || mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                // ed has the same Y as cp, so the ed half-plane reduces to
                                // comparing the pointer's Y with ed.Y, while st keeps the slope
                                // form.
                                return (ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (ed.Y - mousePt.Y <= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                // This combination of ed and st positions has no formula in the
                                // large-arc case and is reported as not in the sector.
                                return false;
                            }
                            else
                            {
                                return (ed.Y - mousePt.Y <= 0 || st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (ed.Y - mousePt.Y <= 0 || mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 || st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 || mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 || st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 || mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return false;
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return (mousePt.Y <= cp.Y);
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 ||
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 || mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                }
                else
                {
                    // ed has the same X as cp, so every test in this block uses the vertical line
                    // X = cp.X for ed's side, never ed's slope.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            // With ed straight along the vertical through cp and st on the
                            // larger-X side, this large-arc case returns false.
                            return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X >= cp.X || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (mousePt.X >= cp.X || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return (mousePt.X >= cp.X || st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            // st is also on the vertical through cp. If it is on the same side as
                            // ed (Y below cp.Y), start and end point the same way and the large
                            // arc is a full circle, so any pointer is in the sector. If st is on
                            // the other side, the sector is the half-plane with X at least cp.X.
                            if (st.Y < cp.Y)
                            {
                                return (true);
                            }
                            else
                                return (mousePt.X >= cp.X);
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X <= cp.X || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (mousePt.X <= cp.X || (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                return (mousePt.X <= cp.X || st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                        return false;
                }
            }
            else
            {
                // Small-arc branch: the sector is the wedge between the two lines through cp, so
                // the pointer must satisfy both half-plane tests (&&). The quadrant cases and the
                // vertical and horizontal special cases mirror the large-arc branch.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                // Both ed and st lie in the larger-X, smaller-Y quadrant. The
                                // pointer must be on the same-signed sides as in the large-arc
                                // version, but now on both at once.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                // st is level with cp, so its half-plane is the pointer's Y being
                                // at most st.Y, combined with ed's slope test.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 && st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                // st is straight below cp on the vertical (larger Y), so the st
                                // half-plane is the pointer's X being at least cp.X.
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 && mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 && st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y <= 0 && mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                // ed is level with cp, so both tests are direct coordinate
                                // comparisons for ed and a slope test for st.
                                return (ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return (ed.Y - mousePt.Y <= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return (ed.Y - mousePt.Y <= 0 && st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (ed.Y - mousePt.Y <= 0 && mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 && st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 && mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 && st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((ed.Y - cp.Y) / (ed.X - cp.X) * mousePt.X - (ed.Y - cp.Y) / (ed.X - cp.X) * ed.X + ed.Y - mousePt.Y >= 0 && mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return false;
                            }
                            else
                            {
                                return (ed.Y - mousePt.Y >= 0 && st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 &&
                                (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (ed.Y - mousePt.Y >= 0 && mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                }
                else
                {
                    // ed on the vertical through cp: each result combines a side of X = cp.X with
                    // st's half-plane. Combinations without a formula fall through to false.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X >= cp.X && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (mousePt.X >= cp.X && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y >= 0);
                            }
                            else
                            {
                                return (mousePt.X >= cp.X && st.Y - mousePt.Y >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            // With ed straight above (smaller Y) on the vertical and st on the
                            // smaller-X side, this small-arc case returns false.
                            return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (mousePt.X >= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X <= cp.X && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (mousePt.X <= cp.X && (st.Y - cp.Y) / (st.X - cp.X) * mousePt.X - (st.Y - cp.Y) / (st.X - cp.X) * st.X + st.Y - mousePt.Y <= 0);
                            }
                            else
                            {
                                return (mousePt.X <= cp.X && st.Y - mousePt.Y <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                        return false;
                }
            }


        }

        /// <summary>
        /// Hit test for a circular arc with centre cp and radius r, running from st to ed. Tests
        /// run cheapest first: distance from the centre must be within band of r, then a
        /// full-circle shortcut, then a square band test at each endpoint, and finally the same
        /// sector classification as CatchSLArcSide, written with double locals.
        /// </summary>
        public static bool CatchSLArc(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r, float band)
        {
            // Distance from the pointer to the arc's centre, computed by UiMath.GetLong.
            float xx = (float)UiMath.GetLong(mousePt, cp);
            // Ring test: the pointer must lie between r - band and r + band of the centre, edges
            // included. Example: cp (0,0), r 50, band 4, mouse (30,41) at about 50.8 passes; mouse
            // (30,30) at about 42.4 fails.
            if (xx > r + band || xx < r - band)
                return false;
            // Start equal to end on a large arc is treated as the whole circle, so passing the
            // ring test is enough. The single & evaluates both operands; for booleans the result
            // is the same as &&.
            if (st.Equals(ed) & isLargeArc)
                return true;
            // A pointer within band of either endpoint, on each axis, is caught even when rounding
            // would put it just outside the angular sector.
            if (CatchPoint(ed, mousePt, band))
                return true;
            if (CatchPoint(st, mousePt, band))
                return true;
            // Copies the points into doubles, so the slope and side expressions below are
            // evaluated in double precision. In the formulas, (x1,y1) is st, (x2,y2) is ed,
            // (x3,y3) is cp and (x4,y4) is the pointer.
            double x1 = st.X, y1 = st.Y;
            double x2 = ed.X, y2 = ed.Y;
            double x3 = cp.X, y3 = cp.Y;
            double x4 = mousePt.X, y4 = mousePt.Y;
            // Large arc: the sector is the union of two half-planes, as in CatchSLArcSide.
            if (isLargeArc)
            {

                // The case analysis matches CatchSLArcSide branch for branch; only the variable
                // names differ. (y2 - y3) / (x2 - x3) is ed's slope through cp, and (y1 - y3) /
                // (x1 - x3) is st's slope.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                // Same test as the matching case in CatchSLArcSide: either side
                                // condition puts the pointer inside the large arc's sector.
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 || y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 || x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 || y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 || x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 <= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return false;
                            }
                            else
                            {
                                return (y2 - y4 <= 0 || y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 <= 0 || x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 || y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 || x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 || y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 || x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return false;
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return (y4 <= y3);
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return (y2 - y4 >= 0 ||
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (y2 - y4 >= 0 || x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                }
                else
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (x4 >= x3 || (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (x4 >= x3 || (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return (x4 >= x3 || y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                // st and ed point the same way along the vertical on the smaller-Y
                                // side, so the large arc is a full circle and any pointer that
                                // passed the ring test is on it.
                                return (true);
                            }
                            else
                                return (x4 >= x3);
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (x4 <= x3 || (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (x4 <= x3 || (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return (x4 <= x3 || y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (mousePt.X <= cp.X);
                            }
                            else
                                return false;
                        }
                    }
                    else
                        return false;
                }
            }
            else
            {
                // Small arc: the pointer must pass both half-plane tests, with the same quadrant
                // and axis special cases as the small-arc branch of CatchSLArcSide.
                if (ed.X > cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                // Intersection of ed's and st's half-planes, the same as the
                                // matching case in CatchSLArcSide but in double.
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 && y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 && x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 && y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 <= 0 && x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return (y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y > cp.Y)
                            {
                                return (y2 - y4 <= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return (y2 - y4 <= 0 && y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (y2 - y4 <= 0 && x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                }
                else if (ed.X < cp.X)
                {
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 && y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 && x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                                return false;
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 && y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return ((y2 - y3) / (x2 - x3) * x4 - (y2 - y3) / (x2 - x3) * x2 + y2 - y4 >= 0 && x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return false;
                            }
                            else
                            {
                                return (y2 - y4 >= 0 && y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 >= 0 &&
                                (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                                return false;
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (y2 - y4 >= 0 && x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                }
                else
                {
                    // ed on the vertical through cp: the tests pair x4 against x3 with st's
                    // half-plane. A st on the excluded side makes the small arc return false.
                    if (ed.Y < cp.Y)
                    {
                        if (st.X > cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (x4 >= x3 && (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (x4 >= x3 && (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 >= 0);
                            }
                            else
                            {
                                return (x4 >= x3 && y1 - y4 >= 0);
                            }
                        }
                        else if (st.X < cp.X)
                        {
                            return false;
                        }
                        else
                        {
                            if (st.Y > cp.Y)
                            {
                                return (x4 >= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else if (ed.Y > cp.Y)
                    {
                        if (st.X < cp.X)
                        {
                            if (st.Y < cp.Y)
                            {
                                return (x4 <= x3 && (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else if (st.Y > cp.Y)
                            {
                                return (x4 <= x3 && (y1 - y3) / (x1 - x3) * x4 - (y1 - y3) / (x1 - x3) * x1 + y1 - y4 <= 0);
                            }
                            else
                            {
                                return (x4 <= x3 && y1 - y4 <= 0);
                            }
                        }
                        else
                        {
                            if (st.Y < cp.Y)
                            {
                                return (x4 <= x3);
                            }
                            else
                                return false;
                        }
                    }
                    else
                        return false;
                }
            }


        }

        /// <summary>
        /// Distance variant of CatchSLArc: on a hit it returns how far the pointer is from the
        /// circle's radius; otherwise it returns band + band + 1.
        /// </summary>
        public static float CatchSLArcDist(PointF ed, PointF st, PointF cp, PointF mousePt, bool isLargeArc, float r, float band)
        {
            // The full CatchSLArc test decides the hit, including the endpoint shortcuts.
            if (CatchSLArc(ed, st, cp, mousePt, isLargeArc, r, band))
            {
                // Radial distance from the circle. Example: r 50 and a pointer 52 from the centre
                // give 2. A hit through the endpoint shortcut still reports its radial offset, not
                // its distance to the endpoint.
                return Math.Abs(r - (float)UiMath.GetLong(mousePt, cp));
            }
            return band + band + 1;
        }

        //点到直线的距离距离
        public static bool CatchExtensionLine(PointF st, PointF ed, PointF mousePt, float band, bool isNotOnline = true)
        {
            // A zero-length st-ed has no direction, so no guide line exists and the method returns
            // false. When isNotOnline is true, a pointer already caught by CatchLine on the
            // segment itself is rejected, so only the extension beyond or around the drawn segment
            // is caught.
            if (st.X == ed.X && st.Y == ed.Y)
                return false;
            else if (isNotOnline && CatchLine(st, ed, mousePt, band))
                return false;
            else
            {
                // Example: st (0,0), ed (10,10) and mouse (20,21) give a distance of
                // |200 - 210| / sqrt(200) ≈ 0.71. With band 2 the pointer is outside the
                // segment's banded box, so isNotOnline does not reject it, and it is a hit.
                float distance = Math.Abs((ed.Y - st.Y) * mousePt.X - (ed.X - st.X) * mousePt.Y + ed.X * st.Y - ed.Y * st.X) /
                    (float)Math.Sqrt((ed.X - st.X) * (ed.X - st.X) + (ed.Y - st.Y) * (ed.Y - st.Y));
                // Strict comparison: a distance exactly equal to band is a miss. Unlike CatchLine,
                // there is no bounding-box limit, so the line extends without end in both
                // directions.
                return distance < band;
            }
        }

        /// <summary>
        /// Distance from the pointer to the infinite line through st and ed. It returns band + band
        /// + 1 for a zero-length st-ed, or, with isNotOnline, when CatchLine already catches the
        /// pointer on the segment. Otherwise the distance is returned unfiltered, even if it
        /// exceeds band.
        /// </summary>
        public static float CatchExtensionLineDist(PointF st, PointF ed, PointF mousePt, float band, bool isNotOnline = true)
        {
            // Same exclusion order as CatchExtensionLine, so both methods agree on which pointers
            // are reserved for the segment itself.
            if (st.X == ed.X && st.Y == ed.Y)
                return band + band + 1;
            else if (isNotOnline && CatchLine(st, ed, mousePt, band))
                return band + band + 1;
            else
                return Math.Abs((ed.Y - st.Y) * mousePt.X - (ed.X - st.X) * mousePt.Y + ed.X * st.Y - ed.Y * st.X) /
                    (float)Math.Sqrt((ed.X - st.X) * (ed.X - st.X) + (ed.Y - st.Y) * (ed.Y - st.Y));
        }

        /// <summary>
        /// Tests the line through pt perpendicular to st-ed. The numerator is the dot product of
        /// (pointer - pt) with the direction st→ed, so dividing by the direction's length gives the
        /// distance along that direction, which is the distance to the perpendicular line. If st
        /// equals ed, both numerator and denominator are zero; float division yields NaN, and the
        /// comparison with band is false.
        /// </summary>
        public static bool CatchPerpendicular(PointF st, PointF ed, PointF pt, PointF mousePt, float band)
        {
            // Example: st (0,0), ed (0,10), pt (3,4) and mouse (7,6) give a direction of (0,10), so
            // the perpendicular is the horizontal y = 4. The distance is |4 * 0 + 2 * 10| / 10 = 2.
            float distance = Math.Abs((mousePt.X - pt.X) * (ed.X - st.X) + (mousePt.Y - pt.Y) * (ed.Y - st.Y)) /
                (float)Math.Sqrt((ed.X - st.X) * (ed.X - st.X) + (ed.Y - st.Y) * (ed.Y - st.Y));
            // Strict comparison, so a distance exactly equal to band is a miss.
            return distance < band;
        }

        /// <summary>
        /// Unfiltered distance to the perpendicular through pt, from the same dot-product formula
        /// as CatchPerpendicular. A zero-length st-ed gives NaN instead of throwing, because the
        /// division is in float.
        /// </summary>
        public static float CatchPerpendicularDist(PointF st, PointF ed, PointF pt, PointF mousePt)
        {
            return Math.Abs((mousePt.X - pt.X) * (ed.X - st.X) + (mousePt.Y - pt.Y) * (ed.Y - st.Y)) /
                (float)Math.Sqrt((ed.X - st.X) * (ed.X - st.X) + (ed.Y - st.Y) * (ed.Y - st.Y));
        }

        /// <summary>
        /// Vertical guide line through pt: only the X offset matters, and it must be strictly below
        /// band in both directions. Example: pt.X 100, band 3 accepts mouse X from just above 97 to
        /// just below 103.
        /// </summary>
        public static bool CatchVerticalLine(PointF pt, PointF mousePt, float band)
        {
            // Two one-sided checks, written without Math.Abs, together mean |pt.X - mousePt.X| <
            // band.
            return (pt.X - mousePt.X < band && mousePt.X - pt.X < band);
        }

        /// <summary>
        /// Distance to the vertical line through pt: the absolute X offset, with the pointer's Y
        /// ignored.
        /// </summary>
        public static float CatchVerticalLineDist(PointF pt, PointF mousePt)
        {
            return Math.Abs(pt.X - mousePt.X);
        }

        /// <summary>
        /// Horizontal guide line through pt: only the Y offset is checked, strictly below band on
        /// both sides.
        /// </summary>
        public static bool CatchHorizontalLine(PointF pt, PointF mousePt, float band)
        {
            return (pt.Y - mousePt.Y < band && mousePt.Y - pt.Y < band);
        }

        /// <summary>
        /// Distance to the horizontal line through pt: the absolute Y offset, with the pointer's X
        /// ignored.
        /// </summary>
        public static float CatchHorizontalLineDist(PointF pt, PointF mousePt)
        {
            return Math.Abs(pt.Y - mousePt.Y);
        }
    }
}
