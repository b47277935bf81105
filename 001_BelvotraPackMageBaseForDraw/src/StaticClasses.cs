/*
 * Extension helpers for comparing points, floats and doubles within a tolerance, joining strings,
 * and moving and formatting points.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Xml.Serialization;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// 扩展方法定义
    /// </summary>
    public static class StaticClasses
    {
        public static bool Equals2(this PointF pt, PointF pt2, float band)
        {
            // Each axis is checked on its own, so the match region is a square of half-width band
            // rather than a circle.
            return Math.Abs(pt.X - pt2.X) <= band && Math.Abs(pt.Y - pt2.Y) <= band;
        }

        public static bool Equals2(this float tb, float nb, float band)
        {
            // Any two infinities count as equal, even with opposite signs, and two NaNs count as
            // equal, which subtraction alone would not give. Otherwise 1.0 and 1.05 with band 0.1
            // are equal.
            if (float.IsInfinity(tb) && float.IsInfinity(nb))
                return true;
            if (float.IsNaN(tb) && float.IsNaN(nb))
                return true;

            return Math.Abs(tb - nb) <= band;
        }

        public static bool Equals2(this double tb, double nb, double band)
        {
            if (double.IsInfinity(tb) && double.IsInfinity(nb))
                return true;
            if (double.IsNaN(tb) && double.IsNaN(nb))
                return true;

            return Math.Abs(tb - nb) <= band;
        }

        /// <summary>
        /// 字符连接，使用1000通过管道未初始化的功能，当大于字符设计阈值时
        /// 该方法的处理运算效率始终高于字符串变量的+= 操作
        /// </summary>
        /// <param name="str"></param>
        /// <param name="s"></param>
        /// <returns></returns>
        public static string Add(this string str, params string[] s)
        {
            StringBuilder sb = new StringBuilder(str);
            for (int i = 0; i < s.Length; i++)
            {
                sb.Append(s[i]);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 避免每个轮廓的写操作过多，使用管道技术，然后格式化保存
        /// </summary>
        /// <param name="p"></param>
        /// <param name="format"></param>
        /// <returns></returns>
        public static string ToStringP(this PointF p, string format = "", float diffX = 0, float diffY = 0)
        {
            StringBuilder sb = new StringBuilder();
            // Writes "x, y" after adding the offsets, each number formatted in the current
            // culture; (1.5, 2) with "0.00" and diffX 1 gives "2.50, 2.00" under a period decimal
            // separator.
            sb.Append((p.X + diffX).ToString(format));
            sb.Append(", ");
            sb.Append((p.Y + diffY).ToString(format));
            return sb.ToString();
        }

        public static PointF Move(this PointF p, PointF change)
        {
            return new PointF(p.X + change.X, p.Y + change.Y);
        }

        public static string ToStringArray(this string[] arr)
        {
            StringBuilder sb = new StringBuilder();
            // Every item, the last included, is followed by ";", so {"a","b"} gives "a;b;" and an
            // empty array gives an empty string.
            foreach (string item in arr)
                sb.AppendFormat("{0};", item);
            return sb.ToString();
        }
    }
}
