using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 点的扩展方法
    /// </summary>
    public static class Points
    {
        /// <summary>
        /// 移动点
        /// </summary>
        /// <param name="pto"></param>
        /// <param name="offset"></param>
        /// <returns></returns>
        public static PointF MovePoint(this PointF pto, PointF offset)
        {
            return new PointF(pto.X + offset.X, pto.Y + offset.Y);
        }
        /// <summary>
        /// 移动点
        /// </summary>
        /// <param name="pto"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public static PointF MovePoint(this PointF pto, float x, float y)
        {
            return new PointF(pto.X + x, pto.Y + y);
        }
        /// <summary>
        /// 供画图方块使用
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="pt"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, Point pt, float width, float height)
        {
            g.DrawRectangle(pen, pt.X - width / 2f, pt.Y - height / 2f, width, height);
        }
        /// <summary>
        /// 附加偏移
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="pt"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, PointF pt, float width, float height)
        {
            g.DrawRectangle(pen, pt.X - width / 2f, pt.Y - height / 2f, width, height);
        }
        /// <summary>
        /// 附加偏移
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, float x, float y, float width, float height)
        {
            g.DrawRectangle(pen, x - width / 2f, y - height / 2f, width, height);
        }

        /// <summary>
        /// 供画图方块使用
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="pt"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="zoom"></param>
        /// <param name="mMouseMove"></param>
        /// <param name="centerP"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, Point pt, float width, float height, float zoom, PointF mMouseMove, PointF centerP)
        {
            // The point is shifted by the mouse pan and then scaled about centerP. The box size is
            // not scaled, so markers stay the same screen size at any zoom. With zoom 2, pt.X 10,
            // pan 0 and center 0, the box centres at 20.
            float ptX = zoom * (pt.X + mMouseMove.X - centerP.X) + centerP.X;
            float ptY = zoom * (pt.Y + mMouseMove.Y - centerP.Y) + centerP.Y;
            g.DrawRectangle(pen, ptX - width / 2f, ptY - height / 2f, width, height);
        }
        /// <summary>
        /// 附加偏移
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="pt"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="zoom"></param>
        /// <param name="mMouseMove"></param>
        /// <param name="centerP"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, PointF pt, float width, float height, float zoom, PointF mMouseMove, PointF centerP)
        {
            // This uses the same pan-then-zoom mapping as the Point overload.
            float ptX = zoom * (pt.X + mMouseMove.X - centerP.X) + centerP.X;
            float ptY = zoom * (pt.Y + mMouseMove.Y - centerP.Y) + centerP.Y;
            g.DrawRectangle(pen, ptX - width / 2f, ptY - height / 2f, width, height);
        }
        /// <summary>
        /// 附加偏移
        /// </summary>
        /// <param name="g"></param>
        /// <param name="pen"></param>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="zoom"></param>
        /// <param name="mMouseMove"></param>
        /// <param name="centerP"></param>
        public static void DrawPointRect(this Graphics g, Pen pen, float x, float y, float width, float height, float zoom, PointF mMouseMove, PointF centerP)
        {
            float ptX = zoom * (x + mMouseMove.X - centerP.X) + centerP.X;
            float ptY = zoom * (y + mMouseMove.Y - centerP.Y) + centerP.Y;
            g.DrawRectangle(pen, ptX - width / 2f, ptY - height / 2f, width, height);
        }
    }
}
