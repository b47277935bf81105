/*
 * Tests the tessellation of outlines into triangles and the 3D folding of a box opened in the
 * editor. The first two tests are pure computations. For3D.PBox reads loops written by Rect, and
 * PlaneResolution reduces line expressions to one outline that Plane then fills. The third test
 * starts the WCF server and points the client at it. It writes a .pb box file, grants the edit
 * right and signs in, which opens the editor. It then clicks the editor's 3D button and checks the
 * folds of each face. Its finally block restores the shared static client state for the other
 * tests in the WcfServer collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.Show3D.Control;
using TessBed;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    [Collection("WcfServer")]
    public class Show3DTests
    {
        /// <summary>
        /// Writes one loop as a "force" line with its direction, then four corners (x0,y0),
        /// (x1,y0), (x1,y1), (x0,y1) and a blank line; Rect(0, 0, 10, 10) gives the corners 0 0, 10
        /// 0, 10 10, 0 10.
        /// </summary>
        static string Rect(float x0, float y0, float x1, float y1, string dir = "ccw")
        {
            return string.Format("force {0}\r\n{1} {2}\r\n{3} {2}\r\n{3} {4}\r\n{1} {4}\r\n\r\n", dir, x0, y0, x1, y1);
        }

        static double Area(Polygon t)
        {
            // Half the absolute cross product of the edges from t[0], using only the first three
            // points; (0,0), (4,0), (0,3) gives |4·3 − 0·0| / 2 = 6.
            return Math.Abs((t[1].X - t[0].X) * (t[2].Y - t[0].Y) - (t[2].X - t[0].X) * (t[1].Y - t[0].Y)) / 2;
        }

        [Fact]
        public void SquareWithSquareHoleTessellatesToTrianglesOfTheRightArea()
        {
            // The loops are concatenated into one text, and the test expects the clockwise inner
            // loop to be cut out of the counter-clockwise outer one.
            var ps = For3D.PBox(Rect(0, 0, 10, 10) + Rect(3, 3, 7, 7, "cw"));

            Assert.NotEmpty(ps);
            Assert.All(ps, t => Assert.Equal(3, t.Count));
            // 10 × 10 less the 4 × 4 hole is 84, compared to 3 decimal places.
            Assert.Equal(84, ps.Sum(Area), 3);
            // No triangle lies in the hole.
            Assert.DoesNotContain(ps, t =>
            {
                // A triangle's centroid lies inside the triangle, so a centroid strictly inside
                // the hole means that triangle covers part of the hole.
                float cx = (t[0].X + t[1].X + t[2].X) / 3, cy = (t[0].Y + t[1].Y + t[2].Y) / 3;
                return cx > 3 && cx < 7 && cy > 3 && cy < 7;
            });
        }

        [Fact]
        public void LineExpressionTracesItsOuterOutlineAndFillsWithTriangles()
        {
            // An L with a stray segment inside: the outline follows the outer edge only.
            var pr = new PlaneResolution("line:0,0,10,0;line:10,0,10,5;line:10,5,5,5;line:5,5,5,10;line:5,10,0,10;line:0,10,0,0;line:2,2,3,3;");
            // The stray segment from (2,2) to (3,3) is dropped, and the six edges join into one
            // closed polyline that ends at its start point.
            Assert.Equal("polyline:0,0,10,0,10,5,5,5,5,10,0,10,0,0;", pr.GetLineExpression());

            var plane = new Plane(true);
            plane.SetPlaneShape(pr.GetVertex());
            // The same cross-product area over Plane's triangles, which use lowercase x and y: the
            // L is 10 × 5 plus 5 × 5, which is 75.
            Assert.Equal(75, plane.ShapeVertex.Sum(t => Math.Abs((t[1].x - t[0].x) * (t[2].y - t[0].y) - (t[2].x - t[0].x) * (t[1].y - t[0].y)) / 2), 3);
        }

        // A strip drawn and its faces defined in the Design form (its pb text): the base M0
        // (0..50), the side S1 folded on x = 50 by 0|90 and the flap S2 on S1 folded on x = 100
        // by 0|45; opened in the box editor (with the edit right) and shown in 3D from its button.
        [Fact]
        public void EditBoxs3DButtonShowsTheBoxFoldedOnTheFacesDefinedInDesign()
        {
            // The server must be running and the client's endpoint and static fields set up before
            // any sign-in.
            Server.Program.Start();
            WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Client.Program.InitPublicField();
            Client.Program.InitHooks();
            // Edge x positions of the strip's three faces: 0–50, 50–100 and 100–120.
            var xs = new float[] { 0, 50, 100, 120 };
            var parts = new Dictionary<int, BaseForDraw.Parts>();
            // Each part's id is the dictionary's count when it is added, so ids follow the order
            // of the calls, as the end-of-line notes show.
            Action<PointF, PointF, BaseForDraw.LineAttribute> line = (a, b, kind) => parts.Add(parts.Count, new BaseForDraw.Parts(parts.Count, a, b, kind));
            for (int i = 0; i < 3; i++) line(new PointF(xs[i], 0), new PointF(xs[i + 1], 0), BaseForDraw.LineAttribute.Solid);      // 0-2
            line(new PointF(120, 0), new PointF(120, 50), BaseForDraw.LineAttribute.Solid);                                        // 3
            for (int i = 3; i > 0; i--) line(new PointF(xs[i], 50), new PointF(xs[i - 1], 50), BaseForDraw.LineAttribute.Solid);   // 4-6
            line(new PointF(0, 50), new PointF(0, 0), BaseForDraw.LineAttribute.Solid);                                            // 7
            line(new PointF(50, 0), new PointF(50, 50), BaseForDraw.LineAttribute.Dash);                                           // 8
            line(new PointF(100, 50), new PointF(100, 0), BaseForDraw.LineAttribute.Dash);                                         // 9
            // Wraps the picked line ids as a single contour.
            Func<int[], List<List<int>>> contain = ids => new List<List<int>> { ids.ToList() };
            var faces = new Dictionary<string, BaseForDraw.SurfaceDefine>
            {
                { "M0", new BaseForDraw.SurfaceDefine("M0", "M0", "", contain(new[] { 0, 8, 6, 7 }), new List<List<int>>(), null, "", "") },
                // The lines as picked, in any order and direction.
                { "S1", new BaseForDraw.SurfaceDefine("S1", "S1", "M0", contain(new[] { 5, 1, 8, 9 }), new List<List<int>>(), new[] { new PointF(50, 0), new PointF(50, 50) }, "0|90", "") },
                { "S2", new BaseForDraw.SurfaceDefine("S2", "S2", "S1", contain(new[] { 9, 2, 3, 4 }), new List<List<int>>(), new[] { new PointF(100, 0), new PointF(100, 50) }, "0|45", "") },
            };
            // The trans map that Parts.OutPut produces is passed to SurfaceDefine.OutPut; the
            // sections are separated by "$" lines, and the box number follows the faces.
            string pb = BaseForDraw.Parts.OutPut(parts, PointF.Empty, out Dictionary<int, int> trans) + "$\r\n"
                + BaseForDraw.SurfaceDefine.OutPut(faces, faces.Keys.ToList(), PointF.Empty, trans) + "BoxID{F3D01}\r\n$\r\n";
            string file = Path.Combine(Path.GetTempPath(), "F3D01.pb");
            File.WriteAllText(file, pb);
            Server.WcfService.Grant("alice", "Editbox", "F3D01");
            // After sign-in the client opens this file in the box editor.
            Client.Program.DoubleClickOpenFilePath = file;
            // Forms already open are recorded, so that the Single lookup and the cleanup only
            // consider forms this test opened.
            var opened = Application.OpenForms.OfType<Form>().ToList();
            try
            {
                Forms.SignIn("alice", "alice123");
                EditBox edit = null;
                Assert.True(Forms.Pump(() => (edit = Application.OpenForms.OfType<EditBox>().FirstOrDefault(f => f.Visible)) != null
                    && edit.ShareEditItems.BoxStruct.NBox.BoxNo == "F3D01"));
                edit.Controls.Find("toolStrip1", true).OfType<ToolStrip>().SelectMany(t => t.Items.Cast<ToolStripItem>())
                    .First(i => i.Name == "btnShow3D").PerformClick();

                // Single fails unless exactly one new Box3DForm appeared.
                var view = Application.OpenForms.OfType<Box3DForm>().Single(f => !opened.Contains(f)).View3D;
                var folded = view.Faces.ToDictionary(f => f.Data.ID);
                Assert.Equal(new[] { "M0", "S1", "S2" }, folded.Keys.OrderBy(k => k));
                Assert.All(folded.Values, f => Assert.NotEmpty(f.Data.PData));
                // Each face turns by the folds from the base face to itself, to their last angles.
                Assert.Empty(folded["M0"].Folds);
                // Read with the arguments (1, 0), S1's fold is expected at the last angle of
                // "0|90".
                Assert.Equal(new[] { 90f }, folded["S1"].Folds.Select(f => f.GetCurrentAngle(1, 0)));
                Assert.Equal(new[] { 90f, 45f }, folded["S2"].Folds.Select(f => f.GetCurrentAngle(1, 0)));
                // The folds of S2 are listed from the base outward, with crease lines at x = 50
                // and then x = 100.
                Assert.Equal(new[] { 50f, 100f }, folded["S2"].Folds.Select(f => f.Line[0].x));
                // The side's triangles cover it (50 x 50), not the strip's other faces.
                Assert.Equal(2500, folded["S1"].Data.PData.Sum(Area), 1);
            }
            finally
            {
                foreach (var f in Application.OpenForms.OfType<Form>().Where(f => f is Box3DForm || f is EditBox || f is MainForm).Except(opened).ToList())
                    f.Close();
                Client.Program.DoubleClickOpenFilePath = null;
                MainForm.MainShare.BoxExpList.Clear();
                MainForm.MainShare.NowIndex = -1;
                var user = Connect2WCF.Connect2WCF.User;
                // Logs out only if a sign-in set a user.
                if (user != null) Connect2WcfEx.RunSync(sc => sc.Logout(user));
                Connect2WCF.Connect2WCF.User = null;
                File.Delete(file);
            }
        }
    }
}
