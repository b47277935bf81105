using System.IO;

namespace Belvotra.PackMage.PdfReference.Code
{
    /// <summary>
    /// The PDF /LZWDecode filter: codes of 9 to 12 bits, most significant bit first; 256 clears
    /// the table, 257 ends the data, and the code width grows one code early (EarlyChange 1).
    /// </summary>
    public class LZWDecoder
    {
        private const int ClearTable = 256;
        private const int EndOfData = 257;

        private byte[][] table;
        private int tableSize;
        private int codeLength;
        private byte[] data;
        private int bytePointer;
        private int nextData;
        private int nextBits;

        public void decode(byte[] data, Stream outs)
        {
            this.data = data;
            bytePointer = 0;
            nextData = 0;
            nextBits = 0;
            InitTable();
            byte[] old = null;
            int code;
            while ((code = NextCode()) != EndOfData)
            {
                if (code == ClearTable)
                {
                    InitTable();
                    code = NextCode();
                    if (code == EndOfData)
                        break;
                    Write(outs, table[code]);
                    old = table[code];
                }
                else if (old == null)
                {
                    // The stream did not start with a clear code: the table is still the first one.
                    Write(outs, table[code]);
                    old = table[code];
                }
                else if (code < tableSize)
                {
                    byte[] s = table[code];
                    Write(outs, s);
                    Add(old, s[0]);
                    old = s;
                }
                else
                {
                    // The code about to be made: the previous string and its own first byte.
                    byte[] s = Join(old, old[0]);
                    Write(outs, s);
                    Add(old, old[0]);
                    old = s;
                }
            }
        }

        private void InitTable()
        {
            table = new byte[4096][];
            for (int i = 0; i < 256; i++)
                table[i] = new byte[] { (byte)i };
            tableSize = 258;
            codeLength = 9;
        }

        private void Add(byte[] prefix, byte b)
        {
            if (tableSize < 4096)
                table[tableSize++] = Join(prefix, b);
            if (tableSize >= 511 && tableSize < 1023)
                codeLength = 10;
            else if (tableSize >= 1023 && tableSize < 2047)
                codeLength = 11;
            else if (tableSize >= 2047)
                codeLength = 12;
        }

        private static byte[] Join(byte[] prefix, byte b)
        {
            byte[] s = new byte[prefix.Length + 1];
            prefix.CopyTo(s, 0);
            s[prefix.Length] = b;
            return s;
        }

        private static void Write(Stream outs, byte[] s)
        {
            outs.Write(s, 0, s.Length);
        }

        /// <summary>The next code, or EndOfData when the bytes run out.</summary>
        private int NextCode()
        {
            while (nextBits < codeLength)
            {
                if (bytePointer >= data.Length)
                    return EndOfData;
                nextData = (nextData << 8) | data[bytePointer++];
                nextBits += 8;
            }
            int code = (nextData >> (nextBits - codeLength)) & ((1 << codeLength) - 1);
            nextBits -= codeLength;
            nextData &= (1 << nextBits) - 1;
            return code;
        }
    }
}
