/*
 * Opens the box editor through the client's own flows, against the server started in this process.
 * It checks both the refusal without an edit right and the box loaded once Server.WcfService
 * grants one. Boxes reach the program as pb text built by Pb, either stored on the server or
 * written to a temp file opened at sign-in; BodyCount parses such text back to count its lines.
 * Item and Descendants find tool strip items anywhere in a form, and the local CloseMessageBoxes
 * timer dismisses message boxes while the tests pump. Dispose closes the editor, library, design
 * and main windows and signs out.
 */
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.Resolution;
using BoxesEditor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Belvotra.PackMage.Tests.Forms;

namespace Belvotra.PackMage.Tests
{
    // The box editor (021 EditBox) as the client program opens it, against the stand-in server
    // started in this process; its windows run on the test thread, whose queue the tests pump.
    [Collection("WcfServer")]
    public class EditBoxTests : IDisposable
    {
        public EditBoxTests()
        {
            // Runs before every test: it starts the server, sets the endpoint on fixed port 4214,
            // then calls InitPublicField before InitHooks.
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Client.Program.InitPublicField();
            Client.Program.InitHooks();
        }

        public void Dispose()
        {
            // The matching windows are copied into a list before closing, because closing changes
            // Application.OpenForms while it is being enumerated.
            foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is EditBox || f is BoxLibrary || f is PackMageDesign || f is MainForm).ToList())
                f.Close();
            // Clears the file path the design test sets, so later sign-ins open no file.
            Client.Program.DoubleClickOpenFilePath = null;
            MainForm.MainShare.BoxExpList.Clear();
            // The box library keeps the signed-in user's boxes in a static list; the next test's user starts without them.
            Boxes2WCF.ChatBoxTemplates.Clear();
            var user = Connect2WCF.Connect2WCF.User;
            if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
            Connect2WCF.Connect2WCF.User = null;
        }

        // A 100 x 50 box drawn in the Design form's pb text, with its box id.
        static string Pb(string boxId, params Parts[] extra)
        {
            // Four solid parts, keyed 0 to 3, trace the 100 x 50 rectangle edge by edge; each
            // starts where the previous one ends.
            var parts = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 0), new PointF(100, 50), LineAttribute.Solid) },
                { 2, new Parts(2, new PointF(100, 50), new PointF(0, 50), LineAttribute.Solid) },
                { 3, new Parts(3, new PointF(0, 50), new PointF(0, 0), LineAttribute.Solid) },
            };
            // The parts are written with no offset, then a BoxID{id} block is appended between $
            // lines with CRLF line ends.
            return Parts.OutPut(parts, PointF.Empty, out Dictionary<int, int> trans) + "$\r\nBoxID{" + boxId + "}\r\n$\r\n";
        }

        static int BodyCount(string pb)
        {
            var box = new NBox();
            // Takes the body out of the pb text, reads it through ReadFildSL with "X", and counts
            // the parts NBox parses.
            box.ReadDescription(new ReadFildSL(PbBody.GetPbBody(pb)).ZwbFileStr("X"));
            return box.Body.Count;
        }

        static ToolStripItem Item(Form form, string name)
        {
            Func<ToolStripItemCollection, ToolStripItem> find = null;
            // Checks each item's name and descends into drop-down items, returning the first
            // match.
            find = items => items.Cast<ToolStripItem>().Select(i => i.Name == name ? i
                : i is ToolStripDropDownItem ? find(((ToolStripDropDownItem)i).DropDownItems) : null).FirstOrDefault(i => i != null);
            // Looks through every tool strip in the form, however deeply nested, and throws if
            // none holds the item.
            return Descendants(form).OfType<ToolStrip>().Select(t => find(t.Items)).First(i => i != null);
        }

        static IEnumerable<Control> Descendants(Control c)
        {
            // Depth first: each child comes before its own children.
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (var y in Descendants(x)) yield return y;
            }
        }

        // Closes each message box the program shows, from a timer on this thread, until stopped.
        static System.Windows.Forms.Timer CloseMessageBoxes()
        {
            // A Windows Forms timer fires through the thread's message loop, so it ticks only
            // while messages are pumped, including inside a modal message box's loop.
            var timer = new System.Windows.Forms.Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Forms whose type name contains MessageBox are copied into a list, then closed.
                foreach (var box in Application.OpenForms.OfType<Form>().Where(f => f.GetType().Name.Contains("MessageBox")).ToList())
                    box.Close();
            };
            timer.Start();
            return timer;
        }

        static EditBox ShownEditBox()
        {
            // Returns the first visible editor, or null when none is shown.
            return Application.OpenForms.OfType<EditBox>().FirstOrDefault(f => f.Visible);
        }

        [Fact]
        public void BoxFromTheLibraryOpensInTheEditorOnlyWithTheEditRight()
        {
            var main = SignIn("alice", "alice123", 20000);
            // EB01 is stored on the server as alice's own box: the 100 x 50 rectangle.
            Connect2WcfEx.RunSync(sc => sc.ReceiveDs(Connect2WCF.Connect2WCF.User, "EB01", Pb("EB01")));
            var timer = CloseMessageBoxes();
            try
            {
                Item(main, "menuBoxLib").PerformClick();
                var lib = BoxLibrary.Singleton;
                // Waits until the library has loaded EB01 into its static list before the name is
                // typed.
                Assert.True(Pump(() => Boxes2WCF.ChatBoxTemplates.ContainsKey("EB01"), 20000));
                Find<TextBox>(lib, "txtBoxName").Text = "EB01";
                var open = Find<Button>(lib, "btnOpen");

                open.PerformClick();
                // Half a second of pumping gives an editor time to appear; none may be shown.
                Pump(() => false, 500);
                Assert.Null(ShownEditBox());

                Server.WcfService.Grant("alice", "Editbox", "EB01");
                open.PerformClick();
                Assert.True(Pump(() => ShownEditBox() != null, 20000));
                Assert.Equal("EB01", ShownEditBox().ShareEditItems.BoxStruct.NBox.BoxNo);
                // The rectangle's four edges come back as the body's four parts.
                Assert.Equal(4, ShownEditBox().ShareEditItems.BoxStruct.NBox.Body.Count);
            }
            finally { timer.Stop(); }
        }

        [Fact]
        public void SystemBoxOfTheLibraryOpensFromItsFileOnlyWithTheEditRight()
        {
            var main = SignIn("alice", "alice123", 20000);
            // Not in the local library yet: the file comes from the server.
            File.Delete(BoxLibrary.SysBoxFilePath("TE0001"));
            var timer = CloseMessageBoxes();
            try
            {
                Item(main, "menuBoxLib").PerformClick();
                var lib = BoxLibrary.Singleton;
                Find<TextBox>(lib, "txtBoxName").Text = "TE0001";
                var open = Find<Button>(lib, "btnOpen");

                open.PerformClick();
                Pump(() => false, 500);
                Assert.Null(ShownEditBox());
                // The refused open still fetched the box file into the local library.
                Assert.True(File.Exists(BoxLibrary.SysBoxFilePath("TE0001")), "fetched to " + BoxLibrary.SysBoxFilePath("TE0001"));

                Server.WcfService.Grant("alice", "Editbox", "TE0001");
                open.PerformClick();
                Assert.True(Pump(() => ShownEditBox() != null, 20000));
                var box = ShownEditBox().ShareEditItems.BoxStruct.NBox;
                Assert.Equal("TE0001", box.BoxNo);
                // The tuck end box of the stand-in's file: 28 lines, 8 of them folds, drawn.
                Assert.Equal(28, box.Body.Count);
                Assert.Equal(8, box.Body.Count(b => b.ShapeProperty == "D"));
                // The current box's export string holds its lines after the first '|', one per ';'
                // entry, and must give the same 28.
                Assert.Equal(28, MainForm.MainShare.BoxExpList[MainForm.MainShare.NowIndex].BoxExp.Split('|')[1].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length);
            }
            finally { timer.Stop(); }
        }

        [Fact]
        public void BoxEditedInTheDesignFormComesBackToTheEditorAndIsSavedOnTheServer()
        {
            // Both rights are granted before sign-in, and DoubleClickOpenFilePath points the
            // program at the EB02.pb file in the temp folder, which it opens once the user is
            // signed in.
            string file = Path.Combine(Path.GetTempPath(), "EB02.pb");
            File.WriteAllText(file, Pb("EB02"));
            Server.WcfService.Grant("alice", "Editbox", "EB02");
            Server.WcfService.Grant("alice", "Design", "");
            Client.Program.DoubleClickOpenFilePath = file;
            var timer = CloseMessageBoxes();
            try
            {
                SignIn("alice", "alice123", 20000);
                Assert.True(Pump(() => ShownEditBox() != null && ShownEditBox().ShareEditItems.BoxStruct.NBox.BoxNo == "EB02", 20000));
                var edit = ShownEditBox();

                Item(edit, "btnDesign").PerformClick();
                var design = PackMageDesign.Singleton;
                Assert.True(Pump(() => design.Visible, 20000));
                // Adds a dashed fold at x = 50 as part 9; after save-and-back, the editor's body
                // grows from 4 parts to 5.
                design.AddParts(new Parts(9, new PointF(50, 0), new PointF(50, 50), LineAttribute.Dash));
                Item(design, "mSaveAndBack").PerformClick();
                Assert.True(Pump(() => edit.ShareEditItems.BoxStruct.NBox.Body.Count == 5, 20000));

                // Saving sends the box to the server, where its stored Current_Params must parse
                // to the same 5 parts.
                Item(edit, "btnSave").PerformClick();
                ChatBox[] mine = null;
                Connect2WcfEx.RunSync(sc => mine = sc.GetMyBoxTemplates(Connect2WCF.Connect2WCF.User));
                Assert.Equal(5, BodyCount(mine.Single(b => b.Box_ID == "EB02").Current_Params));
            }
            finally
            {
                timer.Stop();
                // The temp box file is removed even when an assert fails.
                File.Delete(file);
            }
        }
    }
}
