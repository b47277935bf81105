using System;
using System.Drawing;
using Microsoft.FSharp.Core;

namespace Belvotra.PackMage.FSharp
{
    public partial class QuoteGraph
    {
        /// <summary>
        /// Draws one page of lr: the page PageSize gives, its longer side ImgSize pixels, framed in
        /// BorderColor, with the Rows x Columns pieces of the book on it (centred when IsCenter,
        /// else from the top-left). The page width and height, in layout units, go to a and b.
        /// </summary>
        public static Bitmap DrawPage(Book book, Double bite, Double pull, LayoutResoult lr, Double minW, Double minH, FSharpRef<Int32> a, FSharpRef<Int32> b)
        {
            var size = lr.PageSize(book, bite, pull, minW, minH);
            a.Value = (int)size.Item1;
            b.Value = (int)size.Item2;
            var scale = ImgSize / Math.Max(size.Item1, size.Item2);
            var bmp = new Bitmap(Math.Max(1, (int)Math.Ceiling(size.Item1 * scale)), Math.Max(1, (int)Math.Ceiling(size.Item2 * scale)));
            using (var g = Graphics.FromImage(bmp))
            {
                g.Clear(BgColor);
                var occupy = lr.Occupy(book);
                float occW = (float)(occupy.Item1 * scale), occH = (float)(occupy.Item2 * scale);
                float x0 = IsCenter ? (bmp.Width - occW) / 2f : 0f, y0 = IsCenter ? (bmp.Height - occH) / 2f : 0f;
                if (lr.Rows > 0 && lr.Columns > 0)
                {
                    float w = occW / lr.Columns, h = occH / lr.Rows;
                    for (int r = 0; r < lr.Rows; r++)
                        for (int c = 0; c < lr.Columns; c++)
                            g.DrawRectangle(Pens.Gray, x0 + c * w, y0 + r * h, w, h);
                }
                g.DrawRectangle(new Pen(BorderColor), 0, 0, bmp.Width - 1, bmp.Height - 1);
            }
            return bmp;
        }
    }
}
