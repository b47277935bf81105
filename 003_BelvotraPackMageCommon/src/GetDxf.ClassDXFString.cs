/*
 * Turns DXF splines, solids and block inserts into the text form returned by
 * DxfEntitie.Expression, and reports each shape's bounding box through pMax and pMin. Points pass
 * through a transform chain of insert points, rotation angles and scales. An insert copies the
 * chain, adds its own step and calls Expression on each entity of its block, so nested blocks
 * recurse one level per insert. The text is a geometry section, then _apartAttrCh, then an
 * attribute section with one line-type entry per _endCh in the geometry. Empty output or any
 * exception gives an empty string with both bounds set to _pointNan, and the insert methods skip
 * such children.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Dxf文本字符串获取部分
    /// </summary>
    public partial class GetDxfStr
    {
        public partial class DxfInfo
        {
            private partial class spline : DxfEntitie
            {
                /// <summary>
                /// Sorts the knots ascending so equal values sit together, then collapses them into
                /// distinct values (KnotsDiff) and their multiplicities (KnotsDiffNums). For
                /// example, knots 0,0,0,0,1,2,2,2,2 give KnotsDiff 0,1,2 and KnotsDiffNums 4,1,4,
                /// and an empty knot array leaves both empty.
                /// </summary>
                public spline(double[] knots, PointF[] controlPoints, double[] weights, int degree, PointF[] fitPoints, Layer layer, LineType linetype, DxfColor dxfColor, int splineFlag = 8, double knotTolerance = 0.0000000001, double controlPointTolerance = 0.0000000001, double fitTolerance = 0.0000000001) {
                    KnotsDef = knots.OrderBy(p => p).ToArray();
                    List<double> knotsDiff = new List<double>();
                    List<int> knotsDiffNums = new List<int>();

                    if (KnotsDef.Length != 0) {
                        int count = 0;
                        knotsDiff.Add(KnotsDef.First());
                        knotsDiffNums.Add(++count);
                        for (int i = 1; i < KnotsDef.Length; i++) {
                            // count is the length of the current run. A new distinct value resets
                            // it to 0 and at once increments it to 1, so each entry ends as the
                            // full length of its run.
                            if (KnotsDef[i] == knotsDiff.Last()) knotsDiffNums[knotsDiffNums.Count - 1] = ++count;
                            else {
                                knotsDiff.Add(KnotsDef[i]);
                                count = 0;
                                knotsDiffNums.Add(++count);
                            }
                        }
                    }

                    KnotsDiff = knotsDiff.ToArray();
                    KnotsDiffNums = knotsDiffNums.ToArray();
                    // ToArray makes new arrays, so later changes to the caller's arrays do not
                    // reach this entity.
                    ControlPoints = controlPoints.ToArray();

                    // Weights must pair one-to-one with control points. On any length mismatch,
                    // such as an empty weights array for a non-empty point set, every weight
                    // becomes 1 and the curve is treated as non-rational.
                    if (weights.Length != controlPoints.Length) {
                        List<double> ws = new List<double>();
                        foreach (var c in controlPoints) ws.Add(1);
                        Weights = ws.ToArray();
                    }
                    else Weights = weights.ToArray();


                    Degree = degree;
                    FitPoints = fitPoints.ToArray();
                    SplineFlag = splineFlag;
                    KnotTolerance = knotTolerance;
                    ControlPointTolerance = controlPointTolerance;
                    FitTolerance = fitTolerance;

                    this.Layer = layer;
                    this.LineType = linetype;
                    this.DxfColor = dxfColor;
                }


                /// <summary>
                /// Field initializers run before the constructor body, which always overwrites
                /// these three with its arguments; the argument defaults are the same value.
                /// </summary>
                public double KnotTolerance = 0.0000000001;
                public double ControlPointTolerance = 0.0000000001;
                public double FitTolerance = 0.0000000001;

                public override EntitieType ObjType {
                    get {
                        return EntitieType.Spline;
                    }
                }

                /// <summary>
                /// Samples the curve through GetSpLinePointArrs as a list of point runs, pins the
                /// runs to the first and last fit points, closes the curve when flagged, simplifies
                /// each run and writes it as a polyline. Only the geometry part of each polyline is
                /// kept, and the attribute section is rebuilt afterwards from this entity's
                /// resolved line type.
                /// </summary>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    string ex = "";
                    pMax = _pointNan;
                    pMin = _pointNan;

                    try {
                        // The line type is resolved once, from this entity together with the line
                        // type and color inherited from the enclosing insert.
                        string lineType = getLineTypeDef(this, insertLineType, insertColor).ToString();
                        // For a consistent B-spline the knot count equals the control point count
                        // plus degree plus one, so this value is the degree: 9 knots and 5 control
                        // points give 3.
                        int knotTails = KnotsDef.Length - ControlPoints.Length - 1;
                        // Control points are transformed before evaluation, so the sampled points
                        // are already in the caller's coordinates and the bounds below need no
                        // further transform.
                        var pts = GetSpLinePointArrs(knotTails, KnotsDiff, KnotsDiffNums, PointsTurn(ControlPoints, insertPoints, rotationAngles, scales), Weights, _pointPrecision);
                        // With no runs, ex stays empty and both bounds stay _pointNan.
                        if (pts.Count > 0) {
                            // When fit points exist, the curve's ends are forced onto the
                            // transformed first and last fit points, by prepending or appending
                            // each one only when the sampled end differs from it exactly.
                            if (FitPoints.Length != 0) {
                                var fp = PointTurn(FitPoints.First(), insertPoints, rotationAngles, scales);
                                if (pts.First().First() != fp) {
                                    var firstSpline = pts.First().ToList();
                                    firstSpline.Insert(0, fp);
                                    pts[0] = firstSpline.ToArray();
                                }

                                fp = PointTurn(FitPoints.Last(), insertPoints, rotationAngles, scales);
                                if (pts.Last().Last() != fp) {
                                    var lastSpine = pts.Last().ToList();
                                    lastSpine.Add(fp);
                                    pts[pts.Count - 1] = lastSpine.ToArray();
                                }
                            }

                            // Any flag value that includes the closed bit, such as 1 or 9, closes
                            // the curve.
                            if ((SplineFlag & 1) == 1) {
                                // Appends the curve's start point to the last run, unless that run
                                // already ends there exactly.
                                if (pts.Last().Last() != pts.First().First()) {
                                    var lastSpine = pts.Last().ToList();
                                    lastSpine.Add(pts.First().First());
                                    pts[pts.Count - 1] = lastSpine.ToArray();
                                }
                            }

                            // Bounds start at the opposite float extremes so that the first point
                            // replaces them; if no point is seen, they stay at these extremes.
                            pMax = new PointF(float.MinValue, float.MinValue);
                            pMin = new PointF(float.MaxValue, float.MaxValue);
                            StringBuilder sb = new StringBuilder();
                            foreach (var pt in pts) {

                                // Each run is reduced with a tolerance of 3 divided by
                                // _pointPrecision, so a larger precision value gives a smaller
                                // tolerance. Bounds come from the reduced points, because those
                                // are what gets written.
                                var pptt2s = ReducePointsDegree(pt, 3d / _pointPrecision);

                                foreach (var p in pptt2s) {
                                    if (p.X > pMax.X) pMax.X = p.X;
                                    if (p.X < pMin.X) pMin.X = p.X;
                                    if (p.Y > pMax.Y) pMax.Y = p.Y;
                                    if (p.Y < pMin.Y) pMin.Y = p.Y;
                                }

                                // Split(...)[0] keeps only the text before the first _apartAttrCh,
                                // dropping the attribute part that GetPolyLineExpress attaches.
                                sb.Append(GetPolyLineExpress(pptt2s, lineType).Split(_apartAttrCh)[0]);
                            }

                            // Bounds still at the starting extremes mean no point was written, so
                            // the entity yields no text.
                            if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                                pMax = _pointNan;
                                pMin = _pointNan;
                                ex = "";
                            }
                            else {
                                // Writes the separator, then one lineType entry closed by _endCh
                                // for every _endCh counted in the text so far; two polyline
                                // records therefore get two entries.
                                sb.Append(_apartAttrCh);
                                int num = sb.ToString().Count(p => p == _endCh);
                                for (int i = 0; i < num; i++) sb.AppendFormat("{0}{1}", lineType, _endCh);
                                ex = sb.ToString();
                            }
                        }
                    }
                    catch {
                        pMax = _pointNan;
                        pMin = _pointNan;
                        ex = "";
                    }

                    return ex;
                }

            }

            /// <summary>
            /// A filled outline, written as one polyline with the line type resolved for it.
            /// </summary>
            private class solid : DxfEntitie
            {
                /// <summary>
                /// Points is set only when the first and last points are equal; otherwise it stays
                /// null. An empty array makes First throw InvalidOperationException here.
                /// </summary>
                public solid(PointF[] points, Layer layer, LineType linetype, DxfColor dxfColor) {

                    if (points.First() == points.Last()) this.Points = points.ToArray();

                    this.Layer = layer;
                    this.LineType = linetype;
                    this.DxfColor = dxfColor;
                }

                public PointF[] Points;

                public override EntitieType ObjType {
                    get {
                        return EntitieType.Solid;
                    }
                }

                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    string ex = "";
                    pMax = _pointNan;
                    pMin = _pointNan;
                    try {
                        // Bounds start from the first transformed point rather than from float
                        // extremes, so a single point already gives a box of zero size.
                        var pts = PointsTurn(Points, insertPoints, rotationAngles, scales);
                        pMax = pts.First();
                        pMin = pts.First();
                        foreach (var p in pts) {
                            if (p.X > pMax.X) pMax.X = p.X;
                            if (p.X < pMin.X) pMin.X = p.X;
                            if (p.Y > pMax.Y) pMax.Y = p.Y;
                            if (p.Y < pMin.Y) pMin.Y = p.Y;
                        }
                        if (pMax == _pointNan || pMin == _pointNan) {
                            pMax = _pointNan;
                            pMin = _pointNan;
                            ex = "";
                        }
                        else ex = GetPolyLineExpress(pts, getLineTypeDef(this, insertLineType, insertColor).ToString());
                    }
                    catch {
                        pMax = _pointNan;
                        pMin = _pointNan;
                        ex = "";
                    }

                    return ex;

                }
            }

            /// <summary>
            /// A reference to a Block, placed with its own insert point, X and Y scales and
            /// rotation angle. Its geometry is the block's entities drawn through the caller's
            /// transform chain plus this step.
            /// </summary>
            private class insert : DxfEntitie
            {
                public insert(Block block, PointF insertPoint, double xScale, double yScale, double rotationAngle, Layer layer, LineType linetype, DxfColor dxfColor) {
                    this.Block = block;
                    this.InsertPoint = insertPoint;
                    this.XScale = xScale;
                    this.YScale = yScale;
                    this.RotationAngle = rotationAngle;

                    this.Layer = layer;
                    this.LineType = linetype;
                    this.DxfColor = dxfColor;
                }

                public Block Block;
                public PointF InsertPoint;
                public double XScale;
                public double YScale;
                public double RotationAngle;

                public override EntitieType ObjType {
                    get {
                        return EntitieType.Insert;
                    }
                }

                /// <summary>
                /// Works on copies of the chain lists with this insert's step appended last. The
                /// caller's lists stay unchanged, and deeper levels see the full chain.
                /// </summary>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    pMax = _pointNan;
                    pMin = _pointNan;
                    try {
                        // Running union of the child bounds. The same extremes also seed pMax and
                        // pMin, so a block with no entities leaves them there and returns empty.
                        PointF pMaxTmp = new PointF(float.MinValue, float.MinValue);
                        PointF pMinTmp = new PointF(float.MaxValue, float.MaxValue);

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        var insertPtsTmp = insertPoints.ToList();
                        insertPtsTmp.Add(InsertPoint);

                        var rotationAnglesTmp = rotationAngles.ToList();
                        rotationAnglesTmp.Add(RotationAngle);

                        var scalesTmp = scales.ToList();
                        scalesTmp.Add(new PointF(Convert.ToSingle(XScale), Convert.ToSingle(YScale)));

                        // Resolves what the children inherit: ByLayer takes the layer's setting,
                        // ByBlock passes on what this insert itself inherited, and anything else
                        // uses this insert's own value.
                        LineType blockLinetype = this.LineType.Name == "ByLayer" ? this.Layer.LineType : this.LineType.Name == "ByBlock" ? insertLineType : this.LineType;
                        Color blockColor = this.DxfColor.Info == DxfColor.ColorByLayer ? this.Layer.DxfColor.color : this.DxfColor.Info == DxfColor.ColorByBlock ? insertColor : this.DxfColor.color;

                        StringBuilder sb = new StringBuilder();
                        StringBuilder sbmain = new StringBuilder();


                        string[] exs = new string[] { };

                        foreach (var item in this.Block.Entities) {
                            // Each child returns geometry, optionally followed by attributes after
                            // _apartAttrCh. pMax and pMin are overwritten per child and are
                            // restored from the union after the loop.
                            exs = item.Expression(insertPtsTmp, rotationAnglesTmp, scalesTmp, blockLinetype, blockColor, getLineTypeDef, out pMax, out pMin).Split(_apartAttrCh);

                            // Children with no output are skipped, so they neither widen the box
                            // nor add text.
                            if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                                continue;
                            }
                            else {
                                if (pMax.X > pMaxTmp.X) pMaxTmp.X = pMax.X;
                                if (pMax.Y > pMaxTmp.Y) pMaxTmp.Y = pMax.Y;
                                if (pMin.X < pMinTmp.X) pMinTmp.X = pMin.X;
                                if (pMin.Y < pMinTmp.Y) pMinTmp.Y = pMin.Y;

                                sb.Append(exs[0]);
                                // A child's own attribute section is kept as it is. A child
                                // without one gets one solid entry per _endCh in its geometry, so
                                // the two sections stay aligned record for record.
                                if (exs.Length == 2 && exs[1].Length > 0) sbmain.Append(exs[1]);
                                else {
                                    int num = exs[0].Count(p => p == _endCh);
                                    for (int i = 0; i < num; i++) sbmain.AppendFormat("{0}{1}", LineTypeDef.solid, _endCh);
                                }
                            }
                        }

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                            pMax = _pointNan;
                            pMin = _pointNan;
                            return "";
                        }
                        else {
                            // The separator and attributes are added only when both sections hold
                            // text.
                            if (sb.Length > 0 && sbmain.Length > 0) sb.AppendFormat("{0}{1}", _apartAttrCh, sbmain.ToString());
                            return sb.ToString();
                        }


                    }
                    catch {
                        pMax = _pointNan;
                        pMin = _pointNan;
                        return "";
                    }
                }


                /// <summary>
                /// Walks the children like Expression but does not append this insert's step, so
                /// the children stay in block coordinates under the given chain. The result is
                /// wrapped in _formatShapeInfo with the block name, box width and height, the
                /// geometry, and an _formatInsert record carrying the insert point, raw scales and
                /// rotation.
                /// </summary>
                public string ExpressionBlockInfo(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    pMax = _pointNan;
                    pMin = _pointNan;
                    try {
                        PointF pMaxTmp = new PointF(float.MinValue, float.MinValue);
                        PointF pMinTmp = new PointF(float.MaxValue, float.MaxValue);

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        var insertPtsTmp = insertPoints.ToList();

                        var rotationAnglesTmp = rotationAngles.ToList();

                        var scalesTmp = scales.ToList();

                        LineType blockLinetype = this.LineType.Name == "ByLayer" ? this.Layer.LineType : this.LineType.Name == "ByBlock" ? insertLineType : this.LineType;
                        Color blockColor = this.DxfColor.Info == DxfColor.ColorByLayer ? this.Layer.DxfColor.color : this.DxfColor.Info == DxfColor.ColorByBlock ? insertColor : this.DxfColor.color;

                        StringBuilder sb = new StringBuilder();
                        StringBuilder sbmain = new StringBuilder();


                        string[] exs = new string[] { };

                        foreach (var item in this.Block.Entities) {
                            exs = item.Expression(insertPtsTmp, rotationAnglesTmp, scalesTmp, blockLinetype, blockColor, getLineTypeDef, out pMax, out pMin).Split(_apartAttrCh);

                            if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                                continue;
                            }
                            else {
                                if (pMax.X > pMaxTmp.X) pMaxTmp.X = pMax.X;
                                if (pMax.Y > pMaxTmp.Y) pMaxTmp.Y = pMax.Y;
                                if (pMin.X < pMinTmp.X) pMinTmp.X = pMin.X;
                                if (pMin.Y < pMinTmp.Y) pMinTmp.Y = pMin.Y;

                                sb.Append(exs[0]);
                                if (exs.Length == 2 && exs[1].Length > 0) sbmain.Append(exs[1]);
                                else {
                                    int num = exs[0].Count(p => p == _endCh);
                                    for (int i = 0; i < num; i++) sbmain.AppendFormat("{0}{1}", LineTypeDef.solid, _endCh);
                                }
                            }
                        }

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                            pMax = _pointNan;
                            pMin = _pointNan;
                            return "";
                        }
                        else {
                            if (sb.Length > 0 && sbmain.Length > 0) sb.AppendFormat("{0}{1}", _apartAttrCh, sbmain.ToString());
                            // Width and height come from the union box; for example, a box from
                            // (1,2) to (11,7) gives width 10 and height 5.
                            return string.Format(_formatShapeInfo, Block.Name, pMax.X - pMin.X, pMax.Y - pMin.Y, sb.ToString(), string.Format(_formatInsert, Block.Name, InsertPoint.X, InsertPoint.Y, XScale, YScale, RotationAngle));
                        }
                    }
                    catch {
                        pMax = _pointNan;
                        pMin = _pointNan;
                        return "";
                    }
                }

                /// <summary>
                /// 忽略插入信息,直接输出块信息
                /// </summary>
                public string ExpressionBlockInfo(Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    // Passes the default chain lists, a null line type and Color.Empty, so
                    // children set to ByBlock inherit those values.
                    return ExpressionBlockInfo(_insertPointsDefault, _rotationAnglesDefault, _scalesDefault, null, Color.Empty, getLineTypeDef, out pMax, out pMin);
                }

                /// <summary>
                /// Applies only the magnitude of this insert's scales, at the origin and with no
                /// rotation. Block geometry is therefore scaled to real size but not moved, turned
                /// or mirrored; position, rotation and the scale signs go into the _formatInsert
                /// record instead.
                /// </summary>
                public string ExpressionBlockInfoScale(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    pMax = _pointNan;
                    pMin = _pointNan;
                    try {
                        PointF pMaxTmp = new PointF(float.MinValue, float.MinValue);
                        PointF pMinTmp = new PointF(float.MaxValue, float.MaxValue);

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        var insertPtsTmp = insertPoints.ToList();
                        insertPtsTmp.Add(new PointF(0, 0));

                        var rotationAnglesTmp = rotationAngles.ToList();
                        rotationAnglesTmp.Add(0);

                        var scalesTmp = scales.ToList();
                        // Math.Abs removes mirroring: XScale -2 and YScale 0.5 scale the geometry
                        // by 2 and 0.5.
                        scalesTmp.Add(new PointF(Convert.ToSingle(Math.Abs(XScale)), Convert.ToSingle(Math.Abs(YScale))));

                        LineType blockLinetype = this.LineType.Name == "ByLayer" ? this.Layer.LineType : this.LineType.Name == "ByBlock" ? insertLineType : this.LineType;
                        Color blockColor = this.DxfColor.Info == DxfColor.ColorByLayer ? this.Layer.DxfColor.color : this.DxfColor.Info == DxfColor.ColorByBlock ? insertColor : this.DxfColor.color;

                        StringBuilder sb = new StringBuilder();
                        StringBuilder sbmain = new StringBuilder();


                        string[] exs = new string[] { };

                        foreach (var item in this.Block.Entities) {
                            exs = item.Expression(insertPtsTmp, rotationAnglesTmp, scalesTmp, blockLinetype, blockColor, getLineTypeDef, out pMax, out pMin).Split(_apartAttrCh);

                            if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                                continue;
                            }
                            else {
                                if (pMax.X > pMaxTmp.X) pMaxTmp.X = pMax.X;
                                if (pMax.Y > pMaxTmp.Y) pMaxTmp.Y = pMax.Y;
                                if (pMin.X < pMinTmp.X) pMinTmp.X = pMin.X;
                                if (pMin.Y < pMinTmp.Y) pMinTmp.Y = pMin.Y;

                                sb.Append(exs[0]);
                                if (exs.Length == 2 && exs[1].Length > 0) sbmain.Append(exs[1]);
                                else {
                                    int num = exs[0].Count(p => p == _endCh);
                                    for (int i = 0; i < num; i++) sbmain.AppendFormat("{0}{1}", LineTypeDef.solid, _endCh);
                                }
                            }
                        }

                        pMax = pMaxTmp;
                        pMin = pMinTmp;

                        if (pMax == _pointNan || pMin == _pointNan || pMax.X == float.MinValue || pMax.Y == float.MinValue || pMin.X == float.MaxValue || pMin.Y == float.MaxValue) {
                            pMax = _pointNan;
                            pMin = _pointNan;
                            return "";
                        }
                        else {
                            if (sb.Length > 0 && sbmain.Length > 0) sb.AppendFormat("{0}{1}", _apartAttrCh, sbmain.ToString());
                            // Math.Sign reduces each scale to -1, 0 or 1, so the example above
                            // records -1 and 1, and a zero scale records 0.
                            return string.Format(_formatShapeInfo, Block.Name, pMax.X - pMin.X, pMax.Y - pMin.Y, sb.ToString(), string.Format(_formatInsert, Block.Name, InsertPoint.X, InsertPoint.Y, Math.Sign(XScale), Math.Sign(YScale), RotationAngle));
                        }

                    }
                    catch {
                        pMax = _pointNan;
                        pMin = _pointNan;
                        return "";
                    }

                }

                /// <summary>
                /// 忽略插入信息,直接输出块信息(缩放为实际所需比例)
                /// </summary>
                public string ExpressionBlockInfoScale(Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin) {
                    // Uses the same defaults as the ExpressionBlockInfo overload without an insert
                    // chain.
                    return ExpressionBlockInfoScale(_insertPointsDefault, _rotationAnglesDefault, _scalesDefault, null, Color.Empty, getLineTypeDef, out pMax, out pMin);
                }
            }

            /// <summary>
            /// 实体类型
            /// </summary>
            public enum EntitieType
            {
                /// <summary>
                /// The value each entity reports through its ObjType override; the classes here
                /// report Spline, Solid and Insert.
                /// </summary>
                Line = 0,
                Polyline = 1,
                Arc = 2,
                Circle = 3,
                Ellipse = 4,
                Solid = 5,
                Spline = 6,
                Insert = 7,
            }

            /// <summary>
            /// 线类型描述
            /// </summary>
            public enum LineTypeDef
            {
                /// <summary>
                /// solid is the entry written for geometry whose source gave no attribute section.
                /// </summary>
                solid = 0,
                dash = 1,
            }
        }
    }
}
