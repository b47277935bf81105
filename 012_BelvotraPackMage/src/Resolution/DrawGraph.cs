using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Show3D;

namespace Belvotra.PackMage.Resolution
{
    /// <summary>
    /// Measures and draws a shape expression ("line:...;arc:...;...|solid;dash;..."). The parsing, the
    /// bounds and the angles are ResolutionLine's (Show3D); this class adds the pens and the picture.
    /// </summary>
    public class DrawGraph
    {
        private float _zoom = 1;
        /// <summary>Scale of the drawn picture; the expression itself is left as it is.</summary>
        public float Zoom
        {
            get { return _zoom; }
            set { _zoom = value; }
        }
        public Color SolidColor = Color.Blue;
        public Color DashColor = Color.Red;
        public DashStyle SolidPenStyle = DashStyle.Solid;
        public DashStyle DashPenStyle = DashStyle.Dash;

        public void GetAreaInfo(string strExp, out PointF minPoint, out PointF maxPoint)
        {
            ResolutionLine.GetAreaInfo(strExp, out minPoint, out maxPoint);
        }

        public float GetRotationAngle(float x, float y, out float r)
        {
            return ResolutionLine.GetRotationAngle(x, y, out r);
        }

        /// <summary>
        /// Draws the expression in the graphics' own coordinates times Zoom: solid entries with the
        /// solid pen, the entries marked "dash" with the dash pen.
        /// </summary>
        public void Draw(string strExp, Graphics g)
        {
            // GetPointArray lists the solid lines first, then the dashed ones.
            PointF[][] solid = ResolutionLine.GetPointArray(strExp, false);
            PointF[][] all = ResolutionLine.GetPointArray(strExp, true);
            using (Pen penSolid = new Pen(SolidColor, 1) { DashStyle = SolidPenStyle })
            using (Pen penDash = new Pen(DashColor, 1) { DashStyle = DashPenStyle })
            {
                for (int i = 0; i < all.Length; i++)
                {
                    if (all[i] == null || all[i].Length < 2) continue;
                    PointF[] ps = new PointF[all[i].Length];
                    for (int j = 0; j < ps.Length; j++)
                        ps[j] = new PointF(all[i][j].X * _zoom, all[i][j].Y * _zoom);
                    g.DrawLines(i < solid.Length ? penSolid : penDash, ps);
                }
            }
        }

        /// <summary>
        /// A picture of the expression at Zoom, its bounds moved to the top left corner with a margin of
        /// one pixel on each side.
        /// </summary>
        public Bitmap BuildGraph(string strExp)
        {
            PointF minPoint, maxPoint;
            GetAreaInfo(strExp, out minPoint, out maxPoint);
            int w = (int)System.Math.Ceiling((maxPoint.X - minPoint.X) * _zoom) + 3;
            int h = (int)System.Math.Ceiling((maxPoint.Y - minPoint.Y) * _zoom) + 3;
            Bitmap bmp = new Bitmap(w, h);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.TranslateTransform(1 - minPoint.X * _zoom, 1 - minPoint.Y * _zoom);
                Draw(strExp, g);
            }
            return bmp;
        }
    }
}
