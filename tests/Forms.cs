using Belvotra.PackMage.Client;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    // What the tests of the programs' windows share: the windows run on the test thread, whose
    // message queue the tests pump, as Application.Run would.
    internal static class Forms
    {
        public static bool Pump(Func<bool> done, int ms = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return parent.Controls.Find(name, true).OfType<T>().First();
        }

        // Signs in to the client program (021) as its Login window does on success, and has it open its main window.
        public static void OpenMainForm(string id, string pw)
        {
            // The windows' calls complete on this thread (set in the test: set in the constructor, xunit
            // would wrap it and wait after the test for calls left running, on a queue no one pumps).
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var m = NMessagge.None;
            UserCode user = null;
            Connect2WcfEx.RunSync(sc => user = sc.UserLogin(out m, id, pw, "zh", "0.0.0.0"));
            Connect2WCF.Connect2WCF.User = user;
            Client.Program.App.MainForm = null;
            Client.Program.OpenForm(new MainForm());
        }

        // Signs in and waits for the client's main window.
        public static MainForm SignIn(string id, string pw, int ms = 30000)
        {
            OpenMainForm(id, pw);
            Assert.True(Pump(() => Client.Program.App.MainForm is MainForm && Client.Program.App.MainForm.Visible, ms));
            return (MainForm)Client.Program.App.MainForm;
        }

        // Types a file's full path into Mono's file dialog. The dialog opens in the last folder any dialog
        // chose (~/.mono/mwf_config), else on the Desktop, and refuses the name while that folder is
        // missing: the user's own folder is chosen first, as a user would.
        public static void TypeFileName(Form dialog, string file)
        {
            var home = dialog.Controls.Cast<Control>().SelectMany(c => c.Controls.Cast<Control>()).First(c => c.Text == "Personal");
            typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(home, new object[] { EventArgs.Empty });
            dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
        }

        // Closes the next message box the program shows, from a timer on this thread, which then stops.
        public static System.Windows.Forms.Timer CloseMessageBoxes()
        {
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null) return;
                timer.Stop();
                box.Close();
            };
            timer.Start();
            return timer;
        }
    }
}
