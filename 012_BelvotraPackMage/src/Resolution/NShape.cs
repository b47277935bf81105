/*
 * Holds one drawing primitive as a type code, a solid or dash flag, and either indexes into a
 * shared value list or its own resolved values, and turns it into text or CAD output. Every output
 * method resolves numbers the same way: when TranedValues is not null it is read by position,
 * otherwise each position in ValueIndexs picks an entry from the caller's values list. The text
 * methods build expressions of the form "name:v1,v2;" or "flag|type:i1,i2;", or split polylines
 * and curves into line expressions. OutputDxf writes raw DXF entity text, while the AddInDxf
 * family builds netDxf entities and adds them to a DxfDocument. Both DXF paths multiply lengths by
 * dxfScaleByUnit and negate Y.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using System.Drawing;

using netDxf;
using netDxf.Tables;
using netDxf.Entities;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 描述一个形状的结构体
    /// </summary>
    public struct NShape
    {
        /// <summary>
        /// Type code, matched without regard to case by ShapeTypeExp and the DXF switches: L, PL,
        /// C, EL, A or CUR. PolyToLines and CurveToLines compare it case-sensitively, so only "PL"
        /// and "CUR" in upper case are split.
        /// </summary>
        public string ShapeType;
        /// <summary>
        /// "S" selects the solid layer in OutputDxf and the two-layer AddInDxf. Any other value,
        /// including lower-case "s", goes to the dash layer there.
        /// </summary>
        public string ShapeProperty;
        /// <summary>
        /// Copied by CopyNew and PolyToLines; none of the output methods shown here read it.
        /// </summary>
        public float  LineWide;
        /// <summary>
        /// Positions in a shared value list, laid out per type. L is x1,y1,x2,y2; PL is x,y pairs;
        /// C and A are cx,cy,r,start,end; EL is cx,cy,axisX,axisY,ratio,start,end; CUR is
        /// offsetX,offsetY followed by four control points.
        /// </summary>
        public List<int> ValueIndexs;
        /// <summary>
        /// Resolved numbers in the same layout as ValueIndexs. When not null, this list replaces
        /// the lookup through ValueIndexs in every output method except FullExp(List&lt;string&gt;)
        /// and FullExp4Tran.
        /// </summary>
        public List<float> TranedValues;

        public NShape CopyNew()
        {
            // Assigning the struct would leave both copies pointing at the same two lists, so
            // ToList gives the copy lists of its own. Because ToList throws on null, a shape whose
            // TranedValues is null cannot be copied this way.
            return new NShape()
            {
                ShapeType = this.ShapeType,
                ShapeProperty = this.ShapeProperty,
                LineWide = this.LineWide,
                ValueIndexs = this.ValueIndexs.ToList(),
                TranedValues = this.TranedValues.ToList()
            };
        }

        /// <summary>
        /// 返回类型
        /// </summary>
        /// <returns></returns>
        public string ShapeTypeExp()
        {
            // ToUpper makes the match case-insensitive. An unknown code yields an empty name, and
            // a null ShapeType throws.
            switch (ShapeType.ToUpper())
            {
                case "L":
                    return "line";
                case "PL":
                    return "polyline";
                case "C":
                    return "acdbcircle";
                case "EL":
                    return "acdbellipse";
                case "A":
                    return "arc";
                case "CUR":
                    return "curve";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 线实虚
        /// </summary>
        /// <returns></returns>
        public string ShapePropertyExp()
        {
            // Returns "Dash" for D and "Solid" for S, in either case. Any other code gives an
            // empty string.
            switch (ShapeProperty.ToUpper())
            {
                case "D":
                    return "Dash";
                case "S":
                    return "Solid";
                default:
                    return "";
            }
        }

        /// <summary>
        /// 计算后的完全表达式
        /// </summary>
        /// <returns></returns>
        public string FullExp()
        {
            // Writes only the stored TranedValues, for example "line:a,b,c,d;". If the list is
            // empty, the Remove call deletes the colon instead of a comma, leaving "line;".
            if (TranedValues == null) return "";
            StringBuilder exp = new StringBuilder(ShapeTypeExp() + ":");
            foreach (float vi in TranedValues)
                exp.AppendFormat("{0},", ExThis.ExToString(vi));
            // Deletes the comma after the last value so the semicolon can close the expression.
            exp.Remove(exp.Length - 1, 1);
            exp.Append(";");
            return exp.ToString();
        }


        /// <summary>
        /// 用值的集合来输出完整表达式
        /// </summary>
        /// <param name="valueCodes"></param>
        /// <returns></returns>
        public string FullExp(List<string> valueCodes)
        {
            // Writes each value code that ValueIndexs selects, in order, and never reads
            // TranedValues. An index beyond valueCodes throws ArgumentOutOfRangeException.
            StringBuilder exp = new StringBuilder(ShapeTypeExp() + ":");
            foreach (int vi in ValueIndexs)
                exp.AppendFormat("{0},", valueCodes[vi]);
            exp.Remove(exp.Length - 1, 1);
            exp.Append(";");
            return exp.ToString();
        }

        /// <summary>
        /// 用值的集合来输出完整表达式
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public string FullExp(List<float> values)
        {
            // Resolved values take precedence, so the values argument is read only when
            // TranedValues is null.
            if (TranedValues != null)
                return FullExp();
            StringBuilder exp = new StringBuilder(ShapeTypeExp() + ":");
            foreach (int vi in ValueIndexs)
                exp.AppendFormat("{0},",ExThis.ExToString(values[vi]));
            exp.Remove(exp.Length - 1, 1);
            exp.Append(";");
            return exp.ToString();
        }

        /// <summary>
        /// 用值的集合来输出完整表达式
        /// </summary>
        /// <param name="values"></param>
        /// <returns></returns>
        public string FullExp4Tran(List<float> values)
        {
            // Like FullExp(List<float>) but always reads values through ValueIndexs, even when
            // TranedValues is set.
            StringBuilder exp = new StringBuilder(ShapeTypeExp() + ":");
            foreach (int vi in ValueIndexs)
                exp.AppendFormat("{0},", ExThis.ExToString(values[vi]));
            exp.Remove(exp.Length - 1, 1);
            exp.Append(";");
            return exp.ToString();
        }


        /// <summary>
        /// 将一个PL形状转换成多条line形状
        /// </summary>
        /// <returns></returns>
        public List<NShape> PolyToLines()
        {
            // Returns an empty list for any type other than upper-case "PL".
            List<NShape> allLines = new List<NShape>();
            if (ShapeType != "PL") return allLines;

            // Each segment is a new L shape that inherits the polyline's property and width. The
            // segment collects the start point, gains the next point, is stored, and then a fresh
            // segment starts at that same point.
            NShape nline = new NShape()
            {
                ShapeType = "L",
                ShapeProperty = ShapeProperty,
                LineWide = LineWide
            };
            // Reads the first two indexes unconditionally, so a PL with fewer than two indexes
            // throws here.
            nline.ValueIndexs = new List<int>() { ValueIndexs[0], ValueIndexs[1] };
            if (TranedValues != null)
                nline.TranedValues = new List<float>() { TranedValues[0], TranedValues[1] };

            // With n points (Count/2), segments are built for index 1 to n-1. Three points
            // p0,p1,p2 give two lines: p0-p1 and p1-p2. A polyline with one point gives an empty
            // list. The segment started in the last iteration is never added.
            for (int index = 1; index < ValueIndexs.Count / 2; index++)
            {
                nline.ValueIndexs.Add(ValueIndexs[2 * index]);
                nline.ValueIndexs.Add(ValueIndexs[2 * index + 1]);
                if (TranedValues != null)
                {
                    nline.TranedValues.Add(TranedValues[2 * index]);
                    nline.TranedValues.Add(TranedValues[2 * index + 1]);
                }
                // The stored struct keeps its own list references. Building a new nline
                // afterwards, rather than clearing the lists, keeps each stored segment from
                // changing.
                allLines.Add(nline);
                nline = new NShape()
                {
                    ShapeType = "L",
                    ShapeProperty = ShapeProperty,
                    LineWide = LineWide
                };
                nline.ValueIndexs = new List<int>() { ValueIndexs[2 * index], ValueIndexs[2 * index + 1] };
                if (TranedValues != null)
                    nline.TranedValues = new List<float>() { TranedValues[2 * index], TranedValues[2 * index + 1] };
            }

            return allLines;
        }

        /// <summary>
        /// 求一个曲线的x与y的方程组
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        public static Func<float, string> GetCurveString(PointF p0, PointF p1, PointF p2, PointF p3)
        {
            // This is the cubic Bezier curve in Bernstein form. t=0 returns p0 exactly, t=1
            // returns p3, and p1 and p2 pull the curve between them.
            Func<float, float> fx = (t) =>
            {
                return p0.X * (1.0f - t) * (1.0f - t) * (1.0f - t) + 3.0f * p1.X * t * (1.0f - t) * (1.0f - t)
                    + 3.0f * p2.X * t * t * (1.0f - t) + p3.X * t * t * t;
            };
            Func<float, float> fy = (t) =>
            {
                return p0.Y * (1.0f - t) * (1.0f - t) * (1.0f - t) + 3.0f * p1.Y * t * (1.0f - t) * (1.0f - t)
                    + 3.0f * p2.Y * t * t * (1.0f - t) + p3.Y * t * t * t;
            };
            // Each sample becomes "x,y", formatted through ExThis.ExToString, so it can be placed
            // straight into a "line:" expression.
            return (t) => ExThis.ExToString(fx(t)) + "," + ExThis.ExToString(fy(t));
        }

        /// <summary>
        /// 求一个曲线的x与y的方程组
        /// </summary>
        /// <param name="p0"></param>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        public static Func<float, PointF> GetCurve(PointF p0, PointF p1, PointF p2, PointF p3)
        {           
            // Uses the same Bezier formula as GetCurveString but returns the point itself, which
            // OutputDxf needs in order to scale and negate coordinates.
            Func<float, float> fx = (t) =>
            {
                return p0.X * (1.0f - t) * (1.0f - t) * (1.0f - t) + 3.0f * p1.X * t * (1.0f - t) * (1.0f - t)
                    + 3.0f * p2.X * t * t * (1.0f - t) + p3.X * t * t * t;
            };
            Func<float, float> fy = (t) =>
            {
                return p0.Y * (1.0f - t) * (1.0f - t) * (1.0f - t) + 3.0f * p1.Y * t * (1.0f - t) * (1.0f - t)
                    + 3.0f * p2.Y * t * t * (1.0f - t) + p3.Y * t * t * t;
            };
            return (t) => new PointF(fx(t), fy(t));
        }

        /// <summary>
        /// 将一个曲线转换成多段line
        /// </summary>
        /// <returns></returns>
        public string CurveToLines(List<float> values, int splitCurve = 60)
        {
            StringBuilder expLines = new StringBuilder();
            // Any type other than upper-case "CUR" yields an empty string.
            if (ShapeType == "CUR")
            {
                // The number of segments is clamped to 1..120. For example 0 becomes 1 and 500
                // becomes 120.
                if (splitCurve <= 0) splitCurve = 1;
                if (splitCurve > 120) splitCurve = 120;
                // The first two values are an offset added to every control point, so the four
                // control points are relative to it. Only the values list is read here;
                // TranedValues is ignored.
                float offsetX = values[ValueIndexs[0]],
                      offsetY = values[ValueIndexs[1]];

                Func<float, string> curve = GetCurveString(new PointF(values[ValueIndexs[2]] + offsetX, values[ValueIndexs[3]] + offsetY),
                    new PointF(values[ValueIndexs[4]] + offsetX, values[ValueIndexs[5]] + offsetY),
                    new PointF(values[ValueIndexs[6]] + offsetX, values[ValueIndexs[7]] + offsetY),
                    new PointF(values[ValueIndexs[8]] + offsetX, values[ValueIndexs[9]] + offsetY));

                // Emits splitCurve chords between samples at t = n/splitCurve. With splitCurve 2
                // the samples are at t = 0, 0.5 and 1, producing "line:P0,Pmid;line:Pmid,P3;".
                string fromHere = curve(0);
                for (int n = 1; n <= splitCurve; n++)
                {
                    expLines.AppendFormat("line:{0},{1};", fromHere, curve((float)n / splitCurve));
                    fromHere = curve((float)n / splitCurve);
                }
            }

            return expLines.ToString();
        }

        /// <summary>
        /// 形状表达式
        /// </summary>
        /// <returns></returns>
        public string TxtExp()
        {
            // Writes indexes rather than values. A solid line on indexes 0..3 becomes
            // "S|L:0,1,2,3;". An empty ValueIndexs loses its colon, as in FullExp.
            StringBuilder exp = new StringBuilder(string.Format("{0}|{1}:",ShapeProperty,ShapeType));
            foreach (int vi in ValueIndexs)
                exp.AppendFormat("{0},", vi);
            exp.Remove(exp.Length - 1, 1);
            exp.Append(";");
            return exp.ToString();        
        }


        #region 重新输出原始表达式
        public override string ToString()
        {
            // ToString gives the index form, so printing or debugging a shape shows the index
            // expression.
            return TxtExp();        
        }
        #endregion

        #region 输出DXF
        /// <summary>
        /// 输出dxf图纸
        /// </summary>
        /// <param name="values">数值数组</param>
        /// <param name="dxfScaleByUnit">日常的单位是mm，但软件机制是以米为单位的，所以需要转换</param>
        /// <returns>该形状图块</returns>
        public string OutputDxf(List<float> values, float dxfScaleByUnit = 1.0f,int splitCurve = 60)
        {
            // Folds an angle back into [0,360) with one correction only. For example 370 becomes
            // 10 and -30 becomes 330, but 730 becomes 370.
            Func<double,double> checkAngle = (angle) => {
                if (angle >= 360.0) angle -= 360.0;
                if (angle < 0) angle += 360.0;
                return angle;
            };
            const string DEFAULT_ID = "AABC";
            // CadData.Index is advanced on every call, even for A and unknown types that write
            // nothing, and forms this entity's group-5 handle.
            string id = DEFAULT_ID + (CadData.Index++).ToString();
            string dxfLayer = ShapeProperty == "S"?"SolidLayer":"DashLayer";

            string expText = "";

            // Lambdas in a struct method cannot capture this, so the shape is copied into a local
            // that the lookup lambdas close over.
            NShape that = this;
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            // Each case writes DXF group-code/value pairs separated by CRLF. Code 0 is the entity
            // type, 5 the handle, 8 the layer, 100 a subclass marker, and 10/20/30 and 11/21/31
            // are coordinates.
            switch (ShapeType.ToUpper())
            {
                case "L":
                    // Both endpoints are scaled and Y is negated, which flips the drawing
                    // vertically relative to the input values.
                    return string.Format("  0\r\nLINE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbLine\r\n 10\r\n{2}\r\n 20\r\n{3}\r\n 30\r\n0.0\r\n 11\r\n{4}\r\n 21\r\n{5}\r\n 31\r\n0.0\r\n",
                        id, dxfLayer,ExThis.ExToString(getVById(0)*dxfScaleByUnit),ExThis.ExToString(-getVById(1)*dxfScaleByUnit),ExThis.ExToString(getVById(2)*dxfScaleByUnit),ExThis.ExToString(-getVById(3)*dxfScaleByUnit)
                        );
                case "PL":
                    // Group 90 holds the vertex count, Count/2. Group 70 is set to 0, so the
                    // polyline is open, and group 43 sets a constant width of 0.
                    expText = string.Format("  0\r\nLWPOLYLINE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbPolyline\r\n 90\r\n{2}\r\n 70\r\n0\r\n 43\r\n0.0\r\n",
                            id, dxfLayer, ValueIndexs.Count() / 2);
                    for (int vd = 0; vd < ValueIndexs.Count() / 2; vd++)
                        expText += " 10\r\n" + ExThis.ExToString(getVById(2*vd)*dxfScaleByUnit) + "\r\n 20\r\n" + ExThis.ExToString(-getVById(2*vd+1)*dxfScaleByUnit) + "\r\n";
                    return expText;
                case "C":
                    // A sweep of 360 or more (end minus start) is written as a full CIRCLE.
                    // Anything less becomes an ARC whose start and end angles, groups 50 and 51,
                    // are written in unscaled degrees.
                    float sa = getVById(3), ea = getVById(4);
                    if (ea - sa >= 360.0f)
                        expText = string.Format("  0\r\nCIRCLE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbCircle\r\n 10\r\n{2}\r\n 20\r\n{3}\r\n 30\r\n0.0\r\n 40\r\n{4}\r\n",
                            id, dxfLayer,
                            ExThis.ExToString(getVById(0)*dxfScaleByUnit), ExThis.ExToString(-getVById(1)*dxfScaleByUnit), ExThis.ExToString(getVById(2)*dxfScaleByUnit)
                            );
                    else
                        expText = string.Format("  0\r\nARC\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbCircle\r\n 10\r\n{2}\r\n 20\r\n{3}\r\n 30\r\n0.0\r\n 40\r\n{4}\r\n100\r\nAcDbArc\r\n 50\r\n{5}\r\n 51\r\n{6}\r\n",
                            id, dxfLayer,
                            ExThis.ExToString(getVById(0)*dxfScaleByUnit), ExThis.ExToString(-getVById(1)*dxfScaleByUnit), ExThis.ExToString(getVById(2)*dxfScaleByUnit), 
                            ExThis.ExToString(checkAngle(getVById(3))), ExThis.ExToString(checkAngle(getVById(4)))
                            );
                    return expText;
                case "EL":
                    // Groups 11 and 21 take values 2 and 3 scaled but not negated. Group 40 takes
                    // value 4 as written, and 41 and 42 take values 5 and 6 after checkAngle. The
                    // extrusion (210/220/230) is fixed at 0,0,1.
                    expText = string.Format("  0\r\nELLIPSE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbEllipse\r\n 10\r\n{2}\r\n 20\r\n{3}\r\n 30\r\n0.0\r\n 11\r\n{4}\r\n 21\r\n{5}\r\n 31\r\n0.0\r\n210\r\n0.0\r\n220\r\n0.0\r\n230\r\n1.0\r\n 40\r\n{6}\r\n 41\r\n{7}\r\n 42\r\n{8}\r\n",
                        id, dxfLayer,
                        ExThis.ExToString(getVById(0)*dxfScaleByUnit), ExThis.ExToString(-getVById(1)*dxfScaleByUnit), ExThis.ExToString(getVById(2)*dxfScaleByUnit), ExThis.ExToString(getVById(3)*dxfScaleByUnit),
                        ExThis.ExToString(getVById(4)), ExThis.ExToString(checkAngle(getVById(5))), ExThis.ExToString(checkAngle(getVById(6)))
                        );
                    return expText;
                case "A":
                    // Arcs of type A produce no text here, although an id has already been used.
                    return expText;
                case "CUR":
                    // Uses the same 1..120 clamp as CurveToLines. The polyline gets splitCurve+1
                    // vertices because both ends, t=0 and t=1, are included.
                    if (splitCurve <= 0) splitCurve = 1;
                    if (splitCurve > 120) splitCurve = 120;
                    expText = string.Format("  0\r\nLWPOLYLINE\r\n  5\r\n{0}\r\n330\r\n1F\r\n100\r\nAcDbEntity\r\n  8\r\n{1}\r\n100\r\nAcDbPolyline\r\n 90\r\n{2}\r\n 70\r\n0\r\n 43\r\n0.0\r\n",
                            id, dxfLayer,splitCurve + 1);

                    float offsetX = getVById(0),
                                offsetY = getVById(1);

                    // Control points are scaled before sampling; because a Bezier curve is built
                    // from weighted sums of its control points, this equals scaling the sampled
                    // points. Y is negated only when each sample is written.
                    Func<float,PointF> curve = GetCurve(new PointF((getVById(2)+offsetX) * dxfScaleByUnit, (getVById(3)+offsetY) * dxfScaleByUnit),
                                                new PointF((getVById(4)+offsetX) * dxfScaleByUnit, (getVById(5)+offsetY) * dxfScaleByUnit),
                                                new PointF((getVById(6)+offsetX) * dxfScaleByUnit, (getVById(7)+offsetY) * dxfScaleByUnit),
                                                new PointF((getVById(8)+offsetX) * dxfScaleByUnit, (getVById(9)+offsetY) * dxfScaleByUnit));

                    for (int n = 0; n <= splitCurve; n++) {
                        PointF p = curve((float)n / splitCurve);    
                        expText += " 10\r\n" + ExThis.ExToString(p.X) + "\r\n 20\r\n" + ExThis.ExToString(-p.Y) + "\r\n";
                    }

                    return expText;
                default:
                    return "";
            }

        }
        #endregion

        /// <summary>
        /// 将本形状书写入dxf文档
        /// </summary>
        /// <param name="dxf">dxf文档</param>
        /// <param name="solidLayer">实线图层</param>
        /// <param name="dashLayer">虚线图层</param>
        /// <param name="values">值数组</param>
        /// <param name="dxfScaleByUnit">单位转换，日常是毫米，而软件单位是米</param>
        public void AddInDxf(DxfDocument dxf, Layer solidLayer, Layer dashLayer, List<float> values, float dxfScaleByUnit = 1.0f,int splitCurve = 60,bool oneLayer = false)
        {
            // Same one-step fold into [0,360) as in OutputDxf.
            Func<double, double> checkAngle = (angle) =>
            {
                if (angle >= 360.0) angle -= 360.0;
                if (angle < 0) angle += 360.0;
                return angle;
            };

            // Only an exact "S" picks solidLayer; every other property, including null, goes to
            // dashLayer.
            Layer outLayer = ShapeProperty == "S" ? solidLayer : dashLayer;
            // Puts the entity on the layer with ByLayer color and linetype, so the layer's
            // settings govern its look.
            Action<EntityObject> addToDxf = (obj) =>
            {
                obj.Layer = outLayer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            // With oneLayer the entity's Layer is not assigned. Instead the chosen layer's color
            // and linetype are copied onto the entity itself, so it keeps that look whatever layer
            // it ends up on.
            if (oneLayer) addToDxf = (obj) =>
                         {
                             obj.Color = outLayer.Color;
                             obj.Linetype = outLayer.Linetype;
                             dxf.AddEntity(obj);
                         };

            NShape that = this;
            // Same lookup as OutputDxf: TranedValues by position when present, otherwise
            // values[ValueIndexs[i]].
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            switch (ShapeType.ToUpper())
            {
                case "L":
                    Line l = new Line()
                    {
                        StartPoint = new Vector3(getVById(0) * dxfScaleByUnit, - getVById(1) * dxfScaleByUnit, 0),
                        EndPoint = new Vector3(getVById(2) * dxfScaleByUnit, - getVById(3) * dxfScaleByUnit, 0)
                    };
                    addToDxf(l);
                    return;
                case "PL":
                    Polyline pl = new Polyline()
                    {
                        IsClosed = false
                    };
                    for (int vd = 0; vd < ValueIndexs.Count() / 2; vd++)
                        pl.Vertexes.Add(new PolylineVertex(getVById(2 * vd) * dxfScaleByUnit, - getVById(2 * vd + 1) * dxfScaleByUnit, 0));
                    addToDxf(pl);
                    return;
                case "C":
                    // A circle or arc with radius zero or below adds nothing. Otherwise a sweep of
                    // 360 or more becomes a Circle and anything less an Arc with folded degree
                    // angles.
                    if (getVById(2) <= 0) return;
                    float sa = getVById(3), ea = getVById(4);
                    if (ea - sa >= 360.0f)
                    {                        
                        Circle circle = new Circle(new Vector3(getVById(0) * dxfScaleByUnit, - getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit);
                        addToDxf(circle);
                    }
                    else
                    {
                        Arc arc = new Arc(new Vector3(getVById(0) * dxfScaleByUnit, - getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit, checkAngle(getVById(3)), checkAngle(getVById(4)));
                        addToDxf(arc);
                    }
                    return;
                case "EL":
                    // Equal start and end parameters add nothing. Values 5 and 6 are read as
                    // radians and converted to degrees below.
                    if (getVById(5) == getVById(6)) return;
                    //以长宽比为比例因子
                    float ratio = getVById(4);

                    //以x轴短轴为原始起点的短轴长度
                    double size1 = 2*Math.Sqrt((getVById(2) * getVById(2) + getVById(3) * getVById(3))) * dxfScaleByUnit,
                           size2 = size1 * ratio;

                    // size1 is twice the length of the axis vector (values 2 and 3), and size2 is
                    // size1 times ratio. For vector (3,4), scale 1 and ratio 0.5, size1 is 10 and
                    // size2 is 5, so the axes are 10 and 5 and the rotation is atan2(4,3), about
                    // 53.13 degrees.
                    Ellipse el = new Ellipse(new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0),
                        ratio <= 1.0f ? size1 : size2, ratio <= 1.0f ? size2 : size1);
                    double angleR = Math.Atan2(getVById(3), getVById(2));
                    // When ratio is above 1 the given vector is the shorter axis. The longer axis
                    // is perpendicular to it, so 90 degrees is added to the rotation, and 90
                    // degrees is taken from each end angle to measure from the new major axis.
                    // With ratio 2, a start parameter of 0 becomes -90, then 270.
                    if (ratio > 1.0f) angleR += Math.PI / 2;
                    angleR = angleR * 180 / Math.PI;
                    el.Rotation = checkAngle(angleR);
                    el.StartAngle = checkAngle((getVById(5) - (ratio > 1.0f ? Math.PI / 2 : 0)) * 180 / Math.PI);
                    el.EndAngle = checkAngle((getVById(6) - (ratio > 1.0f ? Math.PI / 2 : 0)) * 180 / Math.PI);
                    addToDxf(el);
                    return;
                case "A":
                    // Unlike type C, there is no radius check and no circle case. Values 3 and 4
                    // are start and end angles in degrees.
                    Arc ar = new Arc(new Vector3(getVById(0) * dxfScaleByUnit, - getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit, checkAngle(getVById(3)), checkAngle(getVById(4)));
                    addToDxf(ar);
                    return;
                case "CUR":
                    float offsetX = getVById(0),
                          offsetY = getVById(1);
                    // Builds a degree-3 spline from the same four offset control points that
                    // OutputDxf samples with GetCurve. Each point is scaled and its Y negated.
                    List<SplineVertex> verts = new List<SplineVertex>();
                    verts.Add(new SplineVertex( (getVById(2)+offsetX) * dxfScaleByUnit, - (getVById(3)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(4)+offsetX) * dxfScaleByUnit, - (getVById(5)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(6)+offsetX) * dxfScaleByUnit, - (getVById(7)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(8)+offsetX) * dxfScaleByUnit, - (getVById(9)+offsetY) * dxfScaleByUnit, 0));
                    Spline s = new Spline(verts, 3);
                    addToDxf(s);
                    return;
                default:
                    return;
            }

        }

        /// <summary>
        /// 将本形状书写入dxf文档
        /// </summary>
        /// <param name="dxf">dxf文档</param>
        /// <param name="layer">图层</param>
        /// <param name="values">值数组</param>
        /// <param name="dxfScaleByUnit">单位转换，日常是毫米，而软件单位是米</param>
        public void AddInDxf(DxfDocument dxf, Layer layer, List<float> values, float dxfScaleByUnit = 1.0f, int splitCurve = 60,bool oneLayer = false)
        {
            Func<double, double> checkAngle = (angle) =>
            {
                if (angle >= 360.0) angle -= 360.0;
                if (angle < 0) angle += 360.0;
                return angle;
            };

            Action<EntityObject> addToDxf = (obj) =>
            {
                // The single-layer version: every entity goes to the given layer regardless of
                // ShapeProperty. The oneLayer switch behaves as in the two-layer overload.
                obj.Layer = layer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            if (oneLayer) addToDxf = (obj) =>
            {
                obj.Color = layer.Color;
                obj.Linetype = layer.Linetype;
                dxf.AddEntity(obj);
            };

            NShape that = this;
            // The switch below repeats the two-layer overload case by case; only the target layer
            // differs.
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            switch (ShapeType.ToUpper())
            {
                case "L":
                    Line l = new Line()
                    {
                        StartPoint = new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0),
                        EndPoint = new Vector3(getVById(2) * dxfScaleByUnit, -getVById(3) * dxfScaleByUnit, 0)
                    };
                    addToDxf(l);
                    return;
                case "PL":
                    Polyline pl = new Polyline()
                    {
                        IsClosed = false
                    };
                    for (int vd = 0; vd < ValueIndexs.Count() / 2; vd++)
                        pl.Vertexes.Add(new PolylineVertex(getVById(2 * vd) * dxfScaleByUnit, -getVById(2 * vd + 1) * dxfScaleByUnit, 0));
                    addToDxf(pl);
                    return;
                case "C":
                    if (getVById(2) <= 0) return;
                    float sa = getVById(3), ea = getVById(4);
                    if (ea - sa >= 360.0f)
                    {
                        Circle circle = new Circle(new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit);
                        addToDxf(circle);
                    }
                    else
                    {
                        Arc arc = new Arc(new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit, checkAngle(getVById(3)), checkAngle(getVById(4)));
                        addToDxf(arc);
                    }
                    return;
                case "EL":
                    // Same ellipse rules as the two-layer overload: equal parameters are skipped,
                    // the axes come from the vector length and ratio, and a ratio above 1 turns
                    // the rotation and angles by 90 degrees.
                    if (getVById(5) == getVById(6)) return;
                    //以长宽比为比例因子
                    float ratio = getVById(4);

                    //以x轴短轴为原始起点的短轴长度
                    double size1 = 2 * Math.Sqrt((getVById(2) * getVById(2) + getVById(3) * getVById(3))) * dxfScaleByUnit,
                           size2 = size1 * ratio;

                    Ellipse el = new Ellipse(new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0),
                        ratio <= 1.0f ? size1 : size2, ratio <= 1.0f ? size2 : size1);
                    double angleR = Math.Atan2(getVById(3), getVById(2));
                    if (ratio > 1.0f) angleR += Math.PI / 2;
                    angleR = angleR * 180 / Math.PI;
                    el.Rotation = checkAngle(angleR);
                    el.StartAngle = checkAngle((getVById(5) - (ratio > 1.0f ? Math.PI / 2 : 0)) * 180 / Math.PI);
                    el.EndAngle = checkAngle((getVById(6) - (ratio > 1.0f ? Math.PI / 2 : 0)) * 180 / Math.PI);
                    addToDxf(el);
                    return;
                case "A":
                    Arc ar = new Arc(new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0), getVById(2) * dxfScaleByUnit, checkAngle(getVById(3)), checkAngle(getVById(4)));
                    addToDxf(ar);
                    return;
                case "CUR":
                    float offsetX = getVById(0),
                          offsetY = getVById(1);

                    List<SplineVertex> verts = new List<SplineVertex>();
                    // Four scaled, Y-negated control points, each offset by values 0 and 1, form
                    // one degree-3 spline.
                    verts.Add(new SplineVertex((getVById(2)+offsetX) * dxfScaleByUnit,- (getVById(3)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(4)+offsetX) * dxfScaleByUnit, - (getVById(5)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(6)+offsetX) * dxfScaleByUnit, - (getVById(7)+offsetY) * dxfScaleByUnit, 0));
                    verts.Add(new SplineVertex( (getVById(8)+offsetX) * dxfScaleByUnit, - (getVById(9)+offsetY) * dxfScaleByUnit, 0));
                    Spline s = new Spline(verts, 3);
                    addToDxf(s);
                    return;
                default:
                    return;
            }

        }

        /// <summary>
        /// A线型？a线型？B线型？C线型？D线型？
        /// </summary>
        /// <param name="dxf"></param>
        /// <param name="layer"></param>
        /// <param name="values"></param>
        /// <param name="dxfScaleByUnit"></param>
        /// <param name="splitCurve"></param>
        /// <param name="oneLayer"></param>
        public void AddAtypeInDxf(DxfDocument dxf, Layer layer, List<float> values, float dxfScaleByUnit = 1.0f, int splitCurve = 60, bool oneLayer = false)
        {
            // Only line shapes are drawn. The line's endpoints are scaled and their Y negated
            // before being passed to ExLineType.ArcTearingCable, so the points it returns are
            // already in output coordinates and are used unchanged.
            if (ShapeType.ToUpper() != "L") return;
            Action<EntityObject> addToDxf = (obj) =>
            {
                obj.Layer = layer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            if (oneLayer) addToDxf = (obj) =>
            {
                obj.Color = layer.Color;
                obj.Linetype = layer.Linetype;
                dxf.AddEntity(obj);
            };
            NShape that = this;
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            List<PointF> ps = ExLineType.ArcTearingCable(new PointF(getVById(0)*dxfScaleByUnit,-getVById(1)*dxfScaleByUnit),new PointF(getVById(2)*dxfScaleByUnit,-getVById(3)*dxfScaleByUnit));

            List<SplineVertex> verts = new List<SplineVertex>();
            // The returned points are consumed in groups of four (0-3, 4-7, and so on), each
            // becoming a degree-3 spline. Points left over after the last full group are dropped:
            // nine points give two splines and point 8 is unused.
            for (int idx = 3; idx < ps.Count; idx += 4) {
                verts.Clear();
                verts.Add(new SplineVertex(ps[idx - 3].X, ps[idx - 3].Y, 0));
                verts.Add(new SplineVertex(ps[idx - 2].X,  ps[idx - 2].Y, 0));
                verts.Add(new SplineVertex(ps[idx - 1].X,  ps[idx - 1].Y, 0));
                verts.Add(new SplineVertex(ps[idx].X,  ps[idx].Y, 0));
                Spline s = new Spline(verts, 3);
                addToDxf(s);
            }
        }

        public void AddAAtypeInDxf(DxfDocument dxf, Layer layer, List<float> values, float dxfScaleByUnit = 1.0f, int splitCurve = 60, bool oneLayer = false)
        {
            // Same as AddAtypeInDxf but takes its points from ExLineType.AaTearingCable. A line
            // shape yields one spline per full group of four points.
            if (ShapeType.ToUpper() != "L") return;
            Action<EntityObject> addToDxf = (obj) =>
            {
                obj.Layer = layer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            if (oneLayer) addToDxf = (obj) =>
            {
                obj.Color = layer.Color;
                obj.Linetype = layer.Linetype;
                dxf.AddEntity(obj);
            };
            NShape that = this;
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            List<PointF> ps = ExLineType.AaTearingCable(new PointF(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit), new PointF(getVById(2) * dxfScaleByUnit, -getVById(3) * dxfScaleByUnit));

            List<SplineVertex> verts = new List<SplineVertex>();
            // Groups of four consecutive points form one spline each; a remainder of one to three
            // points is not drawn.
            for (int idx = 3; idx < ps.Count; idx += 4)
            {
                verts.Clear();
                verts.Add(new SplineVertex(ps[idx - 3].X, ps[idx - 3].Y, 0));
                verts.Add(new SplineVertex(ps[idx - 2].X, ps[idx - 2].Y, 0));
                verts.Add(new SplineVertex(ps[idx - 1].X, ps[idx - 1].Y, 0));
                verts.Add(new SplineVertex(ps[idx].X, ps[idx].Y, 0));
                Spline s = new Spline(verts, 3);
                addToDxf(s);
            }
        }

        public void AddBtypeInDxf(DxfDocument dxf, Layer layer, List<float> values, float dxfScaleByUnit = 1.0f, int splitCurve = 60, bool oneLayer = false)
        {
            // For a line shape, adds one straight Line between its scaled, Y-negated endpoints,
            // the same as the L case of AddInDxf. Other types add nothing.
            if (ShapeType.ToUpper() != "L") return;
            Action<EntityObject> addToDxf = (obj) =>
            {
                obj.Layer = layer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            if (oneLayer) addToDxf = (obj) =>
            {
                obj.Color = layer.Color;
                obj.Linetype = layer.Linetype;
                dxf.AddEntity(obj);
            };
            NShape that = this;
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            Line l = new Line()
            {
                StartPoint = new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0),
                EndPoint = new Vector3(getVById(2) * dxfScaleByUnit, -getVById(3) * dxfScaleByUnit, 0)
            };
            addToDxf(l);
        }
        public void AddCtypeInDxf(DxfDocument dxf, Layer layer, List<float> values, float dxfScaleByUnit = 1.0f, int splitCurve = 60, bool oneLayer = false)
        {
            // Has the same body as AddBtypeInDxf: a line shape becomes one straight Line on the
            // given layer, and other types are skipped.
            if (ShapeType.ToUpper() != "L") return;
            Action<EntityObject> addToDxf = (obj) =>
            {
                obj.Layer = layer;
                obj.Color = AciColor.ByLayer;
                obj.Linetype = Linetype.ByLayer;
                dxf.AddEntity(obj);
            };
            if (oneLayer) addToDxf = (obj) =>
            {
                obj.Color = layer.Color;
                obj.Linetype = layer.Linetype;
                dxf.AddEntity(obj);
            };
            NShape that = this;
            Func<int, float> getVById = (idx) => values[that.ValueIndexs[idx]];
            if (TranedValues != null)
                getVById = (idx) => that.TranedValues[idx];

            Line l = new Line()
            {
                StartPoint = new Vector3(getVById(0) * dxfScaleByUnit, -getVById(1) * dxfScaleByUnit, 0),
                EndPoint = new Vector3(getVById(2) * dxfScaleByUnit, -getVById(3) * dxfScaleByUnit, 0)
            };
            addToDxf(l);
        }
    }
}
