/*
 * Static helpers for the PDF reader: one tests whether a byte code is white space, one turns a hex
 * digit into its value, and two copy font bytes into unmanaged memory. Of those two, one builds a
 * System.Drawing font from that memory and the other returns the pointer.
 */
using System;


namespace Belvotra.PackMage.PdfReference.Code
{
    public class CommonClass
    {
        /// <summary>
        /// 是否是空字符
        /// </summary>
        /// <returns></returns>
        public static bool IsSpace(int c) {
            // The six codes are NUL, tab, line feed, form feed, carriage return and space, which
            // are the white-space characters PDF syntax defines.
            return (c == 0) || (c == 9) || (c == 10) || (c == 12) || (c == 13) || (c == 32);
        }


        /// <summary>
        /// 得到16进制
        /// </summary>
        /// <param name="v"></param>
        /// <returns></returns>
        public static  int GetHex(int v) {
            // The result is 0–15 for a hex digit in either case and -1 for anything else, so 'b'
            // gives 11 and 'g' gives -1.
            if (v >= '0' && v <= '9')
                return v - '0';
            if (v >= 'A' && v <= 'F')
                return v - 'A' + 10;
            if (v >= 'a' && v <= 'f')
                return v - 'a' + 10;
            return -1;
        }
        /// <summary>
        /// 转换字体流为字体
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static System.Drawing.Font GetResoruceFont(byte[] bytes) {
            System.Drawing.Text.PrivateFontCollection pc = new System.Drawing.Text.PrivateFontCollection();
            // AddMemoryFont takes a pointer and a length, so the managed bytes are first copied
            // into an HGlobal block of the same size.
            IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data, bytes.Length);
            pc.AddMemoryFont(data, bytes.Length);
            // The first family of the collection is used, at size 15 and in the regular style.
            return new System.Drawing.Font(pc.Families[0], 15, System.Drawing.FontStyle.Regular);

        }
        /// <summary>
        /// 转换字体流为非托管内存地址
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static IntPtr GetResoruceFontIntPtr(byte[] bytes)
        {
            System.Drawing.Text.PrivateFontCollection pc = new System.Drawing.Text.PrivateFontCollection();
            IntPtr data = System.Runtime.InteropServices.Marshal.AllocHGlobal(bytes.Length);
            System.Runtime.InteropServices.Marshal.Copy(bytes, 0, data, bytes.Length);
            // The caller gets the HGlobal block that holds a copy of the font bytes.
            return data;

        }
    }
}
