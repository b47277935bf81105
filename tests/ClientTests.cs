/*
 * Drives the client program's forms against the server started in this process. Each test signs
 * in, clicks menu items and buttons, and pumps the test thread's message queue until a condition
 * holds, then checks the windows and what the server stored. Helpers such as SignIn, Pump, Find
 * and CloseMessageBoxes come from the statically imported Forms class. Rights and orders are
 * granted through Server.WcfService partway through a test, so the same action can be seen refused
 * and then allowed. Dispose clears the static box list and signs the user out.
 */
using Login = Belvotra.PackMage.Chat.Login;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Belvotra.PackMage.Tests.Forms;

namespace Belvotra.PackMage.Tests
{
    // The client program (021) against the stand-in server, started in this process. Its windows
    // run on the test thread, whose message queue the tests pump, as Application.Run would.
    [Collection("WcfServer")]
    public class ClientTests : IDisposable
    {
        /// <summary>
        /// xUnit creates a new instance for each test, so this runs before every test. It starts
        /// the server, points WcfClient at port 4214, then calls InitPublicField before InitHooks.
        /// The fixed port is why the assembly turns off parallel test runs.
        /// </summary>
        public ClientTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Program.InitPublicField();
            Program.InitHooks();
        }

        // Each test signs out, so the next one's sign-in is not taken for a second session.
        public void Dispose()
        {
            // The box library keeps the signed-in user's boxes in a static list; the next test's user starts without them.
            Boxes2WCF.ChatBoxTemplates.Clear();
            var user = Connect2WCF.Connect2WCF.User;
            // Only a signed-in user is logged out; tests that never signed in leave User null.
            if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
            Connect2WCF.Connect2WCF.User = null;
        }

        /// <summary>
        /// The client's application context; its MainForm moves from the Login window to MainForm
        /// after sign-in.
        /// </summary>
        static ApplicationContext App { get { return Program.App; } }

        // Signs in through the Login window as Main opens it.
        [Fact]
        public void SignInThroughTheLoginWindowOpensTheMainWindowAsTheSignedInUser()
        {
            // Installs a Windows Forms synchronization context on the test thread, so work posted
            // back to the forms lands in the queue that Pump drains.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Program.InitLogin();
            var login = new Login();
            // The Login window is made the context's main form, so the check below can see it
            // replaced by MainForm.
            App.MainForm = login;
            login.Show();
            Find<TextBox>(login, "txtAccount").Text = "alice";
            Find<TextBox>(login, "txtPassword").Text = "alice123";
            Find<Button>(login, "btnLoginPmg").PerformClick();
            // The context's main form must become a MainForm and be visible.
            Assert.True(Pump(() => App.MainForm is MainForm && App.MainForm.Visible));
            try
            {
                // The main window is closed even when the user check fails.
                Assert.Equal("alice", Program.Data.User.Code1);
            }
            finally { App.MainForm.Close(); }
        }

        // True when the picture shows a box's lines (red or blue), not only the blank square.
        static bool Drawn(Image img)
        {
            // Scans every pixel and stops at the first coloured one. Grey shades have R = G = B,
            // so a pixel like red (255, 0, 0), whose channels differ, counts as drawn.
            using (var bmp = new Bitmap(img))
                return Enumerable.Range(0, bmp.Width * bmp.Height).Select(i => bmp.GetPixel(i % bmp.Width, i / bmp.Width)).Any(c => c.R != c.G || c.G != c.B);
        }

        // Opens the box library from the main menu at a level of the tree, and gives its box list.
        static ListView OpenLevel(MainForm main, string levelNo)
        {
            // Waits until the library's list data and list view are loaded before opening the
            // library.
            Assert.True(Pump(() => Boxes2WCF.LvData != null && Boxes2WCF.BoxLv != null));
            Find<ToolStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().First(x => x.Name == "menuBoxLib").PerformClick();
            var tree = Find<TreeView>(BoxLibrary.Singleton, "tvBoxType");
            TreeNode level = null;
            // Searches the whole tree by key until the node named levelNo appears; the assignment
            // inside the lambda keeps it.
            Assert.True(Pump(() => (level = tree.Nodes.Find(levelNo, true).FirstOrDefault()) != null));
            // Selecting the node fills lvBoxList; callers pump until its items arrive.
            tree.SelectedNode = level;
            return Find<ListView>(BoxLibrary.Singleton, "lvBoxList");
        }

        [Fact]
        public void BoxLibraryListsTheBoxesOfALevelFromTheServer()
        {
            var main = SignIn("alice", "alice123");
            // Not in the local library yet: its picture stays blank until 更新盒型 fetches its file.
            File.Delete(BoxLibrary.SysBoxFilePath("TE0001"));
            try
            {
                var list = OpenLevel(main, "0101");
                var lib = BoxLibrary.Singleton;
                // Waits for the list to fill, then expects exactly one item, TE0001.
                Assert.True(Pump(() => list.Items.Count > 0));
                Assert.Equal(new[] { "TE0001" }, list.Items.OfType<ListViewItem>().Select(x => x.Text).ToArray());

                // The picture is the image at the single item's index, or null while there is no
                // single item or its index is 0 or below.
                Func<Image> picture = () => list.Items.Count == 1 && list.Items[0].ImageIndex > 0 ? list.LargeImageList.Images[list.Items[0].ImageIndex] : null;
                Assert.True(Pump(() => picture() != null));
                // Before the update, the picture holds no coloured pixel.
                Assert.False(Drawn(picture()));
                Find<Button>(lib, "btnUpdataBox").PerformClick();
                // Pumps after btnUpdataBox until the item's picture shows coloured lines.
                Assert.True(Pump(() => picture() != null && Drawn(picture())));
                list.Items[0].Selected = true;
                // Selecting the item puts a drawn picture in pictboxImg2, checked without pumping.
                Assert.True(Drawn(Find<PictureBox>(lib, "pictboxImg2").Image));
            }
            finally
            {
                // The library is a singleton, so it is closed here in case it stays open for the
                // next test.
                BoxLibrary.Singleton.Close();
                main.Close();
            }
        }
    
        [Fact]
        public void BoxLibraryOpensAtItsDesignedSizeWithItsButtonsInView()
        {
            var main = SignIn("alice", "alice123");
            try
            {
                Find<ToolStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().First(x => x.Name == "menuBoxLib").PerformClick();
                var lib = BoxLibrary.Singleton;
                Assert.True(Pump(() => lib.Visible));
                // Pumps for half a second with a condition that never holds, letting layout
                // finish; the false result is ignored.
                Pump(() => false, 500);
                // The library window must be more than 300 pixels in each direction.
                Assert.True(lib.Width > 300 && lib.Height > 300, lib.Size.ToString());
                foreach (var name in new[] { "btnOpen", "btnUpdataBox", "txtName" })
                {
                    var c = Find<Control>(lib, name);
                    // Each control's client area is mapped to the screen and back into the
                    // library's client coordinates, so nested controls are measured in one space.
                    // The whole rectangle must lie inside the library's client area.
                    var r = lib.RectangleToClient(c.RectangleToScreen(c.ClientRectangle));
                    Assert.True(lib.ClientRectangle.Contains(r), name + " at " + r + " in " + lib.ClientRectangle);
                }
            }
            finally
            {
                BoxLibrary.Singleton.Close();
                main.Close();
            }
        }

        // 选定盒型 spends the user's paid order on the rights to the boxes selected; without one it is off
        // and the box stays shut.
        [Fact]
        public void SelectedBoxIsActivatedOnlyWithAPaidOrder()
        {
            var main = SignIn("carol", "carol123");
            var user = Connect2WCF.Connect2WCF.User;
            // Reads carol's purchase orders from the server on each call, so Unused_Box_Qty
            // reflects any spending.
            Func<P_Get_Purchase_OrderResult[]> orders = () => { P_Get_Purchase_OrderResult[] o = null; Connect2WcfEx.RunSync(sc => o = sc.GetPurchaseOrder(user)); return o; };
            Func<bool, ToolStripItem> selectTE0001 = enabled =>
            {
                // Opens level 0101, waits for the single TE0001 item (matched by its Tag), selects
                // it, and pumps until the mSelectedBox item's Enabled equals the expected value.
                var list = OpenLevel(main, "0101");
                Assert.True(Pump(() => list.Items.Count == 1 && "TE0001".Equals(list.Items[0].Tag)));
                list.Items[0].Selected = true;
                var menu = list.ContextMenuStrip.Items.Find("mSelectedBox", true).First();
                Assert.True(Pump(() => menu.Enabled == enabled));
                return menu;
            };
            Func<EditBox> shown = () => Application.OpenForms.OfType<EditBox>().FirstOrDefault(f => f.Visible);
            try
            {
                selectTE0001(false);
                var closer = CloseMessageBoxes();
                // With no order, opening the box must leave no editor shown.
                Find<Button>(BoxLibrary.Singleton, "btnOpen").PerformClick();
                Assert.False(closer.Enabled);
                Assert.Null(shown());
                BoxLibrary.Singleton.Close();

                // After one box is selected, the test expects 1 unused box left out of the 2
                // granted here.
                Server.WcfService.GrantOrder("carol", 2);
                var selected = selectTE0001(true);
                closer = CloseMessageBoxes();
                selected.PerformClick();
                Assert.True(Pump(() => !closer.Enabled && orders().Sum(o => o.Unused_Box_Qty) == 1));
                Find<Button>(BoxLibrary.Singleton, "btnOpen").PerformClick();
                Assert.True(Pump(() => shown() != null));
                Assert.Equal("TE0001", shown().ShareEditItems.BoxStruct.NBox.BoxNo);

                // 全盒型年授权激活 spends the licence left on CL0001, not again on TE0001.
                Find<Button>(BoxLibrary.Singleton, "btnActivation").PerformClick();
                string right = "";
                // Polls the server until GetRightEditboxNew for CL0001 returns a non-empty string;
                // after that, no unused boxes may remain.
                Assert.True(Pump(() => { Connect2WcfEx.RunSync(sc => right = sc.GetRightEditboxNew(user, "CL0001")); return right != ""; }));
                Assert.Equal(0, orders().Sum(o => o.Unused_Box_Qty));
            }
            finally
            {
                // Every editor is closed and the shared box list is emptied, so the next test
                // starts with no box in hand.
                foreach (var f in Application.OpenForms.OfType<EditBox>().ToList()) f.Close();
                MainForm.MainShare.BoxExpList.Clear();
                BoxLibrary.Singleton.Close();
                main.Close();
            }
        }

        [Fact]
        public void ExitSignsOutSoTheNextStartIsNotTakenForASecondSession()
        {
            var main = SignIn("alice", "alice123");
            Find<ToolStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().First(x => x.Name == "menuExit").PerformClick();
            // menuExit disposes the main window before PerformClick returns.
            Assert.True(main.IsDisposed);

            var m = NMessagge.None;
            UserCode again = null;
            // Signs in again directly through the service with the same account; a Success message
            // shows the earlier session ended.
            Connect2WcfEx.RunSync(sc => again = sc.UserRequestLogin(out m, "alice", "alice123", "zh", "0.0.0.0"));
            // The new user is kept so that Dispose logs it out; when the call returns null, the
            // old one stays.
            Connect2WCF.Connect2WCF.User = again ?? Connect2WCF.Connect2WCF.User;
            Assert.Equal(NMessagge.Success, m);
        }

        [Fact]
        public void BoxLibraryDeletesTheUsersOwnBoxOnTheServer()
        {
            var main = SignIn("bob", "bob123");
            // Stores a box named BobBox1 on the server for bob, with the body text "pb".
            Connect2WcfEx.RunSync(sc => sc.ReceiveDs(Connect2WCF.Connect2WCF.User, "BobBox1", "pb"));
            try
            {
                var lib = BoxLibrary.Singleton;
                lib.Show();
                var tree = Find<TreeView>(lib, "tvBoxType");
                Func<TreeNodeCollection, TreeNode> mine = null;
                // Searches the tree depth first for the first node tagged MYL. The delegate is
                // declared as null first so the lambda can call itself.
                mine = ns => ns.OfType<TreeNode>().Select(n => "MYL".Equals(n.Tag) ? n : mine(n.Nodes)).FirstOrDefault(n => n != null);
                // Waits until the static box list holds BobBox1 and the MYL node exists.
                Assert.True(Pump(() => Boxes2WCF.ChatBoxTemplates.ContainsKey("BobBox1") && mine(tree.Nodes) != null));
                tree.SelectedNode = mine(tree.Nodes);
                var list = Find<ListView>(lib, "lvBoxList");
                Assert.True(Pump(() => list.Items.Count == 1 && "BobBox1".Equals(list.Items[0].Tag)));
                list.Items[0].Selected = true;
                list.ContextMenuStrip.Items.Find("mDelete", true).First().PerformClick();

                Assert.True(Pump(() => list.Items.Count == 0));
                ChatBox[] left = null;
                // The server's list of bob's boxes must no longer hold one described as BobBox1.
                Connect2WcfEx.RunSync(sc => left = sc.GetMyBoxTemplates(Connect2WCF.Connect2WCF.User));
                Assert.DoesNotContain(left, b => b.Description == "BobBox1");
            }
            finally
            {
                BoxLibrary.Singleton.Close();
                main.Close();
            }
        }

        [Fact]
        public void TextureScreenOpensOnlyWithTheTextureRightForTheBoxInHand()
        {
            var main = SignIn("alice", "alice123");
            var share = MainForm.MainShare;
            try
            {
                var box = new BoxListStruct();
                box.Box.NBox.BoxNo = "TX0001";
                // A box numbered TX0001 goes into slot 0 of the shared box list and becomes the
                // current box through NowIndex 0.
                share.BoxExpList[0] = box;
                share.NowIndex = 0;
                var menu = Find<ToolStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().First(x => x.Name == "menuTexture");

                // Without the right the screen stays shut (the refusal is shown in a message box,
                // which the test closes as the user would).
                CloseMessageBoxes();
                menu.PerformClick();
                Assert.False(Application.OpenForms.OfType<TextureSetting>().Any());

                // Grants the Texture right for TX0001; the same menu click must then open a
                // visible TextureSetting.
                Server.WcfService.Grant("alice", "Texture", "TX0001");
                menu.PerformClick();
                Assert.True(Pump(() => Application.OpenForms.OfType<TextureSetting>().Any(f => f.Visible)));
            }
            finally
            {
                share.BoxExpList.Clear();
                // The shared list and its index are reset before the windows close, so later tests
                // start with no current box.
                share.NowIndex = -1;
                foreach (var f in Application.OpenForms.OfType<TextureSetting>().ToList()) f.Close();
                main.Close();
            }
        }
    }
}
