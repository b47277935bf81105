using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Belvotra.PackMage.Resolution;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    [Collection("WcfServer")]
    public class ResolutionTests
    {
        // A 100 x 50 panel: four solid edges, a dashed crease and a hole of radius 5.
        const string BoxText = @"
MainParam{L}
Desc{Length}
Value{100}$
MainParam{W}
Desc{Width}
Value{50}$
ValueCodes{0,L,W,25,5,360}
Body{0|S|L:0,0,1,0;1|S|L:1,0,1,2;2|S|L:1,2,0,2;3|S|L:0,2,0,0;4|D|L:3,0,3,2;5|S|C:3,3,4,0,5}
ID{M0}
Contant{0,1,2,3,4,5}$
BoxNo{123}
BoxName{0=Test}
";

        [Fact]
        public void DxfImportsToShapeText()
        {
            string dxf = string.Join("\n", new[] {
                "  0", "SECTION", "  2", "ENTITIES",
                "  0", "LINE", "  5", "2A", "100", "AcDbEntity", "  8", "SolidLayer", "100", "AcDbLine",
                " 10", "0.0", " 20", "0.0", " 30", "0.0", " 11", "100.0", " 21", "50.0", " 31", "0.0",
                "  0", "CIRCLE", "  5", "2B", "100", "AcDbEntity", "  8", "DashLayer", "100", "AcDbCircle",
                " 10", "10.0", " 20", "20.0", " 30", "0.0", " 40", "5.0",
                "  0", "LWPOLYLINE", "  5", "2C", "100", "AcDbEntity", "  8", "SolidLayer", "100", "AcDbPolyline",
                " 90", "3", " 70", "0", " 10", "0.0", " 20", "0.0", " 10", "10.0", " 20", "0.0", " 10", "10.0", " 20", "10.0",
                "  0", "ENDSEC", "  0", "EOF" });
            // DXF Y grows upward, the shape text's downward.
            Assert.Equal("line:0,0,100,-50;AcDbCircle:10,-20,5,0,360;polyline:0,0,10,0,10,-10;|solid;dash;solid;",
                new ImportDxf().GetSortVml(dxf));
        }

        [Fact]
        public void DxfWithFractionsImportsUnderACommaDecimalCulture()
        {
            // Quotation.exe keeps the system's culture; its box editor's design form opens DXF files too.
            var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("fr-FR");
            try
            {
                string dxf = string.Join("\n", new[] {
                    "  0", "SECTION", "  2", "ENTITIES",
                    "  0", "LINE", "  5", "2A", "100", "AcDbEntity", "  8", "SolidLayer", "100", "AcDbLine",
                    " 10", "0.5", " 20", "0.0", " 30", "0.0", " 11", "100.25", " 21", "50.0", " 31", "0.0",
                    "  0", "ENDSEC", "  0", "EOF" });
                Assert.Equal("line:0.5,0,100.25,-50;|solid;", new ImportDxf().GetSortVml(dxf));
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ExportedDxfReadsBackWithEveryShape()
        {
            NBox box = new NBox();
            box.ReadDescription(BoxText);
            List<float> values = box.ValueList(box.CurrentParamList);
            string file = Path.GetTempFileName();
            try
            {
                box.GenerateDxfDocument(values).Save(file);
                string shapes = new ImportDxf().GetSortVml(File.ReadAllText(file));
                string[] parts = shapes.Split('|');
                Assert.Equal(box.Body.Count, parts[0].Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Length);
                Assert.Equal(1, parts[1].Split(';').Count(t => t == "dash"));
            }
            finally { File.Delete(file); }
        }

        // A line, and a polyline of two segments that an A plane lists (so drawn in that plane's style).
        const string PolyBoxText = @"
ValueCodes{0,100,50}
Body{0|S|L:0,0,1,0;1|S|PL:1,0,1,2,0,2}
ID{M0}
Contant{0,1}$
ID{A1}
Contant{1}$
BoxNo{124}
";

        [Fact]
        public void MergedDxfDrawsEachPolylineSegmentInItsPlaneStyle()
        {
            NBox box = new NBox();
            box.ReadDescription(PolyBoxText);
            var doc = box.GenerateDxfDocument(box.ValueList(box.CurrentParamList));
            // Only the plain line is merged onto the solid layer; both polyline segments are A lines.
            Assert.Single(doc.Entities.Where(e => e.Layer.Name == "SolidLayer"));
            Assert.All(doc.Entities.Where(e => e.Layer.Name == "ALayer"), e => Assert.IsType<netDxf.Entities.Spline>(e));
        }

        [Fact]
        public void ValueCodesKeepTheirPlacesAroundAnEmptyOne()
        {
            // A double comma leaves an empty code in the middle; only a trailing one is dropped.
            NBox box = new NBox();
            box.ReadDescription("ValueCodes{0,,100,}\nBody{0|S|L:0,0,2,0}\nID{M0}\nContant{0}$\nBoxNo{125}");
            Assert.Equal(new[] { "0", "", "100" }, box.ValueCodes);
        }

        [Fact]
        public void MirroredBoxDrawsItsEllipseArcMirrored()
        {
            // A 200 x 100 box with a quarter ellipse at (150,50), its axis 30 along X, mirrored in X:
            // the centre and the axis turn over, so does the direction, and the arc keeps its parameters.
            NBox box = new NBox();
            box.ReadDescription("ValueCodes{0,200,100,150,50,30,0.5,1.5707963,1}\nBody{0|S|L:0,0,1,2;1|S|EL:3,4,5,0,6,0,7,8}\nID{M0}\nContant{0,1}$\nBoxNo{126}\nTran{X}");
            Assert.Contains("acdbellipse:50,50,-30,0,0.5,0,1.570796,-1;", box.FullExp(box.ValueList(box.CurrentParamList)));
        }

        [Fact]
        public void BoxLibraryFileReadsBackThroughTheHeader()
        {
            // The header comes from the server (the stand-in, started here), through the program's hooks.
            Server.Program.Start();
            Connect2WCF.WcfClient.UriString = "http://localhost:4214/WcfService.svc";
            Client.Program.InitHooks();
            string file = Path.GetTempFileName();
            try
            {
                CreateBoxLib.Create(file, BoxText);
                var all = BuildFormatFile.GetExceptQuery(new List<BuildFormatFile.IndexCode>());
                Dictionary<BuildFormatFile.IndexCode, byte[]> detail;
                using (var fs = new FileStream(file, FileMode.Open, FileAccess.Read))
                    detail = BuildFormatFile.GetDetail(all, fs);
                Func<BuildFormatFile.IndexCode, string> text = i => PubSecurity.FromBsae64(Encoding.Default.GetString(detail[i]));
                Assert.Equal("BoxNo{123}", text(BuildFormatFile.IndexCode.BoxNo));
                Assert.Equal("BoxName{0=Test}", text(BuildFormatFile.IndexCode.BoxName));
                Assert.Contains("MainParam{W}", text(BuildFormatFile.IndexCode.BoxMainParams));
                Assert.Equal(0x89, detail[BuildFormatFile.IndexCode.Bmp][0]); // PNG preview
                NBox back = new NBox();
                back.ReadDescription(text(BuildFormatFile.IndexCode.Remain));
                Assert.Equal(6, back.Body.Count);

                // A file cut short: its header points past the end.
                byte[] bytes = File.ReadAllBytes(file);
                Assert.Throws<InvalidDataException>(() => BuildFormatFile.GetDetail(all, bytes.Take(40).Concat(bytes.Skip(bytes.Length - 8)).ToArray()));
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void ShapeTextBecomesCadScript()
        {
            string script = new OutputScript().GetScript("line:0,0,100,0;AcDbCircle:10,-20,5,0,360;|solid;dash;");
            Assert.Contains("CIRCLE 10,20 5", script.Substring(script.IndexOf("Dash Object")));
            Assert.Contains("LINE 0,0,0 100,0,0", script.Substring(script.IndexOf("Solid Object")));

            // Two shapes in blocks, side by side: the first one's left edge is at 20 and its centre at y = 10.
            script = new OutputScript().GetScript("<Shape Id=ZWgraph_A>line:20,10,120,10;|solid;</Shape><Shape Id=ZWgraph_B>acdbcircle:25,5,25,0,360;|solid;</Shape>");
            Assert.Contains("LINE 0,-10,0 100,-10,0", script);
            Assert.Contains("BLOCK ZWgraph_A 50,-10 ", script);
            Assert.Contains("CIRCLE 135,-5 25", script);
        }

        [Fact]
        public void DxfClosedPolylineWithAHalfCircleImports()
        {
            // Flags 129: closed, with the linetype bit; the first segment is a half circle (bulge 1).
            string dxf = string.Join("\n", new[] {
                "  0", "SECTION", "  2", "ENTITIES",
                "  0", "LWPOLYLINE", "  5", "2C", "100", "AcDbEntity", "  8", "SolidLayer", "100", "AcDbPolyline",
                " 90", "3", " 70", "129", " 10", "0.0", " 20", "0.0", " 42", "1.0", " 10", "10.0", " 20", "0.0", " 10", "10.0", " 20", "10.0",
                "  0", "ENDSEC", "  0", "EOF" });
            // The bulge turns anticlockwise from the first point, as an ARC from 180 to 0 degrees.
            Assert.Equal("AcDbCircle:5,0,5,180,0;polyline:10,0,10,-10,0,0;|solid;solid;", new ImportDxf().GetSortVml(dxf));
        }
    }
}
