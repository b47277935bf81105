/*
 * Filters that turn PDF stream data back into raw bytes: Flate, ASCIIHex, ASCII85 and LZW. Each
 * method decodes the whole input into an in-memory stream and returns the bytes. ASCII85 is
 * handled three ways: an encoder and decoder in EnCodeClass, wrappers around Ascii85 in
 * Decode85_2, and a decoder in Decode85Class. Decode85Class keeps its output buffer and write
 * position in fields across one decode, so the static Decode85 wrapper creates a new instance for
 * every call.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Security.Cryptography;
using Belvotra.PackMage.FlateCompressZlib;


namespace Belvotra.PackMage.PdfReference.Code
{
    public static class EnCodeClass
    {
        /// <summary>
        /// Compression/decompression filters
        /// </summary>

        public static byte[] FlateDecode(byte[] inb)
        {
            // A strict pass runs first and gives null on any inflate error. Only then does the
            // lenient pass run and keep whatever was inflated before the failure.
            byte[] rt = FlateDecode(inb, true);
            if (rt == null)
                return FlateDecode(inb, false);
            else
                return rt;
        }
        private static byte[] FlateDecode(byte[] inb, bool strict)
        {
            MemoryStream instream = new MemoryStream(inb);
            // InflaterInputStream comes from SharpZipLib and reads zlib-wrapped deflate data from
            // the memory stream.
            ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream inf = new ICSharpCode.SharpZipLib.Zip.Compression.Streams.InflaterInputStream(instream);
            MemoryStream outstream = new MemoryStream();

            // The lenient pass reads one byte at a time, so every byte inflated before an
            // exception has already been written to outstream.
            byte[] buffer = new byte[strict ? 4092 : 1];
            try
            {
                int l;
                while ((l = inf.Read(buffer, 0, buffer.Length)) > 0)
                {
                    outstream.Write(buffer, 0, l);
                }

                inf.Close();
                outstream.Close();
                // MemoryStream.ToArray still works after Close, so closing first does not lose the
                // data.
                return outstream.ToArray();
            }
            catch (Exception e)
            {
                e.GetType();
                if (strict)
                    return (null);
                // The bytes returned here are a possibly truncated prefix of the full output.
                return (outstream.ToArray());
            }
        }

        /// <summary>
        /// Reads hex digit pairs until '&gt;' and skips white space. An odd digit count pads the
        /// last nibble with zero, so "4&gt;" gives 0x40 and "41 42&gt;" gives 0x41 0x42.
        /// </summary>
        public static byte[] ASCIIHexDecode(byte[] inb)
        {
            MemoryStream outs = new MemoryStream();
            // high is true while the next digit is the upper nibble of a byte, and first holds
            // that nibble until its partner arrives.
            bool high = true;
            int first = 0;

            for (int i = 0; i < inb.Length; i++)
            {
                int c = inb[i] & 0xff;
                if (c == '>')
                    break;
                else if (CommonClass.IsSpace(c))
                    continue;
                int n = CommonClass.GetHex(c);
                if (n == -1)
                    throw (new Exception("Illegal character in ASCIIHexDecode."));

                if (high)
                    first = n;
                else
                    outs.WriteByte((byte)((first << 4) + n));

                high = !high;
            }
            if (!high)
                outs.WriteByte((byte)(first << 4));

            return outs.ToArray();
        }
        /// <summary>
        /// Reads groups of five characters, each from '!' to 'u' and worth 0 to 84. Each group is
        /// read as a base-85 number and written as four big-endian bytes. Decoding stops at
        /// "~&gt;".
        /// </summary>
        public static byte[] ASCII85Decode(byte[] inb)
        {
            MemoryStream outs = new MemoryStream();
            int state = 0;
            int[] chn = new int[5];

            for (int k = 0; k < inb.Length; ++k)
            {
                int ch = inb[k] & 0xff;

                // finish at end-of-data '~>'
                if (ch == '~' && k + 1 < inb.Length && (inb[k + 1] & 0xff) == '>')
                    break;
                // ignore white space
                if (CommonClass.IsSpace(ch))
                    continue;

                // 'z' means four zero bytes
                if (ch == 'z' && state == 0)
                {
                    outs.WriteByte((byte)0);
                    outs.WriteByte((byte)0);
                    outs.WriteByte((byte)0);
                    outs.WriteByte((byte)0);
                }
                else
                {

                    if (ch < '!' || ch > 'u')
                        throw (new Exception("Illegal character in ASCII85Decode."));

                    chn[state++] = ch - '!';
                    if (state == 5)
                    {
                        state = 0; int r = 0;
                        // launch out a word of four bytes
                        for (int j = 0; j < 5; ++j)
                            r = r * 85 + chn[j];
                        outs.WriteByte((byte)(r >> 24));
                        outs.WriteByte((byte)(r >> 16));
                        outs.WriteByte((byte)(r >> 8));
                        outs.WriteByte((byte)r);
                    }
                }
            }
            // A single leftover character cannot stand for even one byte, so it is rejected.
            if (state == 1)
                throw (new Exception("Illegal length in ASCII85Decode."));

            int rt = 0;
            // Missing digits are padded with 84 ('u'). A tail of n characters then yields n-1
            // bytes, written from the high end of the padded value.
            for (int j = 0; j < 5; ++j)
                rt = rt * 85 + (j < state ? chn[j] : 84);
            if (state > 0)
            {
                int[] chr = new int[4];
                for (int n = 0; n < 4; ++n)
                {
                    chr[(3 - n)] = rt & 0xff;
                    rt = rt >> 8;
                    if (rt == 0)
                        break;
                }
                for (int n = 0; n < state - 1; ++n)
                    outs.WriteByte((byte)chr[n]);
            }

            return outs.ToArray();
        }

        /// <summary>
        /// Packs each four input bytes into a big-endian word and writes it as five base-85 digits
        /// offset by '!'. An all-zero word is written as 'z' (byte 122). The output ends with
        /// "~&gt;".
        /// </summary>
        public static byte[] ASCII85Code(byte[] inb)
        {
            MemoryStream outs = new MemoryStream();
            int state = 0;
            long word = 0;
            long[] chn = new long[4];
            long[] chs = new long[5];

            for (int k = 0; k < inb.Length; k++)
            {
                chn[state] = (int)inb[k] & 0xff; state++;
                if (state == 4)
                {
                    state = 0;
                    word = (chn[0] << 24) + (chn[1] << 16) + (chn[2] << 8) + chn[3];
                    if (word == 0)
                    {
                        outs.WriteByte((byte)122);
                    }
                    else
                    {
                        // The array is recreated for each word, so leading digits left unset by
                        // the early break stay zero. For example, bytes 0,0,0,1 give digits
                        // 0,0,0,0,1, written as "!!!!\"".
                        chs = new long[5];
                        for (int n = 0; n < 5; ++n)
                        {
                            chs[(4 - n)] = word % 85;
                            word = (word - chs[(4 - n)]) / 85;
                            if (word == 0)
                                break;
                        }
                        outs.WriteByte((byte)(chs[0] + '!'));
                        outs.WriteByte((byte)(chs[1] + '!'));
                        outs.WriteByte((byte)(chs[2] + '!'));
                        outs.WriteByte((byte)(chs[3] + '!'));
                        outs.WriteByte((byte)(chs[4] + '!'));
                    }
                }

            }
            word = 0;
            // A tail of 1 to 3 bytes is zero-padded to a full word, and only state+1 digits are
            // written. One byte 0x41 gives 0x41000000, written as two characters.
            for (int i = 0; i < 4; ++i)
                word = word * 256 + (i < state ? chn[i] : 0);
            if (state > 0)
            {
                chs = new long[5];
                for (int i = 0; i < 5; ++i)
                {
                    chs[(4 - i)] = word % 85;
                    word = (word - chs[(4 - i)]) / 85 ;
                    if (word == 0)
                        break;
                }
                for (int i = 0; i < state + 1; ++i)
                    outs.WriteByte((byte)(chs[i] + '!'));
            }
            outs.WriteByte((byte)'~');
            outs.WriteByte((byte)'>');
            return outs.ToArray();

        }


        /// <summary>
        /// The decoding itself is done by LZWDecoder.decode, which writes into the memory stream
        /// that is returned here.
        /// </summary>
        public static byte[] LZWDecode(byte[] inb)
        {
            MemoryStream outs = new MemoryStream();
            LZWDecoder lzw = new LZWDecoder();
            lzw.decode(inb, outs);
            return (outs.ToArray());
        }
    }
}



namespace Belvotra.PackMage.PdfReference.Code
{
    /// <summary>
    /// Static entry points that create a new Ascii85 object on each call and pass the input to it.
    /// </summary>
    public class Decode85_2
    {

        public static byte[] Decode(string inStream)
        {
            Ascii85 a = new Ascii85();
            return a.Decode(inStream);
        }
        public static string Encode(byte[] inStream)
        {
            Ascii85 a = new Ascii85();
            return a.Encode(inStream);
        }
    }
}



namespace Belvotra.PackMage.PdfReference.Code
{
    internal class Decode85Class
    {

        /// <summary>
        /// Place values of the five digits in a group, most significant first.
        /// </summary>
        private int[] pow85 = new int[5] { 85 * 85 * 85 * 85, 85 * 85 * 85, 85 * 85, 85, 1 };
        private int idx = 0;
        private byte[] outdata;

        /// <summary>
        /// Writes the top num bytes of tuple, most significant first, at idx and moves idx forward.
        /// For num 2 it writes bits 31..24 and then bits 23..16.
        /// </summary>
        private void wput(int tuple, int num)
        {
            for (int i = 0; i < num; i++)
            {
                outdata[idx + i] = (byte)(tuple >> (24 - 8 * i));
            }
            idx += num;
        }
        /// <summary>
        /// Adds each digit into tuple at its place value, so no multiplication is needed when a
        /// group completes. White space and other bytes outside '!'..'u' are skipped without error.
        /// </summary>
        private void Decode85(byte[] Bt)
        {
            byte ch, ch1;
            int tuple = 0;
            int counter = 0;
            for (int k = 0; !(k > Bt.Length - 1); k++)
            {
                ch = Bt[k];
                switch (ch)
                {
                    case (byte)'z':
                        // 'z' inside a partly read group is ignored rather than expanded.
                        if (counter != 0) break;
                        wput(0, 4);
                        break;
                    case (byte)'~':
                        if (k + 1 > Bt.Length - 1) break;
                        ch1 = Bt[k + 1];
                        if (ch1 == (byte)'>')
                        {
                            // A partial group of counter digits yields counter-1 bytes. Adding one
                            // unit of the last present digit's weight rounds the truncated value
                            // up, instead of padding with 'u'.
                            if (counter > 0)
                            {
                                counter--;
                                tuple = tuple + pow85[counter];
                                wput(tuple, counter);
                            }
                        }
                        break;
                    case 0:
                    case 9:
                    case 10:
                    case 13:
                    case 12:
                    case (byte)' ':
                        break;
                    default:
                        if ((ch < '!') || (ch > 'u'))
                            break;
                        tuple = tuple + pow85[counter] * (ch - (byte)'!');
                        counter = counter + 1;
                        if (counter == 5)
                        {
                            wput(tuple, 4);
                            tuple = 0;
                            counter = 0;
                        }
                        break;
                }

            }
        }
        /// <summary>
        /// Sizes outdata before decoding. Every 'z' expands to four bytes, and every other five
        /// input bytes give at most four, so input length + 4 * count is an upper bound.
        /// </summary>
        public byte[] Decode(byte[] inStream)
        {
            int count = 0;
            for (int i = 0; !(i > inStream.Length - 1); i++)
            {
                if (inStream[i] == (byte)'z') count++;
            }
            // Reset for each call, because outdata and idx are instance state shared with wput and
            // Decode85.
            outdata = new byte[inStream.Length + 4 * count];
            idx = 0;
            this.Decode85(inStream);
            // Only the idx bytes actually written are copied out of the oversized buffer.
            byte[] result = new byte[idx];
            Array.Copy(outdata, result, idx);
            return result;
        }
    }
    public class Decode85
    {
        /// <summary>
        /// A fresh instance per call keeps the buffer and position state of separate decodes apart.
        /// </summary>
        public static byte[] Decode(byte[] inStream)
        {
            Decode85Class decode = new Decode85Class();
            return decode.Decode(inStream);
        }

    }
    public class DouBBase64
    {

    }
}
