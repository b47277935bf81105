/*
 * Draws editor overlays on a GDI+ Graphics: small point markers, dashed drag rectangles, arrowed
 * lines and arcs, dimension guides for lengths and angles, and a right-hand helix symbol. It also
 * has a helper that places a TextBox on a form. Point markers are sized from the shared half-width
 * band and centred on the given point. The dimension methods draw the guide, put a label with
 * TestClass.DrawString, and pass the value text and a position to a caller-supplied callback,
 * which can add an input box through AddTextBox. Arc drawing goes through DrawArc here, which
 * turns a centre, a start point and an end point into GDI+ start and sweep angles.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.BaseForDraw;
using System.Windows.Forms;
using Belvotra.PackMage.ExtendMethod;

namespace Belvotra.PackMage.Design
{
    /// <summary>绘制UI的v功能
    /// </summary>
    public static class DrawUI 
    {
        /// <summary>
        /// Half the side of every point marker, so markers span 2*band = 10 units around their
        /// point; changing it resizes all markers at once.
        /// </summary>
        static float band=5;

        /// <summary>//绘制基点x
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UILittleX(this Graphics g, PointF pt){ UILittleX(g,pt,Color.Yellow);}
        /// <summary>
        /// Thin X whose strokes are pulled in one unit at each end; with the default band they run
        /// from (x-4,y-4) to (x+4,y+4).
        /// </summary>
        public static void UILittleX(this Graphics g, PointF pt,Color color)
        {
             Pen item=new Pen(color, 1);
             GraphicsPath path = new GraphicsPath();
             path.AddLine(pt.X - band + 1, pt.Y - band + 1, pt.X + band - 1, pt.Y + band - 1);
             // StartFigure keeps the second stroke a separate figure; without it GDI+ would join
             // the end of the first stroke to the start of the second with an extra line.
             path.StartFigure();
             path.AddLine(pt.X + band - 1, pt.Y - band + 1, pt.X - band + 1, pt.Y + band - 1);
             g.DrawPath(item, path);
             item.Dispose();
        }

        /// <summary>//绘制基点+
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UILittleCross(this Graphics g, PointF pt){UILittleCross(g,pt,Color.Yellow); }
        public static void UILittleCross(this Graphics g, PointF pt,Color color)
        {
            Pen item = new Pen(color, 1);
            GraphicsPath path = new GraphicsPath();
            // Plus sign with arms reaching band on each side of pt.
            path.AddLine(pt.X, pt.Y-band, pt.X, pt.Y+band);
            path.StartFigure();
            path.AddLine(pt.X-band, pt.Y, pt.X+band, pt.Y);
            g.DrawPath(item, path);
            item.Dispose();
        }

        /// <summary>//绘制基点□
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UIPointSquare(this Graphics g, PointF pt) { UIPointSquare(g, pt, Color.Yellow); }
        public static void UIPointSquare(this Graphics g, PointF pt, Color color)
        {
            Pen item = new Pen(color, 2);
            // Square of side 2*band centred on pt, drawn with a two-unit pen.
            g.DrawRectangle(item, pt.X - band, pt.Y - band, band*2, band*2);
            item.Dispose();
        }


        /// <summary>//绘制在线中心点沙漏的形状
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UIOnLineHourglass(this Graphics g, PointF pt) { UIOnLineHourglass(g, pt, Color.Yellow); }
        public static void UIOnLineHourglass(this Graphics g, PointF pt, Color color)
        {
            Pen item = new Pen(color, 1);
            GraphicsPath path1 = new GraphicsPath();
            // Without StartFigure, consecutive AddLine calls are joined, so path1 is the top edge
            // at band+1, a connecting diagonal from top right to bottom left, and then the bottom
            // edge: a Z shape.
            path1.AddLine(pt.X - band-1, pt.Y - band-1, pt.X + band+1, pt.Y-band-1);
            path1.AddLine(pt.X - band-1, pt.Y + band+1, pt.X + band+1, pt.Y + band+1);
            GraphicsPath path2 = new GraphicsPath();
            // path2 runs its edges the other way at band, so its connecting diagonal goes from top
            // left to bottom right, giving the mirrored Z.
            path2.AddLine(pt.X + band, pt.Y - band, pt.X - band, pt.Y - band);
            path2.AddLine(pt.X + band, pt.Y + band, pt.X - band, pt.Y + band);
            // connect false keeps path2 as its own figure; the two diagonals cross at pt and,
            // together with the edges, form the hourglass.
            path1.AddPath(path2,false);
            g.DrawPath(item, path1);
            item.Dispose();
        }

        /// <summary>//绘制基点x，比较大
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UIBigX(this Graphics g, PointF pt) { UIBigX(g, pt, Color.Yellow); }
        /// <summary>
        /// Like UILittleX, but the strokes reach the full band and the pen is two units wide.
        /// </summary>
        public static void UIBigX(this Graphics g, PointF pt, Color color)
        {
            Pen item = new Pen(color, 2);
            GraphicsPath path = new GraphicsPath();
            path.AddLine(pt.X - band, pt.Y - band, pt.X + band, pt.Y + band);
            path.StartFigure();
            path.AddLine(pt.X + band, pt.Y - band, pt.X - band, pt.Y + band);
            g.DrawPath(item, path);
            item.Dispose();
        }

        /// <summary>绘制一个类似脚踏的状态
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pt"></param>
        public static void UIPedal(this Graphics g, PointF pt) { UIPedal(g, pt, Color.Yellow); }
        public static void UIPedal(this Graphics g, PointF pt, Color color)
        {
            Pen item = new Pen(color, 1);
            GraphicsPath path = new GraphicsPath();
            // First figure is an L outline one unit thick: down the left side, along the bottom,
            // up one unit, back along the inside and up to the top.
            path.AddLines(new PointF[]{ new PointF(pt.X - band, pt.Y - band),new PointF(pt.X - band, pt.Y + band), new PointF(pt.X + band, pt.Y+band),
                                      new PointF(pt.X + band, pt.Y + band - 1),new PointF(pt.X - band + 1, pt.Y + band - 1),new PointF(pt.X - band + 1, pt.Y - band)});
            path.StartFigure();
            // Second figure is a small corner from the left midpoint to pt and down to the bottom
            // edge.
            path.AddLines(new PointF[] { new PointF(pt.X - band, pt.Y), new PointF(pt.X, pt.Y), new PointF(pt.X, pt.Y + band) });
            g.DrawPath(item, path);
            item.Dispose();
        }

        public static void UIZoomRectangle(this Graphics g, PointF st, PointF ed,Color color)
        {
            Pen item = new Pen(color, 1);
            item.DashStyle = DashStyle.Dash;
            // Corners are normalised so width and height are never negative, whichever way the
            // drag went from st to ed.
            float left = st.X < ed.X ? st.X : ed.X;
            float top = st.Y < ed.Y ? st.Y : ed.Y;
            float right = st.X > ed.X ? st.X : ed.X;
            float bottom = st.Y > ed.Y ? st.Y : ed.Y;
            g.DrawRectangle(item, left, top, right - left, bottom - top);
            item.Dispose();
        }
        public static void UIRedRectangle(this Graphics g, PointF st, PointF ed) { UIZoomRectangle(g, st, ed, Color.Red); }

        /// <summary>绘制带箭头的直线
        /// </summary>
        /// <param name="g"></param>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        /// <param name="color"></param>
        public static void UIArrowLine(this Graphics g, PointF st, PointF ed, Color color,float thick=1)
        { g.UIArrowLine(new Pen(color,thick), st, ed); }
        /// <summary>
        /// The caps are set on the pen passed in, so they stay on it after the call and apply to
        /// anything the caller draws with that pen later.
        /// </summary>
        public static void UIArrowLine(this Graphics g,Pen pen, PointF st, PointF ed)
        {
            // Filled 3-by-3 arrowheads; GDI+ scales custom cap sizes by the pen width.
            System.Drawing.Drawing2D.AdjustableArrowCap bigArrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3);
            bigArrow.Height = 3; bigArrow.Width = 3; bigArrow.Filled = true;
            pen.CustomStartCap = bigArrow; pen.CustomEndCap = bigArrow;
            g.DrawLine(pen, st, ed);
        }
        public static void UIEndArrowLine(this Graphics g, PointF st, PointF ed, Color color, float thick = 1)
        { g.UIEndArrowLine(new Pen(color, thick), st, ed); }
        /// <summary>
        /// Only the end cap is set, so the single arrowhead sits at ed.
        /// </summary>
        public static void UIEndArrowLine(this Graphics g, Pen pen, PointF st, PointF ed)
        {
            System.Drawing.Drawing2D.AdjustableArrowCap bigArrow = new System.Drawing.Drawing2D.AdjustableArrowCap(3, 3);
            bigArrow.Height = 3; bigArrow.Width = 3; bigArrow.Filled = true;
            pen.CustomEndCap = bigArrow;
            g.DrawLine(pen, st, ed);
        }

        /// <summary>绘制圆弧，从起点到终点
        /// </summary>
        /// <param name="g">句柄</param>
        /// <param name="pen">笔</param>
        /// <param name="st">起点</param>
        /// <param name="ed">终点</param>
        /// <param name="ct">圆心</param>
        /// <param name="r">半径</param>
        public static void DrawArc(this Graphics g, Pen pen, PointF st, PointF ed, PointF ct, float r,bool isLagArc=true)
        {
            // A zero radius draws nothing.
            if (r == 0) return;
            float stAg = 0; float arcAngle = 0;
            try
            {
                // Equal start and end points mean a full turn when isLagArc is true (a circle of
                // radius r around ct) and an empty arc otherwise; isLagArc is not used on any
                // other path.
                if (st.X == ed.X && st.Y == ed.Y)
                {
                    if (isLagArc)
                        g.DrawEllipse(pen, ct.X - r, ct.Y - r, r * 2, r * 2);
                    else return;
                    return;
                }

                // stAg is the angle of ed and edAg the angle of st, both seen from ct. The sweep
                // is the counterclockwise turn from st to ed and always lies in (0, 360]. For
                // example, st at 0 and ed at 90 gives 90, and st at 300 and ed at 30 gives 30 +
                // 360 - 300 = 90.
                stAg = ct.PointAngle(ed);
                float edAg = ct.PointAngle(st);
                if (stAg > edAg)
                    arcAngle = stAg - edAg;
                else
                    arcAngle = stAg + 360 - edAg;
                // GDI+ measures angles clockwise on screen, so the arc starts at 360 - stAg (where
                // ed is) and sweeps arcAngle clockwise back to st. With st at 0 and ed at 90 this
                // is start 270, sweep 90. Because the path starts at ed, a pen's start cap lands
                // at ed and its end cap at st.
                g.DrawArc(pen, ct.X - r, ct.Y - r, r * 2, r * 2, 360 - stAg, arcAngle);
            }
            catch (Exception ee)
            {
                // Errors are written to the console with the bounding rectangle, angles and end
                // points instead of being thrown to the caller.
                Console.WriteLine("-->DrawArc:" + ee.Message);
                Console.WriteLine(string.Format("  -->DrawArc:({0},{1},{2},{3},{4},{5})--stp:{6}--edp:{7}", ct.X - r, ct.Y - r, r * 2, r * 2, 360 - stAg, arcAngle, st, ed.ToString()));
            }
        }

        /// <summary>绘制带箭头的圆弧，从起点到终点
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        public static void UIArrowArc(this Graphics g,PointF st, PointF ed, PointF ct, float r,Color color,float thick=1)
        { g.UIArrowArc(new Pen(color, thick), st, ed, ct, r); }
        /// <summary>
        /// Caps go on both ends of the caller's pen and stay set after the call. DrawArc is called
        /// with isLagArc left true, so equal st and ed give a full circle.
        /// </summary>
        public static void UIArrowArc(this Graphics g, Pen pen, PointF st, PointF ed,PointF ct,float r)
        {
            AdjustableArrowCap bigArrow = new AdjustableArrowCap(3, 3);
            bigArrow.Height = 3; bigArrow.Width = 3; bigArrow.Filled = true;
            pen.CustomStartCap = bigArrow; pen.CustomEndCap = bigArrow;
            g.DrawArc(pen, st, ed,ct,r);
        }

        /// <summary>在窗体上添加文字框
        /// </summary>
        /// <param name="form">窗体对象</param>
        /// <param name="text">初始的文本</param>
        public static void AddTextBox(this ContainerControl form,string text, Point location,string name)
        {
                TextBox tb = new TextBox();
                tb.Location = location;
                tb.Name = name;
                // Fixed 70 by 21 size. TabIndex follows the current control count, and
                // BringToFront keeps the box above controls already on the form.
                tb.Size = new Size(70, 21);
                tb.Visible = true;
                tb.TabIndex = form.Controls.Count+1;
                tb.Text = text;
                form.Controls.Add(tb);
                tb.BringToFront();
        }

        /// <summary>沿着直线的路径写下距离，后绘制直线，并放置文本控制以输入文本
        /// </summary>
        /// <param name="g"></param>
        /// <param name="st">直线的起点</param>
        /// <param name="ed">直线的终点</param>
        /// <param name="txtBox">注入文本框添加的函数</param>
        public static void UIEnterLength(this Graphics g, string text, PointF st, PointF ed, Action<string,PointF> txtBox,Brush colorStr,Color colorLine)
        {
            g.UIEnterLength("      L:", text, st, ed, txtBox,colorStr,colorLine);
        }
        public static void UIEnterLength(this Graphics g,string title, string text, PointF st, PointF ed, Action<string, PointF> txtBox, Brush colorStr, Color colorLine)
        {
            // A zero-length segment draws nothing and the callback is not called.
            if (st.X == ed.X && st.Y == ed.Y) return;
            Pen item = new Pen(colorLine, 1);
            item.DashStyle = DashStyle.Dash;
            // drt is true unless st lies lower on screen than ed (st.Y > ed.Y); it is passed with
            // the offset 40 to LengthPerpendicularPoint to place stn and edn for the dimension
            // line.
            bool drt = true;
            if (st.Y > ed.Y) drt = false;

            PointF stn = st.LengthPerpendicularPoint(ed, st, 40, drt);
            PointF edn = st.LengthPerpendicularPoint(ed, ed, 40, drt);
            // The extension lines are drawn before UIArrowLine adds arrow caps to this same pen;
            // drawn afterwards, they would get arrowheads too.
            g.DrawLine(item, st, stn);
            g.DrawLine(item, ed, edn);
            g.UIArrowLine(item,stn,edn);
            // The title goes 80 units left of and 7 above the dimension line's midpoint, and the
            // callback gets the midpoint itself for its input box.
            PointF cp = UiMath.CpOfLine(stn, edn);
            g.DrawString(title, new PointF(cp.X - 80, cp.Y - 7), colorStr);
            if (txtBox != null)
                txtBox(text, cp);
            item.Dispose();
        }

        /// <summary>
        /// Measures the angle between the line st-ed and the nearest screen axis through st, draws
        /// that angle as an arrowed arc and sends it to the callback.
        /// </summary>
        public static float UIEnterAngle(this Graphics g, PointF st, PointF ed, Action<string, PointF> txtBox, Brush colorStr, Color colorLine)
        {
            if (st.X == ed.X && st.Y == ed.Y) return 0;
            Pen item = new Pen(colorLine, 1);
            item.DashStyle = DashStyle.Dash;

            #region 画辅助线
            // r is the length of st-ed and drt its direction. stn is the point at distance r along
            // the nearest screen axis: right for [315, 45), up for [45, 135), left for [135, 225),
            // down for [225, 315).
            float r = (float)st.GetLong(ed);
            float drt = UiMath.PointAngle(st, ed);
            PointF stn = new PointF(st.X + r, st.Y);
            if (drt >= 315 || drt < 45)
                stn = new PointF(st.X + r, st.Y);
            else if (drt >= 45 && drt < 135)
                stn = new PointF(st.X, st.Y - r);
            else if (drt >= 135 && drt < 225)
                stn = new PointF(st.X - r, st.Y);
            else if (drt >= 225 && drt < 315)
                stn = new PointF(st.X, st.Y + r);
            PointF edn = ed;
            g.DrawLine(item, st, stn);
            g.DrawLine(item, st, ed);
            #endregion
            float bAngle = UiMath.PointAngle(st, stn);
            // zAngle is the turn from the axis to the line. A negative value means the line is
            // clockwise of the axis. A value above 90 only occurs on the right axis with drt at
            // 315 or more. In both cases the angle is made positive and stn and edn are swapped so
            // the arc still runs counterclockwise. For example, drt 330 gives 330, then 360 - 330
            // = 30, with the arc from ed to the axis; drt 100 gives 100 - 90 = 10 with no swap.
            float zAngle = drt - bAngle;
            if (zAngle < 0 || zAngle > 90)
            {
                if (zAngle < 0) zAngle = -zAngle;
                else if (zAngle > 90) zAngle = 360 - zAngle;
                PointF temp = stn; stn = edn; edn = temp;
            }
            // When the line lies on the axis, both ends match and DrawArc would draw a full
            // circle, so the arc is skipped.
            if (stn.X != edn.X || stn.Y != edn.Y)
                g.UIArrowArc(item, stn, edn, st, r);
            // cp is where the label goes on the arc. If it is within 40 units of ed, the label and
            // box move below ed so they do not cover the end of the line.
            PointF cp = st.CenterArcPoint(stn, edn, r, false);
            if (cp.GetLong(ed) < 40)
            {
                g.DrawString("      A:", new PointF(ed.X - 80, ed.Y + 23), colorStr);
                if (txtBox != null)
                    txtBox(zAngle.ToStringF("0.00#"), new PointF(ed.X, ed.Y + 30));
            }
            else
            {
                g.DrawString("      A:", new PointF(cp.X - 80, cp.Y - 7), colorStr);
                if (txtBox != null)
                    txtBox(zAngle.ToStringF("0.00#"), cp);
            }
            item.Dispose();
            // Returns the raw direction of st-ed, not the zAngle shown to the user.
            return drt;
        }
        
        /// <summary>沿着圆弧的路径写下角度值
        /// </summary>
        /// <param name="g"></param>
        /// <param name="st"></param>
        /// <param name="ed"></param>
        public static float UIEnterAngle(this Graphics g, PointF st, PointF ed, PointF ct, float r, Action<string, PointF> txtBox, Brush colorStr, Color colorLine)
        {
            // Equal start and end count as a full circle, so 360 is returned without drawing
            // anything.
            if (st.X == ed.X && st.Y == ed.Y) return 360;
            Pen item = new Pen(colorLine, 1);
            item.DashStyle = DashStyle.Dash;

            g.DrawLine(item, ct, st);
            g.DrawLine(item, ct, ed);
            g.UIArrowArc(item, st, ed, ct, r);
            // The angle for the label and the return value comes from ArcAngle, computed
            // separately from the arc that UIArrowArc draws.
            float arcAngle = ct.ArcAngle(st, ed, false);

            PointF cp = ct.CenterArcPoint(st, ed, r,false);
            // Same placement rule as the two-point overload: within 40 units of ed, the label
            // drops below ed.
            if (cp.GetLong(ed) < 40)
            {
                g.DrawString("      A:", new PointF(ed.X - 80, ed.Y + 23), colorStr);
                if (txtBox != null)
                    txtBox(arcAngle.ToStringF("0.00#"), new PointF(ed.X, ed.Y + 30));
            }
            else
            {
                g.DrawString("      A:", new PointF(cp.X - 80, cp.Y - 7), colorStr);
                if (txtBox != null)
                    txtBox(arcAngle.ToStringF("0.00#"), cp);
            }
            item.Dispose();
            return arcAngle;
        }

        /// <summary>绘制右旋符号
        /// </summary>
        /// <param name="g">句柄</param>
        /// <param name="st">起点</param>
        /// <param name="ed">终点</param>
        public static void UIRightHandHelix(this Graphics g, PointF st, PointF ed) { UIRightHandHelix(g, st, ed, Color.Yellow,1); }
        public static void UIRightHandHelix(this Graphics g, PointF st, PointF ed, Color color,float thick)
        {
            try
            {
            // Larger 6-by-6 filled arrowhead at the end of the axis line; the same pen then draws
            // the arc, so the arc's end gets an arrowhead as well.
            AdjustableArrowCap bigArrow = new AdjustableArrowCap(6,6);
            bigArrow.Height = 6; bigArrow.Width = 6; bigArrow.Filled = true;
                Pen item=new Pen(color,thick);
            item.CustomEndCap=bigArrow;
            g.DrawLine(item, st,ed);
            float r=20;
            PointF mid= new PointF((st.X+ed.X)/2,(st.Y+ed.Y)/2);
            // dt converts the line's direction to a clockwise GDI+ angle. The arc of radius 20
            // around the midpoint starts 60 degrees to one side of that direction and sweeps -240,
            // ending 60 degrees to the other side. This leaves a 120-degree gap centred on the
            // direction the arrow points.
            float dt=360-UiMath.PointAngle(st,ed);
            float angle=dt-60;
            g.DrawArc(item,mid.X-r,mid.Y-r,r*2,r*2,angle,-240);
            }
            catch (Exception ex) { Console.WriteLine("UIRightHandHelix:" + ex.Message); }
        }
    }
    /// <summary>测试类
    /// </summary>
    public static class TestClass
    {
        /// <summary>
        /// Text helpers that draw in 9-point Tahoma; this two-argument form always uses a yellow
        /// brush.
        /// </summary>
        public static void DrawString(this Graphics g, string str, PointF pt)
        {
            Font drawFont = new Font("Tahoma", 9);
            g.DrawString(str, drawFont, Brushes.Yellow, pt);
        }
        public static void DrawString(this Graphics g, string str, PointF pt, Brush brushes)
        {
            Font drawFont = new Font("Tahoma", 9);
            g.DrawString(str, drawFont, brushes, pt);
        }
    }
}
