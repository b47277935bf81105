/*
 * Debug drawing and geometry helpers for GDI+. Every DrawPoint overload draws a small X as two
 * diagonal lines running from one unit before to one unit past the point on each axis, and the
 * overloads that take zoom first map a model point to screen space. IsEquals, GetLong and
 * UIRedRectangle work on PointF values, and TestLastTime measures elapsed wall-clock time between
 * DateTime.Now readings.
 */
using System;
using System.Drawing;
namespace Belvotra.IxveLin.Common
{
    public static class TestClass
    {
        public static void DrawPoint(this Graphics g, Pen pen, Point pt)
        {
            g.DrawLine(pen, pt.X - 1, pt.Y - 1, pt.X + 1, pt.Y + 1);
            g.DrawLine(pen, pt.X - 1, pt.Y + 1, pt.X + 1, pt.Y - 1);
        }
        public static void DrawPoint(this Graphics g, Pen pen, PointF pt)
        {
            g.DrawLine(pen, pt.X - 1, pt.Y - 1, pt.X + 1, pt.Y + 1);
            g.DrawLine(pen, pt.X - 1, pt.Y + 1, pt.X + 1, pt.Y - 1);
        }
        public static void DrawPoint(this Graphics g, Pen pen, float px, float py)
        {
            g.DrawLine(pen, px - 1, py - 1, px + 1, py + 1);
            g.DrawLine(pen, px - 1, py + 1, px + 1, py - 1);
        }
        public static void DrawPoint(this Graphics g, Pen pen, int px, int py)
        {
            g.DrawLine(pen, px - 1, py - 1, px + 1, py + 1);
            g.DrawLine(pen, px - 1, py + 1, px + 1, py - 1);
        }

        /// <summary>
        /// Shifts the point by mMouseMove, then scales its offset from centerP by zoom, so centerP
        /// itself stays fixed. For example, pt (110,50) with no shift, centerP (100,50) and zoom 2
        /// gives (120,50).
        /// </summary>
        public static void DrawPoint(this Graphics g, Pen pen, Point pt, float zoom, PointF mMouseMove, PointF centerP)
        {
            var px = zoom * (pt.X + mMouseMove.X - centerP.X) + centerP.X;
            var py = zoom * (pt.Y + mMouseMove.Y - centerP.Y) + centerP.Y;

            g.DrawLine(pen, px - 1, py - 1, px + 1, py + 1);
            g.DrawLine(pen, px - 1, py + 1, px + 1, py - 1);
        }
        public static void DrawPoint(this Graphics g, Pen pen, PointF pt, float zoom, PointF mMouseMove, PointF centerP)
        {
            var px = zoom * (pt.X + mMouseMove.X - centerP.X) + centerP.X;
            var py = zoom * (pt.Y + mMouseMove.Y - centerP.Y) + centerP.Y;

            g.DrawLine(pen, px - 1, py - 1, px + 1, py + 1);
            g.DrawLine(pen, px - 1, py + 1, px + 1, py - 1);
        }
        public static void DrawPoint(this Graphics g, Pen pen, float px, float py, float zoom, PointF mMouseMove, PointF centerP)
        {
            var vx = zoom * (px + mMouseMove.X - centerP.X) + centerP.X;
            var vy = zoom * (py + mMouseMove.Y - centerP.Y) + centerP.Y;

            g.DrawLine(pen, vx - 1, vy - 1, vx + 1, vy + 1);
            g.DrawLine(pen, vx - 1, vy + 1, vx + 1, vy - 1);
        }
        /// <summary>
        /// Integer coordinates mix with float offsets here, so the cross is drawn through the float
        /// DrawLine overload.
        /// </summary>
        public static void DrawPoint(this Graphics g, Pen pen, int px, int py, float zoom, PointF mMouseMove, PointF centerP)
        {
            var vx = zoom * (px + mMouseMove.X - centerP.X) + centerP.X;
            var vy = zoom * (py + mMouseMove.Y - centerP.Y) + centerP.Y;

            g.DrawLine(pen, vx - 1, vy - 1, vx + 1, vy + 1);
            g.DrawLine(pen, vx - 1, vy + 1, vx + 1, vy - 1);
        }

        /// <summary>
        /// Draws the cross with a pen 2 units wide made from brush, then draws the label at the
        /// point moved by dx and dy, in a fixed 9-point font.
        /// </summary>
        public static void DrawPoint(this Graphics g, string txt, PointF pt, Brush brush, float dx = 0, float dy = 0)
        {
            var pen = new Pen(brush, 2);
            var font = new Font("宋体", 9);

            g.DrawLine(pen, pt.X - 1, pt.Y - 1, pt.X + 1, pt.Y + 1);
            g.DrawLine(pen, pt.X - 1, pt.Y + 1, pt.X + 1, pt.Y - 1);
            g.DrawString(txt, font, brush, pt.X + dx, pt.Y + dy);

        }

        /// <summary>
        /// 兩點是否重合（誤差 0.00001 內）
        /// </summary>
        public static bool IsEquals(PointF op, PointF np)
        {
            // The tolerance applies to each axis on its own and the test is strict, so two points
            // 0.000009 apart on both X and Y count as equal.
            return Math.Abs(op.X - np.X) < 0.00001 && Math.Abs(op.Y - np.Y) < 0.00001;
        }

        /// <summary>
        /// 兩點間的距離
        /// </summary>
        public static double GetLong(PointF sp, PointF ep)
        {
            // Euclidean distance; for (0,0) and (3,4) it returns 5.
            return Math.Sqrt((ep.X - sp.X) * (ep.X - sp.X) + (ep.Y - sp.Y) * (ep.Y - sp.Y));
        }

        /// <summary>
        /// 以兩點為對角畫紅色虛線框
        /// </summary>
        public static void UIRedRectangle(Graphics g, PointF st, PointF ed)
        {
            // Min and Abs normalise the corners, so the box comes out the same whichever corner
            // the drag started from. The pen is disposed after drawing.
            using (var pen = new Pen(Color.Red) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dash })
                g.DrawRectangle(pen, Math.Min(st.X, ed.X), Math.Min(st.Y, ed.Y), Math.Abs(ed.X - st.X), Math.Abs(ed.Y - st.Y));
        }
    }


    public class TestLastTime
    {
        DateTime _bg = DateTime.Now;
        DateTime _ed = DateTime.Now;
        public TestLastTime()
        {
            _bg = DateTime.Now;
        }
        /// <summary>
        /// 返回已经运行的时间 米秒
        /// </summary>
        /// <returns></returns>
        public double EndTime()
        {
            // The start time is not reset here, so repeated calls return the time since
            // construction or since the last RestartTime.
            _ed = DateTime.Now;
            return (_ed - _bg).TotalMilliseconds;
        }
        /// <summary>
        /// 重置运行时间
        /// </summary>
        public void RestartTime()
        {
            _bg = DateTime.Now;
        }
        public void PrintDebugLast(string idx = "")
        {
            // Prints to the console through EndTime, so it also updates the stored end time.
            Console.WriteLine("-->" + idx + " : " + EndTime().ToString());
        }
    }

}
