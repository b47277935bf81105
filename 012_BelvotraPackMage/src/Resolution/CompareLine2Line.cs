/*
 * Measures how far apart two line segments are along the X and Y axes, and rewrites entity
 * description strings. CompareLine2Line does all its work in the constructor. MainFun first sets
 * an axis distance to -1 when the segments' spans on the other axis do not overlap. It then
 * branches on the pair of alignment types, using GetX and GetY to measure from segment endpoints
 * to the other segment, and the two Get properties expose the results. ConvertCenter has no fields
 * and is separate: it turns an "arc:" record into an AcdbCircle or AcdbEllipse string, splits
 * polyline records into two-point "line:" records while keeping an optional '|' size list aligned,
 * and converts between degrees and radians.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// Each instance holds the result of one comparison, computed once in the constructor; nothing
    /// reruns it, so another pair needs a new instance.
    /// </summary>
    public class CompareLine2Line
    {
        /// <summary>
        /// Selects which axis distances MainFun measures: X, Y or All. A distance on an axis that
        /// is not selected is not measured and holds 0 (the field default) or a -1 set by the
        /// overlap checks or a type branch.
        /// </summary>
        private BaseType.CalculateType _calculateType;
        /// <summary>
        /// X轴方向距离  -1 表示无该类距离
        /// </summary>
        private int _dispersionX;

        /// <summary>
        /// Y 轴方向距离   -1 表示无该类距离
        /// </summary>
        private int _dispersionY;

        /// <summary>
        /// Shared helper. Point2Point takes two coordinates and its int result is stored as a
        /// distance; CompareMinValue and GetMinOfValue reduce the endpoint candidates to one value.
        /// </summary>
        private CompareAnalyze ca;
        /// <summary>
        /// Never runs MainFun, so both distances stay at their default 0.
        /// </summary>
        public CompareLine2Line()
        {
            _calculateType = BaseType.CalculateType.All;
            ca=new CompareAnalyze();
        }
        /// <summary>
        /// 计算两直线在坐标方向上的最短直线距离类(计算X,Y距离)
        /// </summary>
        /// <param name="line1">直线一</param>
        /// <param name="line2">直线二</param>
        public CompareLine2Line(ILine line1 , ILine line2)
        {
            _calculateType = BaseType.CalculateType.All;
            ca = new CompareAnalyze();
            // The whole comparison runs here, so both properties are ready as soon as construction
            // returns.
            MainFun(line1,line2);
        }
        /// <summary>
        /// 计算两直线在坐标方向上的最短直线距离类(计算X或Y距离)
        /// </summary>
        /// <param name="line1">直线一</param>
        /// <param name="line2">直线二</param>
        /// <param name="calculateType">计算X方向距离还是Y方向距离</param>
        public CompareLine2Line(ILine line1, ILine line2, BaseType.CalculateType calculateType)
        {
            _calculateType = BaseType.CalculateType.All;
            ca = new CompareAnalyze();
            // Must be set before MainFun, which reads it in every branch.
            _calculateType = calculateType;
            MainFun(line1, line2);
        }

        /// <summary>
        /// 计算点与斜线在水平方向距离
        /// </summary>
        /// <param name="x">点的X坐标</param>
        /// <param name="y">点的Y坐标</param>
        /// <param name="line">斜线</param>
        /// <returns></returns>
        public int GetX(double x,double y,ILine line)
        {
            // The point counts only when y lies strictly between the segment's two y values.
            // Example: with segment y values 2 and 8, y=5 passes, while y=2, y=8 or anything
            // outside returns -1.
            bool b=false;
            if (y>Math.Min(line.y1,line.y2) && y<Math.Max(line.y1,line.y2))
            {
                b = true;
            }
            if (b)
            {
                bool y1;
                // The out flag from EvalX is not read, so whatever it reports does not change the
                // result.
                double sx= line.EvalX(y, out y1);
                return ca.Point2Point(sx, x);
            }
            return -1;
        }
        /// <summary>
        /// 计算点与斜线在水平方向距离
        /// </summary>
        /// <param name="x">点的X坐标</param>
        /// <param name="y">点的Y坐标</param>
        /// <param name="line">斜线</param>
        /// <param name="dotType">取最大还是最小 Max Min</param>
        /// <returns></returns>
        public int GetX(int x, int y, ILine line, params BaseType.DotType[] dotType)
        {
            // Like the double overload, but dotType[0] also admits one end of the span: Max
            // accepts y equal to the segment's larger y, and Min accepts y equal to its smaller y.
            // Example: with y values 2 and 8, y=8 passes only with Max and y=2 only with Min.
            // Extra array entries are ignored, and an empty array gives the strict test.
            bool b = false;
            if (y > Math.Min(line.y1, line.y2) && y < Math.Max(line.y1, line.y2))
            {
                b = true;
            }
            else
            {
                if (dotType.Length >= 1)
                {
                    if (dotType[0] == BaseType.DotType.Max && y == Math.Max(line.y1, line.y2))
                    {
                        b = true;
                    }
                    else if (dotType[0] == BaseType.DotType.Min && y == Math.Min(line.y1, line.y2))
                    {
                        b = true;
                    }
                }
            }
            if (b)
            {
                bool y1;
                double sx = line.EvalX(y, out y1);
                return ca.Point2Point(sx, x);
            }
            return -1;
        }

        /// <summary>
        /// Vertical counterpart of GetX. x must lie strictly inside the segment's x span. The value
        /// EvalY returns for x is then compared with y through Point2Point; otherwise the result is
        /// -1.
        /// </summary>
        public int GetY(double x, double y, ILine line)
        {
            bool b = false;
            if (x > Math.Min(line.x1, line.x2) && x < Math.Max(line.x1, line.x2))
            {
                b = true;
            }
            if (b)
            {
                bool y1;
                double sy = line.EvalY(x, out y1);
                return ca.Point2Point(sy, y);
            }
            return -1;
        }
        /// <summary>
        /// Like the params GetX, with x tested against the segment's x span. dotType[0] admits x
        /// equal to the larger end (Max) or the smaller end (Min).
        /// </summary>
        public int GetY(int x, int y, ILine line, params BaseType.DotType[] dotType)
        {
            bool b = false;
            if (x > Math.Min(line.x1, line.x2) && x < Math.Max(line.x1, line.x2))
            {
                b = true;
            }
            else
            {
                if (dotType.Length >= 1)
                {
                    if (dotType[0] == BaseType.DotType.Max && x == Math.Max(line.x1, line.x2))
                    {
                        b = true;
                    }
                    else if (dotType[0] == BaseType.DotType.Min && x == Math.Min(line.x1, line.x2))
                    {
                        b = true;
                    }
                }
            }
            if (b)
            {
                bool y1;
                double sy = line.EvalY(x, out y1);
                return ca.Point2Point(sy, y);
            }
            return -1;
        }
        /// <summary>
        /// First it tests whether the X spans overlap: an endpoint strictly inside the other span,
        /// or one span containing the other. If they do not, no Y distance exists and _dispersionY
        /// becomes -1. The Y spans are tested the same way for _dispersionX. The type branches run
        /// only when at least one axis survives; otherwise both stay -1.
        /// </summary>
        private void MainFun(ILine line1, ILine line2)
        {

            //判断是否存在交叉
            bool x1IsBetw = line1.x1 > Math.Min(line2.x1, line2.x2) && line1.x1 < Math.Max(line2.x1, line2.x2);
            bool x2IsBetw = line1.x2 > Math.Min(line2.x1, line2.x2) && line1.x2 < Math.Max(line2.x1, line2.x2);
            bool x3IsBetw = line2.x1 > Math.Min(line1.x1, line1.x2) && line2.x1 < Math.Max(line1.x1, line1.x2);
            bool x4IsBetw = line2.x2 > Math.Min(line1.x1, line1.x2) && line2.x2 < Math.Max(line1.x1, line1.x2);
            // x5 and x6 catch containment, including equal spans and zero-width spans such as a
            // vertical segment, which the strict endpoint tests miss. Example: spans [0,10] and
            // [10,20] meet only at 10, so every test fails and _dispersionY is -1.
            bool x5IsBetw = Math.Min(line1.x1, line1.x2) >= Math.Min(line2.x1, line2.x2) &&
                            Math.Max(line1.x1, line1.x2) <= Math.Max(line2.x1, line2.x2);
            bool x6IsBetw = Math.Min(line2.x1, line2.x2) >= Math.Min(line1.x1, line1.x2) &&
                            Math.Max(line2.x1, line2.x2) <= Math.Max(line1.x1, line1.x2);
            // When the spans overlap, _dispersionY keeps its current value, which is 0 on a fresh
            // instance.
            if (x1IsBetw || x2IsBetw || x3IsBetw || x4IsBetw || x5IsBetw || x6IsBetw)
            {
            }
            else
            {
                _dispersionY = -1;
            }
            // The same six tests on the Y spans decide whether an X distance can exist.
            bool y1IsBetw = line1.y1 > Math.Min(line2.y1, line2.y2) && line1.y1 < Math.Max(line2.y1, line2.y2);
            bool y2IsBetw = line1.y2 > Math.Min(line2.y1, line2.y2) && line1.y2 < Math.Max(line2.y1, line2.y2);
            bool y3IsBetw = line2.y1 > Math.Min(line1.y1, line1.y2) && line2.y1 < Math.Max(line1.y1, line1.y2);
            bool y4IsBetw = line2.y2 > Math.Min(line1.y1, line1.y2) && line2.y2 < Math.Max(line1.y1, line1.y2);
            bool y5IsBetw = Math.Min(line1.y1, line1.y2) >= Math.Min(line2.y1, line2.y2) &&
                            Math.Max(line1.y1, line1.y2) <= Math.Max(line2.y1, line2.y2);
            bool y6IsBetw = Math.Min(line2.y1, line2.y2) >= Math.Min(line1.y1, line1.y2) &&
                            Math.Max(line2.y1, line2.y2) <= Math.Max(line1.y1, line1.y2);
            if (y1IsBetw || y2IsBetw || y3IsBetw || y4IsBetw || y5IsBetw || y6IsBetw)
            {
            }
            else
            {
                _dispersionX = -1;
            }
            //排除完全不存在一样的情况
            if (_dispersionX != -1 || _dispersionY != -1)
            {

                // Each of these holds the max or min over both ends of a segment, whatever the
                // name says.
                int line1x1Max = Math.Max(line1.x1, line1.x2);
                int line1x1Min = Math.Min(line1.x1, line1.x2);
                int line2x1Max = Math.Max(line2.x1, line2.x2);
                int line2x1Min = Math.Min(line2.x1, line2.x2);
                int line1y1Max = Math.Max(line1.y1, line1.y2);
                int line1y1Min = Math.Min(line1.y1, line1.y2);
                int line2y1Max = Math.Max(line2.y1, line2.y2);
                int line2y1Min = Math.Min(line2.y1, line2.y2);

                // Branches on line1's alignment. An oblique line1 paired with a non-oblique line2
                // is handled at the end by swapping the pair.
                if (line1.GetAlignType == BaseType.AlignType.Horizontal)
                {
                    if (line2.GetAlignType == BaseType.AlignType.Horizontal)
                    {
                        // Two horizontal segments: the Y distance is taken between their y1 values
                        // and kept only if the X spans overlapped. This pair never reports an X
                        // distance.
                        if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                        {
                            if (_dispersionY != -1)
                            {
                                _dispersionY = ca.Point2Point(line2.y1, line1.y1);
                            }
                        }
                        _dispersionX = -1;
                    }
                    else if (line2.GetAlignType == BaseType.AlignType.Vertical)
                    {
                        // The Y gap is from line1's y1 to the nearer end of line2, measured only
                        // when line2's x1 lies strictly inside line1's x span. Example: line1
                        // (0,5)-(10,5) and line2 (4,8)-(4,20) give |8-5|=3 and |20-5|=15, so 3.
                        // This overwrites whatever the overlap step left.
                        if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                        {
                            if (line2.x1 > line1x1Min && line2.x1 < line1x1Max)
                            {
                                _dispersionY = Math.Min(Math.Abs(line2.y1 - line1.y1), Math.Abs(line2.y2 - line1.y1));
                            }
                            else
                            {
                                _dispersionY = -1;
                            }
                        }

                        if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                        {
                            // The X gap is from line2's x1 to the nearer end of line1, measured
                            // when line1's y1 is strictly inside line2's y span. Example: line1
                            // (0,5)-(10,5) and line2 (14,0)-(14,9) give min(14, 4) = 4.
                            if (line1.y1 > line2y1Min && line1.y1 < line2y1Max)
                            {
                                _dispersionX = Math.Min(Math.Abs(line1.x1 - line2.x1), Math.Abs(line1.x2 - line2.x1));
                            }
                            else
                            {
                                _dispersionX = -1;
                            }
                        }
                    }
                    else if (line2.GetAlignType == BaseType.AlignType.Oblique)
                    {
                        // Horizontal against oblique, Y direction: there are four candidates, one
                        // per endpoint of either segment, each measured vertically to the other
                        // segment. An endpoint at an x extreme that both segments share is
                        // measured directly against the other line's first y. Otherwise GetY gets
                        // Min for a leftmost end and Max for a rightmost end, so an endpoint level
                        // with the other segment's matching end still counts.
                        if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                        {
                            // -1 marks a candidate that has no vertical projection onto the other
                            // segment.
                            int num1 = -1;
                            int num2 = -1;
                            int num3 = -1;
                            int num4 = -1;
                            // Example: line1 (0,5)-(10,5) and line2 (0,0)-(8,8) share minimum x 0,
                            // so num1 = Point2Point(5, 0).
                            if ((line1.x1 == line1x1Min && line1x1Min == line2x1Min) || (line1.x1 == line1x1Max && line1x1Max == line2x1Max))
                            {
                                num1 = ca.Point2Point(line1.y1, line2.y1);
                            }
                            else
                            {
                                if (line1.x1 == line1x1Min)
                                {
                                    num1 = GetY(line1.x1, line1.y1, line2, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num1 = GetY(line1.x1, line1.y1, line2, BaseType.DotType.Max);
                                }
                            }
                            if ((line1.x2 == line1x1Min && line1x1Min == line2x1Min) || (line1.x2 == line1x1Max && line1x1Max == line2x1Max))
                            {
                                num2 = ca.Point2Point(line1.y2, line2.y1);
                            }
                            else
                            {
                                if (line1.x2 == line1x1Min)
                                {
                                    num2 = GetY(line1.x2, line1.y2, line2, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num2 = GetY(line1.x2, line1.y2, line2, BaseType.DotType.Max);
                                }
                            }
                            // The same test from line2's side measures its endpoints against
                            // line1. line1.y1 serves as line1's height in both direct cases.
                            if ((line2.x1 == line2x1Min && line2x1Min == line1x1Min) || (line2.x1 == line2x1Max && line2x1Max == line1x1Max))
                            {
                                num3 = ca.Point2Point(line2.y1, line1.y1);
                            }
                            else
                            {
                                if (line2.x1 == line2x1Min)
                                {
                                    num3 = GetY(line2.x1, line2.y1, line1, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num3 = GetY(line2.x1, line2.y1, line1, BaseType.DotType.Max);
                                }
                            }
                            if ((line2.x2 == line2x1Min && line2x1Min == line1x1Min) || (line2.x2 == line2x1Max && line2x1Max == line1x1Max))
                            {
                                num4 = ca.Point2Point(line2.y2, line1.y1);
                            }
                            else
                            {
                                if (line2.x2 == line2x1Min)
                                {
                                    num4 = GetY(line2.x2, line2.y2, line1, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num4 = GetY(line2.x2, line2.y2, line1, BaseType.DotType.Max);
                                }
                            }
                            // Folds num2 to num4 into num1, which becomes the Y distance.
                            ca.CompareMinValue(ref num1, num2);
                            ca.CompareMinValue(ref num1, num3);
                            ca.CompareMinValue(ref num1, num4);
                            _dispersionY = num1;

                        }
                        if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                        {
                            // X direction: when line1's height equals either y of line2, no X
                            // distance is reported.
                            if (line1.y1 == line2.y1 || line1.y1 == line2.y2)
                            {
                                _dispersionX = -1;
                            }
                            // Runs only while the earlier Y-overlap test left _dispersionX at 0.
                            // The x that EvalX returns on line2 at line1.y1 is compared with both
                            // ends of line1, and the smaller Point2Point result is kept.
                            if (_dispersionX != -1)
                            {
                                bool y;
                                double sx = line2.EvalX(line1.y1, out y);
                                int num1 = ca.Point2Point(sx, line1.x1);
                                int num2 = ca.Point2Point(sx, line1.x2);
                                if (num1 < num2)
                                {
                                    _dispersionX = num1;
                                }
                                else
                                {
                                    _dispersionX = num2;
                                }
                            }
                        }
                    }
                }
                else if (line1.GetAlignType == BaseType.AlignType.Vertical)
                {
                    // Mirrors the horizontal-vertical case with the roles swapped. The X gap runs
                    // from line1's x1 to the nearer end of line2 when line2's y1 is strictly
                    // inside line1's y span. The Y gap runs from line2's y1 to the nearer end of
                    // line1 when line1's x1 is strictly inside line2's x span.
                    if (line2.GetAlignType == BaseType.AlignType.Horizontal)
                    {
                        if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                        {
                            if (line2.y1 > line1y1Min && line2.y1 < line1y1Max)
                            {
                                _dispersionX = Math.Min(Math.Abs(line2.x1 - line1.x1), Math.Abs(line2.x2 - line1.x1));
                            }
                            else
                            {
                                _dispersionX = -1;
                            }
                        }

                        if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                        {
                            if (line1.x1 > line2x1Min && line1.x1 < line2x1Max)
                            {
                                _dispersionY = Math.Min(Math.Abs(line1.y1 - line2.y1), Math.Abs(line1.y2 - line2.y1));
                            }
                            else
                            {
                                _dispersionY = -1;
                            }
                        }
                    }
                    else if (line2.GetAlignType == BaseType.AlignType.Vertical)
                    {
                        // Two vertical segments never get a Y distance. The X distance is the gap
                        // between their x1 values when their Y spans overlapped; example: x=3 and
                        // x=10 give 7.
                        _dispersionY = -1;
                        if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                        {
                            if (_dispersionX != -1)
                            {
                                _dispersionX = Math.Abs(line1.x1 - line2.x1);
                            }
                        }
                    }
                    else if (line2.GetAlignType == BaseType.AlignType.Oblique)
                    {
                        // The horizontal-oblique case turned on its side: four endpoint candidates
                        // are measured horizontally with GetX. Endpoints at a shared y extreme are
                        // measured straight against the other line's first x. The minimum becomes
                        // the X distance.
                        if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                        {
                            int num1 = -1;
                            int num2 = -1;
                            int num3 = -1;
                            int num4 = -1;
                            if ((line1.y1 == line1y1Min && line1y1Min == line2y1Min) || (line1.y1 == line1y1Max && line1y1Max == line2y1Max))
                            {
                                num1 = ca.Point2Point(line1.x1, line2.x1);
                            }
                            else
                            {
                                if (line1.y1 == line1y1Min)
                                {
                                    num1 = GetX(line1.x1, line1.y1, line2, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num1 = GetX(line1.x1, line1.y1, line2, BaseType.DotType.Max);
                                }
                            }
                            if ((line1.y2 == line1y1Min && line1y1Min == line2y1Min) || (line1.y2 == line1y1Max && line1y1Max == line2y1Max))
                            {
                                num2 = ca.Point2Point(line1.x2, line2.x1);
                            }
                            else
                            {
                                if (line1.y2 == line1y1Min)
                                {
                                    num2 = GetX(line1.x2, line1.y2, line2, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num2 = GetX(line1.x2, line1.y2, line2, BaseType.DotType.Max);
                                }
                            }
                            if ((line2.y1 == line2y1Min && line2y1Min == line1y1Min) || (line2.y1 == line2y1Max && line2y1Max == line1y1Max))
                            {
                                num3 = ca.Point2Point(line2.x1, line1.x1);
                            }
                            else
                            {
                                if (line2.y1 == line2y1Min)
                                {
                                    num3 = GetX(line2.x1, line2.y1, line1, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num3 = GetX(line2.x1, line2.y1, line1, BaseType.DotType.Max);
                                }
                            }
                            if ((line2.y2 == line2y1Min && line2y1Min == line1y1Min) || (line2.y2 == line2y1Max && line2y1Max == line1y1Max))
                            {
                                num4 = ca.Point2Point(line2.x2, line1.x1);
                            }
                            else
                            {
                                if (line2.y2 == line2y1Min)
                                {
                                    num4 = GetX(line2.x2, line2.y2, line1, BaseType.DotType.Min);
                                }
                                else
                                {
                                    num4 = GetX(line2.x2, line2.y2, line1, BaseType.DotType.Max);
                                }
                            }
                            ca.CompareMinValue(ref num1, num2);
                            ca.CompareMinValue(ref num1, num3);
                            ca.CompareMinValue(ref num1, num4);
                            _dispersionX = num1;

                        }
                        if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                        {
                            // Y direction: there is no value when line1's x1 equals either x of
                            // line2. Otherwise the y that EvalY returns on line2 at line1.x1 is
                            // compared with both ends of line1, and the smaller result is kept.
                            if (line1.x1 == line2.x1 || line1.x1 == line2.x2)
                            {
                                _dispersionY = -1;
                            }
                            if (_dispersionY != -1)
                            {
                                bool y;
                                double sy = line2.EvalY(line1.x1, out y);
                                int num1 = ca.Point2Point(sy, line1.y1);
                                int num2 = ca.Point2Point(sy, line1.y2);
                                if (num1 < num2)
                                {
                                    _dispersionY = num1;
                                }
                                else
                                {
                                    _dispersionY = num2;
                                }
                            }
                        }

                    }
                }
                else if (line1.GetAlignType == BaseType.AlignType.Oblique)
                {
                    // Two oblique segments. When the slopes k differ, each axis takes the minimum
                    // of the four endpoint-to-other-segment distances.
                    if (line2.GetAlignType == BaseType.AlignType.Oblique)
                    {
                        bool hasException = false;
                        if (line1.k != line2.k)
                        {
                            if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                            {
                                if (_dispersionX != -1)
                                {
                                    // The upper end of a segment (larger y) gets Max and the lower
                                    // end gets Min, so an endpoint level with the other segment's
                                    // end on the same side still counts. If y1 equals y2, both
                                    // calls pass Min.
                                    int num1 = GetX(line1.x1, line1.y1, line2, line1.y1 > line1.y2 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num2 = GetX(line1.x2, line1.y2, line2, line1.y2 > line1.y1 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num3 = GetX(line2.x1, line2.y1, line1, line2.y1 > line2.y2 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num4 = GetX(line2.x2, line2.y2, line1, line2.y2 > line2.y1 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int[] arr = { num1, num2, num3, num4 };
                                    // hasException comes back from GetMinOfValue. When it is true,
                                    // the axis keeps its previous value, which is 0 from the
                                    // overlap step.
                                    int num = ca.GetMinOfValue(arr, out hasException);
                                    if (!hasException)
                                        _dispersionX = num;
                                }
                            }
                            if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                            {
                                if (_dispersionY != -1)
                                {
                                    // Same scheme on the X spans: the end with the larger x gets
                                    // Max and the other end gets Min.
                                    int num1 = GetY(line1.x1, line1.y1, line2, line1.x1 > line1.x2 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num2 = GetY(line1.x2, line1.y2, line2, line1.x2 > line1.x1 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num3 = GetY(line2.x1, line2.y1, line1, line2.x1 > line2.x2 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int num4 = GetY(line2.x2, line2.y2, line1, line2.x2 > line2.x1 ? BaseType.DotType.Max : BaseType.DotType.Min);
                                    int[] arr = { num1, num2, num3, num4 };
                                    int num = ca.GetMinOfValue(arr, out hasException);
                                    if (!hasException)
                                        _dispersionY = num;
                                }
                            }
                        }
                        else
                        {
                            // Equal slopes are measured at line1's first endpoint only. X is the
                            // distance from line1.x1 to line2's EvalX at line1.y1, after
                            // Convert.ToInt32 rounds it to the nearest integer (ties to even). Y
                            // works the same way with EvalY at line1.x1.
                            if (_calculateType == BaseType.CalculateType.X || _calculateType == BaseType.CalculateType.All)
                            {
                                if (_dispersionX != -1)
                                {
                                    int xxx = Convert.ToInt32(line2.EvalX(line1.y1, out hasException));
                                    _dispersionX = ca.Point2Point(xxx, line1.x1);
                                }
                            }
                            if (_calculateType == BaseType.CalculateType.Y || _calculateType == BaseType.CalculateType.All)
                            {
                                if (_dispersionY != -1)
                                {
                                    int yyy = Convert.ToInt32(line2.EvalY(line1.x1, out hasException));
                                    _dispersionY = ca.Point2Point(yyy, line1.y1);
                                }
                            }
                        }
                    }
                    else
                    {
                        // An oblique line1 with a non-oblique line2 builds a nested comparison
                        // with the lines swapped, so the horizontal-first or vertical-first
                        // branches above do the work. Its line1 is not oblique, so it does not
                        // swap again. Both of its results replace this instance's, including any
                        // -1 it sets.
                        CompareLine2Line ccc = new CompareLine2Line(line2, line1, _calculateType);
                        _dispersionX = ccc.GetDispersionX;
                        _dispersionY = ccc.GetDispersionY;
                    }
                }
            }
        }
        /// <summary>
        /// X轴方向距离
        /// </summary>
        public int GetDispersionX
        {
            get
            {
                return _dispersionX;
            }
        }
        /// <summary>
        /// Y轴方向距离
        /// </summary>
        public int GetDispersionY
        {
            get
            {
                return _dispersionY;
            }
        }

    }
    /// <summary>
    /// Has no fields. Each instance angle method has a static twin ending in 2 with the same
    /// formula.
    /// </summary>
    public class ConvertCenter
    {
        /// <summary>
        /// 把Arc 转换为AcdbEllipse数据
        /// </summary>
        /// <param name="strSingleExpress">string 需要转换的表达式</param>
        /// <returns>string</returns>
        public string Arc2AcdbEllipse(string strSingleExpress)
        {
            // Input is "arc:" in any case, followed by comma fields read as corner x, corner y,
            // width, height, start angle and end angle. The record comes back unchanged when the
            // prefix or any of the six fields is missing, and extra fields are ignored. A
            // non-numeric field makes Convert.ToSingle throw, and parsing follows the current
            // culture.
            string temStr = strSingleExpress;
            if (!strSingleExpress.ToLower().StartsWith("arc:"))
            {

                return temStr;
            }
            string[] tempArray = strSingleExpress.Remove(0, 4).Split(',');

            if (tempArray.Length < 6)
            {
                return temStr;
            }
            PointF pCenter = new PointF(Convert.ToSingle(tempArray[0]), Convert.ToSingle(tempArray[1]));
            PointF pRadius;
            pRadius = new PointF();
            // The half extents become the radii, and the centre is the corner plus half the width
            // and height. Example: arc:0,0,10,4,0,90 gives fX=5, fY=2 and centre (5,2).
            float fX = Convert.ToSingle(tempArray[2]) / 2;
            float fY = Convert.ToSingle(tempArray[3]) / 2;
            float fRotation = 0.0F;
            pCenter.X += fX;
            pCenter.Y += fY;
            float fStartAngle = Convert.ToSingle(tempArray[4]);
            float fEndAngle = Convert.ToSingle(tempArray[5]);



            // Zero width or height yields an empty string, not the input.
            if ((fX == 0) || (fY == 0))
            {
                return "";
            }

            // Equal half axes make a circle: radius fX, with angles remapped by TempAngleConvert
            // but left in degrees. The end angle is written before the start angle.
            if (fX == fY)
            {
                fEndAngle = TempAngleConvert(fEndAngle);
                fStartAngle = TempAngleConvert(fStartAngle);
                return "AcdbCircle:" + pCenter.X.ToString() + "," + pCenter.Y.ToString() + "," + fX.ToString() + "," + fEndAngle.ToString() + "," + fStartAngle.ToString();
            }
            // Wider than tall: the major-axis vector is (fX,0) and fRotation holds the minor/major
            // ratio. Continuing the example: vector (5,0), fRotation 0.4, end 90 becomes 0 and
            // start 0 becomes 90.
            if (fX > fY)
            {
                pRadius.Y = 0;
                pRadius.X = fX;
                fRotation = fY / fX;
                fEndAngle = TempAngleConvert(fEndAngle);
                fStartAngle = TempAngleConvert(fStartAngle);

            }
            else
            {
                // Taller than wide: the major-axis vector is (0,fY) and the ratio is fX/fY. The
                // angles are negated and wrapped by one 360 step instead of going through
                // TempAngleConvert; example: 30 becomes -30, then 330.
                pRadius.X = 0;
                pRadius.Y = fY;
                fRotation = fX / fY;
                //45 90 不能算是正确的弥补转换错误
                fEndAngle = -fEndAngle;
                fStartAngle = -fStartAngle;
                if (fEndAngle > 360)
                {
                    fEndAngle = fEndAngle - 360;
                }
                if (fStartAngle > 360)
                {
                    fStartAngle = fStartAngle - 360;
                }
                if (fEndAngle < 0)
                {
                    fEndAngle = fEndAngle + 360;
                }
                if (fStartAngle < 0)
                {
                    fStartAngle = fStartAngle + 360;
                }

            }
            // Both ellipse branches end in radians. The output lists centre, major-axis vector,
            // ratio, end angle, start angle and a trailing 1.0. The example yields centre 5,2,
            // vector 5,0, ratio 0.4, end 0 and start about 1.5708.
            fEndAngle = ConvertToRadian(fEndAngle);
            fStartAngle = ConvertToRadian(fStartAngle);
            return "AcdbEllipse:" + pCenter.X.ToString() + "," + pCenter.Y.ToString() + "," + pRadius.X.ToString() + "," + pRadius.Y.ToString() + "," + fRotation.ToString() + "," + fEndAngle.ToString() + "," + fStartAngle.ToString() + ",1.0";

        }
        /// <summary>把弧度转换为角度
        /// 
        /// </summary>
        /// <param name="radian">弧度</param>
        /// <returns>返回角度</returns>
        public float ConvertToAngle(float radian)
        {
            // Multiplies by 180/π with π rounded to float, so results carry float precision; π
            // radians gives about 180.
            return (float)(radian * 180 / Convert.ToSingle(Math.PI));
        }
        /// <summary>
        /// 把弧度转换为角度
        /// </summary>
        /// <param name="radian">欲转换的弧度</param>
        /// <returns>返回角度</returns>
        public static float ConvertToAngle2(float radian)
        {
            // Same formula as ConvertToAngle, callable without an instance.
            return (float)(radian * 180 / Convert.ToSingle(Math.PI));
        }

        /// <summary>
        ///转换为弧度
        /// </summary>
        /// <param name="angle">角度</param>
        /// <returns>返回弧度</returns>
        public float ConvertToRadian(float angle)
        {
            // Multiplies degrees by π/180 with π rounded to float; 90 gives about 1.5708.
            return (float)(Convert.ToSingle(Math.PI) * angle / 180);
        }
        /// <summary>
        ///转换为弧度
        /// </summary>
        /// <param name="angle">角度</param>
        /// <returns>返回弧度</returns>
        public static float ConvertToRadian2(float angle)
        {
            // Same formula as ConvertToRadian, callable without an instance.
            return (float)(Convert.ToSingle(Math.PI) * angle / 180);
        }
        public String Polyline2Line(String sInput)
        {
            // Handles two formats. Without '|', the output holds only line records: each polyline
            // becomes consecutive two-point segments, existing line records are copied after them,
            // and any other record is dropped. With '|', the part before it is a ';' list of
            // records and the part after it is a ';' list of sizes matched by position, and the
            // output keeps both lists aligned.
            string returnStr = "";
            if (sInput.IndexOf("|") == -1)//没有尺寸线
            {
                // The lookbehind captures the vertex text after each case-insensitive "polyline:"
                // up to the next ';' or the end.
                String pattern1 = @"(?<=\bpolyline\:)[^\;]*";
                System.Text.RegularExpressions.MatchCollection v_MatchCles = System.Text.RegularExpressions.Regex.Matches(sInput, pattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (v_MatchCles == null)
                    return sInput;

                for (int len = 0; len < v_MatchCles.Count; len++)
                {
                    String[] aryValue = v_MatchCles[len].Value.Split(',');

                    // Only an even count of at least four values, meaning two or more points, is
                    // split. An odd count or a single point yields nothing for that polyline.
                    if (aryValue.Length >= 4 && aryValue.Length % 2 == 0)
                    {
                        String tempStrX = "";
                        String tempStrY = "";

                        // Walks the values as x,y pairs and keeps the previous point as text. A
                        // point equal as text to the previous one is skipped, so no zero-length
                        // segments appear. Example: polyline:0,0,10,0,10,0,10,5 yields
                        // line:0,0,10,0;line:10,0,10,5;. Since the match is textual, "10" and
                        // "10.0" count as different.
                        for (int i = 1; i < aryValue.Length; i += 2)
                        {
                            // An empty stored x or y counts as no previous point, so the current
                            // pair starts the chain.
                            if (tempStrX == "" || tempStrY == "")
                            {
                                tempStrX = aryValue[i - 1];
                                tempStrY = aryValue[i];
                            }
                            else if (tempStrX + "," + tempStrY != aryValue[i - 1] + "," + aryValue[i])
                            {
                                returnStr += "line:" + tempStrX + "," + tempStrY + "," + aryValue[i - 1] + "," + aryValue[i] + ";";
                                tempStrX = aryValue[i - 1];
                                tempStrY = aryValue[i];
                            }
                        }
                    }
                }

                // \b keeps this from matching the "line:" inside "polyline:". It copies a line
                // record's first four comma-separated fields made of digits, '.', '-' or 'e',
                // possibly empty, keeping the input's case. These copies come after all polyline
                // segments in the output.
                pattern1 = @"\bline\:[\-\d\.e]*,[\-\d\.e]*,[\-\d\.e]*,[\-\d\.e]*";
                v_MatchCles = System.Text.RegularExpressions.Regex.Matches(sInput, pattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                if (v_MatchCles != null)
                {

                    for (int len = 0; len < v_MatchCles.Count; len++)
                    {
                        returnStr += v_MatchCles[len].Value + ";";
                    }
                }

                return returnStr;
            }
            // Line breaks are stripped before splitting, and parts after a second '|' are ignored.
            sInput = sInput.Replace("\r", "").Replace("\n", "");
            String[] ary = sInput.Split('|');
            String[] aryLine = ary[0].Split(';');
            String[] arySize = ary[1].Split(';');
            string returnStr2 = "";
            // Index j ties each record to the size at the same position. Empty records, such as
            // the one after a trailing ';', are skipped, and a record with no matching size writes
            // none.
            for (int j = 0; j < aryLine.Length; j++)
            {
                if (aryLine[j] != "")
                {
                    String pattern1 = @"(?<=\bpolyline\:)[^\;]*";
                    // Only the first polyline in a record is split.
                    System.Text.RegularExpressions.Match v_MatchCle = System.Text.RegularExpressions.Regex.Match(aryLine[j], pattern1, System.Text.RegularExpressions.RegexOptions.IgnoreCase);
                    if (v_MatchCle.Success)
                    {
                        String[] aryValue = v_MatchCle.Value.Split(',');

                        if (aryValue.Length >= 4 && aryValue.Length % 2 == 0)
                        {
                            String tempStrX = "";
                            String tempStrY = "";
                            for (int i = 1; i < aryValue.Length; i += 2)
                            {
                                if (tempStrX == "" || tempStrY == "")
                                {
                                    tempStrX = aryValue[i - 1];
                                    tempStrY = aryValue[i];
                                }
                                else if (tempStrX + "," + tempStrY != aryValue[i - 1] + "," + aryValue[i])
                                {
                                    String strTmp = "line:" + tempStrX + "," + tempStrY + "," + aryValue[i - 1] + "," + aryValue[i] + ";";
                                    // A segment whose text already appears in the output is
                                    // skipped together with its size. Each new segment repeats its
                                    // polyline's size, so a polyline with three segments writes
                                    // that size three times.
                                    if (returnStr.IndexOf(strTmp) == -1)
                                    {
                                        returnStr += strTmp;

                                        if (arySize.Length > j)
                                        {
                                            returnStr2 += arySize[j] + ";";
                                        }
                                    }
                                    tempStrX = aryValue[i - 1];
                                    tempStrY = aryValue[i];
                                }
                            }
                        }
                    }
                    else if ((";" + returnStr).IndexOf(";" + aryLine[j] + ";") == -1)
                    {
                        // Any record that is not a polyline, of any type, is copied once. Wrapping
                        // both sides in ';' makes the search match whole records only, so a
                        // repeated record and its size are dropped.
                        returnStr += aryLine[j] + ";";

                        if (arySize.Length > j)
                        {
                            returnStr2 += arySize[j] + ";";
                        }
                    }
                }
            }
            // The '|' and the size list are appended only when at least one size was written;
            // otherwise the records come back without '|'.
            if (returnStr2 != "")
            {
                returnStr = returnStr + "|" + returnStr2;
            }

            return returnStr;
        }
        /// <summary>
        /// 修正AcdbEllipse显示角度
        /// </summary>
        /// <param name="angle">角度</param>
        /// <returns>修正后的角度</returns>
        public float TempAngleConvert(float angle)
        {
            // Mirrors the angle about 90° and wraps it by at most one 360 step toward [0,360).
            // Examples: 0 gives 90, 90 gives 0, and 120 gives -30, then 330.
            float temAngle = 90 - angle;
            if (temAngle < 0)
            {
                temAngle = temAngle + 360;
            }
            if (temAngle >= 360)
            {
                temAngle = temAngle - 360;
            }
            return temAngle;
        }
    }
}
