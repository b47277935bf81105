using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Resolution;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The client program's start: sign-in through the suite's Login form, then the main form.
    /// </summary>
    public static partial class Program
    {
        /// <summary>The signed-in user; the same value as Connect2WCF.User.</summary>
        public static class Data
        {
            public static UserCode User
            {
                get { return Connect2WCF.Connect2WCF.User; }
                set { Connect2WCF.Connect2WCF.User = value; }
            }
        }

        /// <summary>A file given on the command line (a double-clicked box file).</summary>
        public static string DoubleClickOpenFilePath = null;

        /// <summary>The window of the quotation program that started this one, if any.</summary>
        public static IntPtr QuotationIntPtr = IntPtr.Zero;

        /// <summary>Hands the box chosen for that window back to it (set by the quotation program).</summary>
        public static Action<IntPtr, BoxListStruct> BoxToQuotation = null;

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
        /// Wires the server calls that the library parts reach through hooks.
        /// </summary>
        public static void InitHooks()
        {
            BuildFormatFile.BuildHeaderDetail = (b, l) => { using (var sc = WcfClient.GetService()) return sc.BuildHeaderDetail(Connect2WCF.Connect2WCF.User, b, l); };
            BuildFormatFile.GetHeaderKeys = (b, o) => { using (var sc = WcfClient.GetService()) return sc.GetHeaderKeys(Connect2WCF.Connect2WCF.User, b, o); };
        }

        public static void OpenForm(Form newForm)
        {
            // A form whose name matches the current main form is not opened again.
            if (App.MainForm != null && newForm.Name == App.MainForm.Name) return;
            Form oldForm = App.MainForm;
            // MainForm is swapped before the old form closes, so the ApplicationContext does not
            // end the message loop.
            App.MainForm = newForm;
            if (oldForm != null) oldForm.Hide();
            App.MainForm.Show();
            if (oldForm != null) oldForm.Close();
        }
    }
}
