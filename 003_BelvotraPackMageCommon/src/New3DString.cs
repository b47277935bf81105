/*
 * Formats a point sequence as text: a winding directive line, then one "x y" line per point, then
 * a closing blank line, all with CRLF endings.
 */
using System;
using System.Drawing;
using System.Text;

namespace Belvotra.PackMage.Common
{
    public class New3DString
    {
        /// <summary>
        /// 依路徑座標產生3d線需要的裸路徑字串
        /// </summary>
        /// <param name="pls">座標點</param>
        /// <param name="isFill"> true:force ccw false:force cw</param>
        /// <returns></returns>
        public static string DataString(PointF[] pls, bool isFill)
        {
            // A null or empty input returns "", without even the directive line.
            if (null == pls || pls.Length < 1)
                return "";

            StringBuilder sb = new StringBuilder();

            if (isFill)
                sb.Append("force ccw\r\n");
            else
                sb.Append("force cw\r\n");

            for (int i = 0; i < pls.Length; i++)
                sb.Append(string.Format("{0} {1}\r\n", Math.Round(pls[i].X, 4), Math.Round(pls[i].Y, 4)));

            sb.Append("\r\n");
            return sb.ToString();


        }

        public static string DataString(System.Collections.Generic.List<PointF> pls, bool isFill)
        {
            // The List overload copies to an array, so a null list throws here instead of
            // returning "".
            return DataString(pls.ToArray(), isFill);
        }
    }
}
