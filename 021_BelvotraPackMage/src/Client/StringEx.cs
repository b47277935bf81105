using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using CaltaLor;
using Belvotra.PackMage.Resolution;
using System.IO;
using System.Drawing.Imaging;
using System.Xml.Serialization;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    public static class StringEx
    {
        /// <summary>
        /// 把绝对值小于0.000001的数字置为0
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        public static double FormatZero(this double d)
        {
            // The comparison is strict: 0.0000005 and -0.0000009 become 0, while 0.000001 itself
            // is returned unchanged.
            if (Math.Abs(d) < 0.000001)
                return 0;

            return d;
        }

        /// <summary>
        /// ToInt
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static int ToInt(this string s)
        {
            if (StringEx.EmptySetZero && string.IsNullOrWhiteSpace(s))
                return 0;

            // Uses the installed UI culture's number format; text such as "1.5" or a value outside
            // the int range makes int.Parse throw instead of returning a value.
            return int.Parse(s, System.Globalization.CultureInfo.InstalledUICulture.NumberFormat);
        }

        /// <summary>
        /// This is mutable static state read by every parser in this class, including ToFsLineList.
        /// When it is set to false, blank or whitespace text reaches Parse and throws rather than
        /// giving 0.
        /// </summary>
        public static bool EmptySetZero = true;

        /// <summary>
        /// 使用当前本地设置的区域格式转
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static float ToFloat(this string s)
        {
            if (StringEx.EmptySetZero && string.IsNullOrWhiteSpace(s))
                return 0;

            // The result depends on the machine: under a culture whose decimal separator is a
            // comma, "1,5" parses as 1.5.
            return float.Parse(s, System.Globalization.CultureInfo.InstalledUICulture);
        }

        /// <summary>
        /// 把小数转换为固定格式的小数（小数点使用：.）
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static float ToFloatWithStandardCulture(this string s)
        {
            if (StringEx.EmptySetZero && string.IsNullOrWhiteSpace(s))
                return 0;

            // The invariant culture makes "3.25" give 3.25 on any machine, which suits stored or
            // exchanged data.
            return float.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 使用当前本地设置的区域格式转
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double ToDouble(this string s)
        {
            if (StringEx.EmptySetZero && string.IsNullOrWhiteSpace(s))
                return 0;


            return double.Parse(s, System.Globalization.CultureInfo.InstalledUICulture.NumberFormat);
        }

        /// <summary>
        /// 把小数转换为固定格式的小数（小数点使用：.）
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static double ToDoubleWithStandardCulture(this string s)
        {
            if (StringEx.EmptySetZero && string.IsNullOrWhiteSpace(s))
                return 0;

            return double.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 把指定的字符串转换为List
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="s"></param>
        /// <param name="toT">子项类型转换函数</param>
        /// <param name="split"></param>
        /// <returns></returns>
        public static List<T> ToList<T>(this string s, Func<string, T> toT, char split)
        {
            List<T> list = new List<T>();
            // Split keeps empty pieces, so "1,,2," gives "1", "", "2", "". The empty ones are
            // skipped, leaving two items. Whitespace-only pieces are not skipped and go to toT;
            // ToInt turns them into 0 while EmptySetZero is true.
            string[] arr = s.Split(split);
            foreach (var item in arr)
            {
                if (item != "")
                    list.Add(toT(item));
            }
            return list;
        }

        public static System.Drawing.Bitmap ToBitmap(this string boxInfo)
        {
            // Renders at the expression's own scale.
            return ToBitmap(boxInfo, 1.0f);
        }

        /// <summary>
        /// 把箱图表达式转成Bitmap位图
        /// </summary>
        /// <param name="boxInfo"></param>
        /// <param name="zoom"></param>
        /// <returns></returns>
        public static System.Drawing.Bitmap ToBitmap(this string boxInfo, float zoom)
        {
            DrawGraph drawGraph = new DrawGraph();

            // The zoom is applied by rewriting the numbers in the expression text; the drawer's
            // own Zoom is then set to 1.0 before the rewritten expression is built.
            boxInfo = ZoomExpress.NumZoom(boxInfo, zoom);
            drawGraph.Zoom = 1.0f;
            return drawGraph.BuildGraph(boxInfo);
        }

        public static System.Drawing.Imaging.Metafile ToMetafile(this string boxInfo)
        {
            return ToMetafile(boxInfo, 1.0f);
        }

        /// <summary>
        /// 将箱图转换为图元
        /// </summary>
        /// <param name="boxInfo"></param>
        /// <param name="zoom"></param>
        /// <returns></returns>
        public static System.Drawing.Imaging.Metafile ToMetafile(this string boxInfo, float zoom)
        {
            // The zoom is passed straight to PubMetaFile together with the unchanged expression,
            // unlike ToBitmap, which rewrites the text first.
            System.Drawing.Imaging.Metafile metafile = PubMetaFile.GetMetafile(boxInfo, zoom);
            return metafile;
        }

        public static string GetFileContant(this string filePath)
        {
            // FileShare.ReadWrite lets the file be opened even while another handle holds it open
            // for reading or writing.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] btr = new byte[fs.Length];
                // The whole file is read into a buffer of its length in one Read call, with the
                // length cast to int. The bytes are then decoded as gb2312 text.
                fs.Read(btr, 0, (int)fs.Length);
                fs.Close();

                return System.Text.Encoding.GetEncoding("gb2312").GetString(btr);
            }
        }

        public static byte[] GetFileBytes(this string filePath)
        {
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            {
                byte[] btr = new byte[fs.Length];
                fs.Read(btr, 0, (int)fs.Length);
                fs.Close();

                return btr;
            }
        }

        public static FileStream GetFileStream(this string filePath)
        {
            // The returned stream is left open, so the caller owns it and must dispose it.
            return new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        }


        /// <summary>
        /// 转换为易读的表达式
        /// </summary>
        public static string ToStringEx(this TransformType exp)
        {
            // R0 and any value not listed fall through to "0". Combined values are written as
            // comma-separated tokens, such as "X,90".
            switch (exp)
            {
                case TransformType.R180:
                    return "180";
                case TransformType.R270:
                    return "270";
                case TransformType.R90:
                    return "90";
                case TransformType.X:
                    return "X";
                case TransformType.XR90:
                    return "X,90";
                case TransformType.Y:
                    return "Y";
                case TransformType.YR90:
                    return "Y,90";
            }

            return "0";
        }

        /// <summary>
        /// 把字符串转换为变换类型
        /// </summary>
        /// <param name="exp"></param>
        /// <returns></returns>
        public static TransformType ToTransformType(this string exp)
        {
            // Starting from R0, each recognised token is combined in order. For example, "x,90" is
            // upper-cased and folds X and then R90. Unrecognised tokens such as "0" or "R0" are
            // ignored, so "0" returns R0.
            TransformType tAll = TransformType.R0;
            string[] strs = exp.ToUpper().Split(',');
            foreach (string item in strs)
            {
                switch (item)
                {
                    case "R180":
                    case "180":
                        tAll = tAll.Transform(TransformType.R180);
                        break;
                    case "R270":
                    case "270":
                        tAll = tAll.Transform(TransformType.R270);
                        break;
                    case "R90":
                    case "90":
                        tAll = tAll.Transform(TransformType.R90);
                        break;
                    case "X":
                        tAll = tAll.Transform(TransformType.X);
                        break;
                    case "Y":
                        tAll = tAll.Transform(TransformType.Y);
                        break;
                }
            }
            return tAll;
        }

        /// <summary>
        /// 组合变换
        /// </summary>
        /// <param name="exp"></param>
        /// <param name="trans"></param>
        /// <returns></returns>
        public static TransformType Transform(this TransformType exp, TransformType trans)
        {
            // The order is exp then trans, so the existing transform comes first and the new one
            // is applied after it.
            return EprTransform.GetTransformType(new List<TransformType>(){
            exp,trans
            });
        }

        public static string ToVml(this string dxf)
        {
            // Converts DXF text to VML through ImportDxf at a zoom of 1.0.
            ImportDxf vd = new ImportDxf();
            vd.Zoom = 1.0f;
            return vd.GetSortVml(dxf);
        }


        /// <summary>
        /// This is a plain static method, not an extension, and it turns VML text into a CAD script
        /// through OutputScript.
        /// </summary>
        public static string ToCadScript(string vml)
        {
            OutputScript op = new OutputScript();
            return op.GetScript(vml);
        }

        /// <summary>
        /// 根据箱图的线的表达式(ShowBoxInfo)解析出line列表，方便后续计算
        /// </summary>
        /// <param name="lineExp"></param>
        /// <returns></returns>
        public static List<line> ToFsLineList(this string lineExp)
        {
            // Line breaks are removed before splitting on ';', so one entry may span several
            // lines. A trailing ';' leaves an empty piece, which is skipped.
            string[] lexs = lineExp.Replace("\r", "").Replace("\n", "").Split(';');
            List<line> list = new List<line>();
            foreach (var lex in lexs)
            {
                if (lex != "")
                {
                    // Each entry is expected as "name:x1,y1,x2,y2". For example, "L1:0,0,10,5"
                    // gives line(0,0,10,5). An entry without a colon, or with fewer than four
                    // numbers, throws IndexOutOfRangeException, and numbers past the fourth are
                    // ignored.
                    string[] items = lex.Replace(";", "").Split(':')[1].Split(',');

                    line line = new line(items[0].ToDoubleWithStandardCulture(), items[1].ToDoubleWithStandardCulture(), items[2].ToDoubleWithStandardCulture(), items[3].ToDoubleWithStandardCulture());

                    list.Add(line);
                }
            }
            return list;
        }
    }

    /// <summary>
    /// A plain data holder for line expressions keyed by int, plus a list of int keys; it has no
    /// behaviour of its own in this file.
    /// </summary>
    public class DataLineExp
    {
        public Dictionary<int, string> LineList;
        public List<int> ToSort;
    }
}
