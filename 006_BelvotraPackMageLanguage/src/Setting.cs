/*
 * Holds process-wide static settings; LanguageIndex is read by LangFormat, where 1 switches text
 * to Traditional Chinese.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Language
{
    [Flags]
    public enum LanguageType
    {
        Default = 0,
        Current = 1,
        /// <summary>
        /// All has the same value as Current.
        /// </summary>
        All = 1
    }
    public class Setting
    {
        public static Func<List<object>> GetLanguageKack = null;
        public static bool IsAdmin = true;
        public static string RootPath = "";
        public static string Key = "XXXX";
        public static int LanguageIndex = 0;
    }
}
