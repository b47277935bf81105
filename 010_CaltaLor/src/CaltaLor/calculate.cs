/*
 * Static helpers for sets of line segments: applying a TransformType to every segment, joining two
 * sets with an offset, finding the bounding rectangle, and finding the smallest gap between two
 * sets. getTransformLineExp relies on getArea to find the centre of a contour before it transforms
 * it. getArea and getTransformLineExp read the first element by index, so both throw on an empty
 * list.
 */
using System;
using System.Collections.Generic;

using Microsoft.FSharp.Core;
using Microsoft.FSharp.Collections;

namespace CaltaLor
{
    using CaltaLor;

    [Serializable]
    public partial class calculate
    {
        //左右上下section分别变换, 返回这些线段集合
        // args : 左右上下section的集合, 变化的方式
        public static FSharpList<List<line>> transformSec(FSharpList<List<line>> lrtb, TransformType trans)
        {
            // 逐个取出集合
            var Tuple4 = new Tuple<List<line>, List<line>, List<line>, List<line>>(lrtb[0], lrtb[1], lrtb[2], lrtb[3]);
            List<line> tl = Tuple4.Item3;
            List<line> bl = Tuple4.Item2;
            List<line> ll = Tuple4.Item1;
            List<line> rl = Tuple4.Item4;
            // 新建结果集合
            var Tuple1 = new Tuple<List<line>, List<line>, List<line>, List<line>>(new List<line>(), new List<line>(), new List<line>(), new List<line>());
            List<line> tlRes = Tuple1.Item3;
            List<line> blRes = Tuple1.Item2;
            List<line> llRes = Tuple1.Item1;
            List<line> rlRes = Tuple1.Item4;
            // 左右上下查找, 转换位置
            foreach (line x in ll)
            {
                llRes.Add(x.transform(trans));
            }
            foreach (line x in bl)
            {
                blRes.Add(x.transform(trans));
            }
            foreach (line x in tl)
            {
                tlRes.Add(x.transform(trans));
            }
            foreach (line x in rl)
            {
                rlRes.Add(x.transform(trans));
            }
            // 组成结果列表
            FSharpList<List<line>> res = FSharpList<List<line>>.Cons(llRes, FSharpList<List<line>>.Cons(blRes, FSharpList<List<line>>.Cons(tlRes, FSharpList<List<line>>.Cons(rlRes, FSharpList<List<line>>.Empty)))); ;
            return res;
        }


        // mergeLine合并取出的线段集
        // args : 线段A, 线段B, x轴移动, y轴移动
        public static List<line> mergeLines(List<line> lines, List<line> linesAdd, double dx, double dy)
        {
            // A new list is built, so neither argument list is added to; lines come first
            // unchanged, then each segment of linesAdd shifted by dx and dy.
            List<line> r = new List<line>();
            foreach (line l in lines)
            {
                r.Add(l);
            }
            foreach (line l in linesAdd)
            {
                r.Add(l.move(dx, dy));
            }
            return r;
        }


        //获得轮廓的边界(矩形)
        public static Tuple<double, double, double, double> getArea(List<line> lines)
        {
            // Both extremes start at the first segment's start point, so an empty list throws
            // here; both endpoints of every segment are then compared. Example: segments
            // (0,0)-(2,3) and (-1,5)-(1,1) give (-1, 0, 2, 5), in the order xMin, yMin, xMax,
            // yMax.
            var Tuple2 = new Tuple<double, double>(lines[0].v1.x, lines[0].v1.x);
            double xMin = Tuple2.Item1;
            double xMax = Tuple2.Item2;
            var Tuple3 = new Tuple<double, double>(lines[0].v1.y, lines[0].v1.y);
            double yMin = Tuple3.Item1;
            double yMax = Tuple3.Item2;
            foreach (line x in lines)
            {
                if (x.v1.x < xMin)
                {
                    xMin = x.v1.x;
                }
                if (x.v1.x > xMax)
                {
                    xMax = x.v1.x;
                }
                if (x.v1.y < yMin)
                {
                    yMin = x.v1.y;
                }
                if (x.v1.y > yMax)
                {
                    yMax = x.v1.y;
                }

                if (x.v2.x < xMin)
                {
                    xMin = x.v2.x;
                }
                if (x.v2.x > xMax)
                {
                    xMax = x.v2.x;
                }
                if (x.v2.y < yMin)
                {
                    yMin = x.v2.y;
                }
                if (x.v2.y > yMax)
                {
                    yMax = x.v2.y;
                }
            }
            return new Tuple<double, double, double, double>(xMin, yMin, xMax, yMax);
        }


        public static double getSectionDelta(List<line> sectionA, List<line> sectionB, double dx, double dy, FSharpFunc<Tuple<line, line>, double> getDeltaXY)
        {
            // -1 means "no value", both from getDeltaXY and in the result. Each segment of
            // sectionB is shifted by dx and dy before the pair is measured, and the smallest delta
            // other than -1 is kept. Example: deltas -1, 5, 3 give 3. If every pair gives -1, or
            // either section is empty, the result is -1.
            double n = -1;
            foreach (line x in sectionA)
            {
                foreach (line y in sectionB)
                {
                    double delta = getDeltaXY.Invoke(new Tuple<line, line>(x, y.move(dx, dy)));
                    if (n == -1 && delta != -1)
                    {
                        n = delta;
                    }
                    else if (delta < n && delta != -1)
                    {
                        n = delta;
                    }
                }
            }
            return n;
        }

        //轮廓移至原点后变换, get出轮廓(向量)组
        public static List<line> getTransformLineExp(List<line> lines, TransformType trans)
        {

            //获得轮廓的边界
            var Tuple2 = getArea(lines);
            double xMin = Tuple2.Item1;
            double yMin = Tuple2.Item2;
            double xMax = Tuple2.Item3;
            double yMax = Tuple2.Item4;
            //轮廓的宽度和高度
            var Tuple3 = new Tuple<double, double>(xMax - xMin, yMax - yMin);
            double xLen = Tuple3.Item1;
            double yLen = Tuple3.Item2;
            //轮廓中心移动至原点的位移
            var Tuple4 = new Tuple<double, double>(-(xMin + xMax) / 2, -(yMin + yMax) / 2);
            double xMove = Tuple4.Item1;
            double yMove = Tuple4.Item2;
            //计算后的轮廓的移动
            moveLines(lines, xMove, yMove);
            //General轮廓以特定的方式转换
            List<line> res = new List<line>();
            // The transform is applied to each segment of lines, so the result has one segment per
            // input segment, in the same order.
            foreach (line x in lines)
            {
                res.Add(x.transform(trans));
            }
            return res;
        }
    }
}
