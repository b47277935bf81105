/*
 * Extension helpers that format floats and doubles with the invariant culture and turn a text list
 * of line segments into rounded, oriented and sorted segments. ExMergeLines then groups those
 * segments by the straight line they lie on, relying on the order ExLineList produces.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Belvotra.PackMage.Resolution
{
    public static class ExThis
    {
        /// <summary>
        /// Invariant-culture formatting always writes '.' as the decimal separator.
        /// </summary>
        public static string ExToString(this float f)
        {
            return f.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }
        public static string ExToString(this double d)
        {
            return d.ToString(CultureInfo.InvariantCulture.NumberFormat);
        }
        /// <summary>
        /// Entries are separated by ';', CR or LF. Each must split into exactly five tokens on ':',
        /// ',' or space; the first token is ignored and the rest are read as x1, y1, x2, y2, and
        /// other entries are skipped. Example: L:3,0,1,0 yields the segment (1,0)-(3,0).
        /// </summary>
        public static List<Tuple<PointF, PointF>> ExLineList(this string lineExp)
        {
            float E3 = 0.001F;
            //小数位
            Func<float, float> Round = x => (float)Math.Round(x, 3);
            Func<PointF, PointF, int> CompareP = (p1, p2) => p1.X == p2.X ? p1.Y.CompareTo(p2.Y) : p1.X.CompareTo(p2.X);
            List<Tuple<PointF, PointF>> L = new List<Tuple<PointF, PointF>>();
            foreach (var exp in lineExp.Split(new char[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // float.TryParse uses the invariant culture, so a '.' decimal parses on any
                // locale.
                string[] parm = exp.Split(new char[] { ':', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);
                float x1, x2, y1, y2;
                //过滤掉非直线描述
                if (parm.Length == 5 && float.TryParse(parm[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x1) && float.TryParse(parm[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y1)
                     && float.TryParse(parm[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x2) && float.TryParse(parm[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y2))
                {
                    // Coordinates are rounded to 3 decimals before the zero-length check and the
                    // ordering.
                    x1 = Round(x1);
                    x2 = Round(x2);
                    y1 = Round(y1);
                    y2 = Round(y2);
                    //过滤掉重复点描述
                    if (Math.Abs(x1 - x2) <= E3 && Math.Abs(y1 - y2) <= E3)
                        continue;
                    PointF p1 = new PointF(x1, y1), p2 = new PointF(x2, y2);
                    // Orients each segment so Item1 is the smaller point by X, then by Y, so later
                    // merges can compare segment ends directly.
                    if (CompareP(p1, p2) > 0)
                        L.Add(new Tuple<PointF, PointF>(p2, p1));
                    else L.Add(new Tuple<PointF, PointF>(p1, p2));
                }
            }
            // Sorts by start point; List.Sort is not stable, so segments that share a start may
            // change their relative order.
            L.Sort((x, y) => CompareP(x.Item1, y.Item1));
            return L;
        }

        /// <summary>
        /// Takes segments in list order and expects them sorted by start point. Each segment joins
        /// the first group whose last segment it is collinear with: a gap adds a new entry, an
        /// overlap extends the last entry, and a segment lying inside it is dropped. Example:
        /// (0,0)-(2,0), (1,0)-(3,0), (5,0)-(6,0) give one group [(0,0)-(3,0), (5,0)-(6,0)].
        /// </summary>
        public static List<List<Tuple<PointF, PointF>>> ExMergeLines(this List<Tuple<PointF, PointF>> lstLines)
        {
            float E3 = 0.001F;
            Func<PointF, PointF, int> CompareP = (p1, p2) => p1.X == p2.X ? p1.Y.CompareTo(p2.Y) : p1.X.CompareTo(p2.X);
            // Copies a segment into a new tuple, so groups do not hold the input's tuple
            // instances.
            Func<Tuple<PointF, PointF>, Tuple<PointF, PointF>> C = x => new Tuple<PointF, PointF>(x.Item1, x.Item2);
            List<List<Tuple<PointF, PointF>>> L = new List<List<Tuple<PointF, PointF>>>();
            // Twice the signed triangle area of three points. For (0,0),(2,0),(1,1) this is 2, so
            // not collinear. The 0.001 tolerance grows with the base length (never below 0.001).
            Func<PointF, PointF, PointF, bool> Col = (P1, P2, P3) => Math.Abs(P1.X * P2.Y + P2.X * P3.Y + P3.X * P1.Y - P2.Y * P3.X - P3.Y * P1.X - P1.Y * P2.X) <= E3 * Math.Max((float)Math.Sqrt((P2.X - P1.X) * (P2.X - P1.X) + (P2.Y - P1.Y) * (P2.Y - P1.Y)), 1f);
            bool isadd = false;
            foreach (var s1 in lstLines)
            {
                isadd = false;
                for (int i = 0; i < L.Count; i++)
                {
                    Tuple<PointF, PointF> last = L[i][L[i].Count - 1];
                    if (Col(last.Item1, last.Item2, s1.Item1) && Col(last.Item1, last.Item2, s1.Item2))
                    {
                        //s1起始点合并到最后一条线时
                        if (CompareP(s1.Item1, last.Item2) > 0)
                            L[i].Add(C(s1));
                        //s1终点合并到最后一条线时
                        else if (CompareP(s1.Item2, last.Item2) > 0)
                            L[i][L[i].Count - 1] = new Tuple<PointF, PointF>(last.Item1, s1.Item2);
                        isadd = true;
                        break;
                    }
                }
                if (isadd) continue;
                L.Add(new List<Tuple<PointF, PointF>> { C(s1) });
            }
            return L;
        }
    }
}
