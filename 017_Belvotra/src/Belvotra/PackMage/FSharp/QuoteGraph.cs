/*
 * Turns layout measurements given in page units into a pixel preview, with an optional ruler
 * around it. Each Draw overload first builds a page-sized canvas through the same unit-to-pixel
 * scaling. The first two overloads then paste page images made by DrawPage onto it. The third
 * pastes plain placeholder blocks instead. The static fields hold drawing settings that are shared
 * by every call. Draw changes ImgSize and BorderColor around each DrawPage call and then puts the
 * earlier values back. When HasRuler is set, the finished canvas goes to DrawRuler together with
 * tick values in page units.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Drawing.Drawing2D;
using Microsoft.FSharp.Core;

namespace Belvotra.PackMage.FSharp
{
    [Serializable]
    public partial class QuoteGraph
    {
        /// <summary>
        /// DrawRuler clears its enlarged canvas with this colour, while the Draw overloads use
        /// their own white. Until SetBgColor is called it holds Color.Empty, which clears to fully
        /// transparent pixels.
        /// </summary>
        internal static Color BgColor;
        /// <summary>
        /// Outer frame colour of each Draw canvas. Draw sets it to white for the length of a
        /// DrawPage call, then restores it.
        /// </summary>
        internal static Color BorderColor = Color.Silver;
        internal static Boolean IsCenter;
        internal static Boolean HasRuler;
        /// <summary>
        /// Draw sets this for each page from the page's pixel size and puts the caller's value back
        /// afterwards.
        /// </summary>
        internal static Double ImgSize;

        /// <summary>
        /// Set one unit length of the graph and the length less than 1.0cm is nonsense.
        /// </summary>
        public static void SetImgSize(Double w)
        {
            // Accepted values run from 1 to 4096 inclusive. Draw passes integer pixel counts here,
            // so a page size that scales to 0 pixels throws.
            if (w < 1d)
                throw new Exception("Too small");
            if (w > 4096d)
                throw new Exception("Too big");
            ImgSize = w;
        }

        public static void SetAlign(bool b)
        {
            IsCenter = b;
        }

        public static void SetBgColor(Color bgColor)
        {
            BgColor = bgColor;
        }

        public static void SetBorderColor(Color borderColor)
        {
            BorderColor = borderColor;
        }

        public static void SetRuler(bool show)
        {
            HasRuler = show;
        }

        public static Bitmap DrawRuler(Bitmap bmp, Int32 width, Int32 height)
        {
            // Makes two-tick rulers that are labelled only at 0 and at the given extent.
            return DrawRuler(bmp, new int[] {0, width}, new int[] {0, height});
        }

        public static Bitmap DrawRuler(Bitmap bmp, Int32[] widths, Int32[] heights)
        {
            // Adds a margin for the ruler. The source is pasted at (37, 27), so 37 px stay free on
            // the left, 27 on top, and 13 on the right and bottom.
            var bmpNew = new Bitmap(bmp.Width + 50, bmp.Height + 40);
            var g = Graphics.FromImage(bmpNew);
            var bgColor = Tuple.Create(Color.White, Color.Red, Color.Black, Color.Gray, Color.Blue, Color.Silver, SystemColors.Control);
            Color bg = bgColor.Item1, hot = bgColor.Item6, ok = bgColor.Item2, hlb = bgColor.Item4, rt = bgColor.Item7, btn = bgColor.Item5, txt = bgColor.Item3;

            // Clears with the static BgColor, not with the local white used by Draw.
            g.Clear(BgColor);
            var p = 27;
            var pen = new Pen(txt);
            g.DrawImage(bmp, new Point(p + 10, p));

            var source = Tuple.Create((float)(p + 10), 0.0f);

            var sourceY = source.Item2;
            var sourceX = source.Item1;
            var f = new Font("Arial", 8.0f);
            Brush textBrush = Brushes.Black;

            g.TranslateTransform(sourceX, sourceY);

            // Draws a bracket along the top, from y 15 to 20, across exactly the width of the
            // source image.
            g.DrawLines(pen, new[] { new Point(0, 15), new Point(0, 20), new Point(bmp.Width, 20), new Point(bmp.Width, 15) });

            g.TranslateTransform(-sourceX, -sourceY);

            sourceX = p + 6;
            sourceY = 2;
            g.TranslateTransform(sourceX, sourceY);

            // Each label sits at bmp.Width * value / last value, so the last entry sets the scale.
            // Example: widths {0, 700, 1000} on a 200 px image put labels at x 0, 140 and 200,
            // plus the 33 px offset. An empty array throws from Last().
            var pix = widths.Last();
            var f00 = new Action<Int32>(lat => g.DrawString(String.Format("{0}", lat), f, textBrush, new Point((int)((float)bmp.Width * lat / pix), 10)));
            foreach (var element in widths)
                f00.Invoke(element);

            g.TranslateTransform(-sourceX, -sourceY);
            sourceX = 10;
            sourceY = p;
            g.TranslateTransform(sourceX, sourceY);
            // Draws the matching vertical bracket, which ends up between absolute x 25 and 30,
            // down the height of the source image.
            g.DrawLines(pen, new[]{new Point(15, 0),new Point(20, 0),new Point(20, bmp.Height),new Point(15, bmp.Height)});

            g.TranslateTransform(-sourceX, -sourceY);
            sourceX = p - 16;
            sourceY = p - 6;
            g.TranslateTransform(sourceX, sourceY);
            // Places height labels along Y in the same proportional way, with the last entry of
            // heights as the scale.
            var pix0 = heights.Last();
            var f01 = new Action<Int32>(lat => g.DrawString(String.Format("{0}", lat), f, textBrush, new Point(0, (int)((float)bmp.Height * lat / pix0))));
            foreach (var element in heights)
                f01.Invoke(element);
            g.Dispose();
            return bmpNew;
        }

        public static Bitmap Draw(Book book, Double bite, Double pull, LayoutResoult lr, Double minW, Double minH, Double pageW, Double pageH, Tuple<int, int, bool>[] points)
        {
            var bgColor = Tuple.Create(Color.White, Color.Red, Color.Black, Color.Gray, Color.Blue, Color.Silver, SystemColors.Control);
            Color bg = bgColor.Item1, hot = bgColor.Item6, ok = bgColor.Item2, hlb = bgColor.Item4, rt = bgColor.Item7, btn = bgColor.Item5, txt = bgColor.Item3;

            var baseSize = ImgSize;
            // make picks a divisor from the page area for values smaller than either page side,
            // and 120 for all other values. conv rounds the result of the division up. Example
            // with a 1200 by 1200 page: 1200 gives 1200/120 = 10 px. For 600, sqrt(16777216 -
            // 5760000) is about 3319, and /6 + 1 is about 554.2, so 600 gives ceil(1.08) = 2 px.
            var make = new Func<Double, Double>(d => d < pageW || d < pageH ? Math.Sqrt(4096.0 * 4096.0 - (4 * (pageH * pageW))) / 6.0 + 1.0 : 120.0);
            var conv = new Func<Double, Int32>(d => (Int32)Math.Ceiling(d / make(d)));
            // The canvas covers the whole page. Piece offsets and sizes below go through the same
            // conv, so they share its pixel scale.
            var init = new Bitmap(conv.Invoke(pageW), conv.Invoke(pageH));
            var r = lr.PageSize(book, bite, pull, minW, minH);
            var width = r.Item1;
            var height = r.Item2;
            // Sizes the page rendering from its longer side. A converted size outside 1 to 4096
            // throws in SetImgSize before anything is drawn.
            SetImgSize(conv.Invoke(width >= height ? width : height));
            var baseBorder = BorderColor;
            // Sets the border to the background colour while DrawPage runs, so the pasted page
            // carries no visible frame of its own. The canvas outline below is drawn instead.
            SetBorderColor(bg);
            var a = new FSharpRef<Int32>(0);
            var b = new FSharpRef<Int32>(0);
            var b1 = DrawPage(book, bite, pull, lr, minW, minH, a, b);
            var bmp = new Bitmap(b1);
            // Makes a copy that is turned a quarter and flipped, so its width and height swap.
            // Surplus pieces use this copy. The original b1 stays upright for ordinary pieces.
            bmp.RotateFlip(RotateFlipType.Rotate90FlipX);
            SetImgSize(baseSize);
            SetBorderColor(baseBorder);
            var occupy = lr.Occupy(book);
            var f = new Tuple<Int32, Int32>(conv.Invoke(occupy.Item1), conv.Invoke(occupy.Item2));
            var occupyW = f.Item1;
            var occupyH = f.Item2;

            var g = Graphics.FromImage(init);
            g.Clear(bg);

            // Frames the canvas in the restored BorderColor. The 1-pixel inset keeps the right and
            // bottom edges inside the bitmap.
            g.DrawRectangle(new Pen(BorderColor), 0, 0, init.Width - 1, init.Height - 1);

            var w = 0d;
            var h = 0d;
            var cX = conv.Invoke(width);
            var cY = conv.Invoke(height);
            // Item1 of each point is the horizontal offset (held in y, drawn along X), Item2 the
            // vertical one, and Item3 marks a rotated (surplus) piece. A zero offset stays at
            // pixel 0 without going through conv.
            foreach (var i in points)
            {
                var x = i.Item2;
                var y = i.Item1;
                var isSurplus = i.Item3;
                var conv1 = 0;
                var conv2 = 0;
                if (y != 0)
                    conv1 = conv.Invoke(y) - 0;
                if (x != 0)
                    conv2 = conv.Invoke(x) - 0;
                // A surplus piece is pasted rotated, and its red outline swaps to cY by cX to
                // match the rotated copy.
                if (isSurplus)
                {
                    // Only a piece at the origin sets the extents that the ruler shows, in page
                    // units and swapped for surplus. With no origin point they stay 0. With
                    // several origin points, the last one wins.
                    if (y == 0 && x == 0)
                    {
                        w = height;
                        h = width;
                    }
                    g.DrawImage(bmp, new Point(conv1, conv2));
                    g.DrawRectangle(new Pen(ok), conv1, conv2, cY, cX);
                }
                else
                {
                    if (y == 0 && x == 0)
                    {
                        w = width;
                        h = height;
                    }
                    g.DrawImage(b1, new Point(conv1, conv2));
                    g.DrawRectangle(new Pen(ok), conv1, conv2, cX, cY);
                }
            }

            var level = new[] { 0, (int)pageW };
            var vertical = new[] { 0, (int)pageH };
            // Adds an interior tick only when the piece leaves at least a quarter of the page
            // free. Example: pageW 1000 with w 700 gives 300*4 = 1200 ≥ 1000, so the ticks are {0,
            // 700, 1000}. With w 800 they stay {0, 1000}. With w 0 the rule holds, so a 0 tick is
            // repeated.
            if ((pageW - w) * 4.0 >= pageW)
                level = new[] { 0, (int)w, (int)pageW };
            if ((pageH - h) * 4.0 >= pageH)
                vertical = new[] { 0, (int)h, (int)pageH };

            // Ruler values are page units. DrawRuler only uses them in proportion to their last
            // entry.
            return HasRuler ? DrawRuler(init, level, vertical) : init;
        }

        public static Bitmap Draw(Book book, Double bite, Double pull, LayoutResoultComplex lr, Double minW, Double minH, Double pageW, Double pageH)
        {
            var bgColor = Tuple.Create(Color.White, Color.Red, Color.Black, Color.Gray, Color.Blue, Color.Silver, SystemColors.Control);
            Color bg = bgColor.Item1, hot = bgColor.Item6, ok = bgColor.Item2, hlb = bgColor.Item4, rt = bgColor.Item7, btn = bgColor.Item5, txt = bgColor.Item3;         

            var baseSize = ImgSize;
            var make = new Func<Double, Double>(d => d < pageW || d < pageH ? Math.Sqrt(4096.0 * 4096.0 - (4 * (pageH * pageW))) / 6.0 + 1.0 : 120.0);
            var conv = new Func<Double, Int32>(d => (Int32)Math.Ceiling(d / make(d)));
            var init = new Bitmap(conv.Invoke(pageW), conv.Invoke(pageH));
            var g = Graphics.FromImage(init);
            g.Clear(bg);

            g.DrawRectangle(new Pen(BorderColor), 0, 0, init.Width - 1, init.Height - 1);

            // Renders one sub-layout with the same ImgSize and border swap as the first overload.
            // It returns whatever DrawPage left in the two refs, read as width and height in page
            // units, together with the rendered bitmap.
            var length = new
                Func<LayoutResoult, Tuple<Double, Double, Bitmap>>(
                l =>
                {
                    // PageSize is called twice with the same arguments, once for each dimension.
                    var sizeW = l.PageSize(book, bite, pull, minW, minH).Item1;
                    var sizeH = l.PageSize(book, bite, pull, minW, minH).Item2;
                    SetImgSize(conv.Invoke(sizeW >= sizeH ? sizeW : sizeH));
                    var baseBorder = BorderColor;
                    SetBorderColor(bg);
                    var a0 = new FSharpRef<Int32>(0);
                    var b0 = new FSharpRef<Int32>(0);
                    var b1 = DrawPage(book, bite, pull, l, minW, minH, a0, b0);
                    SetImgSize(baseSize);
                    SetBorderColor(baseBorder);
                    return Tuple.Create((double)a0.Value, (double)b0.Value, b1);
                });

            var level0 = new[] { 0, (int)pageW };
            var vertical0 = new[] { 0, (int)pageH };

            // The top-left block is row part 1 with column part 1. It always sits at the canvas
            // origin.
            var c = length.Invoke(new LayoutResoult(lr.Rows.Item1, lr.Columns.Item1, lr.LayoutType));
            // Subtracting 1 lets the next block start on this block's right or bottom outline
            // instead of one pixel past it.
            var width = conv.Invoke(c.Item1) - 1f;
            var height = conv.Invoke(c.Item2) - 1f;
            g.DrawImage(c.Item3, new Point());
            g.DrawRectangle(new Pen(ok), 0, 0, width, height);

            // Ruler ticks come only from the first block's size and use the same quarter-of-page
            // rule as the first overload.
            if ((pageW - c.Item1) * 4.0 >= pageW)
                level0 = new[] { 0, (int)c.Item1, (int)pageW };
            if ((pageH - c.Item2) * 4.0 >= pageH)
                vertical0 = new[] { 0, (int)c.Item2, (int)pageH };

            var orgType = lr.GetOrgLayoutType;
            // A horizontal split places column part 2 to the right of the first block and reuses
            // the first block's height for its outline.
            if (orgType.Equals(LayoutType.Hor))
            {
                g.TranslateTransform(width, 0);
                var t = length.Invoke(new LayoutResoult(lr.Rows.Item1, lr.Columns.Item2, lr.LayoutType));
                var width0 = conv.Invoke(t.Item1);
                g.DrawImage(t.Item3, new Point());
                g.DrawRectangle(new Pen(ok), 0, 0, width0, height);
            }
            else if (orgType.Equals(LayoutType.Ver))
            {
                // A vertical split places row part 2 below the first block and reuses the first
                // block's width.
                g.TranslateTransform(0, height);
                var t = length.Invoke(new LayoutResoult(lr.Rows.Item2, lr.Columns.Item1, lr.LayoutType));
                var height0 = conv.Invoke(t.Item2) - 1;
                g.DrawImage(t.Item3, new Point());
                g.DrawRectangle(new Pen(ok), 0, 0, width, height0);
            }
            else
            {
                // Any other type fills four quadrants. Top-right is drawn first, at the first
                // block's right edge.
                g.TranslateTransform(width, 0);

                var t = length.Invoke(new LayoutResoult(lr.Rows.Item1, lr.Columns.Item2, lr.LayoutType));
                var size = new Tuple<Double, Double, Bitmap>(t.Item1, t.Item2, t.Item3);
                var f = size.Item2;
                var h4 = size.Item1;
                var bm = size.Item3;
                var tuple = new Tuple<Single, Single>((Single)conv.Invoke(h4), (Single)conv.Invoke(f));
                var s = tuple.Item2;
                var q = tuple.Item1;
                g.DrawImage(bm, new PointF());
                g.DrawRectangle(new Pen(ok), 0, 0, q, s);

                g.TranslateTransform(-q, 0);
                // After the reset the origin is the canvas corner again. The next block is then
                // moved down by s, which is the top-right block's pixel height, not the first
                // block's.
                g.ResetTransform();
                g.TranslateTransform(0, s);

                var bottomLeft = length.Invoke(new LayoutResoult(lr.Rows.Item2, lr.Columns.Item1, lr.LayoutType));
                var size0 = new Tuple<Double, Double, Bitmap>(bottomLeft.Item1, bottomLeft.Item2, bottomLeft.Item3);
                var f0 = size0.Item2;
                var t3 = size0.Item1;
                var bm0 = size0.Item3;
                var tuple0 = new Tuple<Single, Single>((Single)conv.Invoke(t3), (Single)conv.Invoke(f0));
                var s0 = tuple0.Item2;
                var q0 = tuple0.Item1;
                g.DrawImage(bm0, new PointF());
                g.DrawRectangle(new Pen(ok), 0, 0, q0, s0);

                // The bottom-right block starts at the bottom-left block's pixel width, on the
                // same row offset s.
                g.TranslateTransform(q0, 0);

                var f1 = length.Invoke(new LayoutResoult(lr.Rows.Item2, lr.Columns.Item2, lr.LayoutType));
                var size1 = new Tuple<Double, Double, Bitmap>(f1.Item1, f1.Item2, f1.Item3);
                var f2 = size1.Item2;
                var h5 = size1.Item1;
                var bm1 = size1.Item3;
                var tuple1 = new Tuple<Single, Single>((Single)conv.Invoke(h5), (Single)conv.Invoke(f2));
                var s1 = tuple1.Item2;
                var q1 = tuple1.Item1;
                g.DrawImage(bm1, new PointF());
                g.DrawRectangle(new Pen(ok), 0, 0, q1, s1);
            }
            // Returns the composed canvas, framed by DrawRuler when HasRuler is set.
            return HasRuler ? DrawRuler(init, level0, vertical0) : init;
        }

        /// <summary>
        /// Draws plain placeholder blocks of graphW by graphH rather than rendered pages. Points
        /// follow the same (horizontal, vertical, surplus) convention as the first overload.
        /// </summary>
        public static Bitmap Draw(Double pageW, Double pageH, Double graphW, Double graphH, Tuple<int, int, bool>[] points)
        {
            var bgColor = Tuple.Create(Color.White, Color.Red, Color.Black, Color.Gray, Color.Blue, Color.Silver, SystemColors.Control);
            Color bg = bgColor.Item1, hot = bgColor.Item6, ok = bgColor.Item2, hlb = bgColor.Item4, rt = bgColor.Item7, btn = bgColor.Item5, txt = bgColor.Item3;

            var make = new Func<Double, Double>(d => d < pageW || d < pageH ? Math.Sqrt(4096.0 * 4096.0 - (4 * (pageH * pageW))) / 6.0 + 1.0 : 120.0);
            var conv = new Func<Double, Int32>(d => (Int32)Math.Ceiling(d / make(d)));
            var init = new Bitmap(conv.Invoke(pageW), conv.Invoke(pageH));
            // A block of graphW by graphH, scaled by conv and filled AliceBlue, stands in for a
            // rendered page.
            var gbmp = new Bitmap(conv.Invoke(graphW), conv.Invoke(graphH));
            var g = Graphics.FromImage(gbmp);
            var g0 = Tuple.Create(Color.White, Color.Red, Color.Black, Color.Gray, Color.Blue, Color.Silver, Color.YellowGreen);
            var pd = g0.Item7;
            var wh = g0.Item1;
            var rd = g0.Item6;
            var bl = g0.Item2;
            var gy = g0.Item4;
            var yl = g0.Item5;
            var bk = g0.Item3;
            g.Clear(Color.AliceBlue);
            var bm = new Bitmap(gbmp);
            // A quarter-turned copy of the block for surplus points, with width and height
            // swapped.
            bm.RotateFlip(RotateFlipType.Rotate90FlipX);
            var f = new Tuple<Double, Double>(graphW, graphH);
            var a = new Tuple<Int32, Int32>(conv.Invoke(f.Item1), conv.Invoke(f.Item2));
            var graphPxW = a.Item1;
            var graphPxH = a.Item2;
            var ingbmp = Graphics.FromImage(init);
            ingbmp.Clear(bg);

            ingbmp.DrawRectangle(new Pen(BorderColor), 0, 0, init.Width - 1, init.Height - 1);

            var h = 0d;
            var i = 0d;
            var cX = conv.Invoke(graphW);
            var cY = conv.Invoke(graphH);
            foreach (var t in points)
            {
                var x = t.Item2;
                var y = t.Item1;
                var isSurplus = t.Item3;
                var conv1 = 0;
                var conv2 = 0;
                if (y != 0)
                    conv1 = conv.Invoke(y) - 0;
                if (x != 0)
                    conv2 = conv.Invoke(x) - 0;
                if (isSurplus)
                {
                    // h records the horizontal extent and i the vertical one, swapped for a
                    // surplus block. As in the first overload, only an origin point sets them.
                    if (y == 0 && x == 0)
                    {
                        h = graphH;
                        i = graphW;
                    }

                    ingbmp.DrawImage(bm, new Point(conv1, conv2));

                    // Placeholder outlines use BorderColor, not the red used for rendered pages.
                    ingbmp.DrawRectangle(new Pen(BorderColor), conv1, conv2, cY, cX);
                }
                else
                {
                    if (y == 0 && x == 0)
                    {
                        h = graphW;
                        i = graphH;
                    }

                    ingbmp.DrawImage(gbmp, new Point(conv1, conv2));

                    ingbmp.DrawRectangle(new Pen(BorderColor), conv1, conv2, cX, cY);
                }
            }

            var level = new[] { 0, (int)pageW };
            var vertical = new[] { 0, (int)pageH };
            // Uses the same quarter-of-page rule as the first overload to decide whether the
            // block's extent appears as an extra tick.
            if ((pageW - h) * 4.0 >= pageW)
                level = new[] { 0, (int)h, (int)pageW };
            if ((pageH - i) * 4.0 >= pageH)
                vertical = new[] { 0, (int)i, (int)pageH };

            return HasRuler ? DrawRuler(init, level, vertical) : init;
        }
    }
}
