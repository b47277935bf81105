using System.Collections.Generic;
using System.Drawing;
using System.Linq;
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
            var dxf = new SLReadDXF("LINE:0,0,100,0;line:100,0,100,50;acdbcircle:50,25,10,0,360;line:0,50,0,0|solid;dash;pinhole;unknown", new PointF(0, 0));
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
            Assert.True(circle.IsLagArc);
        }

        [Fact]
        public void ArcExpressionKeepsFullCirclesAndQuarterArcsApart()
        {
            var parts = Parts.ReadExpToParts("acdbcircle:0,0,10,0,360;acdbcircle:0,0,10,0,90;acdbcircle:0,0,10,0,270");
            Assert.True(parts[0].IsLagArc);
            Assert.False(parts[1].IsLagArc);
            Assert.True(parts[2].IsLagArc);
        }

        [Fact]
        public void OuterOutlineIsPickedAndInnerLinesAreKeptApart()
        {
            var box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 0), new PointF(100, 50), LineAttribute.Solid) },
                { 2, new Parts(2, new PointF(100, 50), new PointF(0, 50), LineAttribute.Solid) },
                { 3, new Parts(3, new PointF(0, 50), new PointF(0, 0), LineAttribute.Solid) },
                { 4, new Parts(4, new PointF(50, 0), new PointF(50, 50), LineAttribute.Dash) },
            };
            var lists = new PickFaceClass().GetOuterPartsList(box);
            // The edges are cut where the inner line meets them, and the pieces join up in walk order.
            Assert.Equal(6, lists[0].Count);
            Assert.Equal(300f, lists[0].Sum(p => UiMath.GetLong(p.Stp, p.Edp)));
            for (int i = 0; i < lists[0].Count; i++)
                Assert.Equal(lists[0][i].Edp, lists[0][(i + 1) % lists[0].Count].Stp);
            Assert.Contains(lists[1], p => p.Attribute == LineAttribute.Dash);
        }
        [Fact]
        public void PbTextWrittenFromPartsIsReadBackWithKindsAndLineTypes()
        {
            var box = new Dictionary<int, Parts>
            {
                { 0, new Parts(0, new PointF(0, 0), new PointF(100, 0), LineAttribute.Solid) },
                { 1, new Parts(1, new PointF(100, 0), new PointF(0, 0), new PointF(50, 0), 50, false, LineAttribute.Dash) },
                { 2, new Parts(2, new[] { new PointF(0, 0), new PointF(0, 40), new PointF(30, 40) }, Kind.polyline, LineAttribute.Pinhole_4_2) },
            };
            string pb = Parts.OutPut(box, PointF.Empty, out Dictionary<int, int> trans);
            var read = new SLReadPB(pb, new PointF(0, 0), out PointF change, out string boxId).PartsList();
            Assert.Equal(3, read.Count);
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
            var pb = new SLReadPB(Parts.OutPut(box, PointF.Empty, out Dictionary<int, int> trans), new PointF(0, 0), out PointF change, out string boxId);
            var read = new SLReadZwB(pb.ZwbFileStr("B1")).PartsList();
            Assert.Equal(pb.PartsList().Count, read.Count);
            foreach (var p in pb.PartsList().Values)
                Assert.Contains(read.Values, q => q.PartsKind == p.PartsKind && q.Attribute == p.Attribute && StaticClasses.Equals2(q.Stp, p.Stp, 0.01f) && StaticClasses.Equals2(q.Edp, p.Edp, 0.01f));
        }
    }
}
