/*
 * Maps cut-line attributes and drawing kinds to file codes, screen colours and display names. All
 * ten pinhole variants share the file code "P" and one colour, so their pitch pair has to be
 * written separately through ToPinholeFileS. Any attribute these switches do not name falls
 * through to the solid code "S" and ColorSolid.
 */
using System.Drawing;

namespace Belvotra.PackMage.BaseForDraw
{
    /// <summary>
    /// 关于切割属性，经常转换为其它东西，这里专门写类暴露出方法给外面使用
    /// </summary>
    public static class LineAttributeToString
    {
        /// <summary>
        /// These colours are public static fields that ToColor reads on every call, so assigning
        /// one changes the colour of every line drawn after that, across the whole process.
        /// </summary>
        public static Color ColorDash = Color.Red;
        public static Color ColorSolid = Color.Blue;
        public static Color ColorPinhole = Color.Green;
        public static Color ColorA = Color.Gray;
        public static Color ColorB = Color.Orange;
        public static Color ColorC = Color.OrangeRed;

        /// <summary>
        /// 转为文件存储字符
        /// </summary>
        /// <param name="la"></param>
        /// <returns></returns>
        public static string ToFileString(this LineAttribute la)
        {
            // The pitch of a pinhole is lost in this code: every pinhole value gives the same "P",
            // and only ToPinholeFileS keeps the two numbers.
            switch (la)
            {
                case LineAttribute.Dash:
                    return "D";
                case LineAttribute.Pinhole_1_1:
                case LineAttribute.Pinhole_2_2:
                case LineAttribute.Pinhole_3_3:
                case LineAttribute.Pinhole_4_2:
                case LineAttribute.Pinhole_6_6:
                case LineAttribute.Pinhole_10_10:
                case LineAttribute.Pinhole_12_6:
                case LineAttribute.Pinhole_12_12:
                case LineAttribute.Pinhole_18_6:
                case LineAttribute.Pinhole:
                    return "P";
                case LineAttribute.A:
                    return "A";
                case LineAttribute.AA:
                    return "AA";
                case LineAttribute.B:
                    return "B";
                case LineAttribute.C:
                    return "C";
                // Every attribute not named above is saved with the solid code "S".
                default:
                    return "S";
            }
        }
        /// <summary>
        /// 转为颜色
        /// </summary>
        /// <param name="la"></param>
        /// <returns></returns>
        public static Color ToColor(this LineAttribute la)
        {
            switch (la)
            {
                case LineAttribute.Dash:
                    return ColorDash;
                case LineAttribute.Pinhole_1_1:
                case LineAttribute.Pinhole_2_2:
                case LineAttribute.Pinhole_3_3:
                case LineAttribute.Pinhole_4_2:
                case LineAttribute.Pinhole_6_6:
                case LineAttribute.Pinhole_10_10:
                case LineAttribute.Pinhole_12_6:
                case LineAttribute.Pinhole_12_12:
                case LineAttribute.Pinhole_18_6:
                case LineAttribute.Pinhole:
                    return ColorPinhole;
                case LineAttribute.A:
                // A and AA are drawn in the same colour but keep distinct file codes, "A" and
                // "AA".
                case LineAttribute.AA:
                    return ColorA;
                case LineAttribute.B:
                    return ColorB;
                case LineAttribute.C:
                    return ColorC;
                default:
                    return ColorSolid;
            }
        }
        /// <summary>
        /// 转为小孔存储字符
        /// </summary>
        public static string ToPinholeFileS(this LineAttribute la)
        {
            // Gives the two pitch numbers of a pinhole variant as "first,second", so Pinhole_12_6
            // gives "12,6". The plain Pinhole and every non-pinhole attribute give an empty
            // string, which callers can test for.
            switch (la)
            {
                case LineAttribute.Pinhole_1_1:
                    return "1,1";
                case LineAttribute.Pinhole_2_2:
                    return "2,2";
                case LineAttribute.Pinhole_3_3:
                    return "3,3";
                case LineAttribute.Pinhole_4_2:
                    return "4,2";
                case LineAttribute.Pinhole_6_6:
                    return "6,6";
                case LineAttribute.Pinhole_10_10:
                    return "10,10";
                case LineAttribute.Pinhole_12_6:
                    return "12,6";
                case LineAttribute.Pinhole_12_12:
                    return "12,12";
                case LineAttribute.Pinhole_18_6:
                    return "18,6";
                default:
                    return "";
            }
        }
        /// <summary>
        /// 转为命令中文名
        /// </summary>
        public static string ToStringKind(this Kind kd)
        {
            // Gives a Chinese display name for each of the six listed drawing kinds; any other
            // kind gives an empty string.
            switch (kd)
            {
                case Kind.line:
                    return "直线";
                case Kind.arc:
                    return "圆弧";
                case Kind.polyline:
                    return "折线";
                case Kind.bezier:
                    return "贝塞尔曲线";
                case Kind.circle:
                    return "圆";
                case Kind.ellipse:
                    return "椭圆";
                default:
                    return "";
            }
        }
    }
}
