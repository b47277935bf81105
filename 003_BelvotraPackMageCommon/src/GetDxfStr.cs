/*
 * Turns polyline, arc, circle and ellipse entities into DXF-style text expressions and reports
 * each shape's bounding box through out parameters. Each Expression override first gets a line
 * definition from the getLineTypeDef callback. It then maps its geometry through the insertPoints,
 * rotationAngles and scales lists with PointTurn, PointsTurn and RadiusTurn. When every scale has
 * equal X and Y magnitudes, circular pieces keep their arc form with a moved centre, radius and
 * start/end angles. Otherwise they are sampled with GetEllipsePoints and written as polyline text.
 * A rejected shape or a thrown exception gives an empty string and _pointNan bounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Get_dxfStr_转换Dxf程序
    /// </summary>
    public partial class GetDxfStr
    {
        #region -###### Dxf储存类 ######

        public partial class DxfInfo
        {
            #region -###### 折线 ######
            /// <summary>
            /// 折线类
            /// </summary>
            private partial class polyline : DxfEntitie
            {
                /// <summary>
                /// Dxf实体对象表达形式
                /// </summary>
                /// <param name="pMax">返回图形最大取值点</param>
                /// <param name="pMin">返回图形最小取值点</param>
                /// <returns></returns>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin)
                {
                    // Both out values must be assigned before the try block. _pointNan is also
                    // what callers get back when the polyline yields nothing drawable.
                    pMax = _pointNan;
                    pMin = _pointNan;

                    // str stays empty for every rejected case, so an empty return always comes
                    // with _pointNan bounds.
                    string str = "";
                    #region +
                    // Any exception in the block lands in the catch below. This includes
                    // exceptions from getLineTypeDef, from the transform helpers, or from First on
                    // an empty point list.
                    try
                    {
                        // 线宽与颜色定义 
                        string lineDef = getLineTypeDef(this, insertLineType, insertColor).ToString();

                        //处理closed折线
                        var precisionList = Points.ToList();
                        // Only the exact value 1 closes the outline. A flag value that combines 1
                        // with other bits leaves the list open.
                        if (PolylineFlag == 1)
                        {
                            // First throws on an empty Points list, which the catch turns into an
                            // empty result. The comparison is exact on both coordinates, so a last
                            // point that is only nearly equal still gets a closing point.
                            if (precisionList.First() != precisionList.Last())
                            {
                                // Repeating the first point turns the closing edge into an
                                // ordinary segment for both branches. In the bulge branch, a bulge
                                // stored at the last original vertex index then applies to this
                                // closing segment.
                                precisionList.Add(precisionList.First());
                            }
                        }

                        //不存在圆弧点时，简化折线点
                        if (Bulges.Count <= 0)
                        {
                            // With no bulges, the whole vertex list is transformed in one call and
                            // then passed to ReducePointsDegree. Every ReducePointsDegree call in
                            // this file uses the same 3.0 / _pointPrecision argument. The bounds
                            // below are taken from the reduced, transformed points.
                            precisionList = ReducePointsDegree(GetDxfStr.DxfInfo.PointsTurn(precisionList.ToArray(), insertPoints, rotationAngles, scales), 3.0 / _pointPrecision).ToList();
                            // Sentinel extremes that the first point always replaces. If the
                            // reduced list is empty, they survive and the check below clears the
                            // result.
                            pMax = new PointF(float.MinValue, float.MinValue);
                            pMin = new PointF(float.MaxValue, float.MaxValue);
                            //获取图纸最大最小取值
                            foreach (var poin in precisionList)
                            {
                                // Each axis is compared on its own, so the box corners need not be
                                // vertices. For example, (0,5) and (4,1) give pMax (4,5) and pMin
                                // (0,1).
                                if (poin.X > pMax.X)
                                    pMax.X = poin.X;
                                if (poin.X < pMin.X)
                                    pMin.X = poin.X;
                                if (poin.Y > pMax.Y)
                                    pMax.Y = poin.Y;
                                if (poin.Y < pMin.Y)
                                    pMin.Y = poin.Y;
                            }

                            //获取dxf字符串，并赋值pMax与pMin
                            if ((pMax.X == float.NaN || pMax.Y == float.NaN || pMin.X == float.NaN ||
                           pMin.Y == float.NaN || pMax.X == float.MinValue || pMax.Y == float.MinValue ||
                           pMin.X == float.MaxValue || pMin.Y == float.MaxValue))
                            {
                                // A surviving sentinel means no points were left after reduction,
                                // so no text is produced and the bounds go back to _pointNan.
                                pMax = _pointNan;
                                pMin = _pointNan;
                            }
                            else
                                str = GetPolyLineExpress(precisionList.ToArray(), lineDef);
                        }
                        else //存在无点处理多个点
                        {
                            // strb collects each segment's text in vertex order, followed by the
                            // shared tail appended after the loop.
                            var strb = new StringBuilder();
                            // maxPoint and minPoint hold the box of one segment. pMax and pMin
                            // accumulate across all segments, starting from the same sentinels.
                            var maxPoint = new PointF(float.MinValue, float.MinValue);
                            var minPoint = new PointF(float.MaxValue, float.MaxValue);
                            pMax = maxPoint;
                            pMin = minPoint;

                            //缩放判断-斜矩形的情况
                            var isSlant = false;
                            // isSlant becomes true when any scale has different X and Y
                            // magnitudes. For example, (2,2) and (-3,3) leave it false, but (2,1)
                            // sets it. Such a scale turns a circular arc into an elliptic one, so
                            // those arcs are sampled into points instead of kept as arc text.
                            foreach (var scl in scales)
                                if (Math.Abs(scl.X) != Math.Abs(scl.Y))
                                {
                                    isSlant = true;
                                    break;
                                }

                            //缩放的镜像判断
                            var isMirror = false;
                            // isMirror flips once for each negative scale component across all
                            // scales, so an odd count means a mirror. For example, (-1,1) gives
                            // true, while (-1,-1) flips twice and gives false, the same as a half
                            // turn.
                            foreach (var scl in scales)
                            {
                                if (scl.X < 0)
                                    isMirror = !isMirror;
                                if (scl.Y < 0)
                                    isMirror = !isMirror;
                            }

                            //计算图纸取值
                            for (var i = 0; i < precisionList.Count - 1; i++)
                            {
                                //处理圆弧
                                if (Bulges.ContainsKey(i) && Bulges[i] != 0.0)
                                {
                                    //获取点位置
                                    var startPoint = _pointNan;
                                    // Placeholders that the bulge sign test below always
                                    // overwrites.
                                    var endPoint = _pointNan;
                                    var radArc = double.NaN;
                                    // A negative bulge swaps the two ends and uses its magnitude,
                                    // so GetArc always gets a positive value with matching end
                                    // order. For example, bulge -0.5 from vertex 3 to 4 becomes
                                    // 0.5 from vertex 4 to 3.
                                    if (Bulges[i] < 0)
                                    {
                                        radArc = -Bulges[i];
                                        startPoint = precisionList[i + 1];
                                        endPoint = precisionList[i];
                                    }
                                    else
                                    {
                                        radArc = Bulges[i];
                                        startPoint = precisionList[i];
                                        endPoint = precisionList[i + 1];
                                    }
                                    var centreArc = _pointNan;//圆心
                                    var radiusArc = double.NaN;//半径
                                    // When GetArc returns false, the segment adds neither text nor
                                    // bounds, and the loop moves on to the next vertex.
                                    if (GetDxfStr.DxfInfo.GetArc(startPoint, endPoint, radArc, out centreArc, out radiusArc))
                                    {
                                        //如果不是斜矩形
                                        if (!isSlant)
                                        {
                                            //对圆弧的起点、终点、圆心进行坐标变换
                                            startPoint = GetDxfStr.DxfInfo.PointTurn(startPoint, insertPoints, rotationAngles, scales);
                                            // The end points and centre go through the same
                                            // transform chain as the straight segments. That chain
                                            // is valid for circles here because the scales are
                                            // uniform in magnitude.
                                            endPoint = GetDxfStr.DxfInfo.PointTurn(endPoint, insertPoints, rotationAngles, scales);
                                            centreArc = GetDxfStr.DxfInfo.PointTurn(centreArc, insertPoints, rotationAngles, scales);
                                            // The radius is mapped from the scales alone, because
                                            // translation and rotation do not change it.
                                            radiusArc = GetDxfStr.DxfInfo.RadiusTurn(radiusArc, scales);
                                            // These defaults are kept when the transformed ends
                                            // coincide, so the segment is then written as a full
                                            // circle from 0 to 360.
                                            var staA = 0.0;
                                            var endA = 360.0;
                                            if (startPoint != endPoint)
                                            {
                                                // A reflection reverses the direction of travel.
                                                // Swapping the ends keeps the sweep from staA to
                                                // endA over the same part of the circle.
                                                if (isMirror)//如果是镜像，起点与终点互换
                                                {
                                                    PointF p = startPoint;
                                                    startPoint = endPoint;
                                                    endPoint = p;
                                                }
                                                // Both angles are measured about the transformed
                                                // centre, in the degrees that PointAngle returns.
                                                staA = GetDxfStr.DxfInfo.PointAngle(centreArc, startPoint);
                                                endA = GetDxfStr.DxfInfo.PointAngle(centreArc, endPoint);
                                            }
                                            //计算图形最大最小取值
                                            minPoint.Y = GetDxfStr.DxfInfo.insideAngle(90.0, staA, endA) ? GetDxfStr.DxfInfo.AnglePoint(centreArc, radiusArc, 90.0).Y : Math.Min(startPoint.Y, endPoint.Y);
                                            minPoint.X = GetDxfStr.DxfInfo.insideAngle(180.0, staA, endA) ? GetDxfStr.DxfInfo.AnglePoint(centreArc, radiusArc, 180.0).X : Math.Min(startPoint.X, endPoint.X);
                                            maxPoint.Y = GetDxfStr.DxfInfo.insideAngle(270.0, staA, endA) ? GetDxfStr.DxfInfo.AnglePoint(centreArc, radiusArc, 270.0).Y : Math.Max(startPoint.Y, endPoint.Y);
                                            maxPoint.X = GetDxfStr.DxfInfo.insideAngle(0.0, staA, endA) ? GetDxfStr.DxfInfo.AnglePoint(centreArc, radiusArc, 0.0).X : Math.Max(startPoint.X, endPoint.X);

                                            //获取图形最大最小取值
                                            if ((maxPoint.X == float.NaN || maxPoint.Y == float.NaN || minPoint.X == float.NaN ||
                                           minPoint.Y == float.NaN || maxPoint.X == float.MinValue || maxPoint.Y == float.MinValue ||
                                           minPoint.X == float.MaxValue || minPoint.Y == float.MaxValue))
                                            {
                                                // A sentinel here skips both the merge into
                                                // pMax/pMin and the text for this segment.
                                                continue;
                                            }
                                            else
                                            {
                                                // The running box grows only from segments that
                                                // passed the check above.
                                                pMax.X = Math.Max(pMax.X, maxPoint.X);
                                                pMax.Y = Math.Max(pMax.Y, maxPoint.Y);
                                                pMin.X = Math.Min(pMin.X, minPoint.X);
                                                pMin.Y = Math.Min(pMin.Y, minPoint.Y);
                                            }

                                            //获取折线表达式保存
                                            strb.Append(string.Format(_formatArc,
                                                    Convert.ToString(centreArc.X),
                                                    Convert.ToString(centreArc.Y), Convert.ToString(radiusArc), Convert.ToString(staA),
                                                    Convert.ToString(endA),
                                                    lineDef).Split(_apartAttrCh)[0]);
                                        }
                                        //如果是斜矩形
                                        else
                                        {
                                            //计算圆弧的起点终点角度
                                            var staA = GetDxfStr.DxfInfo.PointAngle(centreArc, startPoint) / 180 * Math.PI;
                                            // Both angles are taken on the untransformed circle
                                            // and converted from degrees to radians for
                                            // GetEllipsePoints. The sampled points are transformed
                                            // afterwards by PointsTurn.
                                            var endA = GetDxfStr.DxfInfo.PointAngle(centreArc, endPoint) / 180 * Math.PI;
                                            //获取图形点集合
                                            var precList = GetDxfStr.DxfInfo.ReducePointsDegree(GetDxfStr.DxfInfo.PointsTurn(GetDxfStr.DxfInfo.GetEllipsePoints(centreArc.X, centreArc.Y, radiusArc, 0.0, 1.0, staA, endA), insertPoints, rotationAngles, scales), 3.0 / _pointPrecision);

                                            // Reset, because maxPoint and minPoint may still hold
                                            // the box of an earlier segment.
                                            maxPoint = new PointF(float.MinValue, float.MinValue);
                                            minPoint = new PointF(float.MaxValue, float.MaxValue);
                                            //获取图形最大最小取值
                                            foreach (var point in precList)
                                            {
                                                // The box of a sampled arc comes from its
                                                // transformed points, not from compass angles,
                                                // because the shape is no longer a circle.
                                                if (point.X > maxPoint.X)
                                                    maxPoint.X = point.X;
                                                if (point.X < minPoint.X)
                                                    minPoint.X = point.X;
                                                if (point.Y > maxPoint.Y)
                                                    maxPoint.Y = point.Y;
                                                if (point.Y < minPoint.Y)
                                                    minPoint.Y = point.Y;
                                            }

                                            //获取图形最大最小取值
                                            if ((maxPoint.X == float.NaN || maxPoint.Y == float.NaN || minPoint.X == float.NaN ||
                                           minPoint.Y == float.NaN || maxPoint.X == float.MinValue || maxPoint.Y == float.MinValue ||
                                           minPoint.X == float.MaxValue || minPoint.Y == float.MaxValue))
                                            {
                                                // An empty sample list leaves the sentinels in
                                                // place, and the segment is skipped.
                                                continue;
                                            }
                                            else
                                            {
                                                // Merges this sampled arc into the running box.
                                                pMax.X = Math.Max(pMax.X, maxPoint.X);
                                                pMax.Y = Math.Max(pMax.Y, maxPoint.Y);
                                                pMin.X = Math.Min(pMin.X, minPoint.X);
                                                pMin.Y = Math.Min(pMin.Y, minPoint.Y);
                                            }

                                            //获取折线表达式保存
                                            strb.Append(GetDxfStr.DxfInfo.GetPolyLineExpress(precList.ToArray(), lineDef).Split(_apartAttrCh)[0]);
                                        }
                                    }
                                }
                                else //处理线
                                {
                                    //对线段的起点、终点进行坐标变换
                                    var startPoint = GetDxfStr.DxfInfo.PointTurn(precisionList[i], insertPoints, rotationAngles, scales);
                                    // A straight segment has its two ends transformed one by one.
                                    // The point list was not reduced in this branch, so the bulge
                                    // indices still match the vertices.
                                    var endPoint = GetDxfStr.DxfInfo.PointTurn(precisionList[i + 1], insertPoints, rotationAngles, scales);

                                    //计算图形最大最小取值
                                    if (startPoint.X > endPoint.X)
                                    {
                                        // A segment's box is just its two ends ordered per axis.
                                        // For example, (5,1) to (2,4) gives max (5,4) and min
                                        // (2,1).
                                        maxPoint.X = startPoint.X;
                                        minPoint.X = endPoint.X;
                                    }
                                    else
                                    {
                                        maxPoint.X = endPoint.X;
                                        minPoint.X = startPoint.X;
                                    }

                                    // The Y axis is ordered the same way, independently of X.
                                    if (startPoint.Y > endPoint.Y)
                                    {
                                        maxPoint.Y = startPoint.Y;
                                        minPoint.Y = endPoint.Y;
                                    }
                                    else
                                    {
                                        maxPoint.Y = endPoint.Y;
                                        minPoint.Y = startPoint.Y;
                                    }

                                    //获取图形最大最小取值
                                    if ((maxPoint.X == float.NaN || maxPoint.Y == float.NaN || minPoint.X == float.NaN ||
                                   minPoint.Y == float.NaN || maxPoint.X == float.MinValue || maxPoint.Y == float.MinValue ||
                                   minPoint.X == float.MaxValue || minPoint.Y == float.MaxValue))
                                    {
                                        // Skips the segment only if a transformed coordinate
                                        // equals one of the sentinel values.
                                        continue;
                                    }
                                    else
                                    {
                                        pMax.X = Math.Max(pMax.X, maxPoint.X);
                                        pMax.Y = Math.Max(pMax.Y, maxPoint.Y);
                                        pMin.X = Math.Min(pMin.X, minPoint.X);
                                        pMin.Y = Math.Min(pMin.Y, minPoint.Y);
                                    }

                                    //获取折线表达式保存
                                    strb.Append(string.Format(_formatLine, Convert.ToString(startPoint.X),
                                            Convert.ToString(startPoint.Y), Convert.ToString(endPoint.X), Convert.ToString(endPoint.Y),
                                            lineDef).Split(_apartAttrCh)[0]);
                                }


                            }

                            // The sentinels survive when no segment contributed, such as a
                            // single-vertex list or every arc failing GetArc. Then the bounds go
                            // back to _pointNan and str stays empty.
                            if (pMax.X == float.NaN || pMax.Y == float.NaN || pMin.X == float.NaN ||
                                pMin.Y == float.NaN || pMax.X == float.MinValue || pMax.Y == float.MinValue ||
                                pMin.X == float.MaxValue || pMin.Y == float.MaxValue)
                            {
                                pMax = _pointNan;
                                pMin = _pointNan;
                            }
                            else
                            {
                                //获取最终Dxf表达式
                                strb.Append(_apartAttrCh);
                                // Counts _endCh over all text built so far, including the
                                // separator just appended.
                                var endCount = strb.ToString().Count(p => p == _endCh);

                                // Each segment's own line definition was cut off by
                                // Split(_apartAttrCh)[0]. This tail adds one lineDef plus _endCh
                                // for each counted end mark. For example, a count of 3 appends
                                // three copies.
                                for (int i = 0; i < endCount; i++)
                                {
                                    strb.AppendFormat("{0}{1}", lineDef, _endCh);
                                }

                                // The result is the joined segment text, the separator, and the
                                // line-definition tail.
                                str = strb.ToString();
                            }
                        }
                    }
                    catch
                    {
                        // Any failure yields the same empty result as a rejected shape.
                        pMax = _pointNan;
                        pMin = _pointNan;
                        str = "";
                    }
                    #endregion +
                    // Returns either the expression or an empty string, never null.
                    return str;
                }
            }
            #endregion -###### 折线 ######

            #region -###### 圆弧 ######

            /// <summary>
            /// 圆弧类
            /// </summary>
            private class arc : DxfEntitie
            {
                /// <summary>
                /// 圆心
                /// </summary>
                public PointF CentrePoint;

                /// <summary>
                /// 半径
                /// </summary>
                public double Radius;

                /// <summary>
                /// 起始角度
                /// </summary>
                public double StartAngle;

                /// <summary>
                /// 终止角度
                /// </summary>
                public double EndAngle;

                /// <summary>
                /// 构造函数
                /// </summary>
                /// <param name="centrePoint"></param>
                /// <param name="radius"></param>
                /// <param name="stA"></param>
                /// <param name="edA"></param>
                /// <param name="layer"></param>
                /// <param name="linetype"></param>
                /// <param name="dxfColor"></param>
                public arc(PointF centrePoint, double radius, double stA, double edA, Layer layer, LineType linetype,
                    DxfColor dxfColor)
                {
                    // Angles are stored in degrees, since the sampled branch of Expression divides
                    // them by 180 and multiplies by π. Layer, LineType and DxfColor are inherited
                    // members.
                    CentrePoint = centrePoint;
                    Radius = radius;
                    StartAngle = stA;
                    EndAngle = edA;
                    Layer = layer;
                    LineType = linetype;
                    DxfColor = dxfColor;
                }

                /// <summary>
                /// 链表名称
                /// </summary>
                public override EntitieType ObjType
                {
                    // Fixed tag that identifies this entity kind.
                    get { return EntitieType.Arc; }
                }

                /// <summary>
                /// Dxf实体对象表达形式
                /// </summary>
                /// <param name="pMax">返回图形最大取值点</param>
                /// <param name="pMin">返回图形最小取值点</param>
                /// <returns></returns>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin)
                {
                    // Both out values are assigned before the try block, so every exit path
                    // returns defined bounds.
                    pMax = _pointNan;
                    pMin = _pointNan;

                    // Stays empty unless one of the two branches below builds an expression.
                    string str = "";
                    #region
                    // Exceptions from the callback, the helpers or First on an empty sample list
                    // end in the catch below.
                    try
                    {
                        // 线宽与颜色定义 
                        string lineDef = getLineTypeDef(this, insertLineType, insertColor).ToString();
                        #region 缩放状态处理
                        //缩放判断-斜矩形的情况
                        var isSlant = false;
                        // Same uniform-scale test as in the polyline code: any scale with |X| ≠
                        // |Y| forces sampling.
                        foreach (var scl in scales)
                            if (Math.Abs(scl.X) != Math.Abs(scl.Y))
                            {
                                isSlant = true;
                                break;
                            }

                        //判断该图形是矩形非镜像，直接计算
                        if (!isSlant)
                        {
                            // Copied so the end points below are computed on the untransformed
                            // circle before the centre itself is moved.
                            var centreArc = CentrePoint;
                            // The ends are found from StartAngle and EndAngle on the original
                            // circle, then transformed. Rotation and translation therefore show up
                            // in the new angles measured below.
                            var startPoint = PointTurn(AnglePoint(centreArc, Radius, StartAngle), insertPoints, rotationAngles, scales);
                            var endPoint = PointTurn(AnglePoint(centreArc, Radius, EndAngle), insertPoints, rotationAngles, scales);
                            centreArc = PointTurn(centreArc, insertPoints, rotationAngles, scales);
                            // The radius follows the scales only, which is valid because their
                            // magnitudes are uniform here.
                            var radius = RadiusTurn(Radius, scales);
                            // Kept when the transformed ends coincide, for example an arc stored
                            // as 0° to 360°, which is then written as a full circle.
                            var staA = 0.0;
                            var endA = 360.0;

                            //圆弧有夹角-即起点和终点不重合
                            if (startPoint != endPoint)
                            {
                                //缩放的镜像判断
                                var isMirror = false;
                                // Odd count of negative scale components means a mirror, as in the
                                // polyline code.
                                foreach (var scl in scales)
                                {
                                    if (scl.X < 0)
                                        isMirror = !isMirror;
                                    if (scl.Y < 0)
                                        isMirror = !isMirror;
                                }
                                // A mirror reverses the direction of travel, so the ends are
                                // swapped to keep the same covered part of the circle.
                                if (isMirror)//如果是镜像，起点与终点互换
                                {
                                    PointF p = startPoint;
                                    startPoint = endPoint;
                                    endPoint = p;
                                }
                                // New angles about the transformed centre, in degrees.
                                staA = PointAngle(centreArc, startPoint);
                                endA = PointAngle(centreArc, endPoint);
                            }
                            //计算图形最大最小取值
                            pMin.Y = insideAngle(90.0, staA, endA) ? AnglePoint(centreArc, radius, 90.0).Y : Math.Min(startPoint.Y, endPoint.Y);
                            pMin.X = insideAngle(180.0, staA, endA) ? AnglePoint(centreArc, radius, 180.0).X : Math.Min(startPoint.X, endPoint.X);
                            pMax.Y = insideAngle(270.0, staA, endA) ? AnglePoint(centreArc, radius, 270.0).Y : Math.Max(startPoint.Y, endPoint.Y);
                            pMax.X = insideAngle(0.0, staA, endA) ? AnglePoint(centreArc, radius, 0.0).X : Math.Max(startPoint.X, endPoint.X);

                            //获取折线表达式保存
                            str = string.Format(_formatArc,
                                    Convert.ToString(centreArc.X),
                                    Convert.ToString(centreArc.Y), Convert.ToString(radius), Convert.ToString(staA),
                                    Convert.ToString(endA),
                                    lineDef);
                        }
                        else
                        {
                            #region 判断该图形是斜矩形，需要拆点计算
                            //获取图形点集合
                            var precList = ReducePointsDegree(PointsTurn(GetEllipsePoints(CentrePoint.X, CentrePoint.Y, Radius, 0.0, 1.0, StartAngle / 180 * Math.PI, EndAngle / 180 * Math.PI), insertPoints, rotationAngles, scales), 3.0 / _pointPrecision);

                            // The box starts from the first sampled point. An empty list makes
                            // First throw into the catch.
                            pMax = precList.First();
                            pMin = precList.First();
                            //获取图形最大最小取值
                            foreach (var point in precList)
                            {
                                // Per-axis extremes over all sampled, transformed points.
                                if (point.X > pMax.X)
                                    pMax.X = point.X;
                                if (point.X < pMin.X)
                                    pMin.X = point.X;
                                if (point.Y > pMax.Y)
                                    pMax.Y = point.Y;
                                if (point.Y < pMin.Y)
                                    pMin.Y = point.Y;
                            }

                            //获取折线表达式保存
                            str = GetPolyLineExpress(precList, lineDef);
                            #endregion
                        }

                        if (pMax.X == float.NaN || pMax.Y == float.NaN || pMin.X == float.NaN ||
                                pMin.Y == float.NaN)
                        {
                            // Resets both bounds and the text together, so callers see either all
                            // outputs or none.
                            pMax = _pointNan;
                            pMin = _pointNan;
                            str = "";
                        }


                        #endregion
                    }
                    catch
                    {
                        // Any exception gives an empty string and _pointNan bounds.
                        pMax = _pointNan;
                        pMin = _pointNan;
                        str = "";
                    }
                    #endregion
                    // Either the arc or polyline expression, or an empty string.
                    return str;
                }
            }

            #endregion -###### 圆弧 ######

            #region -###### 圆 ######

            /// <summary>
            /// 圆类
            /// </summary>
            private class circle : DxfEntitie
            {
                /// <summary>
                /// 圆心
                /// </summary>
                public PointF CentrePoint;

                /// <summary>
                /// 半径
                /// </summary>
                public double Radius;

                /// <summary>
                /// 构造函数
                /// </summary>
                /// <param name="centrePoint"></param>
                /// <param name="radius"></param>
                /// <param name="layer"></param>
                /// <param name="linetype"></param>
                /// <param name="dxfColor"></param>
                public circle(PointF centrePoint, double radius, Layer layer, LineType linetype, DxfColor dxfColor)
                {
                    // The centre and radius are stored as given, untransformed. The other three
                    // fields are inherited members.
                    CentrePoint = centrePoint;
                    Radius = radius;
                    Layer = layer;
                    LineType = linetype;
                    DxfColor = dxfColor;
                }


                /// <summary>
                /// 链表名称
                /// </summary>
                public override EntitieType ObjType { get { return EntitieType.Circle; } }

                /// <summary>
                /// Dxf实体对象表达形式
                /// </summary>
                /// <param name="pMax">返回图形最大取值点</param>
                /// <param name="pMin">返回图形最小取值点</param>
                /// <returns></returns>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin)
                {
                    // Bounds are predefined for the early-failure path.
                    pMax = _pointNan;
                    pMin = _pointNan;

                    // Stays empty on any rejection.
                    string str = "";

                    #region
                    // Failures inside, including a null callback result, end in the catch.
                    try
                    {
                        // 线宽与颜色定义 
                        string lineDef = getLineTypeDef(this, insertLineType, insertColor).ToString();
                       
                        #region 缩放状态处理
                        //缩放判断-斜矩形的情况
                        var isSlant = false;
                        // Same test as for arcs: a non-uniform scale means the circle becomes
                        // elliptic and must be sampled.
                        foreach (var scl in scales)
                            if (Math.Abs(scl.X) != Math.Abs(scl.Y))
                            {
                                isSlant = true;
                                break;
                            }

                        //判断该图形是矩形非镜像，直接计算
                        if (!isSlant)
                        {
                            // The centre is transformed, and the radius is mapped from the scales
                            // alone.
                            var centrePoint = PointTurn(CentrePoint, insertPoints, rotationAngles, scales);
                            var radius = RadiusTurn(Radius, scales);

                            // A full circle reaches every compass point, so no insideAngle test is
                            // needed. The code pairs 90° with min Y, 180° with min X, 270° with
                            // max Y and 0° with max X. The text below writes it as an arc from 0
                            // to 360.
                            pMin.Y = AnglePoint(centrePoint, radius, 90.0).Y;
                            pMin.X = AnglePoint(centrePoint, radius, 180.0).X;
                            pMax.Y = AnglePoint(centrePoint, radius, 270.0).Y;
                            pMax.X = AnglePoint(centrePoint, radius, 0.0).X;
                            //获取折线表达式保存
                            str = string.Format(_formatArc,
                                   Convert.ToString(centrePoint.X),
                                   Convert.ToString(centrePoint.Y), Convert.ToString(radius), Convert.ToString(0),
                                   Convert.ToString(360),
                                   lineDef);

                        }
                        else
                        {
                            #region 判断该图形是斜矩形，需要拆点计算
                            //获取图形点集合
                            var precList = ReducePointsDegree(PointsTurn(GetEllipsePoints(CentrePoint.X, CentrePoint.Y, Radius, 0.0, 1.0, 0.0, Math.PI * 2), insertPoints, rotationAngles, scales), 3.0 / _pointPrecision);
                            // The full turn from 0 to 2π is sampled with ratio 1.0 before
                            // transforming. The box starts at the first sample, and an empty list
                            // throws into the catch.
                            pMax = precList.First();
                            pMin = precList.First();
                            //获取图形最大最小取值
                            foreach (var point in precList)
                            {
                                // Per-axis extremes over the sampled outline.
                                if (point.X > pMax.X)
                                    pMax.X = point.X;
                                if (point.X < pMin.X)
                                    pMin.X = point.X;
                                if (point.Y > pMax.Y)
                                    pMax.Y = point.Y;
                                if (point.Y < pMin.Y)
                                    pMin.Y = point.Y;
                            }

                            //获取折线表达式保存
                            str = GetPolyLineExpress(precList, lineDef);
                            #endregion
                        }

                        if (pMax.X == float.NaN || pMax.Y == float.NaN || pMin.X == float.NaN ||
                                pMin.Y == float.NaN)
                        {
                            // Clears both bounds and the text together.
                            pMax = _pointNan;
                            pMin = _pointNan;
                            str = "";
                        }

                        #endregion
                    }
                    catch
                    {
                        // Any exception gives an empty string and _pointNan bounds.
                        pMax = _pointNan;
                        pMin = _pointNan;
                        str = "";
                    }
                    #endregion

                    // Returns the arc text, the polyline text, or an empty string.
                    return str;
                }
            }

            #endregion -###### 圆 ######

            #region -###### 椭圆 ######

            /// <summary>
            /// 椭圆类
            /// </summary>
            private class ellipse : DxfEntitie
            {
                /// <summary>
                /// 中心点
                /// </summary>
                public PointF CentrePoint;

                /// <summary>
                /// 长轴端点偏移
                /// </summary>
                public PointF MajorAxisEndPointOffset;

                /// <summary>
                /// 短轴与长轴之比
                /// </summary>
                public double RatioMinorMajorAxis;

                /// <summary>
                /// 起始参数
                /// </summary>
                public double StartParam;

                /// <summary>
                /// 终止参数
                /// </summary>
                public double EndParam;

                /// <summary>
                /// 构造函数
                /// </summary>
                /// <param name="centrePoint"></param>
                /// <param name="majorAxisEndPointOffset"></param>
                /// <param name="ratioMinorMajorAxisLayer"></param>
                /// <param name="startParam"></param>
                /// <param name="endParam"></param>
                /// <param name="layer"></param>
                /// <param name="linetype"></param>
                /// <param name="dxfColor"></param>
                public ellipse(PointF centrePoint, PointF majorAxisEndPointOffset, double ratioMinorMajorAxisLayer, double startParam, double endParam, Layer layer, LineType linetype, DxfColor dxfColor)
                {
                    // Stored as given. The major axis end is an offset from CentrePoint, and
                    // StartParam and EndParam are read as radians in Expression.
                    CentrePoint = centrePoint;
                    MajorAxisEndPointOffset = majorAxisEndPointOffset;
                    RatioMinorMajorAxis = ratioMinorMajorAxisLayer;
                    StartParam = startParam;
                    EndParam = endParam;
                    Layer = layer;
                    LineType = linetype;
                    DxfColor = dxfColor;
                }

                /// <summary>
                /// 链表名称
                /// </summary>
                public override EntitieType ObjType { get { return EntitieType.Ellipse; } }

                /// <summary>
                /// Dxf实体对象表达形式AcDbEllipse:x,y,x2,y2,当前长短比,start,end
                /// </summary>
                /// <param name="pMax">返回图形最大取值点</param>
                /// <param name="pMin">返回图形最小取值点</param>
                /// <returns></returns>
                public override string Expression(List<PointF> insertPoints, List<double> rotationAngles, List<PointF> scales, LineType insertLineType, Color insertColor, Func<DxfEntitie, LineType, Color, LineTypeDef> getLineTypeDef, out PointF pMax, out PointF pMin)
                {
                    // Assigned first so the early return and the catch both have bounds to hand
                    // back.
                    pMax = _pointNan;
                    pMin = _pointNan;

                    // Stays empty on every rejection, including the early return for equal start
                    // and end angles.
                    string str = "";
                    #region
                    // Any exception inside ends in the catch below.
                    try
                    {
                        // 线宽与颜色定义 
                        string lineDef = getLineTypeDef(this, insertLineType, insertColor).ToString();
                       
                        #region 缩放状态处理
                        //缩放判断-斜矩形的情况
                        var isSlant = false;
                        // Uniform-scale test as for arcs. The arc path is also limited to a ratio
                        // of exactly 1.0, where the ellipse is a circle.
                        foreach (var scl in scales)
                            if (Math.Abs(scl.X) != Math.Abs(scl.Y))
                            {
                                isSlant = true;
                                break;
                            }

                        //判断该图形是矩形非镜像，直接计算
                        if (!isSlant && RatioMinorMajorAxis == 1.0)
                        {
                            // StartParam and EndParam are radians from the major axis. The arc
                            // helpers work in degrees from the X axis; the end points are taken
                            // modulo 360, so a full turn ends exactly where it starts.
                            var startA = StartParam * 180 / Math.PI + PointAngle(PointF.Empty, MajorAxisEndPointOffset);
                            // Both parameters are shifted by the direction of the major axis, so
                            // the angles are measured from the X axis rather than from that axis.
                            var endA = EndParam * 180 / Math.PI + PointAngle(PointF.Empty, MajorAxisEndPointOffset);

                            //求解半径
                            var radArc = Math.Sqrt(Math.Pow(MajorAxisEndPointOffset.X, 2) + Math.Pow(MajorAxisEndPointOffset.Y, 2));

                            // Equal angles describe no sweep, so the method returns early with
                            // empty text. For example, StartParam = EndParam = 1.0 ends here.
                            if (startA == endA)
                            {
                                pMax = _pointNan;
                                pMin = _pointNan;
                                return "";
                            }

                            var centerP = CentrePoint;
                            // The ends are placed on the untransformed circle, whose radius is the
                            // major axis length, then transformed. For example, an offset of (3,4)
                            // gives a radius of 5.
                            var startPoint = PointTurn(AnglePoint(CentrePoint, radArc, startA % 360), insertPoints, rotationAngles, scales);
                            var endPoint = PointTurn(AnglePoint(CentrePoint, radArc, endA % 360), insertPoints, rotationAngles, scales);
                            // The centre is transformed only after both ends were derived from the
                            // original centre.
                            centerP = PointTurn(CentrePoint, insertPoints, rotationAngles, scales);
                            // The radius follows the scales only, which is valid because their
                            // magnitudes are uniform on this path.
                            radArc = RadiusTurn(radArc, scales);

                            // These defaults are kept when the transformed ends coincide. For
                            // example, StartParam 0 and EndParam 2π with the major axis on +X give
                            // 0° and 360°. Both ends land at 0°, so the output is a full 0–360
                            // arc.
                            var startAngleArc = 0.0;
                            var endAngleArc = 360.0;

                            if (startPoint != endPoint)
                            {
                                //缩放的镜像判断
                                var isMirror = false;
                                // Odd count of negative scale components means a mirror.
                                foreach (var scl in scales)
                                {
                                    if (scl.X < 0)
                                        isMirror = !isMirror;
                                    if (scl.Y < 0)
                                        isMirror = !isMirror;
                                }
                                // Swapping the ends under a mirror keeps the sweep over the same
                                // part of the circle.
                                if (isMirror)//如果是镜像，起点与终点互换
                                {
                                    PointF p = startPoint;
                                    startPoint = endPoint;
                                    endPoint = p;
                                }
                                // Angles about the transformed centre, in degrees, for the arc
                                // text.
                                startAngleArc = PointAngle(centerP, startPoint);
                                endAngleArc = PointAngle(centerP, endPoint);
                            }
                            //计算图形最大最小取值
                            pMin.Y = insideAngle(90.0, startAngleArc, endAngleArc) ? AnglePoint(centerP, radArc, 90.0).Y : Math.Min(startPoint.Y, endPoint.Y);
                            pMin.X = insideAngle(180.0, startAngleArc, endAngleArc) ? AnglePoint(centerP, radArc, 180.0).X : Math.Min(startPoint.X, endPoint.X);
                            pMax.Y = insideAngle(270.0, startAngleArc, endAngleArc) ? AnglePoint(centerP, radArc, 270.0).Y : Math.Max(startPoint.Y, endPoint.Y);
                            pMax.X = insideAngle(0.0, startAngleArc, endAngleArc) ? AnglePoint(centerP, radArc, 0.0).X : Math.Max(startPoint.X, endPoint.X);

                            //获取折线表达式保存
                            str = string.Format(_formatArc,
                                    Convert.ToString(centerP.X),
                                    Convert.ToString(centerP.Y), Convert.ToString(radArc), Convert.ToString(startAngleArc),
                                    Convert.ToString(endAngleArc),
                                    lineDef);
                        }
                        else
                        {
                            #region
                            //获取图形点集合
                            var precList = ReducePointsDegree(PointsTurn(GetEllipsePoints(CentrePoint.X, CentrePoint.Y,
                                MajorAxisEndPointOffset.X, MajorAxisEndPointOffset.Y, RatioMinorMajorAxis, StartParam, EndParam), insertPoints, rotationAngles, scales), 3.0 / _pointPrecision);

                            // This path is taken when scaling is non-uniform or the ratio is not
                            // 1.0. GetEllipsePoints receives the major axis offset, the ratio and
                            // the raw radian parameters, and the samples are then transformed and
                            // passed to ReducePointsDegree. The box starts at the first sample.
                            pMax = precList.First();
                            pMin = precList.First();
                            //获取图形最大最小取值
                            foreach (var point in precList)
                            {
                                // Per-axis extremes over the transformed samples.
                                if (point.X > pMax.X)
                                    pMax.X = point.X;
                                if (point.X < pMin.X)
                                    pMin.X = point.X;
                                if (point.Y > pMax.Y)
                                    pMax.Y = point.Y;
                                if (point.Y < pMin.Y)
                                    pMin.Y = point.Y;
                            }

                            //获取折线表达式保存
                            str = GetPolyLineExpress(precList, lineDef);
                            #endregion
                        }

                        if (pMax.X == float.NaN || pMax.Y == float.NaN || pMin.X == float.NaN ||
                                   pMin.Y == float.NaN)
                        {
                            // Clears both bounds and the text together.
                            pMax = _pointNan;
                            pMin = _pointNan;
                            str = "";
                        }

                        #endregion
                    }
                    catch
                    {
                        // Any exception yields an empty string and _pointNan bounds.
                        pMax = _pointNan;
                        pMin = _pointNan;
                        str = "";
                    }
                    #endregion
                    // Returns the arc text, the polyline text, or an empty string.
                    return str;
                }


                #region -转换-

                /// <summary>
                /// 转换-字符串
                /// </summary>
                /// <returns></returns>
                public override string ToString()
                {
                    // Writes the raw, untransformed fields. The Y of the major axis offset has its
                    // sign flipped, and a constant 1 is added as the eighth value.
                    return String.Format("AcDbEllipse:{0},{1},{2},{3},{4},{5},{6},{7}", CentrePoint.X, CentrePoint.Y,
                        MajorAxisEndPointOffset.X, -MajorAxisEndPointOffset.Y, RatioMinorMajorAxis, StartParam, EndParam, 1d);
                }

                #endregion -转换-
            }

            #endregion -###### 椭圆 ######

            #region -###### 样条曲线 ######

            /// <summary>
            /// 样条曲线类
            /// </summary>
            private partial class spline : DxfEntitie
            {
                /// <summary>
                /// 节点集合 
                /// </summary>
                /// <param name="KnotsDef">为重复节点分配一定的索引</param>
                public double[] KnotsDef;

                /// <summary>
                /// 控制点集合
                /// </summary>
                /// <param name="ControlPoints"></param>
                public PointF[] ControlPoints;

                /// <summary>
                /// 权集合
                /// </summary>
                /// <param name="Weights"></param>
                public double[] Weights;

                /// <summary>
                /// 各节点与前一节点距离集合
                /// </summary>
                /// <param name="KnotsDiff"></param>
                public double[] KnotsDiff;

                /// <summary>
                /// 重复节点的计数集合 
                /// </summary>
                /// <param name="KnotsDiffNums"></param>
                public int[] KnotsDiffNums;

                /// <summary>
                /// 次数
                /// </summary>
                /// <param name="Degree"></param>
                public int Degree;

                /// <summary>
                /// 拟合点集合
                /// </summary>
                /// <param name="FitPoints"></param>
                public PointF[] FitPoints;

                /// <summary>
                /// 标志
                /// </summary>
                /// <param name="splineFlag"></param>
                public int SplineFlag;
            }

            #endregion -###### 样条曲线 ######


        }

        #endregion -###### Dxf储存类 ######
    }
}
