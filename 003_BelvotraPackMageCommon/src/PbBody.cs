/*
 * Reads and writes a header hidden inside a string. The first two characters hold the header
 * length N in hex, and the N-character header sits at index N of the full string. HidePbBody
 * builds the header from VersionStr, XmlCommon.UserCode1 and the isOnly flag, joined with '_' and
 * passed through UrlDescClass.ToBsae64. GetPbBody reverses this, returns the remaining text, and
 * copies the parsed fields into the static Pb* fields, so each call overwrites the values left by
 * the previous one.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 打包传入参数字符串解析.pb转换为可以的提取字符串.
    /// </summary>
    public class PbBody
    {
        /// <summary>
        /// 获取真正pb
        /// </summary>
        /// <param name="pb"></param>
        /// <returns></returns>
        public static string GetPbBody(string pb)
        {
            string ver = "";
            string userId = "";
            bool isOnly = false;
 
            return GetPbBody(pb,out  ver,out userId, out isOnly);
        }
        public static string GetPbBody(string pb,out string userId,out bool isOnly)
        {
            string ver = "";
            return GetPbBody(pb, out ver, out userId, out isOnly);
        }
        public static string GetPbBody(string pb, out string ver, out string userId, out bool isOnly)
        {
            ver = "";
            userId = "";
            isOnly = false;
            // The static fields are reset before parsing, so a failed parse leaves them empty or
            // false rather than holding the previous call's values.
            PbVerIn = ver;
            PbUserId = userId;
            PbIsOnly = isOnly;
            try
            {
                // Any failure, such as a string that is too short, non-hex digits or fewer than
                // three '_' parts, is swallowed. The input is then returned unchanged.
                string headCountChar = pb.Substring(0, 2);
                int headCount = Convert.ToInt32(headCountChar, 16);
                string pbBodyHead = pb.Substring(headCount, headCount);

                string[] pbDesc = UrlDescClass.FromBsae64(pbBodyHead).Split('_');
                ver = pbDesc[0];
                userId = pbDesc[1];
                // The third part is compared case-insensitively, so "True" and "TRUE" also set
                // isOnly. Any other text gives false.
                isOnly = pbDesc[2].Equals("true", StringComparison.CurrentCultureIgnoreCase);

                PbVerIn = ver;
                PbUserId = userId;
                PbIsOnly = isOnly;

                // The header is removed first, while its index N is still measured with the two
                // hex digits in place; only then are the digits dropped. Example: "04paABCDyload"
                // loses "ABCD" at index 4 to give "04payload", then becomes "payload".
                return pb.Remove(headCount, headCount).Remove(0, 2);

            }
            catch
            {

            }
            return pb;
        }
        /// <summary>
        /// 制作pb头
        /// </summary>
        /// <param name="pb"></param>
        /// <returns></returns>
        public static string HidePbBody(string pb, bool isOnly)
        {
            // Only two hex digits are read back, so the round trip holds for header lengths up to
            // 255.
            string isOnlyStr = isOnly ? "_true" : "_false";

            string pbBodyHead = UrlDescClass.ToBsae64(VersionStr + "_" + XmlCommon.UserCode1 + isOnlyStr);
            int pbBodyHeadLength = pbBodyHead.Length;
            string headCountChar = Convert.ToString(pbBodyHead.Length, 16);

            // A single hex digit is padded with a leading zero so the length always takes two
            // characters.
            if (headCountChar.Length < 2)
                headCountChar = "0" + headCountChar;

            pb = pb.Insert(0, headCountChar);
            // The header goes in at index N of the string that already starts with the length
            // digits. pb must therefore be at least N-2 characters long, or Insert throws.
            // Example: a header "ABCD" of length 4 on "payload" gives "04payload", then
            // "04paABCDyload".
            pb = pb.Insert(pbBodyHeadLength, pbBodyHead);
            return pb;
        }

        /// <summary>
        /// 记录解析时的版本号
        /// </summary>
        public static string VersionStr = "1.0";
        /// <summary>
        /// 记录解析时的外部传入版本号
        /// </summary>
        public static string PbVerIn = "";
        /// <summary>
        /// 记录解析时的用户ID
        /// </summary>
        public static string PbUserId = "";
        /// <summary>
        /// 记录解析时的是否为独立PDF，为焦套转外部窗体特定
        /// </summary>
        public static bool PbIsOnly = false;
    }
}
