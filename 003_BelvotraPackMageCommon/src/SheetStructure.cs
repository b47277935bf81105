/*
 * Two value types for sheet drawing data: a straight segment and a positioned text item, each with
 * an IsCatch flag that the constructors set to false.
 */
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// 一個線條
    /// </summary>
    public struct SheetLine
    {
        public PointF[] Line;
        public bool IsCatch;

        public SheetLine(PointF stp, PointF edp)
        {
            // Line always holds exactly two points, start then end. A default-constructed struct
            // leaves it null.
            Line = new PointF[] { stp, edp };
            IsCatch = false;
        }
    }

    /// <summary>
    /// 一個審稿字串
    /// </summary>
    public struct SheetContent
    {
        public PointF Pt;
        public string Content;
        public RectangleF RectF;
        public bool IsCatch;

        public SheetContent(PointF pt, string content)
        {
            Pt = pt;
            Content = content;
            // Without a rectangle argument, RectF is the empty rectangle at (0,0).
            RectF = new RectangleF();
            IsCatch = false;
        }

        public SheetContent(PointF pt, string content, RectangleF rect)
        {
            Pt = pt;
            Content = content;
            RectF = rect;
            IsCatch = false;
        }
    }
}
