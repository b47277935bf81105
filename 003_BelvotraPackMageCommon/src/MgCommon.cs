/*
 * Keeps packaging-surface outlines as point lists, moves them, and draws them or turns them into
 * clip paths with GDI+, and works out bleed regions around them. SPlane holds each surface's
 * stored contours (ContainList, CoverList); FillSurfaceLines copies them, shifted, into
 * rPointArray and rCoverList, and every drawing, clipping and export method reads those working
 * lists. NewBleed takes a list of SPlanes plus hole polygons and builds cached Regions from the
 * working lists: a widened outer region for clipping and an inner strip for filling. Units,
 * StaticUnits and Outputs hold static delegates that set how numbers are shown and parsed, with
 * fallbacks when a delegate is not assigned.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Pairs a start and end index with no further logic.
    /// </summary>
    public struct IndexArea
    {
        public int Start { get; set; }
        public int End { get; set; }
    }
    /// <summary>
    /// Ties a texture index to the corners of a rectangle given as minimum and maximum points.
    /// </summary>
    public struct DrawArea
    {
        private int _textureIdx;
        public int textureIdx { get { return _textureIdx; } set { _textureIdx = value; } }
        private PointF _MinPoint;
        public PointF MinPoint { get { return _MinPoint; } set { _MinPoint = value; } }
        private PointF _MaxPoint;
        public PointF MaxPoint { get { return _MaxPoint; } set { _MaxPoint = value; } }
        public DrawArea(int idx, PointF minp, PointF maxp)
        {
            _textureIdx = idx;
            _MinPoint = minp;
            _MaxPoint = maxp;
        }
    }

    /// <summary>
    /// A mutable struct, so copies taken from a List&lt;SPlane&gt; indexer are separate values; the
    /// list-typed fields still point to the same List objects, so Clear and Add calls made through
    /// a copy change the shared lists.
    /// </summary>
    public struct SPlane : IPlane
    {
        /// <summary>
        /// 唯一标识，不可见，按m_ItemID读写数据库中
        /// </summary>
        private string _Id;
        private PointF _MinPoint;
        private PointF _MaxPoint;
        /// <summary>
        /// 这个数据不会被改变，只用于写数据库
        /// </summary>
        private List<List<PointF>> _ContainList;
        /// <summary>
        /// Each inner list is one closed polygon cut out of the contours in _ContainList;
        /// FillSurfaceLines skips covers entirely when this is null.
        /// </summary>
        private List<List<PointF>> _CoverList;
        /// <summary>
        /// 输出中心线线
        /// </summary>
        public PointF[][] CenterPointArray;
        /// <summary>
        /// Not written by any method here; both Center arrays only start out null.
        /// </summary>
        public PointF[][] CenterCoverList;
        /// <summary>
        /// 与m_BmpList一一对应，记录output时连续纹理范围
        /// </summary>
        public List<int> DrawList;
        public List<int> IndexList;//所有bmpImg的indexID集合
        /// <summary>
        /// 自动运算，每次都会被ContainList重写
        /// </summary>
        public List<PointF[]> rPointArray; // output包含中心线

        /// <summary>
        /// 自动运算，反面的挖洞,有值的是表示有显示的FalseCover。
        /// </summary>
        public List<PointF[]> rCoverList; // output包含中心线

        public string Id { get { return _Id; } set { _Id = value; } }
        public PointF MinPoint { get { return _MinPoint; } set { _MinPoint = value; } }
        public PointF MaxPoint { get { return _MaxPoint; } set { _MaxPoint = value; } }
        public List<List<PointF>> ContainList { get { return _ContainList; } set { _ContainList = value; } }
        public List<List<PointF>> CoverList { get { return _CoverList; } set { _CoverList = value; } }
        public override string ToString() { return _Id.ToString(); }
        /// <summary>
        /// Every list starts empty and non-null, so the null checks in the drawing methods pass
        /// here; only the two Center arrays start as null.
        /// </summary>
        public SPlane(string id)
        {
            _Id = id;
            _MinPoint = new PointF();
            _MaxPoint = new PointF();
            _ContainList = new List<List<PointF>>();
            _CoverList = new List<List<PointF>>();
            DrawList = new List<int>();
            IndexList = new List<int>();
            rPointArray = new List<PointF[]>();
            CenterPointArray = null;
            rCoverList = new List<PointF[]>();
            CenterCoverList = null;

        }
        /// <summary>
        /// Stores the given contour and cover lists as they are, without copying. DrawList and
        /// IndexList are left null, so ResetDrawList returns at once until IndexList is assigned.
        /// </summary>
        public SPlane(string id, PointF minP, PointF maxP, List<List<PointF>> arrPt, List<List<PointF>> coverHole)
        {
            _Id = id;
            _MinPoint = minP;
            _MaxPoint = maxP;
            _ContainList = arrPt;
            _CoverList = coverHole;
            DrawList = null;
            IndexList = null;
            rPointArray = new List<PointF[]>();
            CenterPointArray = null;
            rCoverList = new List<PointF[]>();
            CenterCoverList = null;
        }
        //输出删减重复点后的线集合数据
        public PointF[][] OutPutPointArray()
        {
            // Enumerable.ToArray makes a new array for each contour, so callers can change the
            // result without touching rPointArray; an empty rPointArray gives an empty outer
            // array, not null.
            PointF[][] rPts = new PointF[rPointArray.Count][];
            for (int i = 0; i < rPts.Length; i++)
            {
                rPts[i] = rPointArray[i].ToArray();
            }
            return rPts;
        }

        //输出FalseCover线集合数据
        public PointF[][] OutPutCoverList()
        {
            // Unlike OutPutPointArray, both a null list and an empty list give null, so callers
            // must test for null.
            if (rCoverList == null) return null;
            if (rCoverList.Count < 1) return null;
            PointF[][] rPts = new PointF[rCoverList.Count][];
            for (int i = 0; i < rPts.Length; i++)
            {
                rPts[i] = rCoverList[i].ToArray();
            }
            return rPts;
        }
        /// <summary>
        /// Turns each working contour point into coordinates relative to (fcx, fcy), e.g. point
        /// (30, 20) with fcx=10, fcy=5 becomes (20, 15); rPointArray itself is not changed.
        /// </summary>
        public PointF[][] r2cPointArray(float fcx, float fcy)
        {
            //layer1:覆盖层
            PointF[][] rPts = new PointF[rPointArray.Count][];
            for (int i = 0; i < rPointArray.Count; i++)
            {
                rPts[i] = new PointF[rPointArray[i].Length];
                for (int j = 0; j < rPointArray[i].Length; j++)
                    rPts[i][j] = new PointF((rPointArray[i][j].X - fcx), (rPointArray[i][j].Y - fcy));
            }
            return rPts;
        }
        public PointF[][] r2cCoverList(float fcx, float fcy)
        {
            // Returns null for no covers, whereas r2cPointArray returns an empty array for no
            // contours.
            if (rCoverList.Count < 1) return null;
            //layer1:覆盖挖洞
            PointF[][] rPts = new PointF[rCoverList.Count][];
            for (int i = 0; i < rCoverList.Count; i++)
            {
                rPts[i] = new PointF[rCoverList[i].Length];
                for (int j = 0; j < rCoverList[i].Length; j++)
                    rPts[i][j] = new PointF((rCoverList[i][j].X - fcx), (rCoverList[i][j].Y - fcy));
            }
            return rPts;
        }
        /// <summary>
        /// Rebuilds the working lists from the stored contours shifted by nowLocation minus
        /// perLocation. Because each call starts again from ContainList, shifts never add up:
        /// perLocation (0,0) and nowLocation (5,-2) move every point by (5,-2) no matter how often
        /// it is called.
        /// </summary>
        public void FillSurfaceLines(PointF perLocation, PointF nowLocation)
        {
            PointF xForValue = PointF.Empty;
            xForValue.X = nowLocation.X - perLocation.X;
            xForValue.Y = nowLocation.Y - perLocation.Y;
            //container:
            rPointArray.Clear();
            for (int i = 0; i < _ContainList.Count; i++)
            {
                PointF[] p1 = new PointF[_ContainList[i].Count];
                for (int j = 0; j < _ContainList[i].Count; j++)
                    p1[j] = new PointF(_ContainList[i][j].X + xForValue.X, _ContainList[i][j].Y + xForValue.Y);
                rPointArray.Add(p1);
            }

            // With no stored covers, rCoverList is neither cleared nor refilled and keeps whatever
            // an earlier call left in it.
            if (_CoverList == null) return;

            //cover
            rCoverList.Clear();
            for (int i = 0; i < _CoverList.Count; i++)
            {
                PointF[] p1 = new PointF[_CoverList[i].Count];
                for (int j = 0; j < _CoverList[i].Count; j++)
                    p1[j] = new PointF(_CoverList[i][j].X + xForValue.X, _CoverList[i][j].Y + xForValue.Y);
                rCoverList.Add(p1);
            }
        }
        /// <summary>
        /// Draws each contour as a solid closed line and each cover as a dotted closed line. Every
        /// point goes through the view transform used throughout this file: shift by xForMove, then
        /// scale by zoom about centerP. Example: X=10, move 0, center 5, zoom 2 gives 2*(10+0-5)+5
        /// = 15.
        /// </summary>
        public void DrawSurface(Color color, Graphics graphics, float zoom, PointF xForMove, PointF centerP)
        {
            if (rPointArray == null) return;
            //container
            Pen pen = new Pen(color, 0.001F);
            //cover
            Pen pen1 = new Pen(color, 0.001F);
            pen1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;

            for (int i = 0; i < rPointArray.Count; i++)
            {
                // One extra slot repeats the first point so DrawLines closes the outline; this
                // reads index 0, so each contour array needs at least one point.
                PointF[] parray = new PointF[rPointArray[i].Length + 1];
                for (int j = 0; j < rPointArray[i].Length; j++)
                {
                    parray[j].X = zoom * (rPointArray[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (rPointArray[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                parray[rPointArray[i].Length].X = zoom * (rPointArray[i][0].X + xForMove.X - centerP.X) + centerP.X;
                parray[rPointArray[i].Length].Y = zoom * (rPointArray[i][0].Y + xForMove.Y - centerP.Y) + centerP.Y;
                graphics.DrawLines(pen, parray);
            }
            // Returning here skips the two Dispose calls below.
            if (rCoverList == null) return;

            for (int i = 0; i < rCoverList.Count; i++)
            {
                PointF[] parray = new PointF[rCoverList[i].Length + 1];
                for (int j = 0; j < rCoverList[i].Length; j++)
                {
                    parray[j].X = zoom * (rCoverList[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (rCoverList[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                parray[rCoverList[i].Length].X = zoom * (rCoverList[i][0].X + xForMove.X - centerP.X) + centerP.X;
                parray[rCoverList[i].Length].Y = zoom * (rCoverList[i][0].Y + xForMove.Y - centerP.Y) + centerP.Y;
                graphics.DrawLines(pen1, parray);
            }
            pen.Dispose();
            pen1.Dispose();
        }
        /// <summary>
        /// 获得图形边界信息
        /// </summary>
        /// <param name="planes"></param>
        /// <param name="minPoint"></param>
        /// <param name="maxPoint"></param>
        public static void GetBoxInfo(List<SPlane> planes, out PointF minPoint, out PointF maxPoint)
        {
            // The loop takes its bounds only from planes whose ContainList has points, using their
            // stored MinPoint and MaxPoint rather than scanning points. If no plane qualifies,
            // both outputs stay PointF.Empty.
            PointF minP = new PointF(), maxP = new PointF();
            minPoint = PointF.Empty;
            maxPoint = PointF.Empty;
            bool IsFirstP = true;
            for (int i = 0; i < planes.Count; i++)
            {
                if (planes[i].ContainList == null || planes[i].ContainList.Count == 0) continue;
                minP = planes[i].MinPoint;
                maxP = planes[i].MaxPoint;
                // The first plane that qualifies sets both corners outright; the planes after it
                // only widen them.
                if (IsFirstP)
                {
                    minPoint = minP;
                    maxPoint = maxP;
                    IsFirstP = false;
                    continue;
                }
                //左、下边界
                minPoint.X = (minP.X < minPoint.X ? minP.X : minPoint.X);
                // Example: boxes (0,0)-(10,5) and (-2,3)-(8,9) give min (-2,0) and max (10,9).
                minPoint.Y = (minP.Y < minPoint.Y ? minP.Y : minPoint.Y);
                //右、上边界
                maxPoint.X = (maxP.X > maxPoint.X ? maxP.X : maxPoint.X);
                maxPoint.Y = (maxP.Y > maxPoint.Y ? maxP.Y : maxPoint.Y);
            }
        }

        /// <summary>
        /// Draws every plane with one colour and one view transform; planes whose rPointArray is
        /// null are skipped inside DrawSurface.
        /// </summary>
        public static void DrawBox(List<SPlane> planes, Graphics graphics, Color color, float zoom, PointF xForMove, PointF centerP)
        {
            for (int i = 0; i < planes.Count; i++)
            {
                planes[i].DrawSurface(color, graphics, zoom, xForMove, centerP);
            }
        }

        /// <summary>
        /// A null rPointArray gives new Region(), which is an infinite region, not an empty one.
        /// </summary>
        public Region SurfaceClip(float zoom, PointF xForMove, PointF centerP)
        {
            if (rPointArray == null) return new Region();
            return new Region(SurfaceClipPath(zoom, xForMove, centerP));
        }

        /// <summary>
        /// Builds one closed figure per contour in view coordinates. When covers exist, their
        /// figures go into the same path under the Alternate (even-odd) fill, so a cover lying
        /// inside a contour is filled an even number of times and shows as a hole.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath SurfaceClipPath(float zoom, PointF xForMove, PointF centerP)
        {
            if (rPointArray == null) return new System.Drawing.Drawing2D.GraphicsPath();

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < rPointArray.Count; i++)
            {
                PointF[] parray = new PointF[rPointArray[i].Length];
                for (int j = 0; j < parray.Length; j++)
                {
                    parray[j].X = zoom * (rPointArray[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (rPointArray[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                gp.AddLines(parray);
                gp.CloseFigure();
            }


            // Empty or null cover lists leave the path with contours only.
            if (rCoverList != null) if (rCoverList.Count > 0)
                {
                    gp.AddPath(this.SurfaceCoverPath(zoom, xForMove, centerP), false);
                    gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
                }

            return gp;
        }

        /// <summary>
        /// Applies the same view transform to the covers alone; SurfaceClipPath adds this path to
        /// punch holes.
        /// </summary>
        public System.Drawing.Drawing2D.GraphicsPath SurfaceCoverPath(float zoom, PointF xForMove, PointF centerP)
        {
            if (rCoverList == null) return new System.Drawing.Drawing2D.GraphicsPath();

            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < rCoverList.Count; i++)
            {
                PointF[] parray = new PointF[rCoverList[i].Length];
                for (int j = 0; j < parray.Length; j++)
                {
                    parray[j].X = zoom * (rCoverList[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (rCoverList[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                gp.AddLines(parray);
                gp.CloseFigure();
            }

            return gp;
        }

        /// <summary>
        /// 保留图片索引到每个SPlane中
        /// </summary>
        /// <param name="bmpOp">原始图片</param>
        public void ResetDrawList(List<MyBitmapOp> bmpOp)
        {
            // Keeps only the entries of IndexList that match a BmpIndex in bmpOp and collects
            // their positions in bmpOp into DrawList. Example: IndexList [7,3,9] and BmpIndex
            // values [3,7] give positions 1 and 0, 9 is dropped, IndexList becomes [7,3] and
            // DrawList [0,1].
            int i = 0;
            if (IndexList == null) return;
            if (DrawList == null) DrawList = new List<int>();
            else DrawList.Clear();
            // IndexList.Count is read again on every pass because entries are removed during the
            // loop.
            for (int k = 0; k < IndexList.Count; k++)
            {
                i = 0;
                for (; i < bmpOp.Count; i++)
                {
                    if (bmpOp[i].BmpIndex == IndexList[k])
                    {
                        DrawList.Add(i);
                        break;
                    }
                }
                // i reaching bmpOp.Count means the inner loop found no match; k-- after RemoveAt
                // makes the next pass look at the entry that moved into slot k.
                if (i == bmpOp.Count)//显示图片中缺少这个IndexList图片。
                {
                    IndexList.RemoveAt(k); k--;
                }
            }
            // After sorting, DrawList is in ascending bitmap order and no longer lines up entry
            // for entry with IndexList.
            DrawList.Sort();
        }
    }

    /// <summary>
    /// 计算出血，在每个图层上实验，如果不合适就用2层再来做。
    /// 所有的点坐标都需要转换
    /// 
    /// </summary>
    public class NewBleed
    {
        /// <summary>
        /// Cached outer bleed region, built once by InitOut and reused until Clear resets it.
        /// </summary>
        Region _rgOut = null;
        /// <summary>
        /// Bleed width in surface units; InitOut multiplies it by zoom, so it is scaled into view
        /// units along with the points.
        /// </summary>
        public float DiffOut = 0;

        /// <summary>
        /// Cached inner strip built by InitIn; DiffIn is its width, scaled by zoom the same way.
        /// </summary>
        Region _rgIn = null;
        public float DiffIn = 0;

        public NewBleed()
        { }

        /// <summary>
        /// Must be called after the planes, holes, zoom or offsets change, because both Init
        /// methods return early while a region is cached.
        /// </summary>
        public void Clear()
        {
            _rgOut = null;
            _rgIn = null;
        }

        /// <summary>
        /// With DiffOut zero, clips to the plain surfaces minus holes; otherwise clips to the
        /// surfaces widened by the bleed. An empty or null plane list leaves the Graphics clip as
        /// it was.
        /// </summary>
        public void FillBleedOut(Graphics g, List<SPlane> splane, List<PointF[]> rHolePoints, float zoom, PointF xForMove, PointF centerP)
        {
            if (splane == null || splane.Count < 1) return;
            if (DiffOut == 0) //重置图形Clip到原始范围，在Remove系列函数中引发Clip函数
            {
                this.FillSPlanes(g, splane, rHolePoints, zoom,
                xForMove, centerP);
                return;
            }
            this.InitOut(splane, rHolePoints, zoom,
                xForMove, centerP);
            g.Clip = _rgOut;
        }

        /// <summary>
        /// Paints the inner strip of width DiffIn*zoom along the inside of the outlines; nothing is
        /// drawn when DiffIn is zero.
        /// </summary>
        public void FillBleedIn(Graphics g, List<SPlane> splane, List<PointF[]> rHolePoints, Brush color, float zoom, PointF xForMove, PointF centerP)
        {
            if (splane == null || splane.Count < 1) return;
            if (DiffIn == 0) return;
            this.InitIn(splane, rHolePoints, zoom,
                xForMove, centerP);
            g.FillRegion(color, _rgIn);
        }

        /// <summary>
        /// Builds the union of every plane's filled contours minus the hole polygons and makes it
        /// the clip. It returns early while _rgOut is cached, leaving the current clip in place.
        /// </summary>
        public void FillSPlanes(Graphics g, List<SPlane> splane, List<PointF[]> rHolePoints, float zoom, PointF xForMove, PointF centerP)
        {
            if (splane == null || splane.Count < 1) return;
            if (_rgOut != null) return;
            List<PointF[]> rRects = new List<PointF[]>();
            Region r1 = new Region(new RectangleF());
            for (int i = 0; i < splane.Count; i++)
            {
                // ToList copies only the list, so FillPath can put transformed arrays into it
                // without changing the plane's own rPointArray.
                List<PointF[]> rSpPts = splane[i].rPointArray.ToList();
                if (rSpPts.Count == 0) continue;
                if (rHolePoints != null)
                    rRects = rHolePoints.ToList();

                r1.Union(this.FillPath(ref rSpPts, ref rRects, zoom,
                       xForMove, centerP));
            }
            // r1 begins as an empty rectangle region, so with no usable plane the clip becomes
            // empty.
            g.Clip = r1;
        }

        /// <summary>
        /// The outer region is the union of the filled surfaces minus holes and a band of
        /// half-width DiffOut*zoom along every contour and hole edge, so the shape grows outward by
        /// the bleed width.
        /// </summary>
        private void InitOut(List<SPlane> splane, List<PointF[]> rHolePoints, float zoom, PointF xForMove, PointF centerP)
        {
            if (splane == null) return;
            if (_rgOut != null) return;
            if (DiffOut == 0) _rgOut = new Region();
            // FillPath below takes its lists by ref and leaves them holding view-space points, so
            // ExcludePath works in view units and the band width has to be scaled by zoom as well.
            float diff_r = DiffOut * zoom;
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            List<PointF[]> rRects = new List<PointF[]>();
            Region r1 = new Region(new RectangleF());
            for (int i = 0; i < splane.Count; i++)
            {
                // Each pass takes a fresh copy of the planes' contours and of the holes, so the
                // transform is applied once to each copy and never twice to the same points.
                List<PointF[]> rSpPts = splane[i].rPointArray.ToList();
                if (rSpPts.Count == 0) continue;
                if (rHolePoints != null)
                    rRects = rHolePoints.ToList();

                r1.Union(this.FillPath(ref rSpPts, ref rRects, zoom,
                       xForMove, centerP));
                // Must come after FillPath, which has just replaced rSpPts with its view-space
                // points.
                gp.AddPath(this.ExcludePath(rSpPts, diff_r), false);
            }
            // rRects holds the holes as transformed during the last plane with points; it stays
            // empty if no plane had points or rHolePoints is null.
            if (rRects.Count > 0)
                gp.AddPath(this.ExcludePath(rRects, diff_r), false);
            // Union keeps both the filled interior and the full band, so the band half lying
            // outside the outline adds the bleed.
            r1.Union(gp);
            _rgOut = r1;
        }

        /// <summary>
        /// Built like InitOut, but the filled surfaces are intersected with the edge band, so only
        /// the part of the band inside each outline remains, a strip DiffIn*zoom wide.
        /// </summary>
        private void InitIn(List<SPlane> splane, List<PointF[]> rHolePoints, float zoom, PointF xForMove, PointF centerP)
        {
            if (splane == null) return;
            if (_rgIn != null) return;
            if (DiffIn == 0) _rgIn = new Region();
            float diff_r = DiffIn * zoom;
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            List<PointF[]> rRects = new List<PointF[]>();
            Region r1 = new Region(new RectangleF());
            for (int i = 0; i < splane.Count; i++)
            {
                List<PointF[]> rSpPts = splane[i].rPointArray.ToList();
                if (rSpPts.Count == 0) continue;
                if (rHolePoints != null)
                    rRects = rHolePoints.ToList();

                r1.Union(this.FillPath(ref rSpPts, ref rRects, zoom,
                       xForMove, centerP));
                gp.AddPath(this.ExcludePath(rSpPts, diff_r), false);
            }
            if (rRects.Count > 0)
                gp.AddPath(this.ExcludePath(rRects, diff_r), false);
            r1.Intersect(gp);//交集，取多边形CLIP边线一部分涂色
            _rgIn = r1;
        }

        //外部用于填充的区域

        /// <summary>
        /// 认为填充产生的Region
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="ptsH"></param>
        /// <param name="zoom"></param>
        /// <param name="xForMove"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        private System.Drawing.Drawing2D.GraphicsPath FillPath2(ref List<PointF[]> pts, ref List<PointF[]> ptsH, float zoom, PointF xForMove, PointF centerP)
        {
            // Builds one path holding the transformed contours and holes. Holes are added as extra
            // figures under the Alternate fill instead of being subtracted, and both ref lists are
            // left holding the view-space arrays.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < pts.Count; i++)
            {
                PointF[] parray = new PointF[pts[i].Length];
                if (parray.Length == 0) continue;
                for (int j = 0; j < parray.Length; j++)
                {
                    parray[j].X = zoom * (pts[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (pts[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                pts[i] = parray;
                gp.AddLines(parray);
                gp.CloseFigure();

            }
            if (ptsH != null)
            {
                System.Drawing.Drawing2D.GraphicsPath gpH = new System.Drawing.Drawing2D.GraphicsPath();
                for (int i = 0; i < ptsH.Count; i++)
                {
                    PointF[] parray = new PointF[ptsH[i].Length];
                    for (int j = 0; j < parray.Length; j++)
                    {
                        parray[j].X = zoom * (ptsH[i][j].X + xForMove.X - centerP.X) + centerP.X;
                        parray[j].Y = zoom * (ptsH[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                    }
                    ptsH[i] = parray;
                    gpH.AddLines(parray);
                    gpH.CloseFigure();
                }
                if (gpH.PointCount > 0)
                {
                    gp.AddPath(gpH, false);
                    gp.FillMode = System.Drawing.Drawing2D.FillMode.Alternate;
                }
            }
            return gp;
        }

        /// <summary>
        /// 没转换成Polygon
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="ptsH"></param>
        /// <param name="zoom"></param>
        /// <param name="xForMove"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        private Region FillPath(ref List<PointF[]> pts, ref List<PointF[]> ptsH, float zoom, PointF xForMove, PointF centerP)
        {
            // Fills every contour in view coordinates as one region and then subtracts the union
            // of all hole polygons. Both ref lists end up holding the transformed arrays, which
            // InitOut and InitIn rely on when they build bands.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            for (int i = 0; i < pts.Count; i++)//转换为本身的尺寸
            {
                PointF[] parray = new PointF[pts[i].Length];
                // An empty contour is skipped and keeps its old array in pts.
                if (parray.Length == 0) continue;
                for (int j = 0; j < parray.Length; j++)
                {
                    parray[j].X = zoom * (pts[i][j].X + xForMove.X - centerP.X) + centerP.X;
                    parray[j].Y = zoom * (pts[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                }
                pts[i] = parray;
                gp.AddLines(parray);
                gp.CloseFigure();
            }
            Region ret = new Region(gp);
            if (ptsH != null)//有洞的话挖洞
            {
                Region r = new Region(new RectangleF());
                for (int k = 0; k < ptsH.Count; k++)
                {
                    // Null hole entries are skipped and stay null, which ExcludePath later skips
                    // as well.
                    if (ptsH[k] == null) continue;
                    PointF[] parray = new PointF[ptsH[k].Length];
                    for (int j = 0; j < parray.Length; j++)
                    {
                        parray[j].X = zoom * (ptsH[k][j].X + xForMove.X - centerP.X) + centerP.X;
                        parray[j].Y = zoom * (ptsH[k][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                    }
                    ptsH[k] = parray;
                    System.Drawing.Drawing2D.GraphicsPath gp1 = new System.Drawing.Drawing2D.GraphicsPath();
                    gp1.AddLines(parray);
                    gp1.CloseFigure();
                    r.Union(gp1);
                }

                ret.Exclude(r);
            }
            return ret;
        }

        /// <summary>
        /// 洞的位置
        /// </summary>
        /// <param name="ptsH"></param>
        /// <param name="zoom"></param>
        /// <param name="xForMove"></param>
        /// <param name="centerP"></param>
        /// <returns></returns>
        private Region HolePath(ref List<PointF[]> ptsH, float zoom, PointF xForMove, PointF centerP)
        {
            // Gives the union of the hole polygons in view coordinates, starting from an empty
            // region, and like FillPath replaces each hole array in ptsH with its transformed
            // copy.
            Region ret = new Region(new RectangleF());
            if (ptsH != null)//有洞的话挖洞
            {
                for (int i = 0; i < ptsH.Count; i++)
                {
                    if (ptsH[i] == null) continue;
                    PointF[] parray = new PointF[ptsH[i].Length];
                    for (int j = 0; j < parray.Length; j++)
                    {
                        parray[j].X = zoom * (ptsH[i][j].X + xForMove.X - centerP.X) + centerP.X;
                        parray[j].Y = zoom * (ptsH[i][j].Y + xForMove.Y - centerP.Y) + centerP.Y;
                    }
                    ptsH[i] = parray;
                    System.Drawing.Drawing2D.GraphicsPath gp1 = new System.Drawing.Drawing2D.GraphicsPath();
                    gp1.AddLines(parray);
                    gp1.CloseFigure();
                    ret.Union(gp1);
                }
            }
            return ret;
        }

        /// <summary>
        /// 在本地剔除后再进行填颜色，否则第二次剔除时产生的区域填错颜色
        /// 
        /// </summary>
        /// <param name="pts"></param>
        /// <param name="diff"></param>
        /// <returns></returns>
        private System.Drawing.Drawing2D.GraphicsPath ExcludePath(List<PointF[]> pts, float diff)
        {
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.FillMode = System.Drawing.Drawing2D.FillMode.Winding;
            // Each polygon becomes a chain of edge bands under the Winding fill, so where bands
            // from neighbouring edges overlap they join instead of cancelling as they would under
            // Alternate.
            for (int i = 0; i < pts.Count; i++)
            {
                if (pts[i] == null || pts[i].Length < 1) continue;
                PointF startp = pts[i][0];//起点
                for (int j = 1; j < pts[i].Length; j++)
                {
                    gp.AddPath(this.ExcludePathD(startp, pts[i][j], diff), false);
                    startp = pts[i][j];
                }
                // The closing edge from last point back to first gets a band only when the polygon
                // is not already closed by a repeated point, so a closed edge is not covered
                // twice.
                if (pts[i][0] != pts[i][pts[i].Length - 1])
                {
                    gp.AddPath(this.ExcludePathD(pts[i][pts[i].Length - 1], pts[i][0], diff), false);
                }
            }
            gp.CloseFigure();
            return gp;
        }

        private System.Drawing.Drawing2D.GraphicsPath ExcludePathD(PointF stp, PointF edp, float diff)
        {
            // One edge band is a rectangle along the segment plus a square around each end, so the
            // outer corners at vertices where consecutive edges meet are filled with no notch.
            System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
            gp.AddLines(GetRectangle(stp, edp, diff));
            gp.CloseFigure();
            gp.AddLines(GetSquare(stp, diff));
            gp.CloseFigure();
            gp.AddLines(GetSquare(edp, diff));
            gp.CloseFigure();
            return gp;
        }

        /// <summary>
        /// 生成沿两点连线两侧各偏移diff的长方形
        /// </summary>
        /// <param name="dot1"></param>
        /// <param name="dot2"></param>
        /// <param name="diff"></param>
        /// <returns></returns>
        public static PointF[] GetRectangle(PointF dot1, PointF dot2, float diff)
        {
            // Offsets the segment by diff along both unit normals. Example: dot1 (0,0), dot2
            // (4,0), diff 1 gives length 4 and corners (0,-1), (4,-1), (4,1), (0,1), listed in
            // order around the edge so the figure does not cross itself.
            PointF[] cur = new PointF[4];
            //连接节点的向量
            PointF v = new PointF() { X = dot2.X - dot1.X, Y = dot2.Y - dot1.Y };
            //向量长度
            float length = (float)System.Math.Sqrt((v.X * v.X) + (v.Y * v.Y));
            //左旋垂直向量
            PointF vec_left = new PointF() { X = v.Y, Y = -v.X };
            //右旋垂直向量
            PointF vec_right = new PointF() { X = -v.Y, Y = v.X };

            // Dividing by length turns the left normal into a unit vector, so the offset is
            // exactly diff whatever the segment length.
            float rx = dot1.X + diff * vec_left.X / length;
            float ry = dot1.Y + diff * vec_left.Y / length;
            cur[0] = new PointF(rx, ry);
            cur[1] = new PointF(rx + v.X, ry + v.Y);

            // Corners 2 and 3 run back from dot2's side to dot1's side, which closes the rectangle
            // without a crossing.
            rx = dot1.X + diff * vec_right.X / length;
            ry = dot1.Y + diff * vec_right.Y / length;
            cur[2] = new PointF(rx + v.X, ry + v.Y);
            cur[3] = new PointF(rx, ry);
            return cur;
        }

        /// <summary>
        /// Axis-aligned square of side 2*diff centred on dot, e.g. dot (10,10) and diff 2 give
        /// (8,8), (12,8), (12,12), (8,12).
        /// </summary>
        public static PointF[] GetSquare(PointF dot, float diff)
        {
            return new PointF[4]{
                            new PointF(dot.X-diff,dot.Y-diff),
                            new PointF(dot.X+diff,dot.Y-diff),
                            new PointF(dot.X+diff,dot.Y+diff),
                            new PointF(dot.X-diff,dot.Y+diff)
            };
        }
    }

    /// <summary>
    /// A line from StartPoint to EndPoint with an Id; it holds data only.
    /// </summary>
    public struct SFoldLine : IFoldLine
    {
        private string _Id;
        private PointF _StartPoint;
        private PointF _EndPoint;
        public string Id { get { return _Id; } set { _Id = value; } }
        public PointF StartPoint { get { return _StartPoint; } set { _StartPoint = value; } }
        public PointF EndPoint { get { return _EndPoint; } set { _EndPoint = value; } }
        public SFoldLine(string id, PointF stp, PointF edp)
        {
            _Id = id;
            _StartPoint = stp;
            _EndPoint = edp;
        }
    }

    /// <summary>
    /// Plain float rectangle fields, with no checks that width or height are positive.
    /// </summary>
    public struct TempRect
    {
        public float X;
        public float Y;
        public float Width;
        public float Height;
        public TempRect(float x, float y, float w, float h) { X = x; Y = y; Width = w; Height = h; }
    }

    /// <summary>
    /// The delegates are static and null until something assigns them; StaticUnits checks them and
    /// falls back to plain formatting or parsing.
    /// </summary>
    public class Units
    {
        /// <summary>
        /// 用于展示转换
        /// </summary>
        public static Func<float, string> FormatUnit;
        public static Func<float, string> FormatUnit2;
        public static Func<double, string> FormatUnitD;
        public static Func<double, string> FormatUnitD2;

        /// <summary>
        /// 用于单位设置窗口的反转
        /// </summary>
        public static Func<string, float> FormatUnit2mm;
        public static Func<string, double> FormatUnit2mmD;
        /// <summary>
        /// 用于内部计算的转换
        /// </summary>
        public static Func<float, string> FormatUnitCal;
        public static Func<double, string> FormatUnitDCal;
        /// <summary>
        /// Shared by every caller, as it is static.
        /// </summary>
        public static int UnitIndex = 2;//默认为2：mm
    }

    /// <summary>
    /// Extension methods that send numbers and strings through the delegates in Units when
    /// assigned, else through ToString or Parse.
    /// </summary>
    public static class StaticUnits
    {
        /// <summary>
        /// Decides whether failed parsing in FormatUnit2mm and FormatUnit2mmD gives 0 or rethrows
        /// the exception.
        /// </summary>
        public static bool FixErrorToZero = true;
        /// <summary>
        /// Only Units.FormatUnit is checked for null; when it is set and isCal is true, the result
        /// comes from Units.FormatUnitCal.
        /// </summary>
        public static string FormatUnit(this float value, bool isCal = false)
        {
            if (Units.FormatUnit == null)
                return value.ToString();
            if (isCal) return Units.FormatUnitCal(value);

            return Units.FormatUnit(value);
        }
        public static string FormatUnit(this double value, bool isCal = false)
        {
            if (Units.FormatUnitD == null)
                return value.ToString();
            if (isCal) return Units.FormatUnitDCal(value);
            return Units.FormatUnitD(value);
        }
        public static string FormatUnit2(this float value)
        {
            if (Units.FormatUnit2 == null)
                return value.ToString();
            return Units.FormatUnit2(value);
        }
        public static string FormatUnit2(this double value)
        {
            if (Units.FormatUnitD2 == null)
                return value.ToString();
            return Units.FormatUnitD2(value);
        }
        /// <summary>
        /// Any exception, from float.Parse or from the delegate, is caught; with FixErrorToZero
        /// true, input such as "abc" gives 0 instead of an error.
        /// </summary>
        public static float FormatUnit2mm(this string value)
        {
            try
            {
                if (Units.FormatUnit2mm == null)
                    return float.Parse(value);
                else
                    return Units.FormatUnit2mm(value);
            }
            catch
            {
                // The bare throw rethrows the original exception with its stack trace unchanged.
                if (FixErrorToZero)
                    return 0;
                else throw;
            }
        }//仅适用于控件的value值
        public static double FormatUnit2mmD(this string value)
        {
            try
            {
                if (Units.FormatUnit2mmD == null)
                    return double.Parse(value);
                else
                    return Units.FormatUnit2mmD(value);
            }
            catch
            {
                if (FixErrorToZero)
                    return 0;
                else throw;
            }
        }//仅适用于控件的value值
    }
    /// <summary>
    /// Holds one static delegate taking three strings and returning a float; it is null until
    /// assigned, and nothing here calls it.
    /// </summary>
    public class Outputs
    {
        /// <summary>
        /// 根据X，Y的尺寸获取SizeMode.切成大网线会返回大值，切成小纸张会返回输入的值
        /// </summary>
        public static Func<string, string, string, float> SizeModeOutput;
    }
}
