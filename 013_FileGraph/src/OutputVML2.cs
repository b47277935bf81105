/*
 * Converts a text list of 2D shape entries into VML markup strings. GetVML splits its input at '|'
 * into a shape section and an optional style section, splits both at ';', and matches them by
 * index, so the style word "dash" at position i marks shape i as dashed. Each shape entry is sent
 * by its lowercase prefix to one Output method, which parses the comma-separated numbers and
 * builds one v: element, shifted by a shared origin point. Solid elements come first in the
 * result, then dashed ones only while ShowDash is set. SolidColor, DashColor and ShowDash are read
 * during output, so set them before calling GetVML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Collections;
using Belvotra.PackMage.Resolution;

namespace FileGraph
{
    /// <summary>
    /// 导出VML
    /// </summary>
    public class OutputVML2
    {
        #region 成员

        ///<summary>
        ///精度,预留
        ///</summary>
        public bool KeepPrecision
        {
            get { return _keepPrecision; }
            set { _keepPrecision = value; }
        }

        //R3角度转换中心
        private ConvertCenter cc = new ConvertCenter();
        //R3矢量输出
        private DrawGraph dg = new DrawGraph();
        private bool _keepPrecision = true;

        /// <summary>
        /// Defaults used for strokecolor; every Output method writes Color.Name as is, so a known
        /// color gives a name such as "Blue" and a color built from ARGB values gives its hex name.
        /// </summary>
        private Color _solidColor = Color.Blue;
        private Color _dashColor = Color.Red;
        private bool _showDash = true;

        #endregion 成员

        #region 构造函数

        ///<summary>
        ///构造
        ///</summary>
        public OutputVML2()
        {
        }

        #endregion 构造函数

        #region 参数设置

        ///<summary>
        ///实线颜色
        ///</summary>
        public Color SolidColor
        {
            get { return _solidColor; }
            set { _solidColor = value; }
        }

        ///<summary>
        ///虚线颜色
        ///</summary>
        public Color DashColor
        {
            get { return _dashColor; }
            set { _dashColor = value; }
        }

        ///<summary>
        ///背景色
        ///</summary>
        private Color BgColor
        {
            get { return Color.Transparent; }
        }

        ///<summary>
        ///是否显示虚线
        ///</summary>
        public bool ShowDash
        {
            get { return _showDash; }
            set { _showDash = value; }
        }

        #endregion 参数设置

        #region 从字符串获取VML代码

        /// <summary>
        /// 从字符串打印VML代码
        /// </summary>
        /// <param name="strExpArray">字符串样式</param>
        /// <param name="bMoveToOrigo">是否移动到原点</param>
        /// <param name="areaWide">曲线最大区域</param>
        /// <returns>VML格式</returns>
        public string GetVML(string strExpArray, bool bMoveToOrigo, out PointF areaWide)
        {
            // The code treats the second out value as the far corner and subtracts minPoint from
            // it to get the extent, e.g. min (10,20) and far (110,70) give areaWide (100,50).
            PointF minPoint = new PointF();
            areaWide = new PointF();
            dg.GetAreaInfo(strExpArray, out minPoint, out areaWide);
            areaWide.X -= minPoint.X;
            areaWide.Y -= minPoint.Y;

            ArrayList arrSolidVML = new ArrayList();
            ArrayList arrDashVML = new ArrayList();

            // Line breaks are removed before splitting so that a break inside an entry cannot end
            // up in a number or in front of a prefix.
            strExpArray = strExpArray.Replace("\n", "").Replace("\r", "");
            string[] strLongExps = strExpArray.Split('|');
            string[] strExps = new string[] { };
            // When there is no '|' section, strDashSolids stays empty and every entry is drawn
            // solid.
            if (strLongExps.Length >= 1)
                strExps = strLongExps[0].Split(';');
            string[] strDashSolids = new string[] { };
            if (strLongExps.Length >= 2)
                strDashSolids = strLongExps[1].Split(';');

            // Origin is the negated minimum point, and each Output method adds it to LEFT/TOP;
            // with min (10,20) a shape is shifted by (-10,-20), so the minimum lands at 0,0. When
            // bMoveToOrigo is false it stays (0,0), and negating it changes nothing.
            PointF Origin = new PointF(0, 0);
            if (bMoveToOrigo)
                Origin = minPoint;
            Origin.X *= -1;
            Origin.Y *= -1;

            // Entries with an unknown prefix, including the empty string left after a trailing
            // ';', add nothing; an Output method that rejects its numbers returns "" and that
            // empty string is still added, which gives a blank line in the result.
            for (int i = 0; i < strExps.Length; i++)
            {
                string tempExp = strExps[i];

                // The prefix test ignores case here and again inside each Output method;
                // "polyline:" entries do not match "line:", so the order of these branches does
                // not matter.
                if (tempExp.ToLower().StartsWith("arc:"))
                {
                    // The style word is compared exactly and with case, so anything other than
                    // "dash", or a missing word at index i, gives a solid shape.
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputArc(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputArc(tempExp, Origin, false));
                }
                else if (tempExp.ToLower().StartsWith("curve:"))
                {
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputCurve(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputCurve(tempExp, Origin, false));
                }
                else if (tempExp.ToLower().StartsWith("line:"))
                {
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputLine(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputLine(tempExp, Origin, false));
                }
                else if (tempExp.ToLower().StartsWith("polyline:"))
                {
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputPolyLine(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputPolyLine(tempExp, Origin, false));
                }
                else if (tempExp.ToLower().StartsWith("acdbcircle:"))
                {
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputCircle(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputCircle(tempExp, Origin, false));
                }
                else if (tempExp.ToLower().StartsWith("acdbellipse:"))
                {
                    if (strDashSolids.Length > i && strDashSolids[i] == "dash")
                        arrDashVML.Add(OutputEllipse(tempExp, Origin, true));
                    else
                        arrSolidVML.Add(OutputEllipse(tempExp, Origin, false));
                }
            }

            // The result joins all solid elements and then all dashed ones, each followed by "\n",
            // so the original order between solid and dashed entries is lost.
            string strVML = "";
            for (int i = 0; i < arrSolidVML.Count; i++)
            {
                strVML += (string)arrSolidVML[i] + "\n";
            }

            // With ShowDash off, the dashed elements are still built and then left out.
            if (ShowDash)
            {
                for (int i = 0; i < arrDashVML.Count; i++)
                {
                    strVML += (string)arrDashVML[i] + "\n";
                }
            }

            return strVML;
        }

        /// <summary>
        /// 直线
        /// </summary>
        public string OutputLine(string strExp,PointF positionPoint,bool isDash)
        {
            string strVML = "";
            // The prefix is removed and any ';' dropped; the entry must hold exactly x1,y1,x2,y2,
            // otherwise "" is returned. Convert.ToSingle uses the current culture and throws on
            // text that is not a number.
            if (strExp.ToLower().StartsWith("line:"))
            {
               string[] strArray = (strExp.Remove(0, 5)).Replace(";", "").Split(',');

               if (strArray.Length == 4)
                {
                    float xStart = Convert.ToSingle(strArray[0]);
                    float yStart = Convert.ToSingle(strArray[1]);
                    float xEnd = Convert.ToSingle(strArray[2]);
                    float yEnd = Convert.ToSingle(strArray[3]);

                    string lineColor = "";
                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    // The origin shift goes into the element's LEFT/TOP style while from/to keep
                    // the raw coordinates, so the whole line moves by positionPoint.
                    strVML = "<v:line style=\"LEFT:" + positionPoint.X + "px;POSITION:absolute;TOP:" + positionPoint.Y + "px\" from=\"" + xStart + "px," + yStart + "px\" to=\"" + xEnd + "px,"
                        + yEnd + "px\" strokecolor=\"" + lineColor + "\" filled=\"no\">";
                    if (isDash)
                        strVML += "<v:stroke dashstyle=\"shortdash\"/>";
                    strVML += "</v:line>";
                }
            }

            return strVML;
        }

        /// <summary>
        /// 折线,代表一般的线
        /// </summary>
        public string OutputPolyLine(string strExp, PointF positionPoint, bool isDash)
        {
            string strArc = "";
            if (strExp.ToLower().StartsWith("polyline:"))
            {

                string[] strArray = (strExp.Remove(0, 9)).Replace(";", "").Split(',');

                // An odd number of values leaves an unpaired coordinate, so the entry is rejected
                // with "".
                if (strArray.Length % 2 != 0)
                    return "";

                strArc = " ";
                string strPoints = "";
                // Each pair is parsed and added as ",x,y"; e.g. "polyline:0,0,10,5" gives
                // ",0,0,10,5", and the leading comma is then removed to give "0,0,10,5".
                for (int i = 0; i < strArray.Length / 2; i++)
                {
                    PointF tempPoint = new PointF();
                    tempPoint.X = Convert.ToSingle(strArray[2 * i]);
                    tempPoint.Y = Convert.ToSingle(strArray[2 * i + 1]);

                    strPoints += "," + tempPoint.X + "," + tempPoint.Y;
                }

                if (strPoints.Length >= 1)
                {
                    strPoints = strPoints.Remove(0, 1);

                    string lineColor = "";
                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    strArc = "<v:polyline style=\"LEFT:" + positionPoint.X + "px;POSITION:absolute;TOP:" + positionPoint.Y + "px\" points=\"" + strPoints + "\" strokecolor=\"" + lineColor + "\" filled=\"no\">";
                    if (isDash)
                        strArc += "<v:stroke dashstyle=\"shortdash\"/>";
                    strArc += "</v:polyline>";
                }
            }

            return strArc;
        }

        /// <summary>
        /// 圆，均为椭圆
        /// </summary>
        public string OutputCircle(string strExp, PointF positionPoint, bool isDash)
        {
            string strCircle = "";
            if (strExp.ToLower().StartsWith("acdbcircle:"))
            {
                string[] strArray = (strExp.Remove(0, 11)).Replace(";", "").Split(',');

                // Because the angles are compared with 0 and 360 below, they are in degrees; a
                // count other than five returns "".
                if (strArray.Length == 5)//圆心点坐标，半径，起始角度，终止角度
                {
                    PointF centerPoint = new PointF(Convert.ToSingle(strArray[0]), Convert.ToSingle(strArray[1]));
                    float circleR = Convert.ToSingle(strArray[2]);
                    float circleStartAngle = Convert.ToSingle(strArray[3]);
                    float circleEndAngle = Convert.ToSingle(strArray[4]);

                    string lineColor = "";
                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    // The bounding box is centered on the circle: LEFT = cx - r + offset,
                    // formatted with two decimals, and WIDTH = 2r; e.g. cx 50, r 20 and offset 0
                    // give LEFT "30.00" and WIDTH "40".
                    strCircle = "<v:arc style=\"LEFT:" + ((centerPoint.X - circleR+positionPoint.X).ToString("f2")) + "px;WIDTH:" + ((circleR * 2).ToString())
                        + "px;POSITION:absolute;TOP:" + ((centerPoint.Y - circleR+positionPoint.Y).ToString("f2")) + "px;HEIGHT:" + ((circleR * 2).ToString()) + "px\" strokecolor=\"" + lineColor + "\" filled=\"no\"";

                    // A full circle (0 to 360) skips the conversion and comes out as startangle
                    // 360, endangle 0; otherwise, after conversion, end is lowered by 360 whenever
                    // it is above start, e.g. 90 and 180 become 90 and -180.
                    if (circleStartAngle != 0 || circleEndAngle != 360)//当不是圆时
                    {
                        circleStartAngle = cc.TempAngleConvert(circleStartAngle);
                        circleEndAngle = cc.TempAngleConvert(circleEndAngle);

                        if (circleStartAngle < circleEndAngle)
                            circleEndAngle -= 360;
                    }

                    // The two values are written crossed: the converted end goes into startangle
                    // and the converted start into endangle, so the example above gives startangle
                    // "-180" and endangle "90".
                    strCircle += " startangle=\"" + circleEndAngle + "\" endangle=\"" + circleStartAngle + "\">";
                    if (isDash)
                        strCircle += "<v:stroke dashstyle=\"shortdash\"/>";
                    strCircle += "</v:arc>";
                }
            }

            return strCircle;
        }

        /// <summary>
        /// 椭圆，还包含圆
        /// </summary>
        public string OutputEllipse(string strExp, PointF positionPoint, bool isDash)
        {
            string strCircle = "";
            if (strExp.ToLower().StartsWith("acdbellipse:"))
            {
                string[] strArray = (strExp.Remove(0, 12)).Replace(";", "").Split(',');

                // The eight values are center x,y, a major-axis vector x,y, the axis ratio, the
                // start and end parameters in radians (changed to degrees below), and a value
                // whose sign is tested on strArray[7]; any other count returns "".
                if (strArray.Length == 8)//圆心点坐标，长半轴，
                {
                    PointF centerPoint = new PointF(Convert.ToSingle(strArray[0]), Convert.ToSingle(strArray[1]));

                    PointF maxRPoint = new PointF(Convert.ToSingle(strArray[2]), Convert.ToSingle(strArray[3]));
                    float radiusRatio = Convert.ToSingle(strArray[4]);
                    float circleStartAngle = Convert.ToSingle(strArray[5]) / Convert.ToSingle(Math.PI) * 180;
                    float circleEndAngle = Convert.ToSingle(strArray[6]) / Convert.ToSingle(Math.PI) * 180;
                    float leftRightRev = Convert.ToSingle(strArray[7]);
                    // A negative sign swaps and mirrors the angles; e.g. 30 and 90 become start 90
                    // and end 30, then start 270 and end 330.
                    if (leftRightRev < 0)
                    {
                        float tempSwap = circleStartAngle;
                        circleStartAngle = circleEndAngle;
                        circleEndAngle = tempSwap;
                        circleStartAngle = 360 - circleStartAngle;
                        circleEndAngle = 360 - circleEndAngle;
                    }

                    float tempR;
                    // tempR from this call becomes the half-width and, scaled by |radiusRatio|,
                    // circleY becomes the half-height; e.g. tempR 40 and ratio -0.5 give a box 80
                    // wide and 40 high.
                    float tempAngle = dg.GetRotationAngle(maxRPoint.X, maxRPoint.Y, out tempR);
                    float circleY = tempR * Math.Abs(radiusRatio);

                    string lineColor = "";

                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    string strRotation = "";
                    // A nonzero angle is written as 360 minus itself, rounded by Convert.ToInt32
                    // (halves go to the even number), e.g. 30 gives "rotation:330"; zero adds no
                    // rotation.
                    if (tempAngle != 0)
                    {
                        tempAngle = 360 - tempAngle;//转成顺时针从Y轴正方向开始计算
                        strRotation = ";rotation:" + Convert.ToInt32(tempAngle);
                    }

                    // Unlike the circle, LEFT/TOP here use the default float text without
                    // two-decimal formatting.
                    strCircle = "<v:arc style=\"LEFT:" + (centerPoint.X - tempR+positionPoint.X).ToString() + "px;WIDTH:" + ((tempR * 2).ToString())
                        + "px;POSITION:absolute;TOP:" + (centerPoint.Y - circleY+positionPoint.Y) + "px;HEIGHT:"
                        + (circleY * 2) + "px" + strRotation + "\" strokecolor=\"" + lineColor + "\" filled=\"no\"";

                    // Same angle handling as the circle, including the crossed startangle/endangle
                    // output below.
                    if (circleStartAngle != 0 || circleEndAngle != 360)//当不是圆时
                    {
                        circleStartAngle = cc.TempAngleConvert(circleStartAngle);
                        circleEndAngle = cc.TempAngleConvert(circleEndAngle);

                        if (circleStartAngle < circleEndAngle)
                            circleEndAngle -= 360;
                    }
                    
                    strCircle += " startangle=\"" + circleEndAngle + "\" endangle=\"" + circleStartAngle + "\">";
                    if (isDash)
                        strCircle += "<v:stroke dashstyle=\"shortdash\"/>";
                    strCircle += "</v:arc>";
                }
            }

            return strCircle;
        }

        /// <summary>
        /// 圆弧
        /// </summary>
        public string OutputArc(string strExp,PointF positionPoint,bool isDash)
        {
            string strArc = "";
            if (strExp.ToLower().StartsWith("arc:"))
            {
                // The six values are left, top, width, height, start angle and end angle; any
                // other count returns "".
                string[] strArray = (strExp.Remove(0, 4)).Replace(";", "").Split(',');

                if (strArray.Length == 6)
                {
                    string lineColor = "";
                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    string arcLeft = (positionPoint.X + Convert.ToSingle(strArray[0])).ToString();
                    // TOP has the Y offset added as LEFT has the X offset, while WIDTH and HEIGHT
                    // are sizes and stay unshifted.
                    string arcWide = Convert.ToSingle(strArray[2]).ToString();

                    // Only left, top and width are parsed as numbers (and throw on bad text); the
                    // height and, below, both angles are copied as raw text, so they appear
                    // exactly as given and are not shifted or converted as in the circle.
                    strArc = "<v:arc style=\"LEFT:" + arcLeft + "px;WIDTH:" + arcWide + "px;POSITION:absolute;TOP:" + (positionPoint.Y + Convert.ToSingle(strArray[1])).ToString()
                     + "px;HEIGHT:" + strArray[3] + "px\" strokecolor=\"" + lineColor + "\" filled=\"no\"";

                    strArc += " startangle" + "=\"" + strArray[4] + "\" endangle=" + "\"" + strArray[5] + "\">";
                    if (isDash)
                        strArc += "<v:stroke dashstyle=\"shortdash\"/>";
                    strArc += "</v:arc>";
                }
            }

            return strArc;
        }

        /// <summary>
        /// T形曲线
        /// </summary>
        public string OutputCurve(string strExp, PointF positionPoint, bool isDash)
        {
            string strArc = "";
            if (strExp.ToLower().StartsWith("curve:"))
            {
                string[] strArray = (strExp.Remove(0, 6)).Replace(";", "").Split(',');

                // The ten values are left, top, from x,y, control1 x,y, control2 x,y and to x,y;
                // any other count returns "".
                if (strArray.Length == 10)
                {
                    string lineColor = "";
                    if (isDash)
                        lineColor = DashColor.Name;
                    else
                        lineColor = SolidColor.Name;

                    // Only the element position is parsed and shifted by positionPoint; all the
                    // curve points stay relative to it.
                    string tempLeft = (positionPoint.X + Convert.ToSingle(strArray[0])).ToString();
                    string tempTop = (positionPoint.Y + Convert.ToSingle(strArray[1])).ToString();

                    strArc = "<v:curve style=\"LEFT:" + tempLeft + "px;POSITION:absolute;TOP:" + tempTop
                     + "px\" strokecolor=\"" + lineColor + "\" filled=\"no\"";

                    // The points are copied as raw text in the order from (2,3), to (8,9),
                    // control1 (4,5), control2 (6,7), so their text is not checked as numbers.
                    strArc += " from=\"" + strArray[2] + "px," + strArray[3] + "px\"" + " to=\"" + strArray[8] + "px," + strArray[9] + "px\"" + " control1=\"" + strArray[4] + "px," + strArray[5] +
                        "px\"" + " control2=\"" + strArray[6] + "px," + strArray[7] + "px\"" + " >";
                    if (isDash)
                        strArc += "<v:stroke dashstyle=\"shortdash\"/>";
                    strArc += "</v:curve>";
                }
            }

            return strArc;
        }
        #endregion

    }
}
