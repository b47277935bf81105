using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Belvotra.PackMage.Common;
using System.Windows.Forms;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using Belvotra.PackMage.Server;
using Xunit;

namespace Belvotra.PackMage.Tests.Chat
{
    /// <summary>A form of the chat program's modular CS.Chat.Login, as the stand-in's data holds it.</summary>
    public class Login : Form
    {
        public Label lblID = new Label { Name = "lblID", Text = "用户名：" };
        public Label lblPassword = new Label { Name = "lblPassword", Text = "密码：" };
    }
}

namespace Belvotra.PackMage.Tests
{
    /// <summary>The stand-in server (Server.exe) started in this process; the client pointed at it.</summary>
    public class MultiLangServer
    {
        public MultiLangServer()
        {
            Program.Start();
            MulLanguageWcfClient.UriString = "http://localhost:4214/MultiLangSvc.svc";
        }
    }

    /// <summary>
    /// Tests naming this collection share one MultiLangServer, and as xunit runs a collection's
    /// tests one at a time they never overlap on the static language settings.
    /// </summary>
    [CollectionDefinition("MultiLanguage")]
    public class MultiLanguageCollection : ICollectionFixture<MultiLangServer> { }

    [Collection("MultiLanguage")]
    public class MultiLanguageTests
    {
        /// <summary>
        /// Taking the fixture makes xunit start the server before these tests; the instance itself
        /// is not used.
        /// </summary>
        public MultiLanguageTests(MultiLangServer server) { }

        /// <summary>
        /// Runs open (which shows a dialog T) and, once the dialog is up, act in it; then closes it.
        /// What act throws is thrown here, and so does a dialog that took its server calls' timeout to come up.
        /// </summary>
        static void InDialog<T>(Action open, Action<T> act) where T : Form
        {
            Exception error = null;
            var watch = System.Diagnostics.Stopwatch.StartNew();
            // A WinForms timer ticks on this thread, so it runs inside the message loop that open
            // runs while its dialog is shown.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (a, b) =>
            {
                var dialog = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                if (dialog == null) return;
                // Stopped before act, as act may open a nested dialog (Choose does) whose loop
                // would tick this handler again and act a second time.
                timer.Stop();
                // Failures are kept rather than thrown from the tick, and the dialog is closed
                // either way so that open can return.
                try
                {
                    Assert.InRange(watch.Elapsed.TotalSeconds, 0, 30);
                    act(dialog);
                }
                catch (Exception e) { error = e; }
                finally { dialog.Close(); }
            };
            timer.Start();
            open();
            timer.Dispose();
            // Rethrown through ExceptionDispatchInfo so the failure keeps its stack trace from
            // inside act.
            if (error != null) System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Runs open, which shows the ChooseLanguage dialog, and clicks the language with that description.</summary>
        static void Choose(Action open, string description)
        {
            InDialog<ChooseLanguage>(open, chooser => chooser.Controls.OfType<Button>().First(x => x.Text == description).PerformClick());
        }

        static T Find<T>(Control form, string name) where T : Control
        {
            // The first control of that name is cast, so a control of another type throws
            // InvalidCastException instead of being passed over.
            return (T)form.Controls.Find(name, true).First();
        }

        [Fact]
        public void ChosenLanguageSwitchesTheFormTexts()
        {
            var form = new Chat.Login();
            var controls = new List<object> { form.lblID, form.lblPassword };
            var chooser = form.ExGenerateLangChooser(controls, loadWhenGenerate: false);
            try
            {
                form.Show();
                // Checks first that the data's language list holds the entry whose Chinese_Name
                // Setting.Name is expected to take after the choice.
                Assert.Contains(DataCenter.OriginMsLst, x => x.Chinese_Name == "英国");
                Choose(chooser.PerformClick, "English (UK)");
                Assert.Equal("英国", Setting.Name);
                Assert.Equal("User name:", form.lblID.Text);
                Assert.Equal("Password:", form.lblPassword.Text);
                Assert.Equal("English (UK)", chooser.Text);
            }
            finally
            {
                // Setting is static, so the default language is put back for later tests even when
                // an assertion failed.
                Setting.Name = Setting.NameDetail = "简体中文";
                Setting.Icon = "ZH-CN";
                form.Dispose();
            }
        }

        [Fact]
        public void LanguageConfigPagesEditsAndSavesATranslation()
        {
            // Chat as a user starts it (its Login's language box ticked, the WinForms context on):
            // the contact list's translation menu opens LanguageConfig.
            new ChatTests();
            try
            {
                ChatTests.SignInToMainWindow("admin", "admin");
                var menu = (ToolStripMenuItem)Find<MenuStrip>(Belvotra.PackMage.Chat.List.Singleton, "menuHigh").Items["menuSaveFields"];
                Action open = menu.DropDownItems["menuAll"].PerformClick;
                string id = null;
                InDialog<LanguageConfig>(open, config =>
                {
                    Choose(Find<Button>(config, "btnTarget").PerformClick, "English (UK)");
                    // After the target language is chosen there are two pages; the page moved to
                    // holds nine rows, and the second row's name is kept as the control id to look
                    // for later.
                    Assert.Equal("2", Find<Label>(config, "lblAllStep").Text);
                    Find<Button>(config, "btnNext").PerformClick();
                    Assert.Equal("2", Find<TextBox>(config, "txtCurrent").Text);
                    var rows = Find<Panel>(config, "panItems").Controls.OfType<ComboBox>().ToList();
                    Assert.Equal(9, rows.Count);
                    id = rows[1].Name;
                    rows[1].Text = "Saved by the test";
                    Find<Button>(config, "btnSaveAll").PerformClick();
                });

                // Opened again, it reads the text back from the server, as the signed-in user's.
                InDialog<LanguageConfig>(open, config =>
                {
                    Choose(Find<Button>(config, "btnTarget").PerformClick, "English (UK)");
                    Find<Button>(config, "btnNext").PerformClick();
                    var rows = Find<Panel>(config, "panItems").Controls.OfType<ComboBox>().ToList();
                    Assert.Equal(id, rows[1].Name);
                    Assert.Equal("Saved by the test", rows[1].Text);
                });
                List<Multi_Language_D> mine = null;
                // Read from the server directly, so the saved row is checked as stored for admin
                // and not only as the dialog shows it.
                MultiLanguage.Connect2WCF.RunSync(sc => mine = sc.GetOneLanguageDs("admin", "英国", "CS.Chat.Login", null));
                Assert.Contains(mine, x => x.User_ID == "admin" && x.Control_ID == id && x.Detail == "Saved by the test");
            }
            finally
            {
                // Signing out and clearing Setting.UserID keep the signed-in user from reaching
                // the tests that follow.
                ChatTests.SignOut();
                Setting.UserID = null;
            }
        }

        [Fact]
        public void KeysModularsAndParametersFollowTheNamingRules()
        {
            // By these cases ExKeyword drops a leading lower-case prefix and trailing digits,
            // keeps a word with no upper-case letter whole, and gives null for blank text; only
            // numbered placeholders count as parameters, so {a} is left out.
            Assert.Equal("Save", "btnSave12".ExKeyword());
            Assert.Equal("ID", "lblID".ExKeyword());
            Assert.Equal("abc", "abc".ExKeyword());
            Assert.Null(" ".ExKeyword());
            Assert.Equal("CS.Chat.Login", typeof(Chat.Login).ExModular());
            Assert.Equal(new[] { "{0}", "{12}" }, LanguageConfig.GetParamsRule("{0} of {12} {a}"));
        }

        [Fact]
        public void TheLanguageCacheReadsBackWhatItSavedAndDropsAChangedFile()
        {
            string path = Path.Combine(EprConfig.CfgDir, "MultiLanguage.xml");
            XmlMultiLanguage.AddAndUpdata(new Multi_Language_D { User_ID = "t1", Language_Name = "英国", Modular = "CS.Tests.Cache", Control_ID = "lblA", Keywords = "A", Detail = "A text", Serial_No = 1 });
            XmlMultiLanguage.SaveXml();
            List<Multi_Language_D> read = null;
            XmlMultiLanguage.LoadXmlLang("t1", "英国", "CS.Tests.Cache", ref read);
            Assert.Equal("A text", read.Single().Detail);

            // Overwriting the file from outside makes the next load give null and delete the file,
            // so a changed cache is dropped rather than read.
            File.WriteAllText(path, "<MultiLanguage />");
            read = null;
            XmlMultiLanguage.LoadXmlLang("t1", "英国", "CS.Tests.Cache", ref read);
            Assert.Null(read);
            Assert.False(File.Exists(path));
        }
    }
}
