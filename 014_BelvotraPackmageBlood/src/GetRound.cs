/*
 * Builds an offset tool path around a closed outline. GetClosePoints turns the input line string
 * into an ordered vertex array. Round offsets each edge, including the closing edge, by v using
 * the first side of GetRectangle, then joins neighbouring offset segments by trimming them at
 * their crossing or by bridging them through ArcExPoint points. A second pass skips the segments
 * lying between a segment and the furthest later one that meets it. Both public entry points do
 * work only when pstr is "214".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Belvotra.PackMage.Show3D;
using System.Drawing;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.Packmage.Blood
{
    public class GetRound
    {
        /// <summary>
        /// 获取所有点
        /// </summary>
        /// <returns></returns>
        public static PointF[] GetClosePoints(string input, string pstr)
        {
            // Any other pstr gives an empty array, while the later failures below give null, so
            // callers must handle both results.
            if (pstr != "214") return new PointF[0];
            PointF multiLowerLeftP = default(PointF), multiUpRightP = default(Point);//多线的左下和右上部；
            // These are static fields on ResolutionLine, so they stay set for every later caller
            // after this method returns.
            ResolutionLine.splitN = 16;
            ResolutionLine.KeepPrecision = true;
            var tempmulti = ResolutionLine.GetPolylines(input);
            tempmulti = RemoveMisPl(Plane.MergePolylineByDigit(tempmulti));
            // The vertices below are read from the string that Plane.GetSplitLine returns for a
            // split count of 16, and a blank result returns null.
            input = Plane.GetSplitLine(input, false, 16);
            if (string.IsNullOrWhiteSpace(input)) return null;
            PlaneResolution plane1 = new PlaneResolution(input);
            var ts = plane1.GetVertex();
            if (ts.Length == 0) return null;
            PointF[] pts = new PointF[ts.Length];
            // Copies each vertex in order while widening the min and max corners; the first vertex
            // seeds both corners, so no sentinel values are needed.
            for (int i = 0; i < ts.Length; i++)
            {
                if (i == 0)
                {
                    multiLowerLeftP = ts[i].ToPointf;
                    multiUpRightP = ts[i].ToPointf;
                }
                else
                {
                    if (ts[i].x < multiLowerLeftP.X) multiLowerLeftP.X = ts[i].x;
                    if (ts[i].y < multiLowerLeftP.Y) multiLowerLeftP.Y = ts[i].y;
                    if (ts[i].x > multiUpRightP.X) multiUpRightP.X = ts[i].x;
                    if (ts[i].y > multiUpRightP.Y) multiUpRightP.Y = ts[i].y;
                }
                pts[i] = ts[i].ToPointf;
                
            }
            return pts;
        }

        /// <summary>
        /// Rewrites a semicolon-separated list of kind:coords entries, keeping only the text before
        /// the first '|'. A polyline with at most four comma values becomes a line entry, e.g.
        /// "polyline:0,0,10,0" gives "line:0,0,10,0;". Other kinds and longer polylines are copied
        /// unchanged, and every kept entry ends with ';'.
        /// </summary>
        private static string RemoveMisPl(string exp)
        {
            var sb = new System.Text.StringBuilder();
            var vals = exp.Split('|')[0].Split(';');
            for (int i = 0; i < vals.Length; i++)
            {
                if (string.IsNullOrWhiteSpace(vals[i])) continue;
                // A "polyline" entry with no ':' throws on seg[1] and is dropped by the empty
                // catch; blank entries are already skipped above.
                try
                {
                    var seg = vals[i].Split(':');
                    if (!seg[0].Equals("polyline", StringComparison.CurrentCultureIgnoreCase))
                    {
                        sb.Append(vals[i]);
                        sb.Append(";");
                        continue;
                    }
                    var pp = seg[1].Split(',');
                    if (pp.Length <= 4)
                    {
                        sb.Append("line:");
                        sb.Append(seg[1]);
                        sb.Append(";");
                    }
                    else
                    {
                        sb.Append(vals[i]);
                        sb.Append(";");
                    }
                }
                catch { }
            }
            return sb.ToString();
        }
        /// <summary>
        /// 这是最早的画出一个线所在的矩形区域，有点问题
        /// 获取两个线DOT1DOT2 间距为 diff的矩形 
        /// </summary>
        /// <param name="dot1">线DOT1</param>
        /// <param name="dot2">线DOT2</param>
        /// <param name="diff">矩形间距</param>
        /// <returns></returns>
        public static PointF[][] GetRectangle(PointF dot1, PointF dot2, float diff)
        {
            // Builds a rectangle of width 2*diff centred on segment dot1-dot2. Corners 0 and 1 are
            // the segment shifted by diff along (Vy,-Vx), and corners 3 and 2 are shifted the
            // other way. The edges come back in the order 0-1, 1-2, 2-3, 3-0. Example:
            // (0,0)-(10,0) with diff 5 gives (0,-5), (10,-5), (10,5), (0,5). Equal dots make the
            // length 0, and the corners become NaN.
            PointF[] rtdot = new PointF[4];

            //求方向向量
            PointF Velocity = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            //求方向向量长度
            float lengthangle = (float)Math.Sqrt(Velocity.X * Velocity.X + Velocity.Y * Velocity.Y);
            //求线的垂线方向向量
            PointF dw1 = new PointF() { X = Velocity.Y, Y = -Velocity.X };
            PointF dw2 = new PointF() { X = -Velocity.Y, Y = Velocity.X };
            //求偏置线   
            float d1, d2, toldiff;
            //求 1-2
            d1 = dot1.X + (diff) * dw1.X / lengthangle;
            d2 = dot1.Y + (diff) * dw1.Y / lengthangle;
            rtdot[0] = new PointF(d1, d2);
            rtdot[1] = new PointF(d1 + Velocity.X, d2 + Velocity.Y);
            //求 2-3 offestdot2 沿对边方向偏置距离
            toldiff = diff;
            d1 = dot1.X + (toldiff) * dw2.X / lengthangle;
            d2 = dot1.Y + (toldiff) * dw2.Y / lengthangle;
            rtdot[2] = new PointF(d1 + Velocity.X, d2 + Velocity.Y);
            rtdot[3] = new PointF(d1, d2);
            return new PointF[][] { new PointF[] { rtdot[0], rtdot[1] },
            new PointF[]{rtdot[1],rtdot[2]},
            new PointF[]{rtdot[2],rtdot[3]},
            new PointF[]{rtdot[3],rtdot[0]}};
        }

        /// <summary>
        /// 返回一个弧形dot的修正异型刀路
        /// </summary>
        /// <param name="input">线</param>
        /// <param name="pstr">过程语言格式：字符串键值对</param>
        /// <returns></returns>
        public static List<PointF[]> Round(string input, string pstr, float v = 5.0f)
        {
            // Same pstr gate as GetClosePoints; a null vertex array also yields an empty list.
            if (pstr != "214") return new List<PointF[]>();
            var closePointArr = GetClosePoints(input, pstr);
            if (closePointArr == null) return new List<PointF[]>();
            List<PointF[]> allround = new List<PointF[]>();
            // Only edge 0 of each rectangle is kept, which is the edge offset to the (Vy,-Vx)
            // side, so allround holds one offset segment per polygon edge in vertex order.
            for (int i = 1; i < closePointArr.Length; i++)
            {
                var o = GetRectangle(closePointArr[i - 1], closePointArr[i], v);
                allround.Add(new PointF[] { o[0][0], o[0][1] });
            }
            // Adds the closing edge from the last vertex back to the first; a single vertex gives
            // no segments at all.
            if (closePointArr.Length > 1)
            {
                var o = GetRectangle(closePointArr[closePointArr.Length - 1], closePointArr[0], v);
                allround.Add(new PointF[] { o[0][0], o[0][1] });
            }
            List<PointF[]> res = new List<PointF[]>();
            bool isFind = false;
            // First join pass. For segment i, the scan stops at the first later segment j that
            // starts where i ends or crosses i. Segment i is trimmed to the crossing, j starts
            // there, and i jumps to j, so any segments between them are dropped.
            for (int i = 0; i < allround.Count; i++)
            {
                for (int j = i + 1; j < allround.Count; j++)
                {
                    if (StaticMethods.IsEquals(allround[i][1], allround[j][0]))
                    {
                        isFind = true;
                        res.Add(allround[i]);
                        // Setting i to j-1 makes the outer increment land on j.
                        i = j - 1;
                        break;
                    }
                    //相交的
                    var pp = UiMath.LineIntersectPoint(allround[i][0], allround[i][1], allround[j][0], allround[j][1]);
                    // The crossing counts only when CatchLine accepts pp on both segments with
                    // tolerance 0.01.
                    if (MouseControls.CatchLine(allround[i][0], allround[i][1], pp,0.01f) &&
                        MouseControls.CatchLine(allround[j][0], allround[j][1], pp, 0.01f))
                    {
                        isFind = true;
                        res.Add(new PointF[] { allround[i][0], pp });
                        allround[j] = new PointF[] { pp, allround[j][1] };
                        i = j - 1;
                        break;

                    }
                }
                //不相交的,这里处理有些已经处理过的了例如：2行/4列
                if (!isFind)
                {
                    if (i + 1 < allround.Count)
                    {
                        var p0 = UiMath.ArcExPoint(allround[i][0], allround[i][1], v);
                        var p1 = UiMath.ArcExPoint(allround[i + 1][1], allround[i + 1][0], v);
                        var pp = UiMath.LineIntersectPoint(allround[i][0], p0, p1, allround[i + 1][1]);
                        if (MouseControls.CatchLine(allround[i][0], p0, pp,0.01f) && MouseControls.CatchLine(p1, allround[i + 1][1], pp, 0.01f))
                        {
                            allround[i] = new PointF[] { allround[i][0], pp };
                            allround[i + 1] = new PointF[] { pp, allround[i + 1][1] };
                        }
                        else
                        {
                            allround[i] = new PointF[] { allround[i][0], p0 };
                            allround[i + 1] = new PointF[] { p1, allround[i + 1][1] };
                            allround.Insert(i + 1, new PointF[] { p0, p1 });
                        }
                    }
                    res.Add(allround[i]);
                }
                // Reset so each i starts its own search.
                isFind = false;
            }
            // Closes the loop by joining the last and first result segments the same way; a bridge
            // made here is appended at the end of res.
            if (allround.Count > 1 && res.Count > 1)
            {
                var pp0 = UiMath.LineIntersectPoint(res[res.Count - 1][0], res[res.Count - 1][1], res[0][0], res[0][1]);
                if (MouseControls.CatchLine(res[res.Count - 1][0], res[res.Count - 1][1], pp0, 0.01f) &&
                   MouseControls.CatchLine(res[0][0], res[0][1], pp0, 0.01f))
                {
                    res[res.Count - 1] = new[] { res[res.Count - 1][0], pp0 };
                    res[0] = new[] { pp0, res[0][1] };
                }
                else
                {
                    var p00 = UiMath.ArcExPoint(res[res.Count - 1][0], res[res.Count - 1][1], v);
                    var p11 = UiMath.ArcExPoint(res[0][1], res[0][0], v);
                    var pp = UiMath.LineIntersectPoint(res[res.Count - 1][0], p00, p11, res[0][1]);
                    if (MouseControls.CatchLine(res[res.Count - 1][0], p00, pp, 0.01f) && MouseControls.CatchLine(p11, res[0][1], pp, 0.01f))
                    {
                        res[res.Count - 1] = new PointF[] { res[res.Count - 1][0], pp };
                        res[0] = new PointF[] { pp, res[0][1] };
                    }
                    else
                    {
                        res[res.Count - 1] = new PointF[] { res[res.Count - 1][0], p00 };
                        res[0] = new PointF[] { p11, res[0][1] };
                        res.Add(new PointF[] { p00, p11 });
                    }
                }

            }
            List<PointF[]> outline = new List<PointF[]>();
            Action lpa = null;
            for (int i = 0; i < res.Count; i++)
            {
                // Unlike the first pass there is no break, so lpa is overwritten on each match and
                // the furthest matching j wins, cutting out every segment between i and it.
                for (int j = i + 1; j < res.Count; j++)
                {
                    // idxj copies j because the closures run after the inner loop ends, when j has
                    // moved on; i is captured as the loop variable itself, so assigning it inside
                    // the closure advances the outer loop.
                    int idxj = j;
                    if (StaticMethods.IsEquals(res[i][1], res[j][0]))
                    {
                        lpa = () =>
                        {
                            outline.Add(res[i]); i = idxj - 1;
                        };
                    }
                    else
                    {
                        //相交的
                        var lp = UiMath.LineIntersectInner(res[i][0], res[i][1], res[j][0], res[j][1]);
                        if (MouseControls.CatchLine(res[i][0], res[i][1], lp, 0.01f) && MouseControls.CatchLine(res[j][0], res[j][1], lp,0.01f))
                        {
                            lpa = () =>
                            {
                                outline.Add(new PointF[] { res[i][0], lp });
                                res[idxj] = new PointF[] { lp, res[idxj][1] };
                                i = idxj - 1;
                            };
                        }
                    }
                }
                // A segment with no later match is dropped, except the last one, which is kept as
                // it is.
                if (lpa != null) lpa(); else if (i == res.Count - 1) outline.Add(res[i]);
                lpa = null;
            }



            // Each entry is a two-point segment of the offset path.
            return outline;
        }

    }

}
