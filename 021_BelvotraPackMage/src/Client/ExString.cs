using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    public static class ExString
    {
        /// <summary>
        /// Offsets a geometry expression by (dx, dy). Line, PolyLine and Curve entries move their
        /// x,y pairs; Arc, AcDbEllipse and AcDbCircle entries move only their first two numbers and
        /// copy the rest as text. Entries with any other prefix are dropped, including the empty
        /// piece after a trailing ';'. For example, "Line:1,2,3,4" with dx 10 and dy -1 becomes
        /// "Line:11,1,13,3;|".
        /// </summary>
        public static string Move(this string boxExp, float dx, float dy)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Line breaks are stripped first so that a wrapped entry still starts with its prefix
            // and its numbers still parse.
            boxExp = boxExp.Replace("\n", "").Replace("\r", "");
            string[] parts = boxExp.Split('|');
            string[] lines = new string[0];
            if (parts.Length >= 1) lines = parts[0].Split(';');
            int len = 0;
            string[] linep = new string[0];
            string linestr = "";
            for (int i = 0; i < lines.Length; i++)
            {
                linestr = lines[i];
                if ((linestr.StartsWith("Line:") || linestr.StartsWith("PolyLine:") || linestr.StartsWith("Curve:")
                    || linestr.StartsWith("line:") || linestr.StartsWith("polyline:") || linestr.StartsWith("curve:")))
                {
                    len = 0;
                    linep = linestr.Substring(linestr.IndexOf(":") + 1).Split(',');
                    // The prefix up to and including the first ':' is copied as written, so its
                    // case is kept.
                    sb.Append(linestr.Substring(0, linestr.IndexOf(":") + 1));
                    // Coordinates are written only when they come in whole pairs; an odd count
                    // leaves the bare prefix and ';'.
                    if (linep.Length % 2 == 0)
                    {
                        len = linep.Length / 2;
                        for (int j = 0; j < len; j++)
                        {
                            sb.Append(Convert.ToSingle(linep[j * 2]) + dx);
                            sb.Append(",");
                            sb.Append(Convert.ToSingle(linep[j * 2 + 1]) + dy);
                            if (j < len - 1) sb.Append(",");
                        }
                    }
                    sb.Append(";");
                }
                if ((linestr.StartsWith("Arc:") || linestr.StartsWith("AcDbEllipse:") || linestr.StartsWith("AcDbCircle:")
                    || linestr.StartsWith("arc:") || linestr.StartsWith("acdbellipse:") || linestr.StartsWith("acdbcircle:")))
                {
                    linep = linestr.Substring(linestr.IndexOf(":") + 1).Split(',');
                    sb.Append(linestr.Substring(0, linestr.IndexOf(":") + 1));
                    sb.Append(Convert.ToSingle(linep[0]) + dx);
                    sb.Append(",");
                    sb.Append(Convert.ToSingle(linep[1]) + dy);
                    // Later fields are copied as text without being parsed, so their formatting is
                    // kept exactly.
                    for (int j = 2; j < linep.Length; j++)
                    {
                        sb.Append(",");
                        sb.Append(linep[j]);
                    }
                    sb.Append(";");
                }
            }
            // The '|' is always written, even when the input has no style part. Only the text
            // between the first and second '|' is carried over.
            sb.Append("|");
            if (parts.Length > 1) sb.Append(parts[1]);
            return sb.ToString();
        }

        /// <summary>
        /// Centres the expression on the origin. When releaseExline is set, it also replaces Line
        /// entries tagged "A" or "AA" with runs of curve entries. The style part is rebuilt entry
        /// by entry, so each tag stays at the same index as its geometry even when one Line becomes
        /// several curves or an entry is dropped.
        /// </summary>
        public static string MoveToOrg(this string boxExp, bool releaseExline = false)
        {
            DrawExp de = new DrawExp(boxExp, "oldTest");
            // The offset is minus the midpoint of the extremes, which puts the box centre at 0,0:
            // minPoint (0,0) and maxPoint (100,40) give dx -50 and dy -20.
            float dx = -(de.maxPoint.X + de.minPoint.X) / 2;
            float dy = -(de.maxPoint.Y + de.minPoint.Y) / 2;
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            System.Text.StringBuilder sbSp = new System.Text.StringBuilder();
            boxExp = boxExp.Replace("\n", "").Replace("\r", "");
            string[] parts = boxExp.Split('|');
            string[] lines = new string[0];
            string[] splines = new string[0];
            if (parts.Length >= 1) lines = parts[0].Split(';');
            // The part after '|' is taken as one style tag per entry, indexed by the same i as the
            // geometry entries. A missing tag is treated as an empty tag.
            if (parts.Length >= 2) splines = parts[1].Split(';');
            // Padded slots are null, so splines[i] can be read for every entry, and a padded slot
            // never equals "A" or "AA".
            if (splines.Length < lines.Length) Array.Resize(ref splines, lines.Length);
            int len = 0;
            string[] linep = new string[0];
            string linestr = "";
            for (int i = 0; i < lines.Length; i++)
            {
                linestr = lines[i];
                if ((linestr.StartsWith("Line:") || linestr.StartsWith("PolyLine:") || linestr.StartsWith("Curve:")
                    || linestr.StartsWith("line:") || linestr.StartsWith("polyline:") || linestr.StartsWith("curve:")))
                {
                    len = 0;
                    linep = linestr.Substring(linestr.IndexOf(":") + 1).Split(',');
                    // Only a prefix of exactly "Line:" or "line:" expands; PolyLine and Curve
                    // entries take the plain path whatever their tag. The endpoints are the first
                    // four numbers, offset before the call, so the returned points are already
                    // centred.
                    if (releaseExline && splines[i] == "A" && (linestr.StartsWith("Line:") || linestr.StartsWith("line:")))
                    {
                        List<PointF> pList = ExLineType.ArcTearingCable(new PointF(Convert.ToSingle(linep[0]) + dx, Convert.ToSingle(linep[1]) + dy),
                            new PointF(Convert.ToSingle(linep[2]) + dx, Convert.ToSingle(linep[3]) + dy));
                        // Points are taken four at a time, giving one curve entry per group;
                        // points after the last full group are not written. Eight points give two
                        // entries, built from points 0-3 and 4-7.
                        for (int j = 3; j < pList.Count; j += 4)
                        {
                            // The leading 0,0 is written as is, without the offset. Together with
                            // the eight coordinates, the entry has ten numbers, an even count.
                            sb.AppendFormat("curve:0,0,{0},{1},{2},{3},{4},{5},{6},{7};", pList[j - 3].X, pList[j - 3].Y, pList[j - 2].X, pList[j - 2].Y,
                                pList[j - 1].X, pList[j - 1].Y, pList[j].X, pList[j].Y);
                            // One tag per generated curve keeps the style list as long as the
                            // geometry list.
                            sbSp.Append("A;");
                        }
                    }
                    else if (releaseExline && splines[i] == "AA" && (linestr.StartsWith("Line:") || linestr.StartsWith("line:")))
                    {
                        List<PointF> pList = ExLineType.AaTearingCable(new PointF(Convert.ToSingle(linep[0]) + dx, Convert.ToSingle(linep[1]) + dy),
                            new PointF(Convert.ToSingle(linep[2]) + dx, Convert.ToSingle(linep[3]) + dy));
                        for (int j = 3; j < pList.Count; j += 4)
                        {
                            sb.AppendFormat("curve:0,0,{0},{1},{2},{3},{4},{5},{6},{7};", pList[j - 3].X, pList[j - 3].Y, pList[j - 2].X, pList[j - 2].Y,
                                pList[j - 1].X, pList[j - 1].Y, pList[j].X, pList[j].Y);
                            sbSp.Append("AA;");
                        }
                    }
                    else
                    {
                        // Entries that are not expanded are offset exactly as in Move and keep
                        // their own tag.
                        sb.Append(linestr.Substring(0, linestr.IndexOf(":") + 1));
                        if (linep.Length % 2 == 0)
                        {
                            len = linep.Length / 2;
                            for (int j = 0; j < len; j++)
                            {
                                sb.Append(Convert.ToSingle(linep[j * 2]) + dx);
                                sb.Append(",");
                                sb.Append(Convert.ToSingle(linep[j * 2 + 1]) + dy);
                                if (j < len - 1) sb.Append(",");
                            }
                        }
                        sb.Append(";");
                        sbSp.AppendFormat("{0};", splines[i]);
                    }

                }
                if ((linestr.StartsWith("Arc:") || linestr.StartsWith("AcDbEllipse:") || linestr.StartsWith("AcDbCircle:")
                    || linestr.StartsWith("arc:") || linestr.StartsWith("acdbellipse:") || linestr.StartsWith("acdbcircle:")))
                {
                    linep = linestr.Substring(linestr.IndexOf(":") + 1).Split(',');
                    sb.Append(linestr.Substring(0, linestr.IndexOf(":") + 1));
                    sb.Append(Convert.ToSingle(linep[0]) + dx);
                    sb.Append(",");
                    sb.Append(Convert.ToSingle(linep[1]) + dy);
                    for (int j = 2; j < linep.Length; j++)
                    {
                        sb.Append(",");
                        sb.Append(linep[j]);
                    }
                    sb.Append(";");
                    sbSp.AppendFormat("{0};", splines[i]);
                }
            }
            // An entry with an unknown prefix writes neither geometry nor tag, which keeps the two
            // lists in step.
            sb.Append("|");
            sb.Append(sbSp);
            return sb.ToString();
        }

        #region 编码格式
        /// <summary>
        /// Writes the gb2312 bytes as two uppercase hex digits each, with no separator; null or
        /// empty input gives "". For example, "AB" gives "4142". A two-byte character gives four
        /// digits, which ToCharacter tells apart from one-byte characters.
        /// </summary>
        public static string ToNob(this string str)
        {
            Encoding encode = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            byte[] bytes = encode.GetBytes(str).ToArray();
            for (int i = 0; i < bytes.Count(); i++)
            {
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
        public static string ToNob(this Char c)
        {
            string str = c.ToString();
            Encoding encode = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            byte[] bytes = encode.GetBytes(str).ToArray();
            for (int i = 0; i < bytes.Count(); i++)
            {
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }
        /// <summary>
        /// Decodes ToNob output by trying one byte at a time. For "41", the padded text is "4100";
        /// 0x41 round-trips on its own, so "A" is appended. Then j steps to 2, which reaches the
        /// original length, and the result is "A".
        /// </summary>
        public static string ToCharacter(this string str)
        {
            Encoding encode = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            byte[] array = new byte[2];
            int srcLen = str.Length;
            // Pads with '0' to a length divisible by four. Stopping at srcLen keeps the padding
            // from being decoded as a chunk of its own.
            if (str.Length % 4 > 0)
            {
                int num = 4 - str.Length % 4;
                for (int i = 0; i < num; i++)
                    str += "0";
            }
            for (int j = 0; j < str.Length; j += 4)
            {
                if (j >= srcLen) break;
                array[0] = Convert.ToByte(str[j].ToString() + str[j + 1].ToString(), 16);
                array[1] = 0;
                // The byte is decoded with a zero after it and then encoded again. If the first
                // byte comes back unchanged, it is a character by itself; otherwise it starts a
                // two-byte pair.
                byte[] bt = encode.GetBytes(encode.GetString(array));
                if (bt[0] == array[0])
                {
                    byte[] bts = new byte[] { array[0] };
                    sb.Append(encode.GetString(bts));
                    // Combined with the loop's += 4, this advances two hex digits, which is one
                    // byte.
                    j -= 2;
                }
                else
                {
                    array[1] = Convert.ToByte(str[j + 2].ToString() + str[j + 3].ToString(), 16);
                    sb.Append(encode.GetString(array));
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Produces the same bytes as ToNob with '#' before each one: "AB" gives "#41#42".
        /// </summary>
        public static string ToPdfFontNameNob(this string str)
        {
            Encoding encode = Encoding.GetEncoding("gb2312");
            StringBuilder sb = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            byte[] bytes = encode.GetBytes(str).ToArray();
            for (int i = 0; i < bytes.Count(); i++)
            {
                sb.Append("#");
                sb.Append(bytes[i].ToString("X2"));
            }
            return sb.ToString();
        }

        public static string ToUnicode(this string str)
        {
            byte[] bts = Encoding.Unicode.GetBytes(str);
            string r = "";
            for (int i = 0; i < bts.Length; i += 2) r += "\\u" + bts[i + 1].ToString("x").PadLeft(2, '0') + bts[i].ToString("x").PadLeft(2, '0');
            return r;
        }

        public static string ToGB2312(this string str)
        {
            string r = "";
            MatchCollection mc = Regex.Matches(str, @"\\u([\w]{2})([\w]{2})", RegexOptions.Compiled | RegexOptions.IgnoreCase);
            byte[] bts = new byte[2];
            foreach (Match m in mc)
            {
                bts[0] = (byte)int.Parse(m.Groups[2].Value, System.Globalization.NumberStyles.HexNumber);
                bts[1] = (byte)int.Parse(m.Groups[1].Value, System.Globalization.NumberStyles.HexNumber);
                r += Encoding.Unicode.GetString(bts);
            }
            return r;
        }
        #endregion

        /// <summary>
        ///  ToTransformType RotateFlipType转换为TransformType
        /// </summary>
        /// <param name="rt">RotateFlipType类型参数</param>
        /// <returns>TransformType类型</returns>
        public static CaltaLor.TransformType ToTransformType(this System.Drawing.RotateFlipType rt)
        {
            // Each of the eight RotateFlipType values except RotateNoneFlipNone has a case. Alias
            // names such as Rotate90FlipXY share a listed value and take that case.
            switch (rt)
            {
                case System.Drawing.RotateFlipType.Rotate90FlipNone:
                    return CaltaLor.TransformType.AcwiseTransform90;	// 正面逆時鐘旋轉90度
                case System.Drawing.RotateFlipType.Rotate180FlipNone:
                    return CaltaLor.TransformType.AcwiseTransform180;	// 正面逆時鐘旋轉180
                case System.Drawing.RotateFlipType.Rotate270FlipNone:
                    return CaltaLor.TransformType.AcwiseTransform270;	// 正面逆時鐘旋轉270度
                case System.Drawing.RotateFlipType.RotateNoneFlipX:
                    return CaltaLor.TransformType.Transform90;		// 鏡身逆時鐘旋轉90度
                case System.Drawing.RotateFlipType.Rotate90FlipX:
                    return CaltaLor.TransformType.Revolution270;		// 鏡身順時鐘旋轉270
                case System.Drawing.RotateFlipType.Rotate180FlipX:
                    return CaltaLor.TransformType.Transform180;		// 鏡身順時鐘旋轉180
                case System.Drawing.RotateFlipType.Rotate270FlipX:
                    return CaltaLor.TransformType.Revolution90;		// 鏡身順時鐘旋轉90
                default:
                    return CaltaLor.TransformType.Normal;	// 正常
            }
        }

        /// <summary>
        ///  ToRotateFlipType TransformType转换为System.Drawing.RotateFlipType
        /// </summary>
        /// <param name="tt">TransformType类型参数</param>
        /// <returns>System.Drawing.RotateFlipType类型</returns>
        public static System.Drawing.RotateFlipType ToRotateFlipType(this CaltaLor.TransformType tt)
        {
            // This is the inverse of ToTransformType for the seven listed pairs, so a round trip
            // returns the input, and RotateNoneFlipNone and Normal meet in the defaults. Edit both
            // switches together.
            switch (tt)
            {
                case CaltaLor.TransformType.AcwiseTransform90:	// 正面逆時鐘旋轉90度
                    return System.Drawing.RotateFlipType.Rotate90FlipNone;
                case CaltaLor.TransformType.AcwiseTransform180:	// 正面逆時鐘旋轉180
                    return System.Drawing.RotateFlipType.Rotate180FlipNone;
                case CaltaLor.TransformType.AcwiseTransform270:	// 正面逆時鐘旋轉270度
                    return System.Drawing.RotateFlipType.Rotate270FlipNone;
                case CaltaLor.TransformType.Transform90:		// 鏡身逆時鐘旋轉90度
                    return System.Drawing.RotateFlipType.RotateNoneFlipX;
                case CaltaLor.TransformType.Revolution270:		// 鏡身順時鐘旋轉270
                    return System.Drawing.RotateFlipType.Rotate90FlipX;
                case CaltaLor.TransformType.Transform180:		// 鏡身順時鐘旋轉180
                    return System.Drawing.RotateFlipType.Rotate180FlipX;
                case CaltaLor.TransformType.Revolution90:		// 鏡身順時鐘旋轉90
                    return System.Drawing.RotateFlipType.Rotate270FlipX;
                default:
                    return System.Drawing.RotateFlipType.RotateNoneFlipNone;	// 正常
            }
        }

        /// <summary>
        ///  ToRotateFlipType string类型转换为RotateFlipType
        /// </summary>
        /// <param name="str">string类型参数</param>
        /// <returns>RotateFlipType</returns>
        public static RotateFlipType ToRotateFlipType(this string str)
        {
            return ToRotateFlipType(StringEx.ToTransformType(str));
        }
        /// <summary>
        /// 转换
        /// </summary>
        /// <param name="rt">转换前的旋转\翻转\折值</param>
        /// <param name="tran">使用的转换值</param>
        /// <returns>转换后的旋转、翻转或折值</returns>
        public static RotateFlipType Transform(this RotateFlipType rt, RotateFlipType tran)
        {
            // The combining happens in TransformType through StringEx.Transform: both inputs are
            // converted there and the result is mapped back.
            return ToRotateFlipType(StringEx.Transform(ToTransformType(rt), ToTransformType(tran)));
        }

        public static string Add(this string str, params string[] s)
        {
            StringBuilder ss = new StringBuilder(str);
            for (int i = 0; i < s.Length; i++)
                ss.Append(s[i]);
            return ss.ToString();
        }

        /// <summary>
        /// Formats the point as "x, y", applying format to each coordinate: Point(3, 4) with "D2"
        /// gives "03, 04".
        /// </summary>
        public static string ToPointString(this Point p, string format)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(p.X.ToString(format));
            sb.Append(", ");
            sb.Append(p.Y.ToString(format));
            return sb.ToString();
        }

        public static string ToPointString(this PointF p, string format)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(p.X.ToString(format));
            sb.Append(", ");
            sb.Append(p.Y.ToString(format));
            return sb.ToString();
        }

        //判断os字符串中是不是含有s字符串  包含返回true 不包含返回false
        public static bool ContainsStr(this string os, string s)
        {
            // Runs a case-insensitive search with terms split on single spaces. A term containing
            // '-' becomes an exclusion (the text after its first '-') and stops being a positive
            // term. The result is true when some positive term occurs in os and no exclusion does:
            // os "Red Box" with s "box -blue" gives true, but with "box -red" gives false.
            // Exclusions alone, or blank input, give false.
            if (string.IsNullOrWhiteSpace(os) || string.IsNullOrWhiteSpace(s)) return false;

            string os_lower = os.ToLower();
            string[] s_split = s.ToLower().Split(' ');

            List<string> s_split_negative = new List<string>();
            for (int i = 0; i < s_split.Length; i++)
            {
                if (s_split[i].Contains('-'))
                {
                    s_split_negative.Add(s_split[i].Substring(s_split[i].IndexOf('-') + 1));
                    s_split[i] = "";
                }
            }

            foreach (string ss in s_split)
            {
                if (string.IsNullOrWhiteSpace(ss)) continue;

                if (os_lower.Contains(ss) && !ContainsStr(os_lower, s_split_negative))
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Case-sensitive substring test that returns true when any non-blank entry of s occurs in
        /// os. The caller above passes lowered text, which keeps its own check case-insensitive.
        /// </summary>
        public static bool ContainsStr(this string os, List<string> s)
        {
            if (string.IsNullOrWhiteSpace(os) || s == null) return false;

            foreach (string ss in s)
            {
                if (string.IsNullOrWhiteSpace(ss)) continue;

                if (os.Contains(ss))
                    return true;
            }

            return false;
        }
    }
}
