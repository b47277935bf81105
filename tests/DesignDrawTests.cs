/*
 * Checks the drawing model of the design module. It covers reading DXF, PB and ZwB shape text into
 * Parts, picking the outer outline from loose parts, writing faces, arc and intersection geometry,
 * and the PicDesign control driven by synthetic mouse events. The model tests build Parts
 * dictionaries keyed by part id and feed the output of one writer into the next reader, so a
 * change in one text format shows up as a failed round trip. The control tests go through the
 * nested Pic class, which reaches PicDesign's protected mouse handlers. Each tool is chosen by
 * setting its button property, and OutParts and OutSigns read back what was drawn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class DesignDrawTests
    {
        [Fact]
        public void DxfTextIsReadIntoPartsCentredWithTheirLineKinds()
        {
            // Entries before the '|' are kind:coordinates separated by ';', and after it come the
            // line kinds in the same order. Kind names match in any letter case. The test expects
            // three parts from four entries, so the entry paired with "unknown" is not kept.
            var dxf = new SLReadDXF("LINE:0,0,100,0;line:100,0,100,50;acdbcircle:50,25,10,0,360;line:0,50,0,0|solid;dash;pinhole;unknown", new PointF(0, 0));
            // change is the centre of the 100 by 50 bounds, (50,25), and every part is moved by
            // minus that, so the first line's start (0,0) becomes (-50,-25).
            var parts = dxf.PartsList(out PointF change);
            Assert.Equal(3, parts.Count);
            Assert.Equal(100f, dxf.Width());
            Assert.Equal(50f, dxf.Height());
            Assert.Equal(new PointF(50, 25), change);
            Assert.Equal(LineAttribute.Solid, parts[0].Attribute);
            Assert.Equal(new PointF(-50, -25), parts[0].Stp);
            Assert.Equal(LineAttribute.Dash, parts[1].Attribute);
            var circle = parts[2];
            Assert.Equal(Kind.arc, circle.PartsKind);
            Assert.Equal(LineAttribute.Pinhole, circle.Attribute);
            // A circle running 0 to 360 counts as a large arc.
            Assert.True(circle.IsLagArc);
        }

        [Fact]
        public void ArcExpressionKeepsFullCirclesAndQuarterArcsApart()
        {
            // The 360 and 270 degree spans are large arcs; the 90 degree span is not.
            var parts = Parts.ReadExpToParts("acdbcircle:0,0,10,0,360;acdbcircle:0,0,10,0,90;acdbcircle:0,0,10,0,270");
            Assert.True(parts[0].IsLagArc);
            Assert.False(parts[1].IsLagArc);
            Assert.True(parts[2].IsLagArc);
        }

        [Fact]
        public void OuterOutlineIsPickedAndInnerLinesAreKeptApart()
        {
            // A 100 by 50 rectangle of solid edges, with a dashed line at x = 50 joining its top
            // and bottom edges.
            var box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 0), new PointF(100, 50), LineAttribute.Solid) },
                { 2, new Parts(2, new PointF(100, 50), new PointF(0, 50), LineAttribute.Solid) },
                { 3, new Parts(3, new PointF(0, 50), new PointF(0, 0), LineAttribute.Solid) },
                { 4, new Parts(4, new PointF(50, 0), new PointF(50, 50), LineAttribute.Dash) },
            };
            // lists[0] is the outline walk, and lists[1] holds the parts left inside it.
            var lists = new PickFaceClass().GetOuterPartsList(box);
            // The edges are cut where the inner line meets them, and the pieces join up in walk order.
            Assert.Equal(6, lists[0].Count);
            // Cutting keeps the total length: 100 + 50 + 100 + 50 = 300.
            Assert.Equal(300f, lists[0].Sum(p => UiMath.GetLong(p.Stp, p.Edp)));
            // Each piece ends where the next one starts, wrapping from the last to the first, so
            // the walk is closed.
            for (int i = 0; i < lists[0].Count; i++)
                Assert.Equal(lists[0][i].Edp, lists[0][(i + 1) % lists[0].Count].Stp);
            Assert.Contains(lists[1], p => p.Attribute == LineAttribute.Dash);

            // A polyline on the outline: the lines after it still run in walk order.
            box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 50), new PointF(100, 0), LineAttribute.Solid) },
                { 2, new Parts(2, new[] { new PointF(100, 50), new PointF(75, 60), new PointF(50, 50), new PointF(25, 60), new PointF(0, 50) }, Kind.polyline, LineAttribute.Solid) },
                { 3, new Parts(3, new PointF(0, 50), new PointF(0, 0), LineAttribute.Solid) },
            };
            // Edge 1 is given from (100,50) to (100,0), against the walk, and the five-point
            // polyline counts as one piece, so four pieces come back.
            lists = new PickFaceClass().GetOuterPartsList(box);
            Assert.Equal(4, lists[0].Count);
            for (int i = 0; i < lists[0].Count; i++)
                Assert.Equal(lists[0][i].Edp, lists[0][(i + 1) % lists[0].Count].Stp);
        }

        [Fact]
        public void OutlineWithAnEdgeOfShortPiecesIsPickedWhole()
        {
            // The bottom edge from (3,0) to (0,0) is drawn in half-unit pieces from both ends, so
            // two chains of pieces meet.
            var pieces = new[] { new[] { 3f, 2.5f }, new[] { 2.5f, 2f }, new[] { 2f, 1.5f }, new[] { 0f, 0.5f }, new[] { 0.5f, 1f }, new[] { 1f, 1.5f } };
            // Six half-unit pieces: three run left from x = 3 and three run right from x = 0, and
            // the two chains meet at 1.5.
            var box = new Dictionary<int, Parts>();
            foreach (var x in pieces) box.Add(box.Count, new Parts(box.Count, new PointF(x[0], 0), new PointF(x[1], 0), LineAttribute.Solid));
            box.Add(box.Count, new Parts(box.Count, new PointF(3, 0), new PointF(3, 2), LineAttribute.Solid));
            box.Add(box.Count, new Parts(box.Count, new PointF(3, 2), new PointF(0, 2), LineAttribute.Solid));
            box.Add(box.Count, new Parts(box.Count, new PointF(0, 2), new PointF(0, 0), LineAttribute.Solid));
            var lists = new PickFaceClass().GetOuterPartsList(box);
            // The outline is 3 + 2 + 3 + 2 = 10 long, checked to three decimal places.
            Assert.Equal(10f, lists[0].Sum(p => UiMath.GetLong(p.Stp, p.Edp)), 3);
        }

        [Fact]
        public void PbTextWrittenFromPartsIsReadBackWithKindsAndLineTypes()
        {
            // The arc constructor takes start, end, centre, radius and a flag; this arc runs from
            // (100,0) back to (0,0) around (50,0) with radius 50.
            var box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 0), new PointF(0, 0), new PointF(50, 0), 50, false, LineAttribute.Dash) },
                { 2, new Parts(2, new[] { new PointF(0, 0), new PointF(0, 40), new PointF(30, 40) }, Kind.polyline, LineAttribute.Pinhole_4_2) },
            };
            // OutPut writes the parts as PB text with PointF.Empty as offset, and SLReadPB parses
            // that text back.
            string pb = Parts.OutPut(box, PointF.Empty, out Dictionary<int, int> trans);
            var read = new SLReadPB(pb, new PointF(0, 0), out PointF change, out string boxId).PartsList();
            Assert.Equal(3, read.Count);
            // ToDictionary by kind works because the three parts have different kinds; it throws
            // on a duplicate.
            var byKind = read.Values.ToDictionary(p => p.PartsKind);
            Assert.Equal(LineAttribute.Solid, byKind[Kind.line].Attribute);
            Assert.Equal(LineAttribute.Dash, byKind[Kind.arc].Attribute);
            Assert.Equal(50f, byKind[Kind.arc].R, 3);
            Assert.Equal(LineAttribute.Pinhole_4_2, byKind[Kind.polyline].Attribute);
            Assert.Equal(3, byKind[Kind.polyline].Points.Length);
        }

        [Fact]
        public void PbConvertedToZwBoxIsReadBackAsTheSameParts()
        {
            var box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(10, 20), new PointF(110, 20), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(110, 20), new PointF(10, 20), new PointF(60, 20), 50, false, LineAttribute.Dash) },
            };
            // The same parts go from PB text through SLReadPB, then to ZwB text under the id "B1",
            // and back through SLReadZwB.
            var pb = new SLReadPB(Parts.OutPut(box, PointF.Empty, out Dictionary<int, int> trans), new PointF(0, 0), out PointF change, out string boxId);
            var read = new SLReadZwB(pb.ZwbFileStr("B1")).PartsList();
            Assert.Equal(pb.PartsList().Count, read.Count);
            foreach (var p in pb.PartsList().Values)
                Assert.Contains(read.Values, q => q.PartsKind == p.PartsKind && q.Attribute == p.Attribute && StaticClasses.Equals2(q.Stp, p.Stp, 0.01f) && StaticClasses.Equals2(q.Edp, p.Edp, 0.01f));
        }

        [Fact]
        public void FacesWrittenBeforeTheirBaseFollowItInThePbText()
        {
            // contain wraps one part id as the single group a face contains.
            Func<int, List<List<int>>> contain = id => new List<List<int>> { new List<int> { id } };
            var faces = new Dictionary<string, SurfaceDefine>
            {
                // The side hangs on the face named "Main", whose id is M0.
                { "S1", new SurfaceDefine("S1", "Side", "Main", contain(1), new List<List<int>>(), null, "", "") },
                { "M0", new SurfaceDefine("M0", "Main", "", contain(0), new List<List<int>>(), null, "", "") },
            };
            // The keys go in dictionary order, S1 first; the last argument pairs each part id with
            // itself.
            string text = SurfaceDefine.OutPut(faces, faces.Keys.ToList(), PointF.Empty, new Dictionary<int, int> { { 0, 0 }, { 1, 1 } });
            Assert.Contains("ID{S1}", text);
            // The base face is written before the face that hangs on it, even though it was listed
            // second, and the side refers to it by the id M0 rather than by the name Main.
            Assert.True(text.IndexOf("ID{M0}") < text.IndexOf("ID{S1}"));
            Assert.Contains("Base{M0}", text);
        }

        [Fact]
        public void LargeHalfCircleArcTakesTheSideItsEndsLeaveOpen()
        {
            // The large half circle from straight below the centre to straight above it takes the
            // right side, as CatchSLArc does.
            Assert.True(MouseControls.CatchSLArcSide(new PointF(0, -10), new PointF(0, 10), new PointF(0, 0), new PointF(10, 0), true, 10));
        }

        [Fact]
        public void LineAcrossAPolylineMeetsItOnlyWhereItCrossesIt()
        {
            // The line y = 10 crosses both slopes; the vertex they share at (40, 20) is not on it.
            var hits = UiMath.LineIntersectPolyLinePoint(new PointF(0, 10), new PointF(80, 10), new[] { new PointF(0, 0), new PointF(40, 20), new PointF(80, 0) });
            // Intersections are rounded to two places before comparing: y = 10 meets y = x/2 at x
            // = 20 and y = (80 - x)/2 at x = 60.
            Assert.Equal(new[] { "20,10", "60,10" }, hits.Select(p => Math.Round(p.X, 2) + "," + Math.Round(p.Y, 2)));
        }

        // The drawing control driven the way the design form does: tool switches and mouse events.
        class Pic : PicDesign
        {
            /// <summary>
            /// At 400 by 300 the control holds every point the tests click.
            /// </summary>
            public Pic() { Size = new Size(400, 300); }
            public void Click(int x, int y)
            {
                // The move comes first so the control has the pointer position before the press
                // and release at the same place.
                OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0));
                OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
                OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
            }
            public void DoubleClick(int x, int y) { OnMouseDoubleClick(new MouseEventArgs(MouseButtons.Left, 2, x, y, 0)); }
            public void Move(int x, int y) { OnMouseMove(new MouseEventArgs(MouseButtons.None, 0, x, y, 0)); }
        }

        /// <summary>
        /// Single throws unless exactly one part of that kind exists, so it also checks that no
        /// extra part was drawn.
        /// </summary>
        static Parts Only(PicDesign pic, Kind k) { return pic.OutParts().Values.Single(p => p.PartsKind == k); }

        [Fact]
        public void LineAndArcAreDrawnByMouseAndUndoRedoWorksOnThem()
        {
            var pic = new Pic();
            // With the line tool, the first click starts the line and the second ends it: 100
            // units from (50,50) to (150,50).
            pic.LineButton = true;
            pic.Click(50, 50);
            pic.Move(150, 50);
            pic.Click(150, 50);
            var line = Only(pic, Kind.line);
            Assert.Equal(100f, UiMath.GetLong(line.Stp, line.Edp), 3);

            pic.LineButton = false;
            pic.ArcTwoButton = true;
            // The two-point arc takes both ends first and then a third point; ends (50,200) and
            // (150,200) with (100,150) give centre (100,200) and radius 50.
            pic.Click(50, 200);
            pic.Move(150, 200);
            pic.Click(150, 200);
            pic.Move(100, 150);
            pic.Click(100, 150);
            var arc = Only(pic, Kind.arc);
            Assert.Equal(50f, arc.R, 2);
            // At zoom 1 the model coordinates are the screen ones.
            Assert.Equal(100f, arc.Ctp.X, 2);
            Assert.Equal(200f, arc.Ctp.Y, 2);

            pic.ArcTwoButton = false;
            // Undo and Redo run with the drawing tools off: undo removes the last part, the arc,
            // and redo brings it back.
            pic.CtrlButton = true;
            pic.Undo();
            Assert.Single(pic.OutParts());
            pic.Redo();
            Assert.Equal(2, pic.OutParts().Count);
        }

        [Fact]
        public void CopiedPartsArePastedOnceAtTheMouse()
        {
            var pic = new Pic();
            pic.LineButton = true;
            pic.Click(50, 50);
            pic.Move(150, 50);
            pic.Click(150, 50);
            pic.LineButton = false;
            pic.CtrlButton = true;
            // Copy takes the selected line, and Paste places the copy with its start at the last
            // mouse position, (200,100).
            pic.SelectAll();
            pic.Copy();
            pic.Move(200, 100);
            pic.Paste();
            // The second Paste is expected to add nothing.
            pic.Paste();
            var lines = pic.OutParts().Values.OrderBy(p => p.ID).ToList();
            Assert.Equal(2, lines.Count);
            Assert.Equal(new PointF(200, 100), lines[1].Stp);
            Assert.Equal(UiMath.GetLong(lines[0].Stp, lines[0].Edp), UiMath.GetLong(lines[1].Stp, lines[1].Edp));
        }

        [Fact]
        public void LengthSignMeasuresTheClickedSegment()
        {
            var pic = new Pic();
            pic.SignLongButton = true;
            // The first two clicks mark a segment 80 across and 60 down, so 100 long; the third
            // places the sign.
            pic.Click(50, 50);
            pic.Move(130, 110);
            pic.Click(130, 110);
            pic.Move(160, 80);
            pic.Click(160, 80);
            var sign = pic.OutSigns().Single();
            Assert.Equal(SignKind.Length, sign.SK);
            // The sign text is the length as StaticUnits.FormatUnit formats it, so it follows that
            // helper's unit and decimals.
            Assert.Equal(StaticUnitsText(100f), sign.Data);
        }

        [Fact]
        public void PickedFaceIsHandedToTheFormWithItsFoldedNeighbour()
        {
            var pic = new Pic();
            pic.LineButton = true;
            // Five clicks draw the 200 by 100 rectangle, ending back on its first corner.
            foreach (var pt in new[] { new Point(50, 50), new Point(250, 50), new Point(250, 150), new Point(50, 150), new Point(50, 50) })
            {
                pic.Move(pt.X, pt.Y);
                pic.Click(pt.X, pt.Y);
            }
            // The tool is switched off and on again before the divider at x = 150, which is then
            // drawn from its own two clicks.
            pic.LineButton = false;
            pic.LineButton = true;
            pic.Click(150, 50);
            pic.Move(150, 150);
            pic.Click(150, 150);
            pic.LineButton = false;
            pic.CtrlButton = true;
            // Clicking the divider's middle with CtrlButton set picks it, and SetLineAttribute
            // makes it dashed, a fold between the two halves.
            pic.Click(150, 100);
            pic.SetLineAttribute(LineAttribute.Dash);
            pic.CtrlButton = false;
            var faces = new System.Collections.Generic.List<SurfaceDefine>();
            // InputFace is the callback the control calls with each face it hands on, and the list
            // collects them.
            pic.InputFace = f => faces.Add(f);
            pic.PickFaceButton = true;
            // The control is painted once into a bitmap before the face is picked.
            using (var bmp = new Bitmap(400, 300)) pic.DrawToBitmap(bmp, new Rectangle(0, 0, 400, 300));
            pic.Move(100, 100);
            // Double-clicking inside the left half picks that face; two faces are expected, the
            // picked one and the one across the dashed line.
            pic.DoubleClick(100, 100);
            Assert.Equal(2, faces.Count);
        }

        /// <summary>
        /// The text a length sign should hold for a value, from the same formatter with false as
        /// its second argument.
        /// </summary>
        static string StaticUnitsText(float v) { return Belvotra.PackMage.Common.StaticUnits.FormatUnit(v, false); }
    }
}
