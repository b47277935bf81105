/*
 * Parses shape expression strings into point lists and writes them back as polylines. Text may be
 * wrapped in a <Shape> tag; its content is 'expr;expr;...|flag;flag;...', where a 'dash' flag at
 * the same index marks that expression as dashed. GetPointArray and GetPolylines share one parsing
 * loop. Lines are read as coordinate pairs, curves are sampled as cubic Bezier segments, and
 * ellipses and circles go through BuildEllipsePoints, GetPolyFromArc and ArcxDot. GetLength and
 * GetAreaInfo measure the resulting points.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Globalization;
using System.Drawing;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Show3D
{
    public class ResolutionLine
    {
        /// <summary>
        /// BuliderPolyLine writes magnitudes up to this as 0 when it keeps decimals.
        /// </summary>
        private const float E = 1e-05f;
        /// <summary>
        /// Minimum start-to-end span in degrees for BuildEllipsePoints to produce any points.
        /// </summary>
        private const float EAngle = 0.01f;

        /// <summary>
        /// Passed to GetPolyFromArc and GetPolyFromCurve, but both replace it with a count derived
        /// from the shape size.
        /// </summary>
        public static int splitN = 72;
        /// <summary>
        /// Read only by GetPolylines, which passes its negation as bConvertToInt.
        /// </summary>
        public static bool KeepPrecision = true;//保留小数点位数，否则转为整数


        /// <summary>
        /// 解析线条字符串表达式，输出点
        /// </summary>
        /// <param name="input"></param>
        /// <param name="containDash"></param>
        /// <returns></returns>
        public static PointF[][] GetPointArray(string input, bool containDash)
        {
            input = input.ToLower();
            PointF[][] rtnValue;
            {
                // With a tag present, only the text from the first opening tag up to the next '<'
                // is kept, e.g. '<shape id=1>line:0,0,5,5</shape>' becomes 'line:0,0,5,5'; input
                // without a tag is used whole.
                String pattern2 = @"<Shape[^<]*</Shape>";
                MatchCollection mc = Regex.Matches(input, pattern2, RegexOptions.IgnoreCase);
                if (mc.Count != 0)
                {
                    String tempShpaeName1 = mc[0].Value;
                    pattern2 = @"(?<=(<Shape[^>]*>))[^<]*";
                    mc = Regex.Matches(tempShpaeName1, pattern2, RegexOptions.IgnoreCase);
                    if (mc.Count >= 1)
                        input = mc[0].Value;
                }
            }

            ArrayList normalLines = new ArrayList();
            ArrayList dashLines = new ArrayList();

            // Line breaks are removed so split expressions still parse; the text before the first
            // '|' holds the expressions and the text after it holds the dash flags.
            input = input.Replace("\n", "").Replace("\r", "");
            string[] exps = input.Split(new char[] { '|' });

            string[] arrExp = new string[0];
            if (exps.Length >= 1)
                arrExp = exps[0].Split(new char[] { ';' });
            string[] arrDash = new string[0];
            if (exps.Length >= 2)
                arrDash = exps[1].Split(new char[] { ';' });

            for (int i = 0; i < arrExp.Length; i++)
            {
                // Blank entries, such as the one after a trailing ';', are skipped without
                // shifting i, so flag i still matches expression i.
                if (string.IsNullOrWhiteSpace(arrExp[i])) continue;
                string str = arrExp[i];
                // The converted text goes through the prefix tests below and is drawn only if it
                // starts with one of those prefixes.
                if (str.StartsWith("arc:", StringComparison.CurrentCultureIgnoreCase))
                {
                    ConvertCenter cc = new ConvertCenter();
                    str = cc.Arc2AcdbEllipse(str);
                }
                if (str.StartsWith("curve:", StringComparison.CurrentCultureIgnoreCase))
                {
                    // An expression is dashed only when a flag exists at its index and equals
                    // 'dash'; missing flags leave it solid.
                    if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                        dashLines.Add(BuildCurvePoints(str));
                    else
                        normalLines.Add(BuildCurvePoints(str));
                }
                if (str.StartsWith("line:", StringComparison.CurrentCultureIgnoreCase) ||
                    str.StartsWith("polyline:", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                        dashLines.Add(BuildLinePoints(str));
                    else
                        normalLines.Add(BuildLinePoints(str));
                }
                if (str.StartsWith("acdbellipse:", StringComparison.CurrentCultureIgnoreCase) ||
                    str.StartsWith("acdbcircle:", StringComparison.CurrentCultureIgnoreCase))
                {
                    PointF[] pointsEllipse = BuildEllipsePoints(str);
                    // Empty ellipse results are left out, unlike line and curve arrays, which are
                    // added even when empty.
                    if (pointsEllipse.Length != 0)
                    {
                        if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                            dashLines.Add(pointsEllipse);
                        else
                            normalLines.Add(pointsEllipse);
                    }
                }

            }
            // With containDash false, dashed shapes are dropped; otherwise they follow all solid
            // ones, so input order between the two groups is lost.
            if (containDash)
                rtnValue = new PointF[normalLines.Count + dashLines.Count][];
            else
                rtnValue = new PointF[normalLines.Count][];
            for (int i = 0; i <= normalLines.Count - 1; i++)
                rtnValue[i] = (PointF[])normalLines[i];
            if (containDash)
            {
                for (int i = 0; i <= dashLines.Count - 1; i++)
                    rtnValue[normalLines.Count + i] = (PointF[])dashLines[i];
            }

            return rtnValue;
        }
        public static PointF[][] GetPointArray(string input)
        {
            return GetPointArray(input, false);
        }

		/// <summary>
		/// 获取线条总尺寸
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
        public static double GetLength(PointF[] input)
        {
            // Sums the distances between consecutive points, e.g. (0,0),(3,4),(3,0) gives 5 + 4 =
            // 9. One point gives 0, and an empty array throws on input[0].
            double rtnValue = 0;
            PointF pf = input[0];
            for (int i = 1; i < input.Length; i++)
            {
                rtnValue += Math.Pow((pf.X - input[i].X) * (pf.X - input[i].X) + (pf.Y - input[i].Y) * (pf.Y - input[i].Y), 0.5);
                pf = input[i];
            }
            return rtnValue;
        }

        /// <summary>
        /// Parses like GetPointArray and rewrites every shape as a polyline, solid shapes first,
        /// e.g. 'polyline:...;polyline:...;polyline:...;|solid;solid;dash;' for two solid shapes
        /// and one dashed.
        /// </summary>
        public static String GetPolylines(String input)
        {
            String strResult = "";
            input = input.ToLower();
            String pattern2 = @"<Shape[^<]*</Shape>";
            MatchCollection mc = Regex.Matches(input, pattern2, RegexOptions.IgnoreCase);
            if (mc.Count != 0)
            {
                String tempShpaeName1 = mc[0].Value;
                pattern2 = @"(?<=(<Shape[^>]*>))[^<]*";
                mc = Regex.Matches(tempShpaeName1, pattern2, RegexOptions.IgnoreCase);
                if (mc.Count >= 1)
                    input = mc[0].Value;
            }
            ArrayList normalLines = new ArrayList();
            ArrayList dashLines = new ArrayList();

            input = input.Replace("\n", "").Replace("\r", "");
            string[] exps = input.Split(new char[] { '|' });

            string[] arrExp = new string[0];
            if (exps.Length >= 1)
                arrExp = exps[0].Split(new char[] { ';' });
            string[] arrDash = new string[0];
            if (exps.Length >= 2)
                arrDash = exps[1].Split(new char[] { ';' });
            for (int i = 0; i < arrExp.Length; i++)
            {
                string str = arrExp[i];
                if (str.StartsWith("arc:", StringComparison.CurrentCultureIgnoreCase))
                {
                    ConvertCenter cc = new ConvertCenter();
                    str = cc.Arc2AcdbEllipse(str);
                }
                if (str.StartsWith("curve:", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                        dashLines.Add(BuildCurvePoints(str));
                    else
                        normalLines.Add(BuildCurvePoints(str));
                }
                if (str.StartsWith("line:", StringComparison.CurrentCultureIgnoreCase) ||
                    str.StartsWith("polyline:", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                        dashLines.Add(BuildLinePoints(str));
                    else
                        normalLines.Add(BuildLinePoints(str));
                }
                if (str.StartsWith("acdbellipse:", StringComparison.CurrentCultureIgnoreCase) ||
                    str.StartsWith("acdbcircle:", StringComparison.CurrentCultureIgnoreCase))
                {
                    PointF[] pointsEllipse = BuildEllipsePoints(str);
                    if (pointsEllipse.Length != 0)
                    {
                        if (arrDash.Length > i && arrDash[i].Equals("dash", StringComparison.CurrentCultureIgnoreCase))
                            dashLines.Add(pointsEllipse);
                        else
                            normalLines.Add(pointsEllipse);
                    }
                }

            }
            string strSolid = "";
            string strSolidOptions = "";
            for (int i = 0; i <= normalLines.Count - 1; i++)
            {
                strSolid += BuliderPolyLine((PointF[])normalLines[i], !KeepPrecision);
                strSolidOptions += "solid;";
            }

            string strDash = "";
            string strDashOptions = "";
            for (int i = 0; i <= dashLines.Count - 1; i++)
            {
                strDash += BuliderPolyLine((PointF[])dashLines[i], !KeepPrecision);
                strDashOptions += "dash;";
            }
            strResult = strSolid + strDash + "|" + strSolidOptions + strDashOptions;
            return strResult;
        }


        /// <summary>
        /// 解析出点
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public static PointF[] BuildEllipsePoints(String strExp)
        {
            PointF[] rtnValue = new PointF[0];
            // Fields after ':' are comma-separated. acdbellipse has offset x and y, axis vector x
            // and y, a y-radius factor, start and end angles in radians, and a value of which only
            // the sign is used. acdbcircle has offset x and y, radius, and start and end angles in
            // degrees.
            string[] arrPara = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            float e = 1;//扁率
            float startAngle = 0;
            float endAngle = 0;

            float outerDiffX = 0;
            float outerDiffY = 0;

            float outerRotate = 0;

            float rotation = 0;
            float R = 1;

            if (strExp.StartsWith("acdbellipse", StringComparison.CurrentCultureIgnoreCase))
            {
                e = (float)Convert.ToSingle(arrPara[4]);
                startAngle = (float)Convert.ToSingle(arrPara[5]);
                endAngle = (float)Convert.ToSingle(arrPara[6]);
                outerDiffX = (float)Convert.ToSingle(arrPara[0]);
                outerDiffY = (float)Convert.ToSingle(arrPara[1]);
                outerRotate = (float)Convert.ToSingle(arrPara[7]);
                // The axis vector gives the radius as its length and the tilt in degrees; a zero
                // vector gives R = 0, so the method returns before that angle is used.
                rotation = GetRotationAngle(Convert.ToSingle(arrPara[2]), Convert.ToSingle(arrPara[3]), out R);
                startAngle = startAngle * 180 / (float)(Math.PI);
                endAngle = endAngle * 180 / (float)(Math.PI);
                // A span within 0.01° of a full turn is snapped to exactly 0..360 so the outline
                // closes.
                if (endAngle - startAngle >= 359.99f)
                {
                    startAngle = 0;
                    endAngle = 360;
                }
            }
            else if (strExp.StartsWith("acdbcircle", StringComparison.CurrentCultureIgnoreCase))
            {
                e = 1;
                // Circles keep e = 1 and rotation 0, and their angles are already in degrees.
                startAngle = (float)Convert.ToSingle(arrPara[3]);
                endAngle = (float)Convert.ToSingle(arrPara[4]);
                outerDiffX = (float)Convert.ToSingle(arrPara[0]);
                outerDiffY = (float)Convert.ToSingle(arrPara[1]);
                R = Convert.ToSingle(arrPara[2]);
            }
            if (R <= 0) return new PointF[0];
            // Only one turn is removed, so an end angle of 400 becomes 40.
            if (endAngle > 360)
                endAngle -= 360;

            // A negative last field reverses the sweep: the three lines swap start and end, then
            // both are mirrored as 360 − angle, so 30..90 becomes 270..330.
            if (strExp.StartsWith("acdbellipse", StringComparison.CurrentCultureIgnoreCase) && outerRotate < 0)
            {
                startAngle += endAngle;
                endAngle = startAngle - endAngle;
                startAngle -= endAngle;
                startAngle = 360 - startAngle;
                endAngle = 360 - endAngle;
            }
            // Equal start and end angles give an empty array rather than a single point.
            if (Math.Abs(startAngle - endAngle) > EAngle)
                rtnValue = GetPolyFromArc(ResolutionLine.splitN, R, e, startAngle, endAngle, outerDiffX, outerDiffY, rotation);
            return rtnValue;
        }

        /// <summary>
        /// Returns the direction of (x, y) in degrees and its length in r. The quadrant tests map
        /// |asin(y/r)| into 0..270 for the first three quadrants and a negative value for the
        /// fourth, e.g. (-3, 4) gives r = 5 and 180 − 53.13 = 126.87.
        /// </summary>
        public static float GetRotationAngle(float x, float y, out float r)
        {
            r = Convert.ToSingle(Math.Pow(Math.Pow(x, 2) + Math.Pow(y, 2), 0.5));
            float rtnValue = 0;
            rtnValue = Convert.ToSingle(Math.Abs(Math.Asin(y / r) / Math.PI * 180));
            if (x >= 0 && y >= 0)
            { }
            else if (x <= 0 && y >= 0)
                rtnValue = 180 - rtnValue;
            else if (x <= 0 && y <= 0)
                rtnValue = 180 + rtnValue;
            else if (x >= 0 && y <= 0)
                rtnValue = -rtnValue;
            return rtnValue;
        }

        private static PointF[] GetPolyFromArc(int splitN, float r, float e, float startAngle, float endAngle, float outerDiffX, float outerDiffY, float outerRotation)
        {
            {//根据半径获得拆分数，改善光圈效果
                // The count depends only on the circumference 2πr: r = 10 gives 62.8, so 32 steps
                // of 11.25°.
                float length = 6.28f * r;
                if (length <= 32) splitN = 16;
                else if (length > 32 && length <= 64) splitN = 32;
                else splitN = 64;
            }

            // Each angle is wrapped by at most one turn.
            if (startAngle > 360) startAngle -= 360;
            if (endAngle > 360) endAngle -= 360;
            if (startAngle < 0) startAngle += 360;
            if (endAngle < 0) endAngle += 360;

            ArrayList points = new ArrayList();

            // A forward sweep takes the exact start, each grid angle strictly between, then the
            // exact end, e.g. 0..90 with 32 steps gives 0, 11.25, ..., 78.75, 90, which is 9
            // points.
            if (endAngle > startAngle)
            {
                points.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < endAngle)
                        points.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                points.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            else
            {
                // An end at or below start crosses 0°. The path runs from start to 360, then from
                // above 0 to end, e.g. 300..30 passes 300, the grid angles above it, 360, the grid
                // angles below 30, then 30.
                points.Add(ArcxDot(r, e, startAngle, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > startAngle && angle < 360)
                        points.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                points.Add(ArcxDot(r, e, 360, outerDiffX, outerDiffY, outerRotation));
                for (int i = 0; i <= splitN - 1; i++)
                {
                    float angle = 360f * i / splitN;
                    if (angle > 0 && angle < endAngle)
                        points.Add(ArcxDot(r, e, angle, outerDiffX, outerDiffY, outerRotation));
                }
                points.Add(ArcxDot(r, e, endAngle, outerDiffX, outerDiffY, outerRotation));
            }
            PointF[] rtnValue = new PointF[points.Count];
            for (int i = 0; i < points.Count; i++)
            {
                rtnValue[i] = (PointF)points[i];
            }
            return rtnValue;
        }
        /// <summary>
        /// 得到圆弧上的点。对圆弧的圆心、长短半径进行平移、旋转操作
        /// </summary>
        /// <param name="r"></param>
        /// <param name="e"></param>
        /// <param name="angle"></param>
        /// <param name="offX"></param>
        /// <param name="offY"></param>
        /// <param name="_outerRotation"></param>
        /// <returns></returns>
        private static PointF ArcxDot(float r, float e, float angle, float offX, float offY, float _outerRotation)
        {
            // Computes the point on an ellipse with x radius r and y radius r·e, with y negated
            // for y-down screens. It rotates that point by −_outerRotation degrees about the
            // origin and then adds (offX, offY); r = 10, e = 0.5 at 90° gives about (0, −5) before
            // the offset.
            PointF point = new PointF();
            point.X = Convert.ToSingle(Math.Cos(Math.PI * angle / 180) * r);
            point.Y = -Convert.ToSingle(Math.Sin(Math.PI * angle / 180) * r) * e;
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
            m.RotateAt(-_outerRotation, new PointF(0, 0));
            // Translate is prepended, so the matrix offset equals the rotated point, which is read
            // back below.
            m.Translate(point.X, point.Y);
            point.X = m.OffsetX + offX;
            point.Y = m.OffsetY + offY;
            return point;
        }

        /// <summary>
        /// Samples a cubic Bezier through p0, c1, c2, p3, all relative to startPoint, which is
        /// added to each result.
        /// </summary>
        private static PointF[] GetPolyFromCurve(int splitN, PointF startPoint,
            PointF p0, PointF c1, PointF c2, PointF p3)
        {

            // The control-polygon length picks the segment count: 1 to 4 by sharpness up to 16,
            // then 8, 16, 32 or 64. For example, length 20 gives 9 points at t = 0, 0.125, ..., 1.
            double bezierLength = Math.Sqrt(Math.Pow(p0.X - c1.X, 2) + Math.Pow(p0.Y - c1.Y, 2)) +
                                Math.Sqrt(Math.Pow(c1.X - c2.X, 2) + Math.Pow(c1.Y - c2.Y, 2)) +
                                Math.Sqrt(Math.Pow(c2.X - p3.X, 2) + Math.Pow(c2.Y - p3.Y, 2)); ;
            if (bezierLength <= 16)
            {
                double maxAngle = SharpnessAngle4Bezier(p0, c1, c2, p3);
                if (maxAngle < 45) splitN = 1;
                else if (maxAngle >= 45 && maxAngle < 67.5) splitN = 2;
                else if (maxAngle >= 67.5 && maxAngle < 90) splitN = 3;
                else splitN = 4;
            }
            else if (bezierLength > 16 && bezierLength <= 32) splitN = 8;
            else if (bezierLength > 32 && bezierLength <= 64) splitN = 16;
            else if (bezierLength > 64 && bezierLength <= 128) splitN = 32;
            else splitN = 64;
            ArrayList pts = new ArrayList();
            // i runs to splitN inclusive so both endpoints, p0 and p3, are included.
            for (int i = 0; i <= splitN; i++)
            {
                double t = Convert.ToDouble(i) / splitN;
                double x = Math.Pow(1 - t, 3) * p0.X + 3 * t * Math.Pow(1 - t, 2) * c1.X + 3 * Math.Pow(t, 2) * (1 - t) * c2.X + Math.Pow(t, 3) * p3.X;
                double y = Math.Pow(1 - t, 3) * p0.Y + 3 * t * Math.Pow(1 - t, 2) * c1.Y + 3 * Math.Pow(t, 2) * (1 - t) * c2.Y + Math.Pow(t, 3) * p3.Y;
                PointF pf = new PointF(Convert.ToSingle(x), Convert.ToSingle(y));
                pf.X += startPoint.X;
                pf.Y += startPoint.Y;
                pts.Add(pf);
            }
            PointF[] rtnValue = new PointF[pts.Count];
            for (int i = 0; i < pts.Count; i++)
            {
                rtnValue[i] = (PointF)pts[i];
            }
            return rtnValue;
        }


        /// <summary>
        /// 返回贝塞尔两组控制点所成的夹角，0度为1点或2点重合，180度贝塞尔曲线为一直线，360度为不成环
        /// </summary>
        /// <param name="sp"></param>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <param name="ep"></param>
        /// <returns></returns>
        private static double SharpnessAngle4Bezier(PointF sp, PointF c1, PointF c2, PointF ep)
        {
            // Direction from cp to pt in [0, 2π), with y flipped so upward on screen is π/2; a
            // point equal to cp falls into the vertical case and gives 3π/2.
            Func<PointF, PointF, Double> angle = delegate(PointF cp, PointF pt)
            {
                if (cp.X == pt.X)//若两个点和圆心X坐标相同，直接在Y轴求夹角
                {
                    if (cp.Y > pt.Y)
                        return Math.PI / 2;
                    else
                        return 3 * Math.PI / 2;
                }
                else if (cp.Y == pt.Y)//若两个点和圆心Y坐标相同，直接在X轴求夹角
                {
                    if (cp.X > pt.X)
                        return Math.PI;
                    else
                        return 0;
                }
                else
                {
                    float xLength = pt.X - cp.X;
                    float yLength = cp.Y - pt.Y;//windows坐标
                    double a = Math.Atan2(yLength, xLength);
                    return a < 0 ? a + 2 * Math.PI : a;
                }
            };
            // Adds each inner point's turn away from straight, |π − |direction difference||, in
            // degrees: collinear points give 0, and (0,0),(10,0),(10,10),(20,10) gives 90 + 90 =
            // 180.
            return (Math.Abs(Math.PI - Math.Abs(angle(c1, sp) - angle(c1, c2)))
                + Math.Abs(Math.PI - Math.Abs(angle(c2, c1) - angle(c2, ep)))) * 180 / System.Math.PI;
        }

        /// <summary>
        /// Fewer than two points return an empty string. For example, (0,0),(10.5,3) gives
        /// 'polyline:0,0,10.5,3;', or 'polyline:0,0,10,3;' when converting, since Convert.ToInt32
        /// rounds halves to even.
        /// </summary>
        public static String BuliderPolyLine(PointF[] pArray, bool bConvertToInt)
        {
            string dest = "";
            if (pArray.Length <= 1) return "";
            for (int k = 0; k < pArray.Length; k++)
            {
                // The invariant culture always writes '.' as the decimal mark, keeping it apart
                // from the ',' between values.
                if (!bConvertToInt)
                    dest += "," + (Math.Abs(pArray[k].X) <= E ? 0 : pArray[k].X).ToString(CultureInfo.InvariantCulture) + "," + (Math.Abs(pArray[k].Y) <= E ? 0 : pArray[k].Y).ToString(CultureInfo.InvariantCulture);
                else
                    dest += "," + Convert.ToInt32(pArray[k].X).ToString() + "," + Convert.ToInt32(pArray[k].Y).ToString();
            }
            if (dest != "")
            {
                dest = dest.Remove(0, 1);
                dest = "polyline:" + dest + ";";
            }
            return dest;
        }
        /// <summary>
        /// Ten numbers: the first pair is the offset passed as startPoint, and the next four pairs
        /// are the Bezier points.
        /// </summary>
        public static PointF[] BuildCurvePoints(String strExp)
        {
            string[] arrPara = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            PointF p0 = new PointF(Convert.ToSingle(arrPara[0]), Convert.ToSingle(arrPara[1]));
            PointF c1 = new PointF(Convert.ToSingle(arrPara[2]), Convert.ToSingle(arrPara[3]));
            PointF c2 = new PointF(Convert.ToSingle(arrPara[4]), Convert.ToSingle(arrPara[5]));
            PointF c3 = new PointF(Convert.ToSingle(arrPara[6]), Convert.ToSingle(arrPara[7]));
            PointF p3 = new PointF(Convert.ToSingle(arrPara[8]), Convert.ToSingle(arrPara[9]));
            return GetPolyFromCurve(splitN, p0, c1, c2, c3, p3);
        }

        /// <summary>
        /// 解析出点
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public static PointF[] BuildLinePoints(String strExp)
        {
            PointF[] rtnValue = new PointF[0];
            string[] arrPara = strExp.Substring(strExp.IndexOf(":") + 1).Split(new char[] { ',' });
            // Fields are read as x,y pairs, so 'line:0,0,10,5' gives (0,0) and (10,5); an odd
            // field count returns an empty array.
            if (arrPara.Length % 2 == 0)
            {
                rtnValue = new PointF[arrPara.Length / 2];
                for (int i = 0; i <= rtnValue.Length - 1; i++)
                {
                    rtnValue[i].X = Convert.ToSingle(arrPara[2 * i]);
                    rtnValue[i].Y = Convert.ToSingle(arrPara[2 * i + 1]);
                }
            }
            return rtnValue;
        }

        /// <summary>
        /// Gives the bounding box of every point, dashed ones included. It starts from the first
        /// point, so negative coordinates work; with no points both outputs stay (0,0).
        /// </summary>
        public static void GetAreaInfo(string strExpArray, out PointF minPoint, out PointF maxPoint)
        {
            PointF _minPoint = new PointF();
            PointF _maxPoint = new PointF();
            bool first = true;
            PointF[][] figure = GetPointArray(strExpArray, true);
            for (int i = 0; i < figure.Length; i++)
            {
                for (int j = 0; j < figure[i].Length; j++)
                {
                    if (first)
                    {
                        _minPoint = figure[i][j];
                        _maxPoint = figure[i][j];
                        first = false;
                    }
                    else
                    {
                        if (figure[i][j].X < _minPoint.X)
                            _minPoint.X = figure[i][j].X;
                        if (figure[i][j].Y < _minPoint.Y)
                            _minPoint.Y = figure[i][j].Y;
                        if (figure[i][j].X > _maxPoint.X)
                            _maxPoint.X = figure[i][j].X;
                        if (figure[i][j].Y > _maxPoint.Y)
                            _maxPoint.Y = figure[i][j].Y;
                    }
                }
            }
            minPoint = _minPoint;
            maxPoint = _maxPoint;
        }
    }
}
