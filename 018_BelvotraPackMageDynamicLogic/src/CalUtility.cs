/*
 * Ranks operators and named math functions by precedence, compares tokens by rank, and swaps pi
 * for a decimal value.
 */
using System;
using System.Text.RegularExpressions;

namespace Belvotra.PackMage.DynamicLogic
{
    public class CalUtility
    {

        /// <summary>
        /// True when the first token ranks at least as high; equal ranks such as "+" and "-" return
        /// true.
        /// </summary>
        public static bool Compare(string sCode1, string sCode2)
        {
            return GetPriority(sCode1) >= GetPriority(sCode2);
        }

        public static int GetPriority(string sCode)
        {
            switch (sCode)
            {
                // The empty string ranks -1, below everything, while any unlisted token falls to
                // 0.
                case "":
                    return -1;
                case "+":
                case "-":
                    return 1;
                case "*":
                case "/":
                case "%":
                    return 2;
                case "^":
                    return 3;
                case "sin":
                case "asin":
                case "cos":
                case "acos":
                case "tan":
                case "atan":
                case "sqrt":
                case "abs":
                case "ceiling":
                case "floor":
                case "log":
                case "sign":
                case "trunc":
                case "truncate":
                    return 4;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Lowercases first, so "SIN" ranks 4, whereas GetPriority itself is case-sensitive.
        /// </summary>
        public static bool IsPrameKey(string key)
        {
            return CalUtility.GetPriority(key.ToLower()) == 4;
        }

        public static void FormatMath(ref string input)
        {
            // Word boundaries leave names like "spin" untouched, and matching ignores case.
            input = Regex.Replace(input, @"\bpi\b", "3.14159265358979", RegexOptions.IgnoreCase);
        }
    }
}
