/*
 * Reads an ASCII DXF text into group-code/value pairs, builds a layer table, named blocks and
 * model-space entities from them, and turns each model-space block insertion into a text record.
 * The constructor does all parsing: it runs ReadLayers first and then ReadEntities. ReadEntities
 * walks SECTION, BLOCK and ENDBLK markers and sends each entity to the current block or to model
 * space through Add. Pt negates Y and applies the zoom to every point as it is read, so later
 * geometry works in Y-down units. PointTurn, GetArc, GetEllipsePoints, ReducePointsDegree and the
 * de Boor sampler are shared static helpers for nested-insert transforms and for curves. The
 * layer, block and entity collections are filled once during construction and only read by
 * GetBlockInfoList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Dxf文件读取部分：读出图层、块与实体，再把块的插入转成文本
    /// </summary>
    public partial class GetDxfStr
    {
        /// <summary>
        /// 读取Dxf文件中模型空间里的每个块插入，每个插入返回一段“块信息+插入信息”文本
        /// （见 DxfInfo 的 _formatShapeInfo 与 _formatInsert）
        /// </summary>
        /// <param name="path">Dxf文件路径（ASCII格式）</param>
        /// <param name="zoom">读入时坐标与半径的缩放比例</param>
        public static List<string> ReadDxfFileBlock(string path, double zoom)
        {
            // All parsing happens inside the DxfInfo constructor, so a malformed group code
            // surfaces here as a FormatException. Lines are decoded with the platform default
            // encoding.
            var info = new DxfInfo(File.ReadAllLines(path, Encoding.Default), zoom);
            // Each model-space insertion yields at most one string; insertions whose expression
            // comes back empty are left out.
            return info.GetBlockInfoList();
        }

        public partial class DxfInfo
        {
            #region -###### 文本格式与默认值 ######

            /// <summary>
            /// 無效點，表示實體沒有可用的取值範圍
            /// </summary>
            private static readonly PointF _pointNan = new PointF(float.NaN, float.NaN);

            /// <summary>
            /// 點的精度：簡化點時的容差為 3 / _pointPrecision
            /// </summary>
            private const double _pointPrecision = 100.0;

            /// <summary>
            /// 圖形部分與線型部分的分隔符
            /// </summary>
            private const char _apartAttrCh = '|';

            /// <summary>
            /// 每個圖元（及每個線型）的結束符
            /// </summary>
            private const char _endCh = ';';

            /// <summary>
            /// 圓弧：圓心X,圓心Y,半徑,起始角,終止角|線型
            /// </summary>
            private const string _formatArc = "AcDbCircle:{0},{1},{2},{3},{4};|{5};";

            /// <summary>
            /// 直線：起點X,起點Y,終點X,終點Y|線型
            /// </summary>
            private const string _formatLine = "line:{0},{1},{2},{3};|{4};";

            /// <summary>
            /// 折線：x1,y1,x2,y2...|線型
            /// </summary>
            private const string _formatPolyLine = "polyline:{0};|{1};";

            /// <summary>
            /// 插入：塊名,插入點X,插入點Y,X比例,Y比例,旋轉角
            /// </summary>
            private const string _formatInsert = "<Insert ShapeId={0} InsertPoint={1},{2} Scale={3},{4} Rotation={5}>\n";

            /// <summary>
            /// 塊信息：塊名,寬,高,圖形表達式,插入信息
            /// </summary>
            private const string _formatShapeInfo = "<Shape Id={0} BasePoint=0,0 Size={1},{2}>{3}</Shape>\n{4}";

            /// <summary>
            /// Shared empty lists. With empty lists PointTurn runs no loop iterations and returns
            /// the point unchanged. They are static, so anything added to them would be seen by
            /// every user.
            /// </summary>
            private static readonly List<PointF> _insertPointsDefault = new List<PointF>();
            private static readonly List<double> _rotationAnglesDefault = new List<double>();
            private static readonly List<PointF> _scalesDefault = new List<PointF>();

            #endregion

            #region -###### 图层、线型、颜色、块 ######

            /// <summary>
            /// 线型（Name 为 ByLayer、ByBlock 或线型表中的名字）
            /// </summary>
            public class LineType
            {
                public string Name;
                /// <summary>
                /// A null name falls back to ByLayer, so Name is never null and the string
                /// comparisons in GetLineTypeDef cannot fail on it.
                /// </summary>
                public LineType(string name) { Name = name ?? "ByLayer"; }
            }

            /// <summary>
            /// 颜色：Info 为 ACI 颜色号，0 随块，256 随层
            /// </summary>
            public class DxfColor
            {
                /// <summary>
                /// These two codes are the ACI values for "by block" and "by layer". AciToColor has
                /// no case for them, so both map to black.
                /// </summary>
                public const int ColorByBlock = 0;
                public const int ColorByLayer = 256;
                public int Info;
                public Color color;

                /// <summary>
                /// The color is computed once here. Changing Info afterwards does not update color.
                /// </summary>
                public DxfColor(int info)
                {
                    Info = info;
                    color = AciToColor(info);
                }

                /// <summary>
                /// 标准色 1-7 与灰度，其余按色相近似
                /// </summary>
                private static Color AciToColor(int aci)
                {
                    // ACI 1 to 9 have fixed colors. ACI 7 maps to black rather than white.
                    switch (aci)
                    {
                        case 1: return Color.Red;
                        case 2: return Color.Yellow;
                        case 3: return Color.Lime;
                        case 4: return Color.Cyan;
                        case 5: return Color.Blue;
                        case 6: return Color.Magenta;
                        case 7: return Color.Black;
                        case 8: return Color.Gray;
                        case 9: return Color.Silver;
                    }
                    // Integer division groups ten codes per hue step of 15 degrees. For example,
                    // 21 gives (11 / 10) * 15 = 15 degrees and 249 gives 23 * 15 = 345 degrees, so
                    // there are 24 hues.
                    if (aci >= 10 && aci <= 249)
                    {
                        // 10..249: 24 hues, each with light/dark variants.
                        double hue = (aci - 10) / 10 * 15.0;
                        // Even codes get full value and odd codes get 0.65. For example, 21 is
                        // odd, so it is drawn with the darker variant.
                        double v = (aci % 2 == 0) ? 1.0 : 0.65;
                        return FromHsv(hue, 1.0, v);
                    }
                    if (aci >= 250 && aci <= 255)
                    {
                        // The grey ramp steps by 41. For example, 250 gives 51 and 252 gives 51 +
                        // 2 * 41 = 133.
                        int g = 51 + (aci - 250) * 41;
                        return Color.FromArgb(g, g, g);
                    }
                    // Zero, 256, negative values and anything above 255 end here.
                    return Color.Black;
                }

                /// <summary>
                /// This is the standard HSV to RGB conversion. AciToColor always passes s = 1, so p
                /// is always 0.
                /// </summary>
                private static Color FromHsv(double h, double s, double v)
                {
                    // hi picks the 60-degree sector and f is the position inside it. For example,
                    // h = 15 gives hi = 0 and f = 0.25.
                    int hi = (int)(h / 60) % 6;
                    double f = h / 60 - Math.Floor(h / 60);
                    // Channel values are truncated to int. Continuing h = 15 with v = 1: vv = 255,
                    // p = 0 and t = (1 - 0.75) * 255 = 63, so case 0 returns (255, 63, 0).
                    int vv = (int)(v * 255), p = (int)(v * (1 - s) * 255), q = (int)(v * (1 - f * s) * 255), t = (int)(v * (1 - (1 - f) * s) * 255);
                    switch (hi)
                    {
                        case 0: return Color.FromArgb(vv, t, p);
                        case 1: return Color.FromArgb(q, vv, p);
                        case 2: return Color.FromArgb(p, vv, t);
                        case 3: return Color.FromArgb(p, q, vv);
                        case 4: return Color.FromArgb(t, p, vv);
                        default: return Color.FromArgb(vv, p, q);
                    }
                }
            }

            /// <summary>
            /// 图层
            /// </summary>
            public class Layer
            {
                public string Name;
                public LineType LineType;
                public DxfColor DxfColor;

                public Layer(string name, LineType lineType, DxfColor dxfColor)
                {
                    Name = name;
                    LineType = lineType;
                    DxfColor = dxfColor;
                }
            }

            /// <summary>
            /// 块：名字与块内实体（坐标已减去块基点）
            /// </summary>
            public class Block
            {
                public string Name;
                /// <summary>
                /// Filled by Add while ReadEntities is inside a BLOCK/ENDBLK pair in the BLOCKS
                /// section.
                /// </summary>
                public List<DxfEntitie> Entities = new List<DxfEntitie>();
                public Block(string name) { Name = name; }
            }

            /// <summary>
            /// Dxf实体基类
            /// </summary>
            public abstract class DxfEntitie
            {
                /// <summary>
                /// The shared fields are set by each subclass constructor. Layer comes from
                /// GetLayer and is never null for entities built by CreateEntitie or
                /// CreatePolyline.
                /// </summary>
                public Layer Layer;
                public LineType LineType;
                public DxfColor DxfColor;

                /// <summary>
                /// 实体类型
                /// </summary>
                public abstract EntitieType ObjType { get; }

                /// <summary>
                /// Dxf实体对象表达形式：图形部分|线型部分
                /// </summary>
                /// <param name="insertPoints">外层到内层的插入点</param>
                /// <param name="rotationAngles">外层到内层的旋转角（度）</param>
                /// <param name="scales">外层到内层的缩放</param>
                /// <param name="insertLineType">外层块的线型（ByBlock 时使用）</param>
                /// <param name="insertColor">外层块的颜色（ByBlock 时使用）</param>
                /// <param name="getLineTypeDef">由实体得到实线或虚线</param>
                /// <param name="pMax">返回图形最大取值点</param>
                /// <param name="pMin">返回图形最小取值点</param>
                public abstract string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin);
            }

            #endregion

            #region -###### 直线与折线 ######

            /// <summary>
            /// 直线类
            /// </summary>
            private class line : DxfEntitie
            {
                public PointF StartPoint;
                public PointF EndPoint;

                public line(PointF startPoint, PointF endPoint, Layer layer, LineType linetype, DxfColor dxfColor)
                {
                    StartPoint = startPoint;
                    EndPoint = endPoint;
                    Layer = layer;
                    LineType = linetype;
                    DxfColor = dxfColor;
                }

                public override EntitieType ObjType { get { return EntitieType.Line; } }

                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin)
                {
                    // The bounds start as NaN so that any failure below leaves "no usable range"
                    // rather than stale values.
                    pMax = _pointNan;
                    pMin = _pointNan;
                    try
                    {
                        // Line style is resolved before the geometry, so a failure in the supplied
                        // delegate also lands in the catch below.
                        string lineDef = getLineTypeDef(this, insertLineType, insertColor).ToString();
                        // Both ends go through the full chain of nested insert transforms,
                        // innermost first, as PointTurn describes.
                        var st = PointTurn(StartPoint, insertPoints, rotationAngles, scales);
                        var ed = PointTurn(EndPoint, insertPoints, rotationAngles, scales);
                        // The bounds are the axis-aligned box of the two transformed end points.
                        // For example, (3, 1) and (0, 5) give a max of (3, 5) and a min of (0, 1).
                        pMax = new PointF(Math.Max(st.X, ed.X), Math.Max(st.Y, ed.Y));
                        pMin = new PointF(Math.Min(st.X, ed.X), Math.Min(st.Y, ed.Y));
                        // Coordinates are written with Convert.ToString. The style text follows
                        // the bar separator, and each part ends with a semicolon.
                        return string.Format(_formatLine, Convert.ToString(st.X), Convert.ToString(st.Y), Convert.ToString(ed.X), Convert.ToString(ed.Y), lineDef);
                    }
                    catch
                    {
                        // Any exception produces an empty string and NaN bounds. Callers that test
                        // for an empty string, like GetBlockInfoList, then skip the result.
                        pMax = _pointNan;
                        pMin = _pointNan;
                        return "";
                    }
                }
            }

            /// <summary>
            /// 折线类：Bulges 以起点序号记录该段的凸度
            /// </summary>
            private partial class polyline : DxfEntitie
            {
                /// <summary>
                /// The points are already in program coordinates: base point removed, zoomed and Y
                /// negated by Pt.
                /// </summary>
                public List<PointF> Points;
                /// <summary>
                /// 1 为闭合折线
                /// </summary>
                public int PolylineFlag;
                /// <summary>
                /// The key is the index of the segment's start point. Segments with no entry, or
                /// with a zero bulge from CreatePolyline, are straight.
                /// </summary>
                public Dictionary<int, double> Bulges;

                /// <summary>
                /// PolylineFlag arrives as bit 0 of group code 70, so it is only ever 0 or 1 for
                /// polylines built in this file.
                /// </summary>
                public polyline(List<PointF> points, Dictionary<int, double> bulges, int polylineFlag, Layer layer, LineType linetype, DxfColor dxfColor)
                {
                    Points = points;
                    Bulges = bulges;
                    PolylineFlag = polylineFlag;
                    Layer = layer;
                    LineType = linetype;
                    DxfColor = dxfColor;
                }

                public override EntitieType ObjType { get { return EntitieType.Polyline; } }
            }

            #endregion

            #region -###### 几何计算 ######

            /// <summary>
            /// 坐标变换：从最内层到最外层依次缩放、旋转（度，Dxf 方向）、平移
            /// </summary>
            public static PointF PointTurn(PointF point, List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales)
            {
                // Work in double and narrow to float once at the end, so repeated levels do not
                // lose precision.
                double x = point.X, y = point.Y;
                // Index 0 is the outermost insertion. Walking backwards applies the innermost
                // block's transform first and the outermost last. rotationAngles and scales need
                // at least as many entries as insertPoints.
                for (int i = insertPoints.Count - 1; i >= 0; i--)
                {
                    // Scale is applied before rotation and translation, so it acts in the block's
                    // own axes.
                    x *= scales[i].X;
                    y *= scales[i].Y;
                    // Y grows downward here, so a Dxf (anticlockwise) rotation is x' = x cos + y sin,
                    // y' = -x sin + y cos.
                    double a = rotationAngles[i] * Math.PI / 180;
                    double c = Math.Cos(a), s = Math.Sin(a);
                    // Worked example: point (1, 0), scale (2, 2), rotation 90, insert point (10,
                    // 0). Scaling gives (2, 0). With c = 0 and s = 1, nx = 0 and ny = -2. The
                    // result is (10, -2), which is above the insert point in Y-down coordinates,
                    // that is, anticlockwise in DXF terms.
                    double nx = x * c + y * s, ny = -x * s + y * c;
                    // Translation comes last, so this level's insert point is not itself scaled or
                    // rotated.
                    x = nx + insertPoints[i].X;
                    y = ny + insertPoints[i].Y;
                }
                return new PointF((float)x, (float)y);
            }

            public static PointF[] PointsTurn(PointF[] points, List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales)
            {
                // Each point gets the same transform chain independently, and a new array is
                // returned.
                return points.Select(p => PointTurn(p, insertPoints, rotationAngles, scales)).ToArray();
            }

            public static PointF[] PointsTurn(List<PointF> points, List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales)
            {
                return PointsTurn(points.ToArray(), insertPoints, rotationAngles, scales);
            }

            /// <summary>
            /// 半径随各层缩放放大（各层 |X| 与 |Y| 缩放相同时）
            /// </summary>
            public static double RadiusTurn(double radius, List<PointF> scales)
            {
                // Only the X scale is used, and its absolute value. For example, scales (2, 2) and
                // (0.5, 0.5) leave the radius unchanged, and a mirrored (-2, 2) still doubles it.
                foreach (var scl in scales)
                    radius *= Math.Abs(scl.X);
                return radius;
            }

            /// <summary>
            /// 点相对圆心的角度（度，0..360，Dxf 方向）
            /// </summary>
            public static double PointAngle(PointF centre, PointF point)
            {
                // This delegates to Suppose.PointAngle with the same arguments.
                return Suppose.PointAngle(centre, point);
            }

            /// <summary>
            /// 圆上指定角度（度）的点
            /// </summary>
            public static PointF AnglePoint(PointF centre, double radius, double angle)
            {
                // The radius and angle are narrowed to float before delegating to
                // Suppose.AnglePoint.
                return Suppose.AnglePoint(centre, (float)radius, (float)angle);
            }

            /// <summary>
            /// 角度 angle 是否在从 staA 逆时针到 endA 的范围内
            /// </summary>
            public static bool insideAngle(double angle, double staA, double endA)
            {
                // The sweep is the anticlockwise distance from staA to endA, folded into [0, 360).
                double sweep = Norm360(endA - staA);
                // Equal start and end angles are treated as a full circle, so every angle counts
                // as inside.
                if (sweep == 0)
                    sweep = 360;
                // Worked example: staA = 350 and endA = 10 give a sweep of 20. An angle of 5 maps
                // to Norm360(-345) = 15, which is inside. An angle of 180 maps to 190, which is
                // outside.
                return Norm360(angle - staA) <= sweep;
            }

            private static double Norm360(double a)
            {
                // In C# the % operator keeps the sign of the dividend, so -30 % 360 is -30. The
                // next line then turns it into 330.
                a %= 360;
                return a < 0 ? a + 360 : a;
            }

            /// <summary>
            /// 由弦的两端与凸度（正值，逆时针）求圆心与半径
            /// </summary>
            public static bool GetArc(PointF startPoint, PointF endPoint, double bulge, out PointF centre, out double radius)
            {
                // NaN outputs are kept when the method returns false.
                centre = _pointNan;
                radius = double.NaN;
                // Work in Dxf orientation (Y up), then turn the centre back.
                double sx = startPoint.X, sy = -startPoint.Y, ex = endPoint.X, ey = -endPoint.Y;
                // dx and dy are taken after flipping Y, so the perpendicular below points to the
                // DXF left side of the chord.
                double dx = ex - sx, dy = ey - sy;
                double d = Math.Sqrt(dx * dx + dy * dy);
                // A zero-length chord or a zero bulge has no arc to compute, so the method returns
                // false.
                if (d == 0 || bulge == 0)
                    return false;
                // h is the signed distance from the chord midpoint to the centre along the left
                // normal (-dy, dx) / d. A bulge of 1 (a half circle) gives h = 0, so the centre
                // lies on the chord.
                double h = d * (1 - bulge * bulge) / (4 * bulge);
                // The centre is the chord midpoint moved by h along the normal. The normal's x
                // part is -dy / d and its y part is dx / d.
                double cx = (sx + ex) / 2 - dy / d * h;
                double cy = (sy + ey) / 2 + dx / d * h;
                // The radius carries the sign of bulge. Example: chord (0,0) to (2,0) with bulge 1
                // gives d = 2, h = 0, centre (1, 0) and radius 2 * 2 / 4 = 1.
                radius = d * (1 + bulge * bulge) / (4 * bulge);
                // Y is negated again to return to program coordinates.
                centre = new PointF((float)cx, (float)-cy);
                return true;
            }

            /// <summary>
            /// 椭圆（或圆）上从 startParam 到 endParam（弧度，逆时针）的点
            /// </summary>
            /// <param name="majorX">长轴端点相对中心的偏移X</param>
            /// <param name="majorY">长轴端点相对中心的偏移Y</param>
            /// <param name="ratio">短轴与长轴之比</param>
            public static PointF[] GetEllipsePoints(double cx, double cy, double majorX, double majorY, double ratio, double startParam, double endParam)
            {
                // The sweep is forced into (0, 2π]. Equal or reversed parameters wrap forward, so
                // equal start and end give a full ellipse.
                double sweep = endParam - startParam;
                while (sweep <= 0)
                    sweep += Math.PI * 2;
                // The step is at most 2 degrees and there are at least 8 segments. A full ellipse
                // gives ceil(2π / (π / 90)) = 180 segments and 181 points, with the last point
                // repeating the first.
                int n = Math.Max(8, (int)Math.Ceiling(sweep / (Math.PI / 90)));
                var pts = new PointF[n + 1];
                for (int i = 0; i <= n; i++)
                {
                    double t = startParam + sweep * i / n;
                    double c = Math.Cos(t), s = Math.Sin(t);
                    // The minor-axis vector is ratio * (majorY, -majorX). In these Y-down
                    // coordinates that is the major axis turned 90 degrees anticlockwise in the
                    // DXF sense, scaled by ratio.
                    pts[i] = new PointF((float)(cx + majorX * c + ratio * majorY * s), (float)(cy + majorY * c - ratio * majorX * s));
                }
                return pts;
            }

            /// <summary>
            /// 简化点：去掉与上一保留点距离小于 tolerance 的点，以及离前后连线小于 tolerance 的点
            /// </summary>
            public static PointF[] ReducePointsDegree(PointF[] points, double tolerance)
            {
                // Arrays of two or fewer points are returned as a copy, unchanged.
                if (points.Length <= 2)
                    return points.ToArray();
                // The first and last points are always kept, so a line's end points never move.
                var res = new List<PointF> { points[0] };
                for (int i = 1; i < points.Length - 1; i++)
                {
                    // a is the last kept point and b is the next original point. Each test is
                    // therefore made against what has survived so far, not against the original
                    // neighbours.
                    var a = res[res.Count - 1];
                    var p = points[i];
                    var b = points[i + 1];
                    // Points closer than tolerance to the last kept point are dropped.
                    if (Dist(a, p) < tolerance)
                        continue;
                    double ab = Dist(a, b);
                    // off is the perpendicular distance from p to the line a-b, found as |cross
                    // product| / |ab|. When a and b coincide, it falls back to the plain distance
                    // from a to p.
                    double off = ab == 0 ? Dist(a, p) : Math.Abs((b.X - a.X) * (a.Y - p.Y) - (a.X - p.X) * (b.Y - a.Y)) / ab;
                    // A point on the chord to the next one is dropped, unless it turns back.
                    if (off < tolerance && (p.X - a.X) * (b.X - p.X) + (p.Y - a.Y) * (b.Y - p.Y) >= 0)
                        continue;
                    // For example, with a = (0,0), p = (1, 0.001), b = (2,0) and tolerance 0.03,
                    // off = 0.001 and the dot product is positive, so p is dropped. With p = (2,0)
                    // and b = (1,0), off = 0 but the dot product is -2, so the tip is kept.
                    res.Add(p);
                }
                // The last original point is appended whatever the tests above decided.
                res.Add(points[points.Length - 1]);
                return res.ToArray();
            }

            private static double Dist(PointF a, PointF b)
            {
                double dx = a.X - b.X, dy = a.Y - b.Y;
                return Math.Sqrt(dx * dx + dy * dy);
            }

            /// <summary>
            /// 折线表达式：polyline:x1,y1,x2,y2...;|线型;
            /// </summary>
            public static string GetPolyLineExpress(PointF[] points, string lineDef)
            {
                // Each point becomes "x,y" and the pairs are joined with commas. For example,
                // (0,0) and (1,2) give polyline:0,0,1,2;| followed by the style and a semicolon.
                var coords = string.Join(",", points.Select(p => Convert.ToString(p.X) + "," + Convert.ToString(p.Y)));
                return string.Format(_formatPolyLine, coords, lineDef);
            }

            /// <summary>
            /// 样条曲线取点（de Boor）：knotsDiff/knotsDiffNums 为不同节点值及其重数，knotTails 为次数
            /// </summary>
            public static List<PointF[]> GetSpLinePointArrs(int knotTails, double[] knotsDiff, int[] knotsDiffNums, PointF[] controlPoints, double[] weights, double precision)
            {
                var res = new List<PointF[]>();
                int p = knotTails;
                // The knot vector is rebuilt from distinct values and their counts. For example,
                // {0, 1} with counts {4, 4} gives 0,0,0,0,1,1,1,1.
                var knots = new List<double>();
                for (int i = 0; i < knotsDiff.Length; i++)
                    for (int j = 0; j < knotsDiffNums[i]; j++)
                        knots.Add(knotsDiff[i]);
                int n = controlPoints.Length;
                // The degree must be at least 1, there must be more control points than the
                // degree, and the knot count must equal n + p + 1. For example, a cubic with 4
                // control points needs 8 knots. Otherwise an empty list comes back.
                if (p < 1 || n <= p || knots.Count != n + p + 1)
                    return res;
                // Samples per span grow with the square root of precision. For example, precision
                // 100 gives ceil(10) * 2 = 20, and anything at or below 4 gives the floor of 4.
                int perSpan = Math.Max(4, (int)Math.Ceiling(Math.Sqrt(precision)) * 2);
                var pts = new List<PointF>();
                // Only spans p to n - 1 lie inside the valid parameter range. For the 8-knot cubic
                // above, that is just span 3, from 0 to 1, which yields 21 points.
                for (int span = p; span < n; span++)
                {
                    double u0 = knots[span], u1 = knots[span + 1];
                    // Zero-length spans come from repeated knots and add no samples.
                    if (u1 <= u0)
                        continue;
                    // After the first span, sampling starts at k = 1, because the span's start
                    // equals the previous span's end point and would otherwise be duplicated.
                    for (int k = pts.Count == 0 ? 0 : 1; k <= perSpan; k++)
                        pts.Add(DeBoor(span, u0 + (u1 - u0) * k / perSpan, p, knots, controlPoints, weights));
                }
                // All spans are gathered into one array, so the result holds at most one point
                // array.
                if (pts.Count > 0)
                    res.Add(pts.ToArray());
                return res;
            }

            private static PointF DeBoor(int span, double u, int p, List<double> knots, PointF[] cps, double[] weights)
            {
                // These are homogeneous coordinates. Each control point is multiplied by its
                // weight, and weights must have an entry for every control point index used.
                var x = new double[p + 1];
                var y = new double[p + 1];
                var w = new double[p + 1];
                // Only the p + 1 control points from span - p to span affect the curve on this
                // span.
                for (int j = 0; j <= p; j++)
                {
                    var c = cps[span - p + j];
                    double wt = weights[span - p + j];
                    x[j] = c.X * wt;
                    y[j] = c.Y * wt;
                    w[j] = wt;
                }
                // Each round r blends neighbours in place from the top down, so x[j - 1] still
                // holds the previous round's value when it is read.
                for (int r = 1; r <= p; r++)
                    for (int j = p; j >= r; j--)
                    {
                        int i = span - p + j;
                        // i is the global control point index for slot j, and den is the knot span
                        // that the blend is measured against.
                        double den = knots[i + p - r + 1] - knots[i];
                        // A zero denominator comes from repeated knots. The weight is then taken
                        // as 0, which keeps the lower neighbour.
                        double a = den == 0 ? 0 : (u - knots[i]) / den;
                        x[j] = (1 - a) * x[j - 1] + a * x[j];
                        y[j] = (1 - a) * y[j - 1] + a * y[j];
                        w[j] = (1 - a) * w[j - 1] + a * w[j];
                    }
                // Dividing by the blended weight turns the homogeneous result back into a point.
                // For a curve with all weights 1 this divides by 1.
                return new PointF((float)(x[p] / w[p]), (float)(y[p] / w[p]));
            }

            #endregion

            #region -###### 文件读取 ######

            /// <summary>
            /// Layer and block names are matched without regard to case, so "Wall" and "WALL" share
            /// one entry.
            /// </summary>
            private readonly Dictionary<string, Layer> _layers = new Dictionary<string, Layer>(StringComparer.OrdinalIgnoreCase);
            private readonly Dictionary<string, Block> _blocks = new Dictionary<string, Block>(StringComparer.OrdinalIgnoreCase);
            /// <summary>
            /// 模型空间的实体
            /// </summary>
            private readonly List<DxfEntitie> _entities = new List<DxfEntitie>();
            /// <summary>
            /// The zoom is applied once in Pt and to radii and axis vectors at read time, so stored
            /// entities are already at the final scale.
            /// </summary>
            private readonly double _zoom;

            /// <summary>
            /// 由 Dxf 文本的各行读入（组码与值交替）
            /// </summary>
            public DxfInfo(string[] lines, double zoom)
            {
                // The zoom must be set before ReadEntities runs, because Pt reads it.
                _zoom = zoom;
                var pairs = new List<KeyValuePair<int, string>>();
                // Lines are taken two at a time as code and value. A trailing unpaired line is
                // ignored.
                for (int i = 0; i + 1 < lines.Length; i += 2)
                {
                    int code;
                    // A non-numeric code line throws, and the message gives its 1-based line
                    // number.
                    if (!int.TryParse(lines[i].Trim(), out code))
                        throw new FormatException("Dxf group code expected at line " + (i + 1));
                    // Values are trimmed, so leading and trailing spaces in names and text are
                    // lost.
                    pairs.Add(new KeyValuePair<int, string>(code, lines[i + 1].Trim()));
                }
                // Layers are read first. Otherwise GetLayer would create default layers while
                // reading entities, ReadLayers would later replace those dictionary entries, and
                // the entities would keep the defaults.
                ReadLayers(pairs);
                ReadEntities(pairs);
            }

            /// <summary>
            /// 每个模型空间的块插入生成一段文本（缩放为实际所需比例，插入信息只留镜像方向）
            /// </summary>
            public List<string> GetBlockInfoList()
            {
                // Only entities in model space are scanned. Insertions nested inside blocks are
                // not listed on their own.
                var res = new List<string>();
                foreach (var ins in _entities.OfType<insert>())
                {
                    PointF pMax, pMin;
                    string str = ins.ExpressionBlockInfoScale(GetLineTypeDef, out pMax, out pMin);
                    // An empty string is treated as "no output" and left out. The returned bounds
                    // are not used here.
                    if (str != "")
                        res.Add(str);
                }
                return res;
            }

            /// <summary>
            /// 线型名解析后为空或 CONTINUOUS 时为实线，其它为虚线
            /// </summary>
            private static LineTypeDef GetLineTypeDef(DxfEntitie entitie, LineType insertLineType, Color insertColor)
            {
                // ByLayer takes the layer's line type and ByBlock takes the enclosing insertion's
                // line type. Any other name stands as written.
                LineType lt = entitie.LineType;
                if (lt != null && lt.Name.Equals("ByLayer", StringComparison.OrdinalIgnoreCase))
                    lt = entitie.Layer != null ? entitie.Layer.LineType : null;
                else if (lt != null && lt.Name.Equals("ByBlock", StringComparison.OrdinalIgnoreCase))
                    lt = insertLineType;
                // Unresolved or still-symbolic names count as solid. For example, an entity marked
                // ByLayer on a layer with DASHED gives dash, while ByBlock under an insertion
                // marked ByLayer gives solid.
                if (lt == null || lt.Name == "" || lt.Name.Equals("CONTINUOUS", StringComparison.OrdinalIgnoreCase)
                    || lt.Name.Equals("ByLayer", StringComparison.OrdinalIgnoreCase) || lt.Name.Equals("ByBlock", StringComparison.OrdinalIgnoreCase))
                    return LineTypeDef.solid;
                return LineTypeDef.dash;
            }

            private static double Num(string s)
            {
                // Numbers are parsed with the invariant culture, so a dot is always the decimal
                // point. Text that is not a number throws.
                return double.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture);
            }

            private void ReadLayers(List<KeyValuePair<int, string>> pairs)
            {
                for (int i = 0; i < pairs.Count; i++)
                {
                    // Only objects whose code-0 value is LAYER are handled. These are the entries
                    // of the layer table, wherever they appear.
                    if (pairs[i].Key != 0 || pairs[i].Value != "LAYER")
                        continue;
                    // The defaults when codes are missing are the CONTINUOUS line type and color
                    // 7.
                    string name = null, lt = "CONTINUOUS";
                    int color = 7;
                    int j = i + 1;
                    for (; j < pairs.Count && pairs[j].Key != 0; j++)
                    {
                        if (pairs[j].Key == 2) name = pairs[j].Value;
                        else if (pairs[j].Key == 6) lt = pairs[j].Value;
                        else if (pairs[j].Key == 62) color = Math.Abs(int.Parse(pairs[j].Value));
                    }
                    // An entry without a name is skipped. A repeated name replaces the earlier
                    // layer.
                    if (name != null)
                        _layers[name] = new Layer(name, new LineType(lt), new DxfColor(color));
                    // Setting i to j - 1 means the loop's increment lands on the next code-0 pair,
                    // so no object is skipped.
                    i = j - 1;
                }
            }

            private Layer GetLayer(string name)
            {
                Layer layer;
                // A name that is not in the layer table gets a default layer (CONTINUOUS, color
                // 7). The new layer is cached so that later entities share the same instance.
                if (!_layers.TryGetValue(name, out layer))
                {
                    layer = new Layer(name, new LineType("CONTINUOUS"), new DxfColor(7));
                    _layers[name] = layer;
                }
                return layer;
            }

            private Block GetBlock(string name)
            {
                Block block;
                // Blocks are created on first mention. An INSERT read before its BLOCK definition
                // refers to the same object that the definition later fills. A block that is never
                // defined stays empty.
                if (!_blocks.TryGetValue(name, out block))
                {
                    block = new Block(name);
                    _blocks[name] = block;
                }
                return block;
            }

            /// <summary>
            /// 读 BLOCKS 与 ENTITIES 段：块内实体进入块（减去基点），ENTITIES 段的实体进入模型空间
            /// </summary>
            private void ReadEntities(List<KeyValuePair<int, string>> pairs)
            {
                // These three variables are the parser state. section comes from the SECTION name,
                // and block and basePoint are set between BLOCK and ENDBLK.
                string section = null;
                Block block = null;
                PointF basePoint = PointF.Empty;
                int i = 0;
                while (i < pairs.Count)
                {
                    var pr = pairs[i];
                    // Pairs before the first code 0 are skipped. After that, i always lands on a
                    // code-0 pair.
                    if (pr.Key != 0) { i++; continue; }
                    // Collect this object's group codes up to the next code 0.
                    int j = i + 1;
                    while (j < pairs.Count && pairs[j].Key != 0) j++;
                    // codes holds this object's own pairs, without the code-0 line that names it.
                    var codes = pairs.GetRange(i + 1, j - i - 1);
                    string type = pr.Value;
                    // The section name is taken from the first code 2 of the SECTION object. A
                    // SECTION without one gives null, and its contents are then ignored.
                    if (type == "SECTION")
                        section = codes.Where(c => c.Key == 2).Select(c => c.Value).FirstOrDefault();
                    else if (type == "ENDSEC")
                        section = null;
                    else if (section == "BLOCKS" && type == "BLOCK")
                    {
                        // A BLOCK without a code 2 name throws here, from First.
                        block = GetBlock(codes.First(c => c.Key == 2).Value);
                        // The base point is kept in raw, unzoomed units. Pt subtracts it before
                        // applying the zoom.
                        basePoint = new PointF((float)First(codes, 10, 0), (float)First(codes, 20, 0));
                    }
                    else if (section == "BLOCKS" && type == "ENDBLK")
                        block = null;
                    else if (section == "ENTITIES" || (section == "BLOCKS" && block != null))
                    {
                        // Entities inside a block are shifted so the block's base point becomes
                        // the origin. Model-space entities keep their coordinates. Entities in
                        // other sections, or in BLOCKS outside any block, are dropped.
                        var offset = section == "BLOCKS" ? basePoint : PointF.Empty;
                        if (type == "POLYLINE")
                        {
                            // Old-style polyline: VERTEX objects follow up to SEQEND.
                            var vertices = new List<List<KeyValuePair<int, string>>>();
                            // Following VERTEX objects are consumed. The loop stops at SEQEND,
                            // which is then read as an ordinary object and yields nothing.
                            while (j < pairs.Count && pairs[j].Value == "VERTEX")
                            {
                                int k = j + 1;
                                while (k < pairs.Count && pairs[k].Key != 0) k++;
                                vertices.Add(pairs.GetRange(j + 1, k - j - 1));
                                j = k;
                            }
                            // A POLYLINE with fewer than two vertices gives null and is not added.
                            var ent = CreatePolyline(codes, vertices, offset);
                            if (ent != null) Add(block, ent);
                        }
                        else
                        {
                            var ent = CreateEntitie(type, codes, offset);
                            if (ent != null) Add(block, ent);
                        }
                    }
                    // j points at the next code-0 pair, or past the end, including after any
                    // consumed vertices.
                    i = j;
                }
            }

            private void Add(Block block, DxfEntitie ent)
            {
                // A null block means model space.
                if (block != null) block.Entities.Add(ent);
                else _entities.Add(ent);
            }

            private static double First(List<KeyValuePair<int, string>> codes, int code, double def)
            {
                // Only the first occurrence of a code is read. A missing code gives def, and a bad
                // number throws from Num.
                foreach (var c in codes)
                    if (c.Key == code) return Num(c.Value);
                return def;
            }

            /// <summary>
            /// Dxf 坐标转为本程序坐标：减去块基点，乘缩放，Y 取反（向下为正）
            /// </summary>
            private PointF Pt(double x, double y, PointF offset)
            {
                // For example, offset (10, 5), zoom 2 and DXF point (12, 8) give ((12 - 10) * 2,
                // -(8 - 5) * 2) = (4, -6).
                return new PointF((float)((x - offset.X) * _zoom), (float)(-(y - offset.Y) * _zoom));
            }

            private void Common(List<KeyValuePair<int, string>> codes, out Layer layer, out LineType lineType, out DxfColor color)
            {
                // When codes are missing, the entity falls back to layer "0", line type ByLayer
                // and color 256 (by layer).
                layer = GetLayer(codes.Where(c => c.Key == 8).Select(c => c.Value).FirstOrDefault() ?? "0");
                lineType = new LineType(codes.Where(c => c.Key == 6).Select(c => c.Value).FirstOrDefault() ?? "ByLayer");
                // The color code is parsed as a double and truncated to int.
                color = new DxfColor((int)First(codes, 62, DxfColor.ColorByLayer));
            }

            private DxfEntitie CreateEntitie(string type, List<KeyValuePair<int, string>> codes, PointF offset)
            {
                Layer layer; LineType lt; DxfColor color;
                Common(codes, out layer, out lt, out color);
                switch (type)
                {
                    case "LINE":
                        // Codes 10/20 give the start point and 11/21 give the end point.
                        return new line(Pt(First(codes, 10, 0), First(codes, 20, 0), offset), Pt(First(codes, 11, 0), First(codes, 21, 0), offset), layer, lt, color);
                    case "ARC":
                        // The radius is zoomed here. The angles from codes 50 and 51 are kept in
                        // degrees as read, and a missing end angle defaults to 360.
                        return new arc(Pt(First(codes, 10, 0), First(codes, 20, 0), offset), First(codes, 40, 0) * _zoom, First(codes, 50, 0), First(codes, 51, 360), layer, lt, color);
                    case "CIRCLE":
                        return new circle(Pt(First(codes, 10, 0), First(codes, 20, 0), offset), First(codes, 40, 0) * _zoom, layer, lt, color);
                    case "ELLIPSE":
                        {
                            // The major axis is a vector relative to the centre. It is zoomed and
                            // its Y negated, but the base point is not subtracted.
                            var major = new PointF((float)(First(codes, 11, 0) * _zoom), (float)(-First(codes, 21, 0) * _zoom));
                            // When missing, the ratio defaults to 1, the start parameter to 0 and
                            // the end parameter to 2π (radians), which is a full ellipse.
                            return new ellipse(Pt(First(codes, 10, 0), First(codes, 20, 0), offset), major, First(codes, 40, 1), First(codes, 41, 0), First(codes, 42, Math.PI * 2), layer, lt, color);
                        }
                    case "SOLID":
                        {
                            // Corner order 1, 2, 4, 3 walks the outline; the first point closes it.
                            var p1 = Pt(First(codes, 10, 0), First(codes, 20, 0), offset);
                            var p2 = Pt(First(codes, 11, 0), First(codes, 21, 0), offset);
                            var p3 = Pt(First(codes, 12, 0), First(codes, 22, 0), offset);
                            // When code 13/23 is missing, the fourth corner repeats the third, so
                            // a three-corner solid becomes a closed triangle.
                            var p4 = Pt(First(codes, 13, First(codes, 12, 0)), First(codes, 23, First(codes, 22, 0)), offset);
                            // Corner order 1, 2, 4, 3 walks the outline, and the first point
                            // closes it.
                            return new solid(new[] { p1, p2, p4, p3, p1 }, layer, lt, color);
                        }
                    case "LWPOLYLINE":
                        {
                            var points = new List<PointF>();
                            var bulges = new Dictionary<int, double>();
                            double x = 0;
                            foreach (var c in codes)
                            {
                                // Code 10 holds x until its code 20 arrives to make a point. Code
                                // 42 attaches a bulge to the vertex just added, that is, to the
                                // segment starting there.
                                if (c.Key == 10) x = Num(c.Value);
                                else if (c.Key == 20) points.Add(Pt(x, Num(c.Value), offset));
                                else if (c.Key == 42 && points.Count > 0) bulges[points.Count - 1] = Num(c.Value);
                            }
                            // A polyline with fewer than two points is dropped.
                            if (points.Count < 2) return null;
                            // Only bit 0 of code 70 is kept, as the closed flag.
                            return new polyline(points, bulges, (int)First(codes, 70, 0) & 1, layer, lt, color);
                        }
                    case "SPLINE":
                        {
                            // Knots are passed here as the raw list, one value per code 40,
                            // without the distinct-value and count form.
                            var knots = codes.Where(c => c.Key == 40).Select(c => Num(c.Value)).ToArray();
                            var weights = codes.Where(c => c.Key == 41).Select(c => Num(c.Value)).ToArray();
                            var cps = new List<PointF>();
                            var fits = new List<PointF>();
                            double x = 0;
                            foreach (var c in codes)
                            {
                                // The same x variable serves both control points (10/20) and fit
                                // points (11/21), so each Y pairs with the most recent X code.
                                if (c.Key == 10 || c.Key == 11) x = Num(c.Value);
                                else if (c.Key == 20) cps.Add(Pt(x, Num(c.Value), offset));
                                else if (c.Key == 21) fits.Add(Pt(x, Num(c.Value), offset));
                            }
                            // When missing, the degree defaults to 3, the closed bit to 8 & 1 = 0,
                            // and the three tolerances (codes 42, 43, 44) to 1e-10.
                            return new spline(knots, cps.ToArray(), weights, (int)First(codes, 71, 3), fits.ToArray(), layer, lt, color,
                                (int)First(codes, 70, 8) & 1, First(codes, 42, 0.0000000001), First(codes, 43, 0.0000000001), First(codes, 44, 0.0000000001));
                        }
                    case "INSERT":
                        {
                            // An insertion with no block name is dropped.
                            var name = codes.Where(c => c.Key == 2).Select(c => c.Value).FirstOrDefault();
                            if (name == null) return null;
                            // The X and Y scales default to 1 and the rotation to 0 degrees. Codes
                            // 41, 42 and 50 are read as written, with no zoom.
                            return new insert(GetBlock(name), Pt(First(codes, 10, 0), First(codes, 20, 0), offset), First(codes, 41, 1), First(codes, 42, 1), First(codes, 50, 0), layer, lt, color);
                        }
                }
                // Types not listed above, SEQEND among them, give null and are not stored.
                return null;
            }

            private DxfEntitie CreatePolyline(List<KeyValuePair<int, string>> codes, List<List<KeyValuePair<int, string>>> vertices, PointF offset)
            {
                Layer layer; LineType lt; DxfColor color;
                Common(codes, out layer, out lt, out color);
                var points = new List<PointF>();
                var bulges = new Dictionary<int, double>();
                foreach (var v in vertices)
                {
                    // The bulge is read before the point is added, so it is keyed by this vertex's
                    // own index. A zero bulge is not stored.
                    double b = First(v, 42, 0);
                    if (b != 0) bulges[points.Count] = b;
                    points.Add(Pt(First(v, 10, 0), First(v, 20, 0), offset));
                }
                if (points.Count < 2) return null;
                // As for LWPOLYLINE, only bit 0 of the POLYLINE's code 70 is kept, as the closed
                // flag.
                return new polyline(points, bulges, (int)First(codes, 70, 0) & 1, layer, lt, color);
            }

            #endregion
        }
    }
}
