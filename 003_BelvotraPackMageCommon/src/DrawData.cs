/*
 * Turns a flattened box layout (planes, fold lines, outline and holes in layout coordinates) into
 * a numbered set of bitmap textures, which it hands to delegates supplied from outside.
 * SetDrawData takes its artwork from GetOutImage or from the static DefaultImg. It gives each
 * plane and fold line a run of texture slots, recorded in dicPlaneIdx and arrDrawArea, then crops
 * each tile, pads it to power-of-two sides and passes it to FillTexture. Slots below ReservedCount
 * are shared: 9 is the paper background, 8 the whole artwork and 7 the hole colour. Every pixel
 * conversion is zoom * (point - MinBoxPt), so the box corners and the static delegates must be set
 * before SetDrawData; RePaperColor, GetIndexArea and GetDrawArea then read the tables it built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Drawing2D;
using System.Drawing;
using Belvotra.IxveLin.Common;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Instance fields carry one layout's geometry and texture tables. The delegates, DefaultImg,
    /// MaxLength, IsDrawFoldLines and the paper colours are static and shared by every instance.
    /// </summary>
    public class DrawData
    {
        /// <summary>
        /// Target pixel length for the box's longer side. Zoom divides it by max(Width, Height), so
        /// a 256 by 128 box gives a zoom of 4.
        /// </summary>
        public static int MaxLength = 1024;
        /// <summary>
        /// Artwork used by DefaultDrawData when no GetOutImage delegate is set. The bitmap that
        /// ImageControl.CreateNewBmp returns for it is disposed at the end of DefaultDrawData.
        /// </summary>
        public static Bitmap DefaultImg { get; set; }

        /// <summary>
        /// 3D面集
        /// </summary>
        public List<IPlane> Planes = new List<IPlane>();
        /// <summary>
        /// 折叠结构集
        /// </summary>
        public List<IFoldLine> FoldLines = new List<IFoldLine>();
        /// <summary>
        /// Sized to the final slot count and handed to InitTextureList before any FillTexture call.
        /// Its contents are whatever that delegate writes.
        /// </summary>
        public int[] arrTexture;
        /// <summary>
        /// Indexed by texture slot. After SetDrawData, slot 9 holds a 2 by 2 area and each plane or
        /// fold-line slot holds its own area, while slots 0 to 8 stay null. For fold-line slots,
        /// MinPoint and MaxPoint are the segment's start and end, not a bounding box.
        /// </summary>
        public DrawArea[] arrDrawArea;
        /// <summary>
        /// PlaneId，TextureIdx的集合对(实际StartIdx指向的是纹理上的左下角，中间每行按从左到右，最末EndIdx指向的是右上角)
        /// </summary>
        public Dictionary<string, IndexArea> dicPlaneIdx;
        /// <summary>
        /// 最后计算的包装盒尺寸
        /// </summary>
        public BoxCalculateInfo? CalculateInfo;
        /// <summary>
        /// 自定义挖孔坐标
        /// </summary>
        public PointF[][] HolePoints;
        /// <summary>
        /// 经过HolePoints+MetafileLocation二次处理的挖孔坐标
        /// </summary>
        public List<PointF[]> rHolePoints = new List<PointF[]>();
        /// <summary>
        /// Lower corner of the box in layout units; every conversion to pixels subtracts it, so
        /// this point is pixel 0.
        /// </summary>
        public PointF MinBoxPt;
        /// <summary>
        /// Together with MinBoxPt it gives Width and Height, which drive Zoom and the size of
        /// CreateColorBmp's image.
        /// </summary>
        public PointF MaxBoxPt;
        /// <summary>
        /// Outline polygons of the whole box. CreateColorBmp fills them with PaperColorB, and when
        /// this is null it returns a fully transparent bitmap.
        /// </summary>
        public List<List<PointF>> BoxPts;
        /// <summary>
        /// 保留*个纹理：* textures are reserved
        /// </summary>
        private const int ReservedCount = 10;

        #region 读取面，与最常用到的函数

        public IndexArea GetIndexArea(string planeId)
        {
            // An unknown id yields Start 1 and End 0, an empty range, so loops from Start to End
            // run zero times. dicPlaneIdx exists only after SetDrawData; before that this line
            // throws NullReferenceException.
            if (!dicPlaneIdx.ContainsKey(planeId))
                return new IndexArea { Start = 1, End = 0 };
            //同一个平面的，可能会对应多个三角形
            return dicPlaneIdx[planeId];
        }
        public DrawArea GetDrawArea(int idx)
        {
            // No bounds check: an index at or above the slot count throws, and indices 0 to 8
            // return null.
            return arrDrawArea[idx];
        }
        public int[] Texture
        {
            get
            {
                // Returns the array itself, so writes made by InitTextureList are visible through
                // this property.
                return arrTexture;
            }
        }

        #endregion

        /// <summary>
        /// Given a length in pixels, returns the tile sizes in pixels that the length is split
        /// into. Each size is divided by the zoom to get back to layout units, so if it returns
        /// {256, 144} for a 100-unit side at zoom 4, the tiles are 64 and 36 units long.
        /// </summary>
        public static Func<float, float[]> GetSizeList;
        /// <summary>
        /// Fill2DTexture((Bitmap)memBmp.Clone(), textureIdx);
        /// </summary>
        public static Action<Bitmap, int> FillTexture;
        /// <summary>
        /// InitTextureList(texture)
        /// </summary>
        public static Action<int[]> InitTextureList;
        /// <summary>
        /// Read only by PicDrawData: when false, every fold-line slot gets a blank 2 by 2 bitmap.
        /// DefaultDrawData draws fold strips regardless of it.
        /// </summary>
        public static bool IsDrawFoldLines = false;
        public static Action<int> GetPlanes;

        /// <summary>
        /// 创建数据
        /// </summary>
        public void SetDrawData()
        {
            // The choice rests only on whether GetOutImage is set. Either branch rebuilds
            // dicPlaneIdx, arrDrawArea and arrTexture from scratch.
            if (GetOutImage != null)
                PicDrawData();
            else
                DefaultDrawData();
        }
        /// <summary>
        /// Builds the texture tables from the GetOutImage artwork, then fills the background, each
        /// plane's colour fill and tiles, the fold strips, the hole colour and the full artwork. A
        /// missing delegate is logged and ends the method early, leaving whichever tables were
        /// already built.
        /// </summary>
        private void PicDrawData()
        {
            int textureCount = 0;
            List<DrawArea> listArea = new List<DrawArea>();
            // Zoom is read once, so the slot layout and the cropping below both use the same
            // pixels-per-unit value.
            float ratio = Zoom;
            dicPlaneIdx = new Dictionary<string, IndexArea>();

            // Slots 0 to 9 are skipped, so the first plane's slots begin at 10.
            textureCount = ReservedCount;
            if (GetOutImage == null)
            {
                FileWriteClass.AddError("-->GetOutImage代理为空：TextureDrawData.PicDrawData()");
                return;
            }

            // The artwork bitmap is disposed when this block ends, so GetOutImage must return a
            // bitmap this class may dispose, and FillTexture must not hold on to slot 8's bitmap
            // after the call.
            using (Bitmap finalBmp = GetOutImage())
            {
                if (GetSizeList == null)
                {
                    FileWriteClass.AddError("-->PicDrawData->GetSizeList为空：TextureDrawData:PicDrawData()");
                    return;
                }
                // Each plane gets Start for its whole bounding box, then one slot per tile,
                // ordered by column (x outer) and, within a column, by increasing Y. With 2 widths
                // and 3 heights a plane takes 7 slots, Start to Start+6.
                for (int i = 0; i < Planes.Count; i++)//生成固定纹理
                {
                    if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                        continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？
                    IndexArea planeIdx = new IndexArea();
                    planeIdx.Start = textureCount;
                    listArea.Add(new DrawArea(textureCount, Planes[i].MinPoint, Planes[i].MaxPoint));
                    textureCount++;
                    // Width and height go to GetSizeList in pixels, and each returned size is
                    // divided by ratio again to step the tile corners in layout units.
                    float[] widths = GetSizeList((Planes[i].MaxPoint.X - Planes[i].MinPoint.X) * ratio);
                    float[] heights = GetSizeList((Planes[i].MaxPoint.Y - Planes[i].MinPoint.Y) * ratio);
                    float startX = Planes[i].MinPoint.X;
                    float startY = Planes[i].MinPoint.Y;
                    for (int x = 0; x < widths.Length; x++)
                    {
                        for (int y = 0; y < heights.Length; y++)
                        {
                            listArea.Add(new DrawArea(textureCount,
                                new PointF(startX, startY),
                                new PointF(startX + widths[x] / ratio, startY + heights[y] / ratio)));
                            textureCount++;
                            startY += heights[y] / ratio;
                        }
                        startX += widths[x] / ratio;
                        // Each new column starts again at the plane's lowest Y.
                        startY = Planes[i].MinPoint.Y;
                    }
                    // If GetSizeList returns an empty array for either side, no tiles are added
                    // and End equals Start.
                    planeIdx.End = textureCount - 1;//指向当前循环的左下角
                    // Dictionary.Add throws ArgumentException when two planes share an Id or a
                    // fold line reuses a plane's Id. DefaultDrawData checks first and throws a
                    // message naming the Id.
                    dicPlaneIdx.Add(Planes[i].Id, planeIdx);//Plane
                }
                // Each fold line is split along its length by GetSizeList, and each segment gets
                // one slot whose area runs from the segment's start to its end.
                for (int i = 0; i < FoldLines.Count; i++)//所有折叠线共用一个纹理
                {
                    IndexArea planeIdx = new IndexArea();
                    planeIdx.Start = textureCount;//折叠线不参与记录
                    float[] heights = GetSizeList(PointsStaticClass.Distance(FoldLines[i].StartPoint, FoldLines[i].EndPoint) * ratio);
                    PointF startP = FoldLines[i].StartPoint;
                    PointF lastP;
                    for (int y = 0; y < heights.Length; y++)
                    {
                        // lastP is the point RayLine gives from startP toward EndPoint at the tile
                        // length in units, and it becomes the next segment's start, so segments
                        // follow one another along the line.
                        lastP = PointsTools.RayLine(startP, FoldLines[i].EndPoint, heights[y] / ratio);
                        listArea.Add(new DrawArea(textureCount,
                            startP,
                            lastP));
                        textureCount++;
                        startP = lastP;
                    }
                    // A line for which GetSizeList returns no sizes gets End = Start - 1, an empty
                    // range, so the fill loop below skips it.
                    planeIdx.End = textureCount - 1;
                    dicPlaneIdx.Add(FoldLines[i].Id, planeIdx);//FoldLines
                }
                //开始FillTexture
                arrDrawArea = new DrawArea[textureCount];
                // Slot 9 gets a fixed 2 by 2 area for the background texture; array entries 0 to 8
                // stay null because no listArea entry uses them.
                arrDrawArea[ReservedCount - 1] = new DrawArea(ReservedCount - 1, new PointF(0, 0), new PointF(2, 2));
                for (int i = 0; i < listArea.Count; i++)
                {
                    // Each area lands at its own textureIdx, so the array follows slot order
                    // whatever the order of listArea.
                    arrDrawArea[listArea[i].textureIdx] = listArea[i];
                }
                // InitTextureList runs before any FillTexture call, so texture storage can be
                // prepared for the final slot count.
                arrTexture = new int[textureCount];
                if (InitTextureList != null)
                    InitTextureList(arrTexture);
                if (FillTexture == null)
                {
                    FileWriteClass.AddError("-->PicDrawData->FillTexture为空：TextureDrawData:PicDrawData()");
                    return;
                }
                //background
                using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics semaBmp = Graphics.FromImage(memBmp))
                    {
                        // Slot 9 becomes a 2 by 2 bitmap of PaperColorB.
                        semaBmp.Clear(PaperColorB);
                    }
                    FillTexture(memBmp, ReservedCount - 1);
                }
                //前面
                float zoom = 1;
                // With a maxLength of 2, CreateColorBmp scales the box so its longer side is 2
                // pixels, and returns that zoom. Each plane's Start slot is this tiny colour image
                // clipped to the plane. A plane narrower than a quarter of that side rounds to
                // size 0, so CreatePlaneBmp returns its gray 2 by 2 fallback.
                using (Bitmap tianchongBmp = CreateColorBmp(2, out zoom))
                {
                    for (int i = 0; i < Planes.Count; i++)//生成固定纹理
                    {
                        if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                            continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？
                        using (Bitmap semaBmp = CreatePlaneBmp(tianchongBmp, MinBoxPt, Planes[i], zoom))
                        {
                            // The Start slot bitmap is passed without GetFomartBmp, so its sides
                            // are not padded to powers of two.
                            FillTexture(semaBmp, dicPlaneIdx[Planes[i].Id].Start);
                        }
                        // The tiles are cut from the artwork, which GetOutImage draws at ratio.
                        using (Bitmap semaBmp0 = CreatePlaneBmp(finalBmp, MinBoxPt, Planes[i], ratio))
                        {
                            // Tiles are the slots after Start up to End inclusive. Each is cropped
                            // from the plane image, whose pixel 0 is the plane's MinPoint, then
                            // padded.
                            for (int textureIdx = dicPlaneIdx[Planes[i].Id].Start + 1; textureIdx < dicPlaneIdx[Planes[i].Id].End + 1; textureIdx++)
                            {
                                Bitmap semaBmp = CreateSpecifyBmp(semaBmp0, Planes[i].MinPoint, arrDrawArea[textureIdx].MinPoint, arrDrawArea[textureIdx].MaxPoint, ratio);
                                Bitmap memBmp = GetFomartBmp(semaBmp);
                                FillTexture(memBmp, textureIdx);
                                // GetFomartBmp returns its input unchanged when both sides are
                                // already powers of two, so memBmp and semaBmp may be the same
                                // bitmap; both are disposed once FillTexture returns.
                                memBmp.Dispose();
                                semaBmp.Dispose();
                            }
                        }
                    }
                }
                for (int i = 0; i < FoldLines.Count; i++)
                {
                    // Fold-line ranges start at Start itself, since a fold line has no whole-line
                    // slot.
                    for (int textureIdx = dicPlaneIdx[FoldLines[i].Id].Start; textureIdx < dicPlaneIdx[FoldLines[i].Id].End + 1; textureIdx++)
                    {
                        Bitmap semaBmp = new Bitmap(2, 2);
                        if (IsDrawFoldLines)
                            semaBmp = CreateFoldLineBmp(finalBmp, MinBoxPt, MaxBoxPt, arrDrawArea[textureIdx].MinPoint, arrDrawArea[textureIdx].MaxPoint, ratio);
                        Bitmap memBmp = GetFomartBmp(semaBmp);
                        FillTexture(memBmp, textureIdx);
                        memBmp.Dispose();
                        semaBmp.Dispose();
                    }
                }
                //自定义挖孔
                using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics semaBmp = Graphics.FromImage(memBmp))
                    {
                        semaBmp.Clear(PaperColorB);
                    }
                    // Slot 7 also gets a 2 by 2 PaperColorB bitmap; RePaperColor rewrites this
                    // slot later.
                    FillTexture(memBmp, 7);
                }
                // When Setting.IsAromMode is set, the artwork is shown in a modal TestPic dialog,
                // and filling resumes only after the dialog closes.
                if (Setting.IsAromMode)
                {
                    TestPic test = new TestPic(finalBmp);
                    test.ShowDialog();
                }
                //(gphicOut为压缩主界面图或第二副图)  界面展示的
                FillTexture(finalBmp, 8);
            }
        }
        /// <summary>
        /// Lays out slots as PicDrawData does, but returns without logging when a delegate is
        /// missing. It builds the colour image at 1024 pixels on its longer side, pads the Start
        /// slot too, and fills neither the hole slot nor the artwork slot.
        /// </summary>
        private void PicDrawData2()
        {
            int textureCount = 0;
            List<DrawArea> listArea = new List<DrawArea>();
            float ratio = Zoom;
            dicPlaneIdx = new Dictionary<string, IndexArea>();

            textureCount = ReservedCount;
            Bitmap finalBmp;
            if (GetOutImage != null)
            {
                finalBmp = GetOutImage();
            }
            else return;
            if (GetSizeList == null) return;
            for (int i = 0; i < Planes.Count; i++)//生成固定纹理
            {
                if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                    continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？
                IndexArea planeIdx = new IndexArea();
                planeIdx.Start = textureCount;
                listArea.Add(new DrawArea(textureCount, Planes[i].MinPoint, Planes[i].MaxPoint));
                textureCount++;
                float[] widths = GetSizeList((Planes[i].MaxPoint.X - Planes[i].MinPoint.X) * ratio);
                float[] heights = GetSizeList((Planes[i].MaxPoint.Y - Planes[i].MinPoint.Y) * ratio);
                float startX = Planes[i].MinPoint.X;
                float startY = Planes[i].MinPoint.Y;
                for (int x = 0; x < widths.Length; x++)
                {
                    for (int y = 0; y < heights.Length; y++)
                    {
                        listArea.Add(new DrawArea(textureCount,
                            new PointF(startX, startY),
                            new PointF(startX + widths[x] / ratio, startY + heights[y] / ratio)));
                        textureCount++;
                        startY += heights[y] / ratio;
                    }
                    startX += widths[x] / ratio;
                    startY = Planes[i].MinPoint.Y;
                }
                planeIdx.End = textureCount - 1;//指向当前循环的左下角
                dicPlaneIdx.Add(Planes[i].Id, planeIdx);//Plane
            }
            for (int i = 0; i < FoldLines.Count; i++)//所有折叠线共用一个纹理
            {
                IndexArea planeIdx = new IndexArea();
                planeIdx.Start = textureCount;//折叠线不参与记录
                float[] heights = GetSizeList(PointsStaticClass.Distance(FoldLines[i].StartPoint, FoldLines[i].EndPoint) * ratio);
                PointF startP = FoldLines[i].StartPoint;
                PointF lastP;
                for (int y = 0; y < heights.Length; y++)
                {
                    lastP = PointsTools.RayLine(startP, FoldLines[i].EndPoint, heights[y] / ratio);
                    listArea.Add(new DrawArea(textureCount,
                        startP,
                        lastP));
                    textureCount++;
                    startP = lastP;
                }
                planeIdx.End = textureCount - 1;
                dicPlaneIdx.Add(FoldLines[i].Id, planeIdx);//FoldLines
            }
            //开始FillTexture
            arrDrawArea = new DrawArea[textureCount];
            arrDrawArea[ReservedCount - 1] = new DrawArea(ReservedCount - 1, new PointF(0, 0), new PointF(2, 2));
            for (int i = 0; i < listArea.Count; i++)
            {
                arrDrawArea[listArea[i].textureIdx] = listArea[i];
            }
            arrTexture = new int[textureCount];
            if (InitTextureList != null)
                InitTextureList(arrTexture);
            if (FillTexture != null)
            {
                //background
                using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics semaBmp = Graphics.FromImage(memBmp))
                    {
                        semaBmp.Clear(PaperColorB);
                    }
                    FillTexture(memBmp, ReservedCount - 1);
                }
                //前面
                float zoom = 1;
                // Here the colour image's longer side is 1024 pixels, so Start slots carry a
                // plane-shaped fill at that resolution.
                using (Bitmap tianchongBmp = CreateColorBmp(1024, out zoom))
                {
                    for (int i = 0; i < Planes.Count; i++)//生成固定纹理
                    {
                        if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                            continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？
                        using (Bitmap semaBmp = CreatePlaneBmp(tianchongBmp, MinBoxPt, Planes[i], zoom))
                        {
                            FillTexture(GetFomartBmp(semaBmp), dicPlaneIdx[Planes[i].Id].Start);
                        }
                        using (Bitmap semaBmp0 = CreatePlaneBmp(finalBmp, MinBoxPt, Planes[i], ratio))
                        {
                            for (int textureIdx = dicPlaneIdx[Planes[i].Id].Start + 1; textureIdx < dicPlaneIdx[Planes[i].Id].End + 1; textureIdx++)
                            {
                                Bitmap semaBmp = CreateSpecifyBmp(semaBmp0, Planes[i].MinPoint, arrDrawArea[textureIdx].MinPoint, arrDrawArea[textureIdx].MaxPoint, ratio);
                                FillTexture(GetFomartBmp(semaBmp), textureIdx);
                            }
                        }
                    }
                }
                for (int i = 0; i < FoldLines.Count; i++)
                {
                    for (int textureIdx = dicPlaneIdx[FoldLines[i].Id].Start; textureIdx < dicPlaneIdx[FoldLines[i].Id].End + 1; textureIdx++)
                    {
                        Bitmap semaBmp = new Bitmap(2, 2);
                        if (IsDrawFoldLines)
                            semaBmp = CreateFoldLineBmp(finalBmp, MinBoxPt, MaxBoxPt, arrDrawArea[textureIdx].MinPoint, arrDrawArea[textureIdx].MaxPoint, ratio);
                        FillTexture(GetFomartBmp(semaBmp), textureIdx);
                    }
                }
            }
        }

        /// <summary>
        /// Returns whatever ImageControl.CreateNewBmp gives for DefaultImg, without further
        /// changes.
        /// </summary>
        private Bitmap DefaultImage()
        {
            Bitmap semaBmp = ImageControl.CreateNewBmp(DefaultImg);
            return semaBmp;
        }
        /// <summary>
        /// Builds the same slot layout from DefaultImg, but fills only the background, fold-strip,
        /// hole-colour and artwork slots; plane slots get no bitmap here.
        /// </summary>
        private void DefaultDrawData()
        {
            using (Bitmap finalBmp = ImageControl.CreateNewBmp(DefaultImg))
            {
                int textureCount = 0;
                List<DrawArea> listArea = new List<DrawArea>();
                // ratio is the smaller of the two pixels-per-unit fits, so the whole box fits
                // inside the image: an 800 by 600 image over a 200 by 100 box gives 4 and 6, so
                // ratio is 4.
                float ratio0 = finalBmp.Width / Width;
                float ratio1 = finalBmp.Height / Height;
                float ratio = ratio0 < ratio1 ? ratio0 : ratio1;
                dicPlaneIdx = new Dictionary<string, IndexArea>();

                textureCount = ReservedCount;
                // Without GetSizeList nothing is built, but dicPlaneIdx has already been replaced
                // by an empty dictionary.
                if (GetSizeList == null) return;
                for (int i = 0; i < Planes.Count; i++)//生成固定纹理
                {
                    if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                        continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？
                    IndexArea planeIdx = new IndexArea();
                    planeIdx.Start = textureCount;
                    listArea.Add(new DrawArea(textureCount, Planes[i].MinPoint, Planes[i].MaxPoint));
                    textureCount++;
                    float[] widths = GetSizeList((Planes[i].MaxPoint.X - Planes[i].MinPoint.X) * ratio);
                    float[] heights = GetSizeList((Planes[i].MaxPoint.Y - Planes[i].MinPoint.Y) * ratio);
                    float startX = Planes[i].MinPoint.X;
                    float startY = Planes[i].MinPoint.Y;
                    for (int x = 0; x < widths.Length; x++)
                    {
                        for (int y = 0; y < heights.Length; y++)
                        {
                            listArea.Add(new DrawArea(textureCount,
                                new PointF(startX, startY),
                                new PointF(startX + widths[x] / ratio, startY + heights[y] / ratio)));
                            textureCount++;
                            startY += heights[y] / ratio;
                        }
                        startX += widths[x] / ratio;
                        startY = Planes[i].MinPoint.Y;
                    }
                    planeIdx.End = textureCount - 1;//指向当前循环的左下角
                    // Checking first turns a duplicate Id into an exception that names it, instead
                    // of the dictionary's generic one.
                    if (dicPlaneIdx.ContainsKey(Planes[i].Id))
                        throw new Exception(String.Format("Face ID [{0}] has been repeatedly added to the dictionary",Planes[i].Id));
                    dicPlaneIdx.Add(Planes[i].Id, planeIdx);//Plane
                }
                for (int i = 0; i < FoldLines.Count; i++)//所有折叠线共用一个纹理
                {
                    IndexArea planeIdx = new IndexArea();
                    planeIdx.Start = textureCount;//折叠线不参与记录
                    float[] heights = GetSizeList(PointsStaticClass.Distance(FoldLines[i].StartPoint, FoldLines[i].EndPoint) * ratio);
                    PointF startP = FoldLines[i].StartPoint;
                    PointF lastP;
                    for (int y = 0; y < heights.Length; y++)
                    {
                        lastP = PointsTools.RayLine(startP, FoldLines[i].EndPoint, heights[y] / ratio);
                        listArea.Add(new DrawArea(textureCount,
                            startP,
                            lastP));
                        textureCount++;
                        startP = lastP;
                    }
                    planeIdx.End = textureCount - 1;
                    if (dicPlaneIdx.ContainsKey(FoldLines[i].Id))
                        throw new Exception(String.Format("FoldLines ID [{0}] has been repeatedly added to the dictionary",FoldLines[i].Id));
                    dicPlaneIdx.Add(FoldLines[i].Id, planeIdx);//FoldLines
                }
                //开始FillTexture
                arrDrawArea = new DrawArea[textureCount];
                arrDrawArea[ReservedCount - 1] = new DrawArea(ReservedCount - 1, new PointF(0, 0), new PointF(2, 2));
                for (int i = 0; i < listArea.Count; i++)
                {
                    arrDrawArea[listArea[i].textureIdx] = listArea[i];
                }
                arrTexture = new int[textureCount];
                if (InitTextureList != null)
                    InitTextureList(arrTexture);
                if (FillTexture == null)
                {
                    FileWriteClass.AddError("-->DefaultDrawData->FillTexture为空：DefaultDrawData:PicDrawData()");
                    return;
                }
                //background
                using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics semaBmp = Graphics.FromImage(memBmp))
                    {
                        semaBmp.Clear(PaperColorB);
                    }
                    FillTexture(memBmp, ReservedCount - 1);
                }
                //前面
                for (int i = 0; i < FoldLines.Count; i++)
                {
                    for (int textureIdx = dicPlaneIdx[FoldLines[i].Id].Start; textureIdx < dicPlaneIdx[FoldLines[i].Id].End + 1; textureIdx++)
                    {
                        // Every fold strip is drawn from the default image here, whatever
                        // IsDrawFoldLines says, at the fitted ratio.
                        Bitmap semaBmp = CreateFoldLineBmp(finalBmp, MinBoxPt, MaxBoxPt, arrDrawArea[textureIdx].MinPoint, arrDrawArea[textureIdx].MaxPoint, ratio);
                        Bitmap memBmp = GetFomartBmp(semaBmp);
                        FillTexture(memBmp, textureIdx);
                        memBmp.Dispose();
                        semaBmp.Dispose();
                    }
                }
                //自定义挖孔
                using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
                {
                    using (Graphics semaBmp = Graphics.FromImage(memBmp))
                    {
                        semaBmp.Clear(PaperColorB);
                    }
                    FillTexture(memBmp, 7);
                }
                if (Setting.IsAromMode)
                {
                    TestPic test = new TestPic(finalBmp);
                    test.ShowDialog();
                }
                // Slot 8 gets the default image itself, which is disposed when the using block
                // ends.
                FillTexture(finalBmp, 8);
            }
        }
        /// <summary>
        /// Changes the shared paper colour and refreshes only slot 7 and each plane's Start slot;
        /// background slot 9 keeps the old colour. It needs dicPlaneIdx from an earlier SetDrawData
        /// and a non-null FillTexture, and maxLength sets the colour image's longer side in pixels.
        /// </summary>
        public void RePaperColor(float maxLength,Color color)
        {
            // PaperColorB is static, so the new colour applies to every DrawData instance from
            // here on.
            PaperColorB = color;
            //自定义颜色
            using (Bitmap memBmp = new Bitmap(2, 2, System.Drawing.Imaging.PixelFormat.Format32bppArgb))
            {
                using (Graphics semaBmp = Graphics.FromImage(memBmp))
                {
                    semaBmp.Clear(PaperColorB);
                }
                FillTexture(memBmp, 7);
            }
            float zoom = 1;
            using (Bitmap tianchongBmp = CreateColorBmp(maxLength, out zoom))
            {
                for (int i = 0; i < Planes.Count; i++)//生成固定纹理
                {
                    if (Planes[i].ContainList == null || Planes[i].ContainList.Count == 0)
                        continue;//代表去掉其中的虚拟平面.如果没有面积你测得出具体的物体形状？（Plane,只能去掉虚拟面，根本来自3D数据）
                    // A plane missing from the index is logged and skipped rather than making the
                    // lookup below throw.
                    if (!dicPlaneIdx.ContainsKey(Planes[i].Id))//limit in there
                    {
                        FileWriteClass.AddError("(已经去掉过虚拟面)3D面索引dicPlaneIdx中缺少面ID：" + Planes[i].Id);
                        continue;
                    }
                    using (Bitmap semaBmp = CreatePlaneBmp(tianchongBmp, MinBoxPt, Planes[i], zoom))
                    {
                        FillTexture(GetFomartBmp(semaBmp), dicPlaneIdx[Planes[i].Id].Start);
                    }
                }
            }
        }

        #region 测算纹理值

        /// <summary>
        /// Rounds up to a power of two through base-2 logs: 300 gives log 8.23, ceiling 9, so 512;
        /// a width of 1 gives 1.
        /// </summary>
        private static int GetFomartWide(int wide)
        {
            return (int)Math.Pow(2, Math.Ceiling(Math.Log(wide, 2)));
        }
        /// <summary>
        /// 规整的图片
        /// </summary>
        /// <returns></returns>
        public static Bitmap GetFomartBmp(Bitmap input)
        {
            // Each side is padded on its own, so a 300 by 100 bitmap becomes 512 by 128.
            int formartW = GetFomartWide(input.Width);
            int formartH = GetFomartWide(input.Height);
            // No new bitmap is made in this case, so callers may get back the very object they
            // passed in.
            if (formartW == input.Width && formartH == input.Height)
                return input;
            Bitmap bmp = new Bitmap(formartW, formartH, input.PixelFormat);
            // Mono gives new bitmaps resolution 0, which SetResolution refuses.
            if (input.HorizontalResolution > 0 && input.VerticalResolution > 0)
                bmp.SetResolution(input.HorizontalResolution, input.VerticalResolution);
            using (Graphics graph = Graphics.FromImage(bmp))
            {
                Rectangle rect = new Rectangle(0, 0, formartW, formartH);
                // DrawImage into the full rectangle stretches the content to the padded size
                // instead of leaving an empty margin.
                graph.DrawImage(input, rect);
            }
            return bmp;
        }
        /// <summary>
        /// 挖空的挖空位图
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="reg"></param>
        /// <returns></returns>
        private Bitmap CreateHollowBmp(Bitmap bmp, Region reg)
        {
            // Returns an ARGB copy of bmp at the same size, with reg left transparent, by filling
            // the full rectangle minus reg with a texture brush of bmp. Any exception yields the
            // gray 2 by 2 fallback.
            try
            {
                Bitmap bmp4 = new Bitmap(bmp.Width, bmp.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bmp4.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                using (Graphics semaBmp = Graphics.FromImage(bmp4))
                {
                    Region rgn = new Region(new Rectangle(0, 0, bmp.Width, bmp.Height));
                    rgn.Exclude(reg);
                    TextureBrush brush = new TextureBrush(bmp);
                    semaBmp.FillRegion(brush, rgn);
                }
                return bmp4;
            }
            catch
            {
                return UnitBmp();
            }
        }
        /// <summary>
        /// 单色背景
        /// </summary>
        /// <returns></returns>
        public static Color PaperColorB { set; get; }
        /// <summary>
        /// 顶视图背景
        /// </summary>
        public static Color PaperColorA { set; get; }
        /// <summary>
        /// Fallback returned by every catch block in this class: a 2 by 2 gray bitmap.
        /// </summary>
        private static Bitmap UnitBmp()
        {
            Bitmap unitBmp = new Bitmap(2, 2);
            using (Graphics g = Graphics.FromImage(unitBmp))
            {
                g.Clear(Color.Gray);
            }
            return unitBmp;
        }
        /// <summary>
        /// Cuts one plane out of bmp, which must map a layout point p to pixel zoom * (p -
        /// boxMinP). The result covers the plane's bounding box at that zoom; only pixels inside
        /// the ContainList polygons and outside the CoverList polygons are copied, and the rest
        /// stay transparent. For zoom 2, boxMinP (0,0) and a plane from (10,5) to (60,25), it is
        /// 100 by 40 and the source is shifted by (-20,-10).
        /// </summary>
        private Bitmap CreatePlaneBmp(Bitmap bmp, PointF boxMinP, IPlane plane, float zoom)
        {
            try
            {
                Bitmap bmp4 = new Bitmap(
                    (int)(zoom * (plane.MaxPoint.X - plane.MinPoint.X) + 0.5f),
                    (int)(zoom * (plane.MaxPoint.Y - plane.MinPoint.Y) + 0.5f),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                // A plane without ContainList gets an empty transparent bitmap of its size.
                if (plane.ContainList == null)
                    return bmp4;
                GraphicsPath containPath = new GraphicsPath();
                for (int v = 0; v < plane.ContainList.Count; v++)
                {
                    PointF[] containPs = new PointF[plane.ContainList[v].Count];
                    for (int num2 = 0; num2 < containPs.Length; num2++)
                    {
                        containPs[num2].X = zoom * (plane.ContainList[v][num2].X - boxMinP.X);
                        containPs[num2].Y = zoom * (plane.ContainList[v][num2].Y - boxMinP.Y);
                    }
                    containPath.AddLines(containPs);
                    containPath.CloseFigure();
                }
                // Cover polygons are subtracted from the clip below, cutting openings into the
                // plane.
                GraphicsPath coverPath = new GraphicsPath();
                if (plane.CoverList != null)
                {
                    for (int v = 0; v < plane.CoverList.Count; v++)
                    {
                        PointF[] coverPs = new PointF[plane.CoverList[v].Count];
                        for (int num2 = 0; num2 < coverPs.Length; num2++)
                        {
                            coverPs[num2].X = zoom * (plane.CoverList[v][num2].X - boxMinP.X);
                            coverPs[num2].Y = zoom * (plane.CoverList[v][num2].Y - boxMinP.Y);
                        }
                        coverPath.AddLines(coverPs);
                        coverPath.CloseFigure();
                    }
                }
                // Mono gives new bitmaps resolution 0, which SetResolution refuses.
                if (bmp.HorizontalResolution > 0 && bmp.VerticalResolution > 0)
                    bmp4.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                using (Graphics semaBmp = Graphics.FromImage(bmp4))
                {
                    // The clip is set after this translation, and Graphics.Clip is in world
                    // coordinates, so the polygons given in box pixels move together with the
                    // image.
                    semaBmp.TranslateTransform(-zoom * (plane.MinPoint.X - boxMinP.X), -zoom * (plane.MinPoint.Y - boxMinP.Y));
                    Region rgn = new Region(containPath);
                    rgn.Exclude(coverPath);
                    semaBmp.Clip = rgn;
                    // The whole source is drawn at its own pixel size; only the clipped plane area
                    // lands in the result.
                    semaBmp.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                }
                return bmp4;
            }
            catch
            {
                return UnitBmp();
            }
        }
        /// <summary>
        /// 创建正面PicDrawData()
        /// </summary>
        /// <param name="maxLength"></param>
        /// <returns></returns>
        private Bitmap CreateColorBmp(float maxLength, out float zoom)//当前Export视图的背景ARGB
        {
            // Renders the box outline filled with PaperColorB, with holes cut out, at a zoom that
            // makes the longer side maxLength pixels, and returns that zoom for CreatePlaneBmp.
            // For maxLength 1024 and a 200 by 100 box, zoom is 5.12 and the bitmap 1024 by 512. On
            // any exception, zoom is reset to 1 and the gray fallback is returned.
            try
            {
                float max = (float)Math.Max(Width, Height);
                zoom = maxLength / max;
                Bitmap bmp4 = new Bitmap(
                    (int)(Width * zoom + 0.5f),
                    (int)(Height * zoom + 0.5f),
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                if (this.BoxPts == null)
                    return bmp4;
                GraphicsPath boxPath = new GraphicsPath();
                for (int i = 0; i < this.BoxPts.Count; i++)
                {
                    PointF[] boxPs = new PointF[BoxPts[i].Count];

                    for (int v = 0; v < boxPs.Length; v++)
                    {
                        boxPs[v].X = zoom * (BoxPts[i][v].X - this.MinBoxPt.X);
                        boxPs[v].Y = zoom * (BoxPts[i][v].Y - this.MinBoxPt.Y);
                    }
                    boxPath.AddLines(boxPs);
                    boxPath.CloseFigure();
                }
                using (Graphics semaBmp = Graphics.FromImage(bmp4))
                {
                    Region rgn = new Region(boxPath);
                    // Holes come from the raw HolePoints, mapped with the same zoom and MinBoxPt,
                    // not from rHolePoints.
                    rgn.Exclude(HolePath(zoom, this.MinBoxPt));
                    semaBmp.FillRegion(new SolidBrush(PaperColorB), rgn);
                }
                return bmp4;
            }
            catch
            {
                zoom = 1;
                return UnitBmp();
            }
        }
        /// <summary>
        /// Samples a 2-pixel-high strip of bmp along the line from stp to edp, anchored at the
        /// first point of the contour from PointsTools.LineContour. If that contour is null, pts[0]
        /// throws and the gray fallback is returned.
        /// </summary>
        private Bitmap CreateFoldLineBmp0(Bitmap bmp, System.Drawing.PointF boxMinP, PointF stp, PointF edp, float zoom)
        {
            try
            {
                PointF[] pts =PointsTools.LineContour(stp, edp, 1);
                if (pts != null)
                {
                    pts[0].X = (int)(zoom * (pts[0].X - boxMinP.X) + 0.5f);
                    pts[0].Y = (int)(zoom * (pts[0].Y - boxMinP.Y) + 0.5f);
                }
                Bitmap bmp4 = new Bitmap(
                    (int)(zoom * PointsStaticClass.Distance(stp, edp) + 0.5),//带宽对应的映射值
                    2,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bmp4.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                using (Graphics semaBmp = Graphics.FromImage(bmp4))
                {
                    semaBmp.RotateTransform(-Angle.ConvertToAngle((float)Math.Atan2(edp.Y - stp.Y, edp.X - stp.X)));
                    semaBmp.TranslateTransform((int)-pts[0].X, (int)-pts[0].Y);
                    semaBmp.DrawImageUnscaled(bmp, 0, 0, bmp.Width, bmp.Height);
                }
                return bmp4;
            }
            catch
            {
                return UnitBmp();
            }
        }
        /// <summary>
        /// Produces a 1-pixel-high strip as wide as the line's length in pixels (truncated),
        /// holding the artwork under the fold line, then shades it with a translucent black band. A
        /// line shorter than one pixel gives width 0, the Bitmap constructor throws, and the gray
        /// fallback is returned.
        /// </summary>
        private Bitmap CreateFoldLineBmp(Bitmap bmp, PointF boxMinP,PointF boxMaxP, PointF stp, PointF edp, float zoom)
        {
            try
            {
                // Endpoints converted to box pixels; stp1 becomes the strip's origin.
                PointF stp1 = new PointF(zoom * (stp.X - boxMinP.X), zoom * (stp.Y - boxMinP.Y));
                PointF edp1 = new PointF(zoom * (edp.X - boxMinP.X), zoom * (edp.Y - boxMinP.Y));
                Bitmap bmp3 = new Bitmap(
                    (int)(zoom * PointsStaticClass.Distance(stp, edp)),//带宽对应的映射值
                    1,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb);
                bmp3.SetResolution(bmp.HorizontalResolution, bmp.VerticalResolution);
                using (Graphics semaBmp = Graphics.FromImage(bmp3))
                {
                    // Graphics transforms are prepended by default, so the translation by -stp1
                    // below acts on drawn points before this rotation, putting stp1 at the strip's
                    // origin first.
                    semaBmp.RotateTransform(-Angle.ConvertToAngle((float)Math.Atan2(edp.Y - stp.Y, edp.X - stp.X)));
                    semaBmp.TranslateTransform(-stp1.X, -stp1.Y);
                    // The artwork is drawn stretched to the box size at zoom, computed from the
                    // MinBoxPt and MaxBoxPt fields.
                    semaBmp.DrawImage(bmp, 0, 0, (MaxBoxPt.X - MinBoxPt.X) * zoom, (MaxBoxPt.Y - MinBoxPt.Y) * zoom);
                    PointF[] pts = NewBleed.GetRectangle(stp1, edp1, 1);
                    GraphicsPath planePath = new GraphicsPath();
                    planePath.AddLines(pts);//和tianchongBmp类似
                    // Black at alpha 40, over the polygon NewBleed.GetRectangle builds from the
                    // two pixel endpoints, darkens the sampled strip.
                    semaBmp.FillRegion(new SolidBrush(Color.FromArgb(40,0,0,0)), new Region(planePath));
                }
                return bmp3;
            }
            catch
            {
                return UnitBmp();
            }
        }
        /// <summary>
        /// Backing field of MetafileLocation; Clear resets it to PointF.Empty.
        /// </summary>
        private PointF _MetafileLocation = PointF.Empty;
        /// <summary>
        /// Rebuilds rHolePoints by shifting each HolePoints polygon by MetafileLocation minus
        /// MinBoxPt: with MetafileLocation (30,40) and MinBoxPt (10,10), hole point (5,5) becomes
        /// (25,35). It clears the list first, so with no holes it ends empty; it must run again
        /// after either point changes.
        /// </summary>
        public void TrueHolePoints()
        {
            rHolePoints.Clear();
            if (HolePoints == null || HolePoints.Length == 0)
                return;
            float xOffset = MetafileLocation.X - MinBoxPt.X;
            float yOffset = MetafileLocation.Y - MinBoxPt.Y;
            PointF[] tpts=null;
            for (int i = 0; i < HolePoints.Length; i++)
            {
                tpts = new PointF[HolePoints[i].Length];
                for (int k = 0; k < HolePoints[i].Length; k++)
                {
                    tpts[k].X = HolePoints[i][k].X+xOffset;
                    tpts[k].Y = HolePoints[i][k].Y+yOffset;
                }
                rHolePoints.Add(tpts);
            }
        }
        /// <summary>
        /// Builds one closed figure per rHolePoints polygon, shifting by xForMove and then scaling
        /// about centerP: p' = zoom * (p + move - c) + c. With zoom 2, no move and centerP
        /// (100,100), the point (110,100) becomes (120,100). It reads rHolePoints, so
        /// TrueHolePoints must have run; null entries are skipped.
        /// </summary>
        public GraphicsPath HolePath(float zoom, PointF xForMove, PointF centerP)
        {
            GraphicsPath rtnPath = new GraphicsPath();
            if (rHolePoints != null)
            {
                PointF[] pts = null;
                for (int i = 0; i < rHolePoints.Count; i++)
                {
                    if (rHolePoints[i] == null)
                        continue;
                    pts = new PointF[rHolePoints[i].Length];
                    for (int k = 0; k < rHolePoints[i].Length; k++)
                    {
                        pts[k].X = zoom * (rHolePoints[i][k].X + xForMove.X - centerP.X) + centerP.X;
                        pts[k].Y = zoom * (rHolePoints[i][k].Y + xForMove.Y - centerP.Y) + centerP.Y;
                    }
                    rtnPath.AddLines(pts);
                    rtnPath.CloseFigure();
                }
            }
            return rtnPath;
        }
        /// <summary>
        /// This overload maps the raw HolePoints into box pixels and unions them into one Region,
        /// so overlapping holes merge.
        /// </summary>
        public Region HolePath(float zoom, PointF boxMinP)
        {
            // An empty rectangle gives a region with no area, so with no holes nothing is
            // excluded.
            Region rtnPath = new Region(new RectangleF());//反正创建容器
            if (HolePoints != null)
            {
                PointF[] pts = null;
                for (int i = 0; i < HolePoints.Length; i++)
                {
                    if (HolePoints[i] == null)
                        continue;
                    pts = new PointF[HolePoints[i].Length];
                    for (int k = 0; k < HolePoints[i].Length; k++)
                    {
                        pts[k].X = zoom * (HolePoints[i][k].X - boxMinP.X);
                        pts[k].Y = zoom * (HolePoints[i][k].Y - boxMinP.Y);
                    }
                    GraphicsPath unitPath = new GraphicsPath();
                    unitPath.AddLines(pts);
                    unitPath.CloseFigure();
                    rtnPath.Union(unitPath);
                }
            }
            return rtnPath;
        }
        /// <summary>
        /// Maps each polygon into box pixels at zoom and closes it as its own figure; a null array
        /// or a null entry throws.
        /// </summary>
        public GraphicsPath GetPaths(PointF[][] inputPts, float zoom, PointF boxMinP)//绘制3d参考线二次转换
        {
            GraphicsPath pth = new GraphicsPath();
            for (int i = 0; i < inputPts.Length; i++)
            {
                PointF[] pts = new PointF[inputPts[i].Length];
                for (int k = 0; k < pts.Length; k++)
                {
                    pts[k].X = zoom * (inputPts[i][k].X - boxMinP.X);
                    pts[k].Y = zoom * (inputPts[i][k].Y - boxMinP.Y);
                }
                pth.AddLines(pts);
                pth.CloseFigure();
            }
            return pth;
        }
        /// <summary>
        /// Same mapping as the array overload, for nested lists.
        /// </summary>
        public GraphicsPath GetPaths(List<List<PointF>> inputPts, float zoom, PointF boxMinP)
        {
            GraphicsPath pth = new GraphicsPath();
            for (int i = 0; i < inputPts.Count; i++)
            {
                PointF[] pts = new PointF[inputPts[i].Count];
                for (int k = 0; k < pts.Length; k++)
                {
                    pts[k].X = zoom * (inputPts[i][k].X - boxMinP.X);
                    pts[k].Y = zoom * (inputPts[i][k].Y - boxMinP.Y);
                }
                pth.AddLines(pts);
                pth.CloseFigure();
            }
            return pth;
        }
        #endregion

   
        /// <summary>
        /// 元图也会呈现于工程面板
        /// </summary>
        public Func<Bitmap> GetOutImage;

        /// <summary>
        /// Box width in layout units; 0 while MinBoxPt and MaxBoxPt are both unset.
        /// </summary>
        private float Width
        {
            get { return this.MaxBoxPt.X - this.MinBoxPt.X; }
        }

        private float Height
        {
            get { return this.MaxBoxPt.Y - this.MinBoxPt.Y; }
        }
        /// <summary>
        /// Resets only MetafileLocation. Geometry, tables and hole lists are kept, and rHolePoints
        /// changes only when TrueHolePoints runs again.
        /// </summary>
        public void Clear()
        {
            MetafileLocation = PointF.Empty;
        }
        public PointF MetafileLocation
        {
            get { return _MetafileLocation; }
            set { _MetafileLocation = value; }
        }

        private float _Zoom = 0;

        /// <summary>
        /// The getter recomputes MaxLength / max(Width, Height) on every read and stores it, so a
        /// set value lasts only until the next read. A box of size 0 returns 1 without storing it.
        /// With MaxLength 1024 and a 256 by 128 box it returns 4.
        /// </summary>
        public float Zoom
        {
            set { _Zoom = value; }
            get
            {
                float max = Math.Max(Width, Height);
                if (max == 0) return 1;
                _Zoom = MaxLength / max;
                return _Zoom;
            }
        }
        /// <summary>
        /// Uses the last stored _Zoom, so it is 0 until Zoom is read or set; a _Zoom of 4 gives
        /// (int)101.6, which is 101.
        /// </summary>
        public int Dpi
        {
            get { return (int)(_Zoom * 25.4); }
        }

        /// <summary>
        /// Crops the area from minP to maxP out of bmp, whose pixel 0 lies at bmpMinP, at zoom
        /// pixels per unit; sizes and offsets round to the nearest pixel. With zoom 4, bmpMinP
        /// (10,10) and an area from (20,10) to (45,30), it returns 100 by 80 pixels taken from x
        /// 40, y 0. An empty area gives size 0, the constructor throws, and the gray fallback comes
        /// back.
        /// </summary>
        public static Bitmap CreateSpecifyBmp(Bitmap bmp, PointF bmpMinP, PointF minP, PointF maxP, float zoom)
        {
            try
            {
                PointF bmpMinP2 = new PointF(minP.X - bmpMinP.X, minP.Y - bmpMinP.Y);//check the picture pixel
                PointF bmpMaxP2 = new PointF(maxP.X - bmpMinP.X, maxP.Y - bmpMinP.Y);
                Bitmap bmp4 = new Bitmap(
                    (int)(zoom * (bmpMaxP2.X - bmpMinP2.X) + 0.5f),//放大图片任意纹理
                    (int)(zoom * (bmpMaxP2.Y - bmpMinP2.Y) + 0.5f),
                    bmp.PixelFormat);
                using (Graphics semaBmp = Graphics.FromImage(bmp4))
                {
                    semaBmp.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
                    semaBmp.TranslateTransform(-(int)(zoom * bmpMinP2.X + 0.5f), -(int)(zoom * bmpMinP2.Y + 0.5f));
                    semaBmp.DrawImage(bmp, 0, 0, bmp.Width, bmp.Height);
                }
                return bmp4;
            }
            catch
            {
                return UnitBmp();
            }
        }
        /// <summary>
        /// Serialises the geometry as text. For each plane it writes the Contain and then the Cover
        /// polygons, each after a header line, then each hole after a numbered H header, all
        /// through New3DString.DataString, whose flag is true only for Contain. A plane whose
        /// ContainList is null throws here, since no plane is skipped.
        /// </summary>
        public string ToStringData()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < Planes.Count; i++)
            {
                for (int v = 0; v < Planes[i].ContainList.Count; v++)
                {
                    sb.Append("//Contain\r\n");
                    sb.Append(New3DString.DataString(Planes[i].ContainList[v],true));
                }
                if (Planes[i].CoverList != null)
                {
                    for (int v = 0; v < Planes[i].CoverList.Count; v++)
                    {
                        sb.Append("//Cover\r\n");
                        sb.Append(New3DString.DataString(Planes[i].CoverList[v],false));

                    }
                }
            }
            if (HolePoints != null)
            {
                for (int i = 0; i < HolePoints.Length; i++)
                {
                    sb.Append(string.Format("//H{0}\r\n",i.ToString()));
                    sb.Append(New3DString.DataString(HolePoints[i],false));
                }
            }
            return sb.ToString();
        }
    }
}
