/*
 * Extension helpers around LibTessDotNet polygon sets. They force contour orientation, run
 * tessellation through For3D.DoTess, scale and shift points, and convert points to float arrays or
 * to CSML matrices with one homogeneous column per point. The text helpers form a pipeline:
 * ExLineList parses and normalizes segments and sorts them by start point, and ExMergeLines relies
 * on that order to join collinear segments into groups. Points are edited in place by reading each
 * PolygonPoint, changing it and writing it back by index.
 */
using LibTessDotNet;
using RP.Math;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace TessBed
{
    public static class ExTess
    {
        public static void ExClear(this DataLoader.Asset asset)
        {
            asset.Polygons.Clear();
        }


        public static void ExForceCw(this DataLoader.Asset asset)
        {
            foreach (var p in asset.Polygons) p.Orientation = LibTessDotNet.ContourOrientation.Clockwise;
        }

        public static void ExForceCcw(this DataLoader.Asset asset)
        {
            foreach (var p in asset.Polygons) p.Orientation = LibTessDotNet.ContourOrientation.CounterClockwise;
        }

        public static void ExClear(this PolygonSet ps)
        {
            ps.Clear();
        }

        public static void ExForceCw(this PolygonSet ps)
        {
            foreach (var p in ps) p.Orientation = LibTessDotNet.ContourOrientation.Clockwise;
        }

        public static void ExForceCcw(this PolygonSet ps)
        {
            foreach (var p in ps) p.Orientation = LibTessDotNet.ContourOrientation.CounterClockwise;
        }

        /// <summary>
        /// Wraps the polygons in a new Asset because For3D.DoTess takes an asset; the winding rule
        /// is passed through unchanged.
        /// </summary>
        public static PolygonSet ExDoTess(this PolygonSet ps, WindingRule winding = WindingRule.Positive)
        {
            var asset = new DataLoader.Asset() { Polygons = new PolygonSet() };

            foreach (var p in ps) asset.Polygons.Add(p);

            return For3D.DoTess(asset, winding);
        }
              
        /// <summary>
        /// The tolerance is checked per axis, so the match region is a square of side 2E around p1,
        /// not a circle.
        /// </summary>
        public static bool ExEquals(this PointF p1, PointF p2, float E = DataFor3D.E5) { return (Math.Abs(p1.X - p2.X) <= E) && (Math.Abs(p1.Y - p2.Y) <= E); }
        public static PolygonPoint ToPoint(this PointF p) { return new PolygonPoint() { X = p.X, Y = p.Y}; }

        public static float[] ExToFloatArry(this Vec3 v) { return new float[] { v.X, v.Y, v.Z }; }
        public static float[][] ExToFloatArry(this List<Vec3> ary)
        {
            float[][] pAry = new float[ary.Count][];

            for (int i = 0; i < ary.Count; i++)
            {
                pAry[i] = ary[i].ExToFloatArry();
            }

            return pAry;
        }


        public static float[] ExToFloatArry(this Vector3 v) { return new float[] { (float)v.X, (float)v.Y, (float)v.Z }; }
        public static float[][] ExToFloatArry(this List<Vector3> ary)
        {
            float[][] pAry = new float[ary.Count][];

            for (int i = 0; i < ary.Count; i++)
            {
                pAry[i] = ary[i].ExToFloatArry();
            }

            return pAry;
        }

        /// <summary>
        /// Returns the largest uniform scale that fits the set's bounding box into maxWidth by
        /// maxHeight; a 200 by 50 box in 100 by 100 gives min(0.5, 2) = 0.5. A box with zero extent
        /// on one axis gives an infinite ratio there, so the other axis decides.
        /// </summary>
        public static float ExGetZoom(this PolygonSet ps, float maxWidth, float maxHeight)
        {
            float minX = float.MaxValue;
            float maxX = float.MinValue;
            float minY = float.MaxValue;
            float maxY = float.MinValue;

            ps.GetMinMax(out minX, out minY, out maxX, out maxY);

            float dX = maxX - minX;
            float dY = maxY - minY;
            return Math.Min(maxWidth / dX, maxHeight / dY);
        }

        public static void ExZoom(this PolygonSet ps, float zoom)
        {
            for (int i = 0; i < ps.Count; i++)
            {
                for (int j = 0; j < ps[i].Count; j++)
                {
                    PolygonPoint p = ps[i][j];
                    p.X *= zoom;
                    p.Y *= zoom;
                    ps[i][j] = p;
                }
            }
        }

        public static void ExOffset(this PolygonSet ps, float x, float y)
        {
            for (int i = 0; i < ps.Count; i++)
            {
                for (int j = 0; j < ps[i].Count; j++)
                {
                    PolygonPoint p = ps[i][j];

                    p.X += x;
                    p.Y += y;

                    ps[i][j] = p;
                }
            }
        }

        /// <summary>
        /// Shifts before scaling and negates Y, so each point becomes ((x + offsetX) * zoom, -(y +
        /// offsetY) * zoom); with offset (1, 1) and zoom 2, the point (1, 2) becomes (4, -6).
        /// </summary>
        public static void ExFor3D(this PolygonSet ps, float offsetX, float offsetY, float zoom)
        {
            for (int i = 0; i < ps.Count; i++)
            {
                for (int j = 0; j < ps[i].Count; j++)
                {
                    PolygonPoint p = ps[i][j];

                    p.X += offsetX;
                    p.Y += offsetY;

                    p.X *= zoom;
                    p.Y *= -zoom;

                    ps[i][j] = p;
                }
            }
        }


        /// <summary>
        /// Reads exactly the first three points of every contour as one triangle at Z = 0; any
        /// further points are ignored, so each contour is expected to hold at least three.
        /// </summary>
        public static List<Vector3> ExVector(this PolygonSet ps)
        {
            List<Vector3> vlst = new List<Vector3>();

            foreach (var pc in ps)
            {
                for (int i = 0; i < 3; i++)
                {
                    vlst.Add(new Vector3(pc[i].X, pc[i].Y, 0));
                }
            }

            return vlst;
        }


        /// <summary>
        /// Builds a 4 by N matrix with one column per point and a fourth row of 1, so one 4 by 4
        /// transform multiplied by this matrix moves every point at once.
        /// </summary>
        public static CSML.Matrix ExMatrix(this List<RP.Math.Vector3> dots)
        {
            double[,] aMatrix = new double[4, dots.Count()];
            
            int id = 0;
            foreach (var dot in dots)
            {
                aMatrix[0, id] = dot.X;
                aMatrix[1, id] = dot.Y;
                aMatrix[2, id] = dot.Z;
                aMatrix[3, id ] = 1;

                id++;
            }

            return new CSML.Matrix(aMatrix);
        }

        public static double ExToRadian(this double degrees) { return degrees * Math.PI / 180; }
        public static double ExToDegrees(this double radian) { return radian * 180 / Math.PI; }


        public static CSML.Matrix ExMatrix1(this RP.Math.Vector3 dot)
        {
            double[,] aMatrix = new double[4, 1];  
            aMatrix[0, 0] = dot.X;
            aMatrix[1, 0] = dot.Y;
            aMatrix[2, 0] = dot.Z;
            aMatrix[3, 0] = 1;
       
            return new CSML.Matrix(aMatrix);
        }

        /// <summary>
        /// CSML indexing is 1-based here, so column i + 1 holds point i and rows 1 to 3 hold X, Y
        /// and Z. The fourth row is dropped without dividing by it, and a matrix with fewer than
        /// three rows gives an empty list.
        /// </summary>
        public static List<RP.Math.Vector3> ExVector(this CSML.Matrix matrix)
        {
            List<RP.Math.Vector3> vlst = new List<RP.Math.Vector3>();

            if (matrix.RowCount >= 3)
            {
                for (int i = 0; i < matrix.ColumnCount; i++) vlst.Add(new RP.Math.Vector3(matrix[1, i + 1].Re, matrix[2, i + 1].Re, matrix[3, i + 1].Re));
            }

            return vlst;
        }


        public static RP.Math.Vector3 ExMove(this RP.Math.Vector3 v, double x, double y, double z)
        {
            return new RP.Math.Vector3(v.X + x, v.Y + y, v.Z + z);
        }

        /// <summary>
        /// Parses entries separated by ';' or line breaks. Each entry is split on ':', ',' or
        /// spaces into exactly five tokens: the first is ignored and the rest are x1, y1, x2, y2,
        /// so "L: 0,0 10,5" yields one segment. Entries of any other shape, or with unparsable
        /// numbers, are skipped silently.
        /// </summary>
        public static List<Tuple<PointF, PointF>> ExLineList(this string lineExp)
        {
            Func<float, float> getP = x => (float)Math.Round(x, 3);
            // Orders points by X, then by Y when the X values are exactly equal.
            Func<PointF, PointF, int> CompareP = (p1, p2) => { return (p1.X == p2.X) ? p1.Y.CompareTo(p2.Y) : p1.X.CompareTo(p2.X); };

            var ret = new List<Tuple<PointF, PointF>>();

            string[] aLines = lineExp.Split(new char[] { ';', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            float x1, x2, y1, y2;
            foreach (string item in aLines)
            {
                string[] ary = item.Split(new char[] { ':', ',', ' ' }, StringSplitOptions.RemoveEmptyEntries);

                if ((ary.Length == 5) && float.TryParse(ary[1], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x1) && float.TryParse(ary[2], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y1) && float.TryParse(ary[3], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out x2) && float.TryParse(ary[4], NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.InvariantCulture, out y2))
                {
                    x1 = getP(x1);
                    x2 = getP(x2);
                    y1 = getP(y1);
                    y2 = getP(y2);

                    // After rounding to three decimals, a segment whose ends lie within E3 on both
                    // axes is dropped as a point.
                    if ((Math.Abs(x1 - x2) <= DataFor3D.E3) && (Math.Abs(y1 - y2) <= DataFor3D.E3)) continue;

                    PointF p1 = new PointF(x1, y1);
                    PointF p2 = new PointF(x2, y2);

                    // Stores each segment with its smaller end first, so Item1 is always the start
                    // used for sorting and merging.
                    if (CompareP(p1, p2) <= 0) ret.Add(new Tuple<PointF, PointF>(p1, p2));
                    else ret.Add(new Tuple<PointF, PointF>(p2, p1));
                }
            }

            // Sorts by start point only; List.Sort is not stable, so segments that share a start
            // point may come out in any order.
            ret.Sort((x, y) => { return CompareP(x.Item1, y.Item1); });

            return ret;
        }

        /// <summary>
        /// Groups collinear segments and expects input sorted by start point, as ExLineList returns
        /// it. Each segment is compared only with the last segment of each group, and the first
        /// group whose line holds both of its ends takes it. For example, (0,0)-(5,0) then
        /// (3,0)-(8,0) merge into (0,0)-(8,0); (4,0)-(6,0) is then absorbed, and (10,0)-(12,0)
        /// starts past 8, so it joins the same group as a separate piece.
        /// </summary>
        public static List<List<Tuple<PointF, PointF>>> ExMergeLines(this List<Tuple<PointF, PointF>> lstLines)
        {
            float E3 = DataFor3D.E3;

            Func<PointF, PointF, int> CompareP = (p1, p2) => { return (p1.X == p2.X) ? p1.Y.CompareTo(p2.Y) : p1.X.CompareTo(p2.X); };
            Func<Tuple<PointF, PointF>, Tuple<PointF, PointF>> Org = x => { return new Tuple<PointF,PointF>(x.Item1, x.Item2); };


            List<List<Tuple<PointF, PointF>>> ret = new List<List<Tuple<PointF, PointF>>>();


            Func<PointF, PointF, PointF, bool> IsOn1Line = (P1, P2, P3) =>
            {
                float x1 = P1.X;
                float y1 = P1.Y;
                float x2 = P2.X;
                float y2 = P2.Y;
                float x3 = P3.X;
                float y3 = P3.Y;

                // dC is twice the triangle area. The threshold grows with the base length (never
                // below E3), so base segments of length 1 or more allow the same sideways offset.
                // For example, (0,0),(10,0),(5,0.0001) gives 0.001 and still passes.
                float dC = Math.Abs(x1 * y2 + x2 * y3 + x3 * y1 - y2 * x3 - y3 * x1 - y1 * x2);
                float len = (float)Math.Sqrt((x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1));
                return (dC <= E3 * Math.Max(len, 1f));
            };


            bool bInserted = false;
            foreach (var item in lstLines)
            {
                bInserted = false;
                for (int i = 0; i < ret.Count; i++)
                {
                    var lastLine = ret[i][ret[i].Count - 1];

                    if (IsOn1Line(lastLine.Item1, lastLine.Item2, item.Item1) && IsOn1Line(lastLine.Item1, lastLine.Item2, item.Item2))
                    {
                        // A segment that starts exactly at the last end goes to the else branch,
                        // so touching segments join into one piece rather than being added
                        // separately.
                        if (CompareP(item.Item1, lastLine.Item2) > 0)
                        {
                            ret[i].Add(Org(item));
                        }
                        else
                        {
                            if (CompareP(item.Item2, lastLine.Item2) > 0)
                            {
                                // An overlapping segment that reaches further extends the last
                                // piece to its end; a segment contained in that piece changes
                                // nothing.
                                ret[i][ret[i].Count - 1] = new Tuple<PointF, PointF>(lastLine.Item1, item.Item2);
                            }
                        }
                        bInserted = true;
                        break;
                    }
                }
                if (bInserted) continue;

                // No group's line holds both ends, so the segment starts a new group.
                ret.Add(new List<Tuple<PointF, PointF>>() { Org(item) });
            }

            return ret;
        }
    }
}
