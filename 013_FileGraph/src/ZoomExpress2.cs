/*
 * Scales the coordinates in semicolon-separated shape expressions by a zoom factor. The instance
 * path runs GetZoomExpress, which splits the text into segments and hands each line or polyline
 * segment to OutputLine or OutputPolyLine. Those two read Zoom and KeepPrecision, so set both
 * before calling. AlgebraZoom and NumZoom are static and take a '|'-separated string whose first
 * part holds line, polyline, curve, circle, ellipse and arc segments. AlgebraZoom writes each
 * scaled value as a text product with the zoom expression, while NumZoom computes the product.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace FileGraph
{
    public class ZoomExpress2
    {

        /// <summary>
        /// Factor that every coordinate is multiplied by; no range is enforced, so zero or negative
        /// values pass straight into the output.
        /// </summary>
        private float _zoom = 1.0f;
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }

        /// <summary>
        /// When false, scaled values are rounded to whole numbers; when true, they are written as
        /// invariant-culture floats.
        /// </summary>
        private bool _keepPrecision = false;
        public bool KeepPrecision
        {
            get { return _keepPrecision; }
            set { _keepPrecision = value; }
        }

        public ZoomExpress2()
        {
            
        }

        public ZoomExpress2(float zoom, bool keepPrecision)
        {
            Zoom = zoom;
            KeepPrecision = keepPrecision;
        }

        /// <summary>
        /// 将表达式进行放大
        /// </summary>
        /// <param name="strExp">表达式</param>
        public string GetZoomExpress(string strExp)
        {
            // Line breaks are dropped first so a segment split across lines still starts with its
            // keyword; segments are separated only by ';'.
            strExp = strExp.Replace("\n", "").Replace("\r", "");
            string ret = "";
            foreach (string subExp in strExp.Split(';'))
            {
                // The keyword test ignores case but needs the keyword at the very start, so a
                // leading space drops the segment. Segments of any other kind, including empty
                // ones, produce nothing. A recognised segment that fails its own checks still adds
                // a bare newline.
                if (subExp.ToLower().StartsWith("line:"))
                {
                    ret += OutputLine(subExp) + "\n";
                    continue;
                }

                if (subExp.ToLower().StartsWith("polyline:"))
                {
                    ret += OutputPolyLine(subExp) + "\n";
                    continue;
                }
            }

            return ret;
        }

        /// <summary>
        /// 将表达式线进行放大
        /// </summary>
        /// <param name="strExp">表达式</param>
        private string OutputLine(string strExp)
        {
            string ret = "";
            if (strExp.ToLower().StartsWith("line:"))
            {
                // Five characters strip "line:"; removing ';' changes nothing here because the
                // caller already split on ';'. The rest must be exactly four comma-separated
                // numbers, x1,y1,x2,y2, or the result stays empty.
                string[] strs = strExp.Remove(0, 5).Replace(";", "").Split(',');
                if (strs.Length == 4)
                {
                    // Numbers are read with '.' as the decimal point; a value that is not a number
                    // throws FormatException.
                    PointF p1 = new PointF(Convert.ToSingle(strs[0], CultureInfo.InvariantCulture), Convert.ToSingle(strs[1], CultureInfo.InvariantCulture));
                    PointF p2 = new PointF(Convert.ToSingle(strs[2], CultureInfo.InvariantCulture), Convert.ToSingle(strs[3], CultureInfo.InvariantCulture));
                    // Example with Zoom 1.5: "line:3,2,10,4" gives "line:4.5,3,15,6;" with
                    // KeepPrecision and "line:4,3,15,6;" without it, because Convert.ToInt32
                    // rounds a half to the even neighbour.
                    if (KeepPrecision)
                        ret = "line:" + (p1.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (p1.Y * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (p2.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (p2.Y * Zoom).ToString(CultureInfo.InvariantCulture) + ";";
                    else
                        ret = "line:" + Convert.ToInt32(p1.X * Zoom).ToString() + "," + Convert.ToInt32(p1.Y * Zoom).ToString() + "," + Convert.ToInt32(p2.X * Zoom).ToString() + "," + Convert.ToInt32(p2.Y * Zoom).ToString() + ";";
                }
            }

            return ret;
        }


        /// <summary>
        /// 将表达式线进行放大
        /// </summary>
        /// <param name="strExp">表达式</param>
        private string OutputPolyLine(string strExp)
        {
            string ret = "";
            if (strExp.ToLower().StartsWith("polyline:"))
            {
                // Nine characters strip "polyline:"; the remaining values are read as consecutive
                // x,y pairs.
                string[] strs = strExp.Remove(0, 9).Replace(";", "").Split(',');

                // An odd count means a coordinate lacks its partner, so the whole segment is
                // rejected. An empty body also lands here, since splitting "" yields one element.
                if (strs.Length % 2 != 0)
                    return "";

                string strFinal = "";

                // Each pair is appended with a leading comma, which the final Remove(0, 1) drops;
                // e.g. "polyline:1,2,3,4" at Zoom 2 without precision becomes "polyline:2,4,6,8;".
                for (int i = 0; i < strs.Length / 2; i++)
                {
                    PointF p = new PointF(Convert.ToSingle(strs[2 * i], CultureInfo.InvariantCulture), Convert.ToSingle(strs[2 * i + 1], CultureInfo.InvariantCulture));

                    if (KeepPrecision)
                        strFinal += "," + (p.X * Zoom).ToString(CultureInfo.InvariantCulture) + "," + (p.Y * Zoom).ToString(CultureInfo.InvariantCulture);
                    else
                        strFinal += "," + Convert.ToInt32(p.X * Zoom).ToString() + "," + Convert.ToInt32(p.Y * Zoom).ToString();
                }

                ret = "polyline:" + strFinal.Remove(0, 1) + ";";
            }

            return ret;
        }

        /// <summary>
        /// 比例放大
        /// </summary>
        public static string AlgebraZoom(string str, string zoom)
        {
            string retstr = "";
            // The whole input is lowercased, so keywords and any letters in the values come back
            // in lower case. Only the first two '|' parts are used; the second is appended
            // untouched and any later ones are lost.
            string tmpstr = str.ToLower();
            string[] tmplist = tmpstr.Split('|');
            string tmpstr1 = tmplist[0];
            // One trailing ';' is removed so Split does not yield an empty last segment. If the
            // part before '|' is empty, Substring gets a negative start and throws
            // ArgumentOutOfRangeException.
            if (tmpstr1.Substring(tmpstr1.Length - 1, 1) == ";")
                tmpstr1 = tmpstr1.Substring(0, tmpstr1.Length - 1);
            string[] tmplist1 = tmpstr1.Split(';');
            for (int i = 0; i < tmplist1.Length; i++)
            {
                // Checks run in this order and match anywhere in the segment, so "polyline:" takes
                // this branch because it contains "line:". Segments matching no keyword are left
                // out of the result.
                if (tmplist1[i].IndexOf("line:") >= 0 || tmplist1[i].IndexOf("curve:") >= 0)
                {
                    // Everything up to and including the first ':' is copied as the output prefix.
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // No arithmetic is done here: each value is wrapped as text, so "line:1,2"
                        // with zoom "k" yields "line:(1)*(k),(2)*(k);".
                        retstr += "(" + tmplist2.GetValue(j).ToString() + ")*(" + zoom + "),";
                    }
                    // Drops the comma after the last value before the segment is closed with ';'.
                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }
                else if (tmplist1[i].IndexOf("acdbcircle:") >= 0)
                {
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // Only the first three circle values are scaled; later values are copied
                        // as they are.
                        if (j < 3)
                        {
                            retstr += "(" + tmplist2[j] + ")*(" + zoom + "),";
                        }
                        else
                            retstr += tmplist2[j] + ",";
                    }

                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }
                else if (tmplist1[i].IndexOf("acdbellipse:") >= 0 || tmplist1[i].IndexOf("arc:")>=0)
                {
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("acdbellipse:", "").Replace("arc:","").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // Ellipses and arcs scale their first four values and copy the rest.
                        if (j < 4)
                        {
                            retstr += "(" + tmplist2[j] + ")*(" + zoom + "),";
                        }
                        else
                            retstr += tmplist2[j] + ",";
                    }

                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }

            }
            // The part after the first '|' is kept unchanged after the scaled segments.
            if (tmplist.Length >= 2)
                retstr = retstr + '|' + tmplist[1];
            return retstr;
        }
        /// <summary>
        /// 数值放大
        /// </summary>
        public static string NumZoom(string str, float zoom)
        {
            // A zoom of exactly 1 returns the input as given, with no lowercasing or reformatting.
            // Any other zoom rewrites every handled number with eight decimals.
            if (zoom == 1.0f)
                return str;
            string retstr = "";
            string tmpstr = str.ToLower();
            string[] tmplist = tmpstr.Split('|');
            string tmpstr1 = tmplist[0];
            if (tmpstr1.Substring(tmpstr1.Length - 1, 1) == ";")
                tmpstr1 = tmpstr1.Substring(0, tmpstr1.Length - 1);
            string[] tmplist1 = tmpstr1.Split(';');
            for (int i = 0; i < tmplist1.Length; i++)
            {
                // Same segment routing as AlgebraZoom, but each value is parsed here, so a
                // non-numeric value throws FormatException.
                if (tmplist1[i].IndexOf("line:") >= 0 || tmplist1[i].IndexOf("curve:") >= 0)
                {
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // Numbers are read and written with '.' whatever the culture. "f8" always
                        // writes eight decimals, so "10" at zoom 1.5 becomes "15.00000000".
                        retstr += (double.Parse(tmplist2[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                    }
                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }
                else if (tmplist1[i].IndexOf("acdbcircle:") >= 0)
                {
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // As in AlgebraZoom, circles scale only their first three values; e.g.
                        // "acdbcircle:1,2,3,7" at zoom 2 gives
                        // "acdbcircle:2.00000000,4.00000000,6.00000000,7;".
                        if (j < 3)
                        {
                            retstr += (double.Parse(tmplist2[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        }
                        else
                            retstr += tmplist2[j] + ",";
                    }

                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }
                else if (tmplist1[i].IndexOf("acdbellipse:") >= 0 || tmplist1[i].IndexOf("arc:")>=0)
                {
                    retstr += tmplist1[i].Substring(0, tmplist1[i].IndexOf(":") + 1);
                    string tmpstr2 = tmplist1[i];
                    string[] tmplist2 = tmpstr2.Replace("acdbellipse:", "").Replace("arc:", "").Split(',');
                    for (int j = 0; j < tmplist2.Length; j++)
                    {
                        // The first four values are scaled, e.g. an arc value "5" at zoom 0.5
                        // becomes "2.50000000"; the rest are copied as text.
                        if (j < 4)
                        {
                            retstr += (double.Parse(tmplist2[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        }
                        else
                            retstr += tmplist2[j] + ",";
                    }

                    retstr = retstr.Substring(0, retstr.Length - 1);
                    retstr = retstr + ';';
                }
            }
            // The second '|' part is passed through without scaling.
            if (tmplist.Length >= 2)
                retstr = retstr + '|' + tmplist[1];
            return retstr;
        }
    }
}
