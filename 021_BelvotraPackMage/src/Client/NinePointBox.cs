using System.Drawing;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// One placed copy of a box on the layout sheet: which box of the list it is (BoxKey), its
    /// transform, where it stands (Pt, its top-left) and its size, drawn from the box's line
    /// expression with that transform applied.
    /// </summary>
    public struct NinePointBox
    {
        public int BoxKey;
        public string TransformExp;
        public PointF Pt;
        public float Width;
        public float Height;
        /// <summary>Whether the copy is picked on the sheet.</summary>
        public bool BIsPick;

        private ExpBox _box;

        /// <summary>A copy whose top-left is at <paramref name="pt"/>.</summary>
        public NinePointBox(string lineExp, PointF pt, int boxKey, string transformExp)
        {
            _box = new ExpBox(boxKey.ToString(), lineExp, pt);
            BoxKey = boxKey;
            TransformExp = transformExp;
            Pt = pt;
            Width = _box.Width;
            Height = _box.Height;
            BIsPick = false;
        }

        /// <summary>A copy centred on <paramref name="centre"/> (the points a sort solution gives).</summary>
        public NinePointBox(string lineExp, PointF centre, string transformExp, int boxKey)
            : this(lineExp, PointF.Empty, boxKey, transformExp)
        {
            Pt = new PointF(centre.X - Width / 2, centre.Y - Height / 2);
            _box = new ExpBox(boxKey.ToString(), lineExp, Pt);
        }

        /// <summary>Draws the copy (as ExpBox.DrowBox does) with lines <paramref name="penW"/> wide.</summary>
        public void DrowBox(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP, bool drawDash, float penW)
        {
            _box.DrowBox(graphics, penW, zoom, mMouseMove, centerP, drawDash);
        }

        public AllLines BoxAllLines()
        {
            return _box.BoxAllLines();
        }
    }
}
