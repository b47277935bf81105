/*
 * A WinForms window that shows a bitmap zoomed to fit. The point-list constructor first renders
 * the polylines into an 800x600 bitmap through DrawLines, then passes it to the bitmap
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 測試用的圖片查看窗：顯示一張圖，或把多條折線畫成圖顯示
    /// </summary>
    public class TestPic : Form
    {
        private readonly PictureBox _pic = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.White };

        public TestPic(Bitmap bmp)
        {
            Text = "TestPic";
            Size = new Size(800, 600);
            StartPosition = FormStartPosition.CenterScreen;
            _pic.Image = bmp;
            Controls.Add(_pic);
        }

        /// <summary>
        /// 每條折線依次連線畫出，圖按所有點的範圍縮放到 800x600 內
        /// </summary>
        public TestPic(List<List<PointF>> lines)
            : this(DrawLines(lines))
        {
        }

        private static Bitmap DrawLines(List<List<PointF>> lines)
        {
            var all = lines.SelectMany(x => x).ToList();
            var bmp = new Bitmap(800, 600);
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // With no points at all, the blank white bitmap is returned, because Min and Max
                // throw on an empty list.
                if (all.Count == 0)
                    return bmp;
                float minX = all.Min(p => p.X), minY = all.Min(p => p.Y);
                // Each span is floored at 1e-6 so that a single point or a flat line does not
                // divide by zero below.
                float w = Math.Max(all.Max(p => p.X) - minX, 1e-6f), h = Math.Max(all.Max(p => p.Y) - minY, 1e-6f);
                // One zoom for both axes keeps the aspect ratio. The 780x580 area leaves a
                // 10-pixel margin that the +10 adds back. For example, an x span of 100 and a y
                // span of 50 give min(7.8, 11.6) = 7.8.
                float zoom = Math.Min(780 / w, 580 / h);
                // Lines of one point are skipped, because Graphics.DrawLines needs at least two.
                foreach (var line in lines.Where(x => x.Count > 1))
                    g.DrawLines(Pens.Black, line.Select(p => new PointF((p.X - minX) * zoom + 10, (p.Y - minY) * zoom + 10)).ToArray());
            }
            return bmp;
        }
    }
}
