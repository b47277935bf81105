/*
 * Extension method that draws a RectangleF by passing its position and size to
 * Graphics.DrawRectangle.
 */
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 扩展RectangleF画矩形的方法
    /// </summary>
    public static class RectF
    {
        public static void DrawRectangleF(this Graphics g, Pen pen, RectangleF rect)
        {
            g.DrawRectangle(pen, rect.X, rect.Y, rect.Width, rect.Height);
        }
    }
}
