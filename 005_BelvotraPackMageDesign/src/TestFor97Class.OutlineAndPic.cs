/*
 * Turns box shape expressions into point outlines, text and images. GoGetClosedLoop cleans an
 * expression of degenerate line and polyline entries. It then builds two candidate outlines, one
 * from resolved vertices and one from a face picked out of the merged polylines, and keeps the one
 * whose bounding box is larger. DataString writes point lists as text under an orientation header.
 * XMultiplication tests vectors for zero cross product. OutputBoxPic scales a box's body shapes by
 * dpi into a bitmap, shrinking it until allocation succeeds, and shows the result in a modal
 * dialog before returning it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Belvotra.PackMage.Common;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.FsLib;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Show3D;

namespace Belvotra.PackMage.Design
{
    public static partial class TestFor97Class
    {
        /// <summary>
        /// Returns the vertex outline or the picked face, whichever has the larger bounding-box
        /// area. Returns null when splitting gives only whitespace, when no vertices come back, or
        /// when any step throws.
        /// </summary>
        private static PointF[] GoGetClosedLoop(string str)
        {
            PointF minPt = new PointF(), maxPt = new Point();
            // Keeps only the text before the first '|'. Entries are separated by ';' and every
            // kept entry ends with ';'. Coordinates are compared as text, so "1" and "1.0" count
            // as different points.
            Func<string, string> removeMisPl = exp =>
            {
                StringBuilder pls = new StringBuilder();
                string[] espStr = exp.Split('|')[0].Split(';');
                for (int i = 0; i < espStr.Length; i++)
                {
                    if (string.IsNullOrWhiteSpace(espStr[i])) continue;
                    try
                    {
                        string[] ss = espStr[i].Split(':');
                        if (ss[0].Equals("polyline", StringComparison.CurrentCultureIgnoreCase))
                        {
                            string[] strs = ss[1].Split(',');
                            if (strs.Length > 4)
                            {
                                // Each later x,y pair is checked against the first pair. If all of
                                // them match, j runs past the end and the entry is dropped. For
                                // polyline:5,5,5,5,5,5, j=3 and j=5 both match, j becomes 7 ≥ 6,
                                // and the entry is skipped.
                                int j = 3;
                                for (j = 3; j < strs.Length; j += 2)
                                    if (strs[0] != strs[j - 1] || strs[1] != strs[j]) break;
                                if (j >= strs.Length) continue;
                                else
                                {
                                    pls.Append(espStr[i]);
                                    pls.Append(";");
                                }
                            }
                            else
                            {
                                // A polyline with four or fewer values is rewritten as a single
                                // line, unless its two ends coincide. With fewer than four values
                                // the indexing throws, and the empty catch drops the entry.
                                if (strs[0] == strs[2] && strs[1] == strs[3]) continue;
                                pls.Append("line:");
                                pls.Append(ss[1]);
                                pls.Append(";");
                            }
                        }
                        else if (ss[0].Equals("line", StringComparison.CurrentCultureIgnoreCase))
                        {
                            string[] strs = ss[1].Split(',');
                            // Lines with fewer than four values, or with both ends equal, are
                            // dropped. Any other kind of entry passes through unchanged.
                            if (strs.Length < 4) continue;
                            if (strs[0] == strs[2] && strs[1] == strs[3]) continue;
                            else
                            {
                                pls.Append(espStr[i]);
                                pls.Append(";");
                            }
                        }
                        else
                        {
                            pls.Append(espStr[i]);
                            pls.Append(";");
                        }
                    }
                    catch { }
                }
                return pls.ToString();
            };
            Func<string,PointF[]>
                fuc = input =>
                {
                    try
                    {
                        // These static settings on ResolutionLine are assigned before GetPolylines
                        // is called.
                        ResolutionLine.splitN = 16;
                        ResolutionLine.KeepPrecision = true;
                        string lines = ResolutionLine.GetPolylines(input);
                        // The merged polylines feed the face picker, and the separately split
                        // input feeds the vertex resolution. Both are cleaned by removeMisPl
                        // first.
                        lines = removeMisPl(Plane.MergePolylineByDigit(lines));
                        input = Plane.GetSplitLine(input, false, 16);
                        if (string.IsNullOrWhiteSpace(input)) return null;
                        input = removeMisPl(input);
                        PlaneResolution palneRes = new PlaneResolution(input);
                        Vertex2D[] ppary = palneRes.GetVertex();
                        if (ppary.Length == 0) return null;
                        PointF[] orgp = new PointF[ppary.Length];
                        // Copies the vertices while tracking their bounding box, with the first
                        // vertex seeding both min and max.
                        for (int i = 0; i < ppary.Length; i++)
                        {
                            if (i == 0)
                            {
                                minPt = ppary[i].ToPointf;
                                maxPt = ppary[i].ToPointf;
                            }
                            else
                            {
                                if (ppary[i].x < minPt.X) minPt.X = ppary[i].x;
                                if (ppary[i].y < minPt.Y) minPt.Y = ppary[i].y;
                                if (ppary[i].x > maxPt.X) maxPt.X = ppary[i].x;
                                if (ppary[i].y > maxPt.Y) maxPt.Y = ppary[i].y;
                            }
                            orgp[i] = ppary[i].ToPointf;
                        }
                        PickFaceClass pj = new PickFaceClass();
                        PointF[] jqpsall = pj.PickFace4Web(lines);
                        float minX = 0, minY = 0,
                            maxX = 0, maxY = 0;
                        for (int i = 0; i < jqpsall.Length; i++)
                        {
                            if (i == 0)
                            {
                                minX = maxX = jqpsall[i].X;
                                minY = maxY = jqpsall[i].Y;
                            }
                            else
                            {
                                if (jqpsall[i].X < minX) minX = jqpsall[i].X;
                                if (jqpsall[i].Y < minY) minY = jqpsall[i].Y;
                                if (jqpsall[i].X > maxX) maxX = jqpsall[i].X;
                                if (jqpsall[i].Y > maxY) maxY = jqpsall[i].Y;
                            }
                        }
                        // The picked face wins only if its box area is strictly larger. A face box
                        // of 10×20=200 against a vertex box of 10×15=150 returns the face points.
                        // On a tie, or when the picker returns no points (area 0), the vertices
                        // are returned.
                        if ((maxX - minX) * (maxY - minY) > (maxPt.X - minPt.X) * (maxPt.Y - minPt.Y))
                        {
                            minPt.X = minX;
                            minPt.Y = minY;
                            maxPt.X = maxX;
                            maxPt.Y = maxY;
                            return jqpsall;
                        }
                        return orgp;
                    }
                    catch { return null; }
                };
            return fuc(str);
        }

        /// <summary>
        /// Writes one "X Y" line per point, using the current culture's number format. A "force
        /// ccw" header is used for fills and "force cw" otherwise, and a blank line ends the block.
        /// A null or empty list yields an empty string.
        /// </summary>
        private static string DataString(List<PointF> pls, bool isFill)
        {
            if (pls == null || pls.Count < 1) return "";
            StringBuilder sb = new StringBuilder();
            if (isFill) sb.Append("force ccw\r\n");
            else sb.Append("force cw\r\n");
            for (int i = 0; i < pls.Count; i++)
                sb.Append(string.Format("{0} {1}\r\n", pls[i].X, pls[i].Y));
            sb.Append("\r\n");
            return sb.ToString();
        }

        private static string DataString(PointF[] pls, bool isFill)
        {
            return DataString(pls.ToList(), isFill);
        }

        /// <summary>
        /// 向量叉乘
        /// </summary>
        public static bool XMultiplication(PointF vector1, PointF vector2)
        {
            // True only when the 2D cross product is exactly zero, meaning the vectors are
            // parallel or one has zero length. No tolerance applies: (1,2) and (2,4) give 4−4=0.
            return (vector1.X * vector2.Y) - (vector1.Y * vector2.X) == 0;
        }

        public static Bitmap OutputBoxPic(BoxLibStruct boxlib, int dpi = 96)
        {
            // Evaluates the body with the box's resolved values and takes its bounding box, which
            // sizes the canvas.
            string res = boxlib.NBox.FullExp(boxlib.ResolutionValue);
            PointF minPt, maxPt;
            ResolutionLine.GetAreaInfo(res, out minPt, out maxPt);
            float boxWidth = maxPt.X - minPt.X;//缸体宽
            float boxHeight = maxPt.Y - minPt.Y;//缸体高
            float mZoom = 0.03937008f * dpi;//把英寸转成以dpi的刻度值的缩放倍数
            // The 2×2 bitmap is a placeholder, returned as is when the computed size is not
            // positive.
            Bitmap resRevise = new Bitmap(2, 2);
            // The +2 adds one unit of margin on each side, matched later by the (1 − min)
            // translation. A 100×50 box at 96 dpi has mZoom ≈ 3.78 (0.03937008 is 1/25.4) and
            // gives 385×196 px.
            Size outputBoxSize = new Size((int)((boxWidth + 2) * mZoom), (int)((boxHeight + 2) * mZoom));
            if (outputBoxSize.Width <= 0 || outputBoxSize.Height <= 0)
                return resRevise;
            Action<float> newbmp = null;
            // Modifies the outer mZoom, dpi, outputBoxSize and resRevise. When the larger side
            // exceeds max, mZoom is recomputed from the box dimension on that side and dpi is
            // derived back from it. If allocation throws, the lambda disposes the bitmap, forces a
            // collection and retries with max reduced by 1000. Example: a 5000×1000 box at 96 dpi
            // needs about 18905 px, so mZoom becomes 15000/5000=3, dpi becomes 76 and the size
            // becomes 15006×3006.
            newbmp = max =>
            {
                try
                {
                    if (Math.Max(outputBoxSize.Width, outputBoxSize.Height) > max)
                    {
                        if (outputBoxSize.Width >= outputBoxSize.Height)
                            mZoom = max / boxWidth;
                        else if (outputBoxSize.Width <= outputBoxSize.Height)
                            mZoom = max / boxHeight;
                        dpi = (int)(mZoom * 25.4f);
                        outputBoxSize = new Size((int)((boxWidth + 2) * mZoom), (int)((boxHeight + 2) * mZoom));
                    }
                    resRevise = new Bitmap(outputBoxSize.Width, outputBoxSize.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                }
                catch
                {
                    resRevise.Dispose();
                    GC.GetTotalMemory(true);
                    newbmp(max - 1000);
                }
            };
            newbmp(15000);
            // Returns early if the bitmap is still 2×2 after allocation.
            if (resRevise.Width == 2 && resRevise.Height == 2)
                return resRevise;
            resRevise.SetResolution(dpi, dpi);//更改输出渲染画布的dpi以提高代码画图质量
            using (Graphics g = Graphics.FromImage(resRevise))
            {
                //对当前画布进行平移变换，特别注意“平移变换”是当前画布按比例向外共享的
                g.TranslateTransform(mZoom * (1 - minPt.X), mZoom * (1 - minPt.Y)); 
                // The pen is half a box unit wide, scaled to pixels.
                Pen drawPenWhite = new Pen(Color.White, 0.5f * mZoom);//重新设置新画笔宽度
                List<float> sc = boxlib.ResolutionValue;
                // Each shape reads its numbers from sc through the indices in ValueIndexs. Values
                // are multiplied by mZoom, and the translation places the box minimum one unit
                // inside the margin.
                foreach (NShape sp in boxlib.NBox.Body)
                {
                    List<int> inx = sp.ValueIndexs;
                    switch (sp.ShapeType)
                    {
                        case "L":
                            g.DrawLine(drawPenWhite, sc[inx[0]] * mZoom, sc[inx[1]] * mZoom,
                                sc[inx[2]] * mZoom, sc[inx[3]] * mZoom);
                            break;
                        // The third value is the radius. The fourth and fifth values are wrapped
                        // into range, and the sweep is their difference, with 360 added when the
                        // fifth is smaller. The start angle is then 360 minus the raw fifth value.
                        // With 30 and 90, the sweep is 60 and the start is 270, drawn in GDI+'s
                        // clockwise angles.
                        case "C":
                            {
                                float x = sc[inx[2]], ss = sc[inx[3]], yy = sc[inx[4]];
                                if (yy > 360)
                                    yy -= 360;
                                if (ss < 0)
                                    ss += 360;
                                float xx = yy - ss;
                                if (yy < ss)
                                {
                                    yy += 360;
                                    xx = yy - ss;
                                }
                                yy = 360 - sc[inx[4]];
                                if (yy > 360) //因为.net 画圆不是从正x轴，而是从X轴顺时针方向“转了180度”。所以这里有这个调整修正方法，定义截角也要做“转180度”处理。
                                    yy -= 360;
                                // DrawArc takes the top-left corner of the bounding square, so the
                                // radius is subtracted from the centre.
                                float x0 = (sc[inx[0]] - x) * mZoom;
                                float y0 = (sc[inx[1]] - x) * mZoom;
                                g.DrawArc(drawPenWhite, x0, y0, 2 * x * mZoom, 2 * x * mZoom, yy, xx);
                            }
                            break;
                        case "PL":
                            // Each group of four indices is one segment (x1, y1, x2, y2). A
                            // trailing group with fewer than four indices is ignored.
                            for (int i = 3; i < inx.Count; i += 4)
                                g.DrawLine(drawPenWhite, sc[inx[i - 3]] * mZoom, sc[inx[i - 2]] * mZoom,
                                   sc[inx[i - 1]] * mZoom, sc[inx[i]] * mZoom);
                            break;
                        case "CUR":
                            {
                                // The first two values are an offset added to each of the four
                                // Bézier points that follow.
                                float x = sc[inx[0]], y = sc[inx[1]];
                                g.DrawBezier(drawPenWhite,
                                    new PointF((sc[inx[2]] + x) * mZoom, (sc[inx[3]] + y) * mZoom),
                                    new PointF((sc[inx[4]] + x) * mZoom, (sc[inx[5]] + y) * mZoom),
                                    new PointF((sc[inx[6]] + x) * mZoom, (sc[inx[7]] + y) * mZoom),
                                    new PointF((sc[inx[8]] + x) * mZoom, (sc[inx[9]] + y) * mZoom));
                            }
                            break;
                        case "EL":
                            {
                                // The fourth value is passed with its sign flipped. The ellipse is
                                // converted with 32 into points that are drawn as consecutive
                                // four-point Bézier groups.
                                float Xc = sc[inx[0]], Yc = sc[inx[1]], r1 = sc[inx[2]], r2 = -sc[inx[3]], Di = sc[inx[4]]; ;
                                float ang1 = sc[inx[5]], ang2 = sc[inx[6]], resolution = sc[inx[7]];
                                PointF[] pts;
                                SLDrawExp.GetPolyFromEllipse(32, Xc, Yc, r1, r2, Di, ang1, ang2, resolution, out pts);
                                for (int j = 3; j < pts.Length; j += 4)
                                    g.DrawBezier(drawPenWhite,
                                        new PointF(pts[j - 3].X * mZoom, pts[j - 3].Y * mZoom), new PointF(pts[j - 2].X * mZoom, pts[j - 2].Y * mZoom),
                                        new PointF(pts[j - 1].X * mZoom, pts[j - 1].Y * mZoom), new PointF(pts[j].X * mZoom, pts[j].Y * mZoom)
                                    );
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            // The bitmap is shown in a modal TestPic dialog before it is returned, so this call
            // blocks until the dialog closes.
            Form fm = new TestPic(resRevise);
            fm.ShowDialog();
            return resRevise;
        }
    }
}
