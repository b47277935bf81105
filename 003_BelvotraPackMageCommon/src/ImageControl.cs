/*
 * Loads image files, or page 1 of any other file rendered to a temporary BMP through
 * GhostscriptSharp, into GDI+ images, and derives thumbnails, grayscale copies, rotated and
 * hollowed bitmaps, and distorted character images crossed by random lines. The static counter
 * fileName names every temporary file, so all loading calls share it. CreateNewBmp returns a copy
 * that no longer depends on the file. CreateBmp instead returns the file-backed image with a
 * cleanup delegate that the caller must run when done. Two RectChange versions classify a point
 * against a rectangle's corner, edge and inner zones, and CheckMousePos keeps the last zone chosen
 * plus whether it changed.
 */
using System;
using System.Collections.Generic;

namespace Belvotra.PackMage.Common
{
    using System.Runtime.InteropServices;
    using System.Drawing.Imaging;
    using System.Drawing;
    using System.Windows.Forms;
    using System.IO;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Stateless static helpers except for the shared counter fileName; every method returns a new
    /// bitmap or edits the list it is given.
    /// </summary>
    public class ImageControl
    {
        /// <summary>
        /// Suffix counter for temporary file names, raised once per load for image extensions and
        /// twice for any other extension; nothing here resets it.
        /// </summary>
        public static int fileName;

        /// <summary>
        /// 获取PDF文档位图
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Bitmap CreateNewBmp(string path, int dpi = 300)
        {
            // The extension runs from the last '.' to the end and is lower-cased, so "a.PDF" gives
            // ".pdf"; a path with no '.' makes Substring throw ArgumentOutOfRangeException before
            // anything else happens.
            string extension = path.Substring(path.LastIndexOf('.')).ToLower();
            string truePath = path;
            string dirPath = @"TempDir\CTFile";
            // With fileName at 0 and a ".pdf" path this is "TempDir\CTFile0.pdf", and fileName
            // moves on to 1.
            string tempFile = dirPath + fileName++.ToString() + extension;
            switch (extension)
            {
                // These extensions are read directly from the caller's path, so truePath stays
                // equal to path and the deletion step below skips them.
                case ".tif"://主要响应PDFCreator
                case ".tiff":
                case ".bmp":
                case ".jpg":
                case ".jpeg":
                case ".gif":
                case ".png":
                    truePath = path;
                    break;
                default:
                    //将PDF文件拷贝到软件畅出目录（Gdi）
                    try
                    {
                        // A second increment gives the rendered output its own name: continuing
                        // the example, truePath ends in "\CGdi1" and fileName becomes 2.
                        truePath = EprConfig.PackmageTempDir + @"\CGdi" + (fileName++).ToString();
                        File.Copy(path, EprConfig.PackMageDir + "\\" + tempFile, true);
                        // OutputType is a static setting on the wrapper, so it is set right before
                        // each render so that the device is bmp256.
                        GhostscriptSharp.GhostscriptWrapper.OutputType = GhostscriptSharp.Settings.GhostscriptDevices.bmp256;
                        GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb(tempFile, truePath, 1, dpi, dpi, 0, 0);
                    }
                    catch
                    {
                        // Any failure from the copy or the render becomes this one generic
                        // Exception, and the inner exception is not kept.
                        throw (new Exception("PDF读取出错！请关闭软件并“以管理员身份运行”本软件。"));
                    }
                    break;
            }
            // 采用如下方法可以避免锁定文件
            var bitmap = Image.FromFile(truePath, true);
            // A fresh 4×4 bitmap only supplies the default screen resolution, which becomes the
            // target resolution for the size computation below.
            Bitmap thumbnailBmp = new Bitmap(4, 4);
            // DrawImageUnscaled draws at the image's physical size, so the pixel size is rescaled
            // by resolution: 2480 px at 300 dpi drawn at 96 dpi gives 2480 / 300 × 96 = 793.6,
            // truncated to 793.
            int w = (int)(bitmap.Width / bitmap.HorizontalResolution * thumbnailBmp.HorizontalResolution);
            int h = (int)(bitmap.Height / bitmap.VerticalResolution * thumbnailBmp.VerticalResolution);
            thumbnailBmp.Dispose();
            // Passing true makes GetTotalMemory wait for a garbage collection, freeing the probe
            // bitmap's memory before the large page bitmap is allocated.
            GC.GetTotalMemory(true);
            // Drawing into a new bitmap gives a copy that holds no link to the file, which is why
            // the source image can be disposed and its file deleted afterwards.
            Bitmap bitmappage = new Bitmap(w, h);
            using (Graphics graph = Graphics.FromImage(bitmappage))
            {
                graph.DrawImageUnscaled(bitmap, 0, 0);
            }
            // Image.FromFile keeps its file locked until disposed, so this must come before the
            // deletes below or they fail silently.
            bitmap.Dispose();
            GC.GetTotalMemory(true);
            //删除临时文件代码块
            if (!truePath.Equals(path))
            {
                // Both temporary files are removed only when rendering happened; a failed delete
                // is swallowed, so the caller still receives the bitmap.
                try
                {
                    File.Delete(truePath);
                }
                catch { }
                try
                {
                    File.Delete(EprConfig.PackMageDir + "\\" + tempFile);
                }
                catch { }
            }

            // The caller owns and must dispose the returned bitmap.
            return bitmappage;
        }


        /// <summary>
        /// PDF转图，需应用方释放图像资源：bmpDispose
        /// </summary>
        /// <param name="path">路径，不要放在中文目录，不能讲PDF压缩</param>
        /// <returns></returns>
        public static System.Drawing.Image CreateBmp(string path, out Action bmpDispose, int dpi = 300)
        {
            // The extension is taken outside the try, so a path without '.' throws to the caller
            // instead of reaching the green fallback.
            string extension = path.Substring(path.LastIndexOf('.')).ToLower();
            string truePath = path;
            string dirPath = @"TempDir\CTFile";
            string tempFile = dirPath + fileName++.ToString() + extension;

            // bmpDispose stays null whenever the method returns through its catch block, so
            // callers must check it before invoking.
            bmpDispose = null;
            System.Drawing.Image bmp = null;
            try
            {
                switch (extension)
                {
                    case ".tif":
                    case ".tiff":
                    case ".bmp":
                    case ".jpg":
                    case ".jpeg":
                    case ".gif":
                    case ".png":
                        truePath = path;
                        break;
                    default:
                        //将PDF文件拷贝到软件畅出目录（Gdi）
                        try
                        {
                            truePath = EprConfig.PackmageTempDir + @"\CGdi" + (fileName++).ToString();
                            File.Copy(path, EprConfig.PackMageDir + "\\" + tempFile, true);
                            GhostscriptSharp.GhostscriptWrapper.OutputType = GhostscriptSharp.Settings.GhostscriptDevices.bmp256;
                            GhostscriptSharp.GhostscriptWrapper.GeneratePageThumb(tempFile, truePath, 1, dpi, dpi, 0, 0);
                        }
                        catch
                        {
                            throw (new Exception("PDF读取出错！请关闭软件并“以管理员身份运行”本软件。"));
                        }
                        break;
                }
                // This image stays backed by truePath and keeps the file locked until bmpDispose
                // runs.
                bmp = Image.FromFile(truePath, true);
                // Tag records the path actually opened, which is the rendered BMP rather than the
                // caller's path when Ghostscript was used.
                bmp.Tag = truePath;
                // The delegate captures bmp, truePath, path and tempFile, so a single call
                // releases the image and then deletes both temporary files; running it twice only
                // repeats the swallowed failures.
                bmpDispose = () =>
                {
                    try
                    {
                        bmp.Dispose();
                        GC.GetTotalMemory(true);
                        GC.Collect();
                    }
                    catch { }
                    //删除临时文件代码块
                    if (!truePath.Equals(path))
                    {
                        try
                        {
                            File.Delete(truePath);
                        }
                        catch { }
                        try
                        {
                            File.Delete(EprConfig.PackMageDir + "\\" + tempFile);
                        }
                        catch { }
                    }
                };
                return bmp;
            }
            catch (Exception e)
            {
                // The generic PDF exception from the inner catch also lands here: the error is
                // logged through FileWriteClass, any loaded image is disposed, and a 2×2 green
                // bitmap is returned in its place.
                FileWriteClass.AddError(string.Format("\r\n-- path -->{0}\r\n-->{1}\r\n-->{2}\r\n-->{3}", truePath, e.StackTrace, e.Message, "ImageControl.CreateBmp"));
                if (bmp != null) bmp.Dispose();
                GC.GetTotalMemory(true);
                Bitmap thumbnailBmp = new Bitmap(2, 2);
                using (Graphics graph = Graphics.FromImage(thumbnailBmp))
                {
                    graph.Clear(Color.Green);
                }
                return thumbnailBmp;
            }
        }




        public static Bitmap CreateNewBmp3(string path)
        {
            // Copies a file-loaded bitmap through memory so that the result no longer needs the
            // file.
            Bitmap bmpFrom = new Bitmap(path);
            MemoryStream ms = new MemoryStream();
            // Saving in the source's RawFormat keeps the file's own encoding, such as PNG or JPEG.
            bmpFrom.Save(ms, bmpFrom.RawFormat);
            // The new bitmap reads from ms, which stays open; GDI+ needs a stream-backed bitmap's
            // stream for the bitmap's whole lifetime.
            Bitmap bmpTo = new Bitmap(ms);
            bmpTo.SetResolution(bmpFrom.HorizontalResolution, bmpFrom.VerticalResolution);
            bmpFrom.Dispose();
            return bmpTo;
        }

        /// <summary>
        /// 通过位图获取MapInfo图片文件
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static Bitmap CreateNewBmp2(string path)
        {
            // Produces an editable copy of the file's image; indexed sources such as 8-bit
            // palettes become 32bppArgb because Graphics.FromImage cannot draw on an indexed
            // format.
            Bitmap oldbmp = new Bitmap(path);
            //通过指定像素格式把新的bitmap初始化成和原始Bitmap一样的大小并让Bitmap的解析度相同
            Bitmap newbmp = new Bitmap(oldbmp.Width, oldbmp.Height, (oldbmp.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : oldbmp.PixelFormat);
            // Matching the resolution makes DrawImage with explicit pixel size map pixel for
            // pixel.
            newbmp.SetResolution(oldbmp.HorizontalResolution, oldbmp.VerticalResolution);
            using (Graphics newgraph = Graphics.FromImage(newbmp))
            {
                //把原始的Bitmap复制到Graphics中,这个时候Graphics就包含了原始Bitmap的所有信息,把它绘制到新构建的Bitmap上去..
                newgraph.DrawImage(oldbmp, 0, 0, oldbmp.Width, oldbmp.Height);
            }
            // Disposing the loaded bitmap releases the file lock; the returned copy is
            // independent.
            oldbmp.Dispose();
            return newbmp;
        }

        public static Bitmap CreateNewBmp(Bitmap bmp)
        {
            // Returns an independent bitmap copy; the caller still owns and must dispose the bmp
            // passed in.
            Bitmap newbmp = new Bitmap(bmp);
            return newbmp;
        }

        // 制作缩略图
        public static Bitmap CreateThumbnailBmp(System.Drawing.Image bmp, float w, float h)
        {
            // 原始图片宽度自适应
            if (w < 0 || h < 0)
            {
                // A negative width or height in either argument means the output keeps the source
                // size.
                w = (float)bmp.Width;
                h = (float)bmp.Height;
            }
            // The source pixel format is reused, except an indexed one, which Graphics cannot draw
            // on, as in CreateNewBmp2.
            Bitmap thumbnailBmp = new Bitmap((int)w, (int)h, (bmp.PixelFormat & PixelFormat.Indexed) != 0 ? PixelFormat.Format32bppArgb : bmp.PixelFormat);
            // The whole source is stretched into w × h, so proportions hold only when w:h matches
            // the source; the (int) casts truncate, so 99.9 becomes 99, and a size that ends at 0
            // makes the Bitmap constructor throw.
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                // 同比例缩图
                graph.DrawImage(bmp, new Rectangle(0, 0, (int)w, (int)h));
            }
            return thumbnailBmp;
        }

        public static Bitmap CreateThumbnailBmp(System.Drawing.Image bmp, int w, int h)
        {
            // 原始图片宽度自适应
            if (w < 0 || h < 0)
            {
                w = (int)bmp.Width;
                h = (int)bmp.Height;
            }
            // Unlike the float overload, the target always uses the default 32bppArgb format, so
            // indexed sources need no special case.
            Bitmap thumbnailBmp = new Bitmap(w, h);
            
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                // 同比例缩图
                graph.DrawImage(bmp, new Rectangle(0, 0, w, h));
            }
            return thumbnailBmp;
        }


        /// <summary>
        /// 获取缩略图
        /// </summary>
        /// <param name="edge">图像边长</param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static Bitmap CreateSquareThumbnailBmp(Bitmap bmp, int edge)
        {
            // A null source yields a blank 2×2 bitmap instead of an exception.
            if (bmp == null) return new Bitmap(2, 2);

            // The longer side is fitted to edge and the shorter one centered: a 400×200 source
            // with edge 100 gives per 0.25, drawn 100×50 at (0, 25).
            float per = (float)edge / Math.Max(bmp.Width, bmp.Height);
            Bitmap thumbnailBmp = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                // 同比例缩图
                graph.DrawImage(bmp, new RectangleF((edge - bmp.Width * per) / 2, (edge - bmp.Height * per) / 2, bmp.Width * per, bmp.Height * per));
            }
            return thumbnailBmp;
        }

        /// <summary>
        /// 获取缩略图
        /// </summary>
        /// <param name="edge">图像边长</param>
        /// <param name="bmp"></param>
        /// <returns></returns>
        public static Bitmap CreateSquareThumbnailBmp(Bitmap bmp, int edge, bool hasBackground, string strProbation = "", bool charColorWarning = true)
        {
            if (bmp == null) return new Bitmap(2, 2);

            // Same fitting as the plain edge overload; without hasBackground the uncovered area
            // stays transparent.
            float per = (float)edge / Math.Max(bmp.Width, bmp.Height);
            Bitmap thumbnailBmp = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                if (hasBackground) graph.Clear(Color.White);
                // 同比例缩图
                graph.DrawImage(bmp, new RectangleF((edge - bmp.Width * per) / 2, (edge - bmp.Height * per) / 2, bmp.Width * per, bmp.Height * per));

                // A whitespace-only or empty string draws no text.
                if (!string.IsNullOrWhiteSpace(strProbation))
                {
                    // The font size uses integer division: edge 100 with a 3-character string
                    // gives 50 / 3 = 16 points; a string longer than edge / 2 gives size 0, which
                    // the Font constructor rejects with an exception.
                    Font font = new Font("Arial", edge / 2 / strProbation.Length);
                    var strsize = graph.MeasureString(strProbation, font);
                    // MeasureString's size centers the text block in the square.
                    var strpoint = new PointF((edge - strsize.Width) / 2, (edge - strsize.Height) / 2);
                    // The choice is between solid red text and a semi-transparent pale blue text
                    // at alpha 190.
                    if (charColorWarning)
                        graph.DrawString(strProbation, font, Brushes.Red, strpoint);
                    else
                        graph.DrawString(strProbation, font, new SolidBrush(Color.FromArgb(190, 200, 200, 255)), strpoint);
                }
            }
            return thumbnailBmp;
        }

        public static Bitmap CreateSquareThumbnailBmp(Bitmap bmp)
        {
            // The source is padded to a square without scaling; unlike the edge overloads, a null
            // bmp throws here.
            int edge = Math.Max(bmp.Width, bmp.Height);
            // Offsets use integer division: a 300×201 source gives edge 300 and a vertical offset
            // of (300 − 201) / 2 = 49.
            Bitmap thumbnailBmp = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                // 同比例缩图
                graph.DrawImage(bmp, new RectangleF((edge - bmp.Width) / 2, (edge - bmp.Height) / 2, bmp.Width, bmp.Height));
            }
            return thumbnailBmp;
        }

        public static Bitmap CreateSquareThumbnailBmp(Bitmap bmp, bool hasBackground)
        {
            // Same padding as the overload above; hasBackground decides whether the padding is
            // white or transparent.
            int edge = Math.Max(bmp.Width, bmp.Height);
            Bitmap thumbnailBmp = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(thumbnailBmp))
            {
                if (hasBackground) graph.Clear(Color.White);
                // 同比例缩图
                graph.DrawImage(bmp, new RectangleF((edge - bmp.Width) / 2, (edge - bmp.Height) / 2, bmp.Width, bmp.Height));
            }
            return thumbnailBmp;
        }

        public static Bitmap CreateThumbnailBmp(System.Drawing.Imaging.Metafile wmf, int w, int h)
        {
            // Scaling fits the metafile's longer side into the shorter output side minus 2,
            // leaving about a one-pixel margin: w 100, h 80 and a 400×200 metafile give per 78 /
            // 400 = 0.195, drawn 78×39 at (11, 20.5).
            float per = ((float)(Math.Min(w, h) - 2)) / Math.Max(wmf.Width, wmf.Height);
            Bitmap MyBitmap = new Bitmap(w, h);
            using (Graphics graph = Graphics.FromImage(MyBitmap))
            {
                graph.DrawImage(wmf, new RectangleF((w - wmf.Width * per) / 2, (h - wmf.Height * per) / 2, wmf.Width * per, wmf.Height * per));
            }
            return MyBitmap;
        }

        public static Bitmap CreateThumbnailBmp(System.Drawing.Imaging.Metafile wmf, float wmf_Width, float wmf_Height, int w, int h)
        {
            // The scale and the placement both come from the sizes passed in.
            float per = ((float)(Math.Min(w, h) - 2)) / Math.Max(wmf_Width, wmf_Height);
            // As in the overload above, the output is w × h with the drawing centered in it.
            Bitmap MyBitmap = new Bitmap(w, h);
            using (Graphics graph = Graphics.FromImage(MyBitmap))
            {
                graph.DrawImage(wmf, new RectangleF((w - wmf_Width * per) / 2, (h - wmf_Height * per) / 2, wmf_Width * per, wmf_Height * per));
            }
            return MyBitmap;
        }

        public static Bitmap CreateSquareThumbnailBmp(System.Drawing.Imaging.Metafile wmf, int edge)
        {
            // Unlike the w × h overloads, no margin is subtracted, so the longer side spans the
            // full edge.
            float per = (float)edge / Math.Max(wmf.Width, wmf.Height);
            Bitmap MyBitmap = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(MyBitmap))
            {
                graph.DrawImage(wmf, new RectangleF((edge - wmf.Width * per) / 2, (edge - wmf.Height * per) / 2, wmf.Width * per, wmf.Height * per));
            }
            return MyBitmap;
        }

        public static Bitmap CreateSquareThumbnailBmp(System.Drawing.Imaging.Metafile wmf, float wmf_Width, float wmf_Height, int edge)
        {
            // Same as above: the scale and the placement both use the passed sizes.
            float per = (float)edge / Math.Max(wmf_Width, wmf_Height);
            // The same full-edge fitting, sized from wmf_Width and wmf_Height instead of the
            // metafile's own size.
            Bitmap MyBitmap = new Bitmap(edge, edge);
            using (Graphics graph = Graphics.FromImage(MyBitmap))
            {
                graph.DrawImage(wmf, new RectangleF((edge - wmf_Width * per) / 2, (edge - wmf_Height * per) / 2, wmf_Width * per, wmf_Height * per));
            }
            return MyBitmap;
        }

        public static void PixelMoveUp(List<MyImages> imgList, float zoom)
        {
            // The initial value is only a placeholder; each selected element overwrites it.
            var myimage = new MyImages();
            for (int i = 0; i < imgList.Count; ++i)//选中矩形图形移动
            {
                if (imgList[i].Selected)
                {
                    myimage = imgList[i];
                    // One step is 1 / zoom units, so at zoom 2 a selected item moves 0.5 units,
                    // one pixel on the zoomed view.
                    myimage.Pt.Y -= 1 / zoom;
                    // Reading the element into a local, changing it and storing it back keeps the
                    // change even if MyImages is a value type, whose list indexer returns a copy.
                    imgList[i] = myimage;
                }
            }
        }

        public static void PixelMoveDown(List<MyImages> imgList, float zoom)
        {
            var myimage = new MyImages();
            for (int i = 0; i < imgList.Count; ++i)//选中矩形图形移动
            {
                if (imgList[i].Selected)
                {
                    myimage = imgList[i];
                    // Same read-modify-store pattern as PixelMoveUp, moving down by 1 / zoom.
                    myimage.Pt.Y += 1 / zoom;
                    imgList[i] = myimage;
                }
            }
        }

        public static void PixelMoveRight(List<MyImages> imgList, float zoom)
        {
            var myimage = new MyImages();
            for (int i = 0; i < imgList.Count; ++i)//选中矩形图形移动
            {
                if (imgList[i].Selected)
                {
                    myimage = imgList[i];
                    // Same pattern, moving right by 1 / zoom.
                    myimage.Pt.X += 1 / zoom;
                    imgList[i] = myimage;
                }
            }
        }

        public static void PixelMoveLeft(List<MyImages> imgList, float zoom)
        {
            var myimage = new MyImages();
            for (int i = 0; i < imgList.Count; ++i)//选中矩形图形移动
            {
                if (imgList[i].Selected)
                {
                    myimage = imgList[i];
                    // Same pattern, moving left by 1 / zoom.
                    myimage.Pt.X -= 1 / zoom;
                    imgList[i] = myimage;
                }
            }
        }

        /// <summary>
        /// 图片灰度化(灰度)
        /// </summary>
        /// <param name="srcBmp"></param>
        public static Bitmap PixelGray(Bitmap srcBmp)
        {
            // Returns a new grayscale bitmap; the source is locked only while its bytes are read
            // and is not changed.
            int width = srcBmp.Width;
            int height = srcBmp.Height;
            Rectangle rect = new Rectangle(0, 0, width, height); //表示图片的位置信息
            PixelFormat bppUnkown = srcBmp.PixelFormat; //bitPerPixel位图的像素格式

            // Locking an 8-bit indexed bitmap as Format24bppRgb makes GDI+ hand over converted RGB
            // bytes, so palette images take the 24-bit path.
            if (srcBmp.PixelFormat == PixelFormat.Format8bppIndexed)
                bppUnkown = PixelFormat.Format24bppRgb;

            // 原始bitmap像素数据包装到BitmapData对象中
            BitmapData srcData = srcBmp.LockBits(rect, ImageLockMode.ReadWrite, bppUnkown);

            // The target has the same width and format as the locked source, so both strides are
            // equal, which lets the loops index the target with srcData.Stride.
            Bitmap targetbmp = new Bitmap(width, height, bppUnkown);
            BitmapData tarData = targetbmp.LockBits(rect, ImageLockMode.ReadWrite, bppUnkown); //创建空白图像，把原始bitmap的位置信息放入tarData对象中

            // 获得原始数据的首地址
            IntPtr srcPtr = srcData.Scan0;
            // 获得原始数据的大小，并创建数组
            int arraySrcBytes = srcData.Stride * height;
            // Stride × height covers every row including its padding bytes at the end.
            byte[] srcValues = new byte[arraySrcBytes];

            // 目标首地址
            IntPtr tarPtr = tarData.Scan0;
            int arrayTarBytes = tarData.Stride * height;
            byte[] tarValues = new byte[arrayTarBytes];

            // 复制出原始图片数组
            Marshal.Copy(srcPtr, srcValues, 0, arraySrcBytes);
            // The target's own bytes are copied out first so that anything the loops do not write,
            // such as row padding or an unhandled pixel format, goes back unchanged.
            Marshal.Copy(tarPtr, tarValues, 0, arrayTarBytes);

            // 修改像素信息
            switch (bppUnkown)
            {
                // GDI+ stores 24-bit pixels as B, G, R, so col + 2 is red and col is blue.
                case PixelFormat.Format24bppRgb:
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int col = 3 * x;
                            // R 200, G 100, B 50 gives 59.8 + 58.7 + 5.7 = 124.2, truncated to a
                            // gray of 124.
                            byte gray = (byte)(srcValues[y * srcData.Stride + col + 2] * 0.299 + //转灰色： 0.299 * R + 0.587 * G + 0.114 * B
                                srcValues[y * srcData.Stride + col + 1] * 0.587 + srcValues[y * srcData.Stride + col] * 0.114);

                            tarValues[y * srcData.Stride + col + 2] = tarValues[y * srcData.Stride + col + 1] =
                                tarValues[y * srcData.Stride + col] = gray;
                        }
                    }
                    break;
                // The 32-bit layout is B, G, R, A; only the three color bytes are grayed.
                case PixelFormat.Format32bppArgb:
                    for (int i = 0; i < height; i++)
                        for (int j = 0; j < width; j++)
                        {
                            int col = 4 * j;
                            byte gray = (byte)(srcValues[i * srcData.Stride + col + 2] * 0.299 +
                                srcValues[i * srcData.Stride + col + 1] * 0.587 + srcValues[i * srcData.Stride + col] * 0.114);

                            tarValues[i * srcData.Stride + col + 2] = tarValues[i * srcData.Stride + col + 1] =
                                tarValues[i * srcData.Stride + col] = gray;

                            // Alpha is copied unchanged so that transparency survives the
                            // conversion.
                            tarValues[i * srcData.Stride + col + 3] = srcValues[i * srcData.Stride + col + 3];
                        }
                    break;
                case PixelFormat.Format8bppIndexed:
                    break;
            }

            // Copying the bytes back must happen before UnlockBits, which commits the locked
            // buffer to the target bitmap.
            Marshal.Copy(tarValues, 0, tarPtr, arrayTarBytes); //复制修改后的待处理图片信息

            srcBmp.UnlockBits(srcData); // 解锁数据
            targetbmp.UnlockBits(tarData);

            return targetbmp;
        }

        public static Bitmap PixelBmp(Bitmap inBmp)
        {
            // Performs the same grayscale conversion as PixelGray, step for step, returning a new
            // bitmap.
            int width = inBmp.Width;
            int height = inBmp.Height;
            Rectangle rect = new Rectangle(0, 0, width, height); //表示图片的位置信息
            PixelFormat bppUnkown = inBmp.PixelFormat; //bitPerPixel位图的像素格式

            if (inBmp.PixelFormat == PixelFormat.Format8bppIndexed)
                bppUnkown = PixelFormat.Format24bppRgb;

            // 原始bitmap像素数据包装到BitmapData对象中
            BitmapData srcData = inBmp.LockBits(rect, ImageLockMode.ReadWrite, bppUnkown);

            Bitmap targetbmp = new Bitmap(width, height, bppUnkown);
            BitmapData tarData = targetbmp.LockBits(rect, ImageLockMode.ReadWrite, bppUnkown); //创建空白图像，把原始bitmap的位置信息放入tarData对象中

            // 获得原始数据的首地址
            IntPtr srcPtr = srcData.Scan0;
            // 获得原始数据的大小，并创建数组
            int arraySrcBytes = srcData.Stride * height;
            byte[] srcValues = new byte[arraySrcBytes];

            // 目标首地址
            IntPtr tarPtr = tarData.Scan0;
            int arrayTarBytes = tarData.Stride * height;
            byte[] tarValues = new byte[arrayTarBytes];

            // 复制出原始图片数组
            Marshal.Copy(srcPtr, srcValues, 0, arraySrcBytes);
            Marshal.Copy(tarPtr, tarValues, 0, arrayTarBytes);

            // 修改像素信息
            switch (bppUnkown)
            {
                case PixelFormat.Format24bppRgb:
                    for (int y = 0; y < height; y++)
                    {
                        for (int x = 0; x < width; x++)
                        {
                            int col = 3 * x;
                            byte gray = (byte)(srcValues[y * srcData.Stride + col + 2] * 0.299 + //转灰色： 0.299 * R + 0.587 * G + 0.114 * B
                                srcValues[y * srcData.Stride + col + 1] * 0.587 + srcValues[y * srcData.Stride + col] * 0.114);

                            tarValues[y * srcData.Stride + col + 2] = tarValues[y * srcData.Stride + col + 1] =
                                tarValues[y * srcData.Stride + col] = gray;
                        }
                    }
                    break;
                case PixelFormat.Format32bppArgb:
                    for (int i = 0; i < height; i++)
                        for (int j = 0; j < width; j++)
                        {
                            int col = 4 * j;
                            byte gray = (byte)(srcValues[i * srcData.Stride + col + 2] * 0.299 +
                                srcValues[i * srcData.Stride + col + 1] * 0.587 + srcValues[i * srcData.Stride + col] * 0.114);

                            tarValues[i * srcData.Stride + col + 2] = tarValues[i * srcData.Stride + col + 1] =
                                tarValues[i * srcData.Stride + col] = gray;

                            tarValues[i * srcData.Stride + col + 3] = srcValues[i * srcData.Stride + col + 3];
                        }
                    break;
                case PixelFormat.Format8bppIndexed:
                    break;
            }

            Marshal.Copy(tarValues, 0, tarPtr, arrayTarBytes); //复制修改后的待处理图片信息

            inBmp.UnlockBits(srcData); // 解锁数据
            targetbmp.UnlockBits(tarData);

            return targetbmp;
        }

        /// <summary>
        /// 通过只读的源Bitmap文化件生成新的背景图像文件
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="reg"></param>
        /// <returns></returns>
        public static Bitmap CreateHollowBmp(Bitmap bmp, Region reg)
        {
            // The output is always 32bppArgb, so areas that are not filled stay transparent.
            Bitmap bitmap = new Bitmap(bmp.Width, bmp.Height, PixelFormat.Format32bppArgb);
            bitmap.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                //将背景区域大shape区域重叠
                Region rg = new Region(new Rectangle(0, 0, bmp.Width, bmp.Height));

                // Exclude acts on the local rg, so the caller's reg is left unchanged; the result
                // is the image area outside reg.
                rg.Exclude(reg);//将背景区域大shape区域重叠
                // A texture brush anchored at the origin repeats bmp from (0,0), so each filled
                // pixel receives the source pixel at the same position, and the region reg stays
                // transparent.
                TextureBrush tb = new TextureBrush(bmp);
                g.FillRegion(tb, rg);
            }
            return bitmap;
        }




        /// <summary>
        /// 更改大小
        /// </summary>
        /// <param name="pt"></param>
        /// <param name="width"></param>
        /// <param name="height"></param>
        /// <param name="nowP"></param>
        /// <param name="band">多少逻辑像素</param>
        /// <returns></returns>
        public static CheckMousePos.EnumMousePos RectChange(PointF pt, float width, float height, PointF nowP, float band)
        {
            // Halving band centers each zone on the rectangle's border: band 10 gives a ±5 zone
            // around every corner and edge, reaching both inside and outside the rectangle.
            band /= 2;
            float x = pt.X;
            float y = pt.Y;
            float X = width + x;
            float Y = height + y;
            // Corners are tested before edges, so overlapping zones resolve to the corner: for a
            // rectangle at (10,10) of size 100×50 with band 10, the point (108, 12) lies within 5
            // of (110, 10) and returns TopRight; points exactly on a zone limit such as x + band
            // fall through to None.
            if (nowP.X > x - band && nowP.X < x + band && nowP.Y > y - band && nowP.Y < y + band)
                return CheckMousePos.EnumMousePos.TopLeft;
            else if (nowP.X > X - band && nowP.X < X + band && nowP.Y > y - band && nowP.Y < y + band)
                return CheckMousePos.EnumMousePos.TopRight;
            else if (nowP.X > x - band && nowP.X < x + band && nowP.Y > Y - band && nowP.Y < Y + band)
                return CheckMousePos.EnumMousePos.BottomLeft;
            else if (nowP.X > X - band && nowP.X < X + band && nowP.Y > Y - band && nowP.Y < Y + band)
                return CheckMousePos.EnumMousePos.BottomRight;
            else if (nowP.X > x + band && nowP.X < X - band && nowP.Y > y - band && nowP.Y < y + band)
                return CheckMousePos.EnumMousePos.Top;
            else if (nowP.X > x - band && nowP.X < x + band && nowP.Y > y + band && nowP.Y < Y - band)
                return CheckMousePos.EnumMousePos.Left;
            else if (nowP.X > X - band && nowP.X < X + band && nowP.Y > y + band && nowP.Y < Y - band)
                return CheckMousePos.EnumMousePos.Right;
            else if (nowP.X > x + band && nowP.X < X - band && nowP.Y > Y - band && nowP.Y < Y + band)
                return CheckMousePos.EnumMousePos.Bottom;
            else if (nowP.X >= x + band && nowP.X <= X - band && nowP.Y >= y + band && nowP.Y <= Y - band)
                return CheckMousePos.EnumMousePos.In;
            else
                return CheckMousePos.EnumMousePos.None;
        }

        //获取四个坐标点
        public static PointF[] FourPoints(PointF minp, PointF maxp)
        {
            // Order is min corner, then (max X, min Y), then max corner, then (min X, max Y),
            // which walks the rectangle's outline without crossing.
            PointF[] pt = new PointF[4];
            pt[0] = minp;
            pt[1] = new PointF(maxp.X, minp.Y);
            pt[2] = maxp;
            pt[3] = new PointF(minp.X, maxp.Y);
            return pt;
        }

        /// <summary>
        /// 旋转图象
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="angle"></param>
        /// <returns></returns>
        public static Bitmap KiRotate(Bitmap bmp, float angle)
        {
            // Rotates around the top-left corner onto a canvas sized to the rotated bounds, so no
            // corner is cut off.
            var w = bmp.Width;
            var h = bmp.Height;
            GraphicsPath rotatePath = new GraphicsPath();
            rotatePath.AddRectangle(new RectangleF(0, 0, w, h));
            Matrix rotateMatrix = new Matrix();
            // Rotating a 100×50 rectangle by 90° maps its corners to bounds with X from −50 to 0
            // and Y from 0 to 100, giving a 50×100 canvas.
            rotateMatrix.Rotate(angle);
            //旋转矩阵变化之后的整个图像形状
            RectangleF rect = rotatePath.GetBounds(rotateMatrix);
            //最终的画布
            Bitmap bmpret = new Bitmap((int)rect.Width, (int)rect.Height, PixelFormat.Format32bppArgb);

            // The canvas size truncates fractional bounds, such as 111.8 becoming 111, which can
            // trim under a pixel at the far edges.
            using (Graphics g = Graphics.FromImage(bmpret))
            {
                //平移坐标系
                g.TranslateTransform(-rect.X, -rect.Y);
                //旋转
                g.RotateTransform(angle);
                // TranslateTransform followed by RotateTransform prepends the rotation, so each
                // point is rotated first and then shifted by (−rect.X, −rect.Y); in the 90°
                // example that shift is (50, 0).
                g.InterpolationMode = InterpolationMode.HighQualityBilinear;
                g.DrawImageUnscaled(bmp, 0, 0);
            }
            return bmpret;
        }


        /// <summary>
        /// 生成干扰码
        /// </summary>
        /// <param name="code"></param>
        /// <returns></returns>
        public static Bitmap[] PicCode(char[] code)
        {
            // One font with a size from RandomTool.RandomInt(10, 18) is shared by every character
            // in a call.
            Font font = new Font("Arial", RandomTool.RandomInt(10, 18));
            Bitmap[] bmpCode = new Bitmap[code.Length];
            PointF pt = new PointF(0, 0);
            for (int i = 0; i < code.Length; ++i)
            {
                // Each character gets its own transparent bitmap sized from TextRenderer's
                // measurement of that character.
                Size size = TextRenderer.MeasureText(code[i].ToString(), font);
                bmpCode[i] = new Bitmap(size.Width, size.Height, PixelFormat.Format32bppArgb);
                using (Graphics graph = Graphics.FromImage(bmpCode[i]))
                {
                    // The three-argument FromArgb sets red and green to 0, so each character is
                    // drawn in a random shade of blue from black upward.
                    graph.DrawString(code[i].ToString(), font, new SolidBrush(Color.FromArgb(0, 0, RandomTool.RandomInt(255))), pt);
                }
            }
            return bmpCode;
        }

        public static Bitmap PicCode(Bitmap[] code, int w, int h)
        {
            // Draws the character bitmaps across a white w × h image, each in its own slot, then
            // adds ten random lines.
            Bitmap bmpValid = new Bitmap(w, h);
            int wEdge = 0;
            using (Graphics graph = Graphics.FromImage(bmpValid))
            {
                graph.Clear(Color.White);
                Point p = new Point();
                Point px = new Point();
                // Each glyph gets a slot a quarter of w wide; with more than four glyphs the later
                // slots run past w and are clipped by the bitmap.
                int wLen = w / 4;
                for (int i = 0; i < code.Length; ++i)
                {
                    // px holds random extra width and height, so the glyph is drawn stretched by
                    // px.X and px.Y pixels.
                    px.X = RandomTool.RandomInt(wEdge + wLen - code[i].Width);
                    px.Y = RandomTool.RandomInt(h - code[i].Height);

                    // The slot start wLen × i − wEdge is the previous glyph's right edge, and a
                    // random offset follows: with w 120, wLen 30, a 12-px glyph, px.X 6 and offset
                    // 4, the first glyph covers 4 to 22.
                    p.X = wLen * i - wEdge + RandomTool.RandomInt(wEdge + wLen - px.X - code[i].Width);
                    p.Y = RandomTool.RandomInt(h - px.Y - code[i].Height);

                    graph.DrawImage(code[i], p.X, p.Y, code[i].Width + px.X, code[i].Height + px.Y);
                    // wEdge is the slot space left right of this glyph, 30 − 4 − 12 − 6 = 8 in the
                    // example, so the next glyph's slot begins at 22.
                    wEdge = wLen * (i + 1) - p.X - code[i].Width - px.X;
                }

                // The ten lines form one chain, each starting where the last ended, and the first
                // starts at the last glyph's drawing position.
                for (int i = 0; i < 10; ++i)
                {
                    px = new Point(RandomTool.RandomInt(w), RandomTool.RandomInt(h));
                    // Each line is blue with random alpha from RandomInt(50, 130), random blue
                    // from RandomInt(255) and a width from RandomInt(1, 10).
                    graph.DrawLine(new Pen(Color.FromArgb(RandomTool.RandomInt(50, 130), 0, 0, RandomTool.RandomInt(255)), RandomTool.RandomInt(1, 10)), p, px);
                    p = px;
                }
            }
            return bmpValid;
        }

    }

    /// <summary>
    /// Point offset helpers; PointF is a struct, so target arrives as a copy and only the returned
    /// value carries the change.
    /// </summary>
    public class RePosClass
    {
        /// <summary>
        /// Adds changePos to target: (10,10) shifted by (3,−1) gives (13,9).
        /// </summary>
        public static PointF RePos(PointF target, PointF changePos)
        {
            target.X += changePos.X;
            target.Y += changePos.Y;
            return target;
        }
        /// <summary>
        /// Shifts target by the pointer movement from perPos to nowPos: target (10,10) with perPos
        /// (5,5) and nowPos (8,4) gives (13,9).
        /// </summary>
        public static PointF RePos(PointF target, PointF perPos, PointF nowPos)
        {
            target.X += nowPos.X - perPos.X;
            target.Y += nowPos.Y - perPos.Y;
            return target;
        }
    }

    /// <summary>
    /// 判断鼠标在选中的矩形区域的具体位置
    /// </summary>
    public class CheckMousePos
    {
        /// <summary>
        /// Holds the chosen zone plus a flag telling whether the most recent assignment changed it.
        /// </summary>
        public struct PicControl
        {
            public int PicIndex;
            public EnumMousePos ChangeMode
            {
                get { return _ChangeMode; }
                set
                {
                    // Each assignment recomputes the flag, so setting the same value twice leaves
                    // ChangeModeChanged false.
                    if (_ChangeMode != value)
                        _ChangeModeChanged = true;
                    else
                        _ChangeModeChanged = false;
                    _ChangeMode = value;
                }
            }
            private EnumMousePos _ChangeMode;
            public bool ChangeModeChanged
            {
                get { return _ChangeModeChanged; }
            }
            private bool _ChangeModeChanged;
        }

        /// <summary>
        /// Kept as a public field, not a property, so that assignments like _picControl.ChangeMode
        /// = x change the stored struct rather than a copy.
        /// </summary>
        public PicControl _picControl;

        /// <summary>
        /// 鼠标敏锐度
        /// </summary>
        public float _band = 5f;

        public CheckMousePos()
        {
            // None is already the default enum value, so this assignment leaves ChangeModeChanged
            // false.
            _picControl.ChangeMode = EnumMousePos.None;
            _picControl.PicIndex = 0;
        }

        public void Clean()
        {
            // Resets the zone and index; ChangeModeChanged becomes true only if the zone was not
            // already None.
            _picControl.ChangeMode = EnumMousePos.None;
            _picControl.PicIndex = 0;
        }

        /// <summary>
        /// None comes first and so has value 0, the default for an unset PicControl.
        /// </summary>
        public enum EnumMousePos
        {
            None,
            TopLeft,
            TopRight,
            BottomLeft,
            BottomRight,
            Top,
            Left,
            Right,
            Bottom,
            In
        }

        /// <summary>
        /// Unlike the static ImageControl.RectChange, zones lie entirely inside the rectangle and
        /// are a full _band wide: for (0,0) of size 100×50 with _band 5, the point (97, 2) returns
        /// TopRight; with strict comparisons a point exactly on the outline returns None.
        /// </summary>
        public EnumMousePos RectChange(float X, float Y, float width, float height, PointF mousePt)
        {

            if (mousePt.X > X && mousePt.X < X + _band && mousePt.Y > Y && mousePt.Y < Y + _band)
                return EnumMousePos.TopLeft;
            else if (mousePt.X > width + X - _band && mousePt.X < width + X && mousePt.Y > Y && mousePt.Y < Y + _band)
                return EnumMousePos.TopRight;
            else if (mousePt.X > X && mousePt.X < X + _band && mousePt.Y > height + Y - _band && mousePt.Y < height + Y)
                return EnumMousePos.BottomLeft;
            else if (mousePt.X > width + X - _band && mousePt.X < width + X && mousePt.Y > height + Y - _band && mousePt.Y < height + Y)
                return EnumMousePos.BottomRight;
            else if (mousePt.X > X + _band && mousePt.X < width + X - _band && mousePt.Y > Y && mousePt.Y < Y + _band)
                return EnumMousePos.Top;
            else if (mousePt.X > X && mousePt.X < X + _band && mousePt.Y > Y + _band && mousePt.Y < height + Y - _band)
                return EnumMousePos.Left;
            else if (mousePt.X > width + X - _band && mousePt.X < width + X && mousePt.Y > Y + _band && mousePt.Y < height + Y - _band)
                return EnumMousePos.Right;
            else if (mousePt.X > X + _band && mousePt.X < width + X - _band && mousePt.Y > height + Y - _band && mousePt.Y < height + Y)
                return EnumMousePos.Bottom;
            else if (mousePt.X >= X + _band && mousePt.X <= width + X - _band && mousePt.Y >= Y + _band && mousePt.Y <= height + Y - _band)
                return EnumMousePos.In;
            else
                return EnumMousePos.None;
        }

        public bool bNotNone
        {
            // True whenever the last stored zone is anything but None.
            get { return (_picControl.ChangeMode != EnumMousePos.None); }
        }

        public bool bCanMove
        {
            // Only the inner zone counts; corner and edge zones return false.
            get { return (EnumMousePos.In == _picControl.ChangeMode); }
        }
    }
}
