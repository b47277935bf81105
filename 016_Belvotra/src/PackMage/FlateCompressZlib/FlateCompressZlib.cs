/*
 * Deflates a byte array at the highest compression level into an in-memory zlib stream and returns
 * the finished bytes.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip.Compression;
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;

namespace Belvotra.PackMage.FlateCompressZlib
{
    /// <summary>
    /// zlib (RFC 1950) compression, the form the PDF /FlateDecode filter reads.
    /// </summary>
    public static class FlateCompressZlib
    {
        public static byte[] Compress(byte[] data)
        {
            MemoryStream ms = new MemoryStream();
            DeflaterOutputStream zs = new DeflaterOutputStream(ms, new Deflater(Deflater.BEST_COMPRESSION));
            zs.Write(data, 0, data.Length);
            // Finish writes the last block and the zlib trailer, and ToArray before it would
            // return a truncated stream.
            zs.Finish();
            return ms.ToArray();
        }
    }
}
