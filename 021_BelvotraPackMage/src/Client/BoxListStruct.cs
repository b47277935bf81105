using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// One box of the layout's box list: its name, line expression and box data, where it came
    /// from, and its outer size (millimetres) and bleed, with the picture of the box that the PDF
    /// writer places under its lines.
    /// </summary>
    public struct BoxListStruct
    {
        public string BoxName;
        public string BoxExp;
        public BoxComeWay ComeWay;
        public BoxLibStruct Box;
        /// <summary>The bleed around the box, in millimetres.</summary>
        public float DiffOut;
        public float Width;
        public float Height;
        /// <summary>The box's file and its current parameters (NBox.ParamListExp).</summary>
        public string BoxPath;
        public string CurrentPL;
        /// <summary>The box's faces, fold lines, extent and holes, as the texture drawing finds them.</summary>
        public List<SPlane> Surface;
        public List<IFoldLine> FoldLine;
        public PointF BoxMinPoint;
        public PointF BoxMaxPoint;
        public List<PointF[]> HolePoints;

        public BoxListStruct(string boxName, string boxExp, BoxComeWay comeWay)
        {
            BoxName = boxName;
            BoxExp = boxExp;
            ComeWay = comeWay;
            Box = new BoxLibStruct();
            DiffOut = 0;
            ExpBox exp = new ExpBox(boxName, boxExp);
            Width = exp.Width;
            Height = exp.Height;
            BoxPath = null;
            CurrentPL = null;
            Surface = new List<SPlane>();
            FoldLine = new List<IFoldLine>();
            BoxMinPoint = PointF.Empty;
            BoxMaxPoint = PointF.Empty;
            HolePoints = new List<PointF[]>();
        }

        /// <summary>HolePoints: the holes, measured from the centre of the box (BoxMinPoint to BoxMaxPoint).</summary>
        public void Hole2CenterPoints(PointF[][] holes)
        {
            float cx = (BoxMinPoint.X + BoxMaxPoint.X) / 2, cy = (BoxMinPoint.Y + BoxMaxPoint.Y) / 2;
            HolePoints = (holes ?? new PointF[0][]).Select(h => h.Select(p => new PointF(p.X - cx, p.Y - cy)).ToArray()).ToList();
        }

        /// <summary>The picture of the box with its bleed, at 300 dpi.</summary>
        public Bitmap GetOutImage()
        {
            return GetOutManualImage(DiffOut, 300, true, 0, true);
        }

        /// <summary>
        /// The picture of the box covering the box, the bleed on each side and twice the margin
        /// on each side, at the given resolution: the box lines (dashed ones too when
        /// <paramref name="drawDash"/>) on a white ground, or a clear one when
        /// <paramref name="clear"/>.
        /// </summary>
        public Bitmap GetOutManualImage(float diffOut, int dpi, bool drawDash, float margin, bool clear)
        {
            float pxPerMm = dpi / 25.4f;
            float border = diffOut + margin * 2;
            int w = System.Math.Max(1, (int)System.Math.Ceiling((Width + border * 2) * pxPerMm));
            int h = System.Math.Max(1, (int)System.Math.Ceiling((Height + border * 2) * pxPerMm));
            Bitmap bmp = new Bitmap(w, h, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(clear ? Color.Transparent : Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                if (!string.IsNullOrEmpty(BoxExp))
                {
                    ExpBox box = new ExpBox(BoxName, BoxExp, new PointF(border, border));
                    g.ScaleTransform(pxPerMm, pxPerMm);
                    box.DrowBox(g, 1f, PointF.Empty, PointF.Empty, drawDash);
                }
            }
            return bmp;
        }
    }
}
