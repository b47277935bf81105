/*
 * Splits a bitmap into a separate alpha plane and an RGB plane and Flate-compresses each with
 * PdfCreate.Compress. Both planes go to the ReturnValue callback as char arrays holding one byte
 * value per char, alpha first. PdfBmpValue holds such a pair, mask first and colour data second,
 * matching the callback's order.
 */
using ICSharpCode.SharpZipLib.Zip.Compression.Streams;
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Drawing.Drawing2D;

namespace Belvotra.PackMage.Common
{
    public struct PdfStrThread2
    {
        public Action<char[], char[]> ReturnValue;
        public void CreatePdfStr(Bitmap bmp)
        {
            int w = bmp.Width;
            int h = bmp.Height;
            byte[] Abyte = new byte[w * h];
            byte[] Rgbbyte = new byte[w * h * 3];
            // Copies Stride·h bytes in one go. Stride can exceed the pixel bytes of a row, so each
            // row is addressed as row·Stride and not row·width; a 3-pixel 24bpp row uses 9 bytes
            // but has a stride of 12.
            BitmapData bmpData = bmp.LockBits(new Rectangle(0, 0, w, h), ImageLockMode.ReadOnly, bmp.PixelFormat);
            IntPtr p = bmpData.Scan0;
            int bytes = bmpData.Stride * h;
            byte[] rgbValues = new byte[bytes];
            Marshal.Copy(p, rgbValues, 0, bytes);
            bmp.UnlockBits(bmpData);
            switch (bmp.PixelFormat)
            {
                // GDI+ stores 32bpp ARGB pixels as B, G, R, A in memory, so offsets 2, 1 and 0
                // give R, G and B, and offset 3 gives alpha.
                case PixelFormat.Format32bppArgb:
                    for (int j = 0, File = 0, G = 0, r = 0; j < h; j++)
                    {
                        for (int i = 0; i < w; i++)
                        {
                            r = 4 * i;
                            Abyte[File++] = rgbValues[j * bmpData.Stride + r + 3];
                            Rgbbyte[G++] = rgbValues[j * bmpData.Stride + r + 2];
                            Rgbbyte[G++] = rgbValues[j * bmpData.Stride + r + 1];
                            Rgbbyte[G++] = rgbValues[j * bmpData.Stride + r];
                        }
                    }
                    break;
                case PixelFormat.Format24bppRgb:
                    for (int d = 0, File = 0, G = 0, r = 0; d < h; d++)
                    {
                        for (int i = 0; i < w; i++)
                        {
                            r = 3 * i;
                            // Without an alpha channel every pixel is marked fully opaque.
                            Abyte[File++] = 0xff;
                            Rgbbyte[G++] = rgbValues[d * bmpData.Stride + r + 2];
                            Rgbbyte[G++] = rgbValues[d * bmpData.Stride + r + 1];
                            Rgbbyte[G++] = rgbValues[d * bmpData.Stride + r];
                        }
                    }
                    break;
                // Other pixel formats leave both planes zero-filled before compression.
                default:
                    break;
            }
            Abyte = PdfCreate.Compress(Abyte); Rgbbyte = PdfCreate.Compress(Rgbbyte);
            char[] jrgb = new char[Rgbbyte.Length];
            for (var i = 0; i < Rgbbyte.Length; i++)
                jrgb[i] = Convert.ToChar(Rgbbyte[i]);
            char[] jA = new char[Abyte.Length];
            for (var i = 0; i < Abyte.Length; i++)
                jA[i] = Convert.ToChar(Abyte[i]);
            if (ReturnValue != null) ReturnValue(jA, jrgb);
        }
        public PdfStrThread2(Action<char[], char[]> res) { ReturnValue = res; }
    }
    public struct PdfBmpValue
    {
        public char[] CharSMask;
        public char[] CharData;

        public PdfBmpValue(char[] s, char[] d)
        {
            CharSMask = s;
            CharData = d;
        }
    }

}
