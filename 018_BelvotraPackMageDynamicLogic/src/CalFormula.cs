using System;

namespace Belvotra.PackMage.DynamicLogic
{
    /// <summary>
    /// Names a formula may use that are no parameters: the constants CalUtility.FormatMath writes
    /// out as numbers.
    /// </summary>
    public class CalFormula
    {
        public static bool IsPrameKey(string key)
        {
            return string.Equals(key, "pi", StringComparison.OrdinalIgnoreCase);
        }
    }
}
