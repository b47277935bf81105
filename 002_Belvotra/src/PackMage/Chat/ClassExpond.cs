/*
 * Adds string extensions that XOR every gb2312 byte with a fixed key and wrap the text in UTF-8
 * Base64. UrlDesc chains Desc and the Base64 helpers in opposite orders, so one direction undoes
 * the other.
 */
using System.Text;
namespace Belvotra.PackMage.Chat
{
    public static class ClassExpond
    {
        public static string Desc(this string s)
        {
            // XOR with the same key twice restores each byte, so Desc both encodes and decodes:
            // 'A' (65) ^ 123 gives 58, and 58 ^ 123 gives 65 again.
            return SimpleEncrypt(s, 123);
        }

        private static string SimpleEncrypt(string input, byte key)
        {
            try
            {
                byte[] buffer = Encoding.GetEncoding("gb2312").GetBytes(input);
                for (int i = 0; i < buffer.Length; i++)
                    buffer[i] = (byte)(buffer[i] ^ key);
                return Encoding.GetEncoding("gb2312").GetString(buffer);
            }
            catch
            {
                // Any failure, such as GetEncoding being unable to supply gb2312, returns the
                // input unchanged.
                return input;
            }
        }

        /// <summary>
        /// 加密/解密
        /// </summary>
        /// <param name="s"></param>
        /// <param name="isEncrypt"></param>
        /// <returns></returns>
        public static string UrlDesc(this string s,bool isEncrypt)
        {
            // Null, empty or blank input comes back untouched, so FromBsae64 never sees it.
            if(string.IsNullOrWhiteSpace(s))
                return s;           

            if (isEncrypt)
                return s.Desc().ToBsae64();
            else
                return s.FromBsae64().Desc();
        }

        /// <summary>
        /// Base64加密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static string ToBsae64(this string strInput)
        {
            var bytes = Encoding.UTF8.GetBytes(strInput);
            return System.Convert.ToBase64String(bytes);
        }

        /// <summary>
        /// Base64解密
        /// </summary>
        /// <param name="strInput"></param>
        /// <returns></returns>
        public static string FromBsae64(this string strInput)
        {
            var bytes = System.Convert.FromBase64String(strInput);
            return Encoding.UTF8.GetString(bytes);
        }

    }
}
