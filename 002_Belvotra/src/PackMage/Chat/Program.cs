using Belvotra.PackMage.Chat.Properties;
using Belvotra.PackMage.MultiLanguage;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace Belvotra.PackMage.Chat
{
    static class Program
    {
        const int WS_SHOWNORMAL = 1;
        [DllImport("User32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        public static extern bool FlashWindow(IntPtr hWnd, bool bInvert);//使窗口闪烁
        public static List<object> AllPublicField = null;

        public static ApplicationContext App = new ApplicationContext();
        /// <summary>
        /// All language fields are gathered before any form is created.
        /// </summary>
        public static void InitPublicField()
        {
            AllPublicField = LanguagePack<Server>.AllFields.ToList();
            AllPublicField.AddRange(LanguagePack<MultiLanguage.PackMage>.AllFields);
            AllPublicField.AddRange(LanguagePack<MultiLanguage.Chat>.AllFields);
        }
        /// <summary>
        /// Login is shared with the client program: it gets Chat's fields and main window here.
        /// </summary>
        static void SetLoginHooks()
        {
            Login.AllPublicField = AllPublicField;
            Login.OpenMainForm = () => CacheChatData.LoadChatBatchInfo(() => OpenForm(new MainForm()), null);
            // System messages and language copies go to the server chosen at login.
            Setting.GetCurrentServerList = () => new List<string> { Connect2WCF.WcfClient.UriString };
        }

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            InitPublicField();
            SetLoginHooks();
            // Invariant culture keeps number and date formatting the same on every machine.
            Application.CurrentCulture = System.Globalization.CultureInfo.InvariantCulture;
            MultiLanguage.Setting.IsAdmin = false;
            // Where User32 is missing (Mono) the window is activated through WinForms, and flashing is left out.
            Setting.SetForegroundWindow = pt =>
            {
                try { SetForegroundWindow(pt); }
                catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { (Control.FromHandle(pt) as Form)?.Activate(); }
            };
            Setting.FlashWindow = form =>
            {
                try { FlashWindow(form.Handle, true); }
                catch (Exception ex) when (ex is EntryPointNotFoundException || ex is DllNotFoundException) { }
            };
            // The version that 版本发布 checks and publishes: this program's own.
            Setting.GetClientVersion = () => Application.ProductVersion;
            // The read time of system notices is kept per user in Info.xml.
            Setting.WriteSystemMsgDate = XmlFile.SaveSystemMsgDate;
            Setting.LastReadSystemMsgDate = XmlFile.LoadSystemMsgDate;
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            App.MainForm = new Login();
            Application.Run(App);
        }

        public static void OpenForm(Form newForm)
        {
            // A form whose name matches the current main form is not opened again.
            if (newForm.Name == App.MainForm.Name) return;
            Form oldForm = App.MainForm;
            // MainForm is swapped before the old form closes, so the ApplicationContext does not
            // end the message loop.
            App.MainForm = newForm;
            oldForm.Hide();
            App.MainForm.Show();
            oldForm.Close();
        }

        public static void ReLogin()
        {
            // Admin state is reset so the next login starts as a non-admin.
            MultiLanguage.Setting.IsAdmin = false;
            OpenForm(new Login());
        }

    }
}
