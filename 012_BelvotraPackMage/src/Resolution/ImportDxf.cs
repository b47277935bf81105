/*
 * Converts DXF text into a compact string of drawing items: regular expressions cut out LINE,
 * LWPOLYLINE, CIRCLE/ARC and ELLIPSE entities, their group-code lines are read in code/value
 * pairs, and each entity becomes a "line:", "polyline:", "AcDbCircle:" or "AcDbEllipse:" item
 * ending in a semicolon. Coordinates are multiplied by Zoom and Y is negated. Polyline segments
 * that carry a bulge are turned into arc items by GetFillet, which locates the center with
 * GetCenterVertical and IsAnticlockwise. GetSortVml returns either one graph with a parallel list
 * of solid or dash line types, or, when the text holds block definitions, one Shape element per
 * block followed by a style line and Insert elements. The fitting overloads convert twice,
 * measuring the first result with DrawGraph to pick a zoom, and then put Zoom back; Zoom and
 * KeepPrecision are instance state read during every conversion, so set them before calling.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections;
using System.Drawing;
using System.Globalization;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 导入Dxf的类
    /// </summary>
    public class ImportDxf
    {
        /// <summary>
        /// When false, every coordinate, radius and angle (not an ellipse's ratio and parameters) is
        /// rounded with Convert.ToInt32, which rounds halves to even: 2.5 becomes 2 and 3.5 becomes 4.
        /// </summary>
        public bool KeepPrecision
        {
            get
            {
                // Backed by _keepPrecision, which starts as true, so output keeps full float
                // values until a caller sets this to false; the flag is read at each formatting
                // step, including inside GetFillet, so a change affects only later calls.
                return _keepPrecision;
            }
            set
            {
                _keepPrecision = value;
            }
        }
        /// <summary>
        /// Geometry helper shared by the methods below: GetAreaInfo measures a produced graph
        /// string for the fitting overloads and for block sizes, and GetRotationAngle supplies the
        /// arc angles in GetFillet.
        /// </summary>
        DrawGraph dg = new DrawGraph();
        /// <summary>
        /// Multiplier applied to every coordinate and radius; 1 leaves DXF units unchanged. Angles,
        /// bulges, the ellipse ratio, parameters and 230 value, and INSERT scale factors are never
        /// multiplied.
        /// </summary>
        float _zoom = 1;
        /// <summary>
        /// 是否保持高精度
        /// </summary>
        bool _keepPrecision=true;
        SortedList slMinPoint = new SortedList();
        SortedList slAreaPoint = new SortedList();
        SortedList slLineExpress = new SortedList();

        /// <summary>
        /// Keeps the defaults: Zoom 1 and KeepPrecision true.
        /// </summary>
        public ImportDxf()
        {

        }
        /// <summary>
        /// Sets the scale up front; the value goes through the Zoom property, which performs no
        /// check.
        /// </summary>
        public ImportDxf(float zoom)
        {
            Zoom = zoom;
        }
        //实例属性
        /// <summary>
        /// 缩放比例，大于0的小数，可正可负
        /// </summary>
        public float Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                // Any float is accepted: 0 turns every scaled coordinate and radius into 0, and a
                // negative value flips the sign of all of them, mirroring the drawing through the
                // origin.
                _zoom = value;
            }
        }

        /// <summary>
        /// 获取单纯的经过排序的Vml字符串，不包含包裹盒子的信息
        /// </summary>
        /// <returns></returns>
        public string GetSingleGraphSortVml(string strDxf)
        {
            // Runs the four layer-less readers over the whole text, each with its own regex, so
            // the result is grouped by kind (lines, then polylines with their bulge arcs, then
            // circles and arcs, then ellipses), has no line-type part, and does not separate block
            // contents from other entities.
            string strLine = GetAcDbLine(strDxf, Zoom);
            string strLWPoyline = GetAcDbPolyLines(strDxf, Zoom);
            string strCircle = GetAcDbCircle(strDxf, Zoom);
            string strEllipse = GetAcDbEllipse(strDxf, Zoom);
            return strLine + strLWPoyline + strCircle + strEllipse;
        }
        /// <summary>
        /// 获取单纯的经过排序的Vml字符串，此重载会对图元进行自适应
        /// </summary>
        /// <returns></returns>
        public string GetSingleGraphSortVml(string strDxf, System.Drawing.PointF fitArea, out float autoZoom)
        {
            // Rejects a zero width or height before any parsing is done.
            if (fitArea.X == 0 || fitArea.Y == 0)
                throw new ArgumentException("自适应的区域尺寸不能为0！");
            // First pass at the current Zoom, used only for measuring. It goes through GetSortVml,
            // so block-structured text is measured in its Shape and Insert form.
            string graphVml = GetSortVml(strDxf);
            System.Drawing.PointF minP = new System.Drawing.PointF();
            System.Drawing.PointF maxP = new System.Drawing.PointF();
            dg.GetAreaInfo(graphVml, out minP, out maxP);
            // maxP becomes the width and height of the drawn area at the current zoom.
            maxP.X -= minP.X;
            maxP.Y -= minP.Y;
            float srcZoom = Zoom;
            // A zero width or height, such as a drawing made of one horizontal line, would give an
            // infinite ratio, so the zoom is then left unchanged.
            if (maxP.X != 0 && maxP.Y != 0)
            {
                float ratio1 = fitArea.X / maxP.X;
                float ratio2 = fitArea.Y / maxP.Y;
                // The smaller ratio makes the drawing fit both ways, and multiplying by srcZoom
                // turns a ratio measured in already-scaled units into an absolute zoom. Example:
                // Zoom 2, area 200 by 100, drawing measured 400 by 100: ratios 0.5 and 1, new Zoom
                // 0.5 * 2 = 1.
                Zoom = (ratio1 <= ratio2 ? ratio1 : ratio2) * srcZoom;
            }
            // Second pass with the fitted zoom produces the string that is returned.
            graphVml = GetSortVml(strDxf);
            autoZoom = Zoom;
            // Restores the caller's zoom on return; the fitted value leaves only through autoZoom.
            Zoom = srcZoom;
            return graphVml;
        }
        /// <summary>
        /// Layered line reader, called by GetSingleGraph on one entity's text. Each match becomes
        /// "line:x1,y1,x2,y2;". strLayerName holds the layer read from the last match that has one,
        /// and stays empty when nothing matches, which makes GetSortVmlSub drop the result.
        /// </summary>
        private void GetAcDbLine(string strDxf, float zoom, out string strExpress, out string strLayerName)
        {
            strLayerName = "";
            strExpress = "";
            string strLine;

            // LINE must be followed lazily by the AcDbLine marker with only word characters,
            // digits, whitespace, dots and hyphens in between, so any other character in those
            // header lines stops the match. The trailing numeric class takes code and value lines
            // up to the next line holding a letter, normally the next entity's name.
            string PattenTemp = @"LINE[\d\s\.\-\w]*?AcDbLine\s[\d\s\.\-]*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int j = 0; j < mcSingle.Count; j++)
            {
                strLine = "";
                // Dropping carriage returns makes CRLF and LF text split the same way. Group codes
                // are compared as whole lines, so they must keep the padded three-character form
                // such as "  8" and " 10"; the value is always the line after the code.
                string[] strResult = mcSingle[j].Value.Replace("\r", "").Split('\n');

                for (int i = 0; i < strResult.Length; i++)
                {
                    if (strResult[i] == "  8")
                    {
                        // The layer line is taken verbatim, spaces included, and GetSortVmlSub
                        // later compares it with the dash layer name.
                        strLayerName = strResult[i + 1];
                    }
                    else if (strResult[i] == " 10")
                    {
                        // Every value is written with a leading comma; the comma in front of the
                        // first value is removed after the loop.
                        if (KeepPrecision)
                            strLine += "," + (Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 20")
                    {
                        // Y values are negated, so the output Y axis runs opposite to the DXF one.
                        // Example at Zoom 1: code 20 value 2.5 gives -2.5, or -2 with
                        // KeepPrecision false, because Convert.ToInt32 rounds halves to even.
                        if (KeepPrecision)
                            strLine += "," + (-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 11")
                    {
                        if (KeepPrecision)
                            strLine += "," + (Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 21")
                    {
                        if (KeepPrecision)
                            strLine += "," + (-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                        // Reading stops at the end point's Y, so the Z codes 30 and 31 and any
                        // lines after them are never examined.
                        break;
                    }
                }

                //去掉头尾逗号
                if (strLine.StartsWith(","))
                    strLine = strLine.Remove(0, 1);

                // A match in which no coordinate code was found adds nothing.
                if (strLine != "")
                    strExpress += "line:" + strLine + ";";
            }
        }
        /// <summary>
        /// Layer-less line reader used by GetSingleGraphSortVml. It needs no LINE type name in
        /// front of the marker. Example: 10=1, 20=2, 11=4, 21=6 at Zoom 1 gives "line:1,-2,4,-6;".
        /// </summary>
        private string GetAcDbLine(string strDxf, float zoom)
        {
            string strExpress = "";
            string strLine;

            // The match begins at the AcDbLine marker, so the layer and handle lines before it
            // fall outside the match and no layer is read.
            string PattenTemp = @"AcDbLine\s[\d\s\.\-]*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int j = 0; j < mcSingle.Count; j++)
            {
                strLine = "";
                string[] strResult = mcSingle[j].Value.Replace("\r", "").Split('\n');

                for (int i = 0; i < strResult.Length; i++)
                {
                    // The first X is written without a comma, unlike in the layered reader, so
                    // nothing has to be stripped afterwards.
                    if (strResult[i] == " 10")
                    {
                        if (KeepPrecision)
                            strLine += (Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += Convert.ToInt32(Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 20")
                    {
                        if (KeepPrecision)
                            strLine += "," + (-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 11")
                    {
                        if (KeepPrecision)
                            strLine += "," + (Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                    }
                    else if (strResult[i] == " 21")
                    {
                        if (KeepPrecision)
                            strLine += "," + (-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString(CultureInfo.InvariantCulture);
                        else
                            strLine += "," + Convert.ToInt32(-Convert.ToSingle(strResult[i + 1], CultureInfo.InvariantCulture) * zoom).ToString();
                        break;
                    }
                }

                if (strLine != "")
                    strExpress += "line:" + strLine + ";";
            }

            //保存数据
            return strExpress;
        }

        /// <summary>
        /// 获取实例多段线字符串并进行排序
        /// </summary>
        private void GetAcDbPolyLines(string strDxf, float zoom, out string strExpress, out string strLayerName)
        {
            // Layered LWPOLYLINE reader. A header scan finds the vertex count (90) and flags (70),
            // then vertices are read in file order: straight runs between bulge codes become
            // "polyline:" items, and each segment following a bulge becomes a "line:" or
            // "AcDbCircle:" item from GetFillet. Trace for vertices A, B with a bulge, then C: A
            // and B form a run, the 42 after B writes "polyline:A,B;", and C writes the B-to-C arc
            // and starts a new one-point run.
            strExpress = "";
            strLayerName = "";
            string strCurLine;

            // Same lazy header span as the line reader, anchored on the LWPOLYLINE name and the
            // AcDbPolyline marker.
            string PattenTemp = @"LWPOLYLINE[\d\s\.\-\w]*?AcDbPolyline\s[\d\s\.\-]*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);

            //线的位置信息
            for (int j = 0; j < mcSingle.Count; j++)
            {
                strCurLine = "";
                string[] strResult = mcSingle[j].Value.Replace("\r", "").Split('\n');
                //分析线的出图顺序
                int n = 0;
                // True after a bulge code: the next vertex must first emit the segment from
                // lastPoint to itself.
                bool isFirstPoint = false;
                // Number of vertices in the current straight run; a run is written only when it
                // has at least two.
                int validCount = 0;
                // False from a bulge code until the next vertex arrives, so the closing step can
                // tell whether an open straight run exists.
                bool isValidLine = false;
                // First vertex of the whole polyline, used to close a closed shape.
                PointF startPoint = new PointF();
                int startFlag = 0;
                // Previous vertex, the start of the segment a bulge applies to.
                PointF lastPoint = new PointF();
                // Bulge from the latest 42 code; a value of 0 makes GetFillet write a straight
                // line item.
                float bulge = 0;
                PointF p = new PointF();
                int i = 0;
                bool isFind90 = false, isFind70 = false, isClosed = false;
                // Header scan: walks lines until both the vertex count and the flags have been
                // seen, picking up the layer on the way.
                while (i < strResult.Length)
                {
                    if (strResult[i] == "  8")
                    {
                        strLayerName = strResult[i + 1];
                    }
                    else if (strResult[i] == " 90")
                    {
                        // The vertex count bounds how many vertices the loop below reads, not how
                        // many lines.
                        n = Convert.ToInt32(strResult[i + 1].Trim());
                        isFind90 = true;
                    }
                    else if (strResult[i] == " 70")
                    {
                        isFind70 = true;
                        // The closed bit (1) of the flags marks a closed polyline; other bits are
                        // ignored.
                        isClosed = (Convert.ToInt32(strResult[i + 1].Trim()) & 1) == 1;
                    }
                    i++;
                    // The break leaves i on the value line of whichever of the two codes came
                    // last, which is why vertex detection looks at i + 1. If either code is
                    // missing, the scan runs to the end and the vertex loop stops at once with no
                    // output.
                    if (isFind70 && isFind90)
                    {
                        break;
                    }
                }
                // Runs until n + 1 vertices are counted or the lines run out; non-vertex lines
                // move i by one and undo the count with l--, so only vertices advance l.
                for (int l = 0; l <= n; l++)
                {
                    if (i + 1 >= strResult.Length)
                    {
                        break;
                    }
                    // A vertex is expected as code 10, X, code 20, Y starting at i + 1, so X is at
                    // i + 2 and Y at i + 4; afterwards i rests on the Y value line.
                    if (strResult[i+1] == " 10" || strResult[i+1] == " 20")
                    {
                        // Example: X 3 and Y 4 at Zoom 2 give p = (6, -8).
                        p = new PointF(Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture) * zoom, -Convert.ToSingle(strResult[i + 4], CultureInfo.InvariantCulture) * zoom);
                        // startFlag makes only the very first vertex the start point.
                        if (startFlag == 0)
                        {
                            startPoint.X = p.X;
                            startPoint.Y = p.Y;
                            startFlag++;
                        }
                        // The previous vertex carried a bulge, so the segment from it to p is
                        // written first and p begins a fresh straight run.
                        if (isFirstPoint)
                        {
                            strExpress += GetFillet(lastPoint, p, bulge, true);
                            strCurLine = "";
                            validCount = 0;
                            
                        }
                        lastPoint.X = p.X;
                        lastPoint.Y = p.Y;
                        isValidLine = true;
                        validCount++;
                        isFirstPoint = false;
                        // Each vertex adds two comma-prefixed values, rounded after scaling when
                        // KeepPrecision is false.
                        if (!KeepPrecision)
                        {
                            strCurLine += "," + Convert.ToInt32(p.X).ToString();
                            strCurLine += "," + Convert.ToInt32(p.Y).ToString();
                        }
                        else
                        {
                            strCurLine += "," + p.X.ToString(CultureInfo.InvariantCulture);
                            strCurLine += "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        i = i + 4;
                    }
                    else if (strResult[i + 1] == " 42")
                    {
                        //不规则图，保存上一段数据
                        if (isValidLine && validCount >= 2)
                        {
                            // The run that ends at the vertex owning this bulge is written before
                            // its arc; a run of a single vertex is discarded.
                            if (strCurLine != "")
                            {
                                strCurLine = strCurLine.Remove(0, 1);
                                strExpress += "polyline:" + strCurLine + ";";
                            }
                        }
                        isValidLine = false;
                        validCount = 0;
                        strCurLine = "";
                        isFirstPoint = true;
                        // Reads the bulge value; i moves onto that value line so i + 1 is again a
                        // code line.
                        bulge = Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture);
                        i = i + 2;
                        // A bulge line is not a vertex, so the count is undone.
                        l--;
                    }
                    else
                    {
                        // Any other line, code or value, is stepped over one at a time.
                        i++;
                        l--;
                    }
                }
                // Closing: if the last vertex carried a bulge, the segment back to the start point
                // goes through GetFillet; otherwise the start point is appended to the open
                // straight run. In the trace above with the closed flag set, C gets A appended and
                // "polyline:C,A;" is written.
                if (isClosed)
                {
                    if (isFirstPoint)
                    {
                        if (isValidLine && validCount >= 2)
                        {
                            if (!KeepPrecision)
                                strCurLine = strCurLine + "," + Convert.ToInt32(p.X).ToString() + "," + Convert.ToInt32(p.Y).ToString();
                            else
                                strCurLine = strCurLine + "," + p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        // p is the last vertex read, and bulge still holds the value from the last
                        // 42 code.
                        strExpress += GetFillet(p, startPoint, bulge, true);
                        strCurLine = "";
                    }
                    else if (isValidLine)
                    {
                        if (!KeepPrecision)
                            strCurLine += "," + Convert.ToInt32(startPoint.X).ToString() + "," + Convert.ToInt32(startPoint.Y).ToString();
                        else
                            strCurLine += "," + startPoint.X.ToString(CultureInfo.InvariantCulture) + "," + startPoint.Y.ToString(CultureInfo.InvariantCulture);
                    }
                }
                // The leading comma makes a run of k points split into 2k + 1 parts, so at least 5
                // parts means at least two points; for example ",1,-2,4,-6" splits into 5.
                if (strCurLine != "" && isValidLine && strCurLine.Split(',').Length >= 5)
                {
                    strCurLine = strCurLine.Remove(0, 1);
                    strExpress += "polyline:" + strCurLine + ";";
                }
            }
        }
        /// <summary>
        /// 获取一个样条线实体的信息
        /// </summary>
        private void GetAcDbSpline(string strDxf, float zoom, out string strExpress, out string strLayerName)
        {
            // Same vertex, bulge and closing handling as the layered polyline reader; only the
            // regex differs, taking LWPOLYLINE text followed by an AcDbSpline marker, and the
            // header scan still waits for both the 90 and 70 codes.
            strExpress = "";
            strLayerName = "";
            string strCurLine;

            string PattenTemp = @"LWPOLYLINE[\d\s\.\-\w]*?AcDbSpline\s[\d\s\.\-]*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);

            //线的位置信息
            for (int j = 0; j < mcSingle.Count; j++)
            {
                strCurLine = "";
                string[] strResult = mcSingle[j].Value.Replace("\r", "").Split('\n');
                //分析线的出图顺序
                int n = 0;
                bool isFirstPoint = false;
                int validCount = 0;
                bool isValidLine = false;
                PointF startPoint = new PointF();
                int startFlag = 0;
                PointF lastPoint = new PointF();
                float bulge = 0;
                PointF p = new PointF();
                int i = 0;
                bool isFind90 = false, isFind70 = false, isClosed = false;
                while (i < strResult.Length)
                {
                    if (strResult[i] == "  8")
                    {
                        strLayerName = strResult[i + 1];
                    }
                    else if (strResult[i] == " 90")
                    {
                        n = Convert.ToInt32(strResult[i + 1].Trim());
                        isFind90 = true;
                    }
                    else if (strResult[i] == " 70")
                    {
                        isFind70 = true;
                        isClosed = (Convert.ToInt32(strResult[i + 1].Trim()) & 1) == 1;
                    }
                    i++;
                    if (isFind70 && isFind90)
                    {
                        break;
                    }
                }
                for (int l = 0; l <= n; l++)
                {
                    if (i + 1 >= strResult.Length)
                    {
                        break;
                    }
                    if (strResult[i + 1] == " 10" || strResult[i + 1] == " 20")
                    {
                        p = new PointF(Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture) * zoom, -Convert.ToSingle(strResult[i + 4], CultureInfo.InvariantCulture) * zoom);
                        if (startFlag == 0)
                        {
                            startPoint.X = p.X;
                            startPoint.Y = p.Y;
                            startFlag++;
                        }
                        if (isFirstPoint)
                        {
                            strExpress += GetFillet(lastPoint, p, bulge, true);
                            strCurLine = "";
                            validCount = 0;

                        }
                        lastPoint.X = p.X;
                        lastPoint.Y = p.Y;
                        isValidLine = true;
                        validCount++;
                        isFirstPoint = false;
                        if (!KeepPrecision)
                        {
                            strCurLine += "," + Convert.ToInt32(p.X).ToString();
                            strCurLine += "," + Convert.ToInt32(p.Y).ToString();
                        }
                        else
                        {
                            strCurLine += "," + p.X.ToString(CultureInfo.InvariantCulture);
                            strCurLine += "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        i = i + 4;
                    }
                    else if (strResult[i + 1] == " 42")
                    {
                        //不规则图，保存上一段数据
                        if (isValidLine && validCount >= 2)
                        {
                            if (strCurLine != "")
                            {
                                strCurLine = strCurLine.Remove(0, 1);
                                strExpress += "polyline:" + strCurLine + ";";
                            }
                        }
                        isValidLine = false;
                        validCount = 0;
                        strCurLine = "";
                        isFirstPoint = true;
                        bulge = Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture);
                        i = i + 2;
                        l--;
                    }
                    else
                    {
                        i++;
                        l--;
                    }
                }
                if (isClosed)
                {
                    if (isFirstPoint)
                    {
                        if (isValidLine && validCount >= 2)
                        {
                            if (!KeepPrecision)
                                strCurLine = strCurLine + "," + Convert.ToInt32(p.X).ToString() + "," + Convert.ToInt32(p.Y).ToString();
                            else
                                strCurLine = strCurLine + "," + p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        strExpress += GetFillet(p, startPoint, bulge, true);
                        strCurLine = "";
                    }
                    else if (isValidLine)
                    {
                        if (!KeepPrecision)
                            strCurLine += "," + Convert.ToInt32(startPoint.X).ToString() + "," + Convert.ToInt32(startPoint.Y).ToString();
                        else
                            strCurLine += "," + startPoint.X.ToString(CultureInfo.InvariantCulture) + "," + startPoint.Y.ToString(CultureInfo.InvariantCulture);
                    }
                }
                if (strCurLine != "" && isValidLine && strCurLine.Split(',').Length >= 5)
                {
                    strCurLine = strCurLine.Remove(0, 1);
                    strExpress += "polyline:" + strCurLine + ";";
                }
            }
        }
        /// <summary>
        /// Layer-less twin of the layered polyline reader, used by GetSingleGraphSortVml, with the
        /// same vertex, bulge and closing handling.
        /// </summary>
        private string GetAcDbPolyLines(string strDxf, float zoom)
        {
            string strExpress = "";
            string strCurLine;

            // The lookbehind keeps the marker out of the match, so each match starts at the
            // numeric lines after AcDbPolyline and neither the LWPOLYLINE name nor a layer line is
            // needed or read.
            string PattenTemp = @"(?<=AcDbPolyline\s)[\d\s\.\-]*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            //线的位置信息
            for (int j = 0; j < mcSingle.Count; j++)
            {
                strCurLine = "";
                string[] strResult = mcSingle[j].Value.Replace("\r", "").Split('\n');
                //分析线的出图顺序
                int n = 0;
                bool isFirstPoint = false;
                int validCount = 0;
                bool isValidLine = false;
                PointF startPoint = new PointF();
                int startFlag = 0;
                PointF lastPoint = new PointF();
                float bulge = 0;
                PointF p = new PointF();
                int i = 0;
                bool isFind70 = false, isFind90 = false, isClosed = false;
                while (i < strResult.Length)
                {
                    if (strResult[i] == " 90")
                    {
                        n = Convert.ToInt32(strResult[i + 1].Trim());
                        isFind90 = true;
                    }
                    else if (strResult[i] == " 70")
                    {
                        isFind70 = true;
                        isClosed = (Convert.ToInt32(strResult[i + 1].Trim()) & 1) == 1;
                    }
                    i++;
                    if (isFind70 && isFind90)
                    {
                        break;
                    }
                }
                for (int l = 0; l <= n; l++)
                {
                    if (i + 1 >= strResult.Length)
                    {
                        break;
                    }
                    if (strResult[i + 1] == " 10" || strResult[i + 1] == " 20")
                    {
                        p = new PointF(Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture) * zoom, -Convert.ToSingle(strResult[i + 4], CultureInfo.InvariantCulture) * zoom);
                        if (startFlag == 0)
                        {
                            startPoint.X = p.X;
                            startPoint.Y = p.Y;
                            startFlag++;
                        }
                        if (isFirstPoint)
                        {
                            strExpress += GetFillet(lastPoint, p, bulge, true);
                            strCurLine = "";
                            validCount = 0;
                        }
                        lastPoint.X = p.X;
                        lastPoint.Y = p.Y;
                        isValidLine = true;
                        validCount++;
                        isFirstPoint = false;
                        if (!KeepPrecision)
                        {
                            strCurLine += "," + Convert.ToInt32(p.X).ToString();
                            strCurLine += "," + Convert.ToInt32(p.Y).ToString();
                        }
                        else
                        {
                            strCurLine += "," + p.X.ToString(CultureInfo.InvariantCulture);
                            strCurLine += "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        i = i + 4;
                    }
                    else if (strResult[i + 1] == " 42")
                    {
                        //不规则图，保存上一段数据
                        if (isValidLine && validCount >= 2)
                        {
                            if (strCurLine != "")
                            {
                                strCurLine = strCurLine.Remove(0, 1);
                                strExpress += "polyline:" + strCurLine + ";";
                            }
                        }
                        isValidLine = false;
                        validCount = 0;
                        strCurLine = "";
                        isFirstPoint = true;
                        bulge = Convert.ToSingle(strResult[i + 2], CultureInfo.InvariantCulture);
                        i = i + 2;
                        l--;
                    }
                    else
                    {
                        i++;
                        l--;
                    }
                }
                if (isClosed)
                {
                    if (isFirstPoint)
                    {
                        if (isValidLine && validCount >= 2)
                        {
                            if (!KeepPrecision)
                                strCurLine = strCurLine + "," + Convert.ToInt32(p.X).ToString() + "," + Convert.ToInt32(p.Y).ToString();
                            else
                                strCurLine = strCurLine + "," + p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture);
                        }
                        strExpress += GetFillet(p, startPoint, bulge, true);
                        strCurLine = "";
                    }
                    else if (isValidLine)
                    {
                        if (!KeepPrecision)
                            strCurLine += "," + Convert.ToInt32(startPoint.X).ToString() + "," + Convert.ToInt32(startPoint.Y).ToString();
                        else
                            strCurLine += "," + startPoint.X.ToString(CultureInfo.InvariantCulture) + "," + startPoint.Y.ToString(CultureInfo.InvariantCulture);
                    }
                }
                if (strCurLine != "" && isValidLine && strCurLine.Split(',').Length >= 5)
                {
                    strCurLine = strCurLine.Remove(0, 1);
                    strExpress += "polyline:" + strCurLine + ";";
                }
            }
            return strExpress;
        }
        /// <summary>
        /// 获取所有AcDbCircle实体集并排序
        /// </summary>
        private void GetAcDbCircle(string strDxf, float zoom, out string strExpress, out string strLayerName)
        {
            // One item per CIRCLE or ARC entity, written as "AcDbCircle:cx,cy,r,start,end;". When
            // no 50 or 51 code appears, the defaults 0 and 360 give a full turn. Center and radius
            // are scaled and the center Y negated, while the angles are written as read.
            strExpress = "";
            strLayerName = "";
            // The optional repeated AcDbArc group keeps an arc's angle lines inside the same
            // match.
            string PattenTemp = @"(CIRCLE|ARC)[\d\s\.\-\w]*?AcDbCircle\s[\d\s\.\-]*(AcDbArc[\d\s\.\-]*)*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int i = 0; i < mcSingle.Count; i++)
            {
                // Example: center (5, 5), radius 2, Zoom 10 and no angle codes give
                // "AcDbCircle:50,-50,20,0,360;".
                float cx = 0, cy = 0, r = 0, startAngle = 0, endAngle = 360;
                string[] strResult = mcSingle[i].Value.Replace("\r", "").Split('\n');
                for (int j = 0; j < strResult.Length; j++)
                {
                    if (strResult[j] == "  8")
                        strLayerName = strResult[j + 1];
                    else if (strResult[j] == " 10")
                        cx = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 20")
                        cy = -Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 40")
                        r = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 50")
                        startAngle = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 51")
                        endAngle = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                }
                // With KeepPrecision false the angles are rounded too, so 22.5 becomes 22 under
                // round-half-to-even.
                if (!KeepPrecision)
                    strExpress += "AcDbCircle:" + Convert.ToInt32(cx).ToString() + "," + Convert.ToInt32(cy).ToString() + "," + Convert.ToInt32(r).ToString() + "," +
                        Convert.ToInt32(startAngle).ToString() + "," + Convert.ToInt32(endAngle).ToString() + ";";
                else
                    strExpress += "AcDbCircle:" + cx.ToString(CultureInfo.InvariantCulture) + "," + cy.ToString(CultureInfo.InvariantCulture) + "," + r.ToString(CultureInfo.InvariantCulture) + "," +
                        startAngle.ToString(CultureInfo.InvariantCulture) + "," + endAngle.ToString(CultureInfo.InvariantCulture) + ";";
            }
        }
        /// <summary>
        /// Layer-less twin used by GetSingleGraphSortVml; the lookbehind starts each match after
        /// the AcDbCircle marker, so no entity name or layer is read.
        /// </summary>
        private string GetAcDbCircle(string strDxf, float zoom)
        {
            string strExpress = "";
            string PattenTemp = @"(?<=AcDbCircle\s)[\d\s\.\-]*(AcDbArc[\d\s\.\-]*)*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int i = 0; i < mcSingle.Count; i++)
            {
                float cx = 0, cy = 0, r = 0, startAngle = 0, endAngle = 360;
                string[] strResult = mcSingle[i].Value.Replace("\r", "").Split('\n');
                for (int j = 0; j < strResult.Length; j++)
                {
                    if (strResult[j] == " 10")
                        cx = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 20")
                        cy = -Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 40")
                        r = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 50")
                        startAngle = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 51")
                        endAngle = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                }
                if (!KeepPrecision)
                    strExpress += "AcDbCircle:" + Convert.ToInt32(cx).ToString() + "," + Convert.ToInt32(cy).ToString() + "," + Convert.ToInt32(r).ToString() + "," +
                        Convert.ToInt32(startAngle).ToString() + "," + Convert.ToInt32(endAngle).ToString() + ";";
                else
                    strExpress += "AcDbCircle:" + cx.ToString(CultureInfo.InvariantCulture) + "," + cy.ToString(CultureInfo.InvariantCulture) + "," + r.ToString(CultureInfo.InvariantCulture) + "," +
                        startAngle.ToString(CultureInfo.InvariantCulture) + "," + endAngle.ToString(CultureInfo.InvariantCulture) + ";";
            }
            return strExpress;
        }
        /// <summary>
        /// Ellipse reader: center from codes 10 and 20 (scaled, Y negated), axis values from 11 and
        /// 21 multiplied by Zoom, ratio from 40, parameters from 41 and 42, and the 230 value left
        /// unscaled. Here 42 is an end parameter, not a polyline bulge.
        /// </summary>
        private void GetAcDbEllipse(string strDxf, float zoom, out string strExpress, out string strLayerName)
        {
            strExpress = "";
            strLayerName = "";
            // Repeated AcDbEllipse sections after the first are allowed, so all of an entity's
            // numeric lines stay in one match.
            string PattenTemp = @"ELLIPSE[\d\s\.\-\w]*?AcDbEllipse\s[\d\s\.\-]*(AcDbEllipse[\d\s\.\-]*)*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int i = 0; i < mcSingle.Count; i++)
            {
                // Codes that do not appear leave their value at 0, so a missing ratio is written
                // as 0.
                float cx = 0, cy = 0, dax = 0, day = 0, daz = 0, rbCoe = 0, sa = 0, ea = 0;
                string[] strResult = mcSingle[i].Value.Replace("\r", "").Split('\n');
                for (int j = 0; j < strResult.Length; j++)
                {
                    if (strResult[j] == "  8")
                        strLayerName = strResult[j + 1];
                    else if (strResult[j] == " 10")
                        cx = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 20")
                        cy = -Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 11")
                        dax = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 21")
                        day = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == "230")
                        daz = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 40")
                        rbCoe = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 41")
                        sa = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 42")
                        ea = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                }
                // Output field order: cx, cy, axis X, axis Y, ratio, start, end, extrusion Z. With
                // KeepPrecision false, the ratio and the parameters are still written unrounded.
                if (!KeepPrecision)
                    strExpress += "AcDbEllipse:" + Convert.ToInt32(cx).ToString() + "," + Convert.ToInt32(cy).ToString() +
                        "," + Convert.ToInt32(dax).ToString() + "," + Convert.ToInt32(day).ToString() +
                        "," + rbCoe.ToString(CultureInfo.InvariantCulture) + "," + sa.ToString(CultureInfo.InvariantCulture) +
                        "," + ea.ToString(CultureInfo.InvariantCulture) + "," + Convert.ToInt32(daz).ToString() + ";";
                else
                    strExpress += "AcDbEllipse:" + cx.ToString(CultureInfo.InvariantCulture) + "," + cy.ToString(CultureInfo.InvariantCulture) +
                        "," + dax.ToString(CultureInfo.InvariantCulture) + "," + day.ToString(CultureInfo.InvariantCulture) +
                        "," + rbCoe.ToString(CultureInfo.InvariantCulture) + "," + sa.ToString(CultureInfo.InvariantCulture) +
                        "," + ea.ToString(CultureInfo.InvariantCulture) + "," + daz.ToString(CultureInfo.InvariantCulture) + ";";
            }
        }
        /// <summary>
        /// Layer-less twin used by GetSingleGraphSortVml, anchored by a lookbehind on the
        /// AcDbEllipse marker.
        /// </summary>
        private string GetAcDbEllipse(string strDxf, float zoom)
        {
            string strExpress = "";
            string PattenTemp = @"(?<=AcDbEllipse\s)[\d\s\.\-]*(AcDbEllipse[\d\s\.\-]*)*";
            MatchCollection mcSingle = Regex.Matches(strDxf, PattenTemp, RegexOptions.IgnoreCase);
            for (int i = 0; i < mcSingle.Count; i++)
            {
                float cx = 0, cy = 0, dax = 0, day = 0, daz = 0, rbCoe = 0, sa = 0, ea = 0;
                string[] strResult = mcSingle[i].Value.Replace("\r", "").Split('\n');
                for (int j = 0; j < strResult.Length; j++)
                {
                    if (strResult[j] == " 10")
                        cx = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 20")
                        cy = -Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 11")
                        dax = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == " 21")
                        day = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * zoom;
                    else if (strResult[j] == "230")
                        daz = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 40")
                        rbCoe = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 41")
                        sa = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    else if (strResult[j] == " 42")
                        ea = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                }
                if (!KeepPrecision)
                    strExpress += "AcDbEllipse:" + Convert.ToInt32(cx).ToString() + "," + Convert.ToInt32(cy).ToString() +
                        "," + Convert.ToInt32(dax).ToString() + "," + Convert.ToInt32(day).ToString() +
                        "," + rbCoe.ToString(CultureInfo.InvariantCulture) + "," + sa.ToString(CultureInfo.InvariantCulture) +
                        "," + ea.ToString(CultureInfo.InvariantCulture) + "," + Convert.ToInt32(daz).ToString() + ";";
                else
                    strExpress += "AcDbEllipse:" + cx.ToString(CultureInfo.InvariantCulture) + "," + cy.ToString(CultureInfo.InvariantCulture) +
                        "," + dax.ToString(CultureInfo.InvariantCulture) + "," + day.ToString(CultureInfo.InvariantCulture) +
                        "," + rbCoe.ToString(CultureInfo.InvariantCulture) + "," + sa.ToString(CultureInfo.InvariantCulture) +
                        "," + ea.ToString(CultureInfo.InvariantCulture) + "," + daz.ToString(CultureInfo.InvariantCulture) + ";";
            }
            return strExpress;
        }

        /// <summary>
        /// Rebases an arc given by start S and end E in degrees: the sweep E - S, made non-negative
        /// by one +360, is kept while S moves back 270; if E then lies above 360 or below -360,
        /// both move by a full turn. Example: S 10, E 100 gives S -260, E -170; S 350, E 340 gives
        /// sweep 350, S 80, E 430, then S -280, E 70.
        /// </summary>
        private void ShiftAngle(ref float S, ref float E)
        {
            float newE;
            newE = E - S;
            if (newE < 0)
                newE += 360;
            S = S - 270;
            E = S + newE;
            if (E > 360)
            {
                S = S - 360;
                E = E - 360;
            }
            else if (E < -360)
            {
                S = S + 360;
                E = E + 360;
            }
        }

        /// <summary>
        ///根据两点和突出值计算半径和圆心坐标 
        /// </summary>
        /// <returns></returns>
        private string GetFillet(PointF p1, PointF p2, float salient, bool isReverse)
        {
            // Turns one polyline segment p1 to p2 with bulge salient into an output item: a bulge
            // of 0 gives a "line:" item, anything else an "AcDbCircle:" item in the same format as
            // circle entities. Under the DXF convention the bulge is the tangent of a quarter of
            // the included angle, positive for a counterclockwise sweep from p1 to p2.
            string strFillet = "";
            // Exact zero is required for a straight segment; any other value, however small,
            // becomes an arc.
            if (salient == 0)
            {
                if (!KeepPrecision)
                {
                    strFillet += "line:" + Convert.ToInt32(p1.X).ToString() + "," + Convert.ToInt32(p1.Y).ToString() + ","
                    + Convert.ToInt32(p2.X).ToString() + "," + Convert.ToInt32(p2.Y).ToString() + ";";
                }
                else
                {
                    strFillet += "line:" + p1.X.ToString(CultureInfo.InvariantCulture) + "," + p1.Y.ToString(CultureInfo.InvariantCulture) + ","
                    + p2.X.ToString(CultureInfo.InvariantCulture) + "," + p2.Y.ToString(CultureInfo.InvariantCulture) + ";";
                }
            }
            else
            {
                // Callers pass points whose Y is already negated; flipping back does the geometry
                // in DXF orientation so the bulge sign and the orientation test agree, and the
                // center's Y is flipped again before output. p1 and p2 are struct copies, so the
                // caller's points stay unchanged.
                if (isReverse)
                {
                    //将Y的坐标值反向
                    p1.Y = -p1.Y;
                    p2.Y = -p2.Y;
                }
                PointF origin = new PointF();
                // Half the chord length: the radius of a semicircle, and the starting value for
                // the general case.
                float r = Convert.ToSingle(
                    Math.Pow((Math.Pow((p1.X - p2.X), 2) + Math.Pow((p1.Y - p2.Y), 2)), 0.5) / 2);
                float startAngle = 0;
                float endAngle = 360;
                // The chord midpoint, which is the center when the bulge is exactly 1 or -1.
                origin.X = (p1.X + p2.X) / 2;
                origin.Y = (p1.Y + p2.Y) / 2;

                // Semicircle: for -1 the end points swap so the arc is written from p2 to p1.
                // GetRotationAngle also assigns r through its out parameter, replacing the value
                // computed above.
                if (salient == -1)
                {
                    startAngle = dg.GetRotationAngle(p2.X - origin.X, p2.Y - origin.Y, out r);
                    endAngle = dg.GetRotationAngle(p1.X - origin.X, p1.Y - origin.Y, out r);
                }
                else if (salient == 1)
                {
                    startAngle = dg.GetRotationAngle(p1.X - origin.X, p1.Y - origin.Y, out r);
                    endAngle = dg.GetRotationAngle(p2.X - origin.X, p2.Y - origin.Y, out r);
                }
                else
                {
                    PointF origin1, origin2;
                    // t is a quarter of the included angle, so 2t is half of it. Example: bulge
                    // tan 22.5° ≈ 0.4142 means an included angle of 90° and 2t = 45°; for a chord
                    // of 10, r starts at 5, length = 5 / tan 45° = 5, and the radius becomes 5 /
                    // sin 45° ≈ 7.07.
                    double t = Math.Atan(Math.Abs(salient));
                    // Distance from the chord midpoint to the center along the perpendicular
                    // bisector. When |bulge| > 1, 2t exceeds 90° and length is negative, which
                    // only swaps the sides on which the two candidates land.
                    float length = r / Convert.ToSingle(Math.Tan(t * 2));
                    // origin1 and origin2 lie on opposite sides of the chord at that distance.
                    GetCenterVertical(p1, p2, length, out origin1, out origin2);
                    // The radius follows from half the chord and half the included angle.
                    r = r / Convert.ToSingle(Math.Sin(t * 2));
                    //判断两条线的圆心是哪条
                    if (salient > 0)
                    {
                        // The center is picked by which side of p1 to p2 it lies on, using the
                        // orientation test, so the choice depends on geometry and not on which
                        // candidate was labeled first.
                        if (IsAnticlockwise(p1, p2, origin1))
                            origin = origin1;
                        else
                            origin = origin2;
                    }
                    else
                    {
                        if (!IsAnticlockwise(p1, p2, origin1))
                            origin = origin1;
                        else
                            origin = origin2;
                    }
                    // An arc of more than half a circle has its center on the other side of the
                    // chord, so the pick is swapped.
                    if (Math.Abs(salient) > 1)
                    {
                        if (origin == origin1)
                            origin = origin2;
                        else if (origin == origin2)
                            origin = origin1;
                    }
                    // As with ±1, a negative bulge writes the arc from p2 to p1.
                    if (salient > 0)
                    {
                        startAngle = dg.GetRotationAngle(p1.X - origin.X, p1.Y - origin.Y, out r);
                        endAngle = dg.GetRotationAngle(p2.X - origin.X, p2.Y - origin.Y, out r);
                    }
                    else
                    {
                        startAngle = dg.GetRotationAngle(p2.X - origin.X, p2.Y - origin.Y, out r);
                        endAngle = dg.GetRotationAngle(p1.X - origin.X, p1.Y - origin.Y, out r);
                    }
                    // A negative angle is brought into range by a single +360.
                    if (startAngle < 0)
                        startAngle += 360;
                    if (endAngle < 0)
                        endAngle += 360;
                }
                //还原
                if (isReverse)
                    origin.Y = -origin.Y;
                // Center, radius and both angles are all rounded when KeepPrecision is false.
                if (!KeepPrecision)
                    strFillet += "AcDbCircle:" + Convert.ToInt32(origin.X).ToString() + "," + Convert.ToInt32(origin.Y).ToString() + "," +
                        Convert.ToInt32(r).ToString() + "," + Convert.ToInt32(startAngle).ToString() + "," +
                        Convert.ToInt32(endAngle).ToString() + ";";
                else
                    strFillet += "AcDbCircle:" + origin.X.ToString(CultureInfo.InvariantCulture) + "," + origin.Y.ToString(CultureInfo.InvariantCulture) + "," +
                        r.ToString(CultureInfo.InvariantCulture) + "," + startAngle.ToString(CultureInfo.InvariantCulture) + "," +
                        endAngle.ToString(CultureInfo.InvariantCulture) + ";";
            }
            return strFillet;
        }
        /// <summary>
        /// Twice the signed area of triangle p1, p2, p3 by the shoelace formula; positive means
        /// counterclockwise with Y pointing up, and collinear points give false. Example: (0,0),
        /// (1,0), (0,1) gives 1, so true.
        /// </summary>
        private bool IsAnticlockwise(PointF p1, PointF p2, PointF p3)
        {
            return p1.X * p2.Y + p2.X * p3.Y + p3.X * p1.Y - p1.Y * p2.X - p2.Y * p3.X - p3.Y * p1.X > 0;
        }
        /// <summary>
        /// Returns the two points at signed distance diff from the midpoint of p1 and p2 along the
        /// perpendicular to the chord; for a positive diff, Res1 is on the negative-X side, or the
        /// negative-Y side for a horizontal chord.
        /// </summary>
        private void GetCenterVertical(PointF p1, PointF p2, float diff, out PointF Res1, out PointF Res2)
        {
            Res1 = new PointF();
            Res2 = new PointF();
            PointF p3 = new PointF();
            p3.X = (p1.X + p2.X) / 2;
            p3.Y = (p1.Y + p2.Y) / 2;
            // A vertical chord has no finite slope, so the candidates are offset horizontally.
            if (p3.X == p2.X)
            {
                Res1.X = p3.X - diff;
                Res1.Y = p3.Y;
                Res2.X = p3.X + diff;
                Res2.Y = p3.Y;
            }
            else
            {
                float s = (p2.Y - p3.Y) / (p2.X - p3.X);
                // A horizontal chord has slope 0; its perpendicular is vertical, and the general
                // formula below would divide by zero.
                if (s == 0)
                {
                    Res1.X = p3.X;
                    Res1.Y = p3.Y - diff;
                    Res2.X = p3.X;
                    Res2.Y = p3.Y + diff;
                }
                else
                {
                    // Offset along the perpendicular direction (1, -1/s), scaled to length diff.
                    // Example: p1 (0,0), p2 (2,2), diff √2: s = 1 and the offset is (-1, 1), so
                    // Res1 is (0,2) and Res2 is (2,0).
                    Res1.X = -diff / Convert.ToSingle(Math.Pow(1 + (1 / (s * s)), 0.5));
                    Res1.Y = -Res1.X / s;
                    Res2.X = diff / Convert.ToSingle(Math.Pow(1 + (1 / (s * s)), 0.5));
                    Res2.Y = -Res2.X / s;
                    Res1.X += p3.X;
                    Res1.Y += p3.Y;
                    Res2.X += p3.X;
                    Res2.Y += p3.Y;
                }
            }
        }

        /// <summary>
        /// Without block definitions, the whole text becomes one graph string of the form
        /// "items|line types". Otherwise only block contents and INSERT references are emitted: one
        /// Shape per named block sized by its measured extent, then a fixed style line, then one
        /// Insert per reference, in that order.
        /// </summary>
        public string GetSortVml(string strDxf)
        {
            //单一的图，不包括二维码和条码
            string pattern = @"AcDbBlockBegin[\d\s\.\-\w]*?AcDbBlockEnd";
            MatchCollection mc = Regex.Matches(strDxf, pattern, RegexOptions.IgnoreCase);
            if (mc.Count == 0)
            {
                //非多个图块
                return GetSingleGraph(strDxf);
            }
            else
            {
                //多个图块
                string graph = ""; string shape = ""; string insert = "";
                //样式
                string style = "<Style SolidColor=blue SolidLayerName=SolidLayer DashColor=red DashLayerName=DashLayer DashLtype=ACAD_ISO02W100>\n";
                //编织图
                pattern = @"AcDbBlockBegin[\d\s\.\-\w]*?AcDbBlockEnd";
                mc = Regex.Matches(strDxf, pattern, RegexOptions.IgnoreCase);
                for (int i = 0; i < mc.Count; i++)
                {
                    // Each block is converted on its own, so its coordinates stay in the block's
                    // own frame, still multiplied by Zoom.
                    string strBolockExpress = mc[i].Value;
                    string blockNum = "";
                    // The block's name is the first word that follows the prefix from
                    // AcDbBlockStruct.BlockPreName; blocks without it are skipped.
                    pattern = new AcDbBlockStruct().BlockPreName + @"[\w]*";
                    MatchCollection mchead = Regex.Matches(strBolockExpress, pattern, RegexOptions.IgnoreCase);
                    if (mchead.Count >= 1)
                        blockNum = mchead[0].Value;
                    if (blockNum == "")
                        continue;
                    string graph1 = GetSingleGraph(strBolockExpress);
                    PointF p1, p2;
                    // Block extent from DrawGraph, written as Size = max minus min, while
                    // BasePoint is always 0,0.
                    dg.GetAreaInfo(graph1, out p1, out p2);

                    shape = shape +
                        @"<Shape Id=" + blockNum + " BasePoint=0,0 Size=" + (p2.X - p1.X).ToString(CultureInfo.InvariantCulture) + "," + (p2.Y - p1.Y).ToString(CultureInfo.InvariantCulture) + ">" +
                            graph1 + "</Shape>\n";
                }
                //插入点
                pattern = @"Insert[\d\s\.\-\w]*?AcDbBlockReference[\d\s\.\-\w]*?ZWgraph_[^\s]*[\d\s\.\-]*";
                // Only references whose text contains the fixed name prefix in this pattern are
                // read; the numeric tail after the name supplies the codes below.
                mc = Regex.Matches(strDxf, pattern, RegexOptions.IgnoreCase);
                for (int i = 0; i < mc.Count; i++)
                {
                    string strShapeID = "";
                    // Defaults used when a reference has no rotation or scale codes.
                    float X = 0, Y = 0, rotation = 0;
                    float sx = 1, sy = 1, sz = 1;
                    string[] strResult = mc[i].Value.Replace("\r", "").Split('\n');
                    for (int j = 0; j < strResult.Length; j++)
                    {
                        // Code 2 names the referenced block; the insertion point is scaled and its
                        // Y negated like entity coordinates, while the scale factors and rotation
                        // are copied unscaled.
                        if (strResult[j] == "  2")
                            strShapeID = strResult[j + 1];
                        else if (strResult[j] == " 10")
                            X = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * Zoom;
                        else if (strResult[j] == " 20")
                            Y = -Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture) * Zoom;
                        else if (strResult[j] == " 41")
                            sx = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                        else if (strResult[j] == " 42")
                            sy = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                        else if (strResult[j] == " 43")
                            sz = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                        else if (strResult[j] == " 50")
                            rotation = Convert.ToSingle(strResult[j + 1], CultureInfo.InvariantCulture);
                    }
                    // Example: block S1, point (10, 20) at Zoom 1, no scale or rotation codes
                    // gives "Insert ShapeId=S1 InsertPoint=10,-20 Scale=1,1 Rotation=0".
                    insert = insert +
                        @"<Insert ShapeId=" + strShapeID + " InsertPoint=" + X.ToString(CultureInfo.InvariantCulture) + "," + Y.ToString(CultureInfo.InvariantCulture) + " Scale=" +
                            sx.ToString(CultureInfo.InvariantCulture) + "," + sy.ToString(CultureInfo.InvariantCulture) + " Rotation=" + rotation.ToString(CultureInfo.InvariantCulture) + ">" +
                        "\n";
                }
                return graph + shape + style + insert;
            }
        }
        /// <summary>
        /// 分类整理图元
        /// </summary>
        /// <param name="strExpress">表达式</param>
        /// <param name="strLtype">线型的字符串</param>
        /// <param name="strLineExpress">图元表达式</param>
        /// <param name="strLayerName">图层</param>
        private void GetSortVmlSub(ref string strExpress, ref string strLtype, string strLineExpress, string strLayerName)
        {
            // Appends one reader's output to the running graph and adds one line type per item,
            // keeping the two strings aligned item for item. Output with an empty layer name,
            // which a reader leaves when its pattern did not fit or the entity has no layer line,
            // is not appended.
            if (strLayerName != "")
            {
                // A layer whose name equals OutputScript's DashLayerName, ignoring case, is
                // dashed; every other layer is solid.
                string ltype = "";
                //确定线型
                //此处直接选用和输出文件相同配置
                if (strLayerName.ToLower() == new OutputScript().DashLayerName.ToLower())
                    ltype = "dash";
                else
                    ltype = "solid";

                // Items end in ';', so splitting leaves one extra empty part. Example:
                // "line:a;line:b;" on the dash layer gives a count of 2 and adds "dash;dash;"; a
                // polyline with bulge arcs counts each of its items separately.
                int count = strLineExpress.Split(';').Length - 1;
                //将图源源表达式拼接起来
                strExpress += strLineExpress;
                //将线型字符串一道拼接起来
                for (int i = 0; i < count; i++)
                    strLtype += ltype + ";";
            }
        }
        /// <summary>
        /// 获取单一的图，而不包括二维码和条码
        /// </summary>
        /// <param name="strBlockExpress">图块表达式 Dxf格式,包括’ZWgraph_’字样</param>
        /// <returns></returns>
        private string GetSingleGraph(string strBlockExpress)
        {
            // One alternation pulls out every line, polyline, circle/arc and ellipse entity in
            // text order, and each match goes to all four layered readers; readers whose own
            // pattern does not fit return nothing. The result looks like "line:1,-2,4,-6;|solid;",
            // or is empty when no items are produced.
            string PattenALL = @"(LINE[\d\s\.\-\w]*?AcDbLine\s[\d\s\.\-]*)|" +
                                     @"(LWPOLYLINE[\d\s\.\-\w]*?AcDbPolyline\s[\d\s\.\-]*)|" +
                                     @"((CIRCLE|ARC)[\d\s\.\-\w]*?AcDbCircle\s[\d\s\.\-]*(AcDbArc[\d\s\.\-]*)*)|" +
                                     @"(ELLIPSE[\d\s\.\-\w]*?AcDbEllipse\s[\d\s\.\-]*(AcDbEllipse[\d\s\.\-]*)*)";
            MatchCollection mcAllGraph = Regex.Matches(strBlockExpress, PattenALL, RegexOptions.IgnoreCase);
            string totalGraph = "";
            string totalLtype = "";
            for (int i = 0; i < mcAllGraph.Count; i++)
            {
                string singleGraph = mcAllGraph[i].Value;
                string temp, layerName;
                GetAcDbLine(singleGraph, Zoom, out temp, out layerName);
                string temp1, layerName1;
                GetAcDbPolyLines(singleGraph, Zoom, out temp1, out layerName1);
                string temp2, layerName2;
                GetAcDbCircle(singleGraph, Zoom, out temp2, out layerName2);
                string temp3, layerName3;
                GetAcDbEllipse(singleGraph, Zoom, out temp3, out layerName3);
                // Output within one entity is appended in this reader order, and the line-type
                // list follows the same order.
                GetSortVmlSub(ref totalGraph, ref totalLtype, temp, layerName);
                GetSortVmlSub(ref totalGraph, ref totalLtype, temp1, layerName1);
                GetSortVmlSub(ref totalGraph, ref totalLtype, temp2, layerName2);
                GetSortVmlSub(ref totalGraph, ref totalLtype, temp3, layerName3);
            }
            // The '|' separator is added only when at least one item was produced.
            if (totalGraph != "")
                return totalGraph + "|" + totalLtype;
            else
                return "";
        }
        /// <summary>
        /// 获取经过排序的Vml字符串，此重载会对图元进行自适应
        /// </summary>
        /// <returns></returns>
        public string GetSortVml(string strDxf, System.Drawing.PointF fitArea, out float autoZoom)
        {
            //单一的图，不包括二维码和条码
            string pattern = @"AcDbBlockBegin[\d\s\.\-\w]*?AcDbBlockEnd";
            // Block-free text goes to GetSingleGraphSortVml's fitting overload, which also
            // measures through GetSortVml, so both branches follow the same sequence: measure at
            // the current zoom, scale by the smaller width or height ratio, convert again, restore
            // Zoom.
            MatchCollection mc = Regex.Matches(strDxf, pattern, RegexOptions.IgnoreCase);
            if (mc.Count == 0)
                return GetSingleGraphSortVml(strDxf, fitArea, out autoZoom);
            else
            {
                // Rejects a zero width or height before any parsing, as in the block-free path.
                if (fitArea.X == 0 || fitArea.Y == 0)
                    throw new ArgumentException("自适应的区域尺寸不能为0！");
                string graphVml = GetSortVml(strDxf);
                System.Drawing.PointF minP = new System.Drawing.PointF();
                System.Drawing.PointF maxP = new System.Drawing.PointF();
                dg.GetAreaInfo(graphVml, out minP, out maxP);
                maxP.X -= minP.X;
                maxP.Y -= minP.Y;
                float srcZoom = Zoom;
                if (maxP.X != 0 && maxP.Y != 0)
                {
                    float ratio1 = fitArea.X / maxP.X;
                    float ratio2 = fitArea.Y / maxP.Y;
                    // Same zoom formula as the block-free overload; for example, ratios 0.25 and
                    // 0.4 at Zoom 1 give a new Zoom of 0.25.
                    Zoom = (ratio1 <= ratio2 ? ratio1 : ratio2) * srcZoom;
                }
                graphVml = GetSortVml(strDxf);
                autoZoom = Zoom;
                // The caller's zoom is put back, and the fitted value leaves only through
                // autoZoom.
                Zoom = srcZoom;
                return graphVml;
            }
        }
    }
}
