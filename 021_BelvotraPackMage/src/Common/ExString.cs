using System;
using System.Drawing;
using System.Linq;
using System.Text;
using Belvotra.PackMage.ExtendMethod;
using CaltaLor;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 扩展string类型
    /// </summary>
    public static class ExString
    {
        /// <summary>
        /// 移动点串
        /// </summary>
        public static string Move(this string boxExp, float dx, float dy)
        {
            // Shifts the points of a drawing expression by (dx, dy) and returns the rebuilt
            // expression. Example: "Line:0,0,10,5|abc" with dx=2, dy=-1 gives
            // "Line:2,-1,12,4;|abc".
            StringBuilder sb1 = new StringBuilder();  //同时生成新表达式
            // Line breaks are stripped first so that a segment split across lines still starts
            // with its keyword.
            boxExp = boxExp.Replace("\n", "").Replace("\r", "");
            // Only the part before the first '|' holds geometry; the part after it is carried over
            // unchanged.
            string[] s_exp = boxExp.Split('|');
            string[] s_Lines = new string[0];  
            if (s_exp.Length >= 1)
            {
                // A trailing ';' leaves an empty last segment; it matches no keyword and is
                // skipped, as is any segment with an unlisted keyword.
                s_Lines = s_exp[0].Split(';');  // 以“；”分割矩形和文字,将矩形分成几段
            }
            int countPoint = 0;  // 表达式转成点的个数
            string[] sPoint = new string[0];//表达式坐标值数目
            string curLine = "";   // 当前要分析的表达式
            for (int i = 0; i < s_Lines.Length; i++)
            {
                curLine = s_Lines[i];
                //将Curve和PolyLine类型去掉冒号前部分，剩下坐标串
                if (curLine.StartsWith("Line:") || curLine.StartsWith("PolyLine:") || curLine.StartsWith("Curve:")
                    || curLine.StartsWith("line:") || curLine.StartsWith("polyline:") || curLine.StartsWith("curve:"))
                {
                    countPoint = 0;
                    // Everything after the first ':' is a flat x,y,x,y list; values are read with
                    // Convert.ToSingle, which throws FormatException on non-numeric text.
                    sPoint = curLine.Substring(curLine.IndexOf(":") + 1).Split(',');
                    sb1.Append(curLine.Substring(0, curLine.IndexOf(":") + 1));
                    // Coordinates are rewritten only when the values come in whole x,y pairs.
                    if (sPoint.Length % 2 == 0)
                    {
                        countPoint = sPoint.Length / 2;
                        for (int j = 0; j < countPoint; j++)
                        {
                            sb1.Append(Convert.ToSingle(sPoint[2 * j]) + dx); //移动坐标
                            sb1.Append(",");
                            sb1.Append(Convert.ToSingle(sPoint[2 * j + 1]) + dy);
                            // The comma goes only between pairs, so the output keeps the input's
                            // comma layout.
                            if (j < countPoint - 1)
                                sb1.Append(",");
                        }
                    }
                    sb1.Append(";");
                }
                //将Arc或AcDbEllipse或AcDbCircle类型转换，去掉冒号前部分
                if (curLine.StartsWith("Arc:") || curLine.StartsWith("AcDbEllipse:") || curLine.StartsWith("AcDbCircle:")
                    || curLine.StartsWith("arc:") || curLine.StartsWith("acdbellipse:") || curLine.StartsWith("acdbcircle:"))
                {
                    // For these keywords only the first two values are shifted as a point; every
                    // later value is copied back as its original text, unparsed. Example:
                    // "Arc:5,5,3,0,90" with dx=2, dy=-1 gives "Arc:7,4,3,0,90;".
                    sPoint = curLine.Substring(curLine.IndexOf(":") + 1).Split(',');
                    sb1.Append(curLine.Substring(0, curLine.IndexOf(":") + 1));
                    sb1.Append(Convert.ToSingle(sPoint[0]) + dx); //X轴
                    sb1.Append(",");
                    sb1.Append(Convert.ToSingle(sPoint[1]) + dy);//Y轴
                    for (int j = 2; j < sPoint.Length; j++)
                    {
                        sb1.Append(",");
                        sb1.Append(sPoint[j]);
                    }
                    sb1.Append(";");
                }
            }

            // The '|' is written even when the input had no text part, so the result always has
            // the two-part shape.
            sb1.Append("|");
            if (s_exp.Length > 1)
                sb1.Append(s_exp[1]);

            return sb1.ToString();
        }

        public static string MoveToOrg(this string boxExp)
        {
            // The offset is the negated midpoint of DrawExp's minPoint and maxPoint, which moves
            // that midpoint to the origin. Example: min (0,0) and max (10,4) give dx=-5, dy=-2.
            DrawExp de = new DrawExp(boxExp, "oldTest");
            float dx = -(de.maxPoint.X + de.minPoint.X) / 2.0f;
            float dy = -(de.maxPoint.Y + de.minPoint.Y) / 2.0f;
            // The rest repeats Move's parse and rewrite with the computed offset, so a change to
            // the segment format must be made in both methods.
            StringBuilder sb1 = new StringBuilder();  //同时生成新表达式
            boxExp = boxExp.Replace("\n", "").Replace("\r", "");
            string[] s_exp = boxExp.Split('|');
            string[] s_Lines = new string[0];
            if (s_exp.Length >= 1)
            {
                s_Lines = s_exp[0].Split(';');  // 以“；”分割矩形和文字,将矩形分成几段
            }

            int countPoint = 0;  // 表达式转成点的个数
            string[] sPoint = new string[0];//表达式坐标值数目
            string curLine = "";   // 当前要分析的表达式
            for (int i = 0; i < s_Lines.Length; i++)
            {
                curLine = s_Lines[i];
                //将Curve和PolyLine类型去掉冒号前部分，剩下坐标串
                if (curLine.StartsWith("Line:") || curLine.StartsWith("PolyLine:") || curLine.StartsWith("Curve:")
                    || curLine.StartsWith("line:") || curLine.StartsWith("polyline:") || curLine.StartsWith("curve:"))
                {
                    countPoint = 0;
                    sPoint = curLine.Substring(curLine.IndexOf(":") + 1).Split(',');
                    sb1.Append(curLine.Substring(0, curLine.IndexOf(":") + 1));
                    if (sPoint.Length % 2 == 0)
                    {
                        countPoint = sPoint.Length / 2;
                        for (int j = 0; j < countPoint; j++)
                        {
                            sb1.Append(Convert.ToSingle(sPoint[2 * j]) + dx); //移动坐标
                            sb1.Append(",");
                            sb1.Append(Convert.ToSingle(sPoint[2 * j + 1]) + dy);
                            if (j < countPoint - 1)
                                sb1.Append(",");
                        }
                    }
                    sb1.Append(";");
                }
                //将Arc或AcDbEllipse或AcDbCircle类型转换，去掉冒号前部分
                if (curLine.StartsWith("Arc:") || curLine.StartsWith("AcDbEllipse:") || curLine.StartsWith("AcDbCircle:")
                    || curLine.StartsWith("arc:") || curLine.StartsWith("acdbellipse:") || curLine.StartsWith("acdbcircle:"))
                {
                    sPoint = curLine.Substring(curLine.IndexOf(":") + 1).Split(',');
                    sb1.Append(curLine.Substring(0, curLine.IndexOf(":") + 1));
                    sb1.Append(Convert.ToSingle(sPoint[0]) + dx); //X轴
                    sb1.Append(",");
                    sb1.Append(Convert.ToSingle(sPoint[1]) + dy);//Y轴
                    for (int j = 2; j < sPoint.Length; j++)
                    {
                        sb1.Append(",");
                        sb1.Append(sPoint[j]);
                    }
                    sb1.Append(";");
                }
            }

            sb1.Append("|");
            if (s_exp.Length > 1)
                sb1.Append(s_exp[1]);

            return sb1.ToString();
        }

        /// <summary>
        /// string转为十六进制形式
        /// </summary>
        public static string ToNob(this string str)
        {
            // Encodes the text as GB2312 and writes each byte as two uppercase hex digits. For
            // example, "A" gives "41", and a two-byte character gives four digits. Null or empty
            // input gives an empty string.
            Encoding gbk = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            else
            {
                byte[] btArray = gbk.GetBytes(str).ToArray();
                for (int i = 0; i < btArray.Count(); i++)
                {
                    sb.Append(btArray[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// char转为十六进制形式
        /// </summary>
        public static string ToNob(this char c)
        {
            // Works like the string overload for one character; a char's string is never empty, so
            // the empty check here never returns early.
            string str = c.ToString();
            Encoding gbk = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            else
            {
                byte[] btArray = gbk.GetBytes(str).ToArray();
                for (int i = 0; i < btArray.Count(); i++)
                {
                    sb.Append(btArray[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// string由十六进制转为本文形式
        /// </summary>
        public static string ToCharacter(this string str)
        {
            // Decodes hex written by ToNob back into text, reading one single-byte or two-byte
            // GB2312 character per step.
            Encoding gbk = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            else
            {
                byte[] btArray = new byte[2];
                int n;
                int len = str.Length;
                // The input is padded with '0' to a multiple of four digits so the two-byte branch
                // can always read i+2 and i+3, while the loop still stops at the original length
                // len.
                if ((str.Length % 4) > 0)
                {
                    n = 4 - (str.Length % 4);
                    for (int i = 0; i < n; i++)
                        str += "0";
                }
                for (int i = 0; i < len; )
                {   //将十六进制数前两位转化为10进制数，该数用汉字表示是单字节汉字，那么直接将btArray[0]赋值为该数，并将第二个字节数赋值为0
                    // The first byte is decoded with a zero second byte and then re-encoded; if it
                    // comes back unchanged, it stands alone as a one-byte character.
                    btArray[0] = Convert.ToByte(str[i].ToString() + str[i + 1].ToString(), 16);
                    btArray[1] = 0;
                    byte[] temp = gbk.GetBytes(gbk.GetString(btArray));
                    
                    if (temp[0] == btArray[0])
                    {
                        byte[] tempZh = new byte[] { btArray[0] };
                        sb.Append(gbk.GetString(tempZh));
                        // Together with the i + 4 below, the net step is 2, so the next byte is
                        // read right after this one. Example: "4142" decodes 0x41 to "A" at i=0,
                        // 0x42 to "B" at i=2, and stops at i=4 with "AB".
                        i = i - 2;

                    }
                    else  //当前两位不是单字节汉字转化，那么继续转化后两位
                    {   //将十六进制数后两位转化为10进制数，作为btArray的第二个值。进行双字节汉字转化
                        // Otherwise the next two digits complete a two-byte character, and the
                        // step is the full 4.
                        btArray[1] = Convert.ToByte(str[i + 2].ToString() + str[i + 3].ToString(), 16);
                        sb.Append(gbk.GetString(btArray));
                    }
                    i = i + 4; //转化下一汉字
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// string转为pdf字体名的十六进制形式
        /// </summary>
        public static string ToPdfFontNameNob(this string str)
        {
            // Works like ToNob, but each byte is written as '#' plus two hex digits, the #xx
            // escape form of PDF name objects. For example, "A" gives "#41".
            Encoding gbk = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            else
            {
                byte[] btArray = gbk.GetBytes(str).ToArray();
                for (int i = 0; i < btArray.Count(); i++)
                {
                    sb.Append('#');
                    sb.Append(btArray[i].ToString("X2"));
                }
                return sb.ToString();
            }
        }

        public static string ToUnicode(this string str)
        {
            byte[] bts = Encoding.Unicode.GetBytes(str);
            string result = "";
            for (int i = 0; i < bts.Length; i += 2) result += "\\u" + bts[i + 1].ToString("x").PadLeft(2, '0') + bts[i].ToString("x").PadLeft(2, '0');
            return result;
        }

        public static string ToGB2312(this string str)
        {
            string result = "";
            MatchCollection mc = Regex.Matches(str, @"\\u([\w]{2})([\w]{2})", RegexOptions.IgnoreCase | RegexOptions.Compiled);
            byte[] bts = new byte[2];
            foreach (Match m in mc)
            {
                bts[0] = (byte)int.Parse(m.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
                bts[1] = (byte)int.Parse(m.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
                result += Encoding.Unicode.GetString(bts);
            }
            return result;
        }
        /// <summary>
        /// 变换类型枚举转换
        /// </summary>
        public static CaltaLor.TransformType ToTransformType(this System.Drawing.RotateFlipType rt)
        {
            // RotateFlipType also has FlipY and FlipXY names that share these values, so they map
            // here too. For instance, RotateNoneFlipY equals Rotate180FlipX and gives
            // Rotate180XReversal, and Rotate180FlipXY equals RotateNoneFlipNone and falls to
            // Original.
            switch (rt)
            {
                case RotateFlipType.Rotate90FlipNone://90°
                    return CaltaLor.TransformType.Rotate90;
                case RotateFlipType.Rotate180FlipNone:
                    return CaltaLor.TransformType.Rotate180;
                case RotateFlipType.Rotate270FlipNone:
                    return CaltaLor.TransformType.Rotate270;
                case RotateFlipType.RotateNoneFlipX:
                    return CaltaLor.TransformType.XReversal;
                case RotateFlipType.Rotate90FlipX:
                    return CaltaLor.TransformType.Rotate90XReversal;
                case RotateFlipType.Rotate180FlipX:
                    return CaltaLor.TransformType.Rotate180XReversal;
                case RotateFlipType.Rotate270FlipX:
                    return CaltaLor.TransformType.Rotate270XReversal;
                default:
                    return CaltaLor.TransformType.Original;
            }
        }

        /// <summary>
        /// 变换类型枚举转换
        /// </summary>
        public static System.Drawing.RotateFlipType ToRotateFlipType(this CaltaLor.TransformType tt)
        {
            // Inverse of the mapping above; Original and any unlisted value give
            // RotateNoneFlipNone, so a round trip through both methods returns the starting value
            // for all eight distinct RotateFlipType values.
            switch (tt)
            {
                case TransformType.Rotate90://90°
                    return RotateFlipType.Rotate90FlipNone;
                case TransformType.Rotate180:
                    return RotateFlipType.Rotate180FlipNone;
                case TransformType.Rotate270:
                    return RotateFlipType.Rotate270FlipNone;
                case TransformType.XReversal:
                    return RotateFlipType.RotateNoneFlipX;
                case TransformType.Rotate90XReversal:
                    return RotateFlipType.Rotate90FlipX;
                case TransformType.Rotate180XReversal:
                    return RotateFlipType.Rotate180FlipX;
                case TransformType.Rotate270XReversal:
                    return RotateFlipType.Rotate270FlipX;
                default:
                    return RotateFlipType.RotateNoneFlipNone;
            }
        }
        /// <summary>
        /// 根据字符串返回旋转类型
        /// </summary>
        public static System.Drawing.RotateFlipType ToRotateFlipType(this string str)
        {
            // The string is first turned into a TransformType by the string overload of
            // ToTransformType, then mapped with the method above.
            return str.ToTransformType().ToRotateFlipType();
        }
        /// <summary>
        /// 变换：对System.Drawing.RotateFlipType类型的变换获得综合变换后的值
        /// </summary>
        public static System.Drawing.RotateFlipType Transform(this System.Drawing.RotateFlipType rt, System.Drawing.RotateFlipType tran)
        {
            // Both operands are converted to TransformType, combined by its Transform method, and
            // the result is converted back; the conversions are lossless for all eight
            // RotateFlipType values.
            return rt.ToTransformType().Transform(tran.ToTransformType()).ToRotateFlipType();
        }
        /// <summary>
        /// 连接多个字符串
        /// </summary>
        public static string Add(this string str, params string[] s)
        {
            // The builder starts from str and appends each extra string in order, so "a".Add("b",
            // "c") gives "abc". With no extra arguments, the result equals str.
            StringBuilder sb = new StringBuilder(str);
            for (int i = 0; i < s.Length; i++)
                sb.Append(s[i]);
            return sb.ToString();
        }
        /// <summary>
        /// 以指定的格式转换点的坐标为字符串
        /// </summary>
        public static string ToPointString(this System.Drawing.Point p, string format)
        {
            StringBuilder sb = new StringBuilder();
            // X and Y use the same format string and are joined by a comma and a space; for
            // example, (3, 4) with "D2" gives "03, 04".
            sb.Append(p.X.ToString(format));
            sb.Append(", ");
            sb.Append(p.Y.ToString(format));
            return sb.ToString();
        }
        /// <summary>
        /// 以指定的格式转换点的坐标为字符串
        /// </summary>
        public static string ToPointString(this System.Drawing.PointF p, string format)
        {
            StringBuilder sb = new StringBuilder();
            // For example, (1.5f, 2f) with "F2" gives "1.50, 2.00" under a culture whose decimal
            // separator is '.'.
            sb.Append(p.X.ToString(format));
            sb.Append(", ");
            sb.Append(p.Y.ToString(format));
            return sb.ToString();
        }
        /// <summary>
        /// 搜索os中是否包含搜索字符串[ps1 ps2]
        /// </summary>
        /// <param name="os">被搜索字符</param>
        /// <param name="s">搜索字符串[ps1 ps2]</param>
        public static bool ContainsStr(this string os, string s)
        {
            if (string.IsNullOrWhiteSpace(os) || string.IsNullOrWhiteSpace(s))
                return false;
            // The search ignores case because both sides are lowered. The query is split on single
            // spaces, and any term containing '-' becomes an exclusion made of the text after its
            // first '-'. That term is then blanked so it is not searched for itself.
            string matchstring = os.ToLower();
            string[] searchStrings = s.ToLower().Split(' ');
            List<string> noSearchStrings = new List<string>();
            for (int i = 0; i < searchStrings.Length; i++)
            {
                if (searchStrings[i].Contains('-'))
                {
                    noSearchStrings.Add(searchStrings[i].Substring(searchStrings[i].IndexOf('-') + 1));
                    searchStrings[i] = "";
                }
            }
            // Returns true when any remaining term occurs in the text and no exclusion does. Text
            // "Red Box" with query "box -blue" is true, and with "box -red" is false. A query of
            // only exclusions, such as "-red", is always false because no positive term remains.
            foreach (string item in searchStrings)
            {
                // Blank entries come from exclusions and from repeated spaces in the query.
                if (string.IsNullOrWhiteSpace(item)) continue;
                if (matchstring.Contains(item) && !matchstring.ContainsStr(noSearchStrings))
                    return true;
            }
            return false;
        }
        public static bool ContainsStr(this string os, List<string> s)
        {
            // Returns true when any non-blank item occurs in os by an ordinal, case-sensitive
            // match; a null or empty list gives false. The string overload passes lowered text and
            // lowered items, so its results through this method ignore case.
            if (string.IsNullOrWhiteSpace(os) || s == null)
                return false;
            foreach (string item in s)
            {
                if (string.IsNullOrWhiteSpace(item)) continue;
                if (os.Contains(item))
                    return true;
            }
            return false;
        }
    }
}
