/*
 * Turns a drawing expression into VML markup with one element per shape. GetVML uses the out
 * values of dg.GetAreaInfo to work out the reported size and a position offset. It then splits the
 * text into a ';'-separated shape list and, after '|', a matching list of 'dash' flags, and hands
 * each recognised shape to the Output method for its prefix. Each Output method re-checks its
 * prefix, parses a fixed number of comma-separated fields and builds a v:line, v:polyline, v:arc
 * or v:curve element. The offset goes into that element's absolute LEFT/TOP style, and its stroke
 * is SolidColor or DashColor. GetVML joins the solid elements and, when ShowDash is set, the
 * dashed ones into one newline-separated string.
 */
using System;
using System.Collections;
using System.Linq;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// 在指定的页面区域输出图形，利于以所有算法排版时显示图形。
    /// 这个类提供的输出支持的图形：
    /// line,polyline,curve,circle,arc,ellipse。所有这些命令都是在函数
    /// GetVML(string strExpArray, bool bMoveToOrigo, out System.Drawing.PointF areaWide)调用。
    /// </summary>
    public class OutputVML
    {
        ConvertCenter cc = new ConvertCenter();
        DrawGraph dg = new DrawGraph();
        
        private bool _keepPrecision = true;
        public bool KeepPrecision
        {
            get
            {
                return _keepPrecision;
            }
            set
            {
                _keepPrecision = value;
            } 
        }

        /// <summary>
        /// Read through SolidColor; every Output method writes its Name into strokecolor when
        /// isDash is false, and DashColor's Name when it is true.
        /// </summary>
        private Color _solidColor = Color.Blue;//实线颜色

        
        private Color _dashColor = Color.Red;//虚线颜色

        
        public OutputVML() { }
        public Color SolidColor
        {
            get { return _solidColor; }
            set { _solidColor = value; }
        }
        public Color DashColor
        {
            get { return _dashColor; }
            set { _dashColor = value; }
        }

        private Color BgColor
        {
            get { return Color.Transparent; }
        }

        /// <summary>
        /// Only GetVML reads this, and only at the end: dashed shapes are still parsed and built
        /// when it is false, just left out of the result.
        /// </summary>
        private bool _showDash = true;

        public bool ShowDash
        {
            get { return _showDash; }
            set { _showDash = value; }
        }

        /// <summary>
        /// 编译给定的排版图纸表达式
        /// </summary>
        /// <param name="strExpArray">排版图纸表达式</param>
        /// <param name="bMoveToOrigo">是否移到原点</param>
        /// <param name="areaWide">将表达式转换后的矩形区域大小</param>
        /// <returns></returns>
        public string GetVML(string strExpArray, bool bMoveToOrigo, out PointF areaWide)
        {
            PointF minPoint;
            minPoint = new PointF();
            areaWide = new PointF();
            dg.GetAreaInfo(strExpArray, out minPoint, out areaWide);
            // Subtracting minPoint turns areaWide into the extent measured from minPoint, e.g.
            // minPoint (10,5) and areaWide (110,65) give (100,60); this runs before the
            // bMoveToOrigo check, so the reported size is the same either way.
            areaWide.X -= minPoint.X;
            areaWide.Y -= minPoint.Y;
            // Without moving, the offset is reset to zero, so every shape keeps its own
            // coordinates.
            if (!bMoveToOrigo)
            {
                minPoint = new PointF();
            }
            // Negating gives the offset each Output method adds to its position: with minPoint
            // (10,5) every shape shifts by (-10,-5), putting that minimum at the origin.
            minPoint.X *= -1;
            minPoint.Y *= -1;
            ArrayList arSolid = new ArrayList();
            ArrayList arDash = new ArrayList();
            // Line breaks are removed so they cannot end up inside a prefix or a numeric field.
            strExpArray = strExpArray.Replace("\n", "").Replace("\r", "");
            // Text before the first '|' is the shape list and text after it the flag list; Split
            // always returns at least one element, so st always gets the shapes, while the flags
            // stay empty when there is no '|'.
            string[] arrStr = strExpArray.Split('|');
            string[] st = new string[0];
            if (arrStr.Length >= 1)
                st = arrStr[0].Split(';');
            string[] stJudgeXuXian = new string[0];
            if (arrStr.Length >= 2)
                stJudgeXuXian = arrStr[1].Split(';');
            // Flag i applies to shape i, so in 'line:0,0,5,5;arc:…|;dash' the line is solid and
            // the arc dashed; a missing flag means solid, the flag must be exactly 'dash',
            // prefixes compare case-insensitively, and items with no known prefix, such as the
            // empty one after a trailing ';', are skipped.
            for (int i = 0; i < st.Length; i++)
            {
                string item = st[i];
                if (item.ToLower().StartsWith("arc:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputArc(item, minPoint, true));
                    else
                        arSolid.Add(OutputArc(item, minPoint, false));
                }
                if (item.ToLower().StartsWith("curve:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputCurve(item,minPoint,true));
                    else
                        arSolid.Add(OutputCurve(item, minPoint, false));
                }
                if (item.ToLower().StartsWith("line:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputLine(item, minPoint, true));
                    else
                        arSolid.Add(OutputLine(item, minPoint, false));
                }
                if (item.ToLower().StartsWith("polyline:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputPolyLine(item, minPoint, true));
                    else
                        arSolid.Add(OutputPolyLine(item, minPoint, false));
                }
                if (item.ToLower().StartsWith("acdbcircle:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputCircle(item, minPoint, true));
                    else
                        arSolid.Add(OutputCircle(item, minPoint, false));
                }
                if (item.ToLower().StartsWith("acdbellipse:"))
                {
                    if (stJudgeXuXian.Length > i && stJudgeXuXian[i] == "dash")
                        arDash.Add(OutputEllipse(item, minPoint, true));
                    else
                        arSolid.Add(OutputEllipse(item, minPoint, false));
                }
            }
            // Solid elements come first and dashed ones after, each followed by a newline; a shape
            // with the wrong field count contributes an empty string, so only a bare newline.
            string returnStr = "";
            for (int i = 0; i < arSolid.Count; i++)
            {
                returnStr += (string)arSolid[i] + "\n";
            }
            if (ShowDash)
            {
                for (int i = 0; i < arDash.Count; i++)
                {
                    returnStr += (string)arDash[i] + "\n";
                }
            }

            return returnStr;
        }
     

        /// <summary>
        /// 从算法取数据的接口
        /// </summary>
        /// <param name="strExp"></param>
        /// <param name="positionPoint"></param>
        /// <param name="isDash"></param>
        /// <returns></returns>
        public string OutputLine(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            // Each Output method checks its own prefix again, so it returns an empty string when
            // handed another shape type and can be called directly.
            if (strExp.ToLower().StartsWith("line:"))
            {
                // After dropping the five-character prefix and every ';', exactly four fields
                // x1,y1,x2,y2 are needed; any other count returns an empty string, and a
                // non-numeric field makes Convert.ToSingle throw, parsing with the current
                // culture.
                strExp = strExp.Remove(0, 5);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                if (arrChar.Length == 4)
                {
                    PointF pnt1 = new PointF(Convert.ToSingle(arrChar[0]), Convert.ToSingle(arrChar[1]));
                    PointF pnt2 = new PointF(Convert.ToSingle(arrChar[2]), Convert.ToSingle(arrChar[3]));
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    // The endpoints stay unshifted and the offset becomes the element's LEFT/TOP:
                    // with offset (-10,-5), 'line:10,5,20,15' gives LEFT:-10px, TOP:-5px, from
                    // 10,5 to 20,15.
                    strRet = "<v:line style=\"LEFT:" + positionPoint.X.ToString() + "px;POSITION:absolute;TOP:" + positionPoint.Y.ToString()
                        + "px\" from=\"" + pnt1.X.ToString() + "px,"
                        + pnt1.Y.ToString() + "px\" to=\""
                        + pnt2.X.ToString() + "px,"
                        + pnt2.Y.ToString() + "px\" strokecolor=\"" + strcolor + "\" filled=\"no\">";
                    // Every dashed element gets a nested stroke child with shortdash; solid ones
                    // get none.
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:line>";

                }
            }
            return strRet;
        }

        public string OutputPolyLine(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            if (strExp.ToLower().StartsWith("polyline:"))
            {
                // Fields come in x,y pairs; an odd count returns an empty string before anything
                // is parsed.
                strExp = strExp.Remove(0, 9);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                if (arrChar.Length % 2 != 0)
                    return "";
                strRet = " ";
                string strVML = "";
                // Each pair adds a leading comma and the first one is removed after the loop, so
                // 'polyline:0,0,10,0,10,10' gives points '0,0,10,0,10,10'.
                for (int i = 0; i < arrChar.Length / 2; i++)
                {
                    PointF pnt = new PointF(Convert.ToSingle(arrChar[2 * i]), Convert.ToSingle(arrChar[2 * i + 1]));
                    strVML += "," + pnt.X.ToString() + "," + pnt.Y.ToString();
                }
                if (strVML.Length >= 1)
                {
                    strVML = strVML.Remove(0, 1);
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    // As with lines, the points are unshifted and only the style position carries
                    // the offset.
                    strRet = "<v:polyline style=\"LEFT:" + positionPoint.X.ToString() + "px;POSITION:absolute;TOP:" + positionPoint.Y.ToString()
                        + "px\" points=\"" + strVML + "\" strokecolor=\"" + strcolor + "\" filled=\"no\">";
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:polyline>";
                }
            }
            return strRet;
        }

        public string OutputCircle(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            if (strExp.ToLower().StartsWith("acdbcircle:"))
            {
                strExp = strExp.Remove(0, 11);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                // Five fields: center x, center y, radius, start angle and end angle.
                if (arrChar.Length == 5)
                {
                    PointF centerPnt = new PointF(Convert.ToSingle(arrChar[0]), Convert.ToSingle(arrChar[1]));
                    Single angStart;

                    Single angEnd;
                    float r = Convert.ToSingle(arrChar[2]);
					angStart = Convert.ToSingle(arrChar[3]);
                    angEnd = Convert.ToSingle(arrChar[4]);
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    // The box is the circle's bounding square plus the offset: center (50,40),
                    // radius 10 and offset (0,0) give LEFT 40.00, TOP 30.00 and WIDTH/HEIGHT 20;
                    // only LEFT and TOP use two-decimal formatting.
                    string strStart = "<v:arc style=\"LEFT:" + (centerPnt.X - r + positionPoint.X).ToString("f2") + "px;WIDTH:" + (r * 2).ToString() + "px;POSITION:absolute;TOP:"
                        + (centerPnt.Y - r + positionPoint.Y).ToString("f2") + "px;HEIGHT:" + (r * 2).ToString() + "px\" strokecolor=\""
                        + strcolor + "\" filled=\"no\"";

					// Start 0 with end 360 counts as a full circle and is written unconverted;
					// otherwise both angles go through cc.TempAngleConvert, and when the converted
					// start is below the converted end, 360 is taken off the end.
					if (angStart != 0 || angEnd != 360)
					{
						angStart = cc.TempAngleConvert(angStart);
						angEnd = cc.TempAngleConvert(angEnd);
						if (angStart < angEnd)
						{
							angEnd -= 360;
						}
					}
                    
                    // The attributes are written swapped, angEnd as startangle and angStart as
                    // endangle: converted start 30 and end 90 become end -270, giving startangle
                    // -270 and endangle 30, while the full case gives startangle 360 and endangle
                    // 0.
                    strRet = strStart + " startangle=\"" + angEnd.ToString() + "\" endangle=\"" + angStart.ToString() + "\">";
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:arc>";
                }
            }
            return strRet;
        }
        public string OutputEllipse(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            if (strExp.ToLower().StartsWith("acdbellipse:"))
            {
                strExp = strExp.Remove(0, 12);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                // Eight fields: center x,y, major axis vector x,y, a ratio that scales the half
                // width into the half height, start and end parameters in radians, and a value of
                // which only the sign is used.
                if (arrChar.Length == 8)
                {
                    PointF centerPnt = new PointF(Convert.ToSingle(arrChar[0]), Convert.ToSingle(arrChar[1]));
                    PointF siMajorAxis = new PointF(Convert.ToSingle(arrChar[2]), Convert.ToSingle(arrChar[3]));
                    float rateMajorMinor = Convert.ToSingle(arrChar[4]);
                    // Radians become degrees here, so π/2 gives 90.
                    Single angStart = Convert.ToSingle(arrChar[5]) / Convert.ToSingle(Math.PI) * 180;
                    Single angEnd = Convert.ToSingle(arrChar[6]) / Convert.ToSingle(Math.PI) * 180;
                    Single dist = Convert.ToSingle(arrChar[7]);
                    // For a negative last field the three lines swap start and end without a
                    // temporary (s+e, then s, then e) and both are mirrored to 360 minus
                    // themselves: start 30 and end 90 become 270 and 330, while 0 and 360 come
                    // back as 0 and 360.
                    if (dist < 0)
                    {
                        angStart += angEnd;
                        angEnd = angStart - angEnd;
                        angStart -= angEnd;
                        angStart = 360 - angStart;
                        angEnd = 360 - angEnd;
                    }
                    Single Dist;
                    // Dist, filled by this call from the major axis vector, is used as the half
                    // width, and |ratio| times it as the half height.
                    float AngleOfMA = dg.GetRotationAngle(siMajorAxis.X, siMajorAxis.Y, out Dist);//长轴与X正方向的夹角
                    float minorDist = (Dist * Math.Abs(rateMajorMinor));//椭圆短轴
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    string rotate = "";
                    // A non-zero angle is mirrored to 360 minus it and rounded to a whole degree
                    // with Convert.ToInt32, which rounds halves to even, so 30 gives rotation:330;
                    // a zero angle adds no rotation at all.
                    if (AngleOfMA != 0)
                    {
                        AngleOfMA = 360 - AngleOfMA;
                        rotate = ";rotation:" + Convert.ToInt32(AngleOfMA).ToString();
                    }
                    // The box is the unrotated ellipse's bounding rectangle plus the offset, Dist
                    // wide on each side of the center and minorDist high; values use default
                    // formatting.
                    string strStart = "<v:arc style=\"LEFT:" + (centerPnt.X - Dist + positionPoint.X).ToString()
                        + "px;WIDTH:" + (Dist * 2).ToString() + "px;POSITION:absolute;TOP:"
                        + (centerPnt.Y - minorDist + positionPoint.Y).ToString()
                        + "px;HEIGHT:" + (minorDist * 2).ToString() + "px" + rotate + "\" strokecolor=\""
                        + strcolor + "\" filled=\"no\"";

					// Same full-ellipse test, cc.TempAngleConvert step and swapped
					// startangle/endangle output as the circle.
					if (angStart != 0 || angEnd != 360)
					{
						angStart = cc.TempAngleConvert(angStart);
						angEnd = cc.TempAngleConvert(angEnd);
						if (angStart < angEnd)
						{
							angEnd -= 360;
						}
					}
                    strRet = strStart + " startangle=\"" + angEnd.ToString()
                        + "\" endangle=\"" + angStart.ToString() + "\">";
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:arc>";
                }
            }
            return strRet;
        }

        public string OutputArc(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            if (strExp.ToLower().StartsWith("arc:"))
            {
                strExp = strExp.Remove(0, 4);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                // Six fields in order: left, top, width, height, start angle and end angle.
                if (arrChar.Length == 6)
                {
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    // The offset is added to left and top; width and height are taken unshifted
                    // from the expression, and the angles are written exactly as given
                    // with no conversion.
                    string strLeft = (positionPoint.X + Convert.ToSingle(arrChar[0])).ToString();
                    // Width is parsed and re-formatted, so a non-numeric width throws, whereas
                    // height and both angles are copied as raw text.
                    string strWidth = Convert.ToSingle(arrChar[2]).ToString();
                    string strStart = "<v:arc style=\"LEFT:" + strLeft + "px;WIDTH:"
                        + strWidth + "px;POSITION:absolute;TOP:" + (positionPoint.Y + Convert.ToSingle(arrChar[1])).ToString() + "px;HEIGHT:" + arrChar[3] + "px\""
                        + " strokecolor=\"" + strcolor + "\" filled=\"no\"";
                    strRet = strStart + " startangle=\"" + arrChar[4] + "\" endangle=\"" + arrChar[5]
                        + "\">";
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:arc>";
                }
            }
            return strRet;
        }

        public string OutputCurve(string strExp, PointF positionPoint, bool isDash)
        {
            string strRet = "";
            if (strExp.ToLower().StartsWith("curve:"))
            {
                strExp = strExp.Remove(0, 6);
                strExp = strExp.Replace(";", "");
                string[] arrChar = strExp.Split(',');
                // Ten fields: an origin x,y that is added to the offset for LEFT/TOP, then start
                // point, first control point, second control point and end point.
                if (arrChar.Length == 10)
                {
                    string strcolor = "";
                    if (isDash)
                        strcolor = DashColor.Name;
                    else
                        strcolor = SolidColor.Name;
                    string strLeft = (positionPoint.X + Convert.ToSingle(arrChar[0])).ToString();
                    string strTop = (positionPoint.Y + Convert.ToSingle(arrChar[1])).ToString();
                    // Only the origin is parsed; the four points are copied as raw text, and the
                    // attribute order is from, to, control1, control2 against an input order of
                    // from, control1, control2, to, so fields 0,0,1,1,2,2,3,3,4,4 give from 1,1,
                    // to 4,4, control1 2,2 and control2 3,3.
                    strRet = "<v:curve style=\"LEFT:" + strLeft + "px;POSITION:absolute;TOP:"
                        + strTop + "px\" strokecolor=\"" + strcolor + "\" filled=\"no\" from=\"" + arrChar[2]
                        + "px," + arrChar[3] + "px\" to=\"" + arrChar[8] + "px," + arrChar[9] + "px\" control1=\"" + arrChar[4]
                        + "px," + arrChar[5] + "px\" control2=\"" + arrChar[6] + "px," + arrChar[7] + "px\" >";
                    if (isDash)
                        strRet += "<v:stroke dashstyle=\"shortdash\"/>";
                    strRet += "</v:curve>";
                }
            }
            return strRet;
        }
    }
}
