/*
 * Holds box measurement results with a fill-percentage calculation, and adds Graphics extension
 * methods that draw short marks outside the four corners of a rectangle. The point-and-size
 * overload turns its input into min and max coordinates and passes them to the second overload,
 * which grows the rectangle by the bleed and then draws two outward lines at each corner.
 */
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    public struct BoxCalculateInfo
    {
        public double CutLineLength { get; set; }

        public double FoldLineLength { get; set; }
        public double Area { get; set; }

        public SizeF BoxSize { get; set; }

        public double GetRectangleArea()
        {
            double d = 0;
            d = BoxSize.Width * BoxSize.Height;
            return d;
        }

        /// <summary>
        /// Gives Area as a percentage of the BoxSize rectangle, for example Area 15000 in a 200 by
        /// 100 box gives 75; a zero rectangle returns 0 instead of dividing by zero.
        /// </summary>
        public double GetOccupy()
        {
            double d = GetRectangleArea();
            if (d == 0)
                return 0;
            return this.Area * 100 / d;
        }
    }




    public static class DrawUICommon
    {

        public static void UIRectangleAlignment(this Graphics g, Pen pen, float mm, float lenght, PointF pt, float width, float height, float bleed = 0)
        {
            UIRectangleAlignment(g, pen, mm, lenght, (float)pt.X, (float)pt.Y, (float)(pt.X + width), (float)(pt.Y + height), bleed);
        }

        public static void UIRectangleAlignment(this Graphics g, Pen pen, float mm, float length, float minx, float miny, float maxx, float maxy, float bleed = 0)
        {
            // Every side moves outward by bleed times mm, so with bleed 0 the marks sit on the
            // given edges.
            minx -= bleed * mm;
            miny -= bleed * mm;
            maxx += bleed * mm;
            maxy += bleed * mm;
            // Each line starts one mm unit away from its edge and ends at length plus one units,
            // for example mm 4 and length 3 give a line from 4 to 16 pixels out.
            length += 1;

            g.DrawLine(pen, new PointF(minx - mm, miny), new PointF(minx - mm * length, miny));
            g.DrawLine(pen, new PointF(minx, miny - mm), new PointF(minx, miny - mm * length));

            g.DrawLine(pen, new PointF(maxx + mm, miny), new PointF(maxx + mm * length, miny));
            g.DrawLine(pen, new PointF(maxx, miny - mm), new PointF(maxx, miny - mm * length));

            g.DrawLine(pen, new PointF(minx - mm, maxy), new PointF(minx - mm * length, maxy));
            g.DrawLine(pen, new PointF(minx, maxy + mm), new PointF(minx, maxy + mm * length));

            g.DrawLine(pen, new PointF(maxx + mm, maxy), new PointF(maxx + mm * length, maxy));
            g.DrawLine(pen, new PointF(maxx, maxy + mm), new PointF(maxx, maxy + mm * length));
        }
    }


}
