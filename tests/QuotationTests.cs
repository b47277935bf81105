/*
 * Drives the quotation program's windows and its Models data layer against a quotation service
 * hosted in this process on a port of its own. The tests check that saved settings come back after
 * a reload, that process and printing fees are worked out from their price tables, and that quote
 * windows reach a positive total. The constructor points WcfClient at that service and reloads the
 * demo user's data before each test, so a test reads whatever earlier saves left there. Windows
 * are shown on the test thread and driven by clicking their controls and calling
 * Application.DoEvents. Dialogs that would block are closed by WinForms timers, whose ticks run on
 * that same thread while the dialog pumps messages. One test also starts the client program's
 * server, signs in through the client's Login window and takes a box from its library back into a
 * quote window.
 */
using Login = Belvotra.PackMage.Chat.Login;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Belvotra.Quotation;
using Belvotra.Quotation.Modle;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.Quotation.Modle.ProductModle;
using Belvotra.Quotation.ServiceReference;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class QuotationTests
    {
        /// <summary>
        /// The quotation code of user "demo", passed to the data reloads, to the process editor and
        /// to the process lookups below.
        /// </summary>
        static readonly QuotCode Count = new QuotCode("demo", 1);
        const string Uri = "http://localhost:4218/QuotSvc.svc";
        /// <summary>
        /// Static, so it outlives the new instance xunit makes for each test, and read under the
        /// lock, so the service is hosted only once in a run.
        /// </summary>
        static bool _hosted;

        public QuotationTests()
        {
            // The quotation stand-in on a port of its own, once per test run, opened off the test's
            // synchronization context so that its calls do not wait for the blocked test thread.
            lock (typeof(QuotationTests))
                if (!_hosted)
                {
                    // Wait rethrows a hosting failure, wrapped in an AggregateException, inside
                    // the constructor. The test then fails before _hosted is set, and the next
                    // test tries again.
                    System.Threading.Tasks.Task.Run(() => Server.Program.Host(typeof(Server.QuotService), typeof(Server.IQuotSvcHost), Uri)).Wait();
                    _hosted = true;
                }
            WcfClient.UriString = Uri;
            Models.UserCode = new UserCode("demo");
            // The reload means each test sees the service's current data, including what earlier
            // tests saved.
            Models.Default.LoadAllDataAfterChangeSet(Count);
        }

        [Fact]
        public void PaperSettingSavedIsReadBack()
        {
            // The current row supplies Brand and Note, so the save appends one brand to the list
            // and replaces only the custom paper types.
            var old = Models.Default.GetPaperMByUserID("demo");
            bool saved = false;
            Models.Default.SaveUserPaperMain(new Quot_Paper_M
            {
                User_ID = "demo", Brand = old.Brand + ",测试牌", Custom_Type = "|特种纸_1_1.5", Group_UnActived = "", Note = old.Note
            }, () => saved = true);
            // Reading back after a reload shows what the service stored, not what was sent.
            Models.Default.LoadAllDataAfterChangeSet(Count);

            var back = Models.Default.GetPaperMByUserID("demo");
            Assert.True(saved);
            // Brand is a comma-separated list, and splitting it checks that the new name is a
            // whole entry.
            Assert.Contains("测试牌", back.Brand.Split(','));
            var custom = Models.Default.GetPaperTypeCustom(back.Custom_Type).Single();
            Assert.Equal("特种纸", custom.TypeName);
            Assert.True(custom.AllowSelfReverse);
            Assert.Contains(Models.Default.GetPaperTypeAvailable("demo"), x => x.TypeName == "特种纸");
        }

        [Fact]
        public void ProcessSavedInItsEditorPricesAQuote()
        {
            string name = "单张折页测试";
            // The using block disposes the editor even when an assertion in it fails.
            using (var form = BaseProcess.GetForm("gs99", "gs9903", name, Count))
            {
                form.IsNew = true;
                form.Show();
                // One pass of DoEvents runs the messages queued by Show before the price grid's
                // table is read.
                Application.DoEvents();
                var prices = (DataTable)((DataGridView)form.Controls.Find("dgvPrice", true)[0]).DataSource;
                // Every column of the first price row gets 0.02, so whichever column the fee
                // reads, the rate is 0.02.
                for (int i = 0; i < prices.Columns.Count; i++) prices.Rows[0][i] = "0.02";
                bool saved = false;
                // saved is asserted straight after the call, so the callback must run before
                // ActSaveEvent returns.
                form.ActSaveEvent(true, () => saved = true);
                Assert.True(saved);
            }

            var data = new Dictionary<string, DataSet>();
            // FillProcessDicData fills data keyed by process name. If the save never reached the
            // service, data[name] throws.
            Models.Default.FillProcessDicData(Count, new List<string> { name }, data);
            var fee = BaseProcess.BaseGetFee(name, data[name], new Dictionary<string, object>
            {
                { "部件数量", 50000 }, { name + "单张折数", 2 }, { "印张排数", 8 }
            });
            // 50000 parts, 2 folds each, at 0.02 a fold.
            Assert.Equal(2000, double.Parse(fee["工费"]), 6);
            // The fee description must show the rate the fee was worked out with.
            Assert.Contains("0.02", BaseProcess.BaseGetFeeDesc(name, fee, true));
        }

        [Fact]
        public void MainFormMenusOpenTheirScreens()
        {
            // This MainForm is the quotation program's own MDI main window, not the client's.
            using (var main = new MainForm())
            {
                main.Show();
                Application.DoEvents();
                // Each item is looked up among the drop-down items of the top menus, and Single
                // throws if a name is missing or appears twice.
                foreach (var name in new[] { "mnuPaperSet", "mnuProcessSet", "mnuFlow" })
                    main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()).Single(x => x.Name == name).PerformClick();
                Application.DoEvents();
                Assert.Contains(main.MdiChildren, x => x is PaperUserSet);
                Assert.Contains(main.MdiChildren, x => x is FlowDiagram);
                Assert.Contains(main.MdiChildren, x => x is ProcessSetting);
                // Opening the screens leaves this window registered as Models' MDI parent.
                Assert.Same(main, Models.Default.MDIParentForm);
            }
        }
    

        /// <summary>
        /// Unlike Forms.Find, the first match is cast directly. A match of the wrong type throws
        /// InvalidCastException, and no match throws an index error.
        /// </summary>
        static T Find<T>(Control root, string name) where T : Control
        {
            return (T)root.Controls.Find(name, true)[0];
        }

        static ToolStripItem Menu(MainForm main, string name)
        {
            return main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()).Single(x => x.Name == name);
        }

        /// <summary>Runs act; the message box it opens is closed from a timer and its text returned.</summary>
        static string MessageOf(System.Action act)
        {
            string text = null;
            // A System.Windows.Forms.Timer, so its ticks run on the test thread, here while act's
            // modal message box pumps messages.
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null) return;
                timer.Stop();
                // The message is read from the box form's private msgbox_text field. Where that
                // field does not exist, the form's caption Text is returned instead.
                var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                text = field == null ? box.Text : (string)field.GetValue(box);
                box.Close();
            };
            timer.Start();
            act();
            // Stopped here as well, for the case where act opened no box; text then stays null.
            timer.Stop();
            return text;
        }

        static void CheckAllPrints(Form quote)
        {
            // Only the CheckBoxes directly inside panPrint's child controls are ticked; deeper
            // ones are not.
            foreach (var chk in Find<Control>(quote, "panPrint").Controls.Cast<Control>().SelectMany(x => x.Controls.OfType<CheckBox>())) chk.Checked = true;
        }

        static PartModel NewProductQuote(MainForm main, string w, string h, string qty)
        {
            Menu(main, "mnuNewProduct").PerformClick();
            Application.DoEvents();
            // Each click adds a new MDI child, so Last is the quote just opened.
            var quote = main.MdiChildren.OfType<PartModel>().Last();
            Find<TextBox>(quote, "txtW").Text = w;
            Find<TextBox>(quote, "txtH").Text = h;
            Find<TextBox>(quote, "txtPdtQty").Text = qty;
            CheckAllPrints(quote);
            return quote;
        }

        static double QuotedTotal(Form quote)
        {
            Find<Button>(quote, "btnQuot").PerformClick();
            var desc = Find<Label>(quote, "lblResultDesc").Text;
            // IndexOf finds "总费用:", and +4 skips its four characters; the rest of the label must
            // parse as a double in the current culture.
            return double.Parse(desc.Substring(desc.IndexOf("总费用:") + 4));
        }

        [Fact]
        public void ProductIsQuotedToAPriceFromItsInput()
        {
            using (var main = new MainForm())
            {
                main.Show();
                Menu(main, "mnuPartSet").PerformClick();
                Application.DoEvents();
                var setting = main.MdiChildren.OfType<PartSetting>().Single();
                // The part setting screen shows a PartModel as the first control of panel1.
                Assert.IsType<PartModel>(Find<Panel>(setting, "panel1").Controls[0]);

                var quote = NewProductQuote(main, "210", "285", "10000");
                double total = QuotedTotal(quote);
                Assert.True(Find<ComboBox>(quote, "comResultList").Items.Count > 0);
                Assert.True(total > 0);
                Assert.True(Find<Control>(quote, "flpQuotResult").Controls.Count > 0);
                // Twice the quantity needs about twice the paper and press time.
                Find<TextBox>(quote, "txtPdtQty").Text = "20000";
                Assert.InRange(QuotedTotal(quote), total * 1.5, total * 2.5);
            }
        }

        [Fact]
        public void ProductWithoutSizeTakesTheScreensMessage()
        {
            using (var main = new MainForm())
            {
                main.Show();
                // The width is left empty while height and quantity are given.
                var quote = NewProductQuote(main, "", "285", "10000");
                var message = MessageOf(() => Find<Button>(quote, "btnQuot").PerformClick());
                // The message is compared word for word, and no result may be listed after it.
                Assert.Equal("部件[单张]还未输入成品尺寸！", message);
                Assert.Empty(Find<ComboBox>(quote, "comResultList").Items);
            }
        }

        static System.Drawing.PointF Pt(float x, float y) { return new System.Drawing.PointF(x, y); }

        [Fact]
        public void BoxChosenThroughSelectBoxIsPricedForTwoQuantities()
        {
            // Starts the client program's server. Its own WcfClient, separate from the quotation
            // one, is pointed at port 4214.
            Server.Program.Start();
            Belvotra.PackMage.Connect2WCF.WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            // alice's own 300 x 200 box in the box library, and her right to open it (given by the test).
            var lines = new Dictionary<int, BaseForDraw.Parts>
            {
                { 0, new BaseForDraw.Parts(0, Pt(0, 0), Pt(300, 0), BaseForDraw.LineAttribute.Solid) },
                { 1, new BaseForDraw.Parts(1, Pt(300, 0), Pt(300, 200), BaseForDraw.LineAttribute.Solid) },
                { 2, new BaseForDraw.Parts(2, Pt(300, 200), Pt(0, 200), BaseForDraw.LineAttribute.Solid) },
                { 3, new BaseForDraw.Parts(3, Pt(0, 200), Pt(0, 0), BaseForDraw.LineAttribute.Solid) },
            };
            // Parts.OutPut turns the four solid lines into the box's text, and a BoxID block
            // naming QB01 is appended to it.
            string pb = BaseForDraw.Parts.OutPut(lines, System.Drawing.PointF.Empty, out Dictionary<int, int> trans) + "$\r\nBoxID{QB01}\r\n$\r\n";
            var m = Connect2WCF.ServiceReference.NMessagge.None;
            Connect2WCF.ServiceReference.UserCode alice = null;
            Connect2WCF.Connect2WcfEx.RunSync(sc => alice = sc.UserLogin(out m, "alice", "alice123", "zh", "0.0.0.0"));
            // The box is stored under alice's sign-in. She is signed out again before the client's
            // Login window signs her in.
            Connect2WCF.Connect2WcfEx.RunSync(sc => sc.ReceiveDs(alice, "QB01", pb));
            Connect2WCF.Connect2WcfEx.RunSync(sc => sc.Logout(alice));
            Server.WcfService.Grant("alice", "Editbox", "QB01");
            // The notice before the box choice is closed as the user would.
            var notice = new Timer { Interval = 200 };
            // Each tick closes every open notice window, for the whole test rather than only once.
            notice.Tick += (s, e) => { foreach (var f in Application.OpenForms.OfType<NoticeBoxQuotProgress>().ToList()) f.Close(); };
            notice.Start();
            try
            {
                using (var main = new MainForm())
                {
                    main.Show();
                    Menu(main, "mnuNewBox").PerformClick();
                    Application.DoEvents();
                    var quote = main.MdiChildren.OfType<PartModelForBox>().Single();
                    Find<Button>(quote, "btnToPM").PerformClick();
                    // The client's sign-in, then its box editor with the box library.
                    Login login = null;
                    Assert.True(Forms.Pump(() => (login = Application.OpenForms.OfType<Login>().FirstOrDefault(f => f.Visible)) != null), "sign-in");
                    Find<TextBox>(login, "txtAccount").Text = "alice";
                    Find<TextBox>(login, "txtPassword").Text = "alice123";
                    Find<Button>(login, "btnLoginPmg").PerformClick();
                    // Waits until the library is visible and its templates hold QB01, so that
                    // opening the box by name can succeed.
                    Assert.True(Forms.Pump(() => Application.OpenForms.OfType<Client.BoxLibrary>().Any(f => f.Visible)
                        && Common.Boxes2WCF.ChatBoxTemplates.ContainsKey("QB01")), "box library");
                    var lib = Application.OpenForms.OfType<Client.BoxLibrary>().First();
                    Find<TextBox>(lib, "txtBoxName").Text = "QB01";
                    Find<Button>(lib, "btnOpen").PerformClick();
                    // The box comes back to the quote window that asked for it, at its spread size.
                    Assert.True(Forms.Pump(() => Find<TextBox>(quote, "txtW").Text == "300"), "box back: " + Find<TextBox>(quote, "txtW").Text);
                    Assert.Equal("200", Find<TextBox>(quote, "txtH").Text);

                    CheckAllPrints(quote);
                    Find<TextBox>(quote, "txtPdtQty").Text = "5000";
                    double total = QuotedTotal(quote);
                    Assert.True(Find<Control>(quote, "flpQuotResult").Controls.Count > 0);
                    Find<TextBox>(quote, "txtPdtQty").Text = "10000";
                    double twice = QuotedTotal(quote);
                    // Twice the boxes cost more, but less than twice: the plates are paid once.
                    Assert.InRange(twice, total * 1.05, total * 2);
                }
            }
            finally
            {
                // The finally block closes the client's windows and resets the client's static
                // state, so later tests in the run do not see this sign-in or box.
                notice.Stop();
                foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is Client.EditBox || f is Client.BoxLibrary || f is Client.MainForm || f is Login).ToList())
                    f.Close();
                if (Connect2WCF.Connect2WCF.User != null) Connect2WCF.Connect2WcfEx.RunSync(sc => sc.Logout(Connect2WCF.Connect2WCF.User));
                Connect2WCF.Connect2WCF.User = null;
                Client.Program.QuotationIntPtr = System.IntPtr.Zero;
                Client.Program.App.MainForm = null;
                Common.Boxes2WCF.ChatBoxTemplates.Clear();
                Client.MainForm.MainShare.BoxExpList.Clear();
            }
        }

        [Fact]
        public void ProductWithDoubleSidedTapeIsPriced()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var quote = NewProductQuote(main, "210", "285", "10000");
                double plain = QuotedTotal(quote);
                // The user chooses 贴双面胶 among the processes, ticks it and gives its two strips.
                var chooser = new Timer { Interval = 200 };
                chooser.Tick += (s, e) =>
                {
                    // The tick runs while the chooser opened by btnCommon is modal. It picks 贴双面胶,
                    // adds it to the common processes and confirms.
                    var dlg = Application.OpenForms.OfType<ProcessChooser>().FirstOrDefault();
                    if (dlg == null) return;
                    chooser.Stop();
                    Find<ListView>(dlg, "lvwAll").Items.Cast<ListViewItem>().Single(x => x.Text == "贴双面胶").Selected = true;
                    Find<Button>(dlg, "btnAdd2Common").PerformClick();
                    Find<Button>(dlg, "btnOK").PerformClick();
                };
                chooser.Start();
                Find<Button>(quote, "btnCommon").PerformClick();
                // Stopped here in case the chooser never opened.
                chooser.Stop();
                var tick = Find<CheckBox>(quote, "chkgs1503");
                // OnClick is invoked by reflection so that the box's Click handlers run as for a
                // user; setting Checked alone raises CheckedChanged but not Click.
                typeof(CheckBox).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(tick, new object[] { System.EventArgs.Empty });
                // Two strip lengths, separated by a semicolon. Worked: 10000 × 0.01 + 10000 ×
                // 0.005 = 150 is added to the plain total.
                Find<Control>(quote, "pan双面胶长度").Controls.OfType<ComboBox>().Single().Text = "30;20";
                // The stand-in's 贴双面胶: 10000 parts, the first strip at 0.01 and the other at half of it.
                Assert.Equal(plain + 150, QuotedTotal(quote), 6);
            }
        }

        [Fact]
        public void DoubleSidedTapeReadsThePriceOfItsQuantityGrade()
        {
            // The stand-in's 贴双面胶 with its loss set with the price: each quantity grade
            // (<3000, 3000-10000, >=10000) has 单价, 固定损耗 and 损耗% columns.
            var data = new Dictionary<string, DataSet>();
            Models.Default.FillProcessDicData(Count, new List<string> { "gs1503" }, data);
            var ds = data["gs1503"];
            // Turning on HasLoss and LossWithPrice makes the loss be read from the price row
            // itself.
            ds.Tables["LossEx_M"].Rows[0]["HasLoss"] = "True";
            ds.Tables["LossEx_M"].Rows[0]["LossWithPrice"] = "True";
            var prices = ds.Tables["Past2SidedTape_D"];
            prices.Rows.Clear();
            // The columns are replaced by F0 to F8: three grades of three values each. Worked:
            // 5000 falls in the 3000-10000 grade, columns F3 to F5 (0.015, 40, 2), and 5000 ×
            // 0.015 = 75.
            prices.Columns.Clear();
            var row = new object[] { "0.02", "50", "3", "0.015", "40", "2", "0.01", "30", "1" };
            for (int i = 0; i < row.Length; i++) prices.Columns.Add("F" + i);
            prices.Rows.Add(row);
            var fee = BaseProcess.BaseGetFee("gs1503", ds, new Dictionary<string, object>
            {
                { "部件数量", 5000 }, { "部件展开尺寸", new System.Drawing.SizeF(300, 200) },
                { "gs1503双面胶长度", "30" }, { "gs1503贴双面胶方式", "手贴" }
            });
            // 5000 parts, one strip by hand at the second grade's 0.015.
            Assert.Equal(75, double.Parse(fee["工费"]), 6);
        }

        [Fact]
        public void BoardWithoutPrintKeepsTheOtherBoardsPrintFee()
        {
            // A layout of two boards (not big/small), only board A printed on 四色机.
            var data = new DATA();
            // The key is the DataKey "4_K" plus board "A". Board B has no entry, and its absence
            // must not lose A's fee.
            data.印刷工序核价结果.Add("4_K_A", new Dictionary<string, List<Dictionary<string, string>>>
            {
                { "四色机", new List<Dictionary<string, string>> { new Dictionary<string, string> { { "工费", "1200" }, { "自翻版", "False" }, { "版费", "4*100" }, { "印工", "4*10*80" } } } }
            });
            var tie = new TieComplex { Data = data, DataKey = "4_K", IsBigSmallBoard = false };
            var print = tie.GetPrintFee("四色机");
            Assert.Equal(1200, print.Item1);
            // The amount comes from 工费, and the description joins the plate fee and the press work
            // with "+".
            Assert.Contains("版费4*100+印工4*10*80", print.Item2);
        }

        [Fact]
        public void ProcessRenameSavedKeepsTheUsersCurrency()
        {
            var set = Models.Default.GetUserSettingByUserID("demo");
            // The rename list is saved unchanged with no callback. The reload then shows whether
            // the currency and Bite survived a save of the rename alone.
            Models.Default.SaveProcessRenameOnly(set.ProcessRename, null);
            Models.Default.LoadAllDataAfterChangeSet(Count);

            var back = Models.Default.GetUserSettingByUserID("demo");
            Assert.Equal("人民币,CNY,元,¥", back.Currency.ToString());
            Assert.Equal(10, back.Bite);
        }

        [Fact]
        public void BoxWithoutColoursIsPricedWithoutAPress()
        {
            using (var main = new MainForm())
            {
                main.Show();
                Menu(main, "mnuNewBox").PerformClick();
                Application.DoEvents();
                var quote = main.MdiChildren.OfType<PartModelForBox>().Single();
                // Hands the quote window a 300 × 200 box of one composition directly, as if it had
                // come back from the client.
                quote.DoAfterGetBoxData(new BoxPartElement { SpreadSize = new System.Drawing.SizeF(300, 200), SheetSize = new System.Drawing.Size(300, 200), Compositions = { new BoxComposition { BoxCount = 1 } } });
                // The user gives the box no colours: the presses are hidden and none is chosen.
                foreach (var name in new[] { "txtFrontBaseColor", "txtBackBaseColor" })
                {
                    var txt = Find<TextBox>(quote, name);
                    txt.Text = "0";
                    // Validated is normally raised only when focus leaves the box, so OnValidated
                    // is called directly to run its handlers.
                    typeof(Control).GetMethod("OnValidated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(txt, new object[] { System.EventArgs.Empty });
                }
                Find<TextBox>(quote, "txtPdtQty").Text = "5000";
                Assert.True(QuotedTotal(quote) > 0);
                Assert.True(Find<Control>(quote, "flpQuotResult").Controls.Count > 0);
            }
        }

        [Fact]
        public void ProductWithoutColoursIsPricedWithoutAPress()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var quote = NewProductQuote(main, "210", "285", "10000");
                // Only the front colour is set here, and Validated is not raised, unlike in the
                // box test.
                Find<TextBox>(quote, "txtFrontBaseColor").Text = "0";
                Assert.True(QuotedTotal(quote) > 0);
                Assert.True(Find<Control>(quote, "flpQuotResult").Controls.Count > 0);
            }
        }
    }
}
