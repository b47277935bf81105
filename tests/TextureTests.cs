using Belvotra.PackMage.Client;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    // The texture screen of the client program (021): a picture loaded and mapped onto the faces
    // of the box in hand, opened from the main window with a test-granted Texture right.
    [Collection("WcfServer")]
    public class TextureTests : IDisposable
    {
        readonly string _dir = Path.Combine(Path.GetTempPath(), "TextureTests" + Guid.NewGuid().ToString("N"));
        MainForm _main;

        public TextureTests()
        {
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            Program.InitPublicField();
            Program.InitHooks();
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            foreach (var f in Application.OpenForms.OfType<TextureSetting>().ToList()) f.Close();
            if (_main != null) _main.Close();
            MainForm.MainShare.BoxExpList.Clear();
            MainForm.MainShare.NowIndex = -1;
            var user = Connect2WCF.Connect2WCF.User;
            if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
            Connect2WCF.Connect2WCF.User = null;
            Directory.Delete(_dir, true);
        }

        static bool Pump(Func<bool> done, int ms = 30000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            return done();
        }

        // Signs in, takes a box of two faces side by side (A: 0..50, B: 50..100, 40 high) in
        // hand as the box editor hands it over, and opens the texture screen from the main menu.
        TextureSetting OpenTexture(string boxNo)
        {
            var m = NMessagge.None;
            UserCode user = null;
            Connect2WcfEx.RunSync(sc => user = sc.UserLogin(out m, "alice", "alice123", "zh", "0.0.0.0"));
            Connect2WCF.Connect2WCF.User = user;
            Program.App.MainForm = null;
            Program.OpenForm(_main = new MainForm());
            Assert.True(Pump(() => _main.Visible));
            var box = new BoxListStruct();
            box.Box.NBox.BoxNo = boxNo;
            MainForm.MainShare.BoxExpList[0] = box;
            MainForm.MainShare.NowIndex = 0;
            Server.WcfService.Grant("alice", "Texture", boxNo);
            var data = new DrawData { MinBoxPt = new PointF(0, 0), MaxBoxPt = new PointF(100, 40) };
            data.Planes.Add(Face("A", 0, 50));
            data.Planes.Add(Face("B", 50, 100));
            TextureSetting.Singleton.shareTextureSetting = data;
            _main.MainMenuStrip.Items.Find("menuTexture", false)[0].PerformClick();
            // Once shown, the screen takes the faces of the box in hand.
            Assert.True(Pump(() => TextureSetting.Singleton._surface.Count == 2));
            return TextureSetting.Singleton;
        }

        static SPlane Face(string id, float x0, float x1)
        {
            var outline = new List<PointF> { new PointF(x0, 0), new PointF(x1, 0), new PointF(x1, 40), new PointF(x0, 40) };
            return new SPlane(id, new PointF(x0, 0), new PointF(x1, 40), new List<List<PointF>> { outline }, new List<List<PointF>>());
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
            // A (red, then blue from 26.5 mm) and the first 2.9 mm of face B.
            Assert.True(screen.ImportPicture(Picture(200, 160)));

            var canvas = (PictureBox)screen.Controls.Find("picTextureSetting", true)[0];
            using (var shot = new Bitmap(canvas.Width, canvas.Height))
            {
                canvas.DrawToBitmap(shot, new Rectangle(0, 0, canvas.Width, canvas.Height));
                // At scale 1 the box sits in the middle of the canvas.
                float dx = canvas.Width / 2f - 50, dy = canvas.Height / 2f - 20;
                Assert.Equal(Color.Red.ToArgb(), At(shot, 10 + dx, 20 + dy).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), At(shot, 45 + dx, 20 + dy).ToArgb());
                Assert.Equal(Color.White.ToArgb(), At(shot, 80 + dx, 20 + dy).ToArgb());
            }

            var data = screen.shareTextureSetting;
            ((ToolStrip)screen.Controls.Find("toolStrip1", true)[0]).Items["btn3D"].PerformClick();
            Assert.Equal(new[] { "A", "B" }, data.dicPlaneIdx.Keys.ToArray());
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
            var state = ((StatusStrip)screen.Controls.Find("statusStrip1", true)[0]).Items["labelState"];
            Assert.NotEmpty(state.Text);

            ((ToolStrip)screen.Controls.Find("toolStrip1", true)[0]).Items["btn3D"].PerformClick();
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
