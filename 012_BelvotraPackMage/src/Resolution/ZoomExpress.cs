/*
 * Rescales geometry text made of ';'-separated entries such as "line:x1,y1,x2,y2", optionally
 * followed by a '|' part. Two static methods work on the whole string: AlgebraZoom wraps each
 * scaled value as "(v)*(zoom)" text, and NumZoom multiplies the values out. When they transform
 * the text, both keep only the first '|' suffix and drop entries of unknown kind. The instance
 * path holds a zoom factor and a precision flag, set through the constructor or properties.
 * GetZoomExpress sends each line or polyline entry to OutputLine or OutputPolyLine, which read
 * those two fields.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace Belvotra.PackMage.Resolution
{
    public class ZoomExpress
    {
        /// <summary>
        /// The default factor 1 leaves values unchanged, and precision defaults to false, so output
        /// is rounded to integers.
        /// </summary>
        public ZoomExpress()
        {
            _zoom = 1.0f;
        }
        //-----------------------------------------
        public ZoomExpress(float zoom, bool keepPrecision)
        {
            _zoom =1.0f;
            Zoom = zoom;
            KeepPrecision = keepPrecision;
        }
        //-----------------------------------------
        public static string AlgebraZoom(string str, string zoom)
        {
            string algebraStr = "";
            string[] fromStrArr = str.ToLower().Split('|');
            string from = fromStrArr[0];
            // Drops one trailing ';' so Split yields no empty last entry; an empty part before '|'
            // makes Substring throw.
            if (from.Substring(from.Length - 1, 1) == ";")
            {
                from = from.Substring(0, from.Length - 1);
            }
            string[] fromArr = from.Split(';');
            for (int i = 0; i < fromArr.Length; i++)
            {
                // The "line:" test also catches "polyline:", since that text contains it; every
                // value of these entries is scaled.
                if (fromArr[i].IndexOf("line:") >= 0 || fromArr[i].IndexOf("curve:") >= 0)
                {
                    // Copies the prefix up to and including the first colon.
                    algebraStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultAlg = fromArr[i];
                    // "polyline:" must be removed before "line:", or "poly" would remain in the
                    // first value.
                    string[] resultAlgArr = resultAlg.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    for (int j = 0; j < resultAlgArr.Length; j++)
                    {
                        algebraStr += "(" + resultAlgArr.GetValue(j).ToString() + ")*("+zoom+"),";
                    }
                    // Swaps the trailing comma for the entry's closing ';'.
                    algebraStr = algebraStr.Substring(0, algebraStr.Length - 1) + ";";
                }
                else if (fromArr[i].IndexOf("acdbcircle:") >= 0)
                {
                    algebraStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultAlg = fromArr[i];
                    string[] resultAlgArr = resultAlg.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < resultAlgArr.Length; j++)
                    {
                        // Only the first three circle values are scaled; the rest are copied as
                        // written.
                        if (j < 3)
                        {
                            algebraStr += "(" + resultAlgArr[j] + ")*(" + zoom + "),";
                        }
                        else
                        {
                            algebraStr += resultAlgArr[j] + ",";
                        }
                    }
                    algebraStr = algebraStr.Substring(0, algebraStr.Length - 1) + ";";
                }
                else if (fromArr[i].IndexOf("acdbellipse:") >= 0 || fromArr[i].IndexOf("arc:") >= 0)
                {
                    algebraStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultAlg = fromArr[i];
                    string[] resultAlgArr = resultAlg.Replace("acdbellipse:", "").Replace("arc:", "").Split(',');
                    for (int j = 0; j < resultAlgArr.Length; j++)
                    {
                        // Ellipse and arc entries scale their first four values.
                        if (j < 4)
                        {
                            algebraStr += "(" + resultAlgArr[j] + ")*(" + zoom + "),";
                        }
                        else
                        {
                            algebraStr += resultAlgArr[j] + ",";
                        }
                    }
                    algebraStr = algebraStr.Substring(0, algebraStr.Length - 1) + ";";
                }
            }
            if (fromStrArr.Length >= 2)
            {
                algebraStr += "|" + fromStrArr[1];
            }
            return algebraStr;
        }

        //-----------------------------------------
        //属性
        /// <summary>
        /// 缩放属性
        /// </summary>
        public float Zoom
        {
            set
            {
                _zoom = value;
            }
            get
            {
                return _zoom;
            }
        }
        //-----------------------------------------
        /// <summary>
        /// 保持路径精确属性
        /// </summary>
        public bool KeepPrecision
        {
            set
            {
                _keepPrecision = value;
            }
            get
            {
                return _keepPrecision;
            }
        }
        //-----------------------------------------
        //函数
        public string GetZoomExpress(string strExp)
        {
            strExp = strExp.Replace("\n", "").Replace("\r", "");
            string strRet = "";
            foreach (string str in strExp.Split(';'))
            {
                if (str.ToLower().StartsWith("line:"))
                    strRet += OutputLine(str) + "\n";
                else if (str.ToLower().StartsWith("polyline:"))
                    strRet += OutputPolyLine(str) + "\n";
            }
            return strRet;
        }

        /// <summary>
        /// Numeric twin of AlgebraZoom: each scaled value is parsed with the invariant culture and
        /// written with eight decimals, so "line:1.5,2" at zoom 2 gives
        /// "line:3.00000000,4.00000000;". A value that does not parse throws FormatException.
        /// </summary>
        public static string NumZoom(string str, float zoom)
        {
            // A zoom of exactly 1 returns the input untouched, so it is neither lowercased nor
            // stripped of unknown entries.
            if (zoom == 1.0f)
            {
                return str;
            }
            string numZoomStr = "";
            string[] fromStrArr = str.ToLower().Split('|');
            string from = fromStrArr[0];
            if (from.Substring(from.Length - 1, 1) == ";")
            {
                from = from.Substring(0, from.Length - 1);
            }
            string[] fromArr = from.Split(';');
            for (int i = 0; i < fromArr.Length; i++)
            {
                if (fromArr[i].IndexOf("line:") >= 0 || fromArr[i].IndexOf("curve:") >= 0)
                {
                    numZoomStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultNum = fromArr[i];
                    string[] resultNumArr = resultNum.Replace("polyline:", "").Replace("line:", "").Replace("curve:", "").Split(',');
                    for (int j = 0; j < resultNumArr.Length; j++)
                    {
                        // The float zoom is widened to double, so 10 at zoom 0.1f gives
                        // 1.0000000149... and prints as "1.00000001".
                        numZoomStr += (double.Parse(resultNumArr[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                    }
                    numZoomStr = numZoomStr.Substring(0,numZoomStr.Length - 1) +";";
                }
                else if (fromArr[i].IndexOf("acdbcircle:") >= 0)
                {
                    numZoomStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultNum = fromArr[i];
                    string[] resultNumArr = resultNum.Replace("acdbcircle:", "").Split(',');
                    for (int j = 0; j < resultNumArr.Length; j++)
                    {
                        if (j < 3)
                        {
                            numZoomStr += (double.Parse(resultNumArr[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        }
                        else
                        {
                            // Unscaled values are copied as text in their original format.
                            numZoomStr += resultNumArr[j] + ",";
                        }
                    }
                    numZoomStr = numZoomStr.Substring(0, numZoomStr.Length - 1) + ";";
                }
                else if (fromArr[i].IndexOf("acdbellipse:") >= 0 || fromArr[i].IndexOf("arc:") >= 0)
                {
                    numZoomStr += fromArr[i].Substring(0, fromArr[i].IndexOf(":") + 1);
                    string resultNum = fromArr[i];
                    string[] resultNumArr = resultNum.Replace("acdbellipse:", "").Replace("arc:", "").Split(',');
                    for (int j = 0; j < resultNumArr.Length; j++)
                    {
                        if (j < 4)
                        {
                            numZoomStr += (double.Parse(resultNumArr[j], CultureInfo.InvariantCulture) * zoom).ToString("f8", CultureInfo.InvariantCulture) + ",";
                        }
                        else
                        {
                            numZoomStr += resultNumArr[j] + ",";
                        }
                    }
                    numZoomStr = numZoomStr.Substring(0, numZoomStr.Length - 1) + ";";
                }
            }
            if (fromStrArr.Length >= 2) 
            {
                numZoomStr += "|" + fromStrArr[1];
            }
            return numZoomStr;
        }
        //-----------------------------------------
        private string OutputLine(string strExp)
        {
            string strRet = "";

            if (!strExp.ToLower().StartsWith("line:"))
                return strRet;

            // Remove(0, 5) drops the prefix whatever its case. Exactly four values are required,
            // otherwise "" is returned, and a non-numeric value makes Convert.ToSingle throw.
            string[] strAr = strExp.Remove(0, 5).Replace(";", "").Split(',');

            if (strAr.Length != 4)   //格式错误
                return strRet;

            PointF pt1 = new PointF(Convert.ToSingle(strAr[0], CultureInfo.InvariantCulture), Convert.ToSingle(strAr[1], CultureInfo.InvariantCulture));
            PointF pt2 = new PointF(Convert.ToSingle(strAr[2], CultureInfo.InvariantCulture), Convert.ToSingle(strAr[3], CultureInfo.InvariantCulture));
            // With precision kept, the float products are written in invariant form. Otherwise
            // Convert.ToInt32 rounds each to the nearest integer with ties to even, so 2.5 becomes
            // 2 and 3.5 becomes 4, and values beyond int range throw OverflowException.
            if (_keepPrecision)
            {
                return "line:" + (pt1.X * _zoom).ToString(CultureInfo.InvariantCulture) + "," + (pt1.Y * _zoom).ToString(CultureInfo.InvariantCulture) + "," +
                                (pt2.X * _zoom).ToString(CultureInfo.InvariantCulture) + "," + (pt2.Y * _zoom).ToString(CultureInfo.InvariantCulture) + ";";
            }
            else
                return "line:" + Convert.ToInt32((float)(pt1.X * _zoom)).ToString() + "," +
                                Convert.ToInt32((float)(pt1.Y * _zoom)).ToString() + "," +
                                Convert.ToInt32((float)(pt2.X * _zoom)).ToString() + "," +
                                Convert.ToInt32((float)(pt2.Y * _zoom)).ToString() + ";";
        }
        //-----------------------------------------
        private string OutputPolyLine(string strExp)
        {
            string strRet = "";

            if (!strExp.ToLower().StartsWith("polyline:"))
                return strRet;

            // An empty "polyline:" splits into one empty value, which fails the even-count check
            // and returns "".
            string[] strAr = strExp.Remove(0, 9).Replace(";", "").Split(',');

            if (strAr.Length % 2 != 0)   //格式不对错误
                return "";

            string polyStr = "";
            // Each pair is one point. At zoom 1.5 without precision, "polyline:1,1,2,3" scales to
            // 1.5, 1.5, 3 and 4.5, which round to 2, 2, 3 and 4, giving "polyline:2,2,3,4;".
            for (int i = 0; i < strAr.Length / 2; i++)
            {
                PointF pt = new PointF(Convert.ToSingle(strAr[2 * i], CultureInfo.InvariantCulture), Convert.ToSingle(strAr[2 * i + 1], CultureInfo.InvariantCulture));
                if (_keepPrecision)
                    polyStr = polyStr + "," + (pt.X * _zoom).ToString(CultureInfo.InvariantCulture) + "," + (pt.Y * _zoom).ToString(CultureInfo.InvariantCulture);
                else
                    polyStr = polyStr + "," + Convert.ToInt32((float)(pt.X * _zoom)).ToString() + "," + Convert.ToInt32((float)(pt.Y * _zoom)).ToString();
            }
            // Every point added a leading comma, so the first one is removed here.
            return "polyline:" + polyStr.Remove(0, 1) + ";";
        }
        //-----------------------------------------
        //变量
        private bool _keepPrecision;
        /// <summary>
        /// The factor read by OutputLine and OutputPolyLine; the setter stores any value without
        /// checks.
        /// </summary>
        private float _zoom;
    }
}
