/*
 * Extension that joins a char array's characters, in order, into a single string.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
namespace Belvotra.PackMage.Common
{
    #region StaticClass

    /// <summary>
    /// 常用扩展类
    /// </summary>
    internal static class ExStatic
    {
        public static string ToCharString(this char[] c)
        {
            StringBuilder sb = new StringBuilder();
            // An empty array yields an empty string; a null array throws once foreach reads it.
            foreach (var ch in c)
                sb.Append(ch);
            return sb.ToString();
        }
    }
    #endregion
}
