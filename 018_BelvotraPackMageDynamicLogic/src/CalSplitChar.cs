/*
 * Holds punctuation and operator characters as one string constant.
 */
namespace Belvotra.PackMage.DynamicLogic
{
    public class CalSplitChar
    {
        public const string SpecialChar = @"\~!@#$%^&*()-+=|[]{};':"",.<>/?";
    }
}
