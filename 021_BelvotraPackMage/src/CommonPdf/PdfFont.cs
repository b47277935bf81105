using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Belvotra.PackMage.Common;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Belvotra.PackMage.CommonPdf
{
    /// <summary>
    /// The text font of the PDF writer. When the program's Content\Font folder holds a TrueType
    /// font, PdfCreate embeds it as a CID font (Type0, Identity-H: the FontFile2 stream, its
    /// descriptor, the CIDFontType2 with the widths of the glyphs used, and a ToUnicode map), so
    /// characters beyond Latin such as Ф print; text is then written as two-byte glyph numbers.
    /// Without a font file every answer of the embedding steps is null, PdfCreate falls back to
    /// the standard Arial font in WinAnsi encoding, and text is written as WinAnsi bytes.
    /// </summary>
    public class PdfFont
    {
        private byte[] _fontFile;
        private string _name;
        private int _unitsPerEm = 1000;
        private short[] _bbox = new short[4];
        private short _ascent, _descent;
        private ushort[] _advance = new ushort[0];
        private readonly Dictionary<char, ushort> _glyphs = new Dictionary<char, ushort>();
        /// <summary>The glyphs written so far, with the character each stands for.</summary>
        private readonly SortedDictionary<ushort, char> _used = new SortedDictionary<ushort, char>();

        /// <summary>Loads the first TrueType font of Content\Font, if there is one.</summary>
        public void ReadCharFile()
        {
            _fontFile = null;
            _glyphs.Clear();
            _used.Clear();
            try
            {
                string dir = EprConfig.PackMageDir + "\\Content\\Font";
                if (!Directory.Exists(dir)) return;
                string file = Directory.GetFiles(dir, "*.ttf").OrderBy(f => f).FirstOrDefault();
                if (file == null) return;
                byte[] data = File.ReadAllBytes(file);
                if (ReadTables(data))
                {
                    _fontFile = data;
                    _name = new string(Path.GetFileNameWithoutExtension(file).Where(char.IsLetterOrDigit).ToArray());
                }
            }
            catch (Exception ex)
            {
                _fontFile = null;
                FileWriteClass.AddError(ex, "PdfFont.ReadCharFile");
            }
        }

        #region TrueType tables
        private static int U16(byte[] d, int p) { return (d[p] << 8) | d[p + 1]; }
        private static short S16(byte[] d, int p) { return (short)U16(d, p); }
        private static int U32(byte[] d, int p) { return (d[p] << 24) | (d[p + 1] << 16) | (d[p + 2] << 8) | d[p + 3]; }

        /// <summary>Reads head, hhea, hmtx and the Unicode cmap (format 4); false when one is missing.</summary>
        private bool ReadTables(byte[] d)
        {
            var tables = new Dictionary<string, int>();
            int n = U16(d, 4);
            for (int i = 0; i < n; i++)
            {
                int rec = 12 + 16 * i;
                tables[Encoding.ASCII.GetString(d, rec, 4)] = U32(d, rec + 8);
            }
            int head, hhea, hmtx, cmap;
            if (!tables.TryGetValue("head", out head) || !tables.TryGetValue("hhea", out hhea) ||
                !tables.TryGetValue("hmtx", out hmtx) || !tables.TryGetValue("cmap", out cmap))
                return false;
            _unitsPerEm = U16(d, head + 18);
            for (int i = 0; i < 4; i++) _bbox[i] = S16(d, head + 36 + 2 * i);
            _ascent = S16(d, hhea + 4);
            _descent = S16(d, hhea + 6);
            int metrics = U16(d, hhea + 34);
            _advance = new ushort[metrics];
            for (int i = 0; i < metrics; i++) _advance[i] = (ushort)U16(d, hmtx + 4 * i);

            int sub = -1;
            for (int i = 0, count = U16(d, cmap + 2); i < count; i++)
            {
                int rec = cmap + 4 + 8 * i;
                int platform = U16(d, rec), encoding = U16(d, rec + 2), off = cmap + U32(d, rec + 4);
                if (U16(d, off) == 4 && (platform == 3 && encoding == 1 || platform == 0)) { sub = off; break; }
            }
            if (sub < 0) return false;
            int segX2 = U16(d, sub + 6);
            int ends = sub + 14, starts = ends + segX2 + 2, deltas = starts + segX2, ranges = deltas + segX2;
            for (int s = 0; s < segX2 / 2; s++)
            {
                int end = U16(d, ends + 2 * s), start = U16(d, starts + 2 * s);
                int delta = U16(d, deltas + 2 * s), rangeAt = ranges + 2 * s, range = U16(d, rangeAt);
                for (int c = start; c <= end && c < 0xFFFF; c++)
                {
                    int g = range == 0 ? c + delta : U16(d, rangeAt + range + 2 * (c - start));
                    if (range != 0 && g != 0) g += delta;
                    g &= 0xFFFF;
                    if (g != 0) _glyphs[(char)c] = (ushort)g;
                }
            }
            return true;
        }

        private int Width(ushort glyph)
        {
            if (_advance.Length == 0) return 0;
            return _advance[Math.Min(glyph, _advance.Length - 1)] * 1000 / _unitsPerEm;
        }

        private int Scale(int v) { return v * 1000 / _unitsPerEm; }
        #endregion

        /// <summary>The font file for the FontFile2 stream; null without a font.</summary>
        public byte[] FontFile2() { return _fontFile; }

        /// <summary>
        /// The compressed ToUnicode CMap of the glyphs used, one char per byte; null without a font.
        /// </summary>
        public char[] GetToUnicode()
        {
            if (_fontFile == null) return null;
            var sb = new StringBuilder();
            sb.Append("/CIDInit /ProcSet findresource begin\n12 dict begin\nbegincmap\n");
            sb.Append("/CIDSystemInfo << /Registry (Adobe) /Ordering (UCS) /Supplement 0 >> def\n");
            sb.Append("/CMapName /Adobe-Identity-UCS def\n/CMapType 2 def\n");
            sb.Append("1 begincodespacerange\n<0000> <FFFF>\nendcodespacerange\n");
            var pairs = _used.ToList();
            for (int i = 0; i < pairs.Count; i += 100)
            {
                var part = pairs.Skip(i).Take(100).ToList();
                sb.Append(part.Count).Append(" beginbfchar\n");
                foreach (var p in part)
                    sb.AppendFormat("<{0:X4}> <{1:X4}>\n", p.Key, (int)p.Value);
                sb.Append("endbfchar\n");
            }
            sb.Append("endcmap\nCMapName currentdict /CMap defineresource pop\nend\nend\n");
            byte[] packed = Deflate(Encoding.ASCII.GetBytes(sb.ToString()));
            return packed.Select(b => (char)b).ToArray();
        }

        private static byte[] Deflate(byte[] data)
        {
            using (var ms = new MemoryStream())
            {
                using (var z = new DeflaterOutputStream(ms)) z.Write(data, 0, data.Length);
                return ms.ToArray();
            }
        }

        /// <summary>The CIDFontType2 object after its number, with the widths of the glyphs used.</summary>
        public string GetCIDFontType2(int fontDescriptor)
        {
            if (_fontFile == null) return null;
            var w = new StringBuilder();
            foreach (ushort g in _used.Keys)
                w.AppendFormat("{0} [{1}] ", g, Width(g));
            return string.Format(" 0 obj\r\n<<\r\n/Type /Font\r\n/Subtype /CIDFontType2\r\n/BaseFont /{0}\r\n" +
                "/CIDSystemInfo << /Registry (Adobe) /Ordering (Identity) /Supplement 0 >>\r\n/FontDescriptor {1} 0 R\r\n" +
                "/CIDToGIDMap /Identity\r\n/DW {2}\r\n/W [{3}]\r\n>>\r\nendobj\r\n", _name, fontDescriptor, Width(0), w);
        }

        /// <summary>The FontDescriptor object after its number, pointing at the FontFile2 stream.</summary>
        public string GetFontDescriptor(int fontFile2)
        {
            if (_fontFile == null) return null;
            return string.Format(" 0 obj\r\n<<\r\n/Type /FontDescriptor\r\n/FontName /{0}\r\n/Flags 32\r\n/FontBBox [{1} {2} {3} {4}]\r\n" +
                "/ItalicAngle 0\r\n/Ascent {5}\r\n/Descent {6}\r\n/CapHeight {5}\r\n/StemV 80\r\n/FontFile2 {7} 0 R\r\n>>\r\nendobj\r\n",
                _name, Scale(_bbox[0]), Scale(_bbox[1]), Scale(_bbox[2]), Scale(_bbox[3]), Scale(_ascent), Scale(_descent), fontFile2);
        }

        /// <summary>The Type0 font object after its number (the F0 the pages use).</summary>
        public string GetFontBaseType(int cidFontType2, int toUnicode)
        {
            if (_fontFile == null) return null;
            return string.Format(" 0 obj\r\n<<\r\n/Type /Font\r\n/Subtype /Type0\r\n/BaseFont /{0}\r\n/Encoding /Identity-H\r\n" +
                "/DescendantFonts [{1} 0 R]\r\n/ToUnicode {2} 0 R\r\n>>\r\nendobj\r\n", _name, cidFontType2, toUnicode);
        }

        /// <summary>
        /// Converts a line of text to the bytes of a PDF literal string: two-byte glyph numbers of
        /// the embedded font, or WinAnsi (code page 1252) codes for the standard font; the
        /// backslash and both parentheses are escaped.
        /// </summary>
        public char[] ConvertToOutput(string s)
        {
            IEnumerable<byte> bytes;
            if (_fontFile == null)
                bytes = Encoding.GetEncoding(1252).GetBytes(s);
            else
            {
                var list = new List<byte>();
                foreach (char c in s)
                {
                    ushort g;
                    if (!_glyphs.TryGetValue(c, out g)) g = 0;
                    if (g != 0) _used[g] = c;
                    list.Add((byte)(g >> 8));
                    list.Add((byte)g);
                }
                bytes = list;
            }
            var sb = new StringBuilder();
            foreach (byte b in bytes)
            {
                if (b == (byte)'(' || b == (byte)')' || b == (byte)'\\')
                    sb.Append('\\');
                // A bare line end inside a string would be read as a newline, so it is escaped.
                if (b == 13) sb.Append("\\r");
                else if (b == 10) sb.Append("\\n");
                else sb.Append((char)b);
            }
            return sb.ToString().ToCharArray();
        }
    }
}
