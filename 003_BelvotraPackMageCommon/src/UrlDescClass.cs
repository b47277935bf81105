/*
 * String extension methods that obscure text by XOR-ing its GB2312 bytes with a one-byte key and
 * wrapping the result in Base64 and, for ExUrlDesc, hexadecimal text. XOR with the same key undoes
 * itself, so SimpleEncrypt serves both directions. Encrypting applies XOR, then Base64, then hex
 * where used, and decrypting undoes these steps in reverse order. Null or whitespace input is
 * returned as-is by the three two-way methods and becomes "" in the helpers.
 */
using System;
using System.Linq;
using System.Text;

namespace Belvotra.PackMage.Common
{
    public static class UrlDescClass
    {
        public static string Desc(this string s)
        {
            // The fixed key 123 matches the key UrlDesc passes when encrypting, so UrlDesc can
            // decrypt through Desc.
            return SimpleEncrypt(s, 123);
        }
        /// <summary>
        /// 加密与解密
        /// </summary>
        private static string SimpleEncrypt(string input, byte key)
        {
            if (string.IsNullOrWhiteSpace(input)) return "";
            try
            {
                byte[] res = Encoding.GetEncoding("gb2312").GetBytes(input);
                // With key 123, the byte 65 ('A') becomes 65 ^ 123 = 58 (':'), and applying the
                // same key again restores 65.
                for (int i = 0; i < res.Length; i++)
                    res[i] = (byte)(res[i] ^ key);

                return Encoding.GetEncoding("gb2312").GetString(res);
            }
            catch
            {
                // On an encoding failure the input comes back unchanged instead of throwing.
                return input;
            }
        }
        /// <summary>
        /// 字符串的加密和解密: Base64 编码 与 异或编码
        /// </summary>
        /// <param name="s"></param>
        /// <param name="key"></param>
        /// <param name="isEncrypt">true为加密，false为解密</param>
        /// <returns></returns>
        public static string DescBsae64(this string s, byte key, bool isEncrypt)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            if (isEncrypt)
                return SimpleEncrypt(s, key).ToBsae64();
            return SimpleEncrypt(s.FromBsae64(), key);
        }
        /// <summary>
        /// 字符串的加密和解密: Base64 编码 与 异或编码
        /// </summary>
        /// <param name="s"></param>
        /// <param name="isEncrypt">true为加密，false为解密</param>
        /// <returns></returns>
        public static string UrlDesc(this string s, bool isEncrypt)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            if (isEncrypt)
                return s.DescBsae64(123, isEncrypt);
            // DescBsae64(123, true) does XOR and then Base64, so this path undoes Base64 first and
            // then XORs with the same 123 through Desc.
            return s.FromBsae64().Desc();
        }
        /// <summary>
        /// 字符串的加密和解密:Hexadecimal 编码
        /// </summary>
        /// <param name="s"></param>
        /// <param name="key"></param>
        /// <param name="isEncrypt">true为加密，false为解密</param>
        /// <returns></returns>
        public static string ExUrlDesc(this string s, byte key, bool isEncrypt)
        {
            if (string.IsNullOrWhiteSpace(s)) return s;
            if (isEncrypt)
                return SimpleEncrypt(s, key).ToBsae64().ToHexadecimal();
            return SimpleEncrypt(s.FromHexadecimal().FromBsae64(), key);
        }

        /// <summary>
        /// Base64 编码
        /// </summary>
        public static string ToBsae64(this string strInput)
        {
            if (string.IsNullOrWhiteSpace(strInput)) return "";
            byte[] bytesInput = Encoding.UTF8.GetBytes(strInput);
            return Convert.ToBase64String(bytesInput);
        }
        /// <summary>
        /// Base64 解码
        /// </summary>
        public static string FromBsae64(this string strInput)
        {
            if (string.IsNullOrWhiteSpace(strInput)) return "";
            byte[] bytesInput = Convert.FromBase64String(strInput);
            return Encoding.UTF8.GetString(bytesInput);
        }
        /// <summary>
        /// 对字符串进行编码,把每一个UTF-8字符转为两个字母
        /// 编码
        /// </summary>
        public static string ToHexadecimal(this string strInput)
        {
            if (string.IsNullOrWhiteSpace(strInput)) return "";
            byte[] bytesInput = Encoding.UTF8.GetBytes(strInput);
            StringBuilder strbld = new StringBuilder();

            if (bytesInput != null)
            {
                for (int i = 0; i < bytesInput.Length; i++)
                {
                    // Writes two upper-case hex digits per UTF-8 byte, so "A" becomes "41" and a
                    // character taking three UTF-8 bytes becomes six digits.
                    strbld.Append(bytesInput[i].ToString("X2"));
                }
            }
            return strbld.ToString();
        }
        /// <summary>
        /// 对字符进行解码码(两个字母转为一个UTF-8字符)
        /// 解码
        /// </summary>
        public static string FromHexadecimal(this string strInput)
        {
            if (string.IsNullOrWhiteSpace(strInput)) return "";
            if (strInput.Length % 2 != 0) strInput += " ";
            byte[] bytesInput = new byte[strInput.Length / 2];
            // Pairs are parsed as base 16 from the start, e.g. "41" becomes byte 65, which decodes
            // to "A".
            for (int i = 0; i < bytesInput.Length; i++)
                bytesInput[i] = Convert.ToByte(strInput.Substring(i * 2, 2), 16);

            return Encoding.UTF8.GetString(bytesInput);
        }
    }
}
