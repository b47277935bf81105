using Belvotra.PackMage.Client;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.PdfReference.Read;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using static Belvotra.PackMage.Tests.Forms;

namespace Belvotra.PackMage.Tests
{
    // The manual layout screen (021) against the stand-in server, started in this process; its
    // window runs on the test thread, whose message queue the tests pump.
    [Collection("WcfServer")]
    public class ManualLayoutTests : IDisposable
    {
        // A 100 x 50 box (four cut edges, a fold down the middle) and a 60 x 40 one.
        const string Box1 = "line:0,0,100,0;line:100,0,100,50;line:100,50,0,50;line:0,50,0,0;line:50,0,50,50|solid;solid;solid;solid;dash";
        const string Box2 = "line:0,0,60,0;line:60,0,60,40;line:60,40,0,40;line:0,40,0,0|solid;solid;solid;solid";
        readonly string _pdf = Path.Combine(Path.GetTempPath(), "layout-" + Guid.NewGuid().ToString("N") + ".pdf");

        public ManualLayoutTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Program.InitPublicField();
            Program.InitHooks();
            var m = NMessagge.None;
            UserCode user = null;
            Connect2WcfEx.RunSync(sc => user = sc.UserLogin(out m, "alice", "alice123", "zh", "0.0.0.0"));
            Connect2WCF.Connect2WCF.User = user;
            // The boxes in work, as the box editor leaves them: box 0 is the one in hand.
            var share = MainForm.MainShare;
            Clear(share);
            share.BoxExpList[0] = new BoxListStruct("ML1.PB", Box1, BoxComeWay.EnableEdit);
            share.BoxExpList[1] = new BoxListStruct("ML2.PB", Box2, BoxComeWay.EnableEdit);
            for (int i = 0; i < 2; i++)
            {
                var item = share.BoxExpList[i];
                item.Box.NBox.BoxNo = item.BoxName;
                share.BoxExpList[i] = item;
                share.OrgBoxExpList[i] = item.BoxExp;
            }
            share.NowIndex = 0;
        }

        public void Dispose()
        {
            if (!ManualLayout.Singleton.IsDisposed) ManualLayout.Singleton.Dispose();
            Clear(MainForm.MainShare);
            var user = Connect2WCF.Connect2WCF.User;
            if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
            Connect2WCF.Connect2WCF.User = null;
            File.Delete(_pdf);
        }

        static void Clear(MainForm.ShareData share)
        {
            share.BoxExpList.Clear();
            share.OrgBoxExpList.Clear();
            share.LayoutResultList.Clear();
            share.CardboardSize = System.Drawing.SizeF.Empty;
            share.NowIndex = -1;
        }

        static void Click(ManualLayout form, string menu, string item)
        {
            var strip = Find<MenuStrip>(form, "menuStripMain");
            ((ToolStripMenuItem)strip.Items[menu]).DropDownItems[item].PerformClick();
        }

        static BoxExpPicControl Sheet(ManualLayout form)
        {
            return Find<BoxExpPicControl>(form, "expBox");
        }

        // Opens the layout as the box editor's Sort button does: the box in hand on the sheet.
        static ManualLayout Open()
        {
            // The windows' calls complete on this thread (set in the test: set in the constructor, xunit
            // would wrap it and wait after the test for calls left running, on a queue no one pumps).
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            var form = ManualLayout.Singleton;
            form.ShowLayout();
            Assert.True(Pump(() => form.Visible));
            return form;
        }

        // Lays the box in hand out twice (step and repeat, one row of two) on a 1000 x 700 sheet.
        static ManualLayout LayOutTwoBoxes()
        {
            var form = Open();
            Click(form, "EditToolStripMenuItem", "SelectAllAToolStripMenuItem");
            Find<NumericUpDown>(form, "numRows").Value = 1;
            Find<NumericUpDown>(form, "numCols").Value = 2;
            using (CloseMessageBoxes()) Find<Button>(form, "btnAarrange").PerformClick();
            return form;
        }

        /// <summary>The paths of one PDF layer (/MCn ... EMC), each as its points in millimetres, y down.</summary>
        internal static List<List<System.Drawing.PointF>> Paths(string file, string layer)
        {
            var tokens = new List<string>();
            float height = 0;
            var reader = new PdfReader(file);
            try
            {
                reader.StepReadLineExp = (t, h) => { tokens.Add(t); height = h; };
                reader.ReadData(true);
            }
            finally { reader.CloseFile(); }
            const float pt = 72 / 25.4f;
            var paths = new List<List<System.Drawing.PointF>>();
            var nums = new List<float>();
            for (int i = tokens.IndexOf(layer) + 2; tokens[i] != "EMC"; i++)
            {
                float v;
                if (float.TryParse(tokens[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) { nums.Add(v); continue; }
                if (tokens[i] == "m") paths.Add(new List<System.Drawing.PointF>());
                if ((tokens[i] == "m" || tokens[i] == "l") && nums.Count >= 2)
                    paths.Last().Add(new System.Drawing.PointF((float)Math.Round(nums[nums.Count - 2] / pt, 1), (float)Math.Round((height - nums[nums.Count - 1]) / pt, 1)));
                nums.Clear();
            }
            return paths;
        }

        [Fact]
        public void TwoBoxesLaidOutOnTheSheetAreWrittenToThePdf()
        {
            var form = LayOutTwoBoxes();
            var sheet = Sheet(form);
            Assert.Equal(new[] { 10f, 110f }, sheet._npBox.Select(b => b.Pt.X).ToArray());

            Server.WcfService.Grant("alice", "ManualLayout", "ML1.PB");
            using (CloseMessageBoxes()) form.SaveAs(_pdf);

            Assert.Equal("%PDF", new string(File.ReadAllText(_pdf).Take(4).ToArray()));
            // Each box's fold on the dash layer, its four edges on the cut layer, where it stands.
            var folds = Paths(_pdf, "/MC4");
            Assert.Equal(new[] { 60f, 160f }, folds.Select(p => p[0].X).ToArray());
            Assert.All(folds, p => Assert.Equal(new[] { 10f, 60f }, p.Select(q => q.Y).ToArray()));
            var edges = Paths(_pdf, "/MC5");
            Assert.Equal(8, edges.Count);
            Assert.Equal(new System.Drawing.PointF(210, 60), edges.SelectMany(p => p).Aggregate((a, b) => new System.Drawing.PointF(Math.Max(a.X, b.X), Math.Max(a.Y, b.Y))));
        }

        [Fact]
        public void WithoutTheLayoutRightNothingIsWritten()
        {
            var form = LayOutTwoBoxes();
            using (var boxes = CloseMessageBoxes())
            {
                form.SaveAs(_pdf);
                Assert.False(boxes.Enabled, "the user is asked to buy");
            }
            Assert.False(File.Exists(_pdf));
        }

        [Fact]
        public void ASortSolutionFromTheServerFillsTheSheetWithTheChosenBox()
        {
            var form = Open();
            var list = Find<ListView>(form, "listViewBox");
            Assert.True(Pump(() => list.Items.Count == 2), "box list: " + list.Items.Count);
            list.Items.Cast<ListViewItem>().First(i => (int)i.Tag == 1).Selected = true;
            var combo = Find<ComboBox>(form, "comboComposing");
            using (CloseMessageBoxes())
            {
                Find<Button>(form, "btnCalculate").PerformClick();
                Assert.True(Pump(() => combo.Items.Count > 0), "solutions: " + combo.Items.Count);
            }

            // 60 x 40 boxes in the 980 x 680 inside the margins: 16 across, 17 down.
            var boxes = Sheet(form)._npBox;
            Assert.Equal(16 * 17, boxes.Count);
            Assert.All(boxes, b => Assert.Equal(1, b.BoxKey));
            Assert.All(boxes, b => Assert.True(b.Pt.X >= 10 && b.Pt.Y >= 10 && b.Pt.X + b.Width <= 990.01 && b.Pt.Y + b.Height <= 690.01, b.Pt.ToString()));
        }

        [Fact]
        public void BoxOpenedFromTheLibraryIsCalculatedOnTheSheet()
        {
            // The box goes from the library through the box editor, as the user takes it; the
            // library's box data are read at sign-in.
            Clear(MainForm.MainShare);
            Common.Boxes2WCF.LvData = null;
            Common.Boxes2WCF._boxDataItem.Clear();
            var main = SignIn("alice", "alice123");
            Assert.True(Pump(() => Common.Boxes2WCF.LvData != null));
            Server.WcfService.Grant("alice", "Editbox", "CL0001");
            try
            {
                Find<ToolStrip>(main, "menuStrip1").Items.OfType<ToolStripMenuItem>().First(x => x.Name == "menuBoxLib").PerformClick();
                Find<TextBox>(BoxLibrary.Singleton, "txtBoxName").Text = "CL0001";
                Find<Button>(BoxLibrary.Singleton, "btnOpen").PerformClick();
                EditBox edit = null;
                Assert.True(Pump(() => (edit = Application.OpenForms.OfType<EditBox>().FirstOrDefault(f => f.Visible)) != null));
                Find<ToolStrip>(edit, "toolStrip1").Items["btnSort"].PerformClick();
                var form = ManualLayout.Singleton;
                Assert.True(Pump(() => form.Visible));

                var combo = Find<ComboBox>(form, "comboComposing");
                using (CloseMessageBoxes())
                {
                    Find<Button>(form, "btnCalculate").PerformClick();
                    Assert.True(Pump(() => combo.Items.Count > 0), "solutions: " + combo.Items.Count);
                }
                Assert.All(Sheet(form)._npBox, b => Assert.Equal(MainForm.MainShare.NowIndex, b.BoxKey));
            }
            finally
            {
                foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is EditBox || f is BoxLibrary).ToList()) f.Close();
                main.Close();
            }
        }

        // A box without a number, and one whose lines carry no styles (drawn solid), are listed as
        // the others are.
        [Fact]
        public void BoxesWithoutANumberOrLineStylesAreListed()
        {
            var share = MainForm.MainShare;
            var unnumbered = share.BoxExpList[0];
            unnumbered.Box.NBox.BoxNo = null;
            share.BoxExpList[0] = unnumbered;
            var unstyled = new BoxListStruct("ML2.PB", Box2.Split('|')[0], BoxComeWay.EnableEdit);
            unstyled.Box.NBox.BoxNo = unstyled.BoxName;
            share.BoxExpList[1] = unstyled;
            Assert.Equal(new[] { 60f, 40f }, new[] { unstyled.Width, unstyled.Height });

            var list = Find<ListView>(Open(), "listViewBox");
            Assert.True(Pump(() => list.Items.Count == 2), "box list: " + list.Items.Count);
        }

        [Fact]
        public void CalculatingWithoutAChosenBoxAsksForOne()
        {
            MainForm.MainShare.NowIndex = -1;
            var form = Open();
            using (var boxes = CloseMessageBoxes())
            {
                Find<Button>(form, "btnCalculate").PerformClick();
                Assert.False(boxes.Enabled, "the user is asked to choose a box");
            }
            Assert.Empty(Find<ComboBox>(form, "comboComposing").Items);
        }
    }
}
