/*
 * Builds PDF content-stream operator text for dashed and sawtooth cables, arrowed lines, arcs,
 * filled dots, text, rectangles, Bézier curves and polylines. Each method maps a drawing point to
 * page space as x * Ratio and _height - y * Ratio, which flips the y axis to PDF's bottom-up
 * origin, and returns the operators as a string for the caller to place in the page stream. Arcs
 * are handed to CircleToCurve as a rectangle-and-angles triple and come back as four cubic Bézier
 * points; arcs with a sweep above 91 degrees are split into several such curves first. Several
 * methods also append only their path operators, without the width and dash settings, to the
 * shared _tempLine builder, so its content depends on which methods run and in what order. Arrow
 * barbs come from Suppose.CreateLineEdpArrow and are stroked one by one through DrawLinePdf.
 */
using System.Drawing;
using System.Text;
using System.Collections.Generic;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.CommonPdf;
using System;
using Belvotra.PackMage.FsLib;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// PDF文件填充类
    /// </summary>
    partial class PdfCreate
    {
        #region Draw
        /// <summary>
        /// 画虚线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawExALinePdf(PointF st, PointF ed, float thick = 0.12f)
        {
            // A start and end closer than 1e-5 on both axes count as the same point and produce no
            // output, so ExLineType never gets a zero-length cable.
            if (Math.Abs(st.X - ed.X) < 0.00001 && Math.Abs(st.Y - ed.Y) < 0.00001)
                return "";
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            // The line width is scaled into page units and written with at most two decimals, e.g.
            // the default 0.12 with a Ratio of 10 gives "1.2 w".
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            // An empty dash array selects a solid stroke, so a dash pattern set by earlier output
            // does not carry into this cable.
            sb.Append("[] 0 d\n");
            // The returned points are read in groups of four: start, first control, second control
            // and end of one cubic Bézier.
            List<PointF> pists = ExLineType.ArcTearingCable(st, ed);
            // Starting at index 3 and stepping by 4 visits each complete group once; for 8 points
            // i is 3 and then 7, giving two curves, and leftover points that do not fill a group
            // of four are not drawn.
            for (int i = 3; i < pists.Count; i += 4)
            {
                sb2.Append((pists[i - 3].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                // The y value is flipped as _height - y * Ratio; _height is used as it is, so it
                // must already be in page units.
                sb2.Append((_height - pists[i - 3].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");

                sb2.Append((pists[i - 2].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i - 2].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pists[i - 1].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i - 1].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pists[i].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i].Y * Ratio).ToString("0.0000#"));
                // Each group is stroked on its own with "S", so the curves are separate subpaths
                // and are not joined to one another.
                sb2.Append(" c\nS\n");
            }
            sb.Append(sb2);
            // Only the path operators go into _tempLine; the width, cap and dash prefix stays in
            // the returned string alone.
            _tempLine.Append(sb2);

            return sb.ToString();
        }
        /// <summary>
        /// 画锯齿虚线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawExAaLinePdf(PointF st, PointF ed, float thick = 0.12f)
        {
            // Same flow as the dashed cable above, but the points come from AaTearingCable and the
            // same 1e-5 zero-length guard applies.
            if (Math.Abs(st.X - ed.X) < 0.00001 && Math.Abs(st.Y - ed.Y) < 0.00001)
                return "";
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            sb.Append("[] 0 d\n");
            // The result is again read as groups of four Bézier points; any remainder after the
            // last full group is ignored.
            List<PointF> pists = ExLineType.AaTearingCable(st, ed);
            for (int i = 3; i < pists.Count; i += 4)
            {
                sb2.Append((pists[i - 3].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i - 3].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");

                sb2.Append((pists[i - 2].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i - 2].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pists[i - 1].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i - 1].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pists[i].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pists[i].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" c\nS\n");
            }
            sb.Append(sb2);
            // As with the other cable, the shared _tempLine receives the curves without the stroke
            // settings.
            _tempLine.Append(sb2);

            return sb.ToString();
        }
        /// <summary>
        /// 含终点箭头的直线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawEndArrowLinePdf(PointF st, PointF ed, float thick = 0.12f)
        {
            // Computes the two barb end points for an arrow at ed, using the st-to-ed direction
            // and _fontZoom to size the head.
            PointF[] pistArrow = Suppose.CreateLineEdpArrow(st, ed, _fontZoom);
            StringBuilder sb = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            // No dash operator is written here, so the stroke uses whatever dash state the stream
            // already has; the overload taking isDash writes one first.
            sb.Append((st.X * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((_height - st.Y * Ratio).ToString("0.0000#"));
            sb.Append(" m\n");
            sb.Append((ed.X * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((_height - ed.Y * Ratio).ToString("0.0000#"));
            sb.Append(" l\n");
            sb.Append("S\n");
            // Each barb is a separate segment from the tip ed out to a barb point, emitted through
            // DrawLinePdf with the same thickness; this shaft is not added to _tempLine.
            sb.Append(DrawLinePdf(ed, pistArrow[0], thick));
            sb.Append(DrawLinePdf(ed, pistArrow[1], thick));

            return sb.ToString();
        }
        /// <summary>
        /// 含终点箭头的直线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawEndArrowLinePdf(PointF st, PointF ed, bool isDash, float thick = 0.12f)
        {
            isDash = false;
            StringBuilder sb = new StringBuilder();
            if (isDash)
                sb.Append("[3 3] 0 d\n");
            else
                sb.Append("[] 0 d\n");
            // The dash operator is written before the delegated call, so it is already in effect
            // when the shaft and barbs are stroked.
            sb.Append(DrawEndArrowLinePdf(st, ed, thick));
            return sb.ToString();
        }
        /// <summary>
        /// 含双箭头的直线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawArrowLinePdf(PointF st, PointF ed, float thick = 0.12f)
        {
            // The arrow computed with ed and st swapped points back toward st, and is used for the
            // head at st; the normal order gives the head at ed.
            PointF[] pistEdArrow = Suppose.CreateLineEdpArrow(ed, st, _fontZoom);
            PointF[] pistStArrow = Suppose.CreateLineEdpArrow(st, ed, _fontZoom);
            StringBuilder sb = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            sb.Append("[] 0 d\n");
            sb.Append((st.X * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((_height - st.Y * Ratio).ToString("0.0000#"));
            sb.Append(" m\n");
            sb.Append((ed.X * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((_height - ed.Y * Ratio).ToString("0.0000#"));
            sb.Append(" l\n");
            sb.Append("S\n");
            // The first two barbs start at st and the last two at ed, which gives a head at each
            // end of the shaft.
            sb.Append(DrawLinePdf(st, pistEdArrow[0], thick));
            sb.Append(DrawLinePdf(st, pistEdArrow[1], thick));
            sb.Append(DrawLinePdf(ed, pistStArrow[0], thick));
            sb.Append(DrawLinePdf(ed, pistStArrow[1], thick));
            return sb.ToString();
        }
        /// <summary>
        /// 画弧形
        /// </summary>
        /// <param name="rect">弧形的矩形框</param>
        /// <param name="startAngle">弧形的起始角</param>
        /// <param name="sweepAngle">弧形的夹角</param>
        /// <param name="thick">线条的粗细</param>
        /// <returns></returns>
        private string DrawArcPdf(RectangleF rect, float startAngle, float sweepAngle, float thick = .12f)
        {
            // Forwards to the overload with a dash flag, passing false.
            return DrawArcPdf(rect, startAngle, sweepAngle, false, thick);
        }
        /// <summary>
        /// 画弧形
        /// </summary>
        /// <param name="rect">弧形的矩形框</param>
        /// <param name="startAngle">弧形的起始角</param>
        /// <param name="sweepAngle">弧形的夹角</param>
        /// <param name="isDash">是否是虚线</param>
        /// <returns></returns>
        private string DrawArcPdf(RectangleF rect, float startAngle, float sweepAngle, bool isDash, float thick = .12f)
        {
            isDash = false;
            // A zero width or height, or a zero sweep, has nothing to draw and returns an empty
            // string.
            if (rect.Width == 0 || rect.Height == 0 || sweepAngle == 0) return "";
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            PointF[] pistStp = null;
            // Sweeps above 91 degrees are split so that no single Bézier has to span much more
            // than a quarter turn; a sweep up to 91 uses one curve.
            if (sweepAngle > 91)
            {
                // The segment count is one more than the number of whole quarter turns, e.g. 270
                // gives 4 and 100 gives 2.
                int n = (int)(sweepAngle / 90) + 1;
                // Both operands are integers, so the division truncates: 270 / 4 gives a step of
                // 67, not 67.5.
                float step = (int)sweepAngle / n;
                // CircleToCurve takes three points that stand for the bounding box position, the
                // box size, and the start and sweep angles, not for real coordinates.
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};
                for (int i = 0; i < n; i++)
                {
                    // Each segment starts one step further on; the last one takes whatever sweep
                    // remains, so for 270 the sweeps are 67, 67, 67 and 270 - 201 = 69 and the
                    // total is exact.
                    pathArc[2].X = startAngle + step * i;
                    if (i == n - 1)
                        pathArc[2].Y = sweepAngle - step * i;
                    else
                        pathArc[2].Y = step;
                    // The four returned points are written as moveto, then the two controls and
                    // the end for curveto.
                    pistStp = CircleToCurve(pathArc);
                    if (isDash)
                        sb.Append("[3 3] 0 d\n");
                    else
                        sb.Append("[] 0 d\n");
                    // sb2 is cleared each pass so that every segment is added once to the result
                    // and once to _tempLine, not again with earlier segments.
                    sb2.Clear();
                    sb2.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" m\n");

                    sb2.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" c\nS\n");
                    sb.Append(sb2);
                    _tempLine.Append(sb2);
                }
            }
            else
            {
                // A sweep of 91 degrees or less, or a negative sweep, becomes one Bézier with no
                // splitting.
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};

                pistStp = CircleToCurve(pathArc);
                if (isDash)
                    sb.Append("[3 3] 0 d\n");
                else
                    sb.Append("[] 0 d\n");
                sb2.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");

                sb2.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" c\nS\n");
                sb.Append(sb2);
                _tempLine.Append(sb2);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 画弧形
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="ct"></param>
        /// <param name="r"></param>
        /// <param name="isDash"></param>
        /// <param name="isLagArc"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawArcPdf(PointF st, PointF ed, PointF ct, float r, bool isDash, bool isLagArc = true, float thick = .12f)
        {
            isDash = false;
            // A zero radius draws nothing.
            if (r == 0) return "";
            float statr = 0;
            float end = 0;
            // The angle of ed seen from the centre ct is taken as the starting reference.
            statr = UiMath.PointAngle(ct, ed);
            // When the two end points coincide and isLagArc is set, a full 360-degree circle is
            // drawn; with isLagArc false the else branch runs and the sweep comes out as 0, so
            // nothing is drawn.
            if ((st.X == ed.X) && (st.Y == ed.Y) && isLagArc)
            {
                end = 360;
            }
            else
            {
                float angle = UiMath.PointAngle(ct, st);
                // The sweep is the angle of ed minus the angle of st, wrapped into the range 0 to
                // below 360; for st at 300 and ed at 30 this gives 30 + 360 - 300 = 90.
                if (statr >= angle)
                    end = statr - angle;
                else
                    end = statr + 360 - angle;
            }
            // The start angle is mirrored as 360 minus the value, so with ed at 30 the arc starts
            // at 330.
            statr = 360 - statr;
            // The circle's bounding box is the square of side 2r centred on ct.
            return DrawArcPdf(new RectangleF(ct.X - r, ct.Y - r, r * 2, r * 2), statr, end, isDash, thick);
        }
        /// <summary>
        /// 画弧
        /// </summary>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Width"></param>
        /// <param name="Height"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawArcPdf(float X, float Y, float Width, float Height, float startAngle, float sweepAngle, bool isDash = false, float thick = .12f)
        {
            isDash = false;
            // Same guard as the rectangle overload: a zero width, height or sweep returns an empty
            // string.
            if (Width == 0 || Height == 0 || sweepAngle == 0) return "";
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();

            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            PointF[] pistStp = null;
            // Splitting works as in the rectangle overload, e.g. a 360 sweep gives 5 segments of
            // 72 degrees.
            if (sweepAngle > 91)
            {
                int n = (int)(sweepAngle / 90) + 1;
                float step = (int)sweepAngle / n;
                PointF[] pathArc = new PointF[] { 
                new PointF(X,Y),
                new PointF(Width,Height),
                new PointF(startAngle,sweepAngle)};
                for (int i = 0; i < n; i++)
                {
                    // The last segment takes the remaining sweep so that rounding in the integer
                    // step does not lose any angle.
                    pathArc[2].X = startAngle + step * i;
                    if (i == n - 1)
                        pathArc[2].Y = sweepAngle - step * i;
                    else
                        pathArc[2].Y = step;
                    pistStp = CircleToCurve(pathArc);
                    if (isDash)
                        sb.Append("[3 3] 0 d\n");
                    else
                        sb.Append("[] 0 d\n");
                    // Clearing sb2 keeps each segment from being repeated in the result and in
                    // _tempLine.
                    sb2.Clear();
                    sb2.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" m\n");

                    sb2.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                    sb2.Append(" c\nS\n");
                    sb.Append(sb2);
                    _tempLine.Append(sb2);
                }
            }
            else
            {
                // A sweep of 91 degrees or less is drawn as one curve.
                PointF[] pathArc = new PointF[] { 
                new PointF(X,Y),
                new PointF(Width,Height),
                new PointF(startAngle,sweepAngle)};

                pistStp = CircleToCurve(pathArc);
                if (isDash)
                    sb.Append("[3 3] 0 d\n");
                else
                    sb.Append("[] 0 d\n");
                sb2.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");

                sb2.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                sb2.Append(" c\nS\n");
                sb.Append(sb2);
                _tempLine.Append(sb2);
            }
            return sb.ToString();
        }
        /// <summary>
        /// 画线点
        /// </summary>
        /// <param name="ct"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private string DrawDot(PointF ct, float r)
        {
            // A zero radius yields nothing; the dot is a filled circle of radius r around ct.
            if (r == 0) return "";
            float statr = 00;
            float end = 360;
            StringBuilder sb = new StringBuilder();
            PointF[] pistStp = null;
            // The circle is always four quarter-circle segments of exactly 90 degrees.
            int n = (int)(360 / 90);
            float step = (int)90;
            PointF[] pathArc = new PointF[] { 
                new PointF(ct.X - r, ct.Y - r),
                new PointF(r*2,r*2),
                new PointF(statr,end)};
            // Segments run from the last to the first, so the start angles are 270, 180, 90 and 0;
            // for the first one handled the sweep is 360 - 270 = 90, like the rest.
            for (int i = n - 1; i >= 0; i--)
            {
                pathArc[2].X = statr + step * i;
                if (i == n - 1)
                    pathArc[2].Y = end - step * i;
                else
                    pathArc[2].Y = step;
                pistStp = CircleToCurve(pathArc);
                // The subpath starts once, at the end point of the first segment handled, so the
                // four curves form one closed outline.
                if (i == n - 1)
                {
                    sb.Append(PathStp(pistStp[3]));
                }
                // Each segment's points are passed end first and start last, with the controls
                // swapped, so the quarters are traced in reverse and connect end to end.
                sb.Append(PathBezier(pistStp[3], pistStp[0], pistStp[2], pistStp[1]));
            }
            // The outline is filled with the current fill colour and not stroked, so no line width
            // is written.
            sb.Append("f\n");
            // Only the fill operator reaches _tempLine; the dot's path goes only into the returned
            // string.
            _tempLine.Append("f\n");
            return sb.ToString();
        }
        /// <summary>
        /// 画终点箭头弧形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        private string DrawEndArrowArcPdf(RectangleF rect, float startAngle, float sweepAngle, float thick = .12f)
        {
            // A zero width, height or sweep returns an empty string before anything is written.
            if (rect.Width == 0 || rect.Height == 0 || sweepAngle == 0) return "";
            StringBuilder sb = new StringBuilder();
            PointF[] pistStp = null;
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            sb.Append("[] 0 d\n");
            // A sweep above 91 degrees is split into segments exactly as in DrawArcPdf; this
            // output is not added to _tempLine.
            if (sweepAngle > 91)
            {
                int n = (int)(sweepAngle / 90) + 1;
                float step = (int)sweepAngle / n;
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};
                for (int i = 0; i < n; i++)
                {
                    pathArc[2].X = startAngle + step * i;
                    if (i == n - 1)
                        pathArc[2].Y = sweepAngle - step * i;
                    else
                        pathArc[2].Y = step;
                    pistStp = CircleToCurve(pathArc);
                    sb.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" m\n");

                    sb.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" c\nS\n");
                }
            }
            else
            {
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};

                pistStp = CircleToCurve(pathArc);
                sb.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                sb.Append(" m\n");

                sb.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                sb.Append(" c\nS\n");
            }
            // After either branch pistStp holds the last segment, so the head uses the line from
            // its second control to its end as the arc's direction at the end.
            PointF[] pistArrow = Suppose.CreateLineEdpArrow(pistStp[2], pistStp[3], _fontZoom);
            // Both barbs start at the arc's end point.
            sb.Append(DrawLinePdf(pistStp[3], pistArrow[0], thick));
            sb.Append(DrawLinePdf(pistStp[3], pistArrow[1], thick));
            return sb.ToString();
        }
        /// <summary>
        /// 画含终点箭头的圆弧
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="ct"></param>
        /// <param name="r"></param>
        /// <returns></returns>
        private string DrawArrowArcPdf(PointF st, PointF ed, PointF ct, float r, float thick = 0.12f)
        {
            // A zero radius returns nothing.
            if (r == 0) return "";
            float statr = 0;
            float end = 0;
            // Start and sweep are worked out as in DrawArcPdf, but equal start and end points
            // always give a full circle here.
            statr = UiMath.PointAngle(ct, ed);
            if (st.X == ed.X && st.Y == ed.Y)
                end = 360;
            else
            {
                float angle = UiMath.PointAngle(ct, st);
                // The strict comparison means two different points at the same angle get a
                // 360-degree sweep instead of 0.
                if (statr > angle)
                    end = statr - angle;
                else
                    end = statr + 360 - angle;
            }
            // The start angle is mirrored as 360 minus the value, e.g. 30 becomes 330, before the
            // arc is built from the square box around ct.
            statr = 360 - statr;
            return DrawArrowArcPdf(new RectangleF(ct.X - r, ct.Y - r, r * 2, r * 2), statr, end, thick);
        }
        /// <summary>
        /// 画含终点有箭头的弧形
        /// </summary>
        /// <param name="rect"></param>
        /// <param name="startAngle"></param>
        /// <param name="sweepAngle"></param>
        /// <returns></returns>
        private string DrawArrowArcPdf(RectangleF rect, float startAngle, float sweepAngle, float thick = 0.12f)
        {
            // A zero width, height or sweep returns an empty string.
            if (rect.Width == 0 || rect.Height == 0 || sweepAngle == 0) return "";
            StringBuilder sb = new StringBuilder();
            PointF[] pistStp = null;
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");//100 J控制端点显示模式：0 d 50 50 d 设置线型
            sb.Append("[] 0 d\n");
            // The absolute value lets a negative sweep be split as well: -270 gives 4 segments.
            if (Math.Abs(sweepAngle) > 91)
            {
                int n = (int)(Math.Abs(sweepAngle) / 90) + 1;
                // With a negative sweep the integer division truncates toward zero, so -270 / 4
                // gives -67 and the last segment takes -270 + 201 = -69.
                float step = (int)sweepAngle / n;
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};
                for (int i = 0; i < n; i++)
                {
                    pathArc[2].X = startAngle + step * i;
                    if (i == n - 1)
                        pathArc[2].Y = sweepAngle - step * i;
                    else
                        pathArc[2].Y = step;
                    pistStp = CircleToCurve(pathArc);
                    sb.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" m\n");

                    sb.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                    sb.Append(" ");
                    sb.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                    sb.Append(" c\nS\n");
                    // A head is drawn at the start only while handling the first segment, pointing
                    // from its first control back to its start point.
                    if (i == 0)
                    {
                        PointF[] pistArrow1 = Suppose.CreateLineEdpArrow(pistStp[1], pistStp[0], _fontZoom);
                        sb.Append(DrawLinePdf(pistStp[0], pistArrow1[0], 0.12f));
                        sb.Append(DrawLinePdf(pistStp[0], pistArrow1[1], 0.12f));
                    }
                }
            }
            else
            {
                PointF[] pathArc = new PointF[] { 
                new PointF(rect.X,rect.Y),
                new PointF(rect.Width,rect.Height),
                new PointF(startAngle,sweepAngle)};

                pistStp = CircleToCurve(pathArc);
                sb.Append((pistStp[0].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[0].Y * Ratio).ToString("0.0000#"));
                sb.Append(" m\n");

                sb.Append((pistStp[1].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[1].Y * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((pistStp[2].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[2].Y * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((pistStp[3].X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                sb.Append((_height - pistStp[3].Y * Ratio).ToString("0.0000#"));
                sb.Append(" c\nS\n");
                // With one segment the start head is also taken from the first control toward the
                // start point.
                PointF[] pistArrow1 = Suppose.CreateLineEdpArrow(pistStp[1], pistStp[0], _fontZoom);
                sb.Append(DrawLinePdf(pistStp[0], pistArrow1[0], thick));
                sb.Append(DrawLinePdf(pistStp[0], pistArrow1[1], thick));
            }
            // The end head uses the final segment's second control and end point, so this arc has
            // a head at both ends.
            PointF[] pistArrow = Suppose.CreateLineEdpArrow(pistStp[2], pistStp[3], _fontZoom);
            sb.Append(DrawLinePdf(pistStp[3], pistArrow[0], thick));
            sb.Append(DrawLinePdf(pistStp[3], pistArrow[1], thick));
            return sb.ToString();
        }
        /// <summary>
        /// 画文本
        /// </summary>
        /// <param name="s"></param>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="point"></param>
        /// <returns></returns>
        private string DrawStringPdf(string s, Font font, Color color, PointF point)
        {
            SizeF sf = new SizeF(0, 0);
            return DrawStringPdf(s, font, color, point, out sf);
        }
        /// <summary>
        /// 画文本
        /// </summary>
        /// <param name="s"></param>
        /// <param name="font"></param>
        /// <param name="color"></param>
        /// <param name="point"></param>
        /// <param name="sf"></param>
        /// <returns></returns>
        private string DrawStringPdf(string s, Font font, Color color, PointF point, out SizeF sf)
        {
            // The flag records that the page uses text, so a font is needed elsewhere in the
            // class.
            _hasText = true;
            // Windows line breaks become "\n" before splitting, so CRLF and LF text both give one
            // entry per line.
            string[] ss = s.Replace("\r\n", "\n").Split('\n');
            Bitmap bmp = new Bitmap(2, 2);
            Graphics g = Graphics.FromImage(bmp);
            // GDI+ measures the whole string on a small scratch bitmap; sf is returned to the
            // caller as the size of the full block of text.
            sf = g.MeasureString(s, font);
            // The measured height is shared evenly between the lines, e.g. 3 lines measuring 30
            // give a line step of 10.
            float step = sf.Height / ss.Length;
            StringBuilder sb = new StringBuilder();
            // The colour is written twice, once with false and once with true, so that both colour
            // settings the text might use are set.
            sb.Append(StaticMethods.ToPdfString(color, false));
            sb.Append(StaticMethods.ToPdfString(color, true));
            int n = 0;
            // Text uses font resource /F0 at the font's point size times 1.3 times Ratio.
            sb.Append("BT\n/F0 ");
            sb.Append(font.SizeInPoints * 1.3f * Ratio);
            sb.Append(" Tf\n");
            for (int i = 0; i < ss.Length; i++)
            {
                // Blank or whitespace-only lines write nothing but still move n on, so they leave
                // an empty line in the output.
                if (string.IsNullOrWhiteSpace(ss[i]))
                {
                    n++;
                    continue;
                }
                sb.Append("1 0 0 1 ");
                sb.Append((point.X * Ratio).ToString("0.0000#"));
                sb.Append(" ");
                // The baseline of line n sits at point.Y - 3 * _fontZoom + step * (n + 1), then
                // flipped; with point.Y 100, _fontZoom 1 and step 10 the first line is at 107 and
                // the second at 117 before the flip.
                sb.Append((_height - (point.Y - 3 * _fontZoom + step * (1 + n)) * Ratio).ToString("0.0000#"));
                sb.Append(" Tm ");
                sb.Append("(");
                // The line is encoded by pdfFont and written between parentheses as a PDF string
                // for Tj.
                sb.Append(ExStatic.ToCharString(pdfFont.ConvertToOutput(ss[i])));
                sb.Append(")");
                sb.Append("Tj\n");
                n++;
            }
            // A single BT/ET pair holds all the lines, since each line sets its own absolute
            // position with Tm.
            sb.Append("ET\n");
            return sb.ToString();
        }
        /// <summary>
        /// 画矩形
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="w"></param>
        /// <param name="h"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawRectanglePdf(float x, float y, float w, float h, bool isDash, float thick = 0.12f)
        {
            isDash = false;
            StringBuilder sb = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");
            if (isDash)
                sb.Append("[3 3] 0 d\n");
            else
                sb.Append("[] 0 d\n");

            // PDF's "re" takes the lower-left corner, which after the y flip is the top y plus the
            // height: y 10 and h 5 give _height - 15 * Ratio.
            sb.Append((x * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((_height - (y + h) * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((w * Ratio).ToString("0.0000#"));
            sb.Append(" ");
            sb.Append((h * Ratio).ToString("0.0000#"));
            // The rectangle is stroked only; it is not added to _tempLine.
            sb.Append(" re\n");
            sb.Append("S\n");
            return sb.ToString();
        }
        /// <summary>
        /// 画贝塞尔曲线
        /// </summary>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="c1"></param>
        /// <param name="c2"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawBezierPdf(PointF st, PointF ed, PointF c1, PointF c2, bool isDash, float thick = 0.12f)
        {
            isDash = false;
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");
            if (isDash)
                sb.Append("[3 3] 0 d\n");
            else
                sb.Append("[] 0 d\n");
            // The parameters are ordered start, end, controls, but the curveto needs start, first
            // control, second control, then end, so they are written in that order.
            sb2.Append((st.X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - st.Y * Ratio).ToString("0.0000#"));
            sb2.Append(" m\n");

            sb2.Append((c1.X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - c1.Y * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((c2.X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - c2.Y * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((ed.X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - ed.Y * Ratio).ToString("0.0000#"));
            sb2.Append(" c\nS\n");
            sb.Append(sb2);
            // The curve path, without width and dash settings, is also added to _tempLine.
            _tempLine.Append(sb2);
            return sb.ToString();
        }
        /// <summary>
        /// 画贝塞尔曲线
        /// </summary>
        /// <param name="stX"></param>
        /// <param name="stY"></param>
        /// <param name="edX"></param>
        /// <param name="edY"></param>
        /// <param name="c1X"></param>
        /// <param name="c1Y"></param>
        /// <param name="c2X"></param>
        /// <param name="c2Y"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawBezierPdf(float stX, float stY, float edX, float edY, float c1X, float c1Y, float c2X, float c2Y, bool isDash = false, float thick = 0.12f)
        {
            isDash = false;
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            sb.Append(" w\n1 J\n");
            if (isDash)
                sb.Append("[3 3] 0 d\n");
            else
                sb.Append("[] 0 d\n");
            // Same curve as the point overload, but each coordinate is passed as its own float.
            sb2.Append((stX * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - stY * Ratio).ToString("0.0000#"));
            sb2.Append(" m\n");

            sb2.Append((c1X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - c1Y * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((c2X * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - c2Y * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((edX * Ratio).ToString("0.0000#"));
            sb2.Append(" ");
            sb2.Append((_height - edY * Ratio).ToString("0.0000#"));
            sb2.Append(" c\nS\n");
            sb.Append(sb2);
            _tempLine.Append(sb2);
            return sb.ToString();
        }
        /// <summary>
        /// 画线
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="order"></param>
        /// <param name="isDash"></param>
        /// <param name="thick"></param>
        /// <returns></returns>
        private string DrawPolylinePdf(float[] pts, bool order = true, bool isDash = false, float thick = 0.12f)
        {
            // pts is a flat list of x,y pairs; fewer than four values means fewer than two points,
            // so nothing is drawn.
            if (pts.Length < 4) return "";
            isDash = false;
            StringBuilder sb = new StringBuilder();
            StringBuilder sb2 = new StringBuilder();
            sb.Append((thick * Ratio).ToString("0.0#"));
            // Besides the width and round cap, a round line join is set so the corners of the
            // polyline are rounded.
            sb.Append(" w\n1 J\n1 j\n");
            if (isDash)
                sb.Append("[3 3] 0 d\n");
            else
                sb.Append("[] 0 d\n");
            // order true walks the pairs first to last; false starts at the last pair and walks
            // back, giving the same line with the opposite direction.
            if (order)
            {
                sb2.Append((pts[0] * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pts[1] * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");
                // i points at each y from the second pair on, so pts[i - 1], pts[i] is a point;
                // {0,0,10,0,10,10} gives moveto 0,0 then lineto 10,0 and 10,10.
                for (int i = 3; i < pts.Length; i += 2)
                {
                    sb2.Append((pts[i - 1] * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pts[i] * Ratio).ToString("0.0000#"));
                    sb2.Append(" l\n");
                }
            }
            else
            {
                // The reverse walk begins at the final x,y pair, e.g. 10,10 for {0,0,10,0,10,10}.
                sb2.Append((pts[pts.Length - 2] * Ratio).ToString("0.0000#"));
                sb2.Append(" ");
                sb2.Append((_height - pts[pts.Length - 1] * Ratio).ToString("0.0000#"));
                sb2.Append(" m\n");
                // Going back two values at a time from the second-last pair down to index 0 adds
                // 10,0 and then 0,0 to that example.
                for (int i = pts.Length - 4; i >= 0; i -= 2)
                {
                    sb2.Append((pts[i] * Ratio).ToString("0.0000#"));
                    sb2.Append(" ");
                    sb2.Append((_height - pts[i + 1] * Ratio).ToString("0.0000#"));
                    sb2.Append(" l\n");
                }
            }
            // The whole polyline is stroked once as one path, and that path is also added to
            // _tempLine.
            sb2.Append("S\n");
            sb.Append(sb2);
            _tempLine.Append(sb2);
            return sb.ToString();
        }
        #endregion
    }
}
