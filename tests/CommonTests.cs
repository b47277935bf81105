/*
 * Checks the shared helpers in the Common library: per-user XML config values, the check that
 * deletes a config file whose content has changed, reading DXF blocks into shape text, and two
 * whole-number helpers. The DXF tests build their input with the Dxf helper as alternating group
 * codes and values. They write it to a temp file, read it with GetDxfStr.ReadDxfFileBlock, and
 * delete the file in a finally block so a failed assertion leaves nothing behind. The config tests
 * take a fresh GUID-based name on each run, so values left by earlier runs cannot meet them.
 */
using System;
using System.IO;
using System.Linq;
using Belvotra.PackMage.Common;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class CommonTests
    {
        [Fact]
        public void ConfigValuesAreKeptPerUserAndOverwritten()
        {
            string name = "T" + Guid.NewGuid().ToString("N");
            XmlCommon.SaveOne(name, "u1", "Pwd", "one");
            XmlCommon.SaveOne(name, "u2", "Pwd", "two");
            // A second save for u1 under the same key replaces "one", while u2's value stays apart
            // from it.
            XmlCommon.SaveOne(name, "u1", "Pwd", "three");
            // Each target starts as "none" so the test can see that LoadOne leaves its ref
            // argument untouched when nothing is stored for that user, as for u3.
            string v1 = "none", v2 = "none", v3 = "none";
            XmlCommon.LoadOne(name, "u1", "Pwd", ref v1);
            XmlCommon.LoadOne(name, "u2", "Pwd", ref v2);
            XmlCommon.LoadOne(name, "u3", "Pwd", ref v3);
            Assert.Equal("three", v1);
            Assert.Equal("two", v2);
            Assert.Equal("none", v3);

            // Tool panel positions go through SaveMany/LoadMany under the current user.
            XmlCommon.UserCode1 = "u1";
            XmlCommon.SaveMany(name, "ToolPanel", "10", "20", "True");
            // The second SaveMany replaces the whole list: the earlier third value "True" is not
            // kept, so LoadMany returns only two entries.
            XmlCommon.SaveMany(name, "ToolPanel", "30", "40");
            var values = new string[0];
            XmlCommon.LoadMany(name, "ToolPanel", ref values);
            Assert.Equal(new[] { "30", "40" }, values);
        }

        [Fact]
        public void ChangedConfigFileIsDeleted()
        {
            string xmlName = "T" + Guid.NewGuid().ToString("N");
            // A name with neither a config file nor a recorded hash counts as changed.
            Assert.True(XmlCommon.XmlHadChange(xmlName));

            string path = Path.Combine(EprConfig.CfgDir, xmlName + ".xml");
            File.WriteAllText(path, "<Info><A>1</A></Info>");
            // Records a hash built from the file's content under the key "XML_" plus the name,
            // with no user code; XmlHadChange compares the file against this record.
            XmlCommon.SaveOneWithoutUsercode("XML_" + xmlName, "Name", StaticMethods.ToMD5("F" + Suppose.MD5FileEncrypt(path)));
            Assert.False(XmlCommon.XmlHadChange(xmlName));
            Assert.True(File.Exists(path));

            // Different content no longer matches the recorded hash, so the check reports a change
            // and removes the file.
            File.WriteAllText(path, "<Info><A>2</A></Info>");
            Assert.True(XmlCommon.XmlHadChange(xmlName));
            Assert.False(File.Exists(path));
        }

        private static string Dxf(params object[] pairs)
        {
            // Each item goes on its own line in invariant culture, so fractions such as 2π are
            // written with a point whatever the thread culture, and the text ends with a newline
            // after the last value.
            return string.Join("\n", pairs.Select(p => Convert.ToString(p, System.Globalization.CultureInfo.InvariantCulture))) + "\n";
        }

        [Fact]
        public void DxfBlockInsertsBecomeShapesInTheirPlace()
        {
            string path = Path.GetTempFileName();
            // Layer CUT uses CONTINUOUS and CREASE uses DASHED; these become the solid and dash
            // kinds in the list after the '|'.
            File.WriteAllText(path, Dxf(
                0, "SECTION", 2, "TABLES", 0, "TABLE", 2, "LAYER",
                0, "LAYER", 2, "CUT", 6, "CONTINUOUS", 62, 7,
                0, "LAYER", 2, "CREASE", 6, "DASHED", 62, 1, 0, "ENDTAB", 0, "ENDSEC",
                0, "SECTION", 2, "BLOCKS",
                // Inner block: a circle, placed turned by 90 degrees inside BOX1.
                0, "BLOCK", 2, "IN", 10, 0, 20, 0,
                0, "CIRCLE", 8, "CUT", 10, 10, 20, 0, 40, 5, 0, "ENDBLK",
                0, "BLOCK", 2, "BOX1", 10, 5, 20, 5,
                0, "LINE", 8, "CUT", 10, 5, 20, 5, 11, 105, 21, 5,
                0, "ARC", 8, "CREASE", 10, 55, 20, 5, 40, 50, 50, 0, 51, 180,
                0, "LWPOLYLINE", 8, "CUT", 90, 3, 70, 0, 10, 5, 20, 5, 42, 1, 10, 25, 20, 5, 10, 25, 20, -15,
                0, "INSERT", 8, "CUT", 2, "IN", 10, 105, 20, 5, 50, 90,
                0, "ENDBLK", 0, "ENDSEC",
                0, "SECTION", 2, "ENTITIES",
                0, "INSERT", 8, "0", 2, "BOX1", 10, 200, 20, 100, 41, -2, 42, 2, 50, 90,
                0, "ENDSEC", 0, "EOF"));
            // Traced for the LWPOLYLINE: a bulge of 1 makes (0,0)-(20,0) (after the base is taken
            // off) a half circle around (10,0), which scales to centre (20,0) with radius 20,
            // running 180 to 0; its next segment (20,0)-(20,-20) flips and scales to
            // (40,0)-(40,40).
            try
            {
                // Traced for the line: (5,5)-(105,5) minus the base (5,5) is (0,0)-(100,0), times
                // 2 is (0,0)-(200,0); the arc's centre (55,5) becomes (100,0) with radius 50 × 2 =
                // 100.
                var parts = GetDxfStr.ReadDxfFileBlock(path, 1.0);
                // Traced for the nested circle: centre (10,0) turned 90° is (0,10), moved to IN's
                // insert point (105,5) is (105,15), minus BOX1's base is (100,10), flipped is
                // (100,-10), times 2 is (200,-20) with radius 10. The insert point (200,100) flips
                // to (200,-100).
                var part = Assert.Single(parts);
                // Block coordinates lose the base point, Y points down, and the insert's scale
                // size (2) is applied; its sign (mirror) and angle go to the insert record.
                Assert.Equal("<Shape Id=BOX1 BasePoint=0,0 Size=210,140>"
                    + "line:0,0,200,0;AcDbCircle:100,0,100,0,180.000015258789;AcDbCircle:20,0,20,180,0;line:40,0,40,40;AcDbCircle:200,-20,10,0,360;"
                    + "|solid;dash;solid;solid;solid;</Shape>\n"
                    + "<Insert ShapeId=BOX1 InsertPoint=200,-100 Scale=-1,1 Rotation=90>\n", part);
            }
            finally
            {
                File.Delete(path);
            }
        }

        // Reads a DXF whose one block "E" holds an ellipse with the given group codes, inserted once.
        private static string ReadEllipseBlock(params object[] ellipse)
        {
            string path = Path.GetTempFileName();
            // The block's base point and its insert both sit at the origin with no scale or turn,
            // so the ellipse comes out untouched by placement.
            File.WriteAllText(path, Dxf(new object[] { 0, "SECTION", 2, "BLOCKS", 0, "BLOCK", 2, "E", 10, 0, 20, 0, 0, "ELLIPSE", 8, "CUT" }
                .Concat(ellipse).Concat(new object[] { 0, "ENDBLK", 0, "ENDSEC",
                0, "SECTION", 2, "ENTITIES", 0, "INSERT", 8, "0", 2, "E", 10, 0, 20, 0, 0, "ENDSEC", 0, "EOF" }).ToArray()));
            try
            {
                // Assert.Single fails the calling test unless exactly one shape is read.
                return Assert.Single(GetDxfStr.ReadDxfFileBlock(path, 1.0));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// Group 40 of 1 makes the minor axis as long as the major one, and 41 and 42 run the
        /// parameter from 0 to 2π.
        /// </summary>
        [Fact]
        public void DxfRoundEllipseIsACircleOfItsAxisLength()
        {
            // A whole round ellipse: its major axis (8) is the radius, and it goes all the way round.
            Assert.Equal("<Shape Id=E BasePoint=0,0 Size=16,16>AcDbCircle:30,0,8,0,360;|solid;</Shape>\n"
                + "<Insert ShapeId=E InsertPoint=0,0 Scale=1,1 Rotation=0>\n", ReadEllipseBlock(10, 30, 20, 0, 11, 8, 21, 0, 40, 1, 41, 0, 42, 2 * Math.PI));
        }

        /// <summary>
        /// The major axis end (0,10) gives radius 10 and a start direction of 90°; adding the 0 to
        /// π/2 parameter range gives the arc 90° to 180°.
        /// </summary>
        [Fact]
        public void DxfRoundEllipseArcStartsFromItsMajorAxis()
        {
            // Major axis straight up: parameters 0 to 90 degrees run from the top to the left.
            Assert.Equal("<Shape Id=E BasePoint=0,0 Size=10,10>AcDbCircle:0,0,10,90,180.000015258789;|solid;</Shape>\n"
                + "<Insert ShapeId=E InsertPoint=0,0 Scale=1,1 Rotation=0>\n", ReadEllipseBlock(10, 0, 20, 0, 11, 0, 21, 10, 40, 1, 41, 0, 42, Math.PI / 2));
        }

        [Fact]
        public void DxfWithoutGroupCodesIsRejected()
        {
            string path = Path.GetTempFileName();
            // Neither line parses as a numeric group code, so the reader throws FormatException
            // rather than returning parts.
            File.WriteAllText(path, "not a dxf\nfile\n");
            try
            {
                Assert.Throws<FormatException>(() => GetDxfStr.ReadDxfFileBlock(path, 1.0));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void GcdAndLcmOfCounts()
        {
            // Gcd(0, 8) gives 8, and Mult, the least common multiple here, gives 0 when one of the
            // counts is 0.
            Assert.Equal(6, Suppose.Gcd(12, 18));
            Assert.Equal(8, Suppose.Gcd(0, 8));
            Assert.Equal(12, Suppose.Mult(4, 6));
            Assert.Equal(0, Suppose.Mult(0, 6));
        }
    }
}
