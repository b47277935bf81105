/*
 * Guesses a file's text encoding from a byte-order mark at its start. When no mark is recognised
 * or the stream is shorter than two bytes, it returns a supplied default, which is GB2312 in the
 * short overloads. The filename overloads open the file, delegate to the stream overload and close
 * it. The stream overload reads from offset 0 and restores the caller's position afterwards.
 */
using System;
using System.Text;
using System.IO;

namespace Belvotra.PackMage.Common
{
    public class EncodingCtrl
    {
        public EncodingCtrl()
        {

        }

        /// <summary>
        /// 通过给定的文件流，判断文件的编码类型
        /// </summary>
        /// <param name="filename"></param>
        /// <returns></returns>
        public static System.Text.Encoding getencoding(string filename)
        {
            return getencoding(filename, System.Text.Encoding.GetEncoding("gb2312"));
        }

        public static System.Text.Encoding getencoding(FileStream stream)
        {
            return getencoding(stream, System.Text.Encoding.GetEncoding("gb2312"));
        }

        /// <summary>
        /// 通过给定的编码，和默认的编码，判断文件流的编码
        /// </summary>
        /// <param name="filename"></param>
        /// <param name="defaultencoding"></param>
        /// <returns></returns>
        public static System.Text.Encoding getencoding(string filename, System.Text.Encoding defaultencoding)
        {
            // FileMode.Open throws when the file does not exist.
            FileStream fs = new FileStream(filename, FileMode.Open);
            System.Text.Encoding targetencoding = getencoding(fs, defaultencoding);
            fs.Close();
            return targetencoding;
        }

        public static System.Text.Encoding getencoding(FileStream stream, System.Text.Encoding defaultencoding)
        {
            System.Text.Encoding targetencoding = defaultencoding;

            if (stream != null && stream.Length >= 2)
            {
                //保存文件流的前4个字节
                byte byte1 = 0;
                byte byte2 = 0;
                byte byte3 = 0;
                byte byte4 = 0;

                //保存当前Seek位置
                long origPos = stream.Seek(0, SeekOrigin.Current);
                // Detection reads from the start regardless of where the caller left the stream;
                // origPos holds that place for the restore below.
                stream.Seek(0, SeekOrigin.Begin);

                // The length check above guarantees two bytes, so ReadByte cannot return -1 here.
                // Bytes 3 and 4 stay 0 for shorter streams.
                int nByte = stream.ReadByte();
                byte1 = Convert.ToByte(nByte);
                byte2 = Convert.ToByte(stream.ReadByte());
                if (stream.Length >= 3)
                {
                    byte3 = Convert.ToByte(stream.ReadByte());
                }
                if (stream.Length >= 4)
                {
                    byte4 = Convert.ToByte(stream.ReadByte());
                }

                //根据文件流的前4个字节判断Encoding
                //Unicode {0xFF, 0xFE};
                //BE-Unicode {0xFE, 0xFF};
                //UTF8 = {0xEF, 0xBB, 0xBF};
                if (byte1 == 0xFE && byte2 == 0xFF)//Unicode BigEndian  
                {
                    targetencoding = System.Text.Encoding.BigEndianUnicode;
                }
                // The checks run in sequence and a later match overrides an earlier one. FF FE
                // counts as UTF-16 little-endian unless a third FF follows: FF FE 41 00 gives
                // Unicode, while FF FE FF keeps the default.
                if (byte1 == 0xFF && byte2 == 0xFE && byte3 != 0xFF)//Unicode  
                {
                    targetencoding = System.Text.Encoding.Unicode;
                }
                // EF BB BF selects UTF8; any other start keeps the result of the checks above or
                // the default.
                if (byte1 == 0xEF && byte2 == 0xBB && byte3 == 0xBF)//UTF8  
                {
                    targetencoding = System.Text.Encoding.UTF8;
                }

                //恢复Seek位置       
                stream.Seek(origPos, SeekOrigin.Begin);
            }

            return targetencoding;

        }
    }
}
