using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Common;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    static partial class Program
    {
        /// <summary>Hands the suite's sign-in form what it needs from this program.</summary>
        public static void InitLogin()
        {
            // The suite's sign-in form opens this program's main form once the user is signed in.
            Login.AllPublicField = AllPublicField;
            Login.OpenMainForm = () => StaticMethods.InvokeRun(() => OpenForm(new MainForm()), App.MainForm);
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            if (args.Length > 0) DoubleClickOpenFilePath = args[0];
            InitPublicField();
            InitHooks();
            InitLogin();
            // Invariant culture keeps number and date formatting the same on every machine.
            Application.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            MultiLanguage.Setting.IsAdmin = false;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            App.MainForm = new Login();
            Application.Run(App);
        }

    }
}
