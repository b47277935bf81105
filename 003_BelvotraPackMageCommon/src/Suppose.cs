using System;
using System.Drawing;
using System.IO;

namespace Belvotra.PackMage.Common
{
    public class Suppose
    {
        public static PointF[] CreateLineEdpArrow(PointF st, PointF ed)
        {
            return CreateLineEdpArrow(st, ed, 1f);
        }

        /// <summary>
        /// 取得帶箭頭的線條
        /// </summary>
        /// <param name="st">起始點</param>
        /// <param name="ed">目標點</param>
        /// <param name="fontZoom">字體倍數</param>
        /// <returns></returns>
        public static PointF[] CreateLineEdpArrow(PointF st, PointF ed, float fontZoom)
        {
            // Returns only the two wing endpoints of an arrowhead at ed. Each wing is 5 * fontZoom
            // long and sits 15 degrees to either side of the direction pointing back toward st.
            PointF[] retValue = new PointF[2];
            float lineLen = 5 * fontZoom;  //線長
            float lineAngel = 15;  //線角度

            // Atan2 receives (dx, dy) in swapped order, which is why Sin gives X and Cos gives Y
            // below. Example: st (0,0) and ed (10,0) give 90, and wings at 285 and 255 degrees
            // land near (5.17, 1.29) and (5.17, -1.29).
            float angle = Angle.ConvertToAngle((float)Math.Atan2(ed.X - st.X, ed.Y - st.Y));

            retValue[0] = new PointF((float)Math.Sin(Angle.ConvertToRadian(angle + 180 + lineAngel)) * lineLen + ed.X,
                (float)Math.Cos(Angle.ConvertToRadian(angle + 180 + lineAngel)) * lineLen + ed.Y);
            retValue[1] = new PointF((float)Math.Sin(Angle.ConvertToRadian(angle + 180 - lineAngel)) * lineLen + ed.X,
                (float)Math.Cos(Angle.ConvertToRadian(angle + 180 - lineAngel)) * lineLen + ed.Y);

            return retValue;
        }

        /// <summary>
        /// 取得2點的角度
        /// </summary>
        /// <param name="cp">中心點</param>
        /// <param name="pt">角度點</param>
        /// <returns></returns>
        public static float PointAngle(PointF cp, PointF pt)
        {
            float xtmp = pt.X - cp.X;
            // Y is flipped because screen Y grows downward, which makes the angles
            // counter-clockwise on screen.
            float ytmp = cp.Y - pt.Y;

            float ag = (float)(Angle.ConvertToAngle((float)Math.Atan2(ytmp, xtmp)));

            // Example: pt directly below cp gives -90, which is shifted to 270; directly above
            // gives 90. The result always lies in 0..360.
            if (ag < 0)
                ag = 360 + ag;

            return ag;
        }

        /// <summary>
        /// 取得某角度後的座標
        /// </summary>
        /// <param name="cp">中心點</param>
        /// <param name="r">半徑</param>
        /// <param name="ag">角度</param>
        /// <returns></returns>
        public static PointF AnglePoint(PointF cp, float r, float ag)
        {
            // Rounding cos and sin to 12 decimals turns tiny residues such as cos 90° into exact
            // 0, so AnglePoint((0,0), 10, 90) is exactly (0, -10).
            float x = (float)(cp.X + r * Math.Round(Math.Cos(Angle.ConvertToRadian(ag)), 12));
            float y = (float)(cp.Y - r * Math.Round(Math.Sin(Angle.ConvertToRadian(ag)), 12));
            return new PointF(x, y);
        }

        /// <summary>
        /// 數致lock
        /// </summary>
        /// <param name="value">輸入值</param>
        /// <param name="min">最小</param>
        /// <param name="max">最大</param>
        /// <returns></returns>
        public static float CheckTxtBox(float value, float min, float max)
        {
            // The min check comes first, so if min exceeds max, values below min return min and
            // all other values above max return max.
            if (value < min)
                return min;
            else if (value > max)
                return max;
            else
                return value;
        }
        /// <summary>
        /// 最大公因數
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <returns></returns>
        public static int Gcd(int a1, int a2)
        {
            return FsLib.FsMath.gcd(a1, a2);
        }

        /// <summary>
        /// 最小公倍數
        /// </summary>
        /// <param name="a1"></param>
        /// <param name="a2"></param>
        /// <returns></returns>
        public static int Mult(int a1, int a2)
        {
            return FsLib.FsMath.mult(a1, a2);
        }

        /// <summary>
        /// 版權加密算法
        /// </summary>
        /// <param name="strText">待加密的字符串</param>
        /// <returns>返回加密後的字符串</returns>
        public static string MD5Encrypt(string strText)
        {
            // The key starts at 5 and adds each character code, kept in 0..9: "ab" gives (5+97)%10
            // = 2, then (2+98)%10 = 0.
            int key = 5;
            //加上加密key的碼
            foreach (char c in strText)
            {
                key = (key + (int)c) % 10;
            }

            string cpKey = UrlDescClass.DescBsae64(strText, (byte)key, true);

            // Only the middle 16 characters are kept: a 24-character result starts at (24-16)/2 =
            // 4. Results of 16 characters or fewer are returned whole.
            if (cpKey.Length > 16)
            {
                int position = (cpKey.Length - 16) / 2;
                cpKey = cpKey.Substring(position, 16);
            }

            return cpKey;
        }

        /// <summary>
        /// 版權加密算法
        /// </summary>
        /// <param name="strText">待加密的字符串</param>
        /// <returns>返回加密後的字符串</returns>
        public static string MD5Encrypt(byte[] strText)
        {
            System.Text.StringBuilder t = new System.Text.StringBuilder();

            //加上加密key的碼
            int key = 5;
            foreach (byte c in strText)
            {
                // The text is the bytes as uppercase two-digit hex, but the key uses the raw byte
                // values. {0x0A, 0xFF} encodes "0AFF" with key (5+10)%10 = 5, then (5+255)%10 = 0.
                t.Append(c.ToString("X2"));
                key = (key + (int)c) % 10;
            }

            string cpKey = UrlDescClass.DescBsae64(t.ToString(), (byte)key, true);

            if (cpKey.Length > 16)
            {
                int position = (cpKey.Length - 16) / 2;
                cpKey = cpKey.Substring(position, 16);
            }

            return cpKey;
        }

        /// <summary>
        /// 版權加密算法
        /// </summary>
        /// <param name="path">文件路徑</param>
        /// <returns>返回加密後的字符串</returns>
        public static string MD5FileEncrypt(string path)
        {
            // The whole file is decoded as GB2312 text and passed to the string overload, not the
            // byte overload, so the result depends on that decoding.
            StreamReader sr = new StreamReader(path, System.Text.Encoding.GetEncoding("GB2312"));
            string tStr = sr.ReadToEnd();

            string retval = MD5Encrypt(tStr);
            sr.Close();
            return retval;
        }
    }
}
