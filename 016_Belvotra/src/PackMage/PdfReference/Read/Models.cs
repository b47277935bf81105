/*
 * Plain data holders for parsed PDF values: a font's name, encoding, code-to-character map and
 * font file bytes, and the fields of a trailer. Both are structs, so assignment copies the fields,
 * but the arrays and the dictionary stay shared.
 */
using System.Collections.Generic;


namespace Belvotra.PackMage.PdfReference.Read
{
    public struct PdfFont
    {
        public string BaseFont;
        public string Encoding;
        public Dictionary<int, char> ToUnicode;
        public byte[] FontFile2;
    }
    struct Trailer
    {
        public int Size;
        public long Prev;
        public string Root;
        public string Encrypt;
        public string Info;
        public string[] ID;
        public long XRefStm;

        public int[] Index;
        public int[] W;
    }
}
