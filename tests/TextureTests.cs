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
