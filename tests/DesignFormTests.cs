/*
 * Drives the whole PackMageDesign form as a user would and checks what ends up in its drawing
 * control, its files and its dialogs. xunit builds a new instance for each test, so each test gets
 * a fresh form shown at 900 by 600 and its own temporary folder, and Dispose removes both. Helpers
 * find menu and tool items by name, and they call the form's private handlers and the control's
 * protected mouse handlers through reflection. Modal dialogs are answered from a timer that polls
 * the open forms. Tests that need the server sign in through SignIn, and the PDF tests build small
 * PDF files by hand and read them through PdfAndPb.Pdf2Cad.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Design;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    // The design form (005) as a user drives it: menus, tool buttons, mouse on the drawing, typed
    // lengths, files, and the dialogs its menus open.
    [Collection("WcfServer")]
    public class DesignFormTests : IDisposable
    {
        readonly PackMageDesign form;
        readonly PicDesign pic;
        /// <summary>
        /// A folder unique to each test, for the files it saves.
        /// </summary>
        readonly string dir = Path.Combine(Path.GetTempPath(), "designform" + Guid.NewGuid().ToString("N"));

        public DesignFormTests()
        {
            Directory.CreateDirectory(dir);
            form = new PackMageDesign { Size = new System.Drawing.Size(900, 600) };
            form.Show();
            // DoEvents lets the shown form handle its pending messages before the control is
            // looked up and driven.
            Application.DoEvents();
            // Single fails if the form has no control of that name or more than one.
            pic = (PicDesign)form.Controls.Find("picDesign", true).Single();
        }

        public void Dispose()
        {
            form.Dispose();
            // Deleted together with everything in it, including files the test saved.
            Directory.Delete(dir, true);
        }

        ToolStripItem Item(string name)
        {
            // find is set to null first so the lambda can call itself on the drop-down items under
            // each entry; Select is lazy, so the walk stops at the first match.
            Func<ToolStripItemCollection, ToolStripItem> find = null;
            find = items => items.Cast<ToolStripItem>().Select(i => i.Name == name ? i
                : i is ToolStripDropDownItem ? find(((ToolStripDropDownItem)i).DropDownItems) : null).FirstOrDefault(i => i != null);
            // The menu strip is searched before the tool strip, and First throws if neither holds
            // the name.
            return new[] { "menuStrip", "toolStrip" }.Select(n => find(((ToolStrip)form.Controls.Find(n, true).Single()).Items)).First(i => i != null);
        }

        // The form's own handler, as its event would call it.
        void Handler(string name, params object[] args)
        {
            // Invoke wraps any exception from the handler in TargetInvocationException.
            typeof(PackMageDesign).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);
        }

        void Mouse(string ev, MouseButtons b, int x, int y)
        {
            // The protected On<event> method is looked up on Control but invoked on the picture
            // control, so its own override runs; a press carries a click count of 1 and a plain
            // move 0.
            typeof(Control).GetMethod("On" + ev, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(pic, new object[] { new MouseEventArgs(b, b == MouseButtons.None ? 0 : 1, x, y, 0) });
        }

        // Draws with a tool from one click to the next, as the user does.
        void Draw(string tool, int x1, int y1, int x2, int y2)
        {
            // The tool is chosen through its item's click, as from the toolbar.
            Item(tool).PerformClick();
            Click(x1, y1);
            Mouse("MouseMove", MouseButtons.None, x2, y2);
            Click(x2, y2);
        }

        void Click(int x, int y)
        {
            // Moving first puts the pointer on the point before the press.
            Mouse("MouseMove", MouseButtons.None, x, y);
            Mouse("MouseDown", MouseButtons.Left, x, y);
            Mouse("MouseUp", MouseButtons.Left, x, y);
        }

        // A line from (100, 100) towards (160, 100): the length box its move shows.
        TextBox StartLine()
        {
            Item("btnLine").PerformClick();
            Click(100, 100);
            Mouse("MouseMove", MouseButtons.None, 160, 100);
            // Refresh paints the control so the length box shows the line's current length, 60 mm
            // at this zoom.
            pic.Refresh();
            return (TextBox)form.Controls.Find("txtLength", true).Single();
        }

        // Types the line's length; it is locked, and the click gives the direction. Returns the
        // length of the line drawn.
        float TypeLength(TextBox txt, string length)
        {
            // The handlers run in the order the box raises them: enter before the text changes,
            // validating after it.
            Handler("TxtEnter", txt, EventArgs.Empty);
            txt.Text = length;
            Handler("TxtValidating", txt, new System.ComponentModel.CancelEventArgs());
            // This click only gives the direction, to the right; the length is the typed one.
            Click(160, 100);
            var line = pic.OutParts().Values.Single();
            return UiMath.GetLong(line.Stp, line.Edp);
        }

        // Answers the next modal dialog of type T (the first that `which` accepts) once it is shown.
        static void WhenShown<T>(Action<T> act, Func<T, bool> which = null) where T : Form
        {
            // A Windows Forms timer ticks on the UI thread, so it still runs while a modal
            // dialog's own message loop blocks the code that opened it.
            var timer = new Timer { Interval = 50 };
            timer.Tick += (a, b) =>
            {
                var f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible && (which == null || which(x)));
                if (f == null) return;
                // The timer is disposed on the first match, so the action runs once; WhenShown has
                // to be called before the step that opens the dialog.
                timer.Dispose();
                act(f);
            };
            timer.Start();
        }

        static void PressOk(Form f)
        {
            ((Button)f.Controls.Find("btnOK", true).First()).PerformClick();
        }

        static void SignIn(string user)
        {
            // Tests in the WcfServer collection do not run in parallel with each other, so
            // sign-ins from different tests do not overlap.
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            var msg = NMessagge.None;
            UserCode u = null;
            // The password is the user name followed by "123"; the returned user is stored for the
            // connection and as XmlCommon's user code for per-user config.
            Connect2WCF.Connect2WCF.RunSync(sc => u = sc.UserLogin(out msg, user, user + "123", "zh", "0.0.0.0"), 5);
            Connect2WCF.Connect2WCF.User = u;
            XmlCommon.UserCode1 = user;
            // As the contact list would set it for this user (an earlier test class may have signed in an agent).
            PackMage.Chat.CacheChatData._IsClientService = false;
        }

        [Fact]
        public void DesignExeStartsUnderXvfbWithItsMenus()
        {
            // Design.exe is taken from the folder of the assembly holding PackMageDesign and
            // started under mono.
            var exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(PackMageDesign).Assembly.CodeBase).LocalPath), "Design.exe");
            using (var p = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardError = true }))
            {
                // WaitForExit returning false means the program was still running after 8 s; if it
                // had exited, its error output becomes the failure message.
                Assert.False(p.WaitForExit(8000), p.HasExited ? p.StandardError.ReadToEnd() : "");
                p.Kill();
            }
            // The first four visible top-level menus of the form must be File, Edit, Tool and
            // Setting, in that order.
            Assert.Equal(new[] { "menuFile", "menuEdit", "menuTool", "menuSetting" },
                form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Where(m => m.Visible).Select(m => m.Name).Take(4));
        }

        [Fact]
        public void LineWithTypedLengthAndArcAreDrawnThenUndone()
        {
            var txt = StartLine();
            Assert.True(txt.Visible);
            Assert.Equal(80f, TypeLength(txt, "80"), 2);

            // The arc's ends are (50,200) and (150,200), and the next move and click at (100,150)
            // give its third point.
            Draw("btnArcTwo", 50, 200, 150, 200);
            Mouse("MouseMove", MouseButtons.None, 100, 150);
            Click(100, 150);
            Assert.Equal(Kind.arc, pic.OutParts().Values.Last().PartsKind);

            // Undo runs from the select tool and removes the arc, leaving only the line.
            Item("btnSelect").PerformClick();
            Item("mUndo").PerformClick();
            Assert.Single(pic.OutParts());
        }

        [Fact]
        public void ArcEndBroughtBackToItsStartSnapsOntoItWhenZoomedIn()
        {
            // Eight turns of the mouse wheel zoom in to about 1.9.
            for (int i = 0; i < 8; i++) pic.ZoomChange(120);
            // The arc tool's first two clicks are at (300,300) and (360,300). After a move away,
            // the last click lands at (362,302), about 2.8 px from the second, and the arc's two
            // ends are expected to match within 0.01.
            Item("btnArc").PerformClick();
            Click(300, 300);
            Mouse("MouseMove", MouseButtons.None, 360, 300);
            Click(360, 300);
            Mouse("MouseMove", MouseButtons.None, 300, 240);
            Mouse("MouseMove", MouseButtons.None, 361, 302);
            Click(362, 302);
            var arc = pic.OutParts().Values.Single();
            Assert.True(StaticClasses.Equals2(arc.Stp, arc.Edp, 0.01f), arc.Stp + " " + arc.Edp);
        }

        [Fact]
        public void LengthsAreShownAndTypedInTheUnitChosenInTheSettings()
        {
            // The unit combo box is found in the toolStripEdit strip and not through Item, which
            // searches only the menu and the main tool strip.
            var unit = (ToolStripComboBox)((ToolStrip)form.Controls.Find("toolStripEdit", true).Single()).Items["comboxUnit"];
            unit.SelectedIndex = 0; // Inch
            try
            {
                var txt = StartLine();
                // The 60 mm drawn so far is shown as 60 / 25.4 = 2.3622 inches.
                Assert.Equal("2.3622", txt.Text);
                // Typing 2 inches gives 2 × 25.4 = 50.8 mm.
                Assert.Equal(50.8f, TypeLength(txt, "2"), 2);
            }
            finally
            {
                unit.SelectedIndex = 2; // back to mm for the other tests
            }
        }

        [Fact]
        public void SavedPbOpensAgainOnlyOnceTheServerGrantsTheLoadRight()
        {
            SignIn("alice");
            Draw("btnLine", 100, 100, 200, 100);
            // BOXD1, the file's name, is also the id named in the later Grant.
            var file = Path.Combine(dir, "BOXD1.pb");
            form.SaveFile(file);

            // mNew clears the drawing, so the part read back comes from the file.
            Item("mNew").PerformClick();
            // Without the LoadDesign right on BOXD1, OpenFile returns false.
            Assert.False(form.OpenFile(file));
            Server.WcfService.Grant("alice", "LoadDesign", "BOXD1");
            Assert.True(form.OpenFile(file));
            var line = pic.OutParts().Values.Single();
            Assert.Equal(100f, UiMath.GetLong(line.Stp, line.Edp), 2);
        }

        [Fact]
        public void PbMarkedSingleUserIsRefusedForAnotherUser()
        {
            SignIn("alice");
            Server.WcfService.Grant("alice", "LoadDesign", "BOXD2");
            Server.WcfService.Grant("bob", "LoadDesign", "BOXD2");
            Draw("btnLine", 100, 100, 200, 100);
            // mPbIsOnly marks the design before it is saved; bob later holds the same right as
            // alice and is still refused.
            Item("mPbIsOnly").PerformClick();
            var file = Path.Combine(dir, "BOXD2.pb");
            form.SaveFile(file);

            SignIn("bob");
            Assert.False(form.OpenFile(file));
            SignIn("alice");
            Assert.True(form.OpenFile(file));
        }

        [Fact]
        public void HandMadeDxfOpensInTheChosenUnit()
        {
            var file = Path.Combine(dir, "hand.dxf");
            // Group codes padded to three characters, with CRLF line ends; the one line runs from
            // (0,0) to (30,40).
            File.WriteAllText(file, string.Join("\r\n", new[] {
                "  0", "SECTION", "  2", "ENTITIES",
                "  0", "LINE", "  5", "2F", "100", "AcDbEntity", "  8", "0", "100", "AcDbLine",
                " 10", "0.0", " 20", "0.0", " 30", "0.0", " 11", "30.0", " 21", "40.0", " 31", "0.0",
                "  0", "ENDSEC", "  0", "EOF" }));
            // The unit dialog is answered with OK on its default choice, under which the 30 by 40
            // line comes out 50 long.
            WhenShown<DxfInchSelecter>(f => PressOk(f));
            Assert.True(form.OpenFile(file));
            var line = pic.OutParts().Values.Single();
            Assert.Equal(50f, UiMath.GetLong(line.Stp, line.Edp), 2);
        }

        // A one-page PDF, 1000 pt high, whose page content is the given operators.
        string Pdf(string content)
        {
            // The newline becomes part of the stream, so /Length counts it.
            content += "\n";
            var objs = new[] { "<< /Type /Catalog /Pages 2 0 R >>", "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 1000 1000] /Contents 4 0 R >>",
                "<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream" };
            // Each xref entry holds the object's offset from the start of the file, ten digits
            // wide; the text is ASCII, so StringBuilder length equals the byte count.
            var sb = new System.Text.StringBuilder("%PDF-1.4\n");
            var xref = "";
            for (int i = 0; i < objs.Length; i++)
            {
                xref += sb.Length.ToString("0000000000") + " 00000 n \n";
                sb.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n");
            }
            int at = sb.Length;
            // The xref table lists five entries, the free entry 0 and objects 1 to 4, and
            // startxref points at the word xref.
            sb.Append("xref\n0 5\n0000000000 65535 f \n").Append(xref).Append("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n").Append(at).Append("\n%%EOF\n");
            var file = Path.Combine(dir, Guid.NewGuid().ToString("N") + ".pdf");
            // File.WriteAllText writes UTF-8 without a byte order mark, so the offsets stay
            // byte-exact for this ASCII text.
            File.WriteAllText(file, sb.ToString());
            return file;
        }

        // The line's ends in mm (1 pt = 0.3528 mm, y measured down from the page top).
        string Ends(Parts p)
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.00},{1:0.00} {2:0.00},{3:0.00}", p.Stp.X, p.Stp.Y, p.Edp.X, p.Edp.Y);
        }

        [Fact]
        public void PdfLineAfterANestedSaveAndRestoreKeepsTheOuterMatrix()
        {
            // After q, the cm moves by (100,100), and the inner q Q leaves that in place. The line
            // from (0,0) to (100,0) lands at x 100 to 200 pt, 900 pt below the top: 35.28 to 70.56
            // mm at y 317.50.
            Assert.Equal("35.28,317.50 70.56,317.50", Ends(PdfAndPb.Pdf2Cad(Pdf("q 1 0 0 1 100 100 cm q Q 0 0 m 100 0 l S Q")).Single()));
        }

        [Fact]
        public void PdfMatricesSetOneAfterTheOtherAreCombined()
        {
            // Moved by 100 pt, then doubled: the line and the rectangle are twice their size.
            var parts = PdfAndPb.Pdf2Cad(Pdf("1 0 0 1 100 100 cm 2 0 0 2 0 0 cm 0 0 m 50 0 l S 0 20 25 10 re S"));
            // The line (0,0)-(50,0) doubled runs 0 to 100 and is then moved by 100, giving the
            // same ends as the nested q test.
            Assert.Equal("35.28,317.50 70.56,317.50", Ends(parts[0]));
            // The 25 by 10 rectangle doubled is 50 by 20, so its four sides add to 2 × (50 + 20)
            // pt, converted with XRatio.
            Assert.Equal(2 * (50 + 20) * PdfAndPb.XRatio, parts.Skip(1).Sum(p => UiMath.GetLong(p.Stp, p.Edp)), 2);
        }

        [Fact]
        public void PdfSecondClosedSubpathClosesToItsOwnStart()
        {
            var parts = PdfAndPb.Pdf2Cad(Pdf("0 0 m 100 0 l 100 100 l h 200 0 m 300 0 l 300 100 l h S"));
            // The last part closes the second path from (300,100) back to its own start (200,0),
            // not to (0,0): 105.83,317.50 to 70.56,352.78.
            Assert.Equal("105.83,317.50 70.56,352.78", Ends(parts.Last()));
        }

        [Fact]
        public void PdfCloseAndStrokeAfterOnlyAMoveKeepsTheRestOfThePage()
        {
            // The s after a lone move has nothing to stroke, and the line after it is still read:
            // (0,0)-(100,0) at the page bottom, 1000 pt down, is 352.78 mm.
            Assert.Equal("0.00,352.78 35.28,352.78", Ends(PdfAndPb.Pdf2Cad(Pdf("0 0 m s 0 0 m 100 0 l S")).Single()));
        }

        [Fact]
        public void PdfWithFractionsOpensUnderACommaDecimalCulture()
        {
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // fr-FR uses a comma as its decimal separator; the test expects 10.5 in the content
            // still read as ten and a half.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                var line = PdfAndPb.Pdf2Cad(Pdf("10.5 20 m 110.5 20 l S")).Single();
                // 110.5 - 10.5 = 100 pt, converted with XRatio.
                Assert.Equal(100 * PdfAndPb.XRatio, UiMath.GetLong(line.Stp, line.Edp), 2);
            }
            finally
            {
                // Restored so later tests on this thread keep their culture.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BleedFromItsMenuAddsTheOffsetOutline()
        {
            Draw("btnRect", 100, 100, 200, 160);
            // The rectangle tool makes four separate lines.
            Assert.Equal(4, pic.OutParts().Count);
            // The bleed dialog is modal, so its answer is set up before the menu opens it.
            WhenShown<BleedSetForm>(f => PressOk(f));
            Item("mBleed").PerformClick();
            // The bleed adds four offset parts, doubling the count to eight.
            Assert.Equal(8, pic.OutParts().Count);
        }

        [Fact]
        public void EachDialogOpensFromItsMenu()
        {
            // These dialogs do not block, so they can be found in Application.OpenForms right
            // after their menus are clicked.
            Item("mNewSurface").PerformClick();
            Assert.Contains(Application.OpenForms.OfType<SurfaceDefining>(), f => f.Visible);
            Item("mLineExp").PerformClick();
            Assert.Contains(Application.OpenForms.OfType<DrawLineExp>(), f => f.Visible);
            // The palette is not open before its own menu item is clicked.
            Assert.DoesNotContain(Application.OpenForms.OfType<Palette>(), f => f.Visible);
            Item("mBackgroundColor").PerformClick();
            Assert.Contains(Application.OpenForms.OfType<Palette>(), f => f.Visible);
            bool preview = false;
            // The output preview is modal; the timer marks it seen and closes it so PerformClick
            // returns.
            WhenShown<Belvotra.PackMage.Design.ToolForm.OutputPreview>(f => { preview = true; f.Close(); });
            Item("mPaint").PerformClick();
            Assert.True(preview);
        }

        [Fact]
        public void PreviewShowsTheBoxAndExportsItsLineSetsWithTheQrToPdf()
        {
            // A rectangle 100 by 60, with a line across it at y = 130.
            Draw("btnRect", 100, 100, 200, 160);
            Draw("btnLine", 100, 130, 200, 130);
            Item("btnSelect").PerformClick();
            // Clicking the middle line with the select tool picks it, and mDash makes it dashed.
            Click(150, 130);
            Item("mDash").PerformClick();
            var file = Path.Combine(dir, "box.pdf");
            int shown = 0;
            WhenShown<Belvotra.PackMage.Design.ToolForm.OutputPreview>(f =>
            {
                // Five parts: the four rectangle sides and the middle line.
                shown = ((OutputDesign)f.Controls.Find("picOutDesign", true).Single()).OutputParts().Count;
                ((CheckBox)f.Controls.Find("cbQr", true).Single()).Checked = true;
                f.Controls.Find("txtQr", true).Single().Text = "BOX-Q1";
                // The save dialog (Mono's own window) takes the file name and saves.
                WhenShown<Form>(d =>
                {
                    // This inner WhenShown is set up before btnSave is clicked, because the save
                    // dialog blocks too; the dialog is picked by its type name.
                    Forms.TypeFileName(d, file);
                    ((Button)d.AcceptButton).PerformClick();
                }, d => d.GetType().Name == "DialogForm");
                ((Button)f.Controls.Find("btnSave", true).Single()).PerformClick();
                f.Close();
            });
            Item("mPaint").PerformClick();
            Assert.Equal(5, shown);
            // Each line set is a layer in its colour (10 mm margin, y down): the box's outline in
            // blue, the fold made dashed in red; the QR code sits in the first layer.
            Func<string, string[]> layer = l => ManualLayoutTests.Paths(file, l).Select(p => string.Join(" ", p.Select(pt => pt.X + "," + pt.Y))).ToArray();
            // The rectangle (100,100)-(200,160) shifted by the 10 mm margin runs 10 to 110 across
            // and 10 to 70 down, so the fold at y = 130 lands at 40.
            Assert.Equal(new[] { "10,10 110,10", "10,10 10,70", "110,10 110,70", "10,70 110,70" }, layer("/MC1"));
            Assert.Equal(new[] { "10,40 110,40" }, layer("/MC2"));
            var tokens = new System.Collections.Generic.List<string>();
            var reader = new Belvotra.PackMage.PdfReference.Read.PdfReader(file);
            // StepReadLineExp collects every content token as it is read, and the file is closed
            // even if reading fails.
            try { reader.StepReadLineExp = (t, h) => tokens.Add(t); reader.ReadData(true); } finally { reader.CloseFile(); }
            // The four tokens starting three past each layer marker set the stroke colour: 0 0 1
            // RG is blue and 1 0 0 RG is red.
            Assert.Equal("0 0 1 RG", string.Join(" ", tokens.Skip(tokens.IndexOf("/MC1") + 3).Take(4)));
            Assert.Equal("1 0 0 RG", string.Join(" ", tokens.Skip(tokens.IndexOf("/MC2") + 3).Take(4)));
            // A /qr token appears between the /MC0 marker and its EMC.
            Assert.Contains("/qr", tokens.Skip(tokens.IndexOf("/MC0")).TakeWhile(t => t != "EMC"));
        }

        [Fact]
        public void PreviewAddsALineSetNumberedPastTheSetsSavedBefore()
        {
            SignIn("alice");
            Draw("btnRect", 100, 100, 200, 160);
            form.SaveFile(Path.Combine(dir, "BOXSETS.pb"));
            // An earlier preview of this box added line set 1 and saved it.
            FileWriteClass.SaveBoxOutSetting("BOXSETS", "{\"Solid\":[],\"1\":[]}|{\"Solid\":\"Blue\",\"1\":\"Red\"}");
            // A throw from the Add button is caught into error and checked with Assert.Null, so it
            // fails the test instead of escaping from the timer tick.
            string[] sets = null;
            Exception error = null;
            WhenShown<Belvotra.PackMage.Design.ToolForm.OutputPreview>(f =>
            {
                try { ((Button)f.Controls.Find("btnAdd", true).Single()).PerformClick(); }
                catch (Exception e) { error = e; }
                // DicColor's keys are the line sets in the preview: the saved Solid and 1, then
                // the new one.
                sets = ((OutputDesign)f.Controls.Find("picOutDesign", true).Single()).DicColor.Keys.ToArray();
                f.Close();
            });
            Item("mPaint").PerformClick();
            Assert.Null(error);
            // The new set is numbered 2, past the saved set 1.
            Assert.Equal(new[] { "Solid", "1", "2" }, sets);
        }
    }
}
