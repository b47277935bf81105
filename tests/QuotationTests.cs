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
        static readonly QuotCode Count = new QuotCode("demo", 1);
        const string Uri = "http://localhost:4218/QuotSvc.svc";
        static bool _hosted;

        public QuotationTests()
        {
            // The quotation stand-in on a port of its own, once per test run, opened off the test's
            // synchronization context so that its calls do not wait for the blocked test thread.
            lock (typeof(QuotationTests))
                if (!_hosted)
                {
                    System.Threading.Tasks.Task.Run(() => Server.Program.Host(typeof(Server.QuotService), typeof(Server.IQuotSvcHost), Uri)).Wait();
                    _hosted = true;
                }
            // As in MultiLangServer: a WCF call from a thread holding the WinForms context may wait out its timeout under Mono.
            WindowsFormsSynchronizationContext.AutoInstall = false;
            WcfClient.UriString = Uri;
            Models.UserCode = new UserCode("demo");
            Models.Default.LoadAllDataAfterChangeSet(Count);
        }

        [Fact]
        public void PaperSettingSavedIsReadBack()
        {
            var old = Models.Default.GetPaperMByUserID("demo");
            bool saved = false;
            Models.Default.SaveUserPaperMain(new Quot_Paper_M
            {
                User_ID = "demo", Brand = old.Brand + ",测试牌", Custom_Type = "|特种纸_1_1.5", Group_UnActived = "", Note = old.Note
            }, () => saved = true);
            Models.Default.LoadAllDataAfterChangeSet(Count);

            var back = Models.Default.GetPaperMByUserID("demo");
            Assert.True(saved);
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
            using (var form = BaseProcess.GetForm("gs99", "gs9903", name, Count))
            {
                form.IsNew = true;
                form.Show();
                Application.DoEvents();
                var prices = (DataTable)((DataGridView)form.Controls.Find("dgvPrice", true)[0]).DataSource;
                for (int i = 0; i < prices.Columns.Count; i++) prices.Rows[0][i] = "0.02";
                bool saved = false;
                form.ActSaveEvent(true, () => saved = true);
                Assert.True(saved);
            }

            var data = new Dictionary<string, DataSet>();
            Models.Default.FillProcessDicData(Count, new List<string> { name }, data);
            var fee = BaseProcess.BaseGetFee(name, data[name], new Dictionary<string, object>
            {
                { "部件数量", 50000 }, { name + "单张折数", 2 }, { "印张排数", 8 }
            });
            // 50000 parts, 2 folds each, at 0.02 a fold.
            Assert.Equal(2000, double.Parse(fee["工费"]), 6);
            Assert.Contains("0.02", BaseProcess.BaseGetFeeDesc(name, fee, true));
        }

        [Fact]
        public void MainFormMenusOpenTheirScreens()
        {
            using (var main = new MainForm())
            {
                main.Show();
                Application.DoEvents();
                foreach (var name in new[] { "mnuPaperSet", "mnuProcessSet", "mnuFlow" })
                    main.MainMenuStrip.Items.Cast<ToolStripMenuItem>().SelectMany(x => x.DropDownItems.Cast<ToolStripItem>()).Single(x => x.Name == name).PerformClick();
                Application.DoEvents();
                Assert.Contains(main.MdiChildren, x => x is PaperUserSet);
                Assert.Contains(main.MdiChildren, x => x is FlowDiagram);
                Assert.Contains(main.MdiChildren, x => x is ProcessSetting);
                Assert.Same(main, Models.Default.MDIParentForm);
            }
        }
    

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
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                var box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name.Contains("MessageBox"));
                if (box == null) return;
                timer.Stop();
                var field = box.GetType().GetField("msgbox_text", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                text = field == null ? box.Text : (string)field.GetValue(box);
                box.Close();
            };
            timer.Start();
            act();
            timer.Stop();
            return text;
        }

        static void CheckAllPrints(Form quote)
        {
            foreach (var chk in Find<Control>(quote, "panPrint").Controls.Cast<Control>().SelectMany(x => x.Controls.OfType<CheckBox>())) chk.Checked = true;
        }

        static PartModel NewProductQuote(MainForm main, string w, string h, string qty)
        {
            Menu(main, "mnuNewProduct").PerformClick();
            Application.DoEvents();
            var quote = main.MdiChildren.OfType<PartModel>().Last();
            Find<TextBox>(quote, "txtW").Text = w;
            Find<TextBox>(quote, "txtH").Text = h;
            Find<TextBox>(quote, "txtPdtQty").Text = qty;
            CheckAllPrints(quote);
            return quote;
        }

        static double QuotedTotal(PartModel quote)
        {
            Find<Button>(quote, "btnQuot").PerformClick();
            var desc = Find<Label>(quote, "lblResultDesc").Text;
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
                var quote = NewProductQuote(main, "", "285", "10000");
                var message = MessageOf(() => Find<Button>(quote, "btnQuot").PerformClick());
                Assert.Equal("部件[单张]还未输入成品尺寸！", message);
                Assert.Empty(Find<ComboBox>(quote, "comResultList").Items);
            }
        }

        [Fact]
        public void BoxFromTheMainProgramIsQuotedToAPrice()
        {
            using (var main = new MainForm())
            {
                main.Show();
                var box = new BoxPartElement
                {
                    SpreadSize = new System.Drawing.Size(300, 200),
                    SheetSize = new System.Drawing.Size(700, 500),
                    Compositions = { new BoxComposition { BoxCount = 4, CompositionImageInSmall = new System.Drawing.Bitmap(8, 8), CompositionImageInBig = new System.Drawing.Bitmap(8, 8) } }
                };
                // The entry the main program calls with a laid-out box (no quote window yet: a new one).
                Setting.BoxQuotationToQuot(System.IntPtr.Zero, box);
                Application.DoEvents();
                var quote = main.MdiChildren.OfType<PartModelForBox>().Single();
                Assert.Equal("300", Find<TextBox>(quote, "txtW").Text);
                CheckAllPrints(quote);

                quote.Quot(new Dictionary<string, dynamic> { { "产品数量", 5000 } });
                quote.InitcomResultList(Fraction.Zero);
                var desc = Find<Label>(quote, "lblResultDesc").Text;
                Assert.True(double.Parse(desc.Substring(desc.IndexOf("总费用:") + 4)) > 0);
                Assert.True(Find<Control>(quote, "flpQuotResult").Controls.Count > 0);
            }
        }
    }
}
