using System;
using System.Text;

namespace Belvotra.PackMage.CommonPdf
{
    /// <summary>
    /// The text font of the PDF writer. PdfCreate first asks it for an embedded CID font
    /// (Font1Create: ToUnicode, CIDFontType2, FontDescriptor, FontFile2); when it has no font file
    /// those answers are null and PdfCreate falls back to the standard Arial font in WinAnsi
    /// encoding, which ConvertToOutput then writes for.
    /// </summary>
    public class PdfFont
    {
        private byte[] _fontFile;

        /// <summary>Loads the font data used for the page text; none is shipped, so the standard font is used.</summary>
        public void ReadCharFile()
        {
            _fontFile = null;
        }

        public byte[] FontFile2() { return _fontFile; }

        public char[] GetToUnicode() { return _fontFile == null ? null : new char[0]; }

        public string GetCIDFontType2(int fontDescriptor) { return null; }

        public string GetFontDescriptor(int fontFile2) { return null; }

        public string GetFontBaseType(int cidFontType2, int toUnicode) { return null; }

        /// <summary>
        /// Converts a line of text to the bytes of a PDF literal string for the font: WinAnsi
        /// (code page 1252) codes, with the backslash and both parentheses escaped.
        /// </summary>
        public char[] ConvertToOutput(string s)
        {
            byte[] bytes = Encoding.GetEncoding(1252).GetBytes(s);
            StringBuilder sb = new StringBuilder(bytes.Length);
            foreach (byte b in bytes)
            {
                if (b == (byte)'(' || b == (byte)')' || b == (byte)'\\')
                    sb.Append('\\');
                sb.Append((char)b);
            }
            return sb.ToString().ToCharArray();
        }
    }
}
