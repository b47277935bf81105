/*
 * Regex patterns matching identifier names and numeric literals, including leading negatives.
 */
namespace Belvotra.PackMage.DynamicLogic
{
    public class CalRegexp
    {
        public const string pn = @"(?<![\d])[a-zA-Z]+[a-zA-Z\d]*";
        public const string num = @"^\-[\d\.]+(e-?[\d\.]+)?|(?<=\()\-[\d\.]+(e-?[\d\.]+)?|[\d\.]+(e-?[\d\.]+)?";
    }
}
