/*
 * Starts the design window on an STA thread, with visual styles on and an invariant culture.
 */
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The invariant culture makes number parsing and formatting, such as float.Parse of
            // "x@y" points, independent of the user's regional settings.
            Application.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            Application.Run(new PackMageDesign());
        }
    }
}
