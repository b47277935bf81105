using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.Connect2WCF;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Belvotra.PackMage.Tests.Forms;

namespace Belvotra.PackMage.Tests
{
    // The texture screen of the client program (021): a picture loaded and mapped onto the faces
    // of the box in hand, opened from the main window with a test-granted Texture right.
    [Collection("WcfServer")]
    public class TextureTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "TextureTests" + Guid.NewGuid().ToString("N"));

        public TextureTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Program.InitPublicField();
            Program.InitHooks();
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is TextureSetting || f is EditBox || f is MainForm).ToList())
                f.Close();
            Program.DoubleClickOpenFilePath = null;
            MainForm.MainShare.BoxExpList.Clear();
            MainForm.MainShare.NowIndex = -1;
            var user = Connect2WCF.Connect2WCF.User;
            if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
            Connect2WCF.Connect2WCF.User = null;
            Directory.Delete(_dir, true);
        }

        static ToolStripItem Item(Control form, string name)
        {
            return form.Controls.Find(name.StartsWith("label") ? "statusStrip1" : "toolStrip1", true).OfType<ToolStrip>()
                .SelectMany(t => t.Items.Cast<ToolStripItem>()).First(i => i.Name == name);
        }

        // Opens a box file (100 x 50: face M0 left of the crease at x = 50, S1 right of it) in the box editor as the
        // program does for a file given on its command line, and from there the texture screen,
        // with the rights granted to the signed-in user.
        TextureSetting OpenTexture(string boxNo)
        {
            var parts = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(50, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(50, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 2, new Parts(2, new PointF(100, 0), new PointF(100, 50), LineAttribute.Solid) },
                { 3, new Parts(3, new PointF(100, 50), new PointF(50, 50), LineAttribute.Solid) },
                { 4, new Parts(4, new PointF(50, 50), new PointF(0, 50), LineAttribute.Solid) },
                { 5, new Parts(5, new PointF(0, 50), new PointF(0, 0), LineAttribute.Solid) },
                { 6, new Parts(6, new PointF(50, 0), new PointF(50, 50), LineAttribute.Dash) },
            };
            string file = Path.Combine(_dir, boxNo + ".pb");
            File.WriteAllText(file, Parts.OutPut(parts, PointF.Empty, out Dictionary<int, int> trans)
                + "$\r\nID{M0}Contant{0,6,4,5}$\r\nID{S1}Base{M0}Contant{1,2,3,6}$\r\nBoxID{" + boxNo + "}\r\n$\r\n");
            Server.WcfService.Grant("alice", "Editbox", boxNo);
            Server.WcfService.Grant("alice", "Texture", boxNo);
            Program.DoubleClickOpenFilePath = file;

            OpenMainForm("alice", "alice123");
            EditBox edit = null;
            Assert.True(Pump(() => (edit = Application.OpenForms.OfType<EditBox>().FirstOrDefault(f => f.Visible)) != null
                && edit.ShareEditItems.BoxStruct.NBox.BoxNo == boxNo));
            Item(edit, "btnTexture").PerformClick();
            // Once shown, the screen takes the faces of the box in hand.
            Assert.True(Pump(() => TextureSetting.Singleton.Visible && TextureSetting.Singleton._surface.Count == 2));
            return TextureSetting.Singleton;
        }

        // A picture of w x h pixels at 96 dpi (4 pixels a millimetre less 4%), red on its left
        // half and blue on its right half.
        string Picture(int w, int h)
        {
            string file = Path.Combine(_dir, w + "x" + h + ".png");
            using (var bmp = new Bitmap(w, h))
            {
                bmp.SetResolution(96, 96);
                using (var g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Blue);
                    g.FillRectangle(Brushes.Red, 0, 0, w / 2, h);
                }
                bmp.Save(file, ImageFormat.Png);
            }
            return file;
        }

        static Color At(Bitmap bmp, float x, float y) { return bmp.GetPixel((int)x, (int)y); }

        [Fact]
        public void ALoadedPictureIsPaintedOnTheBoxFacesAndCutIntoTheirTextures()
        {
            var screen = OpenTexture("TX0002");
            // 200 x 160 pixels at 96 dpi print 52.9 x 42.3 mm from the box's corner: all of face
            // M0 (red, then blue from 26.5 mm) and the first 2.9 mm of face S1.
            Assert.True(screen.ImportPicture(Picture(200, 160)));

            var canvas = (PictureBox)screen.Controls.Find("picTextureSetting", true)[0];
            using (var shot = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(shot, new Rectangle(0, 0, canvas.Width, canvas.Height));
                // At scale 1 the box sits in the middle of the canvas.
                float dx = canvas.Width / 2f - 50, dy = canvas.Height / 2f - 25;
                Assert.Equal(Color.Red.ToArgb(), At(shot, 10 + dx, 20 + dy).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), At(shot, 45 + dx, 20 + dy).ToArgb());
                Assert.Equal(Color.White.ToArgb(), At(shot, 80 + dx, 20 + dy).ToArgb());
            }

            var data = screen.shareTextureSetting;
            Item(screen, "btn3D").PerformClick();
            // Both faces and the crease have their textures.
            Assert.Equal(new[] { "M0", "S1", "6" }, data.dicPlaneIdx.Keys.ToArray());
            using (var texture = data.GetOutImage())
            {
                float z = data.Zoom;
                Assert.Equal(Color.Red.ToArgb(), At(texture, 10 * z, 20 * z).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), At(texture, 45 * z, 20 * z).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), At(texture, 51 * z, 20 * z).ToArgb());
                Assert.Equal(0, At(texture, 80 * z, 20 * z).A);
            }
            // The faces' own textures, as the screen's cut hands them to the 3D view (cut again, kept):
            // each 50 mm face is one 512-pixel tile after its whole-face texture.
            var tiles = new Dictionary<int, Bitmap>();
            var fill = Common.DrawData.FillTexture;
            Common.DrawData.FillTexture = (bmp, i) => { tiles[i] = (Bitmap)bmp.Clone(); fill(bmp, i); };
            try { data.SetDrawData(); } finally { Common.DrawData.FillTexture = fill; }
            Bitmap m0 = tiles[data.dicPlaneIdx["M0"].Start + 1], s1 = tiles[data.dicPlaneIdx["S1"].Start + 1];
            float r = data.Zoom;
            Assert.Equal(Color.Red.ToArgb(), At(m0, 10 * r, 20 * r).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), At(m0, 45 * r, 20 * r).ToArgb());
            Assert.Equal(Color.Blue.ToArgb(), At(s1, 1 * r, 20 * r).ToArgb());
            Assert.Equal(0, At(s1, 30 * r, 20 * r).A);
        }

        // The canvas's (or the screen's) own mouse handlers, as its events call them.
        static void Mouse(Control canvas, string ev, MouseButtons b, float x, float y, int delta = 0)
        {
            typeof(Control).GetMethod("On" + ev, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(canvas, new object[] { new MouseEventArgs(b, b == MouseButtons.None ? 0 : 1, (int)x, (int)y, delta) });
        }

        static Color Shot(PictureBox canvas, float x, float y)
        {
            using (var shot = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(shot, new Rectangle(0, 0, canvas.Width, canvas.Height));
                return At(shot, x, y);
            }
        }

        [Fact]
        public void ABoxDrawnWithTheZoomToolZoomsTheCanvasAndOffItTheLeftButtonDragsThePicture()
        {
            var screen = OpenTexture("TX0004");
            Assert.True(screen.ImportPicture(Picture(200, 160)));
            var canvas = (PictureBox)screen.Controls.Find("picTextureSetting", true)[0];
            float cx = canvas.Width / 2f, cy = canvas.Height / 2f, dx = cx - 50, dy = cy - 25;
            // At scale 1, 300 pixels right of the middle is past the box: blank.
            Assert.Equal(Color.White.ToArgb(), Shot(canvas, cx + 300, cy).ToArgb());

            // A 10-pixel box round the point (10, 20) of face M0 zooms the canvas to its most (30),
            // that point in the middle: 300 pixels right of it is (20, 20), still red.
            Item(screen, "btnZoomLikeBox").PerformClick();
            Mouse(canvas, "MouseDown", MouseButtons.Left, dx + 5, dy + 15);
            Mouse(canvas, "MouseMove", MouseButtons.Left, dx + 15, dy + 25);
            Mouse(canvas, "MouseUp", MouseButtons.Left, dx + 15, dy + 25);
            Assert.Equal(Color.Red.ToArgb(), Shot(canvas, cx, cy).ToArgb());
            Assert.Equal(Color.Red.ToArgb(), Shot(canvas, cx + 300, cy).ToArgb());

            // Off again, the left button drags the picture 10 mm left (its blue half from 16.5 mm)
            // and the canvas is repainted on release.
            Item(screen, "btnZoomLikeBox").PerformClick();
            bool painted = false;
            canvas.Paint += (s, e) => painted = true;
            Mouse(canvas, "MouseDown", MouseButtons.Left, cx, cy);
            Mouse(canvas, "MouseMove", MouseButtons.Left, cx - 300, cy);
            Assert.True(Pump(() => painted));
            painted = false;
            Mouse(canvas, "MouseUp", MouseButtons.Left, cx - 300, cy);
            Assert.True(Pump(() => painted, 3000));
            Assert.Equal(Color.Blue.ToArgb(), Shot(canvas, cx + 300, cy).ToArgb());

            // 复位 takes the canvas back to scale 1: 300 pixels right of the middle is past the box again.
            Item(screen, "btnReset").PerformClick();
            Assert.Equal(Color.White.ToArgb(), Shot(canvas, cx + 300, cy).ToArgb());

            // After 复位 the box's corner is the canvas's corner; the picture now spans -10 to 42.9 mm,
            // blue from 16.5. The wheel on the screen (where Mono sends it) zooms about the middle,
            // by 1.03³ a step: one up, then three down, then 复位 draw the box at these scales.
            Func<float, float, int> at = (z, x) => Shot(canvas, cx - z * (cx - x), cy - z * (cy - 30)).ToArgb();
            Mouse(screen, "MouseWheel", MouseButtons.None, cx, cy, 120);
            Assert.Equal(new[] { Color.Blue.ToArgb(), Color.White.ToArgb() }, new[] { at(1.093f, 40), at(1.093f, 45) });
            for (int i = 0; i < 3; i++) Mouse(screen, "MouseWheel", MouseButtons.None, cx, cy, -120);
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { at(0.831f, 10), at(0.831f, 30) });
            Item(screen, "btnReset").PerformClick();
            Assert.Equal(new[] { Color.Red.ToArgb(), Color.Blue.ToArgb() }, new[] { at(1, 10), at(1, 30) });
        }

        [Fact]
        public void APictureBelowTheSmallestSizeIsEnlargedToIt()
        {
            var screen = OpenTexture("TX0003");
            // 10 x 10 pixels print 2.6 mm, under the 20 mm least side: it is told and grows to 20 mm.
            Assert.True(screen.ImportPicture(Picture(10, 10)));
            var state = Item(screen, "labelState");
            Assert.NotEmpty(state.Text);

            Item(screen, "btn3D").PerformClick();
            var data = screen.shareTextureSetting;
            using (var texture = data.GetOutImage())
            {
                float z = data.Zoom;
                Assert.Equal(Color.Blue.ToArgb(), At(texture, 18 * z, 18 * z).ToArgb());
                Assert.Equal(0, At(texture, 22 * z, 18 * z).A);
            }
        }
    }
}
