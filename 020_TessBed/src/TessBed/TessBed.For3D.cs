/*
 * Models 2D polygons and uses the LibTessDotNet tessellator to combine them as areas and turn them
 * back into polygon sets. For3D loads contours from expression text through DataLoader, passes
 * them to Tess with a winding rule, and rebuilds polygons from the flat element index array. PBox
 * and PFold chain these calls: Positive winding merges contours, while AbsGeqTwo keeps only area
 * covered at least twice. Other helpers build offset rectangles along a segment, cubic Bézier
 * curves, point-to-line distances, axis rotation matrices and a collinearity test on textual line
 * expressions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using LibTessDotNet;
using CSML;
using RP.Math;

namespace TessBed
{
    /// <summary>
    /// 多边形顶点。
    /// </summary>
    public struct PolygonPoint
    {
        public float X;
        public float Y;
        /// <summary>
        /// DoTess passes this to the tessellator as per-vertex data, but GetOutput builds its
        /// points without it, so tessellated output points hold the default Color.
        /// </summary>
        public Color Color;

        public override string ToString()
        {
            // Uses the current culture's number format, so the decimal separator depends on the
            // culture.
            return X.ToString() + "," + Y.ToString();
        }

        public PointF ToPointF()
        {
            return new PointF(X, Y);
        }
    }

    /// <summary>
    /// 多边形（由顺序排列的多边形顶点构成）。
    /// </summary>
    public class Polygon : List<PolygonPoint>
    {
        /// <summary>
        /// Handed to Tess.AddContour for this contour. PBox groups Original with CounterClockwise
        /// when it sorts contours.
        /// </summary>
        public ContourOrientation Orientation = ContourOrientation.Original;

        public Polygon() { }

        public Polygon(ICollection<PolygonPoint> points)
            : base(points)
        {

        }

        /// <summary>
        /// Copies coordinates only, so colours stay at their default. The default orientation here
        /// is CounterClockwise, while a Polygon built directly starts as Original.
        /// </summary>
        public static Polygon Generate(PointF[] pts, ContourOrientation Orientation = ContourOrientation.CounterClockwise)
        {
            var lst = new PolygonPoint[pts.Length];
            for (int i = 0; i < pts.Length; i++)
                lst[i] = new PolygonPoint() { X = pts[i].X, Y = pts[i].Y };
            return new Polygon(lst) { Orientation = Orientation };
        }

        public static Polygon Generate(PolygonPoint[] pts, ContourOrientation Orientation = ContourOrientation.CounterClockwise)
        {
            return new Polygon(pts) { Orientation = Orientation };
        }
    }

    /// <summary>
    /// 多个多边形构成的多边形集合。
    /// </summary>
    public class PolygonSet : List<Polygon>
    {
        /// <summary>
        /// 获取多边形x和y的极值。
        /// </summary>
        /// <param name="xmin">x的最小值</param>
        /// <param name="ymin">y的最小值</param>
        /// <param name="xmax">x的最大值</param>
        /// <param name="ymax">y的最大值</param>
        public void GetMinMax(out float xmin, out float ymin, out float xmax, out float ymax)
        {
            // Bounds start at the opposite extremes so the first point replaces each of them. For
            // a set with no points the results stay at MaxValue and MinValue, leaving each min
            // greater than its max.
            xmin = float.MaxValue;
            ymin = float.MaxValue;
            xmax = float.MinValue;
            ymax = float.MinValue;

            foreach (var p in this)
            {
                foreach (var item in p)
                {
                    xmin = Math.Min(xmin, item.X);
                    xmax = Math.Max(xmax, item.X);
                    ymin = Math.Min(ymin, item.Y);
                    ymax = Math.Max(ymax, item.Y);
                }
            }

        }

        /// <summary>
        /// Widens the caller's bounds so they also cover other; the receiving set is not read.
        /// Example: an x range of 0..5 merged with other spanning -2..3 gives -2..5. An empty other
        /// leaves the bounds unchanged.
        /// </summary>
        public void GetNewMinMax(PolygonSet other, ref float xmin, ref float ymin, ref float xmax, ref float ymax)
        {
            float _xmin = float.MaxValue;
            float _xmax = float.MinValue;
            float _ymin = float.MaxValue;
            float _ymax = float.MinValue;
            other.GetMinMax(out _xmin, out _ymin, out _xmax, out _ymax);
            if (_xmin < xmin) xmin = _xmin;
            if (_ymin < ymin) ymin = _ymin;
            if (_xmax > xmax) xmax = _xmax;
            if (_ymax > ymax) ymax = _ymax;
        }

        public bool HasColors = false;
    }


    public class For3D
    {
        //精度
        public const float E2 = 0.01f;
        /// <summary>
        /// E3 is the distance limit used in the line tests below, and E5 is the point-equality
        /// limit used in GetSplitLine.
        /// </summary>
        public const float E3 = 0.001f;
        public const float E4 = 0.0001f;
        public const float E5 = 0.00001f;

        /// <summary>
        /// Vertices per output element when no size is given. DoTess(Asset) and GetOutput(Tess)
        /// both use it, so their results are triangles.
        /// </summary>
        private const int _polySize = 3;
        private static Color _currentColor = Color.White;

        /// <summary>
        /// 根据已知的算式获取TESS的输入
        /// </summary>
        /// <param name="exp">表达式文本</param>
        /// <returns></returns>
        public static PolygonSet GetFaceByExp(string exp)
        {
            // Parses the expression into contours, then tessellates them with Positive winding
            // into triangles.
            var dataLoader = new DataLoader();
            var asset = new DataLoader.Asset();
            //实例化Polygons
            asset.Polygons = dataLoader.LoadDat(exp);

            return DoTess(asset);
        }

        /// <summary>
        /// 生成可变更形状（用在PFold之前）。
        /// </summary>
        /// <param name="exp">表达式文本</param>
        /// <returns></returns>
        public static PolygonSet PBox(string exp)
        {
            var dataLoader = new DataLoader();
            var asset = new DataLoader.Asset() { Polygons = dataLoader.LoadDat(exp) };

            //需要添加多边形
            var asset_ccw = new DataLoader.Asset() { Polygons = new PolygonSet() };
            //需要减去的多边形
            var asset_cw = new DataLoader.Asset() { Polygons = new PolygonSet() };

            // Sorts contours by orientation: CounterClockwise and Original go to asset_ccw, and
            // every other value goes to asset_cw. If asset_ccw ends up empty, an empty set is
            // returned.
            foreach (var item in asset.Polygons)
            {
                if (item.Orientation == ContourOrientation.CounterClockwise || item.Orientation == ContourOrientation.Original)
                    asset_ccw.Polygons.Add(item);
                else
                    asset_cw.Polygons.Add(item);
            }

            //没有正面的话，不存在
            if (asset_ccw.Polygons.Count == 0)
                return new PolygonSet();
            
            // Tessellating the asset_ccw contours on their own merges them under Positive winding
            // into one triangle set.
            var ps1 = DoTess(asset_ccw);//存在的多边形

            // These bounds are filled from ps1 and then widened by ps2. The rectangle built from
            // them, with a margin of 10 on every side, therefore encloses both sets.
            float xmin = float.MaxValue;
            float xmax = float.MinValue;
            float ymin = float.MaxValue;
            float ymax = float.MinValue;

            //存在的多边形的大小
            ps1.GetMinMax(out xmin, out ymin, out xmax, out ymax);

            //没有反面直接取存在的多边形
            if (asset_cw.Polygons.Count == 0)
                return ps1;

            //反面的多边形
            var ps2 = DoTess(asset_cw);

            //重新计算找到多边形的大小
            ps1.GetNewMinMax(ps2, ref xmin, ref ymin, ref xmax, ref ymax);

            //包住多边形的矩形
            //1. 矩形减去反面的多边形
            //2. 剩余的面与存在的多边形取交
            var rectangle = GetFaceByExp(GenerateExp(xmin, ymin, xmax, ymax, 10));
            // The rectangle triangles and the ps2 triangles are tessellated together under
            // Positive winding. The ps2 pieces come from GetOutput with Orientation Original, so
            // the vertex order the tessellator gave them decides how they count toward the
            // winding.
            var ps3 = DoTess(rectangle, ps2);
            // AbsGeqTwo keeps only area covered at least twice, so only the part of ps3 that also
            // lies under ps1 is returned, as triangles.
            return DoTess(ps3, ps1, WindingRule.AbsGeqTwo);

        }

        /// <summary>
        /// 通过传入的起始、终点生成表达式。
        /// </summary>
        /// <param name="xmin">矩形左下角x坐标</param>
        /// <param name="ymin">矩形左下角y坐标</param>
        /// <param name="xmax">矩形右上角x坐标</param>
        /// <param name="ymax">矩形右上角y坐标</param>
        /// <returns>多边形顶点表达式文本。</returns>
        public static string GenerateExp(float xmin, float ymin, float xmax, float ymax, float diff = 10)
        {
            // Builds text in the format DataLoader reads: a "force ccw" line, the four corners of
            // the box grown by diff on every side, then an empty line, with numbers in the current
            // culture's format. Example: bounds 0,0 to 5,3 with diff 10 give -10 -10, 15 -10, 15
            // 13 and -10 13, a counterclockwise order when y points up.
            StringBuilder sb = new StringBuilder();
            sb.Append("force ccw");
            sb.Append("\r\n");
            sb.Append((xmin - diff).ToString() + " " + (ymin - diff).ToString());
            sb.Append("\r\n");
            sb.Append((xmax + diff).ToString() + " " + (ymin - diff).ToString());
            sb.Append("\r\n");
            sb.Append((xmax + diff).ToString() + " " + (ymax + diff).ToString());
            sb.Append("\r\n");
            sb.Append((xmin - diff).ToString() + " " + (ymax + diff).ToString());
            sb.Append("\r\n");
            sb.Append("\r\n");
            return sb.ToString();
        }

        /// <summary>
        /// 根据凸起部分和底线生成折叠后的展开图的多边形集合，通过两个点算出折叠线的两端拼接起来的长方形，对其进行拼接变形。
        /// </summary>
        /// <param name="tBox">包围点的外部（正反面结合的图形）</param>
        /// <param name="p1">从外向里折叠的点</param>
        /// <param name="p2">从外向里折叠的点</param>
        /// <returns>与包围点相交后的图形。</returns>
        public static PolygonSet PFold(PolygonSet tBox, PointF p1, PointF p2)
        {
            //矩形折叠的折痕
            var line_rect = PFold_Rectangle(p1, p2, DataFor3D.FoldWidth);

            //变形
            var _asset = new DataLoader.Asset() { Polygons = new PolygonSet() };
            _asset.Polygons.AddRange(line_rect);
            _asset.Polygons.AddRange(tBox);

            // AbsGeqTwo keeps only area whose absolute winding number is at least two, such as
            // where the crease rectangle overlaps the tBox pieces.
            return DoTess(_asset, WindingRule.AbsGeqTwo);
        }

        public static PolygonSet PFold_Rectangle(PointF p1, PointF p2, float width, ContourOrientation orientation = ContourOrientation.CounterClockwise)
        {
            // Half the width goes to each side of the segment p1-p2, so the rectangle is width
            // wide overall and as long as the segment.
            var ppt = GetRectanglePP(p1, p2, width / 2);
            var _poly = new Polygon(ppt) { Orientation = orientation };
            var _polyset = new PolygonSet();
            _polyset.Add(_poly);
            return _polyset;
        }

        /// <summary>
        /// Each polygon becomes one contour with its own orientation and its colours as vertex
        /// data. The output is read back as triangles, because _polySize is 3.
        /// </summary>
        public static PolygonSet DoTess(DataLoader.Asset asset, WindingRule winding = WindingRule.Positive)
        {
            var tess = new Tess();
            foreach (var poly in asset.Polygons)
            {
                var cv = new ContourVertex[poly.Count];
                for (int i = 0; i < poly.Count; i++)
                {
                    cv[i].Position = new Vec3() { X = poly[i].X, Y = poly[i].Y };
                    cv[i].Data = poly[i].Color;
                }
                tess.AddContour(cv, poly.Orientation);
            }
            tess.Tessellate(winding, ElementType.Polygons, _polySize);
            return GetOutput(tess);
        }

        /// <summary>
        /// Lets output elements have up to polySize vertices (10 by default). The same size must
        /// reach GetOutput so its index stride matches the tessellator's.
        /// </summary>
        public static PolygonSet DoTess(PolygonSet polys, int polySize = 10, WindingRule winding = WindingRule.Positive)
        {
            var tess = new Tess();
            foreach (var poly in polys)
            {
                var cv = new ContourVertex[poly.Count];
                for (int i = 0; i < poly.Count; i++)
                {
                    cv[i].Position = new Vec3() { X = poly[i].X, Y = poly[i].Y };
                    cv[i].Data = poly[i].Color;
                }
                tess.AddContour(cv, poly.Orientation);
            }
            tess.Tessellate(winding, ElementType.Polygons, polySize);
            return GetOutput(tess, polySize);
        }

        /// <summary>
        /// Concatenates both sets into one asset so they are tessellated in a single pass. The
        /// Polygon objects are shared by reference, not copied.
        /// </summary>
        public static PolygonSet DoTess(PolygonSet ps1, PolygonSet ps2, WindingRule winding = WindingRule.Positive)
        {
            var asset = new DataLoader.Asset() { Polygons = new PolygonSet() };
            asset.Polygons.AddRange(ps1);
            asset.Polygons.AddRange(ps2);

            return DoTess(asset, winding);
        }

        public static PolygonSet DoTess(PolygonSet[] psArray, WindingRule winding = WindingRule.Positive)
        {
            var asset = new DataLoader.Asset() { Polygons = new PolygonSet() };

            foreach (var item in psArray)
            {
                asset.Polygons.AddRange(item);
            }

            return DoTess(asset, winding);
        }

        /// <summary>
        /// 获取TESS组装过的面.
        /// </summary>
        /// <param name="tess">已经做过TESS操作的变量。</param>
        /// <returns>多边形集合。</returns>
        public static PolygonSet GetOutput(Tess tess)
        {
            // Gives correct results only for a Tess run with element size 3, because the index
            // stride is fixed at _polySize.
            return GetOutput(tess, _polySize);
        }

        private static PolygonSet GetOutput(Tess tess, int polySize)
        {
            var outArg = new PolygonSet();
            // Elements is flat: element i occupies indices i*polySize through
            // i*polySize+polySize-1. For example, element 2 with size 3 reads indices 6, 7 and 8.
            for (int i = 0; i < tess.ElementCount; i++)
            {
                var poly = new Polygon();
                for (int j = 0; j < polySize; j++)
                {
                    var point = tess.Elements[i * polySize + j];
                    // A value of -1 pads elements that have fewer vertices than polySize; skipping
                    // it keeps only real vertices.
                    if (point == -1)
                        continue;
                    // Only X and Y are copied; Z and the vertex data are dropped.
                    var pt = new PolygonPoint() { X = tess.Vertices[point].Position.X, Y = tess.Vertices[point].Position.Y };
                    poly.Add(pt);
                }
                outArg.Add(poly);
            }
            return outArg;
        }

        private static object VertexCombine(Vec3 position, object[] data, float[] weights)
        {
            // Returns White for any vertex the tessellator merges, whatever the positions, data
            // and weights.
            return Color.White;
        }

        /// <summary>
        /// 抛物线z值方程。
        /// </summary>
        /// <param name="fFrom">矩形左下角点x坐标。</param>
        /// <param name="fTo">矩形右上角点坐标。</param>
        /// <param name="currentPt">当前计算的点。</param>
        /// <param name="diff">增量。</param>
        /// <returns></returns>
        public static float CalZ(PointF fFrom, PointF fTo, PointF currentPt, float diff)
        {
            return 0;
        }

        /// <summary>
        /// 根据宽度和高度生成三次贝塞尔曲线。
        /// </summary>
        /// <param name="diff">半宽。</param>
        /// <param name="height">控制点高度。</param>
        /// <param name="percentDiff">控制点相对中点的偏移比例。</param>
        /// <returns></returns>
        public static Func<float, PointF> GetCurve(float diff, float height, float percentDiff = 0.25f)
        {
            // The curve runs from the origin to (2*diff, 0), with both control points at the given
            // height and placed symmetrically about x = diff. Example: diff 10, height 4 and
            // percentDiff 0.25 give control points (7.5, 4) and (12.5, 4). At t = 0.5 the point is
            // (10, 3), so the peak is three quarters of height.
            PointF p0 = new PointF();
            PointF p1 = new PointF(diff * (1 - percentDiff), height);
            PointF p2 = new PointF(diff * (1 + percentDiff), height);
            PointF p3 = new PointF(2 * diff, 0);

            return GetCurve(p0, p1, p2, p3);
        }

        public static Func<float, PointF> GetCurve(PointF p0, PointF p1, PointF p2, PointF p3)
        {
            // Cubic Bernstein form: t = 0 gives p0 and t = 1 gives p3, while values of t outside
            // 0..1 extrapolate past the endpoints.
            Func<float, float> fx = (t) => p0.X * (1 - t) * (1 - t) * (1 - t) + 3 * p1.X * t * (1 - t) * (1 - t) + 3 * p2.X * t * t * (1 - t) + p3.X * t * t * t;

            Func<float, float> fy = (t) => p0.Y * (1 - t) * (1 - t) * (1 - t) + 3 * p1.Y * t * (1 - t) * (1 - t) + 3 * p2.Y * t * t * (1 - t) + p3.Y * t * t * t;

            return new Func<float, PointF>((t) => new PointF(fx(t), fy(t)));
        }

        /// <summary>
        /// 求解矩形直线展开的点
        /// </summary>
        /// <param name="dot1">矩形的起点。</param>
        /// <param name="dot2">矩形的结束点。</param>
        /// <param name="diff">要变化的增量。</param>
        /// <returns></returns>
        public static PointF[] GetRectangle(PointF dot1, PointF dot2, float diff)
        {
            PointF[] ret = new PointF[4];

            // The rectangle's long sides run parallel to dot1-dot2, at distance diff on either
            // side, and are as long as the segment.
            PointF vecL = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            //算长度
            float len = (float)Math.Sqrt(vecL.X * vecL.X + vecL.Y * vecL.Y);

            /* 算出垂直向量
             * 0   1
             * x y
             * -y x 逆时针
             * y -x
             * 左右两边法线
             */
            PointF vec1 = new PointF() { X = vecL.Y, Y = -vecL.X };
            // vec1 is vecL turned a quarter clockwise and vec2 a quarter counterclockwise (with y
            // up); dividing by len makes each offset exactly diff. Example: dot1 (0,0), dot2 (4,0)
            // and diff 1 give (0,-1), (4,-1), (4,1), (0,1), in counterclockwise order. If the two
            // points coincide, len is 0 and the coordinates become NaN or infinity.
            PointF vec2 = new PointF() { X = -vecL.Y, Y = vecL.X };

            var newX1 = dot1.X + diff * vec1.X / len;
            var newY1 = dot1.Y + diff * vec1.Y / len;

            ret[0] = new PointF(newX1, newY1);
            ret[1] = new PointF(newX1 + vecL.X, newY1 + vecL.Y);

            newX1 = dot1.X + diff * vec2.X / len;
            newY1 = dot1.Y + diff * vec2.Y / len;

            ret[2] = new PointF(newX1 + vecL.X, newY1 + vecL.Y);
            ret[3] = new PointF(newX1, newY1);

            return ret;
        }

        /// <summary>
        /// Splits the same strip into two halves that share the edge dot2-dot1: the first lies on
        /// the vec1 side and the second on the vec2 side. With (0,0), (4,0) and diff 1, the halves
        /// are (0,-1),(4,-1),(4,0),(0,0) and (0,1),(4,1),(4,0),(0,0), which turn in opposite
        /// directions.
        /// </summary>
        public static Tuple<PointF[], PointF[]> GetRectangle2(PointF dot1, PointF dot2, float diff)
        {
            PointF[] ret1 = new PointF[4];
            PointF[] ret2 = new PointF[4];



            PointF vecL = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            //算长度
            float len = (float)Math.Sqrt(vecL.X * vecL.X + vecL.Y * vecL.Y);

            /* 算出垂直向量
             * 0   1
             * x y
             * -y x 逆时针
             * y -x
             * 左右两边法线
             */
            PointF vec1 = new PointF() { X = vecL.Y, Y = -vecL.X };
            PointF vec2 = new PointF() { X = -vecL.Y, Y = vecL.X };

            var newX1 = dot1.X + diff * vec1.X / len;
            var newY1 = dot1.Y + diff * vec1.Y / len;

            ret1[0] = new PointF(newX1, newY1);
            ret1[1] = new PointF(newX1 + vecL.X, newY1 + vecL.Y);
            ret1[2] = dot2;
            ret1[3] = dot1;
            


            newX1 = dot1.X + diff * vec2.X / len;
            newY1 = dot1.Y + diff * vec2.Y / len;

            ret2[0] = new PointF(newX1, newY1);
            ret2[1] = new PointF(newX1 + vecL.X, newY1 + vecL.Y);
            ret2[2] = dot2;
            ret2[3] = dot1;
            
            return new Tuple<PointF[], PointF[]>(ret1, ret2);
        }

        /// <summary>
        /// Same corners in the same order as GetRectangle, returned as PolygonPoints with the
        /// default colour.
        /// </summary>
        public static PolygonPoint[] GetRectanglePP(PointF dot1, PointF dot2, float diff)
        {
            PolygonPoint[] ret = new PolygonPoint[4];

            PointF vecL = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            //算长度
            float len = (float)Math.Sqrt(vecL.X * vecL.X + vecL.Y * vecL.Y);

            /* 算出垂直向量
             * 0   1
             * x y
             * -y x 逆时针
             * y -x
             * 左右两边法线
             */
            PointF vec1 = new PointF() { X = vecL.Y, Y = -vecL.X };
            PointF vec2 = new PointF() { X = -vecL.Y, Y = vecL.X };

            float newX1 = dot1.X + diff * vec1.X / len;
            float newY1 = dot1.Y + diff * vec1.Y / len;

            ret[0] = new PolygonPoint() { X = newX1, Y = newY1 };
            ret[1] = new PolygonPoint() { X = newX1 + vecL.X , Y = newY1 + vecL.Y };


            newX1 = dot1.X + diff * vec2.X / len;
            newY1 = dot1.Y + diff * vec2.Y / len;

            ret[2] = new PolygonPoint() { X = newX1 + vecL.X, Y = newY1 + vecL.Y };
            ret[3] = new PolygonPoint() { X = newX1, Y = newY1 };

            

            return ret;
        }

        /// <summary>
        /// Collects the edges of the face's tessellated triangles that lie along the line through
        /// p1 and p2, searching within strips rectangleH wide on each side of the segment.
        /// </summary>
        public static void GetSplitLine(PolygonSet pFace, PointF p1, PointF p2, out List<Tuple<PolygonPoint, PolygonPoint>> lstOut, float rectangleH = 10)
        {
            lstOut = new List<Tuple<PolygonPoint, PolygonPoint>>();

            // There is nothing to find when ExEquals reports p1 and p2 equal within E5, or when
            // the face is empty. lstOut is still a new empty list in that case.
            if (p1.ExEquals(p2, E5) || pFace.Count == 0)
                return;

            PolygonSet pTmp = new PolygonSet();

            // Tessellates the face together with both strip halves under AbsGeqTwo, which keeps
            // the face's area inside the strips when face pieces do not overlap one another. It
            // then tests every edge of each resulting triangle.
            Func<PolygonSet, List<Tuple<PolygonPoint, PolygonPoint>>> fAddLine = (halfRectangle) =>
            {
                //求两个多边形的共同边
                pTmp = For3D.DoTess(pFace, halfRectangle, WindingRule.AbsGeqTwo);

                List<Tuple<PolygonPoint, PolygonPoint>> lst_tmp = new List<Tuple<PolygonPoint, PolygonPoint>>();

                if (pTmp.Count == 0)
                    return lst_tmp;

                double tmp_Dis = 0;

                Func<float, float, double> fCalDis = (x, y) => DistancePoint2Line(new PointF(x, y), p1, p2);

                Action<PolygonPoint, PolygonPoint> fAdd = (rPt1, rPt2) =>
                {
                    // An edge is kept when its midpoint lies within E3 of the infinite line
                    // through p1 and p2.
                    tmp_Dis = fCalDis((rPt1.X + rPt2.X) / 2, (rPt1.Y + rPt2.Y) / 2);

                    if (tmp_Dis <= E3)
                        lst_tmp.Add(new Tuple<PolygonPoint, PolygonPoint>(rPt1, rPt2));
                };


                foreach (var item in pTmp)
                {
                    // Assumes triangles with three points each, as DoTess returns by default. An
                    // edge shared by two triangles is added once for each of them, with no
                    // de-duplication.
                    fAdd(item[0], item[1]);
                    fAdd(item[0], item[2]);
                    fAdd(item[1], item[2]);
                }

                return lst_tmp;

            };

            //求两边矩形（取最后两个点化简）
            var t = GetRectangle2(p1, p2, rectangleH);
            PolygonSet ps1 = new PolygonSet();
            // Both halves are given CounterClockwise orientation even though GetRectangle2
            // produces them in opposite vertex orders.
            ps1.Add(Polygon.Generate(t.Item1, ContourOrientation.CounterClockwise));
            ps1.Add(Polygon.Generate(t.Item2, ContourOrientation.CounterClockwise));

            var lst1 = fAddLine(ps1);

            lstOut.AddRange(lst1);

            return;
        }

        /// <summary>
        /// Distance from p to the infinite line through p1 and p2, found by Pythagoras: the squared
        /// distance to p1 minus the squared length of its projection onto p1-p2.
        /// </summary>
        public static double DistancePoint2Line(PointF p, PointF p1, PointF p2)
        {
            var x = (double)p.X;
            var y = (double)p.Y;
            var x1 = (double)p1.X;
            var y1 = (double)p1.Y;
            var x2 = (double)p2.X;
            var y2 = (double)p2.Y;

            //相乘，判断线段方向
            double rdir = (x - x1) * (x2 - x1) + (y - y1) * (y2 - y1);

            //线段长度
            double rl2 = (x2 - x1) * (x2 - x1) + (y2 - y1) * (y2 - y1);

            // r is the projection parameter and is not clamped to 0..1, so points beyond either
            // end are measured to the extended line. Example: p (2,3), p1 (0,0) and p2 (4,0) give
            // r 0.5, projection (2,0) and distance sqrt(13 - 4) = 3; p (10,3) also gives 3. If p1
            // equals p2, rl2 is 0 and the result is NaN.
            double r = rdir / rl2;
            double rlx = (x2 - x1) * r;
            double rly = (y2 - y1) * r;

            // Abs keeps rounding from leaving a tiny negative value under the square root for
            // points on the line.
            return Math.Sqrt(Math.Abs((x - x1) * (x - x1) + (y - y1) * (y - y1) - (rlx * rlx + rly * rly)));
        }

        /// <summary>
        /// Builds a 4x4 homogeneous matrix that rotates by t radians, right-handed, about the axis
        /// through pFrom in the direction of pTo - pFrom. The upper 3x3 block is cos(t) times the
        /// identity, plus (1 - cos(t)) times L times L transposed, plus sin(t) times the
        /// cross-product matrix of L. The last column equals pFrom minus that block applied to
        /// pFrom, so points on the axis stay fixed.
        /// </summary>
        public static Matrix GetRotateMatrix(Vector3 pFrom, Vector3 pTo, double t)
        {
            Vector3 L = (pTo - pFrom).Normalize();
            double l = L.X, m = L.Y, n = L.Z;
            double a2 = pFrom.X, b2 = pFrom.Y, c2 = pFrom.Z;
            Func<double, double> cos = Math.Cos;
            Func<double, double> sin = Math.Sin;

            return new Matrix(new[,]{
                {
                    l * l + (m * m + n * n) * cos(t),
                    l * m * (1 - cos(t)) - n * sin(t),
                    l * n * (1 - cos(t)) + m * sin(t),
                    (a2 * (m * m + n * n) - l * (b2 * m + c2 * n)) * (1 - cos(t)) + (b2 * n - c2 * m) * sin(t)
                },
                {
                    l * m * (1 - cos(t)) + n * sin(t),
                    m * m + (l * l + n * n) * cos(t),
                    m * n * (1 - cos(t)) - l * sin(t),
                    (b2 * (l * l + n * n) - m * (a2 * l + c2 * n)) * (1 - cos(t)) + (c2 * l - a2 * n) * sin(t)
                },
                {
                    l * n * (1 - cos(t)) - m * sin(t),
                    m * n * (1 - cos(t)) + l * sin(t),
                    n * n + (l * l + m * m) * cos(t),
                    (c2 * (l * l + m * m) - n * (a2 * l + b2 * m)) * (1 - cos(t)) + (a2 * m - b2 * l) * sin(t)
                },
                {
                    0,
                    0,
                    0,
                    1
                }
            });
        }

        public static Matrix GetRotateMatrix(Matrix oldMatrix, double t)
        {
            // Reads the axis endpoints from the real parts of rows 1 to 3: column 1 gives pFrom
            // and column 2 gives pTo.
            Vector3 pFrom = new Vector3(oldMatrix[1, 1].Re, oldMatrix[2, 1].Re, oldMatrix[3, 1].Re);
            Vector3 pTo = new Vector3(oldMatrix[1, 2].Re, oldMatrix[2, 2].Re, oldMatrix[3, 2].Re);
            return GetRotateMatrix(pFrom, pTo, t);
        }

        /// <summary>
        /// 是否是公共线（原理：计算该两条线段  线段外的两点   到线段的距离，距离和值=0则是同一条线且他们是不带方向的，就是说A,B=B,A）
        /// </summary>
        /// <returns>判断是否是公共线。</returns>
        public static bool IsCommonLine(string lineExp1, string lineExp2)
        {
            if (string.IsNullOrWhiteSpace(lineExp1) || string.IsNullOrWhiteSpace(lineExp2))
                return false;

            // After splitting on ':', ',' and ';' and dropping empty entries, token 0 is skipped
            // and tokens 1 to 4 are read as x1, y1, x2, y2. For example, "L:0,0;4,0" gives the
            // points (0,0) and (4,0). Parsing uses the current culture, and fewer than five tokens
            // throws IndexOutOfRangeException.
            var t1 = lineExp1.Split(new char[] { ':', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

            var pt1 = new PointF(float.Parse(t1[1]), float.Parse(t1[2]));
            var pt2 = new PointF(float.Parse(t1[3]), float.Parse(t1[4]));

            // A zero-length line has no direction, so it never matches.
            if (pt1 == pt2)
                return false;

            var t2 = lineExp2.Split(new char[] { ':', ',', ';' }, StringSplitOptions.RemoveEmptyEntries);

            var pt3 = new PointF(float.Parse(t2[1]), float.Parse(t2[2]));
            var pt4 = new PointF(float.Parse(t2[3]), float.Parse(t2[4]));

            if (pt3 == pt4)
                return false;

            // Both endpoints of the second line must lie within E3 of the infinite line through
            // the first. Direction therefore does not matter, and collinear segments match even
            // when they do not overlap, such as 0,0;1,0 and 5,0;6,0.
            return DistancePoint2Line(pt3, pt1, pt2) <= E3 && DistancePoint2Line(pt4, pt1, pt2) <= E3;
        }

    }







}
