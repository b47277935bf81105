using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.Show3D.Control;
using TessBed;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class Show3DTests
    {
        static string Rect(float x0, float y0, float x1, float y1, string dir = "ccw")
        {
            return string.Format("force {0}\r\n{1} {2}\r\n{3} {2}\r\n{3} {4}\r\n{1} {4}\r\n\r\n", dir, x0, y0, x1, y1);
        }

        static double Area(Polygon t)
        {
            return Math.Abs((t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[2].X - t[0].X) * (t[1].Y - t[0].Y)) / 2;
        }

        [Fact]
        public void SquareWithSquareHoleTessellatesToTrianglesOfTheRightArea()
        {
            var ps = For3D.PBox(Rect(0, 0, 10, 10) + Rect(3, 3, 7, 7, "cw"));

            Assert.NotEmpty(ps);
            Assert.All(ps, t => Assert.Equal(3, t.Count));
            Assert.Equal(84, ps.Sum(Area), 3);
            // No triangle lies in the hole.
            Assert.DoesNotContain(ps, t =>
            {
                float cx = (t[0].X + t[1].X + t[2].X) / 3, cy = (t[0].Y + t[1].Y + t[2].Y) / 3;
                return cx > 3 && cx < 7 && cy > 3 && cy < 7;
            });
        }

        [Fact]
        public void LineExpressionTracesItsOuterOutlineAndFillsWithTriangles()
        {
            // An L with a stray segment inside: the outline follows the outer edge only.
            var pr = new PlaneResolution("line:0,0,10,0;line:10,0,10,5;line:10,5,5,5;line:5,5,5,10;line:5,10,0,10;line:0,10,0,0;line:2,2,3,3;");
            Assert.Equal("polyline:0,0,10,0,10,5,5,5,5,10,0,10,0,0;", pr.GetLineExpression());

            var plane = new Plane(true);
            plane.SetPlaneShape(pr.GetVertex());
            Assert.Equal(75, plane.ShapeVertex.Sum(t => Math.Abs((t[1].x - t[0].x) * (t[2].y - t[0].y) - (t[2].x - t[0].x) * (t[1].y - t[0].y)) / 2), 3);
        }

        /// <summary>A base, a side folded on x=10 by 90 degrees, and a flap on the side folded on x=20 by 45.</summary>
        static Dictionary<string, FaceData> FoldedBox()
        {
            Func<string, string, float, float, string, FaceData> face = (id, baseId, x0, x1, angles) => new FaceData()
            {
                ID = id,
                BaseID = baseId,
                Exp = Rect(x0, 0, x1, 10),
                FoldFrom = new PointF(x0, 0),
                FoldTo = new PointF(x0, baseId == null ? 0 : 10),
                AngleExp = angles,
                CutLines = new List<Tuple<PointF, PointF>>(),
                FoldLines = new List<Tuple<PointF, PointF>>() { Tuple.Create(new PointF(x1, 0), new PointF(x1, 10)) },
            };
            return new Dictionary<string, FaceData>()
            {
                { "B", face("B", null, 0, 10, "") },
                { "S", face("S", "B", 10, 20, "0|90") },
                { "F", face("F", "S", 20, 25, "0|45") },
            };
        }

        [Fact]
        public void FoldedBoxFacesComeOutOfFaceDataWithTheirFoldAngles()
        {
            var faces = Box3DView.BuildFaces(FoldedBox()).ToDictionary(f => f.Data.ID);

            Assert.Empty(faces["B"].Folds);
            var flap = faces["F"].Folds;
            Assert.Equal(2, flap.Count);
            Assert.Equal(new[] { 90f, 45f }, flap.Select(f => f.GetCurrentAngle(1, 0)));
            Assert.Equal(new[] { 45f, 22.5f }, flap.Select(f => f.GetCurrentAngle(0.5f, 0)));
            Assert.Equal(10, flap[0].Line[0].x);
            Assert.Equal(20, flap[1].Line[0].x);
            // Each fold line runs so that its face lies on its right.
            var side = faces["S"].Folds.Single().Line;
            Assert.True((side[1].x - side[0].x) * (5 - side[0].y) - (side[1].y - side[0].y) * (15 - side[0].x) < 0);
            // The side's fold line x=20 is found on its triangles.
            Assert.NotEmpty(faces["S"].Data.FoldLinesSplit);
            Assert.All(faces["S"].Data.FoldLinesSplit, l => Assert.True(l[0].X == 20 && l[1].X == 20));
        }

        [Fact]
        public void BoxIsDrawnThroughTheGlStandIn()
        {
            using (var view = new Box3DView() { Size = new Size(200, 150) })
            using (var bmp = new Bitmap(8, 8))
            {
                view.SetFaces(FoldedBox());
                view.SetTexture(bmp);
                view.Percent = 0.5f;
                view.Render();
                view.Render();
            }
        }
    }
}
