/*
 * Draws a selection frame in two passes over the same bounds. The first pass is a solid white
 * rectangle and the second is a dashed one, so the gaps between dashes show white rather than the
 * background. PicType only picks the dash colour: black for bitmap, red for metafile.
 */
using System.Resources;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
	/// 蚂蚁线方式绘制选择外框.
	/// </summary>
    public class AntLine
    {
        public enum PicType
        {
            metafile,
            bitmap
        }

        /// <summary>
        ///  动画方式绘制外框
        /// </summary>
        public static void DrawAntLine(float X, float Y, float width, float height, Graphics g, PicType picType)
        {
            //蚂蚁线条粗细
            float antLineThickness = 0.001f;
            Pen pen = new Pen(Color.White, antLineThickness);
            switch (picType)
            {
                // Each case draws the white pass first. It then changes the colour and dash style
                // on the same pen and redraws with identical coordinates, so the dashes sit
                // exactly on the white line.
                case PicType.bitmap:
                    pen = new Pen(Color.White, antLineThickness);
                    g.DrawRectangle(pen, X, Y, width, height);//绘制空白线
                    pen.Color = Color.Black;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(pen, X, Y, width, height);
                    break;
                case PicType.metafile:
                    pen = new Pen(Color.White, antLineThickness);
                    g.DrawRectangle(pen, X, Y, width, height);//绘制空白线
                    pen.Color = Color.Red;
                    pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
                    g.DrawRectangle(pen, X, Y, width, height);
                    break;
            }
        }
    }
}
