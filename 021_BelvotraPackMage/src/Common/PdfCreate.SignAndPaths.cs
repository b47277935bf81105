/*
 * Turns drawing data into PDF content-stream text: dimension signs with arrows and labels, corner
 * alignment marks, bleed lines, and the low-level move, line, curve and arc operators they are
 * built from. Every coordinate is multiplied by Ratio, and Y is flipped as _height minus Y times
 * Ratio, because the source points grow downward while PDF user space grows upward. Each helper
 * returns its operator text and also appends the bare geometry to the shared _tempLine buffer. The
 * mark and bleed methods clear that buffer first and copy it into _lyAlignment or _lyBleed at the
 * end, so their calls must not interleave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Belvotra.PackMage.BaseForDraw;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Client;
using ICSharpCode.SharpZipLib.Zip.Compression;
using Belvotra.PackMage.CommonPdf;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 输出PDF文件
    /// </summary>
    internal partial class PdfCreate
    {
        #region 符号签名
        /// <summary>
        /// Builds one string of stroke and text operators for every visible sign. RemarkCode picks
        /// the shape: "x" for a horizontal dimension, "y" for a vertical one, "r" for a leader with
        /// a horizontal shelf, and "a" for an angle arc. Any other prefix draws nothing. The color
        /// is set once at the start and never restored, so the caller must wrap the result if the
        /// color must not leak.
        /// </summary>
        private string SignToPdf(List<SignStruct> Signs, Font signFont, SignStytle signStytle)
        {
            float p0 = 0.12f;//X的粗细0.12

            Color penColor = ColorSign;
            // The pen color is emitted once before the loop, so every line and label of every sign
            // uses ColorSign.
            StringBuilder sbSign = new StringBuilder(penColor.ToPdfString(true));
            SignStruct sign = new SignStruct();
            // Tick length, leader tail, tick gap and outer-arrow length all scale with _fontZoom,
            // so signs grow with the font zoom rather than with the drawing.
            float length = 4f * _fontZoom;
            float tailLength = 15 * _fontZoom;
            float offset = 1f * _fontZoom;
            float delta = 15 * _fontZoom;
            float pk = 0;
            for (int i = 0; i < Signs.Count; i++)
            {
                sign = Signs[i];
                // offset is reset on every pass because the "c" variants overwrite it with
                // -length/2, and that value must not carry over to the next sign.
                offset = 1f * _fontZoom;
                if (!sign.Visible) continue;
                // float.Equals treats NaN as equal to NaN, so this check skips signs whose
                // position was never set, which a == comparison would not catch.
                if (sign.CoordinateX.Equals(float.NaN) || sign.CoordinateY.Equals(float.NaN)) continue;
                // For a sign flagged IsPK, both ends of the dimension are pushed outward by the
                // value DrawText.PrameKeySpace returns. Every tick, arrow and span length below
                // adds pk on both sides.
                pk = sign.IsPK ? DrawText.PrameKeySpace() : 0;
                float pFontHeight = signFont.GetHeight();
                // The label width is only estimated, as half the font height per character. For
                // example, a font height of 8 and the label "L=120" (5 characters) give pWidth = 4
                // × 5 = 20.
                float halfpFontWidth = pFontHeight / 2f;
                PointF lp = new PointF(sign.CoordinateX, sign.CoordinateY);
                string param = "";
                switch (signStytle)
                {
                    case SignStytle.Code:
                        param = sign.ParamName;
                        break;
                    case SignStytle.Value:
                        param = sign.Description();
                        break;
                    default:
                        param = sign.ParamName + "=" + sign.Description();
                        break;
                }
                // When a sign has no ParamName, the label falls back to Description() for every
                // style, which avoids output such as "=12".
                if (sign.ParamName == "") param = sign.Description();
                float sValue = sign.Value;
                float pWidth = halfpFontWidth * param.Length;
                // Horizontal dimension across sValue, starting at lp.X. A code ending in "b" draws
                // below the point, and any other code draws above it.
                if (sign.RemarkCode.StartsWith("x"))
                {
                    if (!sign.RemarkCode.EndsWith("b"))
                    {
                        // With "c", the ticks centre on lp.Y. For _fontZoom 1, length is 4: the
                        // default offset of 1 puts the ticks from Y-1 to Y-5 with the arrow at
                        // Y-3, while offset -2 puts the ticks from Y+2 to Y-2 with the arrow at Y.
                        if (sign.RemarkCode.EndsWith("c"))
                            offset = -length / 2;
                        #region
                        // When the span plus padding is 10 or less, there is no room for an arrow
                        // between the ticks. Two lines of length delta instead come from outside
                        // and end at each tick.
                        if (sValue + pk <= 10)
                        {
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X - delta - pk, lp.Y - offset - length / 2),
                                                              new PointF(lp.X - pk, lp.Y - offset - length / 2),
                                                              p0));
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X + sValue + delta + pk, lp.Y - offset - length / 2),
                                                              new PointF(lp.X + sValue + pk, lp.Y - offset - length / 2),
                                                              p0));
                        }
                        else
                        {
                            // A span longer than 10 gets one line with arrows running directly
                            // between the two ticks.
                            sbSign.Append(DrawArrowLinePdf(new PointF(lp.X - pk, lp.Y - offset - length / 2),
                                                           new PointF(lp.X + sValue + pk, lp.Y - offset - length / 2),
                                                           p0));
                        }
                        // The two ticks are vertical strokes of the given length at both ends of
                        // the padded span. Their direction follows the sign of offset.
                        sbSign.Append(DrawLinePdf(new PointF(lp.X - pk, lp.Y - offset), new PointF(lp.X - pk, lp.Y - offset - length), p0));
                        sbSign.Append(DrawLinePdf(new PointF(lp.X + sValue + pk, lp.Y - offset),
                                                  new PointF(lp.X + sValue + pk, lp.Y - offset - length),
                                                  p0));
                        // The label is centred over the span and lifted by one font height above
                        // the arrow line, using the estimated pWidth.
                        sbSign.Append(DrawStringPdf(param, signFont, penColor,
                            new PointF(lp.X + (sValue) / 2 - pWidth / 2, lp.Y - offset - pFontHeight)));
                        #endregion 
                    }
                    else
                    {
                        #region 
                        // The "b" variant mirrors the block above: every Y offset is added instead
                        // of subtracted, so ticks and arrow hang below lp.
                        if (sValue + pk <= 10)
                        {
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X - delta - pk, lp.Y + offset + length / 2),
                                new PointF(lp.X - pk, lp.Y + offset + length / 2),
                                p0));
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X + sValue + delta + pk, lp.Y + offset + length / 2),
                                new PointF(lp.X + sValue + pk, lp.Y + offset + length / 2),
                                p0));
                        }
                        else
                        {
                            sbSign.Append(DrawArrowLinePdf(new PointF(lp.X - pk, lp.Y + offset + length / 2),
                                new PointF(lp.X + sValue + pk, lp.Y + offset + length / 2),
                                p0));
                        }
                        sbSign.Append(DrawLinePdf(new PointF(lp.X - pk, lp.Y + offset), new PointF(lp.X - pk, lp.Y + offset + length), p0));
                        sbSign.Append(DrawLinePdf(new PointF(lp.X + sValue + pk, lp.Y + offset), new PointF(lp.X + sValue + pk, lp.Y + offset + length), p0));
                        // Below the span, the label is placed at the arrow line's Y, so the text
                        // sits under the arrow rather than over it.
                        sbSign.Append(DrawStringPdf(param, signFont, penColor,
                            new PointF(lp.X + (sValue) / 2 - pWidth / 2, lp.Y + offset + length / 2)));
                        #endregion
                    }
                }
                else if (sign.RemarkCode.StartsWith("y"))
                {
                    // Vertical dimension down from lp.Y over sValue. A code ending in "l" draws to
                    // the left of the point, and any other code draws to the right.
                    if (!sign.RemarkCode.EndsWith("l"))
                    {
                        // As with the "x" case, "c" centres the horizontal ticks on lp.X instead
                        // of drawing them beside it.
                        if (sign.RemarkCode.EndsWith("c"))
                            offset = -length / 2;
                        #region
                        // The same short-span rule applies: at 10 or less, two outside arrows of
                        // length delta point at the ticks vertically.
                        if (sValue + pk <= 10)
                        {
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X + offset + length / 2, lp.Y - delta - pk),
                                                              new PointF(lp.X + offset + length / 2, lp.Y - pk),
                                                              p0));
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X + offset + length / 2, lp.Y + sValue + delta + pk),
                                                              new PointF(lp.X + offset + length / 2, lp.Y + sValue + pk),
                                                              p0));
                        }
                        else
                        {
                            sbSign.Append(DrawArrowLinePdf(new PointF(lp.X + offset + length / 2, lp.Y - pk),
                                                           new PointF(lp.X + offset + length / 2, lp.Y + sValue + pk),
                                                           p0));
                        }
                        sbSign.Append(DrawLinePdf(new PointF(lp.X + offset, lp.Y - pk), new PointF(lp.X + offset + length, lp.Y - pk), p0));
                        sbSign.Append(DrawLinePdf(new PointF(lp.X + offset, lp.Y + sValue + pk),
                                                  new PointF(lp.X + offset + length, lp.Y + sValue + pk),
                                                  p0));
                        // On the right-hand variant, the label starts 5 zoomed units past the tick
                        // gap and is centred vertically on the span.
                        sbSign.Append(DrawStringPdf(param, signFont, penColor,
                            new PointF(lp.X + offset + 5 * _fontZoom, lp.Y + (sValue) / 2 - pFontHeight / 2)));
                        #endregion
                    }
                    else
                    {
                        #region
                        // The "l" variant mirrors the right-hand block by subtracting offset and
                        // length from lp.X.
                        if (sValue + pk <= 10)
                        {
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X - offset - length / 2, lp.Y - delta - pk),
                                new PointF(lp.X - offset - length / 2, lp.Y - pk),
                                p0));
                            sbSign.Append(DrawEndArrowLinePdf(new PointF(lp.X - offset - length / 2, lp.Y + sValue + delta + pk),
                                new PointF(lp.X - offset - length / 2, lp.Y + sValue + pk),
                                p0));
                        }
                        else
                        {
                            sbSign.Append(DrawArrowLinePdf(new PointF(lp.X - offset - length / 2, lp.Y - pk),
                                new PointF(lp.X - offset - length / 2, lp.Y + sValue + pk),
                                p0));
                        }
                        sbSign.Append(DrawLinePdf(new PointF(lp.X - offset, lp.Y - pk), new PointF(lp.X - offset - length, lp.Y - pk), p0));
                        sbSign.Append(DrawLinePdf(new PointF(lp.X - offset, lp.Y + sValue + pk), new PointF(lp.X - offset - length, lp.Y + sValue + pk), p0));
                        // The label's estimated width is subtracted so that the text ends 5 zoomed
                        // units left of the ticks.
                        sbSign.Append(DrawStringPdf(param, signFont, penColor,
                            new PointF(lp.X - offset - pWidth - 5 * _fontZoom, lp.Y + (sValue) / 2 - pFontHeight / 2)));
                        #endregion
                    }
                }
                else if (sign.RemarkCode.StartsWith("r"))
                {
                    #region
                    // Leader sign: an arrow from lp out to pf1, a tail to pf2, then a horizontal
                    // shelf to pf3. The label sits on the shelf.
                    PointF pf1 = new PointF();
                    PointF pf2 = new PointF();
                    PointF pf3 = new PointF();
                    // The form "r<a>_<b>" gives two angles in degrees, and the leader points along
                    // their average. float.Parse throws if either part is not a number.
                    if (sign.RemarkCode.Contains("_"))
                    {
                        string[] rs = sign.RemarkCode.Substring(1).Split('_');
                        float an = (float.Parse(rs[1]) + float.Parse(rs[0])) / 2;
                        // s1 and s2 are the cosine and sine of the average angle. Y uses minus s2
                        // so that positive angles point up on screen. For example, "r0_90" gives
                        // an = 45, so pf1 lies sValue × 0.707 right of and above lp.
                        float s1 = System.Convert.ToSingle(Math.Cos(Math.PI * an / 180));
                        float s2 = System.Convert.ToSingle(Math.Sin(Math.PI * an / 180));

                        // For angles in [0,90) or [270,360], the leader points right. The shelf
                        // extends right by the label width plus 2 zoomed units, and the text
                        // starts at pf2.
                        if (an >= 0 && an < 90)
                        {
                            pf1 = new PointF(lp.X + sValue * s1, lp.Y - sValue * s2);
                            pf2 = new PointF(lp.X + sValue * s1 + tailLength * s1, lp.Y - sValue * s2 - tailLength * s2);
                            pf3 = new PointF(lp.X + sValue * s1 + tailLength * s1 + pWidth + 2 * _fontZoom, lp.Y - sValue * s2 - tailLength * s2);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf2.X, pf2.Y - pFontHeight)));
                        }
                        else if (an >= 270 && an <= 360)
                        {
                            pf1 = new PointF(lp.X + sValue * s1, lp.Y - sValue * s2);
                            pf2 = new PointF(lp.X + sValue * s1 + tailLength * s1, lp.Y - sValue * s2 - tailLength * s2);
                            pf3 = new PointF(lp.X + sValue * s1 + tailLength * s1 + pWidth + 2 * _fontZoom, lp.Y - sValue * s2 - tailLength * s2);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf2.X, pf2.Y - pFontHeight)));
                        }
                        else if (an >= 90 && an < 270)
                        {
                            // For angles in [90,270), the leader points left. The shelf extends
                            // left, and the text starts at its far end pf3, so it ends near pf2.
                            pf1 = new PointF(lp.X + sValue * s1, lp.Y - sValue * s2);
                            pf2 = new PointF(lp.X + sValue * s1 + tailLength * s1, lp.Y - sValue * s2 - tailLength * s2);
                            pf3 = new PointF(lp.X + sValue * s1 + tailLength * s1 - pWidth - 2 * _fontZoom, lp.Y - sValue * s2 - tailLength * s2);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf3.X, pf3.Y - pFontHeight)));
                        }
                    }
                    else
                    {
                        // Without "_", the digit after "r" picks a diagonal quadrant. ss is sValue
                        // × √0.5, the offset on each axis at 45 degrees; for example, sValue 10
                        // gives ss ≈ 7.07.
                        float ss = sValue * Convert.ToSingle(Math.Pow(0.5, 0.5));
                        // r1 is up-right, r2 up-left, r3 down-left and r4 down-right, with Y
                        // growing downward. Left quadrants anchor the label at pf3, right ones at
                        // pf2.
                        if (sign.RemarkCode.StartsWith("r1"))
                        {
                            pf1 = new PointF(lp.X + ss, lp.Y - ss);
                            pf2 = new PointF(lp.X + ss + tailLength, lp.Y - ss - tailLength);
                            pf3 = new PointF(lp.X + ss + tailLength + pWidth + 2 * _fontZoom, lp.Y - ss - tailLength);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf2.X, pf2.Y - pFontHeight)));
                        }
                        else if (sign.RemarkCode.StartsWith("r2"))
                        {
                            pf1 = new PointF(lp.X - ss, lp.Y - ss);
                            pf2 = new PointF(lp.X - ss - tailLength, lp.Y - ss - tailLength);
                            pf3 = new PointF(lp.X - ss - tailLength - pWidth - 2 * _fontZoom, lp.Y - ss - tailLength);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf3.X, pf3.Y - pFontHeight)));
                        }
                        else if (sign.RemarkCode.StartsWith("r3"))
                        {
                            pf1 = new PointF(lp.X - ss, lp.Y + ss);
                            pf2 = new PointF(lp.X - ss - tailLength, lp.Y + ss + tailLength);
                            pf3 = new PointF(lp.X - ss - tailLength - pWidth - 2 * _fontZoom, lp.Y + ss + tailLength);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf3.X, pf3.Y - pFontHeight)));
                        }
                        else if (sign.RemarkCode.StartsWith("r4"))
                        {
                            pf1 = new PointF(lp.X + ss, lp.Y + ss);
                            pf2 = new PointF(lp.X + ss + tailLength, lp.Y + ss + tailLength);
                            pf3 = new PointF(lp.X + ss + tailLength + pWidth + 2 * _fontZoom, lp.Y + ss + tailLength);
                            sbSign.Append(DrawStringPdf(param, signFont, penColor, new PointF(pf2.X, pf2.Y - pFontHeight)));
                        }
                    }
                    // All leader forms end with the same three strokes, drawn from the points the
                    // branches above set.
                    sbSign.Append(DrawEndArrowLinePdf(lp, pf1, p0));
                    sbSign.Append(DrawLinePdf(pf1, pf2, p0));
                    sbSign.Append(DrawLinePdf(pf2, pf3, p0));
                    #endregion
                }
                else if (sign.RemarkCode.StartsWith("a"))
                {
                    // Angle sign. "a<n>" starts the arc at n degrees, while "ac<n>" treats n as
                    // the end and subtracts sign.Value to find the start. For example, "ac90" with
                    // Value 30 starts at 60.
                    float deg = 0;
                    if (sign.RemarkCode[1] == 'c')
                        deg = float.Parse(sign.RemarkCode.Substring(2)) - sign.Value;
                    else
                        deg = float.Parse(sign.RemarkCode.Substring(1));
                    // Only one turn is removed, so an angle of 720 or more stays at 360 or above.
                    if (deg >= 360)
                        deg -= 360;
                    // Despite the names, sin holds the cosine and cos holds the sine of the
                    // bisector angle. They are used as the X and Y factors for placing the label.
                    float sin = Convert.ToSingle(Math.Cos(Math.PI * (deg + sign.Value / 2) / 180));
                    float cos = Convert.ToSingle(Math.Sin(Math.PI * (deg + sign.Value / 2) / 180));
                    float r = 25 * _fontZoom;
                    float rr = 5 * _fontZoom;
                    // The arc is drawn on a circle of radius 25 zoomed units around lp, given as
                    // the bounding square for the arc helpers.
                    RectangleF rectangle = new RectangleF(lp.X - r, lp.Y - r, r * 2, r * 2);
                    PointF startPointF = PointF.Empty;
                    float sin1 = Convert.ToSingle(Math.Cos(Math.PI * deg / 180));
                    float cos1 = Convert.ToSingle(Math.Sin(Math.PI * deg / 180));
                    float sin2 = Convert.ToSingle(Math.Cos(Math.PI * (deg + sign.Value) / 180));
                    float cos2 = Convert.ToSingle(Math.Sin(Math.PI * (deg + sign.Value) / 180));
                    // p1–p2 and p3–p4 are radial ticks reaching rr past each side of the circle at
                    // the start and end angles. The same minus-Y convention is used for the label.
                    PointF p1 = new PointF(lp.X + (r - rr) * sin1, lp.Y - (r - rr) * cos1);
                    PointF p2 = new PointF(lp.X + (r + rr) * sin1, lp.Y - (r + rr) * cos1);
                    PointF p3 = new PointF(lp.X + (r - rr) * sin2, lp.Y - (r - rr) * cos2);
                    PointF p4 = new PointF(lp.X + (r + rr) * sin2, lp.Y - (r + rr) * cos2);
                    // At 40 degrees or less, two short 20-degree arcs come from outside the sweep
                    // towards its ends, and the label is pushed 8 zoomed units out along the
                    // bisector.
                    if (sign.Value <= 40)
                    {
                        // The label's centre is moved out by half its width or height plus the
                        // gap, then shifted back by the same half, so the text box is centred on
                        // that bisector point.
                        startPointF = new PointF(lp.X + (r + pWidth / 2 + 8 * _fontZoom) * sin - pWidth / 2,
                            lp.Y - (r + pFontHeight / 2 + 8 * _fontZoom) * cos - pFontHeight / 2);
                        // Arc angles are negated to match the minus-Y convention used for the tick
                        // points.
                        sbSign.Append(DrawEndArrowArcPdf(rectangle, -(deg - 20), -20, p0));
                        sbSign.Append(DrawEndArrowArcPdf(rectangle, -(deg + sign.Value + 20), 20, p0));
                    }
                    else if (sign.Value > 40)
                    {
                        startPointF = new PointF(lp.X + (r + pWidth / 2 + 3 * _fontZoom) * sin - pWidth / 2,
                            lp.Y - (r + pFontHeight / 2 + 3 * _fontZoom) * cos - pFontHeight / 2);
                        // Wider angles get a single arrowed arc across the whole sweep, and the
                        // label sits only 3 zoomed units outside it.
                        sbSign.Append(DrawArrowArcPdf(rectangle, -deg, -sign.Value, p0));
                    }
                    sbSign.Append(DrawLinePdf(p1, p2, p0));
                    sbSign.Append(DrawLinePdf(p3, p4, p0));
                    sbSign.Append(DrawStringPdf(param, signFont, penColor, startPointF));
                }
            }
            // Without a visible sign, the result holds only the color operator.
            return sbSign.ToString();
        }
        #endregion

        #region 边界 对中
        /// <summary>
        /// Draws crop-style marks at the four corners of the box. Each corner gets one horizontal
        /// and one vertical stroke, wrapped in marked content and a saved graphics state.
        /// </summary>
        private string RectangleAlignment(float length, float minX, float minY, float maxX, float maxY, float bleed = 10f, int idx = -1)
        {
            StringBuilder sbBleed = new StringBuilder();
            // The marked-content tag uses idx when it is 0 or more, and falls back to MC8 for the
            // default -1.
            sbBleed.AppendFormat("/OC /MC{0} BDC \nq\n", idx > -1 ? idx : 8);
            minX -= bleed;
            minY -= bleed;
            maxX += bleed;
            maxY += bleed;
            // Each mark runs from 1 unit to length+1 units outside the bleed-expanded corner. For
            // example, length 5 gives strokes from 1 to 6 units out. A length of 0 makes both ends
            // 1 unit out, so DrawLinePdf skips every stroke.
            length++;

            float dx = 1f;
            float thick = 0.12f;//X的粗细0.12
            sbBleed.Append(Color.Black.ToPdfString(true));
            // Both buffers are cleared here so that _lyAlignment ends up with exactly the eight
            // strokes drawn below.
            _tempLine.Clear();
            _lyAlignment.Clear();
            // Each pair of lines marks one corner: the first runs outward along X, the second
            // outward along Y. All start a gap of dx away from the corner itself.
            sbBleed.Append(DrawLinePdf(new PointF(minX - dx, minY), new PointF(minX - dx * length, minY), thick));
            sbBleed.Append(DrawLinePdf(new PointF(minX, minY - dx), new PointF(minX, minY - dx * length), thick));
            sbBleed.Append(DrawLinePdf(new PointF(maxX + dx, minY), new PointF(maxX + dx * length, minY), thick));
            sbBleed.Append(DrawLinePdf(new PointF(maxX, minY - dx), new PointF(maxX, minY - dx * length), thick));
            sbBleed.Append(DrawLinePdf(new PointF(minX - dx, maxY), new PointF(minX - dx * length, maxY), thick));
            sbBleed.Append(DrawLinePdf(new PointF(minX, maxY + dx), new PointF(minX, maxY + dx * length), thick));
            sbBleed.Append(DrawLinePdf(new PointF(maxX + dx, maxY), new PointF(maxX + dx * length, maxY), thick));
            sbBleed.Append(DrawLinePdf(new PointF(maxX, maxY + dx), new PointF(maxX, maxY + dx * length), thick));
            // Only geometry reaches _lyAlignment. The color, q/Q and marked-content operators go
            // into the returned string alone.
            _lyAlignment.Append(_tempLine);
            sbBleed.Append("Q\nEMC\n");
            return sbBleed.ToString();
        }

        /// <summary>
        /// Places four alignment dots diagonally outside the box corners, in the same
        /// marked-content wrapper and with the same default of MC8 as the rectangle marks.
        /// </summary>
        private string DotAlignment(float length, float minX, float minY, float maxX, float maxY, float bleed = 10f, int idx = -1)
        {
            StringBuilder sbBleed = new StringBuilder();
            sbBleed.AppendFormat("/OC /MC{0} BDC \nq\n", idx > -1 ? idx : 8);
            length++;
            // The dot centre sits length+1+bleed units out on both axes. For example, length 3 and
            // bleed 10 give 14 units.
            float dx = length + bleed;

            sbBleed.Append(Color.Black.ToPdfString(true));
            _tempLine.Clear();
            _lyAlignment.Clear();
            // Whatever DrawDot adds to _tempLine ends up in _lyAlignment, which replaces any
            // earlier rectangle marks.
            sbBleed.Append(DrawDot(new PointF(minX - dx, minY - dx), length));
            sbBleed.Append(DrawDot(new PointF(maxX + dx, minY - dx), length));
            sbBleed.Append(DrawDot(new PointF(maxX + dx, maxY + dx), length));
            sbBleed.Append(DrawDot(new PointF(minX - dx, maxY + dx), length));

            _lyAlignment.Append(_tempLine);
            sbBleed.Append("Q\nEMC\n");
            return sbBleed.ToString();
        }

        /// <summary>
        /// Strokes one segment per array, using elements 0 and 1 of each, under the fixed MC6 tag.
        /// The geometry is also kept in _lyBleed.
        /// </summary>
        private string Bleed(List<PointF[]> round)
        {
            StringBuilder sbBleed = new StringBuilder("/OC /MC6 BDC \nq\n");
            sbBleed.Append(Color.Black.ToPdfString(true));
            _tempLine.Clear();
            _lyBleed.Clear();
            for (int i = 0; i < round.Count; i++)
                sbBleed.Append(DrawLinePdf(round[i][0], round[i][1]));
            _lyBleed.Append(_tempLine);
            sbBleed.Append("Q\nEMC\n");
            return sbBleed.ToString();
        }

        #endregion

        #region 画图辅助函数

        /// <summary>
        /// Float version of the current-point test, within 1e-4 on each axis. It reads only
        /// _oepX/_oepY, never _oep.
        /// </summary>
        private bool _oepEquals2(float x, float y)
        {
            float s = 1e-4f;
            return Math.Abs(_oepX - x) <= s && Math.Abs(_oepY - y) <= s;
        }

        /// <summary>
        /// Emits line width, round line join ("1 j") and a dash pattern. Because isDash is reset
        /// first, the pattern is always the solid "[] 0 d". The width is formatted with up to two
        /// decimals: with a Ratio of 2, a thickness of 0.12 becomes "0.24 w".
        /// </summary>
        private string PenPdf(bool isDash, float thick = 0.12f)
        {
            isDash = false;
            StringBuilder sbReturn = new StringBuilder();
            sbReturn.Append((thick * Ratio).ToString("0.0#"));
            sbReturn.Append(" w\n1 j\n");
            if (isDash) sbReturn.Append("[3 3] 0 d\n"); else sbReturn.Append("[] 0 d\n");
            return sbReturn.ToString();
        }

        /// <summary>
        /// Starts a new subpath with "m" without stroking anything that is open, and records st in
        /// _oep as the current point for the PointF helpers.
        /// </summary>
        private string PathStp(PointF st)
        {
            StringBuilder sbReturn = new StringBuilder();
            sbReturn.Append((st.X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - st.Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" m\n");
            _tempLine.Append(sbReturn);
            _oep = st;
            return sbReturn.ToString();
        }

        /// <summary>
        /// The float overload records the point in _oepX/_oepY instead. The two overload families
        /// keep separate current points, so mixing them breaks the join test.
        /// </summary>
        private string PathStp(float stX, float stY)
        {
            StringBuilder sbReturn = new StringBuilder();
            sbReturn.Append((stX * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - stY * Ratio).ToString("0.0000#"));
            sbReturn.Append(" m\n");
            _tempLine.Append(sbReturn);
            _oepX = stX;
            _oepY = stY;
            return sbReturn.ToString();
        }

        /// <summary>
        /// Adds a line segment. When st is already the current point, only "l" is written, so
        /// consecutive connected segments stay in one path. Otherwise the open path is stroked with
        /// "S" and a new one starts at st.
        /// </summary>
        private string PathLine(PointF st, PointF ed)
        {
            StringBuilder sbReturn = new StringBuilder();
            if (!StaticClasses.Equals2(_oep, st, 1e-4f))
            {
                sbReturn.Append("S\n");
                sbReturn.Append((st.X * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - st.Y * Ratio).ToString("0.0000#"));
                sbReturn.Append(" m\n");
            }

            sbReturn.Append((ed.X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - ed.Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" l\n");
            _tempLine.Append(sbReturn);
            _oep = ed;
            return sbReturn.ToString();
        }

        /// <summary>
        /// The float overload of the same joining rule, tested against _oepX/_oepY.
        /// </summary>
        private string PathLine(float stX, float stY, float edX, float edY)
        {
            StringBuilder sbReturn = new StringBuilder();
            if (!_oepEquals2(stX, stY))
            {
                // 999999 in both coordinates marks that no path is open. In that state, "S" is
                // left out so that no stroke is issued before the first move.
                if (_oepX != 999999f || _oepY != 999999f) sbReturn.Append("S\n");
                sbReturn.Append((stX * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - stY * Ratio).ToString("0.0000#"));
                sbReturn.Append(" m\n");
            }

            sbReturn.Append((edX * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - edY * Ratio).ToString("0.0000#"));
            sbReturn.Append(" l\n");
            _tempLine.Append(sbReturn);
            _oepX = edX;
            _oepY = edY;
            return sbReturn.ToString();
        }

        /// <summary>
        /// Adds a cubic curve to ed using the same joining rule as PathLine. Operands follow the
        /// PDF "c" order: first control, second control, end point.
        /// </summary>
        private string PathBezier(PointF st, PointF ed, PointF c1, PointF c2)
        {
            StringBuilder sbReturn = new StringBuilder();
            if (!StaticClasses.Equals2(_oep, st, 1e-4f))
            {
                sbReturn.Append("S\n");
                sbReturn.Append((st.X * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - st.Y * Ratio).ToString("0.0000#"));
                sbReturn.Append(" m\n");
            }

            sbReturn.Append((c1.X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - c1.Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((c2.X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - c2.Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((ed.X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - ed.Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" c\n");
            _tempLine.Append(sbReturn);
            _oep = ed;
            return sbReturn.ToString();
        }

        /// <summary>
        /// The float overload of PathBezier, with the sentinel check and the separate _oepX/_oepY
        /// current point.
        /// </summary>
        private string PathBezier(float stX, float stY, float edX, float edY, float c1X, float c1Y, float c2X, float c2Y)
        {
            StringBuilder sbReturn = new StringBuilder();
            if (!_oepEquals2(stX, stY))
            {
                if (_oepX != 999999f || _oepY != 999999f) sbReturn.Append("S\n");
                sbReturn.Append((stX * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - stY * Ratio).ToString("0.0000#"));
                sbReturn.Append(" m\n");
            }

            sbReturn.Append((c1X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - c1Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((c2X * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - c2Y * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((edX * Ratio).ToString("0.0000#"));
            sbReturn.Append(" ");
            sbReturn.Append((_height - edY * Ratio).ToString("0.0000#"));
            sbReturn.Append(" c\n");
            _tempLine.Append(sbReturn);
            _oepX = edX;
            _oepY = edY;
            return sbReturn.ToString();
        }

        /// <summary>
        /// Approximates a circular arc around ct, running counter-clockwise by angle from st to ed,
        /// with Bézier curves. It is drawn from whichever end joins the current point. A zero
        /// radius yields no output.
        /// </summary>
        private string PathArc(PointF st, PointF ed, PointF ct, float r)
        {
            if (r == 0) return "";
            float my_startAngle = 0;
            float my_sweepAngle = 0;

            // The sweep is the angle from st to ed, wrapped into (0,360]. For example, st at 30
            // and ed at 120 give 90, and st at 300 and ed at 30 give 30+360-300 = 90. Equal points
            // give a full circle.
            my_startAngle = UiMath.PointAngle(ct, ed);
            if (st.X == ed.X && st.Y == ed.Y)
            {
                my_sweepAngle = 360;
            }
            else
            {
                float vsta = UiMath.PointAngle(ct, st);
                if (my_startAngle > vsta)
                    my_sweepAngle = my_startAngle - vsta;
                else
                    my_sweepAngle = my_startAngle + 360 - vsta;
            }
            // The start angle is mirrored as 360 minus the angle, converting it for the downward-Y
            // rectangle and angle form that CircleToCurve receives.
            my_startAngle = 360 - my_startAngle;
            if (my_sweepAngle == 0) return "";

            StringBuilder sbReturn = new StringBuilder();
            PointF[] p = null;
            PointF[] prc = null;
            // Sweeps up to 91 degrees become one curve. Larger ones are split into j =
            // floor(sweep/90)+1 pieces.
            if (my_sweepAngle > 91)
            {
                int j = (int)(my_sweepAngle / 90) + 1;
                // The step is an integer division of the truncated sweep, and the last piece takes
                // the remainder. For example, 95.5 gives j = 2, s = 47, and the last piece 48.5;
                // 180 gives j = 3 with three 60-degree pieces.
                float s = (int)my_sweepAngle / j;
                prc = new[]{
                    new PointF(ct.X - r, ct.Y - r),
                    new PointF(r * 2, r * 2), 
                    new PointF(my_startAngle,my_sweepAngle)
                };
                // If the pen already stands at ed, the pieces are walked forward from ed, with
                // p[0] as each curve's start and p[3] as its end.
                if (StaticClasses.Equals2(_oep, ed, 1e-4f))
                {
                    for (int i = 0; i < j; i++)
                    {
                        prc[2].X = my_startAngle + s * i;
                        if (i != j - 1) prc[2].Y = s;
                        else prc[2].Y = my_sweepAngle - s * i;
                        p = CircleToCurve(prc);
                        // Only the first piece may need a connecting line, when CircleToCurve's
                        // start point differs from ed by more than the tolerance.
                        if (i == 0 && !StaticClasses.Equals2(ed, p[0], 1e-4f)) sbReturn.Append(PathLine(ed, p[0]));
                        sbReturn.Append(PathBezier(p[0], p[3], p[1], p[2]));
                    }
                }
                else
                {
                    // Otherwise the arc must start at st. If the pen is elsewhere, the open path
                    // is stroked and a move to st begins a new one. "S" is added to _tempLine by
                    // hand because PathStp writes only the move.
                    if (!StaticClasses.Equals2(_oep, st, 1e-4f))
                    {
                        sbReturn.Append("S\n");
                        _tempLine.Append("S\n");
                        sbReturn.Append(PathStp(st));
                        _oep = st;
                    }
                    // The pieces are walked backward, and each curve is reversed (p[3] to p[0]
                    // with its controls swapped), so the path runs from st towards ed.
                    for (int i = j - 1; i >= 0; i--)
                    {
                        prc[2].X = my_startAngle + s * i;
                        if (i != j - 1) prc[2].Y = s;
                        else prc[2].Y = my_sweepAngle - s * i;
                        p = CircleToCurve(prc);
                        if (i == j - 1 && !StaticClasses.Equals2(st, p[3], 1e-4f)) sbReturn.Append(PathLine(st, p[3]));
                        sbReturn.Append(PathBezier(p[3], p[0], p[2], p[1]));
                    }
                }
            }
            else
            {
                // The single-piece case follows the same two directions as the split case, using
                // one CircleToCurve call.
                prc = new[]{
                    new PointF(ct.X - r, ct.Y - r),
                    new PointF(r * 2, r * 2), 
                    new PointF(my_startAngle,my_sweepAngle)
                };
                p = CircleToCurve(prc);
                if (StaticClasses.Equals2(_oep, ed, 1e-4f))
                {
                    if (!StaticClasses.Equals2(ed, p[0], 1e-4f)) sbReturn.Append(PathLine(ed, p[0]));
                    sbReturn.Append(PathBezier(p[0], p[3], p[1], p[2]));
                }
                else
                {
                    if (!StaticClasses.Equals2(_oep, st, 1e-4f))
                    {
                        sbReturn.Append("S\n");
                        _tempLine.Append("S\n");
                        sbReturn.Append(PathStp(st));
                        _oep = st;
                    }
                    if (!StaticClasses.Equals2(st, p[3], 1e-4f)) sbReturn.Append(PathLine(st, p[3]));
                    sbReturn.Append(PathBezier(p[3], p[0], p[2], p[1]));
                }
            }
            return sbReturn.ToString();
        }

        /// <summary>
        /// Approximates a full circle with 90 curves of 4 degrees each, walked backward like the
        /// reversed arc. The last piece gets 360 − 4×89 = 4 degrees.
        /// </summary>
        private string PathCircle(PointF ct, float r)
        {
            if (r == 0) return "";

            float my_startAngle = 0;
            float my_sweepAngle = 360;

            StringBuilder sbReturn = new StringBuilder();
            PointF[] p = null;
            const int j = 90;
            const float s = 4;
            var prc = new[]{
                    new PointF(ct.X - r, ct.Y - r),
                    new PointF(r * 2, r * 2),
                    new PointF(my_startAngle,my_sweepAngle)
            };
            for (int i = j - 1; i >= 0; i--)
            {
                prc[2].X = my_startAngle + s * i;
                if (i != j - 1) prc[2].Y = s;
                else prc[2].Y = my_sweepAngle - s * i;
                p = CircleToCurve(prc);
                // The circle opens with a plain move at the start of the first piece drawn. No "S"
                // comes before it, so an open path only gains a new subpath and is not stroked
                // here.
                if (i == j - 1) sbReturn.Append(PathStp(p[3]));
                sbReturn.Append(PathBezier(p[3], p[0], p[2], p[1]));
            }
            return sbReturn.ToString();
        }

        /// <summary>
        /// Draws connected lines through the points. It moves to the first point only if the pen is
        /// elsewhere, and sets the current point to the last one. An empty array yields nothing.
        /// </summary>
        private string PathPolyline(PointF[] pts)
        {
            if (pts.Length < 1) return "";
            StringBuilder sbReturn = new StringBuilder();
            if (!StaticClasses.Equals2(_oep, pts[0], 1e-4f))
            {
                sbReturn.Append("S\n");
                sbReturn.Append((pts[0].X * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - pts[0].Y * Ratio).ToString("0.0000#"));
                sbReturn.Append(" m\n");
            }
            for (int i = 1; i < pts.Length; i++)
            {
                sbReturn.Append((pts[i].X * Ratio).ToString("0.0000#"));
                sbReturn.Append(" ");
                sbReturn.Append((_height - pts[i].Y * Ratio).ToString("0.0000#"));
                sbReturn.Append(" l\n");
            }
            _tempLine.Append(sbReturn);
            _oep = pts[pts.Length - 1];
            return sbReturn.ToString();
        }

        /// <summary>
        /// pts holds interleaved x,y pairs, and fewer than two pairs yields nothing. With order
        /// false, the same line is drawn from the last pair back to the first. For example, {0,0,
        /// 10,0, 10,5} forward gives "m 0 0, l 10 0, l 10 5", and reversed gives "m 10 5, l 10 0, l
        /// 0 0".
        /// </summary>
        private string PathPolyline(float[] pts, bool order = true)
        {
            if (pts.Length < 4) return "";
            StringBuilder sbReturn = new StringBuilder();
            if (order)
            {
                if (!_oepEquals2(pts[0], pts[1]))
                {
                    if (_oepX != 999999f || _oepY != 999999f) sbReturn.Append("S\n");
                    sbReturn.Append((pts[0] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" ");
                    sbReturn.Append((_height - pts[1] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" m\n");
                }

                // The loop reads pairs (i-1, i). With an odd count, the trailing number is never
                // used in forward order.
                for (int i = 3; i < pts.Length; i += 2)
                {
                    sbReturn.Append((pts[i - 1] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" ");
                    sbReturn.Append((_height - pts[i] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" l\n");
                }
                // The current point becomes the pair the line ended on, which is the last pair
                // forward and the first pair in reverse.
                _oepX = pts[pts.Length - 2];
                _oepY = pts[pts.Length - 1];
            }
            else
            {
                if (!_oepEquals2(pts[pts.Length - 2], pts[pts.Length - 1]))
                {
                    if (_oepX != 999999f || _oepY != 999999f) sbReturn.Append("S\n");
                    sbReturn.Append((pts[pts.Length - 2] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" ");
                    sbReturn.Append((_height - pts[pts.Length - 1] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" m\n");
                }

                for (int i = pts.Length - 4; i >= 0; i -= 2)
                {
                    sbReturn.Append((pts[i] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" ");
                    sbReturn.Append((_height - pts[i + 1] * Ratio).ToString("0.0000#"));
                    sbReturn.Append(" l\n");
                }
                _oepX = pts[0];
                _oepY = pts[1];
            }
            _tempLine.Append(sbReturn);
            return sbReturn.ToString();
        }

        /// <summary>
        /// Both PointF overloads funnel into the float overload, so every straight stroke in this
        /// file shares one output format.
        /// </summary>
        private string DrawLinePdf(PointF st, PointF ed, float thick = 0.12f)
        {
            return DrawLinePdf(st, ed, false, thick);
        }

        private string DrawLinePdf(PointF st, PointF ed, bool isDash, float thick = 0.12f)
        {
            return DrawLinePdf(st.X, st.Y, ed.X, ed.Y, isDash, thick);
        }

        /// <summary>
        /// Writes one self-contained stroked segment: width, round line cap ("1 J"), solid dash,
        /// move, line and "S". It leaves the _oep/_oepX/_oepY current points alone, so it never
        /// joins with the path helpers.
        /// </summary>
        private string DrawLinePdf(float stX, float stY, float edX, float edY, bool isDash = false, float thick = 0.12f)
        {
            isDash = false;
            // A segment shorter than 1e-5 on both axes returns an empty string and adds nothing to
            // _tempLine.
            if (Math.Abs(stX - edX) < 0.00001 && Math.Abs(stY - edY) < 0.00001) return "";
            StringBuilder sbReturn = new StringBuilder();
            StringBuilder tmp = new StringBuilder();
            sbReturn.Append((thick * Ratio).ToString("0.0#"));
            sbReturn.Append(" w\n1 J\n");
            if (isDash) sbReturn.Append("[3 3] 0 d\n"); else sbReturn.Append("[] 0 d\n");

            tmp.Append((stX * Ratio).ToString("0.0000#"));
            tmp.Append(" ");
            tmp.Append((_height - stY * Ratio).ToString("0.0000#"));
            tmp.Append(" m\n");

            tmp.Append((edX * Ratio).ToString("0.0000#"));
            tmp.Append(" ");
            tmp.Append((_height - edY * Ratio).ToString("0.0000#"));
            tmp.Append(" l\n");
            tmp.Append("S\n");
            sbReturn.Append(tmp);
            // Only the move, line and stroke go to _tempLine. The width and dash settings appear
            // in the returned text alone.
            _tempLine.Append(tmp);
            return sbReturn.ToString();
        }
        #endregion
    }
}
