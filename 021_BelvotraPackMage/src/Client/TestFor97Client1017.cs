/*
 * Renders a box outline and its dimension marks into a 1-bit image whose strokes come out black on
 * a transparent background. GetPic resolves the box's expression to find its extent and sizes a
 * bitmap with a margin at the requested DPI, lowering the scale when the image is too large or
 * cannot be allocated. It then draws the box's line, arc, polyline and Bezier shapes in white, and
 * parses the parameter string into annotations that it hands to DrawSign. DrawSign draws linear,
 * radius or angle marks on the same Graphics, relying on the translation GetPic has already
 * applied. Finally the ARGB drawing is converted to 1bpp and its palette is remapped.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Linq;
using System.Runtime.InteropServices;
using Belvotra.PackMage.Resolution;
using System.Windows.Forms;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Static members only: GetPic builds the image and calls DrawSign for each annotation it
    /// parses.
    /// </summary>
    public class TestFor97Client1017
    {
        /// <summary>
        /// 获得图片
        /// </summary>
        /// <param name="boxlib">盒型库结构体</param>
        /// <param name="param">参数</param>
        /// <param name="dpi">DPI</param>
        public static Bitmap GetPic(BoxLibStruct boxlib, string param, int dpi = 72)
        {

            // Holds the allocation routine, which calls itself through this variable with a lower
            // pixel limit when an allocation throws.
            Action<float> newbmp;

            // Margin kept free on every side, in the same units as the extent: it is added twice
            // to each dimension when sizing the bitmap and once to the drawing offset.
            float band = 5f; //四周允许显示范围(mm)           
            PointF boxLeftBottom, boxRightTop; //盒型范围坐标
            // GetAreaInfo reports the extent of this resolved expression as its minimum and
            // maximum corner points, which the rest of the method treats as millimetres.
            string exp = boxlib.NBox.FullExp(boxlib.ResolutionValue);

            new DrawGraph().GetAreaInfo(exp, out boxLeftBottom, out boxRightTop);

            float boxWidth = boxRightTop.X - boxLeftBottom.X; //盒型包含的宽度
            float boxHeight = boxRightTop.Y - boxLeftBottom.Y; //盒型包含的高度

            // Pixels per millimetre, which is dpi divided by 25.4: about 2.835 at the default 72
            // and about 11.81 at 300. The sizing step may overwrite it, and every later coordinate
            // is multiplied by whatever value it ends with.
            float mZoom = 0.03937008f * dpi; // (72/25.4); //设定默认显示比例

            /*尺寸比例*/
            float ratio = Math.Min(boxWidth, boxHeight) / 350;

            // 2×2 bitmaps act as placeholders, so the catch below always has objects to dispose,
            // and a 2×2 result after sizing signals that no full-size bitmap was allocated.
            Bitmap resRevise = new Bitmap(2, 2);
            Bitmap newImage = new Bitmap(2, 2);
            // Example at 72 DPI for a 300×200 box: 310×2.835 and 210×2.835 truncate to 878×595
            // pixels.
            Size outputBoxSize = new Size((int)((boxWidth + band * 2) * mZoom), (int)((boxHeight + band * 2) * mZoom));//,band 四周放大，否则则相切

            // A zero or negative size skips all drawing, and the 2×2 placeholder is returned.
            if (outputBoxSize.Width > 0 && outputBoxSize.Height > 0)
            {
                // The lambda calls itself through newbmp, and C# only lets it capture a local that
                // is definitely assigned, hence the null first.
                newbmp = null;
                //防止内存溢出
                #region 防止内存溢出
                newbmp = max =>
                    {
                        try
                        {
                            #region 处理大图的分辨率
                            // The scale is recomputed only when the longest side exceeds max, so
                            // that the box's larger dimension without the margin spans max pixels;
                            // dpi follows. Example: a 1000×500 box at 400 DPI gives 15905×8031;
                            // with max 15000 the zoom becomes 15, dpi becomes 381 and the size
                            // 15150×7650. The size lands slightly above the limit because the
                            // margin is added afterwards. mZoom and dpi are captured locals, so
                            // the drawing below uses the new values.
                            if (Math.Max(outputBoxSize.Width, outputBoxSize.Height) > max)
                            {
                                if (outputBoxSize.Width < outputBoxSize.Height)
                                    mZoom = max / boxHeight;
                                else
                                    mZoom = max / boxWidth;
                                dpi = (int)(mZoom * 25.4f);
                                outputBoxSize = new Size((int)((boxWidth + band * 2) * mZoom), (int)((boxHeight + band * 2) * mZoom));//,band 四周放大，否则则相切
                            }
                            #endregion
                            // The drawing surface; a new 32-bit ARGB bitmap starts fully
                            // transparent.
                            resRevise = new Bitmap(outputBoxSize.Width, outputBoxSize.Height, PixelFormat.Format32bppArgb);
                            // A 1-bit copy is allocated too, so a memory failure for either bitmap
                            // sends control to the catch and a smaller retry. This copy is
                            // disposed as soon as sizing finishes.
                            newImage = resRevise.Clone(new RectangleF(0f, 0f, resRevise.Width, resRevise.Height), PixelFormat.Format1bppIndexed);
                        }
                        catch
                        {
                            // Releases whatever the failed attempt allocated before the retry.
                            resRevise.Dispose(); newImage.Dispose();
                            // If either allocation throws, retry with the longest side capped 1000
                            // pixels lower, so the picture shrinks until it fits in memory. With
                            // the 15000 start this tries 15000, 14000, 13000 and so on, down to
                            // 1000 at the least; then the 2×2 placeholder is kept.
                            if (max - 1000 > 0)
                                newbmp(max - 1000);
                            else
                                resRevise = new Bitmap(2, 2);
                        }
                    };
                // Sizing starts with 15000 pixels on the longest side. The call runs
                // synchronously, so when it returns, resRevise, mZoom and dpi hold their final
                // values.
                newbmp(15000);
                #endregion
                // The sizing copy is no longer needed; a fresh 1-bit conversion is made after
                // drawing.
                newImage.Dispose();
                // Still 2×2 means the limit ran out, so the placeholder is returned without
                // drawing.
                if (resRevise.Width == 2 && resRevise.Height == 2)
                    return resRevise;
                // Writes the possibly lowered DPI into the bitmap's metadata; the pixel count is
                // unchanged.
                resRevise.SetResolution(dpi, dpi);
                try
                {
                using (Graphics g = Graphics.FromImage(resRevise))
                {
                    // Moves the extent's minimum corner to one margin in from the top-left, in
                    // pixels. Y is not flipped, so smaller Y values end up nearer the top. Example
                    // at 2.835 px/mm with the minimum corner at (-20, 10): the offset is
                    // (25×2.835, -5×2.835), about (70.9, -14.2).
                    g.TranslateTransform((float)((band - boxLeftBottom.X) * mZoom), (float)((band - boxLeftBottom.Y) * mZoom));
                    // White matters: the final palette remap turns only the white entries black,
                    // so this colour must match listColor.
                    Pen mpen = new Pen(Color.White, 1f);
                    // ratio is the smaller box dimension divided by 350, so a 700×350 box gets
                    // 12-point text and a 175 short side gets 6-point text.
                    Font myFont = new Font("Tahoma", 12 * ratio);
                    // Shapes store indices into this list of resolved values rather than the
                    // numbers themselves; each coordinate is looked up here and then scaled by
                    // mZoom.
                    List<float> valueInit = boxlib.ResolutionValue;
                    foreach (NShape f in boxlib.NBox.Body)
                    {
                        List<Int32> valueIndexs = f.ValueIndexs;
                        switch (f.ShapeType)
                        {
                            // Reads four indices: start x, start y, end x, end y.
                            case "L"://直线:3个参数、+起点坐标(x，y)               
                                g.DrawLine(mpen, valueInit[valueIndexs[0]] * mZoom, valueInit[valueIndexs[1]] * mZoom, valueInit[valueIndexs[2]] * mZoom, valueInit[valueIndexs[3]] * mZoom);
                                break;
                            case "C"://园弧
                                try
                                {
                                    float r;
                                    float earc;
                                    float sarc;
                                    float arc;
                                    float arcx;
                                    float arcy;

                                    // Index 0 and 1 give the centre, 2 the radius, 3 the start
                                    // angle and 4 the end angle, in degrees.
                                    r = valueInit[valueIndexs[2]];
                                    // Skips arcs whose diameter is under one pixel.
                                    if (r * 2 * mZoom < 1) { break; }
                                    earc = valueInit[valueIndexs[4]];
                                    sarc = valueInit[valueIndexs[3]];
                                    // Brings the angles into range once each. If the end is still
                                    // below the start, the sweep gets 360 added; for example,
                                    // start 300 and end 30 give a sweep of 90.
                                    if (earc > 360) earc = earc - 360;
                                    if (sarc < 0) sarc = sarc + 360;
                                    arc = earc - sarc; if (earc < sarc) { earc = earc + 360; arc = earc - sarc; }
                                    // GDI+ measures angles clockwise with Y down, so DrawArc
                                    // starts at 360 minus the original end angle. With start 30
                                    // and end 120 the sweep is 90 and DrawArc covers 240 to 330.
                                    earc = 360 - valueInit[valueIndexs[4]];
                                    if (earc > 360) earc = earc - 360;
                                    // DrawArc takes the top-left of the circle's bounding square,
                                    // so the radius is subtracted from the centre.
                                    arcx = (valueInit[valueIndexs[0]] - r) * mZoom;
                                    arcy = (valueInit[valueIndexs[1]] - r) * mZoom;
                                    // π×r×sweep/180 is the arc length before scaling, and arcs
                                    // under 1 in those units are skipped; radius 2 over 10 degrees
                                    // gives about 0.35.
                                    if (3.14f * r * arc / 180 < 1) { break; }
                                    g.DrawArc(mpen, arcx, arcy, r * 2 * mZoom, r * 2 * mZoom, earc, arc);
                                }
                                catch (Exception ex)
                                {
                                    // Any failure becomes a new Exception whose message is this
                                    // prefix plus the original message.
                                    throw new Exception("绘制圆弧出错：" + ex.Message);
                                }
                                break;
                            case "PL"://多段线
                                // Indices come in x,y pairs, and each step draws from one pair to
                                // the next. With six indices the segments run (0,1)→(2,3) and
                                // (2,3)→(4,5); fewer than four indices draw nothing, and an odd
                                // final index is ignored.
                                int r0 = 3;
                                while (r0 < valueIndexs.Count)
                                {
                                    g.DrawLine(mpen, valueInit[valueIndexs[r0 - 3]] * mZoom, valueInit[valueIndexs[r0 - 2]] * mZoom, valueInit[valueIndexs[r0 - 1]] * mZoom, valueInit[valueIndexs[r0]] * mZoom);
                                    r0 += 2;
                                }
                                break;
                            case "CUR":
                                // Indices 0 and 1 give an offset that is added to the four Bezier
                                // points held in indices 2 to 9.
                                float offsetX = valueInit[valueIndexs[0]];
                                float offsetY = valueInit[valueIndexs[1]];
                                g.DrawBezier(mpen, new PointF((valueInit[valueIndexs[2]] + offsetX) * mZoom, (valueInit[valueIndexs[3]] + offsetY) * mZoom), new PointF((valueInit[valueIndexs[4]] + offsetX) * mZoom, (valueInit[valueIndexs[5]] + offsetY) * mZoom), new PointF((valueInit[valueIndexs[6]] + offsetX) * mZoom, (valueInit[valueIndexs[7]] + offsetY) * mZoom), new PointF((valueInit[valueIndexs[8]] + offsetX) * mZoom, (valueInit[valueIndexs[9]] + offsetY) * mZoom));
                                break;
                            // Any other shape type is not drawn.
                            default:
                                break;
                        }
                    }
                    /*画线段*/
                    string[] arrSeg = param.ToLower().Split(',');
                    // param is a comma-separated list of name=value entries, lowercased first. For
                    // "L=200,inW=150,style=1" this gives "l" with 200, then "w" with 150 flagged
                    // as IsPK, and the "style" entry is skipped.
                    for (int i = 0; i < arrSeg.Length; i++)
                    {
                        // Blank entries come from empty items or trailing commas.
                        if (string.IsNullOrWhiteSpace(arrSeg[i])) { continue; }
                        if (arrSeg[i].StartsWith("sty")) { continue; }
                        // Every kept entry needs an '=' followed by a number, because s2[1] is
                        // read and parsed with float.Parse in the current culture.
                        string[] s2 = arrSeg[i].Split('=');

                        bool isPK = false;
                        isPK = arrSeg[i].StartsWith("in");
                        // The "in" prefix sets IsPK and is cut from the name. The name stays
                        // lowercased, and that is how it is shown in the label.
                        string paramName = (isPK ? s2[0].Remove(0, 2) : s2[0]);
                        // The name is matched case-insensitively against the box's remarks; an
                        // entry with no match draws nothing, and with several matches the first
                        // one is used.
                        var list = boxlib.NBox.Remark.Where(t => t.ParamName.Equals(paramName, StringComparison.CurrentCultureIgnoreCase));
                        if (list.Count() == 0)
                            continue;
                        NRemark t3 = list.First();
                        SignStruct sSign = new SignStruct()
                        {
                            IsPK = isPK,
                            ParamName = paramName,
                            Description = () =>
                            {
                                // The label shows the value text exactly as given after the '=',
                                // not the parsed float.
                                return s2[1];
                            },
                            CoordinateX = boxlib.ResolutionValue[t3.CoordinateX],
                            CoordinateY = boxlib.ResolutionValue[t3.CoordinateY],
                            Value = float.Parse(s2[1]),
                            RemarkCode = t3.RemarkCode.ToLower(),
                            Visible = true
                        };

                        // Coordinates and Value are passed unscaled; DrawSign multiplies them by
                        // mZoom itself.
                        DrawSign(g, sSign, 1f, mZoom, myFont, Brushes.White);
                    }
                }

                // Converts the finished drawing to 1 bit per pixel; the palette is rewritten
                // below.
                newImage = resRevise.Clone(new RectangleF(0f, 0f, resRevise.Width, resRevise.Height), PixelFormat.Format1bppIndexed);
                }
                finally
                {
                    // The ARGB bitmap is released even when drawing throws; after this only
                    // newImage holds pixels.
                    resRevise.Dispose();
                }
                ColorPalette cp = newImage.Palette;
                List<Color> listColor = new List<Color> { Color.White };
                Color[] entries = cp.Entries;
                bool match = false;
                // Each palette entry equal by ARGB to white becomes black, and every other entry
                // becomes transparent, so the white strokes come out black on a clear background.
                for (int i = 0; i < entries.Length; i++)
                {
                    match = false;
                    foreach (Color color in listColor)
                    {
                        if (entries[i].ToArgb() == color.ToArgb())
                        {
                            match = true;
                            break;
                        }
                    }
                    if (!match) entries[i] = Color.Transparent; else entries[i] = Color.Black;
                }
                // Image.Palette hands back a copy, so the edited entries take effect only when the
                // palette is assigned back.
                newImage.Palette = cp;
                return newImage;
            }
            return resRevise;
        }

        /// <summary>
        /// 绘制标识符
        /// </summary>
        /// <param name="g"></param>
        /// <param name="sSign"></param>
        /// <param name="penWidth"></param>
        /// <param name="zoom"></param>
        /// <param name="signFont"></param>
        /// <param name="color"></param>
        static void DrawSign(Graphics g, SignStruct sSign, float penWidth, float zoom, Font signFont, Brush color)
        {
            // Draws one dimension mark, chosen by RemarkCode's first letter: x and y give linear
            // marks, r a radius leader, a an angle arc. Anything else only creates and disposes
            // the pens. Hidden marks are drawn only when flagged as captured.
            if (!sSign.Visible && !sSign.IsCapture) return;
            // float.Equals treats NaN as equal to NaN, unlike ==, so this catches unresolved
            // coordinates.
            if (sSign.CoordinateX.Equals(float.NaN) || sSign.CoordinateY.Equals(float.NaN)) { return; }
            // lendistance is zero, so every term that adds it has no effect. The sizes below are
            // in pixels and are not scaled by zoom.
            float lendistance = 0;  //引线距离
            float lllenwith = 4;    //引线凸出长度
            float lrlenwith = 15;   //引线凸出长度
            float bendistance = 1;  //标注边距
            float angleline = 15;   //角度线长度

            // Captured marks are drawn in fuchsia instead of the passed colour.
            if (sSign.IsCapture) color = Brushes.Fuchsia;
            // There are three pens: plain for ticks and leaders, arrows at both ends for a full
            // dimension line, and an arrow only at the end point for the short inward pointers.
            Pen mpen = new Pen(color, penWidth);
            Pen mpenLineArrow = new Pen(color, penWidth);

            Pen mpenHas = new Pen(color, penWidth);

            // A filled arrowhead 3 wide and 3 high in pen-width units.
            System.Drawing.Drawing2D.AdjustableArrowCap lineArrowCap = new System.Drawing.Drawing2D.AdjustableArrowCap(3f, 3f, true);
            mpenLineArrow.CustomStartCap = lineArrowCap;
            mpenLineArrow.CustomEndCap = lineArrowCap;

            mpenHas.CustomEndCap = lineArrowCap;

            // The mark's position in pixels; the Graphics translation set by GetPic places it on
            // the image.
            float positionX = zoom * sSign.CoordinateX; //标识符坐标点X
            float positionY = zoom * sSign.CoordinateY; //标识符坐标点Y
            var signP1 = new PointF(positionX, positionY);//坐标点
            // The label is "name=value", or just the value when the name is empty.
            string signText = sSign.ParamName + "=" + sSign.Description();//线段参数
            if (sSign.ParamName == "")
                signText = sSign.Description();
            // The measured length in pixels; for example, 200 at 2.835 px/mm is about 567.
            float distancezoom = sSign.Value * zoom;                   //线段距离
            var signSize = g.MeasureString(signText, signFont);
            float signHeight = signSize.Height;
            float signWidth = signSize.Width;
            // Horizontal dimension: the span runs right from the point by distancezoom pixels.
            if (sSign.RemarkCode.StartsWith("x"))
            {//X方向的标注
                // Codes not ending in "b" put the mark above the point; "b" mirrors it below. The
                // "b" test comes first, so the "c" shift never applies to it.
                if (!sSign.RemarkCode.EndsWith("b")) //非打底折时
                {
                    // "c" makes bendistance -2 instead of 1, which moves the mark 3 pixels down.
                    if (sSign.RemarkCode.EndsWith("c")) //长度标识靠下
                    {
                        bendistance = -lllenwith / 2;
                    }
                    // Spans of 10 pixels or less get two 15-pixel arrows pointing inward from
                    // outside, because a double-arrow line would not fit; for example, 3 at 2.835
                    // px/mm is 8.5 px.
                    if (distancezoom + lendistance <= 10) /*小刻度*/
                    {
                        g.DrawLine(mpenHas, new PointF(signP1.X - lrlenwith - lendistance, signP1.Y - bendistance - lllenwith / 2), new PointF(signP1.X - lendistance, signP1.Y - bendistance - lllenwith / 2));
                        g.DrawLine(mpenHas, new PointF(signP1.X + distancezoom + lrlenwith + lendistance, signP1.Y - bendistance - lllenwith / 2), new PointF(signP1.X + distancezoom + lendistance, signP1.Y - bendistance - lllenwith / 2));
                    }
                    else
                    {
                        g.DrawLine(mpenLineArrow, new PointF(signP1.X - lendistance, signP1.Y - bendistance - lllenwith / 2), new PointF(signP1.X + distancezoom + lendistance, signP1.Y - bendistance - lllenwith / 2));
                    }
                    // Upright extension ticks, 4 pixels long, at both ends of the span.
                    g.DrawLine(mpen, new PointF(signP1.X - lendistance, signP1.Y - bendistance), new PointF(signP1.X - lendistance, signP1.Y - bendistance - lllenwith));
                    g.DrawLine(mpen, new PointF(signP1.X + distancezoom + lendistance, signP1.Y - bendistance), new PointF(signP1.X + distancezoom + lendistance, signP1.Y - bendistance - lllenwith));
                    // The label is centred over the span and sits just above the mark.
                    g.DrawString(signText, signFont, color, new PointF(signP1.X + distancezoom / 2 - signWidth / 2, signP1.Y - bendistance - signHeight - 2));
                }
                else
                {//打底折时
                    if (distancezoom + lendistance <= 10) /*小刻度*/
                    {
                        g.DrawLine(mpenHas, new PointF(signP1.X - lrlenwith - lendistance, signP1.Y + bendistance + lllenwith / 2), new PointF(signP1.X - lendistance, signP1.Y + bendistance + lllenwith / 2));
                        g.DrawLine(mpenHas, new PointF(signP1.X + distancezoom + lrlenwith + lendistance, signP1.Y + bendistance + lllenwith / 2), new PointF(signP1.X + distancezoom + lendistance, signP1.Y + bendistance + lllenwith / 2));
                    }
                    else
                    {
                        g.DrawLine(mpenLineArrow, new PointF(signP1.X - lendistance, signP1.Y + bendistance + lllenwith / 2), new PointF(signP1.X + distancezoom + lendistance, signP1.Y + bendistance + lllenwith / 2));
                    }
                    g.DrawLine(mpen, new PointF(signP1.X - lendistance, signP1.Y + bendistance), new PointF(signP1.X - lendistance, signP1.Y + bendistance + lllenwith));
                    g.DrawLine(mpen, new PointF(signP1.X + distancezoom + lendistance, signP1.Y + bendistance), new PointF(signP1.X + distancezoom + lendistance, signP1.Y + bendistance + lllenwith));
                    // For the below variant the label hangs under the dimension line.
                    g.DrawString(signText, signFont, color, new PointF(signP1.X + distancezoom / 2 - signWidth / 2, signP1.Y + bendistance + lllenwith / 2));
                }
            }
            else if (sSign.RemarkCode.StartsWith("y"))
            {//Y方向的标注
                // Vertical dimension: the span runs down from the point. Codes not ending in "l"
                // draw on the right of the point, "l" draws on the left, and "c" shifts the
                // right-hand mark 3 pixels left.
                if (!sSign.RemarkCode.EndsWith("l"))
                {
                    if (sSign.RemarkCode.EndsWith("c")) //长度标识靠右
                    {
                        bendistance = -lllenwith / 2;
                    }
                    if (distancezoom + lendistance <= 10) /*小刻度*/
                    {
                        g.DrawLine(mpenHas, new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y - lrlenwith - lendistance), new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y - lendistance));
                        g.DrawLine(mpenHas, new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y + distancezoom + lrlenwith + lendistance), new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y + distancezoom + lendistance));
                    }
                    else
                    {
                        g.DrawLine(mpenLineArrow, new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y - lendistance), new PointF(signP1.X + bendistance + lllenwith / 2, signP1.Y + distancezoom + lendistance));
                    }
                    g.DrawLine(mpen, new PointF(signP1.X + bendistance, signP1.Y - lendistance), new PointF(signP1.X + bendistance + lllenwith, signP1.Y - lendistance));
                    g.DrawLine(mpen, new PointF(signP1.X + bendistance, signP1.Y + distancezoom + lendistance), new PointF(signP1.X + bendistance + lllenwith, signP1.Y + distancezoom + lendistance));
                    // The label starts 5 pixels right of the ticks and is centred on the span's
                    // height.
                    g.DrawString(signText, signFont, color, new PointF(signP1.X + bendistance + 5, signP1.Y + distancezoom / 2 - signHeight / 2));
                }
                else
                {
                    if (distancezoom + lendistance <= 10) /*小刻度*/
                    {
                        g.DrawLine(mpenHas, new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y - lrlenwith - lendistance), new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y - lendistance));
                        g.DrawLine(mpenHas, new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y + distancezoom + lrlenwith + lendistance), new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y + distancezoom + lendistance));
                    }
                    else
                    {
                        g.DrawLine(mpenLineArrow, new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y - lendistance), new PointF(signP1.X - bendistance - lllenwith / 2, signP1.Y + distancezoom + lendistance));
                    }
                    g.DrawLine(mpen, new PointF(signP1.X - bendistance, signP1.Y - lendistance), new PointF(signP1.X - bendistance - lllenwith, signP1.Y - lendistance));
                    g.DrawLine(mpen, new PointF(signP1.X - bendistance, signP1.Y + distancezoom + lendistance), new PointF(signP1.X - bendistance - lllenwith, signP1.Y + distancezoom + lendistance));
                    // The label ends 5 pixels left of the line and is centred on the span's
                    // height.
                    g.DrawString(signText, signFont, color, new PointF(signP1.X - bendistance - signWidth - 5, signP1.Y + distancezoom / 2 - signHeight / 2));
                }
            }
            else if (sSign.RemarkCode.StartsWith("r"))
            {//半径标识
                PointF pr1 = new PointF();
                PointF pr2 = new PointF();
                PointF pr3 = new PointF();
                // Codes shaped "r<a>_<b>" aim the leader at the average of the two angles. For
                // example, "r0_90" aims it at 45 degrees, so a radius of 28.35 px puts pr1 about
                // 20 px right of the centre and 20 px above it.
                if (sSign.RemarkCode.Contains("_"))
                {//角度半径
                    string[] arrRemark = sSign.RemarkCode.Substring(1).Split('_');
                    float tangle = (float.Parse(arrRemark[1]) + float.Parse(arrRemark[0])) / 2;
                    float angleco = Convert.ToSingle(Math.Cos(Math.PI * tangle / 180));
                    float anglesi = Convert.ToSingle(Math.Sin(Math.PI * tangle / 180));
                    // For angles in [0,90) or [270,360], the text shelf pr2→pr3 extends right and
                    // the label starts at pr2. For [90,270) it extends left and the label starts
                    // at pr3.
                    if ((tangle >= 0 && tangle < 90) || (tangle >= 270 && tangle <= 360))
                    {
                        // Y is subtracted because screen Y grows downward while the angle is
                        // measured counter-clockwise.
                        pr1 = new PointF(signP1.X + distancezoom * angleco, signP1.Y - distancezoom * anglesi);
                        pr2 = new PointF(signP1.X + distancezoom * angleco + angleline * angleco, signP1.Y - distancezoom * anglesi - angleline * anglesi);
                        pr3 = new PointF(signP1.X + distancezoom * angleco + angleline * angleco + signWidth + 2, signP1.Y - distancezoom * anglesi - angleline * anglesi);
                        g.DrawString(signText, signFont, color, new PointF(pr2.X, pr2.Y - signHeight));
                    }
                    else if (tangle >= 90 && tangle < 270)
                    {
                        pr1 = new PointF(signP1.X + distancezoom * angleco, signP1.Y - distancezoom * anglesi);
                        pr2 = new PointF(signP1.X + distancezoom * angleco + angleline * angleco, signP1.Y - distancezoom * anglesi - angleline * anglesi);
                        pr3 = new PointF(signP1.X + distancezoom * angleco + angleline * angleco - signWidth - 2, signP1.Y - distancezoom * anglesi - angleline * anglesi);
                        g.DrawString(signText, signFont, color, new PointF(pr3.X, pr3.Y - signHeight));
                    }
                }
                else
                {//标准1、2、3、4半径
                    // r1 to r4 use the 45-degree diagonals up-right, up-left, down-left and
                    // down-right; multiplying by √0.5 gives equal x and y offsets.
                    float distancezoom2 = distancezoom * Convert.ToSingle(Math.Pow(0.5, 0.5));
                    if (sSign.RemarkCode.StartsWith("r1"))
                    {
                        pr1 = new PointF(signP1.X + distancezoom2, signP1.Y - distancezoom2);
                        pr2 = new PointF(signP1.X + distancezoom2 + angleline, signP1.Y - distancezoom2 - angleline);
                        pr3 = new PointF(signP1.X + distancezoom2 + angleline + signWidth + 2, signP1.Y - distancezoom2 - angleline);
                        g.DrawString(signText, signFont, color, new PointF(pr2.X, pr2.Y - signHeight));
                    }
                    else if (sSign.RemarkCode.StartsWith("r2"))
                    {
                        pr1 = new PointF(signP1.X - distancezoom2, signP1.Y - distancezoom2);
                        pr2 = new PointF(signP1.X - distancezoom2 - angleline, signP1.Y - distancezoom2 - angleline);
                        pr3 = new PointF(signP1.X - distancezoom2 - angleline - signWidth - 2, signP1.Y - distancezoom2 - angleline);
                        g.DrawString(signText, signFont, color, new PointF(pr3.X, pr3.Y - signHeight));
                    }
                    else if (sSign.RemarkCode.StartsWith("r3"))
                    {
                        pr1 = new PointF(signP1.X - distancezoom2, signP1.Y + distancezoom2);
                        pr2 = new PointF(signP1.X - distancezoom2 - angleline, signP1.Y + distancezoom2 + angleline);
                        pr3 = new PointF(signP1.X - distancezoom2 - angleline - signWidth - 2, signP1.Y + distancezoom2 + angleline);
                        g.DrawString(signText, signFont, color, new PointF(pr3.X, pr3.Y - signHeight));
                    }
                    else if (sSign.RemarkCode.StartsWith("r4"))
                    {
                        pr1 = new PointF(signP1.X + distancezoom2, signP1.Y + distancezoom2);
                        pr2 = new PointF(signP1.X + distancezoom2 + angleline, signP1.Y + distancezoom2 + angleline);
                        pr3 = new PointF(signP1.X + distancezoom2 + angleline + signWidth + 2, signP1.Y + distancezoom2 + angleline);
                        g.DrawString(signText, signFont, color, new PointF(pr2.X, pr2.Y - signHeight));
                    }
                }
                // The end-arrow pen points at pr1, on the circle of radius Value around the
                // centre. From there a 15-pixel leader and the text shelf follow.
                g.DrawLine(mpenHas, signP1, pr1);
                g.DrawLine(mpen, pr1, pr2);
                g.DrawLine(mpen, pr2, pr3);
            }
            else if (sSign.RemarkCode.StartsWith("a"))
            {//角度标识
                float angle;
                // Angle codes need at least two characters. "ac<n>" makes the mark end at n, so it
                // starts at n minus Value; "a<n>" starts at n.
                if (sSign.RemarkCode[1] == 'c')
                {
                    angle = float.Parse(sSign.RemarkCode.Substring(2)) - sSign.Value;
                }
                else
                {
                    angle = float.Parse(sSign.RemarkCode.Substring(1));
                }
                // Only a single 360 is removed; a start angle below zero is left as it is.
                if (angle >= 360) angle = angle - 360;
                // The label direction is the middle of the angle.
                float angleco = Convert.ToSingle(Math.Cos(Math.PI * (angle + sSign.Value / 2) / 180));
                float anglesi = Convert.ToSingle(Math.Sin(Math.PI * (angle + sSign.Value / 2) / 180));
                // The arc is drawn at a fixed 25-pixel radius around the point. The boundary ticks
                // run from 20 to 30 pixels along the start and end directions.
                float cirR = 25;
                float catR = 5;
                RectangleF cirRec = new RectangleF(signP1.X - cirR, signP1.Y - cirR, cirR * 2, cirR * 2);
                PointF pr1 = PointF.Empty;

                float angleco1 = Convert.ToSingle(Math.Cos(Math.PI * angle / 180));
                float anglesi1 = Convert.ToSingle(Math.Sin(Math.PI * angle / 180));
                float angleco2 = Convert.ToSingle(Math.Cos(Math.PI * (angle + sSign.Value) / 180));
                float anglesi2 = Convert.ToSingle(Math.Sin(Math.PI * (angle + sSign.Value) / 180));
                PointF pa1 = new PointF(signP1.X + (cirR - catR) * angleco1, signP1.Y - (cirR - catR) * anglesi1);
                PointF pa2 = new PointF(signP1.X + (cirR + catR) * angleco1, signP1.Y - (cirR + catR) * anglesi1);
                PointF pa3 = new PointF(signP1.X + (cirR - catR) * angleco2, signP1.Y - (cirR - catR) * anglesi2);
                PointF pa4 = new PointF(signP1.X + (cirR + catR) * angleco2, signP1.Y - (cirR + catR) * anglesi2);

                // Angles of 40 or less get two 20-degree arcs outside the range with arrows
                // pointing inward, and the label goes 8 pixels out. Example: "ac90" with Value 30
                // starts at 60, the arcs approach 60 from 40 and 90 from 110, and the label sits
                // at 75 degrees.
                if (sSign.Value <= 40)
                {
                    pr1 = new PointF(signP1.X + (cirR + signWidth / 2 + 8) * angleco - signWidth / 2, signP1.Y - (cirR + signHeight / 2 + 8) * anglesi - signHeight / 2);
                    // Negative angles convert the counter-clockwise measure to GDI+'s clockwise
                    // one.
                    g.DrawArc(mpenHas, cirRec, -(angle - 20), -20);
                    g.DrawArc(mpenHas, cirRec, -(angle + sSign.Value + 20), 20);
                }
                else if (sSign.Value > 40)
                {
                    pr1 = new PointF(signP1.X + (cirR + signWidth / 2 + 3) * angleco - signWidth / 2, signP1.Y - (cirR + signHeight / 2 + 3) * anglesi - signHeight / 2);
                    // Wider angles get one arc across the whole range with arrows at both ends,
                    // and the label 3 pixels outside the circle.
                    g.DrawArc(mpenLineArrow, cirRec, -angle, -sSign.Value);
                }
                g.DrawLine(mpen, pa1, pa2);
                g.DrawLine(mpen, pa3, pa4);
                g.DrawString(signText, signFont, color, pr1);
            }

            // The pens are released here; an early return happens before any pen is created.
            mpen.Dispose();
            mpenHas.Dispose();
            mpenLineArrow.Dispose();
        }

    }

}
