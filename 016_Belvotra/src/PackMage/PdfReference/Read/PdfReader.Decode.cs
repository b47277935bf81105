/*
 * Decoding helpers for the PDF reader. They pull the token that follows a keyword in dictionary
 * text and decode a stream by its filter name, returning bytes or a one-char-per-byte string.
 * Other helpers compress with Flate, pack raw pixels into a Bitmap, convert CMYK to BGR, and
 * convert between hex strings and GB2312 text or integers. The shared _isSee field decides whether
 * zero bytes are dropped when stream bytes become a string.
 */
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Text;
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using Belvotra.PackMage.PdfReference;
using Belvotra.PackMage.PdfReference.Code;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;
using System.Security.Cryptography;

namespace Belvotra.PackMage.PdfReference.Read
{
    public partial class PdfReader
    {
        #region 查找关键字后面的值
        /// <summary>
        /// 查找关键字后面的值
        /// </summary>
        /// <param name="orgStr">原始字符串</param>
        /// <param name="tg">关键字</param>
        /// <returns></returns>
        string FindNextwordAfterKeyword(string orgStr, char[] tg) {
            bool iskeyWordsFinded = false;
            char c = ' ';
            int iFindKeyWordIndex = 0;
            StringBuilder sb=new StringBuilder();
            // The keyword must match as consecutive characters, and any mismatch resets the match
            // to its first character. Once matched, leading delimiters are skipped and characters
            // are collected up to the next delimiter. With "/Length 123/Filter" and keyword
            // "Length", the space is skipped, "123" is built and the '/' returns "123".
            for (int i = 0; i < orgStr.Length; i++)
            {
                if (!iskeyWordsFinded) {
                    if (orgStr[i] == tg[iFindKeyWordIndex]) {
                        iFindKeyWordIndex++;
                        if (iFindKeyWordIndex >= tg.Length)
                            iskeyWordsFinded = true;
                    }
                    else
                        iFindKeyWordIndex = 0;
                }
                else {
                    
                    c = orgStr[i];
                    switch (c)
                    {
                        case (char)13:
                        case (char)10:
                        case (char)32:
                        case (char)0:
                        case (char)'[':
                        case (char)']':
                        case (char)'<':
                        case (char)'>':
                        case (char)'(':
                        case (char)')':
                        case (char)'/':
                        case (char)'%':
                        case (char)'_':
                            {
                                // A delimiter met before any value character is skipped, and one
                                // met after them ends the value.
                                if (sb.Length > 0)
                                    return sb.ToString();
                            }
                            break;
                        default:
                            {
                                sb.Append(c);
                                break;
                            }
                    }
                }
            }
            // Empty is returned when the keyword never occurs, or when the value runs to the end
            // of the string without a closing delimiter.
            return "";
        }
        #endregion



        #region 解码数据流
        /// <summary>
        /// 解码数据流
        /// </summary>
        /// <param name="filter">过滤器</param>
        /// <param name="decodeParms">数据解码器</param>
        private object DecodeStream(byte[] str, string filter, string decodeParms,bool seeStream=true) {
            // A filter such as "/FlateDecode" splits into the single name "FlateDecode". A chain
            // of several filters gives more than one entry, so it falls through to the raw branch.
            string[] c=  filter.Split(new char[] { '/' },StringSplitOptions.RemoveEmptyEntries);
            // Inflation happens only for a lone FlateDecode filter with no decode parameters. A
            // null result from EnCodeClass.FlateDecode becomes an empty string. With seeStream
            // false the inflated bytes are returned, and otherwise each byte becomes one char, so
            // callers must test which type came back.
            if (string.IsNullOrWhiteSpace(decodeParms) && c.Length==1 && c[0] == "FlateDecode") {
                byte[] bytes = EnCodeClass.FlateDecode(str);
                if (bytes == null)
                    return "";
                else if (!seeStream)
                    return bytes;
                StringBuilder sb = new StringBuilder();
                foreach (byte b in bytes)
                {
                    if (_isSee && b == 0)
                    { continue; }
                    sb.Append((char)b);
                }
                return sb.ToString();
            }
            else if(string.IsNullOrWhiteSpace(decodeParms) && c.Length == 1 && c[0] == "DCTDecode") {
                // DCT data is returned as raw bytes even when seeStream is true.
                return str;
            } 
            else
            {
                // Any other filter or parameter set is left undecoded, and the data is returned as
                // a string or as bytes depending on seeStream.
                if (seeStream)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (byte b in str)
                    {
                        if (_isSee && b == 0)
                        { continue; }
                        sb.Append((char)b);
                    }
                    return sb.ToString();
                }
                else
                    return str;
            }
        }
        #endregion

        #region 对数据进行FLATE编码
        /// <summary>
        /// 对数据进行FLATE编码
        /// </summary>
        /// <param name="bytes">数据</param>
        /// <returns></returns>
        public static byte[] FlateCode(byte[] bytes) {
            MemoryStream _ms = new MemoryStream();
            // Level 9 is the strongest Deflater setting.
            DeflaterOutputStream _zs = new DeflaterOutputStream(_ms, new Deflater(9));
            _zs.Write(bytes, 0, bytes.Length);
            // Finish writes out the remaining compressed data; without it, ToArray would return
            // truncated output.
            _zs.Finish();
            return _ms.ToArray();
        }
        #endregion

        #region 字节转图片
        /// <summary>
        /// 字节转图片
        /// </summary>
        /// <param name="rawValues">数据</param>
        /// <param name="width">宽度</param>
        /// <param name="height">高度</param>
        /// <param name="format">格式</param>
        /// <returns></returns>
        public static Bitmap ToBitmap(byte[] rawValues, int width, int height, PixelFormat format)
        {
            Bitmap bmp = new Bitmap(width, height, format);
            BitmapData data = bmp.LockBits(
                new Rectangle(0, 0, width, height),
                ImageLockMode.WriteOnly,
                format);
            int stride = data.Stride;
            IntPtr iptr = data.Scan0;
            //实际图片大小
            int totalByte = stride * height;

            //剩余空间
            int lastByte = data.Stride - width * 3;
            int tempArrayIndex = 0;
            int byteArrayIndex = 0;
            byte[] payload = new byte[totalByte];
            for (int i = 0; i < height; i++)
            {
                for (int j = 0; j < stride-lastByte; j++)
                {
                    //提前终止
                    if (tempArrayIndex >= payload.Length || byteArrayIndex >= rawValues.Length)
                    {
                        // Setting i to height also ends the outer loop once the input or the
                        // buffer runs out, which leaves the rest of the payload as zeros.
                        i = height;
                        break;
                    }
                    payload[tempArrayIndex++] = rawValues[byteArrayIndex++];
                }
                // Padding bytes repeat the last raw byte copied. The byteArrayIndex > 0 check
                // prevents reading index -1 before anything has been copied.
                for (int j = 0; j < lastByte && tempArrayIndex < payload.Length && byteArrayIndex > 0; j++)
                    payload[tempArrayIndex++] = rawValues[byteArrayIndex - 1];
            }


            // The whole stride-aligned payload is written in one copy before UnlockBits commits it
            // to the bitmap.
            Marshal.Copy(payload, 0, iptr, totalByte);
            bmp.UnlockBits(data);

            return bmp;

        }
        #endregion

        #region CMYK to RGB
        /// <summary>
        /// CMYK to RGB
        /// </summary>
        /// <param name="cmykBit">CMYK像素</param>
        /// <returns></returns>
        public byte[] Cmyk2Rgb(byte[] cmykBit)
        {
            // Input that is not whole four-byte pixels yields one black three-byte pixel.
            if (cmykBit.Length % 4 != 0)
                return new byte[3];
            // Every 4 CMYK bytes become 3 output bytes, so 8 bytes in give 6 bytes out.
            int length = cmykBit.Length / 4 * 3;
            byte[] result = new byte[length];
            float c, m, y;
            for (int i = 0, j = 0; i < length; i += 3, j += 4)
            {


                // Components are read as bytes (0–255) and clamped at 1. For example, C=255
                // and K=0 give (255·1+0)/255 = 1, so R = (1−1)·255 = 0.
                c = Math.Min(1.0f, (cmykBit[j] * (1 - cmykBit[j + 3] / 255.0f) + cmykBit[j + 3]) / 255.0f);
                m = Math.Min(1.0f, (cmykBit[j + 1] * (1 - cmykBit[j + 3] / 255.0f) + cmykBit[j + 3]) / 255.0f);
                y = Math.Min(1.0f, (cmykBit[j + 2] * (1 - cmykBit[j + 3] / 255.0f) + cmykBit[j + 3]) / 255.0f);
                // Red is stored last and blue first, giving the blue-green-red byte order that
                // 24bpp GDI+ bitmaps use in memory.
                result[i + 2] = (byte)((1 - c) * 255);
                result[i + 1] = (byte)((1 - m) * 255);
                result[i] = (byte)((1 - y) * 255);
            }
            return result;
        }
        #endregion
        #region 对ASCII85Decode 进行解码

        /// <summary>
        /// 对ASCII85Decode 进行解码
        /// </summary>
        /// <param name="str">字符串</param>
        private void DecodeAscBase85(string str)
        {
            char[] str2Array = str.ToCharArray();
            byte[] strBytes = new byte[str2Array.Length];
            // Convert.ToByte throws OverflowException for a char above 255, so the input must be
            // single-byte text.
            for (int i = 0; i < str2Array.Length; i++)
                strBytes[i] = Convert.ToByte(str2Array[i]);

            byte[] strDecodes = Decode85.Decode(strBytes);


        }
        #endregion

        #region 将16进制字符串转为汉字


        public static string ToCharacter(string str)
        {

            Encoding EN = Encoding.GetEncoding("gb2312");
            StringBuilder result = new StringBuilder();
            if (string.IsNullOrEmpty(str))
                return "";
            byte[] t = new byte[2];
            int len = str.Length;
            // The string is padded with '0' to a multiple of four hex digits, so "41" becomes
            // "4100", while len keeps the unpadded length for the loop bound.
            if (str.Length % 4 > 0)
            {
                int j = 4 - str.Length % 4;
                for (int i = 0; i < j; i++)
                    str += "0";
            }

            // i points at the fourth digit of the current four-digit group.
            for (int i = 3; i - 3 < len;)
            {
                t[0] = Convert.ToByte(str[i - 3] + "" + str[i - 2], 16);
                t[1] = 0;
                // The first byte is paired with a zero and round-tripped through GB2312. If the
                // byte comes back unchanged, it stands alone as a one-byte character. Otherwise it
                // is the lead byte of a two-byte character taken from the next two digits.
                byte[] s1 = EN.GetBytes(EN.GetString(t));
                // The i >= str.Length test forces a single byte when fewer than four digits
                // remain, so str[i] is never read past the end.
                if (s1[0] == t[0] || i >= str.Length)
                {
                    byte[] s = new byte[] { t[0] };
                    result.Append(EN.GetString(s));
                    // Subtracting 2 and then adding 4 moves on by two digits after a one-byte
                    // character. For "4100", 'A' is appended, i goes from 3 to 5, and the loop
                    // stops because 5 - 3 is not below 2.
                    i -= 2;
                }
                else
                {
                    t[1] = Convert.ToByte(str[i - 1] + "" + str[i], 16);
                    result.Append(EN.GetString(t));
                }
                i += 4;
            }

            return result.ToString();
        }
        #endregion
        #region 将unicode数字转为16进制
        public static string ToHex(int[] dt)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < dt.Length; i++)
            {
                string ax = Convert.ToString(dt[i], 16);
                // Odd-length hex gets a leading zero so every value fills whole bytes. For
                // example, 10 gives "0a" and 0x123 gives "0123", both lowercase.
                if (ax.Length % 2 > 0)
                    sb.Append("0");
                sb.Append(ax);
            }
            return sb.ToString();
        }
        #endregion






	}
}
