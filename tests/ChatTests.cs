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
        static readonly Type ProgramType = typeof(MainForm).Assembly.GetType("Belvotra.PackMage.Chat.Program");

        public ChatTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            // What Main does before it opens Login.
            ProgramType.GetMethod("InitPublicField").Invoke(null, null);
            ProgramType.GetMethod("SetLoginHooks", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).Invoke(null, null);
        }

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
            Connect2WcfEx.RunSync(sc => sc.Logout(sc.UserLogin(out m, id, pw, "zh", "0.0.0.0")));
            var login = new Login();
            App.MainForm = login;
            login.Show();
            Find<TextBox>(login, "txtAccount").Text = id;
            Find<TextBox>(login, "txtPassword").Text = pw;
            Find<Button>(login, "btnLoginPmg").PerformClick();
            return login;
        }

        static void SignInToMainWindow(string id, string pw)
        {
            SignIn(id, pw);
            Assert.True(Pump(() => App.MainForm is MainForm && List.Singleton != null && List.Singleton.Visible));
        }

        // The program's forced logout: back to a new Login window, which is then closed.
        static void SignOut()
        {
            foreach (var f in Application.OpenForms.OfType<Form>().Where(x => !(x is MainForm) && !(x is Login)).ToList()) f.Close();
            if (App.MainForm is MainForm) MainForm.TaskLogout("");
            App.MainForm.Close();
        }

        [Fact]
        public void SignInOpensTheMainWindowWithTheContactList()
        {
            try
            {
                // A user's list shows the agents (here admin); an agent's also the users online.
                SignInToMainWindow("alice", "alice123");
                Assert.True(Pump(() => List.Singleton.Controls.Find("lab_admin", true).Any()));
            }
            finally { SignOut(); }
        }

        [Fact]
        public void WrongPasswordIsRefusedWithTheProgramsMessage()
        {
            var login = SignIn("alice", "wrong");
            try
            {
                Assert.True(Pump(() => Find<Label>(login, "lblMsg").Text == "帐号密码不正确！"));
                Assert.Same(login, App.MainForm);
            }
            finally { login.Close(); }
        }

        [Fact]
        public void ChatDialogSendsAMessageTheOtherUserReceivesAndShowsTheReply()
        {
            UserCode bob = null;
            try
            {
                SignInToMainWindow("alice", "alice123");
                var dialog = CacheChatData.GenerateSingleDialog("bob");
                dialog.ShowEx();
                Find<TextBox>(dialog, "txtInput").Text = "hello bob";
                Find<Button>(dialog, "btnSend").PerformClick();

                var m = NMessagge.None;
                Connect2WcfEx.RunSync(sc => bob = sc.UserLogin(out m, "bob", "bob123", "zh", "0.0.0.0"));
                ChatData[] got = new ChatData[0];
                Assert.True(Pump(() =>
                {
                    Chat_Box_Templates[] boxes;
                    Connect2WcfEx.RunSync(sc => got = got.Concat(sc.GetMessage(out boxes, bob, DateTime.Now)).ToArray());
                    return got.Any(x => x.Msg_From == "alice" && x.Message == "hello bob");
                }));

                DateTime sent;
                Connect2WcfEx.RunSync(sc => sc.SendMessage(out sent, bob, "alice", new[] { "hi alice" }, "P2P"));
                var transcript = Find<TextBox>(dialog, "txtMessages");
                Assert.True(Pump(() => transcript.Text.Contains("hi alice")));
            }
            finally
            {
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
                Find<Button>(List.Singleton, "btnChartBar").PerformClick();
                Assert.True(Pump(() => DataAnalyse.Singleton != null && DataAnalyse.Singleton.Visible));
                var strip = Find<ToolStrip>(DataAnalyse.Singleton, "toolStrip");
                strip.Items["btnRegAna"].PerformClick();
                Assert.True(Pump(() => RegAnalyse.SingleTon != null && RegAnalyse.SingleTon.Visible
                    && Find<DataGridView>(RegAnalyse.SingleTon, "dgvData").Rows.Count > 0));
            }
            finally { SignOut(); }
        }
    }
}
