/*
 * Tests small libraries: the line transforms, gap measure and bounding box in CaltaLor, the
 * composition of transforms in EprTransform, the bleed outline from GetRound, and PdfReader. The
 * PDF tests build a minimal one-page file with MakePdf and write it to a temporary file through
 * Open. Open runs the given action and then closes the reader and deletes the file even when an
 * assertion throws. Read sets StepReadLineExp so that every token of the page is collected. The
 * parser edge cases run on a Task with a 10-second wait, so a parse that never ends fails the test
 * instead of blocking the run.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
using System.Threading.Tasks;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.PdfReference.Read;
using CaltaLor;
using Xunit;

namespace Belvotra.PackMage.Tests
{
    public class SmallLibsTests
    {
        [Fact]
        public void CaltaLorTurnsALineSetAboutItsCentre()
        {
            var lines = new List<line> { new line(0, 0, 10, 0), new line(10, 0, 10, 4), new line(10, 4, 0, 4), new line(0, 4, 0, 0) };
            var res = calculate.getTransformLineExp(lines, TransformType.R90);
            // The expected lines put the turned set's centre at the origin: the edge (0,0)–(10,0)
            // is (−5,−2)–(5,−2) relative to the centre (5,2), and (x, y) → (−y, x) turns it into
            // (2,−5)–(2,5).
            Assert.Equal(new line(2, -5, 2, 5), res[0]);
            // The expected bounds run from (−2,−5) to (2,5), the 10 × 4 rectangle stood on end.
            Assert.Equal(Tuple.Create(-2.0, -5.0, 2.0, 5.0), calculate.getArea(res));
        }

        [Fact]
        public void TransformsComposeInCallOrder()
        {
            // Two quarter turns make a half turn, and two X transforms cancel to R0.
            Assert.Equal(TransformType.R180, EprTransform.GetTransformType(new List<TransformType> { TransformType.R90, TransformType.R90 }));
            Assert.Equal(TransformType.Y_R90, EprTransform.GetTransformType(new List<TransformType> { TransformType.R90, TransformType.X }));
            Assert.Equal(TransformType.R0, EprTransform.GetTransformType(new List<TransformType> { TransformType.X, TransformType.X }));
        }

        [Fact]
        public void GapBetweenLinesIsTakenOverTheirSharedSpan()
        {
            // Two vertical lines at x = 0 and x = 5 share the span y = 2..8, so the gap is 5;
            // lines with no shared span, or two horizontal lines, give −1.
            Assert.Equal(5.0, line.getDeltaX(new line(0, 0, 0, 10), new line(5, 2, 5, 8)), 6);
            Assert.Equal(-1.0, line.getDeltaX(new line(0, 0, 0, 10), new line(5, 20, 5, 30)));
            Assert.Equal(-1.0, line.getDeltaX(new line(0, 0, 10, 0), new line(0, 5, 10, 5)));
        }

        [Fact]
        public void BleedOutlineSurroundsTheBoxOutline()
        {
            const string box = "line:0,0,100,0;line:100,0,100,50;line:100,50,0,50;line:0,50,0,0;";
            // Box and bleed are line expressions; with "214" the outline is expected as four edges
            // pushed 5 outward, and with "213" as none.
            var outline = GetRound.Round(box, "214", 5);
            var expected = new[] { new PointF(-5, -5), new PointF(105, -5), new PointF(105, 55), new PointF(-5, 55) };
            Assert.Equal(4, outline.Count);
            for (int i = 0; i < 4; i++)
            {
                // Each expected edge must appear with its direction as given, in any position in
                // the list; (i + 1) % 4 wraps the last corner back to the first.
                Assert.Contains(outline, s => Near(s[0], expected[i]) && Near(s[1], expected[(i + 1) % 4]));
            }
            Assert.Empty(GetRound.Round(box, "213", 5));
        }

        private static bool Near(PointF a, PointF b)
        {
            // Both axes must agree within 0.01.
            return Math.Abs(a.X - b.X) < 0.01 && Math.Abs(a.Y - b.Y) < 0.01;
        }

        [Fact]
        public void PdfReaderReadsTheTextAndLinesOfAPage()
        {
            string file = Path.Combine(Path.GetTempPath(), "smalllibs-" + Guid.NewGuid() + ".pdf");
            // The content shows "Hello" in font F1, then strokes a path from (10,20) to (110,20).
            File.WriteAllBytes(file, MakePdf("BT /F1 12 Tf 20 50 Td (Hello) Tj ET\n10 20 m 110 20 l S\n"));
            var tokens = new List<string>();
            float height = 0;
            var reader = new PdfReader(file);
            try
            {
                // The callback receives each token together with the page height.
                reader.StepReadLineExp = (t, h) => { tokens.Add(t); height = h; };
                Assert.False(reader.ReadData(true));
            }
            finally
            {
                reader.CloseFile();
                File.Delete(file);
            }
            // The height comes from the default MediaBox of 0 0 200 100.
            Assert.Equal(100f, height);
            Assert.Contains("Hello", tokens);
            // The tokens after ET are the path's operands and operators, in stream order.
            Assert.Equal(new[] { "10", "20", "m", "110", "20", "l", "S" }, tokens.Skip(tokens.IndexOf("ET") + 1).ToArray());
        }

        [Fact]
        public void PdfReaderReadsAPageWhoseFontMapsRangesSeparatedBySpaces()
        {
            // A one-entry bfrange whose three hex fields are separated by spaces; it becomes
            // object 6, the ToUnicode stream of the Type0 font (object 5) that the page names as
            // F1.
            const string cmap = "1 beginbfrange\n<0003> <0003> <0020>\nendbfrange\n";
            var tokens = new List<string>();
            Read(MakePdf("BT /F1 12 Tf 20 50 Td (Hello) Tj ET\n", "/MediaBox [0 0 200 100] /Resources << /Font << /F1 5 0 R >> >>",
                "<< /Type /Font /Subtype /Type0 /BaseFont /Song /Encoding /Identity-H /ToUnicode 6 0 R >>",
                "<< /Length " + cmap.Length + " >>\nstream\n" + cmap + "endstream"), tokens);
            Assert.Contains("Hello", tokens);
        }

        [Fact]
        public void PdfReaderRebuildsABrokenXrefTakingTheLastCopyOfAnObject()
        {
            // An updated file whose cross-reference table is empty: the objects are found by
            // scanning, and page 3, written twice, counts in its later form.
            string pdf = new string(MakePdf("10 20 m 110 20 l S\n").Select(b => (char)b).ToArray());
            // Everything from the old xref on is dropped, and a second object 3 with a 300-wide
            // MediaBox is appended.
            pdf = pdf.Substring(0, pdf.IndexOf("xref\n"));
            pdf += "3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 300 100] /Contents 4 0 R >>\nendobj\n";
            // startxref takes the length before the xref text is added, which is the offset of the
            // "xref" keyword; the table lists no entries.
            pdf += "xref\n0 0\ntrailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n" + pdf.Length + "\n%%EOF\n";
            var tokens = new List<string>();
            var reader = Read(pdf.Select(c => (byte)c).ToArray(), tokens);
            // 300 comes only from the later copy of object 3; the first copy is 200 wide.
            Assert.Equal(300f, reader.Width);
            Assert.Equal(new[] { "10", "20", "m", "110", "20", "l", "S" }, tokens.ToArray());
        }

        [Fact]
        public void PdfDictionaryWithAnEmptyNameAndAnEscapedParenthesisIsParsed()
        {
            Open(MakePdf(""), reader =>
            {
                var parse = Task.Run(() => reader.ObjStrAnalyze("<< / 0 /Title (a\\) b) /Type /Page >>"));
                Assert.True(parse.Wait(10000), "the parse did not end");
                // The empty name is expected as the key "", the escaped parenthesis stays inside
                // the string value, and name values lose their slash.
                Assert.Equal("0", parse.Result[""]);
                Assert.Equal("(a\\) b)", parse.Result["Title"]);
                Assert.Equal("Page", parse.Result["Type"]);
            });
        }

        [Fact]
        public void PdfPageWithAnEmptyNameAndAnEscapedParenthesisIsRead()
        {
            // The same two cases are placed in the page's own dictionary and read through the
            // whole file.
            var read = Task.Run(() => Read(MakePdf("10 20 m 110 20 l S\n", "/ 0 /PieceTitle (a\\) b) /MediaBox [0 0 200 100]"), new List<string>()));
            Assert.True(read.Wait(10000), "the read did not end");
            Assert.Equal(200f, read.Result.Width);
        }

        /// <summary>Reads the PDF through a temporary file, collecting the page's tokens.</summary>
        private static PdfReader Read(byte[] pdf, List<string> tokens)
        {
            // The reader is returned after it is closed, so callers can still read results such as
            // Width.
            return Open(pdf, reader =>
            {
                reader.StepReadLineExp = (t, h) => tokens.Add(t);
                reader.ReadData(true);
            });
        }

        /// <summary>Opens the PDF from a temporary file for use, then closes and deletes the file.</summary>
        private static PdfReader Open(byte[] pdf, Action<PdfReader> use)
        {
            // The Guid gives each run its own file name, so tests never share a file.
            string file = Path.Combine(Path.GetTempPath(), "smalllibs-" + Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(file, pdf);
            var reader = new PdfReader(file);
            try
            {
                use(reader);
            }
            finally
            {
                reader.CloseFile();
                File.Delete(file);
            }
            return reader;
        }

        /// <summary>
        /// One page (by default 200 x 100) whose content stream is compressed (FlateDecode); page
        /// holds the page's entries besides its parent and contents, more the bodies of objects
        /// 5, 6 and on.
        /// </summary>
        private static byte[] MakePdf(string content, string page = "/MediaBox [0 0 200 100]", params string[] more)
        {
            byte[] stream = Belvotra.PackMage.FlateCompressZlib.FlateCompressZlib.Compress(Encoding.ASCII.GetBytes(content));
            var ms = new MemoryStream();
            var offsets = new List<long>();
            Action<string> w = s => { var b = Encoding.ASCII.GetBytes(s); ms.Write(b, 0, b.Length); };
            w("%PDF-1.4\n");
            // Before each object, its byte offset is recorded for the xref table in object order.
            offsets.Add(ms.Position);
            w("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            offsets.Add(ms.Position);
            w("2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n");
            offsets.Add(ms.Position);
            w("3 0 obj\n<< /Type /Page /Parent 2 0 R " + page + " /Contents 4 0 R >>\nendobj\n");
            offsets.Add(ms.Position);
            w("4 0 obj\n<< /Length " + stream.Length + " /Filter /FlateDecode >>\nstream\n");
            ms.Write(stream, 0, stream.Length);
            w("\nendstream\nendobj\n");
            for (int i = 0; i < more.Length; i++)
            {
                offsets.Add(ms.Position);
                // Extra bodies are numbered from object 5 onward.
                w((i + 5) + " 0 obj\n" + more[i] + "\nendobj\n");
            }
            long xref = ms.Position;
            // The subsection starts at object 0 and counts the free head entry (generation 65535)
            // plus one entry per offset; four objects and two extras give "0 7".
            w("xref\n0 " + (offsets.Count + 1) + "\n0000000000 65535 f \n");
            foreach (long o in offsets)
                w(o.ToString("0000000000") + " 00000 n \n");
            // /Size matches the entry count, and startxref gives the byte position of the "xref"
            // keyword.
            w("trailer\n<< /Size " + (offsets.Count + 1) + " /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }
    }
}
