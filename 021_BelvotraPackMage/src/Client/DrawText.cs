/*
 * Draws dimension annotations for a SignStruct onto a GDI+ Graphics surface and returns the
 * rectangle its label occupies, or an empty rectangle when nothing is drawn. The three public
 * methods share one pipeline. Each maps the sign's drawing coordinates to screen space, picks the
 * label text by SignStytle and measures it. It then branches on the first letter of RemarkCode to
 * draw a horizontal (x), vertical (y), leader (r) or angular (a) dimension. The methods differ
 * only in how the anchor point and length are mapped: zoom and pan alone, that mapping plus a
 * screen-space shift, or that mapping followed by a second scaling about another centre. Extra end
 * spacing for PK signs comes from the static PrameKeySpace delegate, which callers may replace
 * before drawing.
 */
using System;
using System.Linq;
using System.Drawing;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Static helper with no instance state; apart from the PrameKeySpace delegate, every call
    /// works only from its arguments.
    /// </summary>
    public class DrawText
    {//用于绘彩尺寸线
        /// <summary>
        /// zoom：窗口当前缩放系数；mMouseMove：窗口相对于现实图稿的偏移量；centerP：窗口显示的中心位置；
        /// </summary>
        public static RectangleF DrawSign(Graphics g, SignStruct sSign, float zoom, PointF mMouseMove, PointF centerP, Font signFont, Brush color, SignStytle signStytle)
        {
            // Forwards with a fixed pen width of 0.001, the same width that DrawSignMove and
            // DrawSignRe hard-code, so lines drawn by all three paths have matching weight.
            return DrawSign(g, sSign, 0.001f, zoom, mMouseMove, centerP, signFont, color, signStytle);
        }
        /// <summary>
        /// Core routine: penWidth sets the width of every line pen, while text is drawn straight
        /// from the color brush. The returned rectangle is in the Graphics' current coordinates and
        /// stays empty when RemarkCode starts with none of x, y, r or a.
        /// </summary>
        public static RectangleF DrawSign(Graphics g, SignStruct sSign, float penWidth, float zoom, PointF mMouseMove, PointF centerP, Font signFont, Brush color, SignStytle signStytle)
        {
            // A captured sign is drawn even when hidden, so it stays visible while captured; only
            // signs that are neither visible nor captured are skipped.
            if (!sSign.Visible && !sSign.IsCapture)
                return new RectangleF();
            // float.Equals treats NaN as equal to NaN, so this test catches a NaN coordinate,
            // which a == comparison with NaN would never do.
            if (sSign.CoordinateX.Equals(float.NaN) || sSign.CoordinateY.Equals(float.NaN))
            {//不合理数值
                return new RectangleF();
            }
            // For PK signs each end of an x or y dimension moves outward by pkSpace, so the line
            // spans dim + 2 * pkSpace. For other signs it stays 0 and the delegate is not called.
            float pkSpace = 0;
            if (sSign.IsPK)
                pkSpace = PrameKeySpace();
            // These lengths are in screen units and are never multiplied by zoom, so ticks, gaps
            // and outside arrows keep the same size at every zoom level.
            const float tickLength = 4F;//线的刻度长度
            const float exLength = 15F;//延长线与图同距离
            // Not const because the "c" variants below set it to -tickLength / 2, which centres
            // the ticks and the dimension line on the anchor instead of offsetting them by 1.
            float exLength2 = 1F;//延长线相对于图形的距离
            const float exLength3 = 15F;//带指向的线箭头两边延长线长度
            // The override takes effect before the pens are built and before DrawString is called,
            // so a captured sign's lines and text both use it.
            if (sSign.IsCapture)
                color = Brushes.Fuchsia;
            // xyPen draws plain ticks and leaders. raPen has arrowheads at both ends, for a
            // dimension line long enough to hold them. raPen2 has only an end arrow, so a segment
            // drawn toward a boundary ends in an arrow pointing at it.
            Pen xyPen = new Pen(color, penWidth);
            Pen raPen = new Pen(color, penWidth);
            Pen raPen2 = new Pen(color, penWidth);
            // A filled arrowhead three pen widths wide and three tall; the same cap object is
            // assigned to every arrowed end of both pens.
            System.Drawing.Drawing2D.AdjustableArrowCap Bigarrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);
            raPen.CustomStartCap = Bigarrow;
            raPen.CustomEndCap = Bigarrow;
            raPen2.CustomEndCap = Bigarrow;
            // hidePen is only a second name for raPen2, which is why it gets no Dispose call of
            // its own at the end.
            Pen hidePen = raPen2;
            //计算尺寸标注的实际位置
            float x = zoom * (sSign.CoordinateX + mMouseMove.X - centerP.X) + centerP.X;
            float y = zoom * (sSign.CoordinateY + mMouseMove.Y - centerP.Y) + centerP.Y;
            // Pan is applied first, then the point is scaled about centerP. For CoordinateX 100,
            // mMouseMove.X 10, centerP.X 300 and zoom 2, x = 2 * (100 + 10 - 300) + 300 = -80, so
            // zooming in pushes points away from the window centre.
            PointF P0 = new PointF(x, y);
            string txt = "";
            // Code shows ParamName alone and Value shows Description() alone. Any other style
            // shows both, for example "W=120" when ParamName is "W" and Description() returns
            // "120".
            switch (signStytle)
            {
                case SignStytle.Code:
                    txt = sSign.ParamName;
                    break;
                case SignStytle.Value:
                    txt = sSign.Description();
                    break;
                default:
                    txt = sSign.ParamName + "=" + sSign.Description();
                    break;
            }
            // Whatever the style, an empty ParamName makes the label Description() alone, so
            // neither an empty label nor a leading "=" is produced.
            if (sSign.ParamName == "")
                txt = sSign.Description();
            // Screen length of linear dimensions: Value 4 at zoom 2 gives 8 units. The angular
            // branch ignores dim and reads Value directly as degrees.
            float dim = sSign.Value * zoom;
            // Measuring with the same Graphics and font used for drawing keeps txtRect consistent
            // with the drawn string under the current page unit and transform.
            SizeF fontSize = g.MeasureString(txt, signFont);
            float txtHeight = fontSize.Height;
            float txtWidth = fontSize.Width;
            RectangleF txtRect = new RectangleF();
            // Horizontal dimension running right from P0 by dim. Codes ending in "b" put it below
            // the anchor, and every other x code puts it above.
            if (sSign.RemarkCode.StartsWith("x"))  //x上下标
            {//侧面是水平尺寸线
                if (!sSign.RemarkCode.EndsWith("b")) //文字放置于上方
                {//尺寸、尺寸文字居中对齐，
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {//改变y轴点位
                        exLength2 = -tickLength / 2;
                    }
                    // When span plus padding is 10 or less, two 15-unit segments come in from
                    // outside toward each boundary, and their end arrows point inward. For
                    // example, dim 8 with pkSpace 0 takes this path, while dim 12 draws a single
                    // double-arrow line between the ticks.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    else
                    {
                        // The line sits halfway along the ticks. With exLength2 at 1 the ticks run
                        // from P0.Y - 1 to P0.Y - 5 and the line is at P0.Y - 3. With the "c"
                        // value of -2 the ticks run from P0.Y + 2 to P0.Y - 2 and the line passes
                        // through P0.Y.
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y - exLength2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength));
                    // Far-end tick at dim + pkSpace to the right of the anchor, rising tickLength
                    // from the same offset baseline as the near tick.
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y - exLength2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2));
                    // The label is centred on the span's midpoint and its bottom sits 2 units
                    // above the tick base. txtRect repeats the DrawString origin with the measured
                    // size.
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2, txtWidth, txtHeight);
                }
                else //文字放置于下方
                {
                    // Mirror of the upper case with every vertical offset added. A code ending in
                    // "b" cannot also end in "c", so exLength2 stays 1 here.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y + exLength2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength));
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y + exLength2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2));
                    // The label's top is level with the dimension line at P0.Y + exLength2 + 2, so
                    // the text hangs just below the line.
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("y"))  //y左右标
            {
                // Vertical dimension running down from P0 by dim. Codes ending in "l" put line and
                // text to the left of the anchor and the rest to the right; "c" centres the ticks
                // on P0.X as in the x case.
                if (!sSign.RemarkCode.EndsWith("l")) //文字放置于右方
                {
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {
                        exLength2 = -tickLength / 2;
                    }
                    // Same 10-unit rule as the horizontal case, with the outside arrows running
                    // vertically from 15 units above the top boundary and 15 below the bottom one.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        // The line runs at P0.X + exLength2 + 2, halfway along the horizontal
                        // ticks drawn next, from the top boundary down to the bottom one.
                        g.DrawLine(raPen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y - pkSpace));
                    // Ticks are horizontal here, running 4 units right from P0.X + exLength2 at
                    // the top and bottom ends of the span.
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y + dim + pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2));
                    // Text is centred vertically on the span and starts 5 units right of the tick
                    // base, so at the default offset of 1 it begins at P0.X + 6, just past the
                    // tick end at P0.X + 5.
                    txtRect = new RectangleF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
                else //文字放置于左方
                {
                    // Left variant: every horizontal offset is subtracted instead of added, and
                    // the vertical geometry is unchanged.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y - pkSpace));
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y + dim + pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2));
                    // The text must end 5 units left of the tick base, so its origin subtracts the
                    // full measured width: width 30 with exLength2 of 1 starts it at P0.X - 36.
                    txtRect = new RectangleF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("r"))  //r指向关系尺寸；r1_2该尺寸沿1~2度方向标注
            {
                // P1 ends a leader of length dim from P0, P2 lies a further exLength along the
                // same direction, and P3 ends a horizontal underline as wide as the label plus 2.
                PointF P1 = PointF.Empty, P2 = PointF.Empty, P3 = PointF.Empty;
                // A code of the form rA_B names two angles in degrees, and the leader follows
                // their average, measured counterclockwise from the positive x axis.
                if (sSign.RemarkCode.Contains("_"))
                {
                    // For "r30_60", Substring(1) gives "30_60", the split gives "30" and "60", and
                    // ang becomes 45. float.Parse uses the current culture and throws
                    // FormatException when a part is not a number, including an empty part such as
                    // the one "r30_" leaves.
                    string[] strArr = sSign.RemarkCode.Substring(1).Split('_');
                    float ang = (float.Parse(strArr[1]) + float.Parse(strArr[0])) / 2;
                    // Degrees are converted to radians. y1 is subtracted from screen Y below
                    // because screen y grows downward, so positive angles point up on screen.
                    float x1 = Convert.ToSingle(System.Math.Cos(System.Math.PI * ang / 180.0));
                    float y1 = Convert.ToSingle(System.Math.Sin(System.Math.PI * ang / 180.0));
                    // Directions in the right half send the underline rightward from P2, with the
                    // label above it starting at P2. ang 45 with dim 20 puts P1 at about (P0.X +
                    // 14.1, P0.Y - 14.1).
                    if ((ang >= 0 && ang < 90) || (ang >= 270 && ang <= 360))
                    {
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 + txtWidth + 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (ang >= 90 && ang < 270)
                    {
                        // In the left half the underline runs leftward from P2 to P3, so the label
                        // is drawn from P3 and ends about 2 units short of P2. For example,
                        // "r80_120" averages to 100 and takes this branch.
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 - txtWidth - 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                else
                {
                    // Without an underscore, the digit after "r" picks one of four 45-degree
                    // diagonals. Each axis offset is dim * sqrt(0.5), so the diagonal leader is
                    // dim long: dim 20 gives offsets of about 14.14.
                    float originLength = dim * Convert.ToSingle(System.Math.Pow(0.5, 0.5));
                    // r1 runs up and to the right, and its label sits above an underline that
                    // extends rightward from P2.
                    if (sSign.RemarkCode.StartsWith("r1"))
                    {
                        P1 = new PointF(P0.X + originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r2"))
                    {
                        // r2 runs up and to the left, so the underline extends leftward and the
                        // label starts at P3.
                        P1 = new PointF(P0.X - originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r3"))
                    {
                        // r3 runs down and to the left; the label is still drawn above its
                        // underline, starting at P3.
                        P1 = new PointF(P0.X - originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r4"))
                    {
                        // r4 runs down and to the right and is labelled like r1, starting at P2.
                        P1 = new PointF(P0.X + originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                // The leader uses the end-arrow pen, so the arrowhead lands on P1, away from the
                // anchor; the extension and underline are plain lines.
                g.DrawLine(hidePen, P0, P1);
                g.DrawLine(xyPen, P1, P2);
                g.DrawLine(xyPen, P2, P3);
            }
            else if (sSign.RemarkCode.StartsWith("a"))  //a角度尺寸
            {
                // The first boundary angle in degrees follows "a". After "ac" the number is the
                // second boundary, and Value is subtracted from it: "a30" starts at 30, and "ac90"
                // with Value 30 starts at 60 and ends at 90.
                float startAng = 0;
                // Index 1 is read directly, so a code that is only "a" throws
                // IndexOutOfRangeException, and float.Parse throws FormatException on non-numeric
                // text.
                if (sSign.RemarkCode[1] == 'c')//c字出现
                    startAng = float.Parse(sSign.RemarkCode.Substring(2)) - sSign.Value;
                else
                    startAng = float.Parse(sSign.RemarkCode.Substring(1));
                // One subtraction maps 360 to 0 and 400 to 40; the trigonometry and arc calls
                // below accept any angle.
                if (startAng >= 360) startAng -= 360;
                // Unit vector along the bisector at startAng + Value / 2, used to centre the label
                // midway through the angle.
                float r0x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                float r0y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                // The arc has a fixed screen radius of 25 whatever the zoom, and the boundary
                // ticks reach 5 units either side of it.
                float pR = 25.0F, pR1 = 5F;
                RectangleF pRect = new RectangleF(P0.X - pR, P0.Y - pR, pR * 2, pR * 2);
                PointF pPoint = PointF.Empty;
                // r1 and r2 are unit vectors along the two boundaries. r11 to r12 and r21 to r22
                // are the boundary ticks, running from radius 20 to radius 30.
                float r1x = Convert.ToSingle(System.Math.Cos(System.Math.PI * startAng / 180.0));
                float r1y = Convert.ToSingle(System.Math.Sin(System.Math.PI * startAng / 180.0));
                float r2x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value) / 180.0));
                float r2y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value) / 180.0));
                PointF r11 = new PointF(P0.X + (pR - pR1) * r1x, P0.Y - (pR - pR1) * r1y);
                PointF r12 = new PointF(P0.X + (pR + pR1) * r1x, P0.Y - (pR + pR1) * r1y);
                PointF r21 = new PointF(P0.X + (pR - pR1) * r2x, P0.Y - (pR - pR1) * r2y);
                PointF r22 = new PointF(P0.X + (pR + pR1) * r2x, P0.Y - (pR + pR1) * r2y);
                // Angles of 40 degrees or less get two 20-degree arcs outside the angle, each with
                // an end arrow pointing back at a boundary. The angles are negated because GDI+
                // measures arcs clockwise on screen. For startAng 30 and Value 20, one arc runs
                // from 10 up to 30 degrees and the other from 70 down to 50.
                if (sSign.Value <= 40)
                {
                    // The label centre sits on the bisector at radius 25 plus half the label size
                    // plus 8. Shifting back by half the size makes pPoint its top-left; with width
                    // 40 the horizontal distance is 25 + 20 + 8 = 53 times r0x.
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 8) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 8) * r0y - txtHeight / 2);
                    g.DrawArc(hidePen, pRect, -(startAng - 20), -20);
                    g.DrawArc(hidePen, pRect, -(startAng + sSign.Value + 20), 20);
                }
                else if (sSign.Value > 40)
                {
                    // Wider angles get one arc from startAng through Value with arrows at both
                    // boundaries, and the label sits only 3 units beyond the arc because no
                    // outside arrows need clearing.
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 3) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 3) * r0y - txtHeight / 2);
                    g.DrawArc(raPen, pRect, -startAng, -sSign.Value);
                }
                g.DrawLine(xyPen, r11, r12);
                g.DrawLine(xyPen, r21, r22);
                // pPoint is already the label's top-left corner, so txtRect takes it unchanged.
                g.DrawString(txt, signFont, color, pPoint);
                txtRect = new RectangleF(pPoint.X, pPoint.Y, txtWidth, txtHeight);
            }
            // Every call builds and releases its own pens; hidePen refers to raPen2, so the three
            // calls cover every pen created above.
            xyPen.Dispose();
            raPen.Dispose();
            raPen2.Dispose();
            // The label's box, or an empty rectangle when the sign was skipped or its code matched
            // no branch.
            return txtRect;
        }
        /// <summary>
        /// 画彩尺寸标注
        /// zoom：窗口当前缩放系数；mMouseMove：窗口相对于现实图稿的偏移量；centerP：窗口显示的中心位置；startPos：放样(印刷)起点，用于相应的彩色；endPos:机器输出起点
        /// </summary>
        public static RectangleF DrawSignMove(Graphics g, SignStruct sSign, float zoom, PointF mMouseMove, PointF centerP, PointF startPos, PointF endPos, Font signFont, Brush color, SignStytle signStytle)
        {            
            // Same visibility and capture gate as DrawSign; the startPos and endPos shift plays no
            // part in deciding whether a sign is drawn.
            if (!sSign.Visible && !sSign.IsCapture)
                return new RectangleF();
            if (sSign.CoordinateX.Equals(float.NaN) || sSign.CoordinateY.Equals(float.NaN))
            {//不合理数值
                return new RectangleF();
            }
            // The PK padding, constants, pens and arrow caps match DrawSign, except that the pen
            // width is fixed at 0.001 rather than passed in.
            float pkSpace = 0;
            if (sSign.IsPK)
                pkSpace = PrameKeySpace();
            const float tickLength = 4F;//线的刻度长度
            const float exLength = 15F;//延长线与图同距离
            float exLength2 = 1F;//延长线相对于图形的距离
            const float exLength3 = 15F;//带指向的线箭头两边延长线长度
            if (sSign.IsCapture)
                color = Brushes.Fuchsia;
            Pen xyPen = new Pen(color, 0.001f);
            Pen raPen = new Pen(color, 0.001f);
            Pen raPen2 = new Pen(color, 0.001f);
            System.Drawing.Drawing2D.AdjustableArrowCap Bigarrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);
            raPen.CustomStartCap = Bigarrow;
            raPen.CustomEndCap = Bigarrow;
            raPen2.CustomEndCap = Bigarrow;
            Pen hidePen = raPen2;
            //计算尺寸标注的实际位置
            float x = zoom * (sSign.CoordinateX + mMouseMove.X - centerP.X) + centerP.X + (endPos.X - startPos.X);
            float y = zoom * (sSign.CoordinateY + mMouseMove.Y - centerP.Y) + centerP.Y + (endPos.Y - startPos.Y);
            // The zoom and pan mapping matches DrawSign, and endPos - startPos is then added in
            // screen units without zoom. Start (10, 0) and end (50, 0) move every sign 40 units
            // right at any zoom level.
            PointF P0 = new PointF(x, y);
            string txt = "";
            // Same three label styles as DrawSign, with the same fallback to Description() when
            // ParamName is empty.
            switch (signStytle)
            {
                case SignStytle.Code:
                    txt = sSign.ParamName;
                    break;
                case SignStytle.Value:
                    txt = sSign.Description();
                    break;
                default:
                    txt = sSign.ParamName + "=" + sSign.Description();
                    break;
            }
            if (sSign.ParamName == "")
                txt = sSign.Description();
            // The shift moves the annotation but never changes its length, so dim is Value times
            // zoom as in DrawSign.
            float dim = sSign.Value * zoom;
            SizeF fontSize = g.MeasureString(txt, signFont);
            float txtHeight = fontSize.Height;
            float txtWidth = fontSize.Width;
            RectangleF txtRect = new RectangleF();
            // From here the x, y, r and a geometry matches DrawSign and is measured from the
            // shifted P0.
            if (sSign.RemarkCode.StartsWith("x"))  //x上下标
            {//侧面是水平尺寸线
                if (!sSign.RemarkCode.EndsWith("b")) //文字放置于上方
                {//尺寸、尺寸文字居中对齐，
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {//改变y轴点位
                        exLength2 = -tickLength / 2;
                    }
                    // Value 3 at zoom 3 gives dim 9, under the threshold, so outside arrows are
                    // drawn; at zoom 4, dim 12 gets the single double-arrow line.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y - exLength2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength));
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y - exLength2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2));
                    // txtRect is in the same shifted coordinates used to draw the text.
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2, txtWidth, txtHeight);
                }
                else //文字放置于下方
                {
                    // Below-the-anchor variant; offsets are added, and exLength2 keeps its default
                    // of 1.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y + exLength2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength));
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y + exLength2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2));
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("y"))  //y左右标
            {
                // Vertical dimension measured downward from the shifted anchor; "l" puts it on the
                // left and "c" centres the ticks.
                if (!sSign.RemarkCode.EndsWith("l")) //文字放置于右方
                {
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {
                        exLength2 = -tickLength / 2;
                    }
                    // The outside-arrow form applies under the same 10-unit limit, with each arrow
                    // 15 units long.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y - pkSpace));
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y + dim + pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2));
                    txtRect = new RectangleF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
                else //文字放置于左方
                {
                    // Left-side mirror of the vertical case.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y - pkSpace));
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y + dim + pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2));
                    txtRect = new RectangleF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("r"))  //r指向关系尺寸；r1_2该尺寸沿1~2度方向标注
            {
                PointF P1 = PointF.Empty, P2 = PointF.Empty, P3 = PointF.Empty;
                // Leader dimension along the average of two angles, or along one of four diagonals
                // selected by the digit after "r".
                if (sSign.RemarkCode.Contains("_"))
                {
                    string[] strArr = sSign.RemarkCode.Substring(1).Split('_');
                    // "r200_260" averages to 230, which takes the left-half branch and points the
                    // leader down and to the left.
                    float ang = (float.Parse(strArr[1]) + float.Parse(strArr[0])) / 2;
                    float x1 = Convert.ToSingle(System.Math.Cos(System.Math.PI * ang / 180.0));
                    float y1 = Convert.ToSingle(System.Math.Sin(System.Math.PI * ang / 180.0));
                    // Right-half directions start the label at P2, and left-half directions start
                    // it at P3.
                    if ((ang >= 0 && ang < 90) || (ang >= 270 && ang <= 360))
                    {
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 + txtWidth + 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (ang >= 90 && ang < 270)
                    {
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 - txtWidth - 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                else
                {
                    // dim * sqrt(0.5) on each axis keeps the diagonal leader dim long after the
                    // shift.
                    float originLength = dim * Convert.ToSingle(System.Math.Pow(0.5, 0.5));
                    if (sSign.RemarkCode.StartsWith("r1"))
                    {
                        P1 = new PointF(P0.X + originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r2"))
                    {
                        P1 = new PointF(P0.X - originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r3"))
                    {
                        P1 = new PointF(P0.X - originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r4"))
                    {
                        P1 = new PointF(P0.X + originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                // The arrow again lands at P1, the end of the leader away from the shifted anchor.
                g.DrawLine(hidePen, P0, P1);
                g.DrawLine(xyPen, P1, P2);
                g.DrawLine(xyPen, P2, P3);
            }
            else if (sSign.RemarkCode.StartsWith("a"))  //a角度尺寸
            {
                // Angular dimension about the shifted anchor, read from "aN" or "acN" as in
                // DrawSign.
                float startAng = 0;
                if (sSign.RemarkCode[1] == 'c')//c字出现
                    startAng = float.Parse(sSign.RemarkCode.Substring(2)) - sSign.Value;
                else
                    startAng = float.Parse(sSign.RemarkCode.Substring(1));
                if (startAng >= 360) startAng -= 360;
                float r0x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                float r0y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                float pR = 25.0F, pR1 = 5F;
                RectangleF pRect = new RectangleF(P0.X - pR, P0.Y - pR, pR * 2, pR * 2);
                PointF pPoint = PointF.Empty;
                float r1x = Convert.ToSingle(System.Math.Cos(System.Math.PI * startAng / 180.0));
                float r1y = Convert.ToSingle(System.Math.Sin(System.Math.PI * startAng / 180.0));
                float r2x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value) / 180.0));
                float r2y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value) / 180.0));
                PointF r11 = new PointF(P0.X + (pR - pR1) * r1x, P0.Y - (pR - pR1) * r1y);
                PointF r12 = new PointF(P0.X + (pR + pR1) * r1x, P0.Y - (pR + pR1) * r1y);
                PointF r21 = new PointF(P0.X + (pR - pR1) * r2x, P0.Y - (pR - pR1) * r2y);
                PointF r22 = new PointF(P0.X + (pR + pR1) * r2x, P0.Y - (pR + pR1) * r2y);
                // At exactly 40 degrees the small-angle form with outside arrows and the wider
                // label gap is still used.
                if (sSign.Value <= 40)
                {
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 8) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 8) * r0y - txtHeight / 2);
                    g.DrawArc(hidePen, pRect, -(startAng - 20), -20);
                    g.DrawArc(hidePen, pRect, -(startAng + sSign.Value + 20), 20);
                }
                else if (sSign.Value > 40)
                {
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 3) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 3) * r0y - txtHeight / 2);
                    g.DrawArc(raPen, pRect, -startAng, -sSign.Value);
                }
                g.DrawLine(xyPen, r11, r12);
                g.DrawLine(xyPen, r21, r22);
                g.DrawString(txt, signFont, color, pPoint);
                txtRect = new RectangleF(pPoint.X, pPoint.Y, txtWidth, txtHeight);
            }
            // Pens are released before returning; the arrow cap object is shared by raPen and
            // raPen2.
            xyPen.Dispose();
            raPen.Dispose();
            raPen2.Dispose();
            // The returned box lies in shifted screen coordinates.
            return txtRect;
        }
        /// <summary>
        /// 画彩尺寸标注
        /// zoom：窗口当前缩放系数；mMouseMove：窗口相对于现实图稿的偏移量；centerP：窗口显示的中心位置；
        /// 画布旋转：reZoom：旋转后尺寸；reCP：旋转后窗口中心
        /// </summary>
        public static RectangleF DrawSignRe(Graphics g, SignStruct sSign, float zoom, PointF mMouseMove, PointF centerP, float reZoom, PointF reCP, Font signFont, Brush color, SignStytle signStytle)
        {            
            // Same gate: hidden signs that are not captured, and signs with NaN coordinates,
            // return an empty rectangle.
            if (!sSign.Visible && !sSign.IsCapture)
                return new RectangleF();
            if (sSign.CoordinateX.Equals(float.NaN) || sSign.CoordinateY.Equals(float.NaN))
            {//不合理数值
                return new RectangleF();
            }
            float pkSpace = 0;
            if (sSign.IsPK)
                pkSpace = PrameKeySpace();
            const float tickLength = 4F;//线的刻度长度
            const float exLength = 15F;//延长线与图同距离
            float exLength2 = 1F;//延长线相对于图形的距离
            const float exLength3 = 15F;//带指向的线箭头两边延长线长度
            if (sSign.IsCapture)
                color = Brushes.Fuchsia;
            // Pens, caps and constants match the other two methods, with the width fixed at 0.001.
            Pen xyPen = new Pen(color, 0.001f);
            Pen raPen = new Pen(color, 0.001f);
            Pen raPen2 = new Pen(color, 0.001f);
            System.Drawing.Drawing2D.AdjustableArrowCap Bigarrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3, true);
            raPen.CustomStartCap = Bigarrow;
            raPen.CustomEndCap = Bigarrow;
            raPen2.CustomEndCap = Bigarrow;
            Pen hidePen = raPen2;
            //计算尺寸标注的实际位置
            float x = reZoom * (zoom * (sSign.CoordinateX + mMouseMove.X - centerP.X) + centerP.X - reCP.X) + reCP.X;
            float y = reZoom * (zoom * (sSign.CoordinateY + mMouseMove.Y - centerP.Y) + centerP.Y - reCP.Y) + reCP.Y;
            // The point is first mapped as in DrawSign and then scaled again by reZoom about reCP.
            // A mapped x of 500 with reCP.X 400 and reZoom 0.5 becomes 0.5 * (500 - 400) + 400 =
            // 450.
            PointF P0 = new PointF(x, y);
            string txt = "";
            // Label text is chosen exactly as in the other two methods.
            switch (signStytle)
            {
                case SignStytle.Code:
                    txt = sSign.ParamName;
                    break;
                case SignStytle.Value:
                    txt = sSign.Description();
                    break;
                default:
                    txt = sSign.ParamName + "=" + sSign.Description();
                    break;
            }
            if (sSign.ParamName == "")
                txt = sSign.Description();
            // Length scales by both factors, so Value 10 at zoom 2 and reZoom 0.5 gives dim 10,
            // exactly the limit at which outside arrows are still used.
            float dim = sSign.Value * zoom * reZoom;
            // Only positions and dim are scaled by reZoom. Font size, ticks, gaps, arrow lengths
            // and the 25-unit arc radius stay as they are.
            SizeF fontSize = g.MeasureString(txt, signFont);
            float txtHeight = fontSize.Height;
            float txtWidth = fontSize.Width;
            RectangleF txtRect = new RectangleF();
            // The x, y, r and a branches below repeat DrawSign's geometry around the rescaled P0.
            if (sSign.RemarkCode.StartsWith("x"))  //x上下标
            {//侧面是水平尺寸线
                if (!sSign.RemarkCode.EndsWith("b")) //文字放置于上方
                {//尺寸、尺寸文字居中对齐，
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {//改变y轴点位
                        exLength2 = -tickLength / 2;
                    }
                    // Example: dim 10 with pkSpace 0 draws outside arrows, and any pkSpace above 0
                    // for a PK sign gives that same span the double-arrow line.
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y - exLength2), new PointF(P0.X - pkSpace, P0.Y - exLength2 - tickLength));
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y - exLength2), new PointF(P0.X + dim + pkSpace, P0.Y - exLength2 - tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2));
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y - exLength2 - txtHeight - 2, txtWidth, txtHeight);
                }
                else //文字放置于下方
                {
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength3 - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2));
                        g.DrawLine(hidePen, new PointF(P0.X + dim + exLength3 + pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength / 2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength / 2));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - pkSpace, P0.Y + exLength2), new PointF(P0.X - pkSpace, P0.Y + exLength2 + tickLength));
                    g.DrawLine(xyPen, new PointF(P0.X + dim + pkSpace, P0.Y + exLength2), new PointF(P0.X + dim + pkSpace, P0.Y + exLength2 + tickLength));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2));
                    txtRect = new RectangleF(P0.X + dim / 2 - txtWidth / 2, P0.Y + exLength2 + tickLength / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("y"))  //y左右标
            {
                // Vertical case; a code ending in "l" places the line and label to the left of the
                // rescaled anchor.
                if (!sSign.RemarkCode.EndsWith("l")) //文字放置于右方
                {
                    if (sSign.RemarkCode.EndsWith("c"))//红色叉点
                    {
                        exLength2 = -tickLength / 2;
                    }
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X + exLength2 + tickLength / 2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y - pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y - pkSpace));
                    g.DrawLine(xyPen, new PointF(P0.X + exLength2, P0.Y + dim + pkSpace), new PointF(P0.X + exLength2 + tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2));
                    txtRect = new RectangleF(P0.X + exLength2 + 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
                else //文字放置于左方
                {
                    if (dim + pkSpace <= 10)
                    {
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - exLength3 - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace));
                        g.DrawLine(hidePen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + exLength3 + pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    else
                    {
                        g.DrawLine(raPen, new PointF(P0.X - exLength2 - tickLength / 2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength / 2, P0.Y + dim + pkSpace));
                    }
                    //2边的延长线
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y - pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y - pkSpace));
                    g.DrawLine(xyPen, new PointF(P0.X - exLength2, P0.Y + dim + pkSpace), new PointF(P0.X - exLength2 - tickLength, P0.Y + dim + pkSpace));
                    //写文字
                    g.DrawString(txt, signFont, color, new PointF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2));
                    txtRect = new RectangleF(P0.X - exLength2 - txtWidth - 5, P0.Y + dim / 2 - txtHeight / 2, txtWidth, txtHeight);
                }
            }
            else if (sSign.RemarkCode.StartsWith("r"))  //r指向关系尺寸；r1_2该尺寸沿1~2度方向标注
            {
                PointF P1 = PointF.Empty, P2 = PointF.Empty, P3 = PointF.Empty;
                // Leader codes are parsed as in DrawSign, and the leader length of dim already
                // includes reZoom.
                if (sSign.RemarkCode.Contains("_"))
                {
                    string[] strArr = sSign.RemarkCode.Substring(1).Split('_');
                    float ang = (float.Parse(strArr[1]) + float.Parse(strArr[0])) / 2;
                    float x1 = Convert.ToSingle(System.Math.Cos(System.Math.PI * ang / 180.0));
                    float y1 = Convert.ToSingle(System.Math.Sin(System.Math.PI * ang / 180.0));
                    // Right-half directions, including 270 through 360, put the label to the right
                    // of P2.
                    if ((ang >= 0 && ang < 90) || (ang >= 270 && ang <= 360))
                    {
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 + txtWidth + 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (ang >= 90 && ang < 270)
                    {
                        P1 = new PointF(P0.X + dim * x1, P0.Y - dim * y1);
                        P2 = new PointF(P0.X + dim * x1 + exLength * x1, P0.Y - dim * y1 - exLength * y1);
                        P3 = new PointF(P0.X + dim * x1 + exLength * x1 - txtWidth - 2, P0.Y - dim * y1 - exLength * y1);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                else
                {
                    float originLength = dim * Convert.ToSingle(System.Math.Pow(0.5, 0.5));
                    if (sSign.RemarkCode.StartsWith("r1"))
                    {
                        P1 = new PointF(P0.X + originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r2"))
                    {
                        P1 = new PointF(P0.X - originLength, P0.Y - originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y - originLength - exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y - originLength - exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r3"))
                    {
                        P1 = new PointF(P0.X - originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X - originLength - exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X - originLength - exLength - txtWidth - 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P3.X, P3.Y - txtHeight));
                        txtRect = new RectangleF(P3.X, P3.Y - txtHeight, txtWidth, txtHeight);
                    }
                    else if (sSign.RemarkCode.StartsWith("r4"))
                    {
                        P1 = new PointF(P0.X + originLength, P0.Y + originLength);
                        P2 = new PointF(P0.X + originLength + exLength, P0.Y + originLength + exLength);
                        P3 = new PointF(P0.X + originLength + exLength + txtWidth + 2, P0.Y + originLength + exLength);
                        g.DrawString(txt, signFont, color, new PointF(P2.X, P2.Y - txtHeight));
                        txtRect = new RectangleF(P2.X, P2.Y - txtHeight, txtWidth, txtHeight);
                    }
                }
                g.DrawLine(hidePen, P0, P1);
                g.DrawLine(xyPen, P1, P2);
                g.DrawLine(xyPen, P2, P3);
            }
            else if (sSign.RemarkCode.StartsWith("a"))  //a角度尺寸
            {
                // Angle text after "a" or "ac" is parsed the same way here. Only the centre point
                // reflects reZoom, because the arc radius is fixed.
                float startAng = 0;
                if (sSign.RemarkCode[1] == 'c')//c字出现
                    startAng = float.Parse(sSign.RemarkCode.Substring(2)) - sSign.Value;
                else
                    startAng = float.Parse(sSign.RemarkCode.Substring(1));
                if (startAng >= 360) startAng -= 360;
                float r0x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                float r0y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value / 2) / 180.0));
                float pR = 25.0F, pR1 = 5F;
                RectangleF pRect = new RectangleF(P0.X - pR, P0.Y - pR, pR * 2, pR * 2);
                PointF pPoint = PointF.Empty;
                float r1x = Convert.ToSingle(System.Math.Cos(System.Math.PI * startAng / 180.0));
                float r1y = Convert.ToSingle(System.Math.Sin(System.Math.PI * startAng / 180.0));
                float r2x = Convert.ToSingle(System.Math.Cos(System.Math.PI * (startAng + sSign.Value) / 180.0));
                float r2y = Convert.ToSingle(System.Math.Sin(System.Math.PI * (startAng + sSign.Value) / 180.0));
                PointF r11 = new PointF(P0.X + (pR - pR1) * r1x, P0.Y - (pR - pR1) * r1y);
                PointF r12 = new PointF(P0.X + (pR + pR1) * r1x, P0.Y - (pR + pR1) * r1y);
                PointF r21 = new PointF(P0.X + (pR - pR1) * r2x, P0.Y - (pR - pR1) * r2y);
                PointF r22 = new PointF(P0.X + (pR + pR1) * r2x, P0.Y - (pR + pR1) * r2y);
                // Small angles of 40 degrees or less get outside arrows, and larger ones get a
                // single double-arrow arc.
                if (sSign.Value <= 40)
                {
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 8) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 8) * r0y - txtHeight / 2);
                    g.DrawArc(hidePen, pRect, -(startAng - 20), -20);
                    g.DrawArc(hidePen, pRect, -(startAng + sSign.Value + 20), 20);
                }
                else if (sSign.Value > 40)
                {
                    pPoint = new PointF(P0.X + (pR + txtWidth / 2 + 3) * r0x - txtWidth / 2, P0.Y - (pR + txtHeight / 2 + 3) * r0y - txtHeight / 2);
                    g.DrawArc(raPen, pRect, -startAng, -sSign.Value);
                }
                g.DrawLine(xyPen, r11, r12);
                g.DrawLine(xyPen, r21, r22);
                g.DrawString(txt, signFont, color, pPoint);
                txtRect = new RectangleF(pPoint.X, pPoint.Y, txtWidth, txtHeight);
            }
            // Each of the three pens is disposed once, and hidePen is covered by raPen2.
            xyPen.Dispose();
            raPen.Dispose();
            raPen2.Dispose();
            // The label rectangle is in the rescaled coordinates.
            return txtRect;
        }

        /// <summary>
        /// Returns 0 by default, so PK signs draw like any other until a caller assigns a different
        /// delegate. It is invoked once per drawn PK sign, so a new delegate takes effect on the
        /// next call.
        /// </summary>
        public static Func<float> PrameKeySpace = () => 0f;
    }
}
