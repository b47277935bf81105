/*
 * Converts between bytes and the ASCII base-85 text of the PDF filter. Decode gathers five digits
 * into one 32-bit value and writes its four bytes through WriteTuple, padding a short last group.
 * Encode turns each four bytes into five digits, or fewer for a short tail, and ends with "~>" but
 * writes no "<~".
 */
using System;
using System.IO;
using System.Text;

namespace Belvotra.PackMage.PdfReference.Code
{
    /// <summary>
    /// The ASCII base-85 text form of the PDF /ASCII85Decode filter: four bytes to five characters
    /// from '!' to 'u', 'z' for four zero bytes, and "~>" at the end.
    /// </summary>
    public class Ascii85
    {
        public byte[] Decode(string s)
        {
            MemoryStream outs = new MemoryStream();
            // The "<~" opening is optional and the first "~>" ends the data; with no "~>" the
            // whole string is read.
            int start = s.StartsWith("<~") ? 2 : 0;
            int end = s.IndexOf("~>", start, StringComparison.Ordinal);
            if (end < 0) end = s.Length;
            long tuple = 0;
            int count = 0;
            for (int i = start; i < end; i++)
            {
                char c = s[i];
                if (char.IsWhiteSpace(c) || c == '\0')
                    continue;
                // 'z' is taken only between groups; inside a group it fails the range check below
                // and throws.
                if (c == 'z' && count == 0)
                {
                    outs.Write(new byte[4], 0, 4);
                    continue;
                }
                if (c < '!' || c > 'u')
                    throw new FormatException("Illegal character in ASCII85 data: " + c);
                tuple = tuple * 85 + (c - '!');
                if (++count == 5)
                {
                    WriteTuple(outs, tuple, 4);
                    tuple = 0;
                    count = 0;
                }
            }
            if (count == 1)
                throw new FormatException("Illegal length of ASCII85 data.");
            if (count > 1)
            {
                // A last group of n characters is padded with 'u' and gives n - 1 bytes.
                for (int i = count; i < 5; i++)
                    tuple = tuple * 85 + 84;
                // Example: "!!" pads to 84·85²+84·85+84 = 614124, whose top byte, 0, is the one
                // byte written; Encode gives "!!" for the single byte 0.
                WriteTuple(outs, tuple, count - 1);
            }
            return outs.ToArray();
        }

        public string Encode(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            char[] group = new char[5];
            for (int i = 0; i < data.Length; i += 4)
            {
                int n = Math.Min(4, data.Length - i);
                long tuple = 0;
                for (int j = 0; j < 4; j++)
                    tuple = (tuple << 8) | (j < n ? data[i + j] : (byte)0);
                // Only a full group of zero bytes becomes 'z'; a short tail of zeros is written as
                // digits.
                if (tuple == 0 && n == 4)
                {
                    sb.Append('z');
                    continue;
                }
                // Digits are filled from the last, so group[0] is the most significant.
                for (int j = 4; j >= 0; j--)
                {
                    group[j] = (char)('!' + tuple % 85);
                    tuple /= 85;
                }
                // A short tail was padded with zero bytes, and only its first n + 1 digits are
                // kept, which Decode's 'u' padding turns back into n bytes.
                sb.Append(group, 0, n + 1);
            }
            sb.Append("~>");
            return sb.ToString();
        }

        /// <summary>
        /// Writes the top bytes of the 32-bit value, most significant first, so a short group keeps
        /// its leading bytes.
        /// </summary>
        private static void WriteTuple(Stream outs, long tuple, int bytes)
        {
            for (int i = 0; i < bytes; i++)
                outs.WriteByte((byte)(tuple >> (24 - 8 * i)));
        }
    }
}
