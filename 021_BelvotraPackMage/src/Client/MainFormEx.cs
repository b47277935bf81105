/*
 * Compares dotted version strings numerically, segment by segment, returning 1, -1 or 0.
 */
namespace Belvotra.PackMage.Client
{
    using System;
    using System.CodeDom.Compiler;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    
    
    public static class MainFormEx
    {
        // 增加版本号比较函数
        public static int CompareVersion(this string s, string compareTo)
        {
            try
            {
                string[] version1 = s.Split('.');
                string[] version2 = compareTo.Split('.');
                int maxLen = Math.Max(version1.Length, version2.Length);
                for (int k = 0; k < maxLen; ++k)
                {
                    // A shorter version counts its missing segments as 0, so "1.2" equals "1.2.0".
                    int v1 = 0, v2 = 0;
                    if (version1.Length > k) v1 = int.Parse(version1[k]);
                    if (version2.Length > k) v2 = int.Parse(version2[k]);
                    // The first differing segment decides, so "1.10" beats "1.9" because 10 > 9.
                    if (v1 > v2) return 1;
                    if (v1 < v2) return -1;
                }
                return 0;
            }
            catch
            {
                // Any failure, such as a non-numeric or empty segment, an overflowing number or a
                // null string, becomes this ArgumentException.
                throw new ArgumentException("版本号的格式不正确！");
            }
        }
    }
}
