/*
 * Stateless planar geometry on System.Drawing.PointF for drawing and hit-testing: distances,
 * midpoints, angle conversion, perpendicular feet and offsets, crossings of lines, circles, arcs
 * and polylines, arc sweeps, mirroring and rotation. Angles are degrees measured from +X and
 * running counterclockwise as seen on screen, because PointAngle flips the downward screen Y.
 * AnglePoint inverts PointAngle, and ArcAngle, CenterArcPoint, IsCCWiseFirst and RotationPoint are
 * built on that pair. Crossing routines first solve for infinite lines or whole circles
 * (LineIntersectPoint, LineIntersectArcPoint), and the polyline and arc variants then keep only
 * candidates that MouseControls.CatchLine or CatchSLArc accept within a band. When nothing is
 * found, the line solvers return PointF.Empty, the circle and filtered polyline routines return
 * null, and the overlap and shared-point routines return an empty array.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    public static partial class UiMath
    {
        /// <summary>
        /// Decides from the signs and sizes of the offsets of ed and st from cp, with no
        /// trigonometry. The end offset (x1, y1) is placed in one of four sign quadrants and the
        /// start offset (x2, y2) is then checked against it. A start in a neighbouring quadrant
        /// gets a fixed answer; only a start in the same or the diagonally opposite quadrant leads
        /// to a coordinate comparison. Offsets are raw screen differences, so a positive y means
        /// below cp.
        /// </summary>
        public static bool IsItLargeArc(PointF cp, PointF st, PointF ed)
        {
            float x1, y1, x2, y2;
            // Example: cp (0,0), ed (2,1), st (1,2) gives x1 = 2, y1 = 1, x2 = 1, y2 = 2. Both
            // offsets are in the (+,+) quadrant, and x2 >= x1 fails, so the result is false; st
            // (3,0.5) passes both tests and gives true.
            x1 = ed.X - cp.X;
            y1 = ed.Y - cp.Y;
            x2 = st.X - cp.X;
            y2 = st.Y - cp.Y;
            // A zero component satisfies both the >= 0 and <= 0 tests, so an offset lying on an
            // axis is handled by whichever branch is listed first, here and in the nested checks.
            if (x1 >= 0 && y1 >= 0)
            {
                if (x2 <= 0 && y2 >= 0) return false;
                else if (x2 >= 0 && y2 <= 0) return true;
                else if (x2 >= 0 && y2 >= 0)
                {
                    if (x2 >= x1 && y2 <= y1) return true;
                    else return false;
                }
                else
                {
                    // In the diagonally opposite quadrant only X is compared, against the negated
                    // end X.
                    if (x2 >= -x1) return true;
                    else return false;
                }
            }
            else if (x1 <= 0 && y1 >= 0)
            {
                if (x2 >= 0 && y2 >= 0) return true;
                else if (x2 <= 0 && y2 <= 0) return false;
                else if (x2 <= 0 && y2 >= 0)
                {
                    if (x2 >= x1 && y2 >= y1) return true;
                    else return false;
                }
                else
                {
                    if (x2 >= -x1) return true;
                    else return false;
                }
            }
            else if (x1 <= 0 && y1 <= 0)
            {
                if (x2 <= 0 && y2 >= 0) return true;
                else if (x2 >= 0 && y2 <= 0) return false;
                else if (x2 >= 0 && y2 >= 0)
                {
                    if (x2 <= -x1) return true;
                    else return false;
                }
                else
                {
                    if (x2 <= x1 && y2 >= y1) return true;
                    else return false;
                }
            }
            else
            {
                if (x2 >= 0 && y2 >= 0) return false;
                else if (x2 <= 0 && y2 <= 0) return true;
                else if (x2 <= 0 && y2 >= 0)
                {
                    if (x2 <= -x1) return true;
                    else return false;
                }
                else
                {
                    if (x2 <= x1 && y2 <= y1) return true;
                    else return false;
                }
            }
        }
        /// <summary>
        /// Translates every point by the vector from st to ed into a new array and leaves pts
        /// untouched. For example, pts {(0,0), (1,1)} with st (1,1) and ed (4,5) gives {(3,4),
        /// (4,5)}. An empty pts gives an empty array.
        /// </summary>
        public static PointF[] MoveLinePt(PointF[] pts, PointF st, PointF ed)
        {
            PointF[] rPtf = new PointF[pts.Length];
            float x, y;
            x = ed.X - st.X;
            y = ed.Y - st.Y;
            for (int i = 0; i < pts.Length; i++)
            {
                rPtf[i] = new PointF(pts[i].X + x, pts[i].Y + y);
            }
            return rPtf;
        }
        public static PointF[] MoveArcPt(PointF[] pts, PointF st, PointF ed)
        {
            // rPtf is the caller's array itself, not a copy, so the moved points are written back
            // into pts and the same reference is returned.
            PointF[] rPtf = pts;
            float x, y;
            x = ed.X - st.X;
            y = ed.Y - st.Y;
            // Only the first three entries are shifted and any further entries keep their values;
            // an array shorter than three throws IndexOutOfRangeException.
            for (int i = 0; i < 3; i++)
            {
                rPtf[i] = new PointF(pts[i].X + x, pts[i].Y + y);
            }
            return rPtf;
        }
        //获取长度
        public static float GetLong(this PointF sp, PointF ep)
        {
            // Axis-aligned pairs skip the square root and return an exact difference, so
            // coincident points give 0; other pairs use the Euclidean formula, e.g. (0,0) to (3,4)
            // gives 5.
            if (sp.X == ep.X) return Math.Abs(sp.Y - ep.Y);
            else if (sp.Y == ep.Y) return Math.Abs(sp.X - ep.X);
            else return (float)Math.Sqrt((sp.X - ep.X) * (sp.X - ep.X) + (sp.Y - ep.Y) * (sp.Y - ep.Y));
        }
        /// <summary>
        /// Same result as the PointF overload, but the squares are taken with Math.Pow in double
        /// before a single conversion to float.
        /// </summary>
        public static float GetLong(float x1, float y1, float x2, float y2)
        {
            if (x1 == x2) return Math.Abs(y1 - y2);
            else if (y1 == y2) return Math.Abs(x1 - x2);
            else return (float)Math.Sqrt(Math.Pow(x1 - x2, 2) + Math.Pow(y1 - y2, 2));
        }
        //获取线中点
        public static PointF CpOfLine(PointF sp, PointF ep)
        {
            // Plain average of the endpoints; CenterLinePoint computes the same value.
            return new PointF((ep.X + sp.X) / (float)2, (ep.Y + sp.Y) / (float)2);
        }
        //角度转弧度
        public static double ConvertToRadian(double angle)
        {
            // Degrees to radians, so 180 gives π; ConvertToAngle below applies the inverse
            // formula.
            return Math.PI * angle / 180;
        }
        //弧度转角度
        public static double ConvertToAngle(double radian)
        {
            return radian * 180 / Math.PI;
        }

        /// <summary>
        /// 获取点pt在以cp为圆心的圆中是属于哪个角度区域的
        /// </summary>
        /// <param name="cp">圆心</param>
        /// <param name="pt">所求弧度的点</param>
        public static float PointAngle(this PointF cp, PointF pt)
        {
            // Axis-aligned cases return exact whole angles without calling Atan2. A pt equal to cp
            // has equal X and no smaller Y, so it lands here and yields 270.
            if (cp.X == pt.X)
            {
                if (cp.Y > pt.Y) return 90;
                else return 270;
            }
            else if (cp.Y == pt.Y)
            {
                if (cp.X > pt.X) return 180;
                else return 0;
            }
            else
            {
                float x, y;
                x = pt.X - cp.X;
                // Y is taken as cp minus pt because screen Y grows downward; the angle therefore
                // runs counterclockwise on screen, with 90 meaning pt is above cp.
                y = cp.Y - pt.Y;
                float rd = (float)ConvertToAngle(Math.Atan2(y, x));
                // Atan2 gives -180 to 180 degrees, and negative values are shifted up by 360 so
                // results fall from 0 to 360. For example, pt (1,1) from cp (0,0) gives -45, then
                // 315.
                if (rd < 0) rd = 360 + rd;
                return rd;
            }
        }

        /// <summary>
        /// 获取弧线的圆心、半径、和一个角度 计算出另一个点
        /// </summary>
        /// <param name="cp">圆心</param>
        /// <param name="r">半径</param>
        /// <param name="ag">角度</param>
        public static PointF AnglePoint(PointF cp, float r, float ag)
        {
            float x, y;
            // Inverse of PointAngle: the sine term is subtracted from cp.Y so that an angle in
            // PointAngle's upward sense maps back to screen coordinates. Example: cp (0,0), r 2,
            // ag 90 gives about (0,-2), directly above cp, and PointAngle of that point returns
            // about 90 again.
            x = cp.X + r * (float)Math.Cos(ConvertToRadian(ag));
            y = cp.Y - r * (float)Math.Sin(ConvertToRadian(ag));
            return new PointF(x, y);
        }

        /// <summary>
        /// 计算通过st、ed两点的直线 与 通过mousePt 垂直于该线的直线交接点x,y
        /// </summary>
        public static PointF ExtensionLinePoint(PointF st, PointF ed, PointF mousePt)
        {
            // Vertical and horizontal lines are solved directly. The foot keeps the line's fixed
            // coordinate and takes the other from mousePt, and these branches avoid the division
            // by st.X - ed.X below.
            if (st.X == ed.X) return VerticalLinePoint(st, mousePt);
            else if (st.Y == ed.Y) return HorizontalLinePoint(st, mousePt);
            else
            {
                // General case, the foot of the perpendicular from mousePt. With dx = st.X - ed.X,
                // dy = st.Y - ed.Y and c = ed.Y*st.X - st.Y*ed.X, X = (dx*dy*mouse.Y + dx²*mouse.X
                // - c*dy) / (dx² + dy²). Example: st (0,0), ed (2,2), mousePt (2,0) gives X = 8/8
                // = 1, then Y = 1, the point (1,1).
                PointF ptf = new PointF();
                //求两直线的相交点，然后计算鼠标点符号该相交点的位置
                ptf.X = ((st.X - ed.X) * (st.Y - ed.Y) * mousePt.Y + (st.X - ed.X) * (st.X - ed.X) * mousePt.X - (ed.Y * st.X - st.Y * ed.X) * (st.Y - ed.Y)) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X));
                // Y is read off the line through st and ed as slope times X plus the intercept
                // c/dx, so the result lies on that line.
                ptf.Y = ((st.Y - ed.Y) / (st.X - ed.X)) * ptf.X + (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X);
                return ptf;
            }
        }

        /// <summary>
        /// 计算连线(st、ed)中点垂直新加工工序的连线后，新加工工序线平行于原连线时，在两个工序线间的中点的交点
        /// </summary>
        /// <param name="length">新加工工序线到原连线中点的长度</param>
        /// <param name="isArcSide">在原连线的哪一边新加工工序线，为true时为左则，false时改变新加工工序线方向</param>
        public static PointF CenterPerpendicularPoint(PointF st, PointF ed, float length, bool isArcSide)
        {
            // A vertical segment makes LineK positive or negative Infinity, and its sign still
            // picks a branch consistent with the others. If st and ed coincide, every ratio below
            // is 0/0 and the result is NaN.
            PointF ptf = new PointF();
            // Moves from the segment midpoint a distance length along the perpendicular. The two
            // square roots are the offset sizes length*|dy|/L and length*|dx|/L, where L is the
            // segment length. The branches on LineK's sign and on ed.X > st.X only choose signs.
            // Traced through every branch, isArcSide true offsets along the direction (ed - st)
            // rotated to (-dy, dx) in raw coordinates, so swapping st and ed flips the side.
            if (LineK(st, ed) > 0)
            {
                if (ed.X > st.X)
                {
                    if (isArcSide)
                    {
                        // Example: st (0,0), ed (4,4), length √2 and isArcSide true give offsets
                        // of 1 and 1, so the result is (1,3). With st (0,0), ed (4,0) and length
                        // 3, the slope-zero branch gives (2,3).
                        ptf.X = (st.X + ed.X) / 2 - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = (st.X + ed.X) / 2 + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
                else
                {
                    if (!isArcSide)
                    {
                        ptf.X = (st.X + ed.X) / 2 - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = (st.X + ed.X) / 2 + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
            }
            else
            {
                if (ed.X > st.X)
                {
                    if (isArcSide)
                    {
                        ptf.X = (st.X + ed.X) / 2 + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = (st.X + ed.X) / 2 - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
                else
                {
                    if (!isArcSide)
                    {
                        ptf.X = (st.X + ed.X) / 2 + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = (st.X + ed.X) / 2 - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = (st.Y + ed.Y) / 2 - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
            }
            return ptf;
        }


        /// <summary>
        /// 计算连线(st、ed)垂直于另一个工序线后，同样垂直于原连线的新加工工序线时，在加工工序点的交点，通过length设置长度
        /// </summary>
        /// <param name="length">新加工工序线到原连线中点的长度</param>
        /// <param name="isArcSide">在原连线的哪一边新加工工序线，为true时为左则，false时改变新加工工序线方向</param>
        public static PointF LengthPerpendicularPoint(this PointF st, PointF ed, PointF pt, float length, bool isArcSide)
        {
            PointF ptf = new PointF();
            // Same offset rule as CenterPerpendicularPoint, including the meaning of isArcSide and
            // the branch on LineK's sign, but measured from pt instead of the midpoint. The result
            // lies length away from pt, square to st-ed.
            if (LineK(st, ed) > 0)
            {
                if (ed.X > st.X)
                {
                    if (isArcSide)
                    {
                        // Example: st (0,0), ed (4,4), pt (4,4), length √2 and isArcSide true give
                        // offsets of 1, so the result is (3,5).
                        ptf.X = pt.X - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = pt.X + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
                else
                {
                    if (!isArcSide)
                    {
                        ptf.X = pt.X - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = pt.X + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
            }
            else
            {
                if (ed.X > st.X)
                {
                    if (isArcSide)
                    {
                        ptf.X = pt.X + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = pt.X - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
                else
                {
                    if (!isArcSide)
                    {
                        ptf.X = pt.X + (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y + (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                    else
                    {
                        ptf.X = pt.X - (float)Math.Sqrt(length * length * (st.Y - ed.Y) * (st.Y - ed.Y) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X)));
                        ptf.Y = pt.Y - (float)Math.Sqrt(length * length * (st.X - ed.X) * (st.X - ed.X) / ((st.X - ed.X) * (st.X - ed.X) + (st.Y - ed.Y) * (st.Y - ed.Y)));
                    }
                }
            }

            return ptf;
        }

        /// <summary>
        /// 连线(st、ed)垂直于另一个工序线后，同样垂直于原连线的新加工工序线时，在加工工序点的交点
        /// </summary>
        public static PointF PerpendicularPoint(PointF st, PointF ed, PointF pt, PointF mousePt)
        {
            // For a vertical st-ed, the perpendicular through pt is horizontal, so the answer is
            // mousePt's X at pt's Y.
            if (st.X == ed.X) return HorizontalLinePoint(pt, mousePt);
            else
            {
                PointF ptf = new PointF();
                // Projects mousePt onto the line through pt perpendicular to st-ed, which means
                // intersecting that perpendicular with the parallel to st-ed through mousePt.
                // Example: st (0,0), ed (1,1), pt (0,0), mousePt (2,0) gives X = (0 + 0 + 2)/2 =
                // 1.
                ptf.X = ((pt.Y - mousePt.Y) * (st.X - ed.X) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X) * pt.X + (st.Y - ed.Y) * (st.Y - ed.Y) * mousePt.X) / ((st.Y - ed.Y) * (st.Y - ed.Y) + (st.X - ed.X) * (st.X - ed.X));
                // Y comes from the line through mousePt with st-ed's slope. For the example it is
                // 1 + 0 - 2 = -1, and the result (1,-1) lies on y = -x through pt.
                ptf.Y = ((st.Y - ed.Y) / (st.X - ed.X)) * ptf.X + mousePt.Y - ((st.Y - ed.Y) / (st.X - ed.X)) * mousePt.X;
                return ptf;
            }
        }
        /// <summary>
        /// 计算通过x垂直于X轴的直线 与 通过mousePt 垂直于该线的直线交接点x,y
        /// </summary>
        public static PointF VerticalLinePoint(PointF pt, PointF mousePt)
        {
            PointF ptf = new PointF();
            // X from pt and Y from mousePt give the foot on the vertical line through pt.
            ptf.X = pt.X;
            ptf.Y = mousePt.Y;
            return ptf;
        }

        /// <summary>
        /// 计算通过y垂直于Y轴的直线 与 通过mousePt 垂直于该线的直线交接点x,y
        /// </summary>
        public static PointF HorizontalLinePoint(PointF pt, PointF mousePt)
        {
            PointF ptf = new PointF();
            // X from mousePt and Y from pt give the foot on the horizontal line through pt.
            ptf.X = mousePt.X;
            ptf.Y = pt.Y;
            return ptf;
        }

        /// <summary>
        /// 计算鼠鼠距离圆c为r点x，y
        /// </summary>
        public static PointF ArcPoint(PointF cp, PointF mousePt, float r)
        {
            PointF protuf = new PointF();
            // k scales the offset from cp to mousePt to length r, giving the circle point on the
            // ray toward mousePt. For example, cp (0,0), mousePt (3,4), r 10 gives k = 2 and
            // (6,8). A mousePt equal to cp divides by zero and yields NaN coordinates.
            double k = r / ((Math.Sqrt(Math.Pow((mousePt.X - cp.X), 2) + Math.Pow((mousePt.Y - cp.Y), 2))));
            protuf.X = (float)k * (mousePt.X - cp.X) + cp.X;
            protuf.Y = (float)k * (mousePt.Y - cp.Y) + cp.Y;
            return protuf;
        }

        /// <summary>
        /// 求直线k值
        /// </summary>
        public static float LineK(PointF st, PointF ed)
        {
            // Slope as a float quotient, so (0,0) and (2,4) give 2. A vertical pair divides by
            // zero and gives positive or negative Infinity, and identical points give NaN. Several
            // methods here branch on this sign or compare two slopes for equality.
            return (st.Y - ed.Y) / (st.X - ed.X);
        }
        /// <summary>
        /// 求一直线重和于线段点
        /// </summary>
        public static PointF[] LineCollinearPoint(PointF st1, PointF ed1, PointF st2, PointF ed2, float band)
        {
            List<PointF> pts = new List<PointF>();
            // Each endpoint of one segment that MouseControls.CatchLine accepts as lying on the
            // other segment within band is an overlap point. Testing all four gives up to four
            // candidates, in the order st2, ed2, st1, ed1.
            if (MouseControls.CatchLine(st1, ed1, st2, band)) pts.Add(st2);
            if (MouseControls.CatchLine(st1, ed1, ed2, band)) pts.Add(ed2);
            if (MouseControls.CatchLine(st2, ed2, st1, band)) pts.Add(st1);
            if (MouseControls.CatchLine(st2, ed2, ed1, band)) pts.Add(ed1);
            // Duplicates within band, such as an endpoint the two segments share, are removed
            // pairwise. j steps back after RemoveAt because the next element has shifted into slot
            // j.
            for (int i = 0; i < pts.Count; i++)
            {
                for (int j = i + 1; j < pts.Count; j++)
                    if (StaticClasses.Equals2(pts[i], pts[j], band))
                    {
                        pts.RemoveAt(j);
                        j--;
                    }
            }
            // Returns an empty array, never null, when the segments share no points.
            return pts.ToArray();
        }
        /// <summary>
        /// 求两条直线交接点
        /// </summary>
        public static PointF LineIntersectPoint(this PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            PointF item = new PointF();
            // Two vertical lines, or two lines with equal LineK values (parallel or identical),
            // have no single crossing and return PointF.Empty, the point (0,0). Callers such as
            // LineIntersectPolyLinePoint test IsEmpty for this case.
            if (st1.X == ed1.X && st2.X == ed2.X) return item;
            else if (UiMath.LineK(st1, ed1) == UiMath.LineK(st2, ed2)) return item;
            else
            {
                // Cramer's rule on each line written as A x - B y + c = 0, with A = st.Y - ed.Y, B
                // = st.X - ed.X and c = ed.Y*st.X - st.Y*ed.X. Example: (0,0)-(2,2) and
                // (0,2)-(2,0) give c1 = 0, c2 = -4, denominator 8, then X = 8/8 = 1 and Y = 1. No
                // slope is divided here, so a single vertical line is handled.
                item.X = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.X - ed1.X) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.X - ed2.X)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                item.Y = ((ed2.Y * st2.X - st2.Y * ed2.X) * (st1.Y - ed1.Y) - (ed1.Y * st1.X - st1.Y * ed1.X) * (st2.Y - ed2.Y)) / ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X));
                return item;
            }
        }
        /// <summary>
        /// 求两条直线交接点
        /// </summary>
        /// <param name="k1">第一条直线的k值</param>
        /// <param name="p1">第一条直线上的点</param>
        /// <param name="k2">第二条直线的k值</param>
        /// <param name="p2">第二条直线上的点</param>
        public static PointF LineIntersectPoint(float k1, PointF p1, float k2, PointF p2)
        {
            PointF item = new PointF();
            // Equal slopes, whether parallel or identical lines, give PointF.Empty.
            if (k1 == k2) return item;
            else
            {
                // Solves k1(x - p1.X) + p1.Y = k2(x - p2.X) + p2.Y for x; Y is that line value
                // expanded over the same denominator. Example: k1 1 through (0,0) and k2 -1
                // through (0,2) give (1,1). The slopes must be finite, so vertical lines cannot be
                // expressed here.
                item.X = (float)(p2.Y - k2 * p2.X - p1.Y + k1 * p1.X) / (k1 - k2);
                item.Y = (float)(k1 * p2.Y - k1 * k2 * p2.X - k2 * p1.Y + k2 * k1 * p1.X) / (k1 - k2);
                return item;
            }
        }
        /// <summary>
        /// 求两条线段垂直线的交接点
        /// </summary>
        public static PointF PerpendicularIntersectPoint(PointF st1, PointF ed1, PointF st2, PointF ed2)
        {
            PointF item = new PointF();
            // Returns Empty in the same cases as LineIntersectPoint, since parallel segments also
            // have parallel perpendicular bisectors.
            if (st1.X == ed1.X && st2.X == ed2.X) return item;
            else if (LineK(st1, ed1) == LineK(st2, ed2)) return item;
            else
            {
                // Intersects the perpendicular bisectors of the two segments. Each bisector is
                // 2(x1-x2)x + 2(y1-y2)y = (x1²-x2²) + (y1²-y2²), which the (a+b)(a-b) products
                // spell out, and the pair is solved by Cramer's rule. Example: (0,0)-(2,0) and
                // (0,0)-(0,2) give (1,1), the centre of the circle through the three distinct
                // endpoints.
                item.X = ((st1.Y - ed1.Y) * ((st2.Y + ed2.Y) * (st2.Y - ed2.Y) + (st2.X + ed2.X) * (st2.X - ed2.X)) - (st2.Y - ed2.Y) * ((st1.Y + ed1.Y) * (st1.Y - ed1.Y) + (st1.X + ed1.X) * (st1.X - ed1.X))) / (2 * ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X)));
                item.Y = ((st2.X - ed2.X) * ((st1.Y + ed1.Y) * (st1.Y - ed1.Y) + (st1.X + ed1.X) * (st1.X - ed1.X)) - (st1.X - ed1.X) * ((st2.Y + ed2.Y) * (st2.Y - ed2.Y) + (st2.X + ed2.X) * (st2.X - ed2.X))) / (2 * ((st1.Y - ed1.Y) * (st2.X - ed2.X) - (st2.Y - ed2.Y) * (st1.X - ed1.X)));
                return item;
            }
        }
        /// <summary>
        /// 求线段和圆相交点
        /// </summary>
        /// <param name="band">误差值</param>
        public static PointF[] LineIntersectArcPoint(PointF st, PointF ed, PointF cp, float r, double band = 0.1)
        {
            PointF[] ptfs;
            // A vertical line x = st.X meets the circle where (y - cp.Y)² = r² - (st.X - cp.X)²,
            // and CornerPoint is that right side. The segment's extent is not checked, so points
            // beyond st and ed are returned too.
            if (st.X == ed.X)
            {
                double CornerPoint = Math.Pow(r, 2) - Math.Pow(st.X - cp.X, 2);
                // band is compared against this squared quantity, not a distance. With the default
                // 0.1, a squared gap within ±0.1 counts as tangent and yields the single point
                // level with cp.
                if (CornerPoint < band && CornerPoint > -band)
                {
                    ptfs = new PointF[1];
                    ptfs[0] = new PointF(st.X, cp.Y);
                    return ptfs;
                }
                else if (CornerPoint > 0)
                {
                    ptfs = new PointF[2];
                    ptfs[0] = new PointF(st.X, (float)(cp.Y + Math.Sqrt(CornerPoint)));
                    ptfs[1] = new PointF(st.X, (float)(cp.Y - Math.Sqrt(CornerPoint)));
                    return ptfs;
                }
                return null;
            }
            else
            {
                // Slope-intercept form y = k x + b; for example, (0,1)-(1,2) gives k 1 and b 1.
                double k = (st.Y - ed.Y) / (st.X - ed.X);
                double b = (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X);
                double a = k * k + 1;
                double bx = -2 * (cp.X - k * b + k * cp.Y);
                // Substituting y = k x + b into (x - cp.X)² + (y - cp.Y)² = r² gives a x² + bx x +
                // c = 0 with a = k² + 1, and CornerPoint is its discriminant bx² - 4ac. Example:
                // line y = 0 and a circle at (0,0) with r 3 give a = 1, bx = 0 and a discriminant
                // of 36.
                double CornerPoint = Math.Pow(2 * (cp.X - k * b + k * cp.Y), 2) - 4 * (Math.Pow(k, 2) + 1) * (Math.Pow(cp.X, 2) + Math.Pow(b, 2) + Math.Pow(cp.Y, 2) - Math.Pow(r, 2) - 2 * b * cp.Y);
                if (CornerPoint < band && CornerPoint > -band)
                {
                    ptfs = new PointF[1];
                    // A near-zero discriminant returns the double root -bx/(2a) as one tangent
                    // point.
                    ptfs[0] = new PointF((float)(-bx / (2 * a)), (float)(k * (-bx / (2 * a)) + b));
                    return ptfs;
                }
                else if (CornerPoint > 0)
                {
                    ptfs = new PointF[2];
                    // The two roots (-bx ± √disc)/(2a) are each paired with their y on the line;
                    // the example gives (3,0), then (-3,0). A negative discriminant leads to null.
                    ptfs[0] = new PointF((float)((-bx + Math.Sqrt(CornerPoint)) / (2 * a)), (float)(k * ((-bx + Math.Sqrt(CornerPoint)) / (2 * a)) + b));
                    ptfs[1] = new PointF((float)((-bx - Math.Sqrt(CornerPoint)) / (2 * a)), (float)(k * ((-bx - Math.Sqrt(CornerPoint)) / (2 * a)) + b));
                    return ptfs;
                }
                else
                {
                    return null;
                }
            }

        }
        /// <summary>
        /// 计算两圆相交的点
        /// </summary>
        public static PointF[] ArcIntersectPoint(PointF cp1, float r1, PointF cp2, float r2)
        {
            // l is the distance between centres. Coincident centres, including identical circles,
            // return null because no unique crossing can be computed.
            float l = GetLong(cp1, cp2);
            if (l == 0) return null;//两圆无交点
            // Tolerance for treating the general case's squared offset as zero, which means
            // tangency.
            float error = 0.001f;
            double x;//两圆心连线根号3的倍数，以两圆心线段距离为斜边构成的直角三角型求得的值
            float y;
            PointF[] ptfs;
            double s;
            // Centres at equal Y. The crossings lie on the common chord, which is perpendicular to
            // the centre line, and x is that chord's foot, found as cp1 plus the fraction (r1² -
            // r2² + l²)/(2l²) of the way to cp2.
            if (cp1.Y == cp2.Y)
            {
                //两点连线垂直于y轴
                x = cp1.X + (cp2.X - cp1.X) * ((Math.Pow(r1, 2) - Math.Pow(r2, 2) + Math.Pow(l, 2)) / (2 * Math.Pow(l, 2)));//同 a²/c的公式
                y = cp1.Y;
                // When the radii sum exceeds l, s is the squared half-chord: r1² minus the squared
                // distance from cp1 to the foot. Example: cp1 (0,0), r1 5, cp2 (8,0), r2 5 gives x
                // = 4, s = 9 and the points (4,-3) and (4,3).
                if (r1 + r2 > l)
                {
                    s = Math.Pow(r1, 2) - Math.Pow(x - cp1.X, 2) - Math.Pow(y - cp1.Y, 2);

                    // One circle lying inside the other without touching makes s negative, which
                    // leads to null.
                    if (s < 0) return null;
                    ptfs = new PointF[2];
                    // An s of exactly 0 still yields two equal points in this branch.
                    ptfs[0] = new PointF((float)x, (float)(y - Math.Sqrt(s)));
                    ptfs[1] = new PointF((float)x, (float)(y + Math.Sqrt(s)));
                    return ptfs;
                }
                else if (r1 + r2 == l || Math.Abs(r1 - r2) == l)
                {
                    // Exact float equality is required here. With r1 3, r2 5 and l 8, the single
                    // point is x = 3, r1 along the centre line.
                    ptfs = new PointF[1];
                    ptfs[0] = new PointF((float)x, (float)y);
                    return ptfs;
                }
                else
                {
                    return null;
                }
            }
            else if (cp1.X == cp2.X)
            {
                //两点连线垂直于x轴
                float x2 = cp1.X;//同 a²/c的公式
                // Centres at equal X: the same foot formula is applied along Y, and the two
                // crossings then lie left and right of the foot.
                double y2 = cp1.Y + (cp2.Y - cp1.Y) * ((Math.Pow(r1, 2) - Math.Pow(r2, 2) + Math.Pow(l, 2)) / (2 * Math.Pow(l, 2)));

                if (r1 + r2 > l)
                {
                    s = Math.Pow(r1, 2) - Math.Pow(x2 - cp1.X, 2) - Math.Pow(y2 - cp1.Y, 2);

                    if (s < 0)
                    {
                        return null;
                    }
                    ptfs = new PointF[2];
                    ptfs[0] = new PointF((float)(x2 - Math.Sqrt(s)), (float)y2);
                    ptfs[1] = new PointF((float)(x2 + Math.Sqrt(s)), (float)y2);
                    return ptfs;
                }
                else if (r1 + r2 == l || Math.Abs(r1 - r2) == l)
                {
                    ptfs = new PointF[1];
                    ptfs[0] = new PointF(x2, (float)y2);
                    return ptfs;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // General case: k is the centre-line slope and k2 = -1/k the slope of the common
                // chord. Both are finite because equal X and equal Y were handled above.
                float k = (cp1.Y - cp2.Y) / (cp1.X - cp2.X);
                float k2 = -1 / k;
                // The chord's foot on the centre line is found as in the axis cases, and y then
                // follows from the centre line through cp1.
                x = cp1.X + (cp2.X - cp1.X) * ((Math.Pow(r1, 2) - Math.Pow(r2, 2) + Math.Pow(l, 2)) / (2 * Math.Pow(l, 2)));//同 a²/c的公式
                y = (float)(cp1.Y + k * (x - cp1.X));
                if (r1 + r2 > l)
                {
                    s = Math.Pow(r1, 2) - Math.Pow(x - cp1.X, 2) - Math.Pow(y - cp1.Y, 2);
                    // s is the squared half-chord. Stepping t in X along slope k2 covers a
                    // distance of t√(1+k2²), so s2 = s/(1+k2²) is the squared X offset to each
                    // crossing.
                    double s2 = s / (1 + Math.Pow(k2, 2));
                    // A squared offset within ±0.001 is treated as tangency, and only the foot is
                    // returned.
                    if (s2 < error && s2 > -error)
                    {
                        ptfs = new PointF[1];
                        ptfs[0] = new PointF((float)x, (float)y);
                        return ptfs;
                    }
                    else if (s2 < 0)
                    {
                        return null;
                    }
                    ptfs = new PointF[2];
                    // X offsets of ∓√s2 with matching k2 multiples in Y give the two crossings,
                    // the smaller X first.
                    ptfs[0] = new PointF((float)(x - Math.Sqrt(s2)), (float)(y + k2 * (-Math.Sqrt(s2))));
                    ptfs[1] = new PointF((float)(x + Math.Sqrt(s2)), (float)(y + k2 * Math.Sqrt(s2)));
                    return ptfs;
                }
                else if (r1 + r2 == l || Math.Abs(r1 - r2) == l)
                {
                    ptfs = new PointF[1];
                    ptfs[0] = new PointF((float)x, (float)y);
                    return ptfs;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// 求弧线重合点
        /// </summary>
        public static PointF[] ArcCollinearPoint(PointF st1, PointF ed1, PointF st2, PointF ed2, PointF ctp, float r, float band)
        {
            // Both arcs must lie on the same circle (ctp, r). Each arc's large-arc flag is worked
            // out once, from its own endpoints.
            bool isItltarc1 = IsItLargeArc(ctp, st1, ed1);
            bool isItltarc2 = IsItLargeArc(ctp, st2, ed2);
            List<PointF> pts = new List<PointF>();
            // An endpoint of one arc is kept when MouseControls.CatchSLArc accepts it on the other
            // arc within band. The arc is passed as ed then st, the same order
            // ArcIntersectPolyLinePoint uses.
            if (MouseControls.CatchSLArc(ed1, st1, ctp, st2, isItltarc1, r, band)) pts.Add(st2);
            if (MouseControls.CatchSLArc(ed1, st1, ctp, ed2, isItltarc1, r, band)) pts.Add(ed2);
            if (MouseControls.CatchSLArc(ed2, st2, ctp, st1, isItltarc2, r, band)) pts.Add(st1);
            if (MouseControls.CatchSLArc(ed2, st2, ctp, ed1, isItltarc2, r, band)) pts.Add(ed1);
            // Uses the same pairwise band dedupe as LineCollinearPoint; the result is empty, not
            // null, when the arcs do not overlap.
            for (int i = 0; i < pts.Count; i++)
            {
                for (int j = i + 1; j < pts.Count; j++)
                    if (StaticClasses.Equals2(pts[i], pts[j], band))
                    {
                        pts.RemoveAt(j);
                        j--;
                    }
            }
            return pts.ToArray();
        }

        /// <summary>
        /// Two circles count as the same when StaticClasses.Equals2 accepts both centres and radii
        /// with a fixed band of 0.001.
        /// </summary>
        public static bool IsArcCollinear(PointF cp1, float r1, PointF cp2, float r2)
        {
            float band = 0.001f;
            return StaticClasses.Equals2(cp1, cp2, band) && StaticClasses.Equals2(r1, r2, band);
        }
        /// <summary>
        /// 计算两个多段线之间的交点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] PolyLineIntersectPoint(PointF[] pts1, PointF[] pts2, float band = 0.0001f)
        {
            // Tests every segment of pts1 against every segment of pts2. The infinite-line
            // crossing from LineIntersectPoint is kept only when MouseControls.CatchLine places it
            // on both segments within band. With m and n points this makes (m-1)(n-1) tests.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts1.Length; i++)
            {
                for (int j = 1; j < pts2.Length; j++)
                {
                    PointF p = LineIntersectPoint(pts1[i - 1], pts1[i], pts2[j - 1], pts2[j]);
                    if (MouseControls.CatchLine(pts1[i - 1], pts1[i], p, band) && MouseControls.CatchLine(pts2[j - 1], pts2[j], p, band))
                        Item.Add(p);
                }
            }
            // Self-crossings of each polyline are appended too, so the result mixes crossings
            // between the two polylines with crossings inside either one, and no duplicates are
            // removed.
            PointF[] bs = PolyLineIntersectItselfPoint(pts1);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            bs = PolyLineIntersectItselfPoint(pts2);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            // Returns null, not an empty array, when nothing was found.
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 计算两个多段线之间的交点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] PolyLineIntersectPoint(AttractPoint[] pts1, AttractPoint[] pts2, float band = 0.0001f)
        {
            // Same steps as the PointF[] overload, on points cast to PointF. The self-crossing
            // step, however, uses the AttractPoint overload, which also tests adjacent segments
            // and drops crossings at vertices.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts1.Length; i++)
            {
                for (int j = 1; j < pts2.Length; j++)
                {
                    PointF p = LineIntersectPoint((PointF)pts1[i - 1], (PointF)pts1[i], (PointF)pts2[j - 1], (PointF)pts2[j]);
                    if (MouseControls.CatchLine((PointF)pts1[i - 1], (PointF)pts1[i], p, band) && MouseControls.CatchLine((PointF)pts2[j - 1], (PointF)pts2[j], p, band))
                        Item.Add(p);
                }
            }
            PointF[] bs = PolyLineIntersectItselfPoint(pts1);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            bs = PolyLineIntersectItselfPoint(pts2);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }

        /// <summary>
        /// 求多段线本身相交点
        /// </summary>
        public static PointF[] PolyLineIntersectItselfPoint(PointF[] pts)
        {
            // Neighbouring segments meet only at their shared vertex, which is no crossing, so
            // they are skipped.
            return PolyLineIntersectItselfPoint(pts, 2);
        }

        /// <summary>
        /// 求多段线本身相交点
        /// </summary>
        public static PointF[] PolyLineIntersectItselfPoint(AttractPoint[] pts)
        {
            // AttractPoint polylines use span 1, so neighbouring segments are tested too; the
            // overload filters out crossings that coincide with a segment endpoint instead.
            return PolyLineIntersectItselfPoint(pts, 1);
        }
        /// <summary>
        /// 求多段线本身相交点
        /// </summary>
        /// <param name="span">判定相交时间隔</param>
        ///  <param name="band">误差值</param>
        public static PointF[] PolyLineIntersectItselfPoint(PointF[] pts, int span, float band = 0.0001f)
        {
            // span is the minimum index gap between the two segments compared. Values below 1 are
            // raised to 1 so that a segment is never tested against itself.
            if (span < 1) span = 1;
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                // Segment i runs from pts[i-1] to pts[i], and j starts span segments later.
                // Example: with five points and span 2, segment 1 is tested against segments 3 and
                // 4 only. Segments further apart that share a vertex, such as the first and last
                // of a closed polyline, still report that vertex.
                for (int j = i + span; j < pts.Length; j++)
                {
                    PointF p = LineIntersectPoint(pts[i - 1], pts[i], pts[j - 1], pts[j]);
                    if (MouseControls.CatchLine(pts[i - 1], pts[i], p, band) && MouseControls.CatchLine(pts[j - 1], pts[j], p, band))
                        Item.Add(p);
                }
            }
            // Returns null when there are no crossings, including when pts has fewer than span + 2
            // points.
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求多段线本身相交点
        /// </summary>
        /// <param name="span">判定相交时间隔</param>
        ///  <param name="band">误差值</param>
        public static PointF[] PolyLineIntersectItselfPoint(AttractPoint[] pts, int span, float band = 0.0001f)
        {
            // Same clamp and span rule as the PointF[] overload.
            if (span < 1) span = 1;
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                for (int j = i + span; j < pts.Length; j++)
                {
                    PointF p = LineIntersectPoint((PointF)pts[i - 1], (PointF)pts[i], (PointF)pts[j - 1], (PointF)pts[j]);
                    // Besides lying on both segments, a crossing must differ within band from all
                    // four segment endpoints. This drops the shared vertex that adjacent
                    // non-parallel pairs always produce under span 1, along with any touch at a
                    // vertex.
                    if (MouseControls.CatchLine((PointF)pts[i - 1], (PointF)pts[i], p, band) && MouseControls.CatchLine((PointF)pts[j - 1], (PointF)pts[j], p, band)
                        && !SpecialPointStaticClasses.Equals2(pts[i - 1], (AttractPoint)p, band) && !SpecialPointStaticClasses.Equals2(pts[i], (AttractPoint)p, band)
                        && !SpecialPointStaticClasses.Equals2(pts[j - 1], (AttractPoint)p, band) && !SpecialPointStaticClasses.Equals2(pts[j], (AttractPoint)p, band))
                        Item.Add(p);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求直线和多段线的交点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] LineIntersectPolyLinePoint(PointF st, PointF ed, PointF[] pts, float band = 0.0001f)
        {
            // Crosses the infinite line through st and ed with each polyline segment. The final
            // check also requires the point to lie on segment st-ed, so this is a
            // segment-to-polyline test.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {

                // The crossing candidate is wrapped in an array so that the collinear case can
                // replace it with several points.
                PointF[] k = new PointF[] { LineIntersectPoint(st, ed, pts[i - 1], pts[i]) };
                // Slope difference of the two lines. If both are vertical it is NaN and fails the
                // band test, but LineIntersectPoint has already returned Empty for that case.
                float kk = (LineK(st, ed) - LineK(pts[i - 1], pts[i]));
                // && binds tighter than ||, so the collinear path runs when there is no crossing
                // or when the slopes differ by less than band. That path collects the overlap
                // endpoints instead.
                if (k[0].IsEmpty || kk < band && kk > -band)
                {
                    k = UiMath.LineCollinearPoint(st, ed, pts[i - 1], pts[i], band);
                }
                // Every candidate, whether a crossing or an overlap endpoint, must lie within band
                // on both segments.
                for (int j = 0; j < k.Length; j++)
                    if (MouseControls.CatchLine(st, ed, k[j], band) && MouseControls.CatchLine(pts[i - 1], pts[i], k[j], band))
                        Item.Add(k[j]);
            }
            // Only the polyline's own self-crossings are appended, and nothing is deduplicated, so
            // a crossing at a shared vertex can appear once for each segment that contains it.
            PointF[] bs = PolyLineIntersectItselfPoint(pts);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求直线和多段线的交点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] LineIntersectPolyLinePoint(PointF st, PointF ed, AttractPoint[] pts, float band = 0.0001f)
        {
            // Same steps as the PointF[] overload, on points cast to PointF, except that the
            // self-crossing step uses the AttractPoint overload.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                PointF[] k = new PointF[] { LineIntersectPoint(st, ed, (PointF)pts[i - 1], (PointF)pts[i]) };
                float kk = (LineK(st, ed) - LineK((PointF)pts[i - 1], (PointF)pts[i]));
                if (k[0].IsEmpty || kk < band && kk > -band)
                {
                    k = UiMath.LineCollinearPoint(st, ed, (PointF)pts[i - 1], (PointF)pts[i], band);
                }
                for (int j = 0; j < k.Length; j++)
                    if (MouseControls.CatchLine(st, ed, k[j], band) && MouseControls.CatchLine((PointF)pts[i - 1], (PointF)pts[i], k[j], band))
                        Item.Add(k[j]);
            }
            PointF[] bs = PolyLineIntersectItselfPoint(pts);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }

        /// <summary>
        /// 求直线和多段线的交点
        /// </summary>
        public static PointF[] LineIntersectPolyLine(PointF st, PointF ed, PointF[] pts)
        {
            // Unfiltered variant: one infinite-line crossing per segment, in segment order, with
            // no on-segment check and PointF.Empty for each parallel segment. The array length is
            // therefore pts.Length - 1, and fewer than two points gives null.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                PointF k = LineIntersectPoint(st, ed, pts[i - 1], pts[i]);
                Item.Add(k);
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求直线和多段线的交点
        /// </summary>
        public static PointF[] LineIntersectPolyLine(PointF st, PointF ed, AttractPoint[] pts)
        {
            // Same one-result-per-segment layout as the PointF[] overload.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                PointF k = LineIntersectPoint(st, ed, (PointF)pts[i - 1], (PointF)pts[i]);
                Item.Add(k);
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求弧线和多段线交接点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] ArcIntersectPolyLinePoint(PointF st, PointF ed, PointF cp, float r, PointF[] pts, float band = 0.0001f)
        {
            // Collects the arc's own endpoints first: st or ed is added when some polyline vertex
            // is within band of it.
            List<PointF> Item = new List<PointF>();
            bool isSt = false;
            bool isEd = false;
            // The else-if lets a vertex mark only st when it is near both. The loop stops once
            // both endpoints have been seen, and until then each further vertex matching the same
            // endpoint adds it again.
            for (int i = 0; i < pts.Length; i++)
            {
                if (MouseControls.CatchPoint(pts[i], st, band))
                {
                    Item.Add(st);
                    isSt = true;
                    if (isEd)
                    {
                        break;
                    }
                }
                else if (MouseControls.CatchPoint(pts[i], ed, band))
                {
                    Item.Add(ed);
                    isEd = true;
                    if (isSt)
                    {
                        break;
                    }
                }
            }
            for (int i = 1; i < pts.Length; i++)
            {
                // Circle crossings of each segment's infinite line come from LineIntersectArcPoint
                // with its default band of 0.1 on the squared discriminant, not with this method's
                // band.
                PointF[] pt = LineIntersectArcPoint(pts[i - 1], pts[i], cp, r);
                if (pt == null) continue;
                for (int j = 0; j < pt.Length; j++)
                {
                    // A candidate is kept only if CatchSLArc places it on the arc from st to ed,
                    // with the large-arc flag recomputed from cp, st and ed, and CatchLine places
                    // it on the segment.
                    if (MouseControls.CatchSLArc(ed, st, cp, pt[j], IsItLargeArc(cp, st, ed), r, band) && MouseControls.CatchLine(pts[i - 1], pts[i], pt[j], band)) Item.Add(pt[j]);
                }

            }
            // The polyline's self-crossings are added as well.
            PointF[] bs = PolyLineIntersectItselfPoint(pts);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }

        /// <summary>
        /// 求弧线和多段线交接点
        /// </summary>
        ///  <param name="band">误差值</param>
        public static PointF[] ArcIntersectPolyLinePoint(PointF st, PointF ed, PointF cp, float r, AttractPoint[] pts, float band = 0.0001f)
        {
            // Same steps as the PointF[] overload, on points cast to PointF; the self-crossing
            // step uses the AttractPoint overload, which drops crossings at vertices.
            List<PointF> Item = new List<PointF>();
            bool isSt = false;
            bool isEd = false;
            for (int i = 0; i < pts.Length; i++)
            {
                if (MouseControls.CatchPoint((PointF)pts[i], st, band))
                {
                    Item.Add(st);
                    isSt = true;
                    if (isEd)
                    {
                        break;
                    }
                }
                else if (MouseControls.CatchPoint((PointF)pts[i], ed, band))
                {
                    Item.Add(ed);
                    isEd = true;
                    if (isSt)
                    {
                        break;
                    }
                }
            }
            for (int i = 1; i < pts.Length; i++)
            {
                PointF[] pt = LineIntersectArcPoint((PointF)pts[i - 1], (PointF)pts[i], cp, r);
                if (pt == null) continue;
                for (int j = 0; j < pt.Length; j++)
                {
                    if (MouseControls.CatchSLArc(ed, st, cp, pt[j], IsItLargeArc(cp, st, ed), r, band) && MouseControls.CatchLine((PointF)pts[i - 1], (PointF)pts[i], pt[j], band)) Item.Add(pt[j]);
                }

            }
            PointF[] bs = PolyLineIntersectItselfPoint(pts);
            if (bs != null)
            {
                for (int i = 0; i < bs.Length; i++)
                {
                    Item.Add(bs[i]);
                }
            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求弧线和多段线交接点(为了性能问题不检测弧线自身交点，请调用ArcIntersectPolyLinePoint
        /// </summary>
        public static PointF[] ArcIntersectPolyLine(PointF st, PointF ed, PointF cp, float r, PointF[] pts)
        {
            // Unfiltered variant: every crossing of the full circle (cp, r) with each segment's
            // infinite line is returned, with no limit to the arc from st to ed or to the segment
            // and no self-crossings. Returns null when there are none.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                PointF[] pt = LineIntersectArcPoint(pts[i - 1], pts[i], cp, r);
                if (pt == null) continue;
                for (int j = 0; j < pt.Length; j++)
                {
                    Item.Add(pt[j]);
                }

            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }
        /// <summary>
        /// 求弧线和多段线交接点(为了性能问题不检测弧线自身交点，请调用ArcIntersectPolyLinePoint
        /// </summary>
        public static PointF[] ArcIntersectPolyLine(PointF st, PointF ed, PointF cp, float r, AttractPoint[] pts)
        {
            // Returns the same unfiltered results as the PointF[] overload.
            List<PointF> Item = new List<PointF>();
            for (int i = 1; i < pts.Length; i++)
            {
                PointF[] pt = LineIntersectArcPoint((PointF)pts[i - 1], (PointF)pts[i], cp, r);
                if (pt == null) continue;
                for (int j = 0; j < pt.Length; j++)
                {
                    Item.Add(pt[j]);
                }

            }
            if (Item.Count > 0) return Item.ToArray();
            return null;
        }

        /// <summary>
        /// 获取共同点
        /// </summary>
        public static PointF[] JointlyPoint(PointF st1, PointF ed1, PointF st2, PointF ed2, float band)
        {
            // Returns only endpoints of the first segment: st1 if it is within band of either end
            // of the second segment, then ed1 likewise. The array holds 0, 1 or 2 points and is
            // never null.
            List<PointF> item = new List<PointF>();
            if (MouseControls.CatchPoint(st1, st2, band) || MouseControls.CatchPoint(st1, ed2, band)) item.Add(st1);
            if (MouseControls.CatchPoint(ed1, st2, band) || MouseControls.CatchPoint(ed1, ed2, band)) item.Add(ed1);
            return item.ToArray();
        }
        /// <summary>
        /// 通过圆心和一条经过端点的线，修改半径为newR,计算圆上点pt
        /// </summary>
        public static PointF ExtensionRadiusPoint(PointF cp, PointF pt, float newR)
        {
            PointF item = new PointF();
            double k;
            // r is pt's current distance from cp.
            double r = Math.Sqrt(Math.Pow(pt.X - cp.X, 2) + Math.Pow(pt.Y - cp.Y, 2));
            // A pt lying on cp gives no direction to scale along, so cp itself is returned.
            if (r == 0) { return cp; }
            // Scaling the offset by newR/r keeps the direction from cp; for example, cp (0,0), pt
            // (3,4), newR 10 gives k 2 and (6,8).
            k = newR / r;
            item.X = (float)(k * (pt.X - cp.X) + cp.X);
            item.Y = (float)(k * (pt.Y - cp.Y) + cp.Y);
            return item;
        }

        /// <summary>
        /// 获取弧的中点
        /// </summary>
        /// <param name="cp">圆心</param>
        /// <param name="st">起点</param>
        /// <param name="ed">末点</param>
        public static PointF CenterArcPoint(this PointF cp, PointF st, PointF ed, float r, bool IsLagArc = false)
        {
            // Coincident endpoints form an empty arc and return st, unless IsLagArc marks a full
            // circle; in that case the steps below land opposite st.
            if (st == ed) if (!IsLagArc) return st;

            float se_st, se_ed;
            // The angles come from PointAngle, and the arc is taken as sweeping counterclockwise
            // on screen from st's angle forward to ed's.
            se_st = PointAngle(cp, st);
            se_ed = PointAngle(cp, ed);
            if (se_ed < 0)
            {
                se_ed += 360;
            }
            if (se_st > 360)
            {
                se_st -= 360;
            }
            // When ed's angle is not ahead of st's, the sweep wraps past 0 and 360 is added.
            // Example: st at 350 and ed at 10 give 370 and a midpoint angle of 360, which
            // AnglePoint puts on cp's right. Equal angles also wrap, giving st's angle plus 180.
            if (se_st >= se_ed)
            {
                se_ed += 360;
            }
            float se_ct = (se_ed + se_st) / 2;
            // r is used as given, so the midpoint lies at radius r even if st is at another
            // distance from cp.
            return AnglePoint(cp, r, se_ct);
        }

        /// <summary>
        /// 获取弧的一部分弧对于圆心扇形角度
        /// </summary>
        /// <param name="cp">圆心</param>
        /// <param name="st">起点</param>
        /// <param name="ed">末点</param>
        public static float ArcAngle(this PointF cp, PointF st, PointF ed, bool IsLagArc = false)
        {
            // Coincident endpoints give 0 for an empty arc or 360 for a full circle.
            if (st == ed) if (IsLagArc) return 360; else return 0;

            float se_st, se_ed;
            se_st = PointAngle(cp, st);
            se_ed = PointAngle(cp, ed);
            if (se_ed < 0)
            {
                se_ed += 360;
            }
            if (se_st > 360)
            {
                se_st -= 360;
            }
            // Unlike CenterArcPoint, this uses a strict >, so distinct points at the same angle
            // but different radii give a sweep of 0. Example: st at 350 and ed at 10 give 20;
            // swapped, they give 340.
            if (se_st > se_ed)
            {
                se_ed += 360;
            }

            // The result lies from 0 up to, but not including, 360 degrees.
            return se_ed - se_st;
        }

        /// <summary>
        /// 获取弧的最高高度
        /// </summary>
        /// <param name="cp">圆心</param>
        /// <param name="st">起点</param>
        /// <param name="ed">末点</param>
        public static float ArcHeight(PointF cp, PointF st, PointF ed)
        {
            // Radius taken from st, minus the distance from cp to the chord midpoint. Example: cp
            // (0,0), st (5,0), ed (0,5) gives 5 - 3.536 ≈ 1.464. The value is the same for both
            // arcs between st and ed.
            return GetLong(cp, st) - GetLong(cp.X, cp.Y, (st.X + ed.X) / 2, (st.Y + ed.Y) / 2);
        }
        /// <summary>
        /// 以圆心为中心判断象限
        /// </summary>
        public static string Quadrant(PointF cp, PointF pt)
        {
            // Quadrant codes as seen on screen, where smaller Y is up: "1" upper right, "2" upper
            // left, "3" lower left, "4" lower right. Points on an axis get the half codes 1.5
            // (above), 2.5 (left), 3.5 (below) and 4.5 (right), and "0" means pt equals cp.
            if (pt.X > cp.X)
            {
                if (pt.Y < cp.Y) return "1";
                else if (pt.Y > cp.Y) return "4";
                else return "4.5";
            }
            else if (pt.X < cp.X)
            {
                if (pt.Y < cp.Y) return "2";
                else if (pt.Y > cp.Y) return "3";
                else return "2.5";
            }
            else
            {
                if (pt.Y < cp.Y) return "1.5";
                else if (pt.Y > cp.Y) return "3.5";
                else return "0";
            }
        }

        /// <summary>
        /// 获取点基于镜像线的镜像点
        /// </summary>
        public static PointF MirrorPoint(PointF mirrorSt, PointF mirrorEd, PointF pt)
        {
            // xy is the foot of the perpendicular from pt onto the mirror line, which is the
            // midpoint between pt and its image.
            PointF xy = UiMath.ExtensionLinePoint(mirrorSt, mirrorEd, pt);
            // Every case evaluates to 2*xy - pt: the axis cases keep the coordinate of pt that
            // already equals xy's, and "0" (pt on the line) returns pt unchanged. Example: mirror
            // (0,0)-(2,2) and pt (2,0) give xy (1,1), case "1" and the image (0,2).
            switch (Quadrant(xy, pt))
            {
                case "1":
                    return new PointF(xy.X - pt.X + xy.X, xy.Y + xy.Y - pt.Y);
                case "1.5":
                    return new PointF(pt.X, xy.Y + xy.Y - pt.Y);
                case "2":
                    return new PointF(xy.X + xy.X - pt.X, xy.Y + xy.Y - pt.Y);
                case "2.5":
                    return new PointF(xy.X + xy.X - pt.X, pt.Y);
                case "3":
                    return new PointF(xy.X + xy.X - pt.X, xy.Y - pt.Y + xy.Y);
                case "3.5":
                    return new PointF(pt.X, xy.Y - pt.Y + xy.Y);
                case "4":
                    return new PointF(xy.X - pt.X + xy.X, xy.Y - pt.Y + xy.Y);
                case "4.5":
                    return new PointF(xy.X - pt.X + xy.X, pt.Y);
                default:
                    return pt;
            }
        }

        /// <summary>
        /// True only when pt is strictly nearer first than second; a tie returns false.
        /// </summary>
        public static bool IsCloseToFirst(PointF first, PointF second, PointF pt)
        {
            float a = GetLong(first, pt);
            float b = GetLong(second, pt);
            return a < b;
        }
        public static bool IsCCWiseFirst(PointF first, PointF second, PointF cp, PointF st)
        {

            // Compares counterclockwise sweeps on screen from st around cp. It is true when first
            // is reached before second, and equal sweeps give false.
            return (ArcAngle(cp, st, first) < ArcAngle(cp, st, second)) ? true : false;
        }

        /// <summary>
        /// 求点到某线段所在直线的长度
        /// </summary>
        public static float LengthPointLine(PointF pt, PointF st, PointF ed)
        {
            // For a vertical line the distance is the X gap; identical st and ed also land here.
            if (st.X == ed.X) return Math.Abs(pt.X - st.X);
            float k = (st.Y - ed.Y) / (st.X - ed.X);
            float b = (ed.Y * st.X - st.Y * ed.X) / (st.X - ed.X);
            // Point-to-line distance |k x - y + b| / √(k² + 1) for y = k x + b. Example: line
            // (0,0)-(4,4) and pt (0,2) give 2/√2 ≈ 1.414.
            return (float)(Math.Abs(k * pt.X - pt.Y + b) / Math.Sqrt(k * k + 1));
        }

        /// <summary>
        /// 求从st沿st到ed方向距离为length的点
        /// 支持水平和垂直的线段
        /// </summary>
        public static PointF LengthPoint(PointF st, PointF ed, float length)
        {
            // Axis-aligned segments step exactly by length along the axis toward ed. Identical st
            // and ed take this first branch with direction -1 and move toward smaller Y.
            if (st.X == ed.X) return new PointF(st.X, st.Y + length * ((ed.Y > st.Y) ? 1 : -1));
            else if (st.Y == ed.Y) return new PointF(st.X + length * ((ed.X > st.X) ? 1 : -1), st.Y);
            // length is not clamped: values beyond the segment extrapolate past ed, and negative
            // values go back behind st. Example: st (0,0), ed (3,4), length 10 gives (6,8).
            float l = GetLong(st, ed);
            if (l == 0) return st;
            return new PointF()
            {
                X = (ed.X - st.X) * length / l + st.X,
                Y = (ed.Y - st.Y) * length / l + st.Y
            };
        }

        /// <summary>
        /// 是否投影重合
        /// </summary>
        public static bool IsPositiveProjection(PointF st, PointF ed, PointF pt)
        {
            // ArcAngle is called with st as centre, so it measures the turn from ray st→ed to ray
            // st→pt. Its cosine is positive when that turn is under 90 or over 270 degrees, which
            // means pt projects onto the ed side of st. Example: st (0,0), ed (1,0), pt (1,1)
            // gives 315 degrees and true.
            return Math.Cos(ConvertToRadian(ArcAngle(st, ed, pt))) > 0;
        }
        public static PointF CenterLinePoint(PointF st, PointF ed)
        {
            return new PointF((st.X + ed.X) / 2, (st.Y + ed.Y) / 2);
        }

        /// <summary>
        /// 获取折线总长度
        /// </summary>
        public static float GetPolylineLong(PointF[] ps)
        {
            // Sum of segment lengths; fewer than two points gives 0.
            float l = 0;
            for (int i = 1; i < ps.Length; i++)
            {
                l += GetLong(ps[i - 1], ps[i]);
            }
            return l;
        }
        /// <summary>
        /// Same sum as the PointF[] overload, on points cast to PointF.
        /// </summary>
        public static float GetPolylineLong(AttractPoint[] ps)
        {
            float l = 0;
            for (int i = 1; i < ps.Length; i++)
            {
                l += GetLong((PointF)ps[i - 1], (PointF)ps[i]);
            }
            return l;
        }
        public static float GetPolylineLong(PointF[] ps, int edi)
        {
            // Measures from vertex 0 up to vertex edi; an edi of zero or less gives 0.
            if (edi <= 0) return 0;
            // edi becomes the loop bound, one past the last vertex used, capped at ps.Length so an
            // oversized edi measures the whole polyline. Example: four points and edi 2 sum
            // segments 0-1 and 1-2.
            edi = edi < ps.Length ? edi + 1 : ps.Length;
            float l = 0;
            for (int i = 1; i < edi; i++)
            {
                l += GetLong(ps[i - 1], ps[i]);
            }
            return l;
        }

        /// <summary>
        /// Same edi rules as the PointF[] overload.
        /// </summary>
        public static float GetPolylineLong(AttractPoint[] ps, int edi)
        {
            if (edi <= 0) return 0;
            edi = edi < ps.Length ? edi + 1 : ps.Length;
            float l = 0;
            for (int i = 1; i < edi; i++)
            {
                l += GetLong((PointF)ps[i - 1], (PointF)ps[i]);
            }
            return l;
        }
        public static float GetPolylineLong(int sti, PointF[] ps)
        {
            // Measures from vertex sti to the last vertex; after the increment, the first segment
            // summed runs from vertex sti to sti+1.
            sti++;
            // An sti at or beyond the last vertex leaves nothing to measure.
            if (sti >= ps.Length) return 0;
            // A negative sti is raised to the first segment, so the whole polyline is measured.
            // Example: four points and sti 1 sum segments 1-2 and 2-3.
            sti = sti > 0 ? sti : 1;
            float l = 0;
            for (int i = sti; i < ps.Length; i++)
            {
                l += GetLong(ps[i - 1], ps[i]);
            }
            return l;
        }
        /// <summary>
        /// Same sti rules as the PointF[] overload.
        /// </summary>
        public static float GetPolylineLong(int sti, AttractPoint[] ps)
        {
            sti++;
            if (sti >= ps.Length) return 0;
            sti = sti > 0 ? sti : 1;
            float l = 0;
            for (int i = sti; i < ps.Length; i++)
            {
                l += GetLong((PointF)ps[i - 1], (PointF)ps[i]);
            }
            return l;
        }
        /// <summary>
        /// 是否在头部段
        /// </summary>
        public static bool IsCloseToStp(PointF[] ps, PointF pt)
        {
            // stj becomes the start index of the first segment that MouseControls.CatchLine
            // accepts as holding pt within 0.001. If no segment does, it stays 0 and the first
            // segment is used.
            int stj = 0;
            for (int i = 1; i < ps.Length; i++)
            {
                if (MouseControls.CatchLine(ps[i - 1], ps[i], pt, 0.001f))
                {
                    stj = i - 1;
                    break;
                }
            }
            // Compares the distance along the polyline from its start to pt (vertices 0 to stj,
            // plus the gap to pt) with the distance from pt to its end (the gap to vertex stj+1,
            // plus the rest). It is true when pt is strictly nearer the start, and ps needs at
            // least two points. Example: (0,0), (10,0), (10,10) with pt (10,4) gives 14 against 6,
            // so false.
            return GetPolylineLong(ps, stj) + GetLong(ps[stj], pt) < GetPolylineLong(stj + 1, ps) + GetLong(pt, ps[stj + 1]);
        }
        /// <summary>
        /// Same rules as the PointF[] overload, on points cast to PointF.
        /// </summary>
        public static bool IsCloseToStp(AttractPoint[] ps, PointF pt)
        {
            int stj = 0;
            for (int i = 1; i < ps.Length; i++)
            {
                if (MouseControls.CatchLine((PointF)ps[i - 1], (PointF)ps[i], pt, 0.001f))
                {
                    stj = i - 1;
                    break;
                }
            }
            return GetPolylineLong(ps, stj) + GetLong((PointF)ps[stj], pt) < GetPolylineLong(stj + 1, ps) + GetLong(pt, (PointF)ps[stj + 1]);
        }
        /// <summary>
        /// 点相对于旋转中心的变化
        /// </summary>
        /// <param name="rCp">变换中心坐标</param>
        /// <param name="rEd">变换标记线第二点</param>
        /// <param name="pt">旋转点</param>
        public static PointF RotationPoint(PointF rCp, PointF rEd, PointF pt)
        {
            // hd, the direction of rEd around rCp in PointAngle's degrees, is the rotation
            // applied.
            float hd = PointAngle(rCp, rEd);
            // A direction of exactly 0, with rEd level with rCp on its right, means no rotation,
            // so pt is returned unchanged. An rEd equal to rCp gives 270 instead.
            if (0 == hd) return pt;
            // pt keeps its distance from rCp, and its angle advances by hd, turning
            // counterclockwise on screen. Example: rCp (0,0) and rEd (0,-1) give hd 90, so pt
            // (1,0) moves to about (0,-1). A pt equal to rCp stays at rCp.
            return AnglePoint(rCp, GetLong(rCp, pt), UiMath.PointAngle(rCp, pt) + hd);
        }
    }
}
