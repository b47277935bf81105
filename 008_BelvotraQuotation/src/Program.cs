/*
 * Starts the program: enables visual styles, runs the message loop on an ApplicationContext whose
 * main form is MainForm, and disposes that context once the loop ends.
 */
using System;
using System.Windows.Forms;
using Belvotra.Quotation.Modle;

namespace Belvotra.Quotation
{
    static class Program
    {
        public static ApplicationContext App;
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            App = new ApplicationContext();
            App.MainForm = new Modle.MainForm();
            Application.Run(App);
            App.Dispose();
        }
    }
}
