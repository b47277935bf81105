/*
 * Scales the coordinates in semicolon-separated drawing expressions by a factor. GetZoomExpress
 * reads "line:" and "polyline:" entries numerically, using Zoom and KeepPrecision, so both should
 * be set before calling it. The static methods also handle curve, circle, ellipse and arc entries:
 * AlgebraZoom wraps each value in a textual multiplication, and NumZoom computes the product.
 * Entries of unrecognised kinds are dropped, except that NumZoom returns its input untouched when
 * the factor is 1.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Belvotra.PackMage.Show3D
{
    public class ZoomExpress
    {
        #region 属性

        /// <summary>
        /// The default factor of 1 changes values only through the rounding and formatting of the
        /// output methods.
        /// </summary>
        private float _zoom = 1;

        /// <summary>
        /// 保留精度标识
        /// </summary>
        private bool _keepPrecision = false; public bool KeepPrecision { get { return _keepPrecision; } set { _keepPrecision = value; } }

        #endregion

        /// <summary>
        /// 默认构造
        /// </summary>
        public ZoomExpress()
        { }

        /// <summary>
        /// 构造
        /// </summary>
        /// <param name="zoom">扩大倍数</param>
        /// <param name="keepPrecision">保留精度</param>
        public ZoomExpress(float zoom, bool keepPrecision)
        {
            Zoom = zoom;
            KeepPrecision = keepPrecision;
        }


        /// <summary>
        /// 扩大倍数
        /// </summary>
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        /// <summary>
        /// 获取扩大后的表达式
        /// </summary>
        /// <param name="strExp"></param>
        /// <returns></returns>
        public string GetZoomExpress(string strExp)
        {
            // Only CR and LF are removed, so an entry with a space after its semicolon fails the
            // prefix test and is dropped. Each recognised entry is written with its own semicolon
            // and then a newline; for example, "line:1,2,3,4" with Zoom 2 gives "line:2,4,6,8;"
            // followed by a newline.
            strExp = strExp.Replace("\r", "").Replace("\n", "");
            string strReturn = "";
            string[] arrExpress = strExp.Split(';');
            foreach (string sExp in arrExpress)
            {
                if (sExp.ToLower().StartsWith("line:"))
                {
                    strReturn += OutputLine(sExp) + "\n";
                }
                else if (sExp.ToLower().StartsWith("polyline:"))
                {
                    strReturn += OutputPolyLine(sExp) + "\n";
                }
            }
            return strReturn;
        }

        /// <summary>
        /// 线段扩大表达式
        /// </summary>
        /// <param name="strExp">线段原始表达式</param>
        /// <returns>扩大后的表达式</returns>
        private string OutputLine(string strExp)
        {
            string expNew = "";
            if (strExp.ToLower().StartsWith("line:"))
            {
                // Remove(0, 5) drops the prefix in whatever case it was written. Any count other
                // than four values returns an empty string, and a non-numeric value makes
                // Convert.ToSingle throw.
                string[] arrPoints = strExp.Remove(0, 5).Replace(";", "").Split(',');
                if (arrPoints.Length == 4)
                {
                    PointF ptStart = new PointF(Convert.ToSingle(arrPoints[0], CultureInfo.InvariantCulture), Convert.ToSingle(arrPoints[1], CultureInfo.InvariantCulture));
                    PointF ptEnd = new PointF(Convert.ToSingle(arrPoints[2], CultureInfo.InvariantCulture), Convert.ToSingle(arrPoints[3], CultureInfo.InvariantCulture));
                    // Without KeepPrecision, Convert.ToInt32 rounds halves to the even neighbour.
                    // With Zoom 2, 1.25 becomes 2.5 and is written as 2, while 1.75 becomes 3.5
                    // and is written as 4.
                    if (KeepPrecision)
                        expNew = "line:" + (ptStart.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (ptStart.Y * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (ptEnd.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (ptEnd.Y * Zoom).ToString(CultureInfo.InvariantCulture) + ";";
                    else
                        expNew = "line:" + Convert.ToInt32(ptStart.X * Zoom).ToString() + "," + Convert.ToInt32(ptStart.Y * Zoom).ToString() + "," + Convert.ToInt32(ptEnd.X * Zoom).ToString() + "," + Convert.ToInt32(ptEnd.Y * Zoom).ToString() + ";";

                }
            }
            return expNew;
        }

        /// <summary>
        /// 多边形扩大表达式
        /// </summary>
        /// <param name="strExp">多边形原始表达式</param>
        /// <returns>扩大后的表达式</returns>
        private string OutputPolyLine(string strExp)
        {
            string expNew = "";
            if (strExp.ToLower().StartsWith("polyline:"))
            {
                string[] arrPoints = strExp.Remove(0, 9).Replace(";", "").Split(',');
                // Split never returns an empty array, so an even count means at least one point.
                // The leading comma removed below therefore always exists.
                if (arrPoints.Length % 2 != 0)
                    return "";
                string sNewExp = string.Empty;
                for (int i = 0; i < arrPoints.Length / 2; i++)
                {
                    PointF pt = new PointF(Convert.ToSingle(arrPoints[2 * i], CultureInfo.InvariantCulture), Convert.ToSingle(arrPoints[2 * i + 1], CultureInfo.InvariantCulture));
                    if (KeepPrecision)
                        sNewExp += "," + (pt.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (pt.Y * Zoom).ToString(CultureInfo.InvariantCulture);
                    else
                        sNewExp += "," + Convert.ToInt32(pt.X * Zoom).ToString() + "," + Convert.ToInt32(pt.Y * Zoom).ToString();
                }
                expNew = "polyline:" + sNewExp.Remove(0, 1) + ";";
            }
            return expNew;
        }

        /// <summary>
        /// Builds a symbolic expression instead of numbers: "line:1,2,3,4" with zoom "k" gives
        /// "line:(1)*(k),(2)*(k),(3)*(k),(4)*(k);". The input is lowercased, so the whole result is
        /// lowercase, and only the part between the first and second '|' is reattached.
        /// </summary>
        public static string AlgebraZoom(string str, string zoom)
        {
            string neo = "";
            string[] arg = str.ToLower().Split('|');
            string arg1 = arg[0];
            // One trailing semicolon is stripped so the split gives no empty last entry. The input
            // must be non-empty, or Substring throws.
            if (arg1.Substring(arg1.Length - 1, 1) == ";")
                arg1 = arg1.Substring(0, arg1.Length - 1);
            string[] E = arg1.Split(';');
            for (int i = 0; i < E.Length; i++)
            {
                // IndexOf("line:") also matches "polyline:", so both go through this branch. The
                // prefix copied runs up to the first colon.
                if (E[i].IndexOf("line:") >= 0 || E[i].IndexOf("curve:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    // "polyline:" is removed before "line:"; in the other order "poly" would stay
                    // attached to the first value.
                    string[] arg3 = arg2.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        neo += "(" + arg3.GetValue(j).ToString() + ")*(" + zoom + "),";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
                else if (E[i].IndexOf("acdbcircle:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    string[] arg3 = arg2.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        // Only the first three circle fields are scaled; the later fields are
                        // copied unchanged.
                        if (j < 3)
                            neo += "(" + arg3[j] + ")*(" + zoom + "),";
                        else
                            neo += arg3[j] + ",";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
                else if (E[i].IndexOf("acdbellipse:") >= 0 || E[i].IndexOf("arc:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    string[] arg3 = arg2.Replace("acdbellipse:", "").Replace("arc:", "").Split(',');
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        // For ellipses and arcs, the first four fields are scaled.
                        if (j < 4)
                            neo += "(" + arg3[j] + ")*(" + zoom + "),";
                        else
                            neo += arg3[j] + ",";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
            }
            if (arg.Length >= 2)
                neo = neo + "|" + arg[1];
            return neo;
        }

        public static string NumZoom(string str, float zoom)
        {
            // With a factor of exactly 1, the input is returned without the lowercasing,
            // reformatting or entry filtering done otherwise.
            if (zoom == 1f)
                return str;
            string neo = "";
            string[] arg = str.ToLower().Split('|');
            string arg1 = arg[0];
            if (arg1.Substring(arg1.Length - 1, 1) == ";")
                arg1 = arg1.Substring(0, arg1.Length - 1);
            string[] E = arg1.Split(';');
            for (int i = 0; i < E.Length; i++)
            {
                if (E[i].IndexOf("line:") >= 0 || E[i].IndexOf("curve:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    string[] arg3 = arg2.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    // The float zoom is widened to double, so its binary error can show: a value
                    // of 10 with zoom 0.1f is written as "1.00000001".
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        // Values are parsed and written with the invariant culture, with eight
                        // decimals. For example, 1.5 with zoom 2 gives "3.00000000".
                        neo += (double.Parse(arg3[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
                else if (E[i].IndexOf("acdbcircle:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    string[] arg3 = arg2.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        // Fields after the third are kept as their original text.
                        if (j < 3)
                            neo += (double.Parse(arg3[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        else
                            neo += arg3[j] + ",";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
                else if (E[i].IndexOf("acdbellipse:") >= 0 || E[i].IndexOf("arc:") >= 0)
                {
                    neo += E[i].Substring(0, E[i].IndexOf(":") + 1);
                    string arg2 = E[i];
                    string[] arg3 = arg2.Replace("acdbellipse:", "").Replace("arc:", "").Split(',');
                    for (int j = 0; j < arg3.Length; j++)
                    {
                        // double.Parse throws if any of these first four fields is not a number.
                        if (j < 4)
                            neo += (double.Parse(arg3[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        else
                            neo += arg3[j] + ",";
                    }
                    neo = neo.Substring(0, neo.Length - 1);
                    neo += ";";
                }
            }
            // As in AlgebraZoom, only the part between the first and second '|' follows the scaled
            // entries.
            if (arg.Length >= 2)
                neo = neo + "|" + arg[1];
            return neo;
        }
    }
}
