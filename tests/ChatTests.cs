/*
 * Runs the chat program's windows in this process against the server started here, the way a user
 * would, and checks what they show. Each test signs in through Login, clicks or raises events on
 * the program's controls, then uses Pump to process this thread's messages until the expected
 * window state appears, and signs out in finally. Modal dialogs block the click that opens them,
 * so Answer and AnswerOk arm timers on this thread beforehand to click through them.
 * WcfClient.UriString is shared static state: tests point it at an address with no server to make
 * calls fail, and restore it in finally.
 */
using Belvotra.PackMage.Chat;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Belvotra.PackMage.Tests.Forms;

namespace Belvotra.PackMage.Tests
{
    // Chat.exe (002) against the stand-in server, started in this process. The program's windows
    // run on the test thread, whose message queue the tests pump, as Application.Run would.
    [Collection("WcfServer")]
    public class ChatTests
    {
        /// <summary>
        /// Looked up by name; if the name does not match, GetType returns null and every
        /// constructor run fails with a NullReferenceException.
        /// </summary>
        static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("Belvotra.PackMage.Chat.Program");

        /// <summary>
        /// xunit builds a new instance for each test, so this setup runs again before every test.
        /// </summary>
        public ChatTests()
        {
            Server.Program.Start();
            // The address every WcfClient call uses; tests that change it put this value back in
            // finally, so a failed assertion cannot leave later tests without a server.
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            // What Main does before it opens Login.
            ProgramType.GetMethod("InitPublicField").Invoke(null, null);
            // SetLoginHooks is static and non-public, so it needs explicit binding flags;
            // GetMethod without them would return null.
            ProgramType.GetMethod("SetLoginHooks", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
        }

        /// <summary>
        /// Read anew on each access, so it reflects whatever the field holds after the
        /// constructor's calls.
        /// </summary>
        static ApplicationContext App { get { return (ApplicationContext)ProgramType.GetField("App").GetValue(null); } }

        // Signs in through the Login window as Main opens it.
        static Login SignIn(string id, string pw)
        {
            // The windows' server calls complete on this thread, as under Application.Run. Set here,
            // not in the constructor: there xunit's own context would wrap it, count the calls the
            // program leaves running and, after the test, wait for them on a queue no one pumps.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            // Ends a session another test left open, so Login does not ask to force the sign-in.
            var m = NMessagge.None;
            // The session returned by UserLogin goes straight to Logout; the out message is
            // required by the call and ignored.
            Connect2WcfEx.RunSync(sc => sc.Logout(sc.UserLogin(out m, id, pw, "zh", "0.0.0.0")));
            var login = new Login();
            // Made the main form as Main would, so the program's switch to MainForm shows up in
            // App.MainForm, which the callers check.
            App.MainForm = login;
            login.Show();
            Find<TextBox>(login, "txtAccount").Text = id;
            Find<TextBox>(login, "txtPassword").Text = pw;
            // The click only starts the sign-in; its result arrives through this thread's context,
            // so the callers Pump for it.
            Find<Button>(login, "btnLoginPmg").PerformClick();
            return login;
        }

        internal static void SignInToMainWindow(string id, string pw)
        {
            SignIn(id, pw);
            // Waits until MainForm has replaced Login as the main form and the contact list window
            // exists and is shown; fails if Pump returns false.
            Assert.True(Pump(() => App.MainForm is MainForm && List.Singleton != null && List.Singleton.Visible));
        }

        // The program's forced logout: back to a new Login window, which is then closed.
        internal static void SignOut()
        {
            // Closes the other windows first (chat dialogs, workbench, tools); ToList is needed
            // because closing forms changes OpenForms during the enumeration.
            foreach (var f in Application.OpenForms.OfType<Form>().Where(x => !(x is MainForm) && !(x is Login)).ToList()) f.Close();
            // TaskLogout runs only when the sign-in reached the main window; after a refused
            // sign-in the main form is still the first Login.
            if (App.MainForm is MainForm) MainForm.TaskLogout("");
            // Closes whichever form is main now: the new Login after a logout, or the original
            // one.
            App.MainForm.Close();
        }

        // Answers the next modal dialog the program opens (message box, file dialog or its own; the one on
        // top) from a timer on this thread: types fileName into the file dialog, then clicks the button named.
        static void Answer(string button, string fileName = null)
        {
            // A Windows Forms timer ticks on this thread's message loop, so it still fires while
            // the modal dialog runs its own loop; it must be started before the click that opens
            // the dialog, because that click returns only once the dialog closes.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Until a modal dialog with the named button is open, each tick returns and the
                // timer tries again 200 ms later; it stops after its first click, so one call
                // answers one dialog.
                var dialog = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Modal && f.Visible);
                var btn = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(x => x.Text == button);
                if (btn == null) return;
                timer.Stop();
                // Typed before the click so the file dialog accepts that path.
                if (fileName != null) TypeFileName(dialog, fileName);
                btn.PerformClick();
            };
            timer.Start();
        }

        // The workbench (DataAnalyse) as the agent opens it from the contact list, and one of its tools.
        static void OpenWorkbenchTool(string button)
        {
            // The contact list's chart button opens the workbench.
            Find<Button>(List.Singleton, "btnChartBar").PerformClick();
            Assert.True(Pump(() => DataAnalyse.Singleton != null && DataAnalyse.Singleton.Visible));
            // Items[string] finds the tool by its item Name.
            Find<ToolStrip>(DataAnalyse.Singleton, "toolStrip").Items[button].PerformClick();
        }

        [Fact]
        public void SignInOpensTheMainWindowWithTheContactList()
        {
            try
            {
                // A user's list shows the agents (here admin); an agent's also the users online.
                SignInToMainWindow("alice", "alice123");
                // Contact rows are named "lab_" plus the user ID; Find searches all nested
                // controls.
                Assert.True(Pump(() => List.Singleton.Controls.Find("lab_admin", true).Any()));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheProgramsMessage()
        {
            // SignIn rather than SignInToMainWindow, since MainForm never opens here.
            var login = SignIn("alice", "wrong");
            try
            {
                // The exact message text the program puts in the label on a refused password.
                Assert.True(Pump(() => Find<Label>(login, "lblMsg").Text == "帐号密码不正确！"));
                // Login must still be the main form: no switch to MainForm took place.
                Assert.Same(login, App.MainForm);
            }
            finally { login.Close(); }
        }

        [Fact]
        public void ChatDialogSendsAMessageTheOtherUserReceivesAndShowsTheReply()
        {
            // Stays null unless bob signs in, so finally ends his session only when there is one.
            UserCode bob = null;
            try
            {
                SignInToMainWindow("alice", "alice123");
                // The dialog for alice's conversation with bob, opened as the program opens it.
                var dialog = CacheChatData.GenerateSingleDialog("bob");
                dialog.ShowEx();
                Find<TextBox>(dialog, "txtInput").Text = "hello bob";
                Find<Button>(dialog, "btnSend").PerformClick();

                var m = NMessagge.None;
                // bob signs in through the client directly, with no window, so the test reads his
                // messages itself.
                Connect2WcfEx.RunSync(sc => bob = sc.UserLogin(out m, "bob", "bob123", "zh", "0.0.0.0"));
                ChatData[] got = new ChatData[0];
                Assert.True(Pump(() =>
                {
                    Chat_Box_Templates[] boxes;
                    // Concat keeps what earlier polls returned, so a message delivered in one poll
                    // is not lost when a later call returns others.
                    Connect2WcfEx.RunSync(sc => got = got.Concat(sc.GetMessage(out boxes, bob, DateTime.Now)).ToArray());
                    return got.Any(x => x.Msg_From == "alice" && x.Message == "hello bob");
                }));

                DateTime sent;
                // bob's reply goes back to alice by the same client; the send time comes out and
                // is not used.
                Connect2WcfEx.RunSync(sc => sc.SendMessage(out sent, bob, "alice", new[] { "hi alice" }, "P2P"));
                var transcript = Find<TextBox>(dialog, "txtMessages");
                // The reply reaches the dialog only while Pump processes this thread's messages.
                Assert.True(Pump(() => transcript.Text.Contains("hi alice")));
            }
            finally
            {
                // alice signs out through the program first; bob's session is then ended directly.
                SignOut();
                if (bob != null) Connect2WcfEx.RunSync(sc => sc.Logout(bob));
            }
        }

        [Fact]
        public void SearchByUserIDListsTheUserFound()
        {
            try
            {
                SignInToMainWindow("admin", "admin");
                Find<Button>(List.Singleton, "btnCheckUser").PerformClick();
                Find<TextBox>(SearchUser.Singleton, "txtByUserID").Text = "bob";
                Find<Button>(SearchUser.Singleton, "btnOK").PerformClick();
                // The results window is found among the open forms; exactly one row must hold a
                // cell equal to "bob", and "bob".Equals tolerates null cell values.
                Assert.True(Pump(() => Application.OpenForms.OfType<SearchUserRes>().Any(f =>
                {
                    var grid = Find<DataGridView>(f, "dataGVSearchRes");
                    return grid.Rows.Count == 1 && grid.Rows[0].Cells.Cast<DataGridViewCell>().Any(c => "bob".Equals(c.Value));
                })));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void AgentOpensTheWorkbenchRegistrationAnalysis()
        {
            try
            {
                SignInToMainWindow("admin", "admin");
                OpenWorkbenchTool("btnRegAna");
                // Rows in the grid show that the analysis data loaded, not only that the window
                // opened.
                Assert.True(Pump(() => RegAnalyse.SingleTon != null && RegAnalyse.SingleTon.Visible
                    && Find<DataGridView>(RegAnalyse.SingleTon, "dgvData").Rows.Count > 0));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WorkbenchToolsWorkAgainAfterAnAnalysisCallFails()
        {
            try
            {
                SignInToMainWindow("admin", "admin");
                // Opened by hand rather than with OpenWorkbenchTool, so the tool strip can be kept
                // before the address changes.
                Find<Button>(List.Singleton, "btnChartBar").PerformClick();
                Assert.True(Pump(() => DataAnalyse.Singleton != null && DataAnalyse.Singleton.Visible));
                var strip = Find<ToolStrip>(DataAnalyse.Singleton, "toolStrip");
                // The server cannot be reached for a moment: the call fails and the program says so.
                WcfClient.UriString = "http://localhost:4215/WcfService.svc";
                // Armed before the click, since the program's error box is modal and would block
                // it.
                Answer("OK");
                strip.Items["btnRegAna"].PerformClick();
                // The program re-enables the tool strip after the failed call; the address is
                // restored only after that.
                Assert.True(Pump(() => strip.Enabled));
                WcfClient.UriString = "http://localhost:4214/WcfService.svc";
                // The same tool, clicked again with the server reachable, must now load its data.
                strip.Items["btnRegAna"].PerformClick();
                Assert.True(Pump(() => RegAnalyse.SingleTon != null && RegAnalyse.SingleTon.Visible
                    && Find<DataGridView>(RegAnalyse.SingleTon, "dgvData").Rows.Count > 0));
            }
            finally
            {
                // Restored again in case an assertion failed while the address was changed.
                WcfClient.UriString = "http://localhost:4214/WcfService.svc";
                SignOut();
            }
        }

        [Fact]
        public void MailStatesWrittenToTheServerMarkTheAddressesDone()
        {
            // A unique temporary file, deleted in finally.
            var file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".txt");
            try
            {
                // A blank line and a repeated address; the import below must drop the blank and
                // keep the address once, giving two lines.
                System.IO.File.WriteAllLines(file, new[] { "a@example.com", "b@example.com", "", "a@example.com" });
                SignInToMainWindow("admin", "admin");
                OpenWorkbenchTool("btnMailMgr");
                Assert.True(Pump(() => MailManager.SingleTon != null && MailManager.SingleTon.Visible));
                // The title text confirms the mail tool opened and not another.
                Assert.Equal("用户注册邮箱状态管理", MailManager.SingleTon.Text);
                var emails = Find<RichTextBox>(MailManager.SingleTon, "txtEmails");

                // Armed before the import click, which blocks while the modal file dialog is open.
                Answer("Open", file);
                Find<Button>(MailManager.SingleTon, "btnImportData").PerformClick();
                // Checked without Pump, so the import must be done by the time the click returns.
                Assert.Equal(new[] { "a@example.com", "b@example.com" }, emails.Lines);

                // The server answers success for the batch: its addresses are done and leave the list.
                Answer("OK");
                // The success message box is answered by the timer armed just above.
                Find<Button>(MailManager.SingleTon, "btnWrite").PerformClick();
                // Waits for the program's completion text in the progress label and for the write
                // button to be enabled again.
                Assert.True(Pump(() => Find<Label>(MailManager.SingleTon, "lblProgress").Text == "* 已完成 100%" && Find<Button>(MailManager.SingleTon, "btnWrite").Enabled));
                // With every address done, the list box is empty.
                Assert.Equal("", emails.Text);
            }
            finally
            {
                SignOut();
                System.IO.File.Delete(file);
            }
        }

        [Fact]
        public void ChatOptionsTheServerDidNotTakeStayAsTheyWere()
        {
            try
            {
                SignInToMainWindow("alice", "alice123");
                // The current setting; after the failed confirm it must be unchanged.
                var request = CacheChatData._StrangerSetting.Stranger_Request;
                var option = new SettingOption();
                option.Show();
                // Which radio button is checked depends on the current value.
                Find<RadioButton>(option, request == 2 ? "rbEveryOne" : "rbNobody").Checked = true;
                // The server cannot be reached: the choice is not kept and the program says so.
                WcfClient.UriString = "http://localhost:4215/WcfService.svc";
                Answer("OK");
                // The confirm runs while the server cannot be reached.
                Find<Button>(option, "btnConfirm").PerformClick();
                Assert.Equal(request, CacheChatData._StrangerSetting.Stranger_Request);
            }
            finally
            {
                WcfClient.UriString = "http://localhost:4214/WcfService.svc";
                SignOut();
            }
        }

        [Fact]
        public void DeletingAFriendTakesItsRowOutOfTheFriendListTheLastOneToo()
        {
            try
            {
                SignInToMainWindow("admin", "admin");
                var tab = Find<TabPage>(List.Singleton, "tabFriend");
                // The friend tab fills after sign-in; its first control then holds one row per
                // friend, named "lab_" plus the ID.
                Assert.True(Pump(() => tab.Controls.Count > 0));
                var rows = tab.Controls[0];

                foreach (var id in new[] { "alice", "bob" })
                {
                    // Armed before AddFriend, which shows a modal box with a button of this text.
                    Answer("确定");
                    List.Singleton.AddFriend(id);
                    Assert.True(Pump(() => rows.Controls.ContainsKey("lab_" + id)));
                }

                Answer("Yes");
                // The delete asks for confirmation with a modal Yes box.
                List.Singleton.DeleteFriend("bob");
                Assert.True(Pump(() => !rows.Controls.ContainsKey("lab_bob")));
                Assert.True(rows.Controls.ContainsKey("lab_alice"));
                Answer("Yes");
                List.Singleton.DeleteFriend("alice");
                // Deleting the last friend must leave no rows at all.
                Assert.True(Pump(() => rows.Controls.Count == 0));
            }
            finally { SignOut(); }
        }

        // Answers every modal dialog the program opens (the one on top first) with OK, typing text into an input box, until stopped.
        static System.Windows.Forms.Timer AnswerOk(string text)
        {
            // Unlike Answer, the timer keeps running and answers every dialog; the caller stops it
            // by disposing the returned timer.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var dialog = Application.OpenForms.OfType<Form>().LastOrDefault(f => f.Modal && f.Visible);
                var ok = dialog == null ? null : dialog.Controls.OfType<Button>().FirstOrDefault(x => x.Text == "OK");
                if (ok == null) return;
                // Only text boxes placed directly on the dialog are filled; Controls does not
                // search nested containers.
                foreach (var box in dialog.Controls.OfType<TextBox>()) box.Text = text;
                ok.PerformClick();
            };
            timer.Start();
            return timer;
        }

        // A call of the language client (011) to the stand-in, off the window thread, where a sync call can wait out its timeout under Mono.
        static void LanguageService(Action<MultiLanguage.ServiceReference.MultiLangSvcClient> call)
        {
            // Task.Run runs the call on a pool thread and Wait blocks this one until it ends, so
            // no window messages are processed meanwhile; an exception comes back wrapped in an
            // AggregateException.
            System.Threading.Tasks.Task.Run(() =>
            {
                var sc = MultiLanguage.MulLanguageWcfClient.GetService("http://localhost:4214/MultiLangSvc.svc");
                // The client is closed even if the call throws.
                try { call(sc); } finally { sc.Close(); }
            }).Wait();
        }

        // A text of Chat's Login window in a language, as the language service gives it to the admin.
        static string LoginText(string language, string control)
        {
            var texts = new System.Collections.Generic.List<MultiLanguage.ServiceReference.Multi_Language_D>();
            LanguageService(sc => texts = sc.GetOneLanguageDs("admin", language, "CS.Chat.Login", null));
            // Null when the language has no text for that control.
            return texts.Where(x => x.Control_ID == control).Select(x => x.Detail).FirstOrDefault();
        }

        static void Select(ComboBox cbo, string language)
        {
            // The items are key–value pairs keyed by language name; First throws if the language
            // is not listed, failing the test.
            cbo.SelectedItem = cbo.Items.Cast<System.Collections.Generic.KeyValuePair<string, string>>().First(x => x.Key == language);
        }

        static void Raise(Control control, string onEvent, EventArgs e)
        {
            // Calls the control's protected On… method, raising the event as a user action would,
            // where no public method does so.
            control.GetType().GetMethod(onEvent, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(control, new object[] { e });
        }

        [Fact]
        public void WorkbenchLanguageAdminCopiesALanguageBacksItUpAndRestoresIt()
        {
            // The language name as the manager lists it.
            const string Hk = "繁體中文（香港）";
            // Runs for the whole test and is disposed in finally.
            var answer = AnswerOk("admin"); // the operation password asked for the copy is the admin's own
            try
            {
                SignInToMainWindow("admin", "admin");
                OpenWorkbenchTool("btnMutiLangMgr");
                MutiLanguageMgr mgr = null;
                // mgr is captured inside the lambda; a filled target list shows the languages have
                // loaded.
                Assert.True(Pump(() => (mgr = Application.OpenForms.OfType<MutiLanguageMgr>().FirstOrDefault()) != null && Find<ComboBox>(mgr, "cboTargetLang").Items.Count > 0));

                // Copy: the Hong Kong texts become the English ones, its missing login button text too.
                Find<TabControl>(mgr, "tabControl1").SelectedTab = Find<TabPage>(mgr, "tabEx");
                Select(Find<ComboBox>(mgr, "cboOriginLang"), "英国");
                Select(Find<ComboBox>(mgr, "cboTargetLang"), Hk);
                Find<Button>(mgr, "btnCastLang").PerformClick();
                // Each Pump round queries the service again until the copied texts are there.
                Assert.True(Pump(() => LoginText(Hk, "btnLogin") == "Log in" && LoginText(Hk, "lblID") == "User name:"));

                // Backup: a new version with as many texts as the language holds.
                var grid = Find<DataGridView>(mgr, "dgvLangBackUp");
                Select(Find<ComboBox>(mgr, "cboBackupLang"), Hk);
                // Counted before the backup, so exactly one new row is expected.
                int versions = grid.Rows.Count;
                var link = Find<LinkLabel>(mgr, "lkbBackupLang");
                Raise(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                Assert.True(Pump(() => grid.Rows.Count == versions + 1));
                var texts = new System.Collections.Generic.List<MultiLanguage.ServiceReference.Multi_Language_D>();
                LanguageService(sc => texts = sc.GetOneLanguageDs("admin", Hk, null, null));
                // Row 0 is read as the newest version, whose length must equal the number of texts
                // now held.
                Assert.Equal(texts.Count, grid["col_VersionLength", 0].Value);

                // Restore: a text changed since comes back from the newest version.
                LanguageService(sc => sc.P_Language_Submit("admin", Hk, "CS.Chat.Login", "btnLogin", "Login", "changed", true));
                Assert.Equal("changed", LoginText(Hk, "btnLogin"));
                // A click in the Recovery column of row 0 restores that version.
                Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(grid.Columns["col_Recovery"].Index, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                Assert.True(Pump(() => LoginText(Hk, "btnLogin") == "Log in"));
            }
            finally
            {
                answer.Dispose();
                SignOut();
            }
        }

        [Fact]
        public void WorkbenchLanguageAdminTakesTheOnlyPublishedTickBeforeItsLanguagesCome()
        {
            try
            {
                SignInToMainWindow("admin", "admin");
                OpenWorkbenchTool("btnMutiLangMgr");
                var mgr = Application.OpenForms.OfType<MutiLanguageMgr>().First();
                // Ticked while the languages are still on their way: nothing to list yet.
                var onlyFlag = Find<CheckBox>(mgr, "chkOnlyFlag");
                // Setting Checked alone raises no Click, so OnClick is raised after it and the
                // handler sees the box ticked.
                onlyFlag.Checked = true;
                Raise(onlyFlag, "OnClick", EventArgs.Empty);
                // Checked at once, before any Pump: nothing has loaded, so the backup list stays
                // empty.
                Assert.Empty(Find<ComboBox>(mgr, "cboBackupLang").Items);
                // The languages still arrive afterwards.
                Assert.True(Pump(() => Find<ComboBox>(mgr, "cboTargetLang").Items.Count > 0));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WorkbenchPayAnalysisCountsTheBoxesOfTheOrdersPaidToday()
        {
            // Only some operators see the pay figures; 97 is one.
            Func<float> today = () => Find<DataGridView>(PayAnalyse.SingleTon, "dgvData").Rows.Cast<DataGridViewRow>()
                .Select(r => (RegAnalyseData)r.DataBoundItem).Where(d => d.AnaStyle.StartsWith(DateTime.Today.Month + "." + DateTime.Today.Day + "(")).Select(d => d.CountNum).SingleOrDefault();
            // today() takes the single row whose label starts with today's "month.day(", 0 if
            // there is none; SingleOrDefault throws if there are two.
            try
            {
                // At least 5 boxes today; checked with >= since other tests may add orders to the
                // same server.
                Server.WcfService.GrantOrder("bob", 5);
                SignInToMainWindow("97", "op97");
                OpenWorkbenchTool("btnPayAna");
                Assert.True(Pump(() => PayAnalyse.SingleTon != null && PayAnalyse.SingleTon.Visible && today() >= 5));
                // Read after the first load, so the refresh must add exactly the 3 granted next.
                var before = today();
                Server.WcfService.GrantOrder("alice", 3);
                // The refresh button is found by its text among the buttons of the window's flow
                // panels.
                PayAnalyse.SingleTon.Controls.OfType<FlowLayoutPanel>().SelectMany(p => p.Controls.OfType<Button>()).First(b => b.Text == "刷新").PerformClick();
                Assert.True(Pump(() => today() == before + 3));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WorkbenchUserTrackListsThePaidUsersAndAClickOnOneShowsItsOrders()
        {
            try
            {
                // alice and bob have paid orders, admin none.
                int alice = Server.WcfService.GrantOrder("alice", 5), bob = Server.WcfService.GrantOrder("bob", 3);
                SignInToMainWindow("97", "op97");
                OpenWorkbenchTool("btnUserTrack");
                UserTrack track = null;
                Assert.True(Pump(() => (track = Application.OpenForms.OfType<UserTrack>().FirstOrDefault()) != null && track.Visible));
                var grid = Find<DataGridView>(track, "dgvData");
                // Chosen before the list is fetched, so it lists paid orders.
                Find<RadioButton>(track, "rdoPayOrders").Checked = true;
                Find<Button>(track, "btnGetList").PerformClick();
                Assert.True(Pump(() => grid.Rows.Count > 0));
                // Keyed by user ID; ToDictionary throws if an ID appears twice.
                var rows = grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => (string)r.Cells["col_UserID"].Value);
                // Where over the fixed array keeps its order: alice and bob must be listed, admin
                // not.
                Assert.Equal(new[] { "alice", "bob" }, new[] { "admin", "alice", "bob" }.Where(rows.ContainsKey));
                // The number GrantOrder returned, compared as text.
                Assert.Equal(alice.ToString(), rows["alice"].Cells["lastActiveOrderDataGridViewTextBoxColumn"].Value);
                // The same number must appear on both sides of " / ".
                Assert.Matches(@"^(\d+) / \1$", rows["bob"].Cells["orderNumDataGridViewTextBoxColumn"].FormattedValue.ToString());

                // A click on bob's ID shows his track and orders, as typing it does.
                Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, rows["bob"].Index, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
                var orders = Find<ListView>(track, "listOrders");
                // The group header holds the order number padded to 8 characters, followed by the
                // status text.
                Assert.True(Pump(() => orders.Groups.Cast<ListViewGroup>().Any(g => g.Header.StartsWith("订单:" + bob.ToString().PadRight(8) + " | 状态:支付"))));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WorkbenchUserTrackOfAnIDNoUserHasLeavesItsButtonsUsable()
        {
            try
            {
                SignInToMainWindow("97", "op97");
                OpenWorkbenchTool("btnUserTrack");
                UserTrack track = null;
                Assert.True(Pump(() => (track = Application.OpenForms.OfType<UserTrack>().FirstOrDefault()) != null && track.Visible));
                // The tab with the ID box is selected before the check.
                Find<TabControl>(track, "tabContent").SelectTab("tabPage2");
                var check = Find<Button>(track, "btnCheck");
                Find<TextBox>(track, "txtUserID").Text = "nobody";
                check.PerformClick();
                // The button is disabled at once, while the call is under way.
                Assert.False(check.Enabled);
                // The server answers that no such user exists; the buttons work again.
                Assert.True(Pump(() => check.Enabled));
            }
            finally { SignOut(); }
        }
    }
}
