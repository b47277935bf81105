/*
 * Checks the client library end to end. PdfCreate writes two boxes, laid out from ExpBox line
 * strings, to a PDF page. PdfReader reads the page's content tokens back, and Paths turns one
 * marked-content layer's tokens into point lists in millimetres for comparison. Other tests cover
 * per-user settings in XmlFile, sheet layouts from NBaseSort, and font embedding for non-Latin
 * report text. The settings test changes the shared Connect2WCF.User and puts the previous value
 * back in its finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.PdfReference.Read;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    // The settings test sets the signed-in user (Connect2WCF.User), which the WcfServer tests share.
    [Collection("WcfServer")]
    public class ClientLibTests
    {
        // A 100 x 50 box: four solid edges and one dashed fold down the middle.
        private const string Box = "line:0,0,100,0;line:100,0,100,50;line:100,50,0,50;line:0,50,0,0;line:50,0,50,50|solid;solid;solid;solid;dash";
        /// <summary>
        /// Pt converts millimetres to PDF points (72 per inch over 25.4 mm per inch, about 2.835).
        /// PageH is the 297 mm A4 height in points, about 841.9, and is used to flip the PDF's
        /// upward y into the downward y the asserts use.
        /// </summary>
        private const float Pt = 72 / 25.4f, PageH = 297 * Pt;

        /// <summary>
        /// Places the same 100 x 50 box at (10, 10) and (10, 100) in millimetres. The second box
        /// starts 40 mm below the first box's bottom edge at y = 60.
        /// </summary>
        private static List<Client.AllLines> TwoBoxes()
        {
            return new List<Client.AllLines>
            {
                new ExpBox("A", Box, new PointF(10, 10)).BoxAllLines(),
                new ExpBox("B", Box, new PointF(10, 100)).BoxAllLines(),
            };
        }

        /// <summary>Writes one A4 page through PdfCreate and returns the content tokens PdfReader reads back.</summary>
        private static List<string> WriteAndRead(Func<PdfCreate, bool> page)
        {
            // Write leaves the finished PDF in a temporary file, which is deleted below once it
            // has been read.
            string file = Write(page);
            var tokens = new List<string>();
            float height = 0;
            var reader = new PdfReader(file);
            try
            {
                // Every token the reader reports is kept in order. The height passed with each
                // token overwrites the last one and is checked against A4 after reading.
                reader.StepReadLineExp = (t, h) => { tokens.Add(t); height = h; };
                reader.ReadData(true);
            }
            finally
            {
                // The reader is closed before its file is deleted, and both steps run even when
                // reading throws.
                reader.CloseFile();
                File.Delete(file);
            }
            // The reported page height must match 297 mm in points to two decimal places.
            Assert.Equal(PageH, height, 2);
            return tokens;
        }

        private static string Write(Func<PdfCreate, bool> page)
        {
            // A new GUID in each name keeps separate calls and runs from sharing a file in the
            // temp folder.
            string file = Path.Combine(Path.GetTempPath(), "clientlib-" + Guid.NewGuid() + ".pdf");
            // A page of 210 x 297, the same figures as the A4 height the reader check expects.
            var pdf = new PdfCreate(file, 210, 297);
            // The callback fills the page; a false return fails the test before anything is
            // written.
            Assert.True(page(pdf));
            pdf.PdfOutput();
            return file;
        }

        /// <summary>The paths of one layer (/MCn ... EMC), each as its points in millimetres, y down.</summary>
        private static List<List<PointF>> Paths(List<string> tokens, string layer)
        {
            var paths = new List<List<PointF>>();
            // Starts two tokens past the first occurrence of the layer name, skipping the name and
            // the token after it. If the name is absent, IndexOf gives -1 and the scan starts at
            // token 1.
            int i = tokens.IndexOf(layer) + 2;
            var nums = new List<float>();
            // Numbers pile up until a non-number token arrives; the loop stops at the layer's EMC.
            for (; tokens[i] != "EMC"; i++)
            {
                float v;
                if (float.TryParse(tokens[i], NumberStyles.Float, CultureInfo.InvariantCulture, out v)) { nums.Add(v); continue; }
                // m opens a new path. Both m and l add a point from the last two numbers: x
                // divided by Pt, and y measured down from the top of the page, both rounded to two
                // places. For example, operands 28.35 813.54 give (10, 10).
                if (tokens[i] == "m") paths.Add(new List<PointF>());
                if ((tokens[i] == "m" || tokens[i] == "l") && nums.Count >= 2)
                    paths.Last().Add(new PointF((float)Math.Round(nums[nums.Count - 2] / Pt, 2), (float)Math.Round((PageH - nums[nums.Count - 1]) / Pt, 2)));
                // Every non-number token clears the collected numbers, so operands of other
                // operators never become a point.
                nums.Clear();
            }
            return paths;
        }

        [Fact]
        public void PdfOfTwoBoxesHoldsTheirSolidAndDashedLinesOnTheirLayers()
        {
            // The two boxes go in as the first argument with an empty list of point arrays; the
            // four numbers are passed through unchecked.
            var tokens = WriteAndRead(pdf => pdf.DataIn(TwoBoxes(), new List<PointF[]>(), 0, 0, 120, 170));

            // The folds go to the dash layer (MC4), the edges to the solid layer (MC5), each box
            // where it was placed on the page.
            var dash = Paths(tokens, "/MC4");
            // Each fold sits at x = 10 + 50 = 60: from y 10 to 60 in box A and from 100 to 150 in
            // box B.
            Assert.Equal(new[] { new PointF(60, 10), new PointF(60, 60) }, dash[0]);
            Assert.Equal(new[] { new PointF(60, 100), new PointF(60, 150) }, dash[1]);
            var solid = Paths(tokens, "/MC5");
            // Four edges per box make eight paths. The first is box A's top edge, from (10, 10) to
            // (110, 10). The last is box B's left edge, drawn from (10, 150) up to (10, 100).
            Assert.Equal(8, solid.Count);
            Assert.Equal(new[] { new PointF(10, 10), new PointF(110, 10) }, solid[0]);
            Assert.Equal(new[] { new PointF(10, 150), new PointF(10, 100) }, solid[7]);
        }

        [Fact]
        public void CutPdfHoldsOnlyEachBoxsOuterOutline()
        {
            // With null first and the boxes as the second argument, DataIn writes the cut page
            // checked below.
            var tokens = WriteAndRead(pdf => pdf.DataIn(null, TwoBoxes()));

            // The dash layer must hold no paths at all.
            Assert.Empty(Paths(tokens, "/MC4"));
            var outlines = Paths(tokens, "/MC5");
            Assert.Equal(2, outlines.Count);
            for (int i = 0; i < 2; i++)
            {
                var o = outlines[i];
                // The box tops are at 10 and 100 mm.
                float top = 10 + 90 * i;
                // One closed path along the border only: the fold inside is left out.
                Assert.Equal(o.First(), o.Last());
                // Every point must lie on one of the four border lines; the fold at x = 60 could
                // only touch them at its two ends.
                Assert.All(o, p => Assert.True(p.X == 10 || p.X == 110 || p.Y == top || p.Y == top + 50, p.ToString()));
                // The path's bounding box must be exactly the 100 x 50 box at its place.
                Assert.Equal(new RectangleF(10, top, 100, 50), RectangleF.FromLTRB(o.Min(p => p.X), o.Min(p => p.Y), o.Max(p => p.X), o.Max(p => p.Y)));
            }
        }

        [Fact]
        public void SettingsAreKeptPerUserAndBlankValuesKeepTheStoredOnes()
        {
            // The signed-in user is saved and restored in finally, because other tests in the
            // WcfServer collection read it.
            var saved = Connect2WCF.Connect2WCF.User;
            // Fresh user codes on each run keep values stored by earlier runs from being read
            // back.
            string u1 = "T" + Guid.NewGuid().ToString("N"), u2 = u1 + "b";
            try
            {
                Connect2WCF.Connect2WCF.User = new UserCode { Code1 = u1 };
                XmlFile.SaveSet("btnMlIcon", "mImage2", "5");
                Connect2WCF.Connect2WCF.User = new UserCode { Code1 = u2 };
                XmlFile.SaveSet("btnMllist", "mImage3", "1");
                Connect2WCF.Connect2WCF.User = new UserCode { Code1 = u1 };
                // A blank show type and a null image keep u1's stored values; only the zoom moves
                // from 5 to 7, as the assert below shows.
                XmlFile.SaveSet("", null, "7");

                string showType, image, zoom;
                XmlFile.LoadSet(out showType, out image, out zoom);
                Assert.Equal(new[] { "btnMlIcon", "mImage2", "7" }, new[] { showType, image, zoom });
                Connect2WCF.Connect2WCF.User = new UserCode { Code1 = u2 };
                XmlFile.LoadSet(out showType, out image, out zoom);
                Assert.Equal(new[] { "btnMllist", "mImage3", "1" }, new[] { showType, image, zoom });
                // A user with nothing stored gets the defaults.
                Connect2WCF.Connect2WCF.User = new UserCode { Code1 = u1 + "none" };
                XmlFile.LoadSet(out showType, out image, out zoom);
                // These values are the defaults; the show type matches what u2 stored, while the
                // image and zoom differ from it.
                Assert.Equal(new[] { "btnMllist", "mImage1", "3" }, new[] { showType, image, zoom });
            }
            finally
            {
                Connect2WCF.Connect2WCF.User = saved;
            }
        }

        [Fact]
        public void SortSolutionFillsTheSheetAndTurnsForTheOtherOrientation()
        {
            // Pairs of an upright and a turned box, the second nested straight above the first.
            var pair = new 方案();
            pair.ReadInfo("R180|y|0|0|0|0");
            // On a 100 x 60 sheet with 20 x 10 boxes, a 5 x 6 grid gives 30 places. The asserts
            // expect 15 R0 and 15 R180, with an R0 centre at (10, 5) and an R180 centre one box
            // height on, at (10, 15).
            var upright = NBaseSort.方案横排(pair, 100, 60, 20, 10);
            Assert.Equal(new[] { "R0", "R180" }, upright.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(15, upright["R0"].Count);
            Assert.Equal(15, upright["R180"].Count);
            Assert.Contains(new PointF(10, 5), upright["R0"]);
            Assert.Contains(new PointF(10, 15), upright["R180"]);

            // Laid out on the swapped sheet and turned back: every box centre stays on the sheet.
            var turned = NBaseSort.方案竖排(pair, 60, 100, 20, 10);
            // Keys are sorted as strings, so "270" comes before "90".
            Assert.Equal(new[] { "270", "90" }, turned.Keys.OrderBy(k => k).ToArray());
            Assert.Equal(30, turned.Values.Sum(v => v.Count));
            Assert.All(turned.Values.SelectMany(v => v), p => Assert.True(p.X > 0 && p.X < 60 && p.Y > 0 && p.Y < 100, p.ToString()));
        }

        [Fact]
        public void TextBeyondLatinIsWrittenWithTheFontOfTheProgramFolder()
        {
            // Takes a DejaVu Sans file from under /usr/share/fonts; First throws if none is
            // installed.
            string font = Directory.GetFiles("/usr/share/fonts", "DejaVuSans.ttf", SearchOption.AllDirectories).First();
            // The font goes to the program folder's Content\Font path, joined with backslashes,
            // under the name Sans.ttf.
            string dir = EprConfig.PackMageDir + "\\Content\\Font";
            Directory.CreateDirectory(dir);
            File.Copy(font, dir + "\\Sans.ttf", true);
            string file;
            try
            {
                // One report row whose value begins with U+0424 (Ф), a character outside Latin.
                file = Write(pdf => pdf.DataInReport(new List<KeyValuePair<string, string>> { new KeyValuePair<string, string>("Size", "\u0424 12") }));
            }
            finally
            {
                // The copied font is removed once the PDF is written, even if writing throws.
                File.Delete(dir + "\\Sans.ttf");
            }
            byte[] data = File.ReadAllBytes(file);
            File.Delete(file);
            // Each byte maps to one char, so the PDF's ASCII keywords and object numbers can be
            // searched as text.
            string text = new string(data.Select(b => (char)b).ToArray());
            // A Type0 font with Identity-H encoding, and no Arial base font, are expected.
            Assert.Contains("/Subtype /Type0", text);
            Assert.Contains("/Encoding /Identity-H", text);
            Assert.DoesNotContain("/BaseFont /Arial", text);
            // The ToUnicode map (the stream after "/ToUnicode n 0 R"'s object header) names the Ф glyph.
            int toUnicode = int.Parse(System.Text.RegularExpressions.Regex.Match(text, @"/ToUnicode (\d+) 0 R").Groups[1].Value);
            // The object is found by its number at the start of a line; start points just past its
            // 7-character "stream\n" keyword.
            int start = text.IndexOf("stream\n", text.IndexOf("\n" + toUnicode + " 0 obj")) + 7;
            // The stream's length comes from the first /Length after that object's header.
            int length = int.Parse(System.Text.RegularExpressions.Regex.Match(text.Substring(text.IndexOf("\n" + toUnicode + " 0 obj")), @"/Length (\d+)").Groups[1].Value);
            // The stream is inflated with SharpZipLib, and the map must list the code 0424.
            using (var z = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(new MemoryStream(data, start, length)))
            using (var r = new StreamReader(z))
                Assert.Contains("<0424>", r.ReadToEnd());
        }
    }
}
