using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// A shape expression as a vector picture (EMF), drawn by DrawGraph.
    /// </summary>
    public static class PubMetaFile
    {
        /// <summary>
        /// Records the expression scaled by zoom, its bounds moved to the top left corner with a margin
        /// of one unit on each side.
        /// </summary>
        public static Metafile GetMetafile(string strExp, float zoom)
        {
            DrawGraph dg = new DrawGraph { Zoom = zoom };
            PointF minPoint, maxPoint;
            dg.GetAreaInfo(strExp, out minPoint, out maxPoint);
            RectangleF frame = new RectangleF(0, 0, (maxPoint.X - minPoint.X) * zoom + 2, (maxPoint.Y - minPoint.Y) * zoom + 2);
            Metafile mf;
            using (Bitmap reference = new Bitmap(1, 1))
            using (Graphics rg = Graphics.FromImage(reference))
            {
                IntPtr hdc = rg.GetHdc();
                try
                {
                    mf = new Metafile(new MemoryStream(), hdc, frame, MetafileFrameUnit.Pixel, EmfType.EmfPlusDual);
                }
                finally
                {
                    rg.ReleaseHdc(hdc);
                }
            }
            using (Graphics g = Graphics.FromImage(mf))
            {
                g.TranslateTransform(1 - minPoint.X * zoom, 1 - minPoint.Y * zoom);
                dg.Draw(strExp, g);
            }
            return mf;
        }
    }
}
