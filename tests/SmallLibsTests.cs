using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Drawing;
using System.Text;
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
            Assert.Equal(new line(2, -5, 2, 5), res[0]);
            Assert.Equal(Tuple.Create(-2.0, -5.0, 2.0, 5.0), calculate.getArea(res));
        }

        [Fact]
        public void TransformsComposeInCallOrder()
        {
            Assert.Equal(TransformType.R180, EprTransform.GetTransformType(new List<TransformType> { TransformType.R90, TransformType.R90 }));
            Assert.Equal(TransformType.Y_R90, EprTransform.GetTransformType(new List<TransformType> { TransformType.R90, TransformType.X }));
            Assert.Equal(TransformType.R0, EprTransform.GetTransformType(new List<TransformType> { TransformType.X, TransformType.X }));
        }

        [Fact]
        public void GapBetweenLinesIsTakenOverTheirSharedSpan()
        {
            Assert.Equal(5.0, line.getDeltaX(new line(0, 0, 0, 10), new line(5, 2, 5, 8)), 6);
            Assert.Equal(-1.0, line.getDeltaX(new line(0, 0, 0, 10), new line(5, 20, 5, 30)));
            Assert.Equal(-1.0, line.getDeltaX(new line(0, 0, 10, 0), new line(0, 5, 10, 5)));
        }

        [Fact]
        public void BleedOutlineSurroundsTheBoxOutline()
        {
            const string box = "line:0,0,100,0;line:100,0,100,50;line:100,50,0,50;line:0,50,0,0;";
            var outline = GetRound.Round(box, "214", 5);
            var expected = new[] { new PointF(-5, -5), new PointF(105, -5), new PointF(105, 55), new PointF(-5, 55) };
            Assert.Equal(4, outline.Count);
            for (int i = 0; i < 4; i++)
            {
                Assert.Contains(outline, s => Near(s[0], expected[i]) && Near(s[1], expected[(i + 1) % 4]));
            }
            Assert.Empty(GetRound.Round(box, "213", 5));
        }

        private static bool Near(PointF a, PointF b)
        {
            return Math.Abs(a.X - b.X) < 0.01 && Math.Abs(a.Y - b.Y) < 0.01;
        }

        [Fact]
        public void PdfReaderReadsTheTextAndLinesOfAPage()
        {
            string file = Path.Combine(Path.GetTempPath(), "smalllibs-" + Guid.NewGuid() + ".pdf");
            File.WriteAllBytes(file, MakePdf("BT /F1 12 Tf 20 50 Td (Hello) Tj ET\n10 20 m 110 20 l S\n"));
            var tokens = new List<string>();
            float height = 0;
            var reader = new PdfReader(file);
            try
            {
                reader.StepReadLineExp = (t, h) => { tokens.Add(t); height = h; };
                Assert.False(reader.ReadData(true));
            }
            finally
            {
                reader.CloseFile();
                File.Delete(file);
            }
            Assert.Equal(100f, height);
            Assert.Contains("Hello", tokens);
            Assert.Equal(new[] { "10", "20", "m", "110", "20", "l", "S" }, tokens.Skip(tokens.IndexOf("ET") + 1).ToArray());
        }

        /// <summary>One page, 200 x 100, whose content stream is compressed (FlateDecode).</summary>
        private static byte[] MakePdf(string content)
        {
            byte[] stream = Belvotra.PackMage.FlateCompressZlib.FlateCompressZlib.Compress(Encoding.ASCII.GetBytes(content));
            var ms = new MemoryStream();
            var offsets = new List<long>();
            Action<string> w = s => { var b = Encoding.ASCII.GetBytes(s); ms.Write(b, 0, b.Length); };
            w("%PDF-1.4\n");
            offsets.Add(ms.Position);
            w("1 0 obj\n<< /Type /Catalog /Pages 2 0 R >>\nendobj\n");
            offsets.Add(ms.Position);
            w("2 0 obj\n<< /Type /Pages /Kids [3 0 R] /Count 1 >>\nendobj\n");
            offsets.Add(ms.Position);
            w("3 0 obj\n<< /Type /Page /Parent 2 0 R /MediaBox [0 0 200 100] /Contents 4 0 R >>\nendobj\n");
            offsets.Add(ms.Position);
            w("4 0 obj\n<< /Length " + stream.Length + " /Filter /FlateDecode >>\nstream\n");
            ms.Write(stream, 0, stream.Length);
            w("\nendstream\nendobj\n");
            long xref = ms.Position;
            w("xref\n0 5\n0000000000 65535 f \n");
            foreach (long o in offsets)
                w(o.ToString("0000000000") + " 00000 n \n");
            w("trailer\n<< /Size 5 /Root 1 0 R >>\nstartxref\n" + xref + "\n%%EOF\n");
            return ms.ToArray();
        }
    }
}
