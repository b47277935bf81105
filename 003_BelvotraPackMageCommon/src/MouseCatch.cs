/*当前类库实现鼠标在窗体上选择的范围判断*/
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 当前类库实现鼠标在窗体上选择的范围判断
    /// 窗体界面的选择鼠标所在点的范围判断
    /// </summary>
    public class MouseCatch
    {
        /// <summary>
        /// Small tolerance added to the far edges of drag boxes. It lets a target lying on the
        /// boundary, within float rounding, still pass the strict and inclusive RectangleF tests.
        /// </summary>
        static float E = 0.00001f;//追加偏差

        #region 判断指定范围内是否包函线条
        /// <summary>
        /// 判断指定范围内是否包函线条
        /// </summary>
        /// <param name="targetRect">线条所在范围</param>
        /// <param name="startPos">选定的第一点</param>
        /// <param name="endPos">选定的第二点</param>
        /// <returns></returns>
        public static bool IntersectRect(RectangleF targetRect, PointF startPos, PointF endPos)
        {
            // The drag direction picks the rule. If the second point is to the right, the target
            // must lie wholly inside the box (Contains); if it is at or left of the first,
            // touching is enough (IntersectsWith).
            if (startPos.X < endPos.X)
            {
                float minY = startPos.Y < endPos.Y ? startPos.Y : endPos.Y;
                float maxY = startPos.Y > endPos.Y ? startPos.Y : endPos.Y;
                // Example: start (10,20) and end (50,5) give minY 5 and maxY 20.00001, so the box
                // is (10, 5, 40.00001, 15.00001).
                maxY += E;
                RectangleF rectF = new RectangleF(startPos.X, minY, endPos.X - startPos.X + E, maxY - minY);

                return rectF.Contains(targetRect);
            }
            else
            {
                // Despite their names, these two hold the smaller and larger Y of the two points.
                // The box runs from endPos.X across to startPos.X.
                float minX = startPos.Y < endPos.Y ? startPos.Y : endPos.Y;
                float maxX = startPos.Y > endPos.Y ? startPos.Y : endPos.Y;
                maxX += E;
                RectangleF rectF = new RectangleF(endPos.X, minX, startPos.X - endPos.X + E, maxX - minX);
                return rectF.IntersectsWith(targetRect);
            }
        }
        /// <summary>
        /// 判断指定范围内是否包函线条
        /// </summary>
        /// <param name="lines">目标线组</param>
        /// <param name="rectS">矩形第一点</param>
        /// <param name="rectE">矩形第二点</param>
        /// <returns></returns>
        public static bool IntersectLine(PointF[] lines, PointF rectS, PointF rectE)
        {
            // Applies the same direction rule to a polyline. A left-to-right drag needs every
            // segment fully inside; a right-to-left drag needs any one segment touching. With
            // fewer than two points the loops never run, so the first branch returns true and the
            // second returns false.
            if (rectS.X < rectE.X)
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    // rectS and rectE are passed unchanged, so each segment is judged by the same
                    // direction rule as the polyline.
                    if (!LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                        return false;
                }

                return true;
            }
            else
            {
                for (int i = 1; i < lines.Length; i++)
                {
                    if (LineIntersectRect(lines[i - 1], lines[i], rectS, rectE))
                        return true;
                }

                return false;
            }
        }

        /// <summary>
        /// 判断指定范围内是否包函线条
        /// </summary>
        /// <param name="lineS">目标线第一点</param>
        /// <param name="lineE">目标线第二点</param>
        /// <param name="rectS">矩形第一点</param>
        /// <param name="rectE">矩形第二点</param>
        /// <returns></returns>
        public static bool LineIntersectRect(PointF lineS, PointF lineE, PointF rectS, PointF rectE)
        {
            #region 常规

            // Left-to-right drag: the box's X range runs from rectS.X to rectE.X, and Y is
            // normalised with min and max.
            if (rectS.X < rectE.X)
            {
                float targetX = rectS.X;
                float targetY = rectS.Y < rectE.Y ? rectS.Y : rectE.Y;
                float maxTargetX = rectE.X;
                float maxTargetY = rectS.Y > rectE.Y ? rectS.Y : rectE.Y;

                // Inclusive test on both endpoints. Because the box is convex, both ends inside
                // means the whole segment is inside.
                return (lineS.X <= maxTargetX && lineS.X >= targetX
                    && lineS.Y <= maxTargetY && lineS.Y >= targetY)
                    && (lineE.X <= maxTargetX && lineE.X >= targetX
                    && lineE.Y <= maxTargetY && lineE.Y >= targetY);
            }
            else
            {
                // Right-to-left drag: the X bounds swap so the box still runs from its smaller X
                // to its larger X.
                float targetX = rectE.X;
                float targetY = rectS.Y < rectE.Y ? rectS.Y : rectE.Y;
                float maxTargetX = rectS.X;
                float maxTargetY = rectS.Y > rectE.Y ? rectS.Y : rectE.Y;

                // Either endpoint inside the box is enough to count as touching.
                if ((lineS.X <= maxTargetX && lineS.X >= targetX
                    && lineS.Y <= maxTargetY && lineS.Y >= targetY)
                    || (lineE.X <= maxTargetX && lineE.X >= targetX
                    && lineE.Y <= maxTargetY && lineE.Y >= targetY))
                    return true;

                //两端点位于矩形同一侧外时不相交
                if ((lineS.X < targetX && lineE.X < targetX)
                    || (lineS.X > maxTargetX && lineE.X > maxTargetX)
                    || (lineS.Y < targetY && lineE.Y < targetY)
                    || (lineS.Y > maxTargetY && lineE.Y > maxTargetY))
                    return false;

                //取中点分段继续判断
                PointF midPt = new PointF((lineS.X + lineE.X) / 2f, (lineS.Y + lineE.Y) / 2f);
                // Splits the segment at its midpoint and tests each half. Each call halves the
                // length, and once a half collapses onto a single outside point it fails the
                // same-side check, so the recursion ends. Example: rectangle x 4..6, y 0..10 and
                // segment (0,5)-(10,5); neither end is inside and they lie on opposite sides, so
                // the first half (0,5)-(5,5) is tried and its end (5,5) is inside, giving true.
                return LineIntersectRect(lineS, midPt, rectS, rectE) || LineIntersectRect(midPt, lineE, rectS, rectE);
            }
            #endregion
        }

        /// <summary>
        /// 判断点是否在制定的区域内
        /// </summary>
        /// <param name="X">目标X</param>
        /// <param name="Y">目标Y</param>
        /// <param name="width">区域宽</param>
        /// <param name="height">区域高</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <returns></returns>
        public static bool CatchBox(float X, float Y, float width, float height, PointF mousePt)
        {
            // Strict comparisons, so a point exactly on an edge is not caught. A zero or negative
            // width or height never catches anything.
            return mousePt.X > X + 0 && mousePt.X < width + X && mousePt.Y > Y + 0 && mousePt.Y < height + Y;
        }
        /// <summary>
        /// 判断点是否在制定的区域内
        /// </summary>
        /// <param name="targetRect">区域</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <returns></returns>
        public static bool CatchBox(RectangleF targetRect, PointF mousePt)
        {
            float X = targetRect.X;
            float Y = targetRect.Y;
            float width = targetRect.Width;
            float height = targetRect.Height;
            // Same strict test as the overload above, reading the bounds from the RectangleF.
            return mousePt.X > X + 0 && mousePt.X < width + X && mousePt.Y > Y + 0 && mousePt.Y < height + Y;
        }
        /// <summary>
        /// 判断线条是否在区域内
        /// </summary>
        /// <param name="firstPoint">线条第一点</param>
        /// <param name="secondPoint">线条第二点</param>
        /// <param name="mousePt">目标点</param>
        /// <returns></returns>
        public static bool CatchLine(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {

            //判断IF位点是否在区域内
            float maxX = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float minX = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float maxY = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float minY = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            // Quick reject first: the mouse must be inside the segment's bounding box widened by
            // band on every side. This limits hits to the segment's neighbourhood rather than the
            // whole infinite line.
            if (mousePt.X < maxX && mousePt.X > minX && mousePt.Y < maxY && mousePt.Y > minY)
            {
                // The absolute cross product equals twice the area of the triangle formed by the
                // mouse and the two points. That is the same as the perpendicular distance times
                // the segment length.
                float lineS = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);

                double lineLengh = Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                return lineS <= (lineLengh * band);
            }
            return false;
        }
        /// <summary>
        /// 判断线条是否在区域内
        /// </summary>
        /// <param name="firstPoint">线条第一点</param>
        /// <param name="secondPoint">线条第二点</param>
        /// <param name="mousePt">目标点</param>
        /// <returns></returns>
        public static bool CatchLine(Point firstPoint, Point secondPoint, Point mousePt, float band)
        {

            //判断IF位点是否在区域内
            float maxX = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float minX = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float maxY = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float minY = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < maxX && mousePt.X > minX && mousePt.Y < maxY && mousePt.Y > minY)
            {
                // Same test as the PointF overload. Here the cross-product terms are computed from
                // int coordinates before being stored as float.
                float lineS = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);

                double lineLengh = Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));
                return lineS <= (lineLengh * band);
            }
            return false;
        }
        /// <summary>
        /// 计算出鼠标点到IF线条的距离
        /// </summary>
        /// <param name="firstPoint">线条第一点</param>
        /// <param name="secondPoint">线条第二点</param>
        /// <param name="mousePt">目标点</param>
        /// <param name="band">对折线距离</param>
        /// <returns></returns>
        public static float CatchLineDist(PointF firstPoint, PointF secondPoint, PointF mousePt, float band)
        {

            //判断IF位点是否在区域内
            float maxX = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float minX = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float maxY = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float minY = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;
            if (mousePt.X < maxX && mousePt.X > minX && mousePt.Y < maxY && mousePt.Y > minY)
            {
                // Same cross product as CatchLine. Dividing it by the length below gives the
                // perpendicular distance to the line through both points.
                float lineS = Math.Abs((mousePt.X - secondPoint.X) * firstPoint.Y + (secondPoint.X - firstPoint.X) * mousePt.Y + (firstPoint.X - mousePt.X) * secondPoint.Y);

                float lineLengh = (float)Math.Sqrt((firstPoint.X - secondPoint.X) * (firstPoint.X - secondPoint.X) + (firstPoint.Y - secondPoint.Y) * (firstPoint.Y - secondPoint.Y));

                // A zero cross product returns 0 directly. This also covers coincident points,
                // where dividing would give 0/0. Example: (0,0)-(10,0) with mouse (5,2) returns
                // 20/10 = 2.
                return lineS == 0 ? 0 : lineS / lineLengh;
            }

            // Outside the widened box the result is band*2+1, a value always greater than band.
            return band * 2 + 1f;
        }

        /// <summary>
        /// 确定折线范围矩形
        /// </summary>
        /// <param name="firstPoint"></param>
        /// <param name="secondPoint"></param>
        /// <param name="band"></param>
        /// <returns></returns>
        public static RectangleF LineRectF(PointF firstPoint, PointF secondPoint, float band)
        {
            // The same widened bounding box that CatchLine uses for its quick reject. Example:
            // (0,0)-(10,4) with band 1 gives (-1, -1, 12, 6).
            float maxX = (firstPoint.X > secondPoint.X ? firstPoint.X : secondPoint.X) + band;
            float minX = (firstPoint.X < secondPoint.X ? firstPoint.X : secondPoint.X) - band;
            float maxY = (firstPoint.Y > secondPoint.Y ? firstPoint.Y : secondPoint.Y) + band;
            float minY = (firstPoint.Y < secondPoint.Y ? firstPoint.Y : secondPoint.Y) - band;

            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }

        /// <summary>
        /// 判断点是否在制定的点区域内
        /// </summary>
        /// <param name="targetPt">目标点</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <param name="band">偏移量</param>
        /// <returns></returns>
        public static bool CatchPoint(Point targetPt, Point mousePt, float band)
        {
            // Square catch area of half-width band around the target, with open edges. A band of 0
            // or less never matches.
            return (mousePt.X > (targetPt.X - band) && mousePt.X < (targetPt.X + band))
                && (mousePt.Y > (targetPt.Y - band) && mousePt.Y < (targetPt.Y + band));
        }

        /// <summary>
        /// 判断点是否在制定的点区域内
        /// </summary>
        /// <param name="targetPt">目标点</param>
        /// <param name="mousePt">鼠标位置</param>
        /// <param name="band">偏移量</param>
        /// <returns></returns>
        public static bool CatchPoint(PointF targetPt, PointF mousePt, float band)
        {
            // PointF version of the same open square test.
            return (mousePt.X > (targetPt.X - band) && mousePt.X < (targetPt.X + band))
                && (mousePt.Y > (targetPt.Y - band) && mousePt.Y < (targetPt.Y + band));
        }

        /// <summary>
        /// 获取最接近公角外开矩形.
        /// </summary>
        /// <param name="lines">线条组</param>
        /// <param name="mousePt">目标点</param>
        /// <returns></returns>
        public static RectangleF CatchMinRect(List<SheetLine> lines, PointF mousePt)
        {
            // Finds, from all endpoints, the nearest X left of the mouse, the nearest X right of
            // it, and the same for Y, giving the tightest box built from endpoint coordinates
            // around the mouse. The X and Y bounds may come from different lines.
            float minX = 0;
            float minY = 0;
            float maxX = 0;
            float maxY = 0;
            // These flags are true until a candidate for that side is found. The first candidate
            // seeds the value, and later ones only tighten it.
            bool minStX = true;
            bool minStY = true;
            bool maxEdX = true;
            bool maxEdY = true;

            for (int i = 0; i < lines.Count; i++)
            {
                // Strict comparisons, so a coordinate equal to the mouse's counts for neither
                // side. Example: endpoint X values 0, 10 and 20 with mouse X 12 give minX 10 and
                // maxX 20.
                if (lines[i].Line[0].X < mousePt.X)
                {
                    if (minStX)
                    {
                        minX = lines[i].Line[0].X;
                        minStX = false;
                    }

                    minX = lines[i].Line[0].X > minX ? lines[i].Line[0].X : minX;
                }

                if (lines[i].Line[0].X > mousePt.X)
                {
                    if (maxEdX)
                    {
                        maxX = lines[i].Line[0].X;
                        maxEdX = false;
                    }

                    maxX = lines[i].Line[0].X < maxX ? lines[i].Line[0].X : maxX;
                }

                if (lines[i].Line[0].Y < mousePt.Y)
                {
                    if (minStY)
                    {
                        minY = lines[i].Line[0].Y;
                        minStY = false;
                    }

                    minY = lines[i].Line[0].Y > minY ? lines[i].Line[0].Y : minY;
                }

                if (lines[i].Line[0].Y > mousePt.Y)
                {
                    if (maxEdY)
                    {
                        maxY = lines[i].Line[0].Y;
                        maxEdY = false;
                    }

                    maxY = lines[i].Line[0].Y < maxY ? lines[i].Line[0].Y : maxY;
                }

                //X
                if (lines[i].Line[1].X < mousePt.X)
                {
                    if (minStX)
                    {
                        minX = lines[i].Line[1].X;
                        minStX = false;
                    }

                    minX = lines[i].Line[1].X > minX ? lines[i].Line[1].X : minX;
                }

                if (lines[i].Line[1].X > mousePt.X)
                {
                    if (maxEdX)
                    {
                        maxX = lines[i].Line[1].X;
                        maxEdX = false;
                    }

                    maxX = lines[i].Line[1].X < maxX ? lines[i].Line[1].X : maxX;
                }

                //Y
                if (lines[i].Line[1].Y < mousePt.Y)
                {
                    if (minStY)
                    {
                        minY = lines[i].Line[1].Y;
                        minStY = false;
                    }

                    minY = lines[i].Line[1].Y > minY ? lines[i].Line[1].Y : minY;
                }

                if (lines[i].Line[1].Y > mousePt.Y)
                {
                    if (maxEdY)
                    {
                        maxY = lines[i].Line[1].Y;
                        maxEdY = false;
                    }

                    maxY = lines[i].Line[1].Y < maxY ? lines[i].Line[1].Y : maxY;
                }
            }
            // If any of the four sides found no candidate, including when the list is empty, an
            // empty RectangleF is returned.
            if (minStX || minStY || maxEdX || maxEdY)
                return new RectangleF();
            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
        /// <summary>
        /// 根据两点格式矩阵
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        public static RectangleF TwoPointRect(PointF p1, PointF p2)
        {
            // Points sharing an X or a Y would give a zero-area box, so an empty rectangle is
            // returned for them.
            if (p1.X == p2.X || p1.Y == p2.Y)//两点X或Y相同则返回空矩阵
                return new RectangleF();

            // Normalises the corner order. Example: (8,2) and (3,7) give (3, 2, 5, 5).
            float minX = p1.X < p2.X ? p1.X : p2.X;
            float minY = p1.Y < p2.Y ? p1.Y : p2.Y;
            float maxX = p1.X > p2.X ? p1.X : p2.X;
            float maxY = p1.Y > p2.Y ? p1.Y : p2.Y;

            return new RectangleF(minX, minY, maxX - minX, maxY - minY);
        }
        /// <summary>
        /// 看线是否包围在矩阵中
        /// </summary>
        /// <param name="stp"></param>
        /// <param name="edp"></param>
        /// <param name="minx"></param>
        /// <param name="miny"></param>
        /// <param name="maxx"></param>
        /// <param name="maxy"></param>
        /// <returns></returns>
        public static bool LineInRect(PointF stp, PointF edp, float minx, float miny, float maxx, float maxy)
        {
            // Inclusive test of the segment's bounding box against the given limits. A box edge
            // lying exactly on a limit still counts as inside.
            return (stp.X < edp.X ? stp.X : edp.X) >= minx
                && (stp.Y < edp.Y ? stp.Y : edp.Y) >= miny
                && (stp.X > edp.X ? stp.X : edp.X) <= maxx
                && (stp.Y > edp.Y ? stp.Y : edp.Y) <= maxy;
        }
        #endregion
    }
}
