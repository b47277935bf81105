/*
 * Builds the page content of a PDF document for box dielines, one page per call of a DataIn
 * method. Each page-building method records font and image resource names under the current page
 * index (_contentsBmp.Count) and fills the per-layer line buffers through drawing helpers that
 * write into _tempLine. It then writes a fixed run of /MC marked-content sections in order,
 * compresses the finished stream and appends it to _contentsBmp as one char per byte. PdfOutput is
 * called once after all pages: it settles the font objects, runs TrailerCreate, writes _doc byte
 * for byte to _filePath and clears the shared collections. The remaining helpers turn text into
 * bytes and back, and build byte fragments for embedded image data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Common
{
    //不规则盒子PDF生成类
    internal partial class PdfCreate
    {
        #region 图片数据
        /// <summary>
        /// Gets three entries for each image handled in DataInForTextureBleed, in this order: the
        /// assembled header from ImgLyData, the fixed closing fragment from ImgLyData, then the raw
        /// _imgData bytes.
        /// </summary>
        List<byte[]> _lyImg;            //内嵌图片PDF格式
        #endregion

        #region 转换AI图片数据
        //转换AI图片数据
        private byte[][] ImgLyData(string md, float w, float h,int imgDataCount)
        {
            // The header is fixed byte fragments with text pieces between them: md appears twice,
            // and the width and height each appear three times, in the AddRange order below.
            List<byte> ColorSpec = StrToByte(md);
            // float.ToString uses the current culture and the shortest round-trip form, so 1200f
            // becomes "1200"; the text is then turned into bytes one char per byte.
            List<byte> width = StrToByte(w.ToString());     //以下为图片宽高
            List<byte> height = StrToByte(h.ToString());

            List<byte> Img = new List<byte>();
            #region 图片数据格式
            // Fixed fragments that are spliced in unchanged between the variable parts; only their
            // order in the AddRange sequence matters to this method.
            byte[] C_A =
            {
                37, 65, 73, 53, 95, 70, 105, 108, 101, 58, 13, 10, 37, 65, 73, 53, 95, 66, 101, 103, 105,
110, 82, 97, 115, 116, 101, 114, 13, 10, 40, 41, 32, 48, 32, 88, 71, 13, 10, 47, 68, 101, 118, 105, 99, 101, 82,
71, 66, 32, 88, 78, 13, 10, 91, 32
            };

            byte[] C_C =
            {
                32, 93, 32
            };

            byte[] C_D =
            {
                32,
48, 32, 88, 104, 13, 10, 91, 32
            };

            byte[] C_E =
            {
                32,
93, 32, 48, 32, 48, 32
            };

            byte[] C_F =
            {
                32
            };

            byte[] C_G1 =
            {
                32, 56, 32, 51, 32, 48, 32
            };
            byte[] C_G2 =
            {
                49
            };
            byte[] C_G3 =
            {
                49, 55
            };

            byte[] C_H =
            {
                32, 49, 32, 48, 32, 52, 32, 52, 
32, 48, 32, 48, 13, 10, 37, 37, 66, 101, 103, 105, 110, 68, 97, 116, 97, 
58, 32
            }; // SearableImage

            byte[] C_L =
            {
            37, 37, 69, 110, 100, 68, 97, 116, 97, 13, 10, 88, 72,
13, 10, 37, 65, 73, 53, 95, 69, 110, 100, 82, 97, 115, 116, 101, 114, 13, 10, 78, 13, 10, 
57, 32, 40, 41, 32, 88, 87
            } ; //Image End
            #endregion

            Img.AddRange(C_A);
            Img.AddRange(ColorSpec);
            Img.AddRange(C_C);
            Img.AddRange(width);
            Img.AddRange(C_F);
            Img.AddRange(height);
            Img.AddRange(C_D);
            Img.AddRange(ColorSpec);
            Img.AddRange(C_E);
            Img.AddRange(width);
            Img.AddRange(C_F);
            Img.AddRange(height);
            Img.AddRange(C_F);
            Img.AddRange(width);
            Img.AddRange(C_F);
            Img.AddRange(height);
            Img.AddRange(C_G1);
            // Compares the data length with exactly three bytes per pixel: for a 100 x 50 image,
            // 15000 bytes selects C_G2 and any other count selects C_G3. The int is compared with
            // a float product, so the match has to be exact.
            Img.AddRange(imgDataCount==w*h*3? C_G2:C_G3);//较良好->1字节压缩，正确率>90;最好->17字节压缩(为正常数据)
            Img.AddRange(C_H);
            // The "#" format rounds to a whole number, so 100 x 50 gives "15004". A zero width or
            // height gives an empty string here, because "#" prints nothing for zero.
            Img.AddRange(StrToByte((w * h * 3 + 4).ToString("#")));
            Img.AddRange(new byte[] { 13, 10, 88, 73, 10 });

            // The caller adds both arrays to _lyImg, header first and closing fragment second.
            return new byte[][]{Img.ToArray(),C_L};
        }

        /// <summary>
        /// Maps each char to a byte with the same code. Convert.ToByte(char) throws
        /// OverflowException for any char above 255, so the input must stay within single-byte
        /// codes; an empty string gives an empty list.
        /// </summary>
        List<byte> StrToByte(string strIn)
        {
            List<byte> Img = new List<byte>();
            for (int Item = 0; Item < strIn.Length; Item++)
                Img.Add(Convert.ToByte(strIn[Item]));
            return Img;
        }

        /// <summary>
        /// Inverse of StrToByte: each byte becomes the char with the same code, so any string of
        /// chars up to 255 round-trips through the two methods.
        /// </summary>
        string ByteToStr(byte[] byteIn)
        {
            StringBuilder Img = new StringBuilder();
            foreach (byte Item in byteIn)
                Img.Append(Convert.ToChar(Item));
            return Img.ToString();
        }

        private byte[] AiRgb2Cmyk(Color color)
        {
            //Rgb
            float Red = color.R / 255f;
            float Green = color.G / 255f;
            float Blue = color.B / 255f;

            //cmyk
            float K = Math.Min(Math.Min(1 - Red, 1 - Green), Math.Min(1 - Green, 1 - Blue));
            // K works out to 1 minus the largest of Red, Green and Blue. For (255,128,0): Red 1,
            // Green about 0.502, Blue 0, so K = 0, C = 0, M ≈ 0.498 and Y = 1.
            float C = 0, M = 0, Y = 0;
            // Pure black gives K = 1. Skipping the division then avoids dividing by zero and
            // leaves C, M and Y at 0.
            if (1 - K > 0)
            {
                C = (1 - Red - K) / (1 - K);
                M = (1 - Green - K) / (1 - K);
                Y = (1 - Blue - K) / (1 - K);
            }

            // Writes C M Y K, then the 0–1 RGB values, then the fixed tag; string.Format uses the
            // current culture. The orange example above gives roughly "0 0.498 1 0 1 0.502 0 XA".
            return StrToByte(string.Format("{0} {1} {2} {3} {4} {5} {6} XA", 
                C, M, Y, K, Red, Green, Blue)).ToArray();
        }
        #endregion

        //输出Pdf文件
        public void PdfOutput()
        {
            // -1 means no font index is set yet. With an index, Font1Create is tried under F0 and
            // FontCreate(_idxFC) runs only if it returns false. Without one, FontCreate() supplies
            // the index that is kept in _idxFC.
            if (_idxFC != -1)//当已有字体存在时
            {
                if (!Font1Create("F0", _idxFC))    //字体
                    FontCreate(_idxFC);
            }
            else//如果没有字体存在时
                _idxFC = FontCreate();

            
            // Runs after the font step, so whatever the font calls add to _doc comes before it.
            TrailerCreate();    //尾部排序

            //转换文件
            char[] ch=_doc.ToString().ToCharArray();
            // Each char of _doc becomes one byte. This works because the page streams are stored
            // as chars 0–255; any char above 255 would throw OverflowException here.
            byte[] by=new byte[ch.Length];
            for (int i = 0; i < ch.Length; i++)
                by[i] = Convert.ToByte(ch[i]);

            // FileMode.Create replaces an existing file at _filePath.
            using (System.IO.FileStream F = new System.IO.FileStream(_filePath, System.IO.FileMode.Create, System.IO.FileAccess.Write))
            {
                int start = 0;
                F.Write(by, start, by.Length - start);
                F.Flush();
                F.Close();
            }
            // Empties the shared collections so the same instance can start another document with
            // new DataIn calls.
            _doc.Clear();
            _contentsBmp.Clear();
            _xObjList.Clear();
            _fontList.Clear();
            _lyDataList.Clear();
            _usedAiImg.Clear();
            _xref.Clear();
            // The true argument forces a full collection before the count is taken; the returned
            // count is discarded.
            GC.GetTotalMemory(true);
        }

        /// <summary>
        /// 图档生成
        /// </summary>
        /// <param name="bmpList">要生成的图档，若无图档则填NULL</param>
        /// <param name="Boxes">盒子线条数据</param>
        public bool DataIn(List<BmpStruct> bmpList, List<Client.AllLines> Boxes)
        {
            #region 参数传入

            #region 字体部分

            // The key is the index this page's stream will get, since _contentsBmp gets the stream
            // only at the end of the method. _xObjList uses the same key below.
            List<string> contentsF = new List<string>();        //字体
            contentsF.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, contentsF);
            #endregion

            #region 图片
            StringBuilder ContentBmp = new StringBuilder();    //图片部分
            List<string> contentsP = new List<string>();

            // Every page gets its sections in a fixed order, each opened with BDC and closed with
            // EMC, even when empty. MC0 holds the images.
            ContentBmp.Append("/OC /MC0 BDC \n");//MC0图档
            if (bmpList != null && bmpList.Count > 0)//如果若图档有则传入生成
            {
                for (int i = 0; i < bmpList.Count; i++)
                {
                    ContentBmp.Append("q\n");
                    // Emits "w 0 0 h x y cm", which scales the image to its display size in page
                    // units (times Ratio) and moves it into place. For example, 100 wide with
                    // Ratio 2 writes "200.0000".
                    ContentBmp.Append((bmpList[i].DisplayWidth * Ratio).ToString("0.0000#"));
                    ContentBmp.Append(" 0 0 ");
                    ContentBmp.Append((bmpList[i].DisplayHeight * Ratio).ToString("0.0000#"));
                    ContentBmp.Append(" ");
                    ContentBmp.Append((bmpList[i].Pt.X * Ratio).ToString("0.0000#"));
                    ContentBmp.Append(" ");
                    // The page y axis is flipped: with _height 1000, Ratio 2, DisplayHeight 100
                    // and Pt.Y 50, the bottom of the image lands at 1000 - 150 * 2 = 700. _height
                    // is used as is, so it is already in page units.
                    ContentBmp.Append((_height - (bmpList[i].DisplayHeight + bmpList[i].Pt.Y) * Ratio).ToString("0.0000#"));
                    ContentBmp.Append(" cm\n/");
                    ContentBmp.Append(bmpList[i].name);
                    ContentBmp.Append(" Do\nQ\n");

                    // Reads _xref.Count before XObjectCreate runs, so the name maps to the entry
                    // count at the moment the image object is created; swapping the two lines
                    // would change the recorded number.
                    contentsP.Add(PdfTypeFormat(bmpList[i].name, _xref.Count));
                    XObjectCreate(bmpList[i].Bmp);
                }
            }

            ContentBmp.Append("EMC\n");
            // Added even when contentsP is empty, so every page index has an entry.
            _xObjList.Add(_contentsBmp.Count, contentsP);
            #endregion

            #region 画线部分
            // The layer buffers are fields shared by all pages, so each page starts from empty.
            // _lySign is cleared but not written out in this method.
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();

            if (Boxes != null && Boxes.Count > 0)//理论上允许没线
            {
                foreach (Client.AllLines item in Boxes)
                {
                    // Each box goes through AllLines2Parts and GetOuterPartsList into StrMachine.
                    // Nothing else in this method writes the layer buffers that are output below.
                    Belvotra.PackMage.BaseForDraw.PickFaceClass pick = new BaseForDraw.PickFaceClass();
                    StrMachine(pick.GetOuterPartsList(AllLines2Parts(item)));
                }

                // Layer order is MC1 = C, MC2 = B, MC3 = A, MC4 = dash, MC5 = solid. Each
                // non-empty layer sits in q/Q with its stroke color, and "[] 0 d" resets the dash
                // pattern before Q restores the state.
                ContentBmp.Append("/OC /MC1 BDC \n");
                if (_lyC.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorC, true));
                    ContentBmp.Append(_lyC);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
               
                ContentBmp.Append("/OC /MC2 BDC \n");
                if (_lyB.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorB, true));
                    ContentBmp.Append(_lyB);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");

                ContentBmp.Append("/OC /MC3 BDC \n");
                if (_lyA.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorA, true));
                    ContentBmp.Append(_lyA);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");


                ContentBmp.Append("/OC /MC4 BDC \n");
                if (_lyDash.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorDash, true));
                    ContentBmp.Append(_lyDash);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");

                ContentBmp.Append("/OC /MC5 BDC \n");
                if (_lySolid.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorSolid, true));
                    ContentBmp.Append(_lySolid);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
            }
            else//不重建流程
            {
                // With no boxes, empty sections keep the same MC1–MC5 numbering, so the layer
                // structure matches pages that have lines.
                ContentBmp.Append("/OC /MC1 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC2 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC3 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC4 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC5 BDC \n");
                ContentBmp.Append("EMC\n");
            }
            #endregion
            
            #region 其他部分
            //MC6
            ContentBmp.Append("/OC /MC6 BDC \n");
            ContentBmp.Append("EMC\n");
            //MC7
            ContentBmp.Append("/OC /MC7 BDC \n");
            ContentBmp.Append("EMC\n");
            //MC8
            ContentBmp.Append("/OC /MC8 BDC \n");
            ContentBmp.Append("EMC\n");
            #endregion

            //压缩图档
            char[] ch = ContentBmp.ToString().ToCharArray();
            // The stream becomes bytes one per char, is compressed, and is stored back as chars
            // 0–255. PdfOutput's char-to-byte conversion then restores exactly the compressed
            // bytes.
            byte[] byBeforeLZW = new byte[ch.Length];

            for (int i = 0; i < ch.Length; i++)
                byBeforeLZW[i] = Convert.ToByte(ch[i]);

            byte[] byAfterLZW = Compress(byBeforeLZW);
            int length = byAfterLZW.Length;

            char[] chLZW = new char[length];

            for (int i = 0; i < length; i++)
                chLZW[i] = Convert.ToChar(byAfterLZW[i]);

            // Adding this last makes the page index used as the key for _fontList and _xObjList
            // point at this stream.
            _contentsBmp.Add(chLZW);

            #region 释放资源
            // Drops the references to the large buffers before the forced collection below.
            ch = null;
            byBeforeLZW = null;
            byAfterLZW = null;
            chLZW = null;
            #endregion
            #endregion

            // ClearAiData runs after the stream is stored; the method returns true on every path
            // that completes.
            ClearAiData();
            GC.GetTotalMemory(true);
            return true;
        }

        public bool DataIn(List<Client.AllLines> Boxes, List<PointF[]> bleed, float minX, float minY, float maxX, float maxY)
        {
            #region 参数传入

            #region 字体部分

            List<string> contentsF = new List<string>();        //字体
            contentsF.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, contentsF);
            #endregion

            #region 图片
            StringBuilder ContentBmp = new StringBuilder();    //图片部分
            List<string> contentsP = new List<string>();

            // This variant places no images: MC0 is written empty and the image list stays empty.
            ContentBmp.Append("/OC /MC0 BDC \n");//MC0图档

            ContentBmp.Append("EMC\n");
            _xObjList.Add(_contentsBmp.Count, contentsP);
            #endregion

            #region 画线部分
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();

            if (Boxes != null && Boxes.Count > 0)//理论上允许没线
            {
                foreach (Client.AllLines item in Boxes)
                {
                    #region 实线部分
                    // Lines are routed by Kind and then by LinePlaneType. _tempLine is cleared for
                    // each entry, the drawing helpers fill it, and it is appended to _lyA (A and
                    // AA), _lyB or _lyC. An unmatched Kind or plane type adds nothing.
                    if (item.listExLine != null)
                    {
                        foreach (Client.ExLine Item in item.listExLine)
                        {
                            _tempLine.Clear();
                            switch (Item.Kind)
                            {
                                case "line":
                                    switch (Item.LinePlaneType)
                                    {
                                        case "A":
                                            #region 画直线
                                            // Draws a polyline from consecutive point pairs: 3
                                            // points give 2 segments, and fewer than 2 points draw
                                            // nothing. AA uses DrawExAaLinePdf in place of
                                            // DrawExALinePdf.
                                            for (int j = 1; j < Item.Lines.Length; j++)
                                                DrawExALinePdf(Item.Lines[j - 1], Item.Lines[j], 0.12f);
                                            _lyA.Append(_tempLine);
                                            #endregion
                                            break;
                                        case "AA":
                                            for (int j = 1; j < Item.Lines.Length; j++)
                                                DrawExAaLinePdf(Item.Lines[j - 1], Item.Lines[j], 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            for (int j = 1; j < Item.Lines.Length; j++)
                                                DrawLinePdf(Item.Lines[j - 1], Item.Lines[j], 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            for (int j = 1; j < Item.Lines.Length; j++)
                                                DrawLinePdf(Item.Lines[j - 1], Item.Lines[j], 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                                case "arc":
                                    switch (Item.LinePlaneType)
                                    {
                                        case "A":
                                        case "AA":
                                            #region 画弧线 
                                            // Lines[0] gives the rectangle's origin and Lines[1]
                                            // its width and height; Lines[2].X and Lines[2].Y are
                                            // passed as the remaining two arguments. All three
                                            // points must be present.
                                            DrawArcPdf(new RectangleF(Item.Lines[0].X, Item.Lines[0].Y, Item.Lines[1].X, Item.Lines[1].Y), Item.Lines[2].X, Item.Lines[2].Y, 0.12f);
                                            _lyA.Append(_tempLine);
                                            #endregion
                                            break;
                                        case "B":
                                            #region 画弧线
                                            DrawArcPdf(new RectangleF(Item.Lines[0].X, Item.Lines[0].Y, Item.Lines[1].X, Item.Lines[1].Y), Item.Lines[2].X, Item.Lines[2].Y, 0.12f);
                                            _lyB.Append(_tempLine);
                                            #endregion
                                            break;
                                        case "C":
                                            #region 画弧线
                                            DrawArcPdf(new RectangleF(Item.Lines[0].X, Item.Lines[0].Y, Item.Lines[1].X, Item.Lines[1].Y), Item.Lines[2].X, Item.Lines[2].Y, 0.12f);
                                            _lyC.Append(_tempLine);
                                            #endregion
                                            break;
                                    }
                                    break;
                                case "curve":
                                    switch (Item.LinePlaneType)
                                    {
                                        case "A":
                                        case "AA":
                                            // Four points P0..P3 are passed as P0, P3, P1, P2:
                                            // both end points first, then the two middle points.
                                            // false marks the solid form; the dashed calls below
                                            // pass true.
                                            DrawBezierPdf(Item.Lines[0], Item.Lines[3], Item.Lines[1], Item.Lines[2], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            DrawBezierPdf(Item.Lines[0], Item.Lines[3], Item.Lines[1], Item.Lines[2], false, 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            DrawBezierPdf(Item.Lines[0], Item.Lines[3], Item.Lines[1], Item.Lines[2], false, 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                                case "acdbellipse":
                                    switch (Item.LinePlaneType)
                                    {
                                        case "A":
                                        case "AA":
                                            // Points are taken in groups of four (i = 3, 7, 11,
                                            // ...), each drawn as one Bézier with the same
                                            // reordering. 8 points give two curves, and 10 points
                                            // still give two because the last two are ignored.
                                            for (int i = 3; i < Item.Lines.Length; i += 4)
                                                DrawBezierPdf(Item.Lines[i - 3], Item.Lines[i], Item.Lines[i - 2], Item.Lines[i - 1], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            for (int i = 3; i < Item.Lines.Length; i += 4)
                                                DrawBezierPdf(Item.Lines[i - 3], Item.Lines[i], Item.Lines[i - 2], Item.Lines[i - 1], false, 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            for (int i = 3; i < Item.Lines.Length; i += 4)
                                                DrawBezierPdf(Item.Lines[i - 3], Item.Lines[i], Item.Lines[i - 2], Item.Lines[i - 1], false, 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                            }
                        }
                    }
                    #endregion

                    #region 虚线与实线部分

                    // Runs when at least one of the three lists is non-null. Each loop inside
                    // repeats its own null check, the ellipse list included.
                    if (item.listDashLines != null
                        || item.listDashArc != null
                        || item.listDashCurve != null)
                    {

                        _tempLine.Clear();
                        #region 虚线
                        for (int i = 0; item.listDashLines != null && i < item.listDashLines.Count; i++)
                        {
                            // Same polyline walk as the solid lines, with true passed to the
                            // drawing helpers where the solid calls pass false or leave it out.
                            for (int j = 1; j < item.listDashLines[i].Length; j++)
                                DrawLinePdf(item.listDashLines[i][j - 1], item.listDashLines[i][j], true, 0.12f);
                        }

                        for (int i = 0; item.listDashArc != null && i < item.listDashArc.Count; i++)
                            DrawArcPdf(new RectangleF(item.listDashArc[i][0].X, item.listDashArc[i][0].Y, item.listDashArc[i][1].X, item.listDashArc[i][1].Y), item.listDashArc[i][2].X, item.listDashArc[i][2].Y, true, 0.12f);

                        for (int i = 0; item.listDashCurve != null && i < item.listDashCurve.Count; i++)
                            DrawBezierPdf(item.listDashCurve[i][0], item.listDashCurve[i][3], item.listDashCurve[i][1], item.listDashCurve[i][2], true, 0.12f);

                        for (int i = 0; item.listDashEllipse != null && i < item.listDashEllipse.Count; i++)
                        {
                            for (int j = 3; j < item.listDashEllipse[i].Length; j += 4)
                                DrawBezierPdf(item.listDashEllipse[i][j - 3], item.listDashEllipse[i][j], item.listDashEllipse[i][j - 2], item.listDashEllipse[i][j - 1], true, 0.12f);
                        }

                        // All dashed geometry of this box, of all four kinds, goes into the single
                        // dash layer.
                        _lyDash.Append(_tempLine);
                        #endregion 
                    }

                    // Unlike the dashed lists, the four solid lists are read without a null check,
                    // so they must not be null.
                    _tempLine.Clear();

                    #region 实线
                    for (int i = 0; i < item.listSolidLines.Count; i++)
                    {
                        for (int j = 1; j < item.listSolidLines[i].Length; j++)
                            DrawLinePdf(item.listSolidLines[i][j - 1], item.listSolidLines[i][j], 0.12f);
                    }

                    for (int i = 0; i < item.listSolidArc.Count; i++)
                        DrawArcPdf(new RectangleF(item.listSolidArc[i][0].X, item.listSolidArc[i][0].Y, item.listSolidArc[i][1].X, item.listSolidArc[i][1].Y), item.listSolidArc[i][2].X, item.listSolidArc[i][2].Y, 0.12f);

                    for (int i = 0; i < item.listSolidCurve.Count; i++)
                        DrawBezierPdf(item.listSolidCurve[i][0], item.listSolidCurve[i][3], item.listSolidCurve[i][1], item.listSolidCurve[i][2], false, 0.12f);


                    for (int i = 0; i < item.listSolidEllipse.Count; i++)
                    {
                        for (int j = 3; j < item.listSolidEllipse[i].Length; j += 4)
                            DrawBezierPdf(item.listSolidEllipse[i][j - 3], item.listSolidEllipse[i][j], item.listSolidEllipse[i][j - 2], item.listSolidEllipse[i][j - 1], false, 0.12f);
                    }

                    // Solid lines, arcs, curves and ellipses of the box all end up in _lySolid.
                    _lySolid.Append(_tempLine);
                    #endregion 
                    #endregion
                }
                #region 切线
                // Same layer order and q/Q wrapping as in the image overload: C, B, A, dash, solid
                // in MC1–MC5.
                ContentBmp.Append("/OC /MC1 BDC \n");
                if (_lyC.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorC, true));
                    ContentBmp.Append(_lyC);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
                #endregion
                #region 展开折弯底线
                ContentBmp.Append("/OC /MC2 BDC \n");
                if (_lyB.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorB, true));
                    ContentBmp.Append(_lyB);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
                #endregion
                #region 印刷折弯用通用导角线
                ContentBmp.Append("/OC /MC3 BDC \n");
                if (_lyA.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorA, true));
                    ContentBmp.Append(_lyA);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
                #endregion
                #region 模切底线
                ContentBmp.Append("/OC /MC4 BDC \n");
                if (_lyDash.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorDash, true));
                    ContentBmp.Append(_lyDash);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
                #endregion
                #region 物理折弯压痕线
                ContentBmp.Append("/OC /MC5 BDC \n");
                if (_lySolid.Length > 0)
                {
                    ContentBmp.Append("q\n");
                    ContentBmp.Append(StaticMethods.ToPdfString(ColorSolid, true));
                    ContentBmp.Append(_lySolid);
                    ContentBmp.Append("[] 0 d\nQ\n");
                }
                ContentBmp.Append("EMC\n");
                #endregion
            }
            else//不重建流程
            {
                // With no boxes, empty sections keep the numbering.
                ContentBmp.Append("/OC /MC1 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC2 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC3 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC4 BDC \n");
                ContentBmp.Append("EMC\n");
                ContentBmp.Append("/OC /MC5 BDC \n");
                ContentBmp.Append("EMC\n");
            }
            #endregion

            #region 内部出血

            // bleed must not be null. When it has entries, Bleed's output is written; otherwise an
            // empty MC6 section takes its place.
            if (bleed.Count > 0)
                ContentBmp.Append(Bleed(bleed));
            else
            {
                ContentBmp.Append("/OC /MC6 BDC \n");
                ContentBmp.Append("EMC\n");
            }
            #endregion

            #region 出血方框

            // MC7 is closed before RectangleAlignment's output is appended, so that output comes
            // after the MC7 markers.
            ContentBmp.Append("/OC /MC7 BDC \n");
            ContentBmp.Append("EMC\n");
            #region bleedBlock
            ContentBmp.Append(RectangleAlignment(5, minX, minY, maxX, maxY, 10, -1));
            #endregion
            #endregion

            //压缩图档
            char[] ch = ContentBmp.ToString().ToCharArray();
            byte[] byBeforeLZW = new byte[ch.Length];

            for (int i = 0; i < ch.Length; i++)
                byBeforeLZW[i] = Convert.ToByte(ch[i]);

            byte[] byAfterLZW = Compress(byBeforeLZW);
            int length = byAfterLZW.Length;

            char[] chLZW = new char[length];

            for (int i = 0; i < length; i++)
                chLZW[i] = Convert.ToChar(byAfterLZW[i]);

            _contentsBmp.Add(chLZW);

            #region 释放资源
            ch = null;
            byBeforeLZW = null;
            byAfterLZW = null;
            chLZW = null;
            #endregion
            #endregion

            ClearAiData();
            GC.GetTotalMemory(true);
            return true;
        }

        public bool DataInForTextureBleed(Client.BoxListStruct boxData,float length,PointF boxCenterPt,bool isBoxCut,Func<string,Belvotra.PackMage.Client.AllLines> OutputAllLines, float bleed = 10f)
        {
            // Without the delegate no page is added and the method returns false; every other path
            // that completes returns true.
            if (OutputAllLines == null)
                return false;

            #region 参数传入

            #region 字体部分

            // Multiplies two matrices row by column and returns null when the inner sizes differ.
            // For example, a 1x3 row times a 3x3 matrix gives a 1x3 row. All calls here pass 3x3
            // matrices.
            Func<double[,], double[,], double[,]> func =(mL, mR) =>
            {
                if (mL.GetLength(1) != mR.GetLength(0))
                    return null;

                double[,] dRetV = new double[mL.GetLength(0), mR.GetLength(1)];

                for (int itemL = 0, itemR = 0, item = 0; itemL < mL.GetLength(0); itemL++)
                {
                    for (itemR = 0; itemR < mR.GetLength(1); itemR++)
                    {
                        dRetV[itemL, itemR] = 0;

                        for (item = 0; item < mL.GetLength(1); item++)
                            dRetV[itemL, itemR] += mL[itemL, item] * mR[item, itemR];
                    }
                }
                return dRetV;
            };

            // Holds this page's image resource; it is stored in _xObjList under the page index
            // further down.
            List<string> contentsXobj = new List<string>();
            List<string> contentsF = new List<string>();        //字体
            contentsF.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, contentsF);
            #endregion

            #region 图片

            string imgName = "I0";//图片名称

            StringBuilder ContentBmp = new StringBuilder();    //图片部分

            // Renders the box artwork as a bitmap; its pixel width and height become x and y
            // below.
            Bitmap bmpBase = boxData.GetOutManualImage(boxData.DiffOut, 300, true, length, true);

            #region 图片数据
            float x = bmpBase.Width;//自定义图片分辨率
            float y = bmpBase.Height;

            // As in the image overload, _xref.Count is read before XObjectCreate. The bitmap is
            // disposed only after XObjectCreate has used it.
            contentsXobj.Add(PdfTypeFormat(imgName, _xref.Count));
            XObjectCreate(bmpBase);
            bmpBase.Dispose();
            #endregion

            #region 图片重绘
            double[,] doArrayMatrix;//变形矩阵

            #region 初始矩阵

            //初始缩放，坐标匹配pdf坐标体系
            doArrayMatrix = new double[3, 3];

            // The matrix uses the PDF row-vector layout [a b 0; c d 0; e f 1]: [0,0] and [1,1]
            // scale, and row 2 translates. The image size is the box plus 2 * DiffOut plus 4 *
            // length: Width 200, DiffOut 5 and length 10 give 250 units, times Ratio.
            doArrayMatrix[0, 0] = (boxData.Width + boxData.DiffOut * 2 + length * 4) * Ratio;
            doArrayMatrix[1, 1] = (boxData.Height + boxData.DiffOut * 2 + length * 4) * Ratio;
            doArrayMatrix[2, 0] = 0 * Ratio;
            // The y translation puts the top edge of the image at the top of the page, as in the
            // image overload.
            doArrayMatrix[2, 1] = _height - (boxData.Height + boxData.DiffOut * 2 + length * 4 + 0) * Ratio;
            doArrayMatrix[2, 2] = 1;
            #endregion

            #region 三合一平移旋转缩放矩阵//以实例坐标系做为基点

            // These fixed values make both the rotation and the scale matrices identity, so the
            // product leaves the initial matrix unchanged. The rotation and scale are applied
            // before the initial matrix and the move after it, so moveX and moveY are in page
            // units.
            double angle = 0;  //度
            double ratioW = 1;   //倍
            double ratioH = 1;   //倍
            double moveX = 0;    //自定义偏移
            double moveY = 0;    //自定义偏移

            //弧度
            double angleRadian = angle / 360 * 2 * Math.PI;

            //平移旋转缩放
            doArrayMatrix = func(
                func(
                new double[3, 3] { { Math.Cos(angleRadian), Math.Sin(angleRadian), 0 }, { -Math.Sin(angleRadian), Math.Cos(angleRadian), 0 }, { 0, 0, 1 } }, //旋转矩阵
                new double[3, 3] { { ratioW, 0, 0 }, { 0, ratioH, 0 }, { 0, 0, 1 } }),
                doArrayMatrix);

            //终极矩阵
            doArrayMatrix = func(doArrayMatrix,
                new double[3, 3] {
                    { 1, 0, 0 }, 
                    { 0, 1, 0 }, 
                    { moveX, moveY, 1 } });

            #endregion
            
            #region 输出
            ContentBmp.Append("/OC /MC0 BDC \n");

            ContentBmp.Append("q\n");
            // Writes a b c d e f for the cm operator from [0,0], [0,1], [1,0], [1,1], [2,0],
            // [2,1]. The third column always stays 0, 0, 1 and is not written.
            ContentBmp.Append(doArrayMatrix[0, 0].ToString("0.0000#"));
            ContentBmp.Append(" ");
            ContentBmp.Append(doArrayMatrix[0, 1].ToString("0.0000#"));
            ContentBmp.Append(" ");
            ContentBmp.Append(doArrayMatrix[1, 0].ToString("0.0000#"));
            ContentBmp.Append(" ");
            ContentBmp.Append(doArrayMatrix[1, 1].ToString("0.0000#"));
            ContentBmp.Append(" ");
            ContentBmp.Append(doArrayMatrix[2, 0].ToString("0.0000#"));
            ContentBmp.Append(" ");
            ContentBmp.Append(doArrayMatrix[2, 1].ToString("0.0000#"));

            #region 普通

            // The image-data header gets the matrix scaled per pixel: [0,0] = 500 with x = 1000
            // gives 0.5. The last value is the image height times Ratio, not [2,1]. _imgDataLength
            // decides which fragment ImgLyData chooses.
            if (_imgData.Length != 0)
            {
                _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}",
                         (doArrayMatrix[0, 0] / x).ToString("0.0000#"),
                         (doArrayMatrix[0, 1] / x).ToString("0.0000#"),
                         (doArrayMatrix[1, 0] / y).ToString("0.0000#"),
                         (doArrayMatrix[1, 1] / y).ToString("0.0000#"),
                         (doArrayMatrix[2, 0]).ToString("0.0000#"),
                         ((boxData.Height + boxData.DiffOut * 2 + length * 4) * Ratio).ToString("0.0000#"))
                , x, y, _imgDataLength));

                // After the two ImgLyData arrays, the raw data is added as the third entry for
                // this image.
                _lyImg.Add(_imgData);
                _imgData = null;//不重新分配为防止二次生成的问题
            }
            #endregion

            // Closes the cm operator started above and paints I0 under that matrix, inside q/Q and
            // the MC0 section.
            ContentBmp.Append(" cm\n/");
            ContentBmp.Append(imgName);
            ContentBmp.Append(" Do\n");
            ContentBmp.Append("Q\n");
            ContentBmp.Append("EMC\n");
            #endregion

            #endregion

            #endregion 

            #region 画线部分
            _xObjList.Add(_contentsBmp.Count, contentsXobj);
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();

            {
                // Only the one box named by boxData.BoxExp is drawn, through the same outer-part
                // path as the image overload.
                Client.AllLines item = OutputAllLines(boxData.BoxExp);
                Belvotra.PackMage.BaseForDraw.PickFaceClass pick = new BaseForDraw.PickFaceClass();
                    StrMachine(pick.GetOuterPartsList(AllLines2Parts(item)));
            }

            // Same C, B, A, dash, solid order in MC1–MC5 as the other overloads.
            ContentBmp.Append("/OC /MC1 BDC \n");
            if (_lyC.Length > 0)
            {
                ContentBmp.Append("q\n");
                ContentBmp.Append(StaticMethods.ToPdfString(ColorC, true));
                ContentBmp.Append(_lyC);
                ContentBmp.Append("[] 0 d\nQ\n");
            }
            ContentBmp.Append("EMC\n");

            ContentBmp.Append("/OC /MC2 BDC \n");
            if (_lyB.Length > 0)
            {
                ContentBmp.Append("q\n");
                ContentBmp.Append(StaticMethods.ToPdfString(ColorB, true));
                ContentBmp.Append(_lyB);
                ContentBmp.Append("[] 0 d\nQ\n");
            }
            ContentBmp.Append("EMC\n");

            ContentBmp.Append("/OC /MC3 BDC \n");
            if (_lyA.Length > 0)
            {
                ContentBmp.Append("q\n");
                ContentBmp.Append(StaticMethods.ToPdfString(ColorA, true));
                ContentBmp.Append(_lyA);
                ContentBmp.Append("[] 0 d\nQ\n");
            }
            ContentBmp.Append("EMC\n");


            ContentBmp.Append("/OC /MC4 BDC \n");
            if (_lyDash.Length > 0)
            {
                ContentBmp.Append("q\n");
                ContentBmp.Append(StaticMethods.ToPdfString(ColorDash, true));
                ContentBmp.Append(_lyDash);
                ContentBmp.Append("[] 0 d\nQ\n");
            }
            ContentBmp.Append("EMC\n");

            ContentBmp.Append("/OC /MC5 BDC \n");
            if (_lySolid.Length > 0)
            {
                ContentBmp.Append("q\n");
                ContentBmp.Append(StaticMethods.ToPdfString(ColorSolid, true));
                ContentBmp.Append(_lySolid);
                ContentBmp.Append("[] 0 d\nQ\n");
            }
            ContentBmp.Append("EMC\n");
            #endregion

            #region 其他部分
            //MC6
            ContentBmp.Append("/OC /MC6 BDC \n");
            // MC6 and MC7 are written empty; this variant has no MC8 section.
            ContentBmp.Append("EMC\n");
            //MC7
            ContentBmp.Append("/OC /MC7 BDC \n");
            ContentBmp.Append("EMC\n");
            #endregion

            #region 显示方框
            // The offset DiffOut + 2 * length is half the margin added to the image size above, so
            // the box sits centered in the image. With DiffOut 5 and length 10, pt is (25, 25) and
            // the rectangle runs to (25 + Width, 25 + Height).
            PointF pt = new PointF(boxData.DiffOut + length * 2, boxData.DiffOut + length * 2);

            // The bleed parameter, 10 by default, is passed through to RectangleAlignment together
            // with length.
            ContentBmp.Append(RectangleAlignment(length, pt.X, pt.Y, pt.X + boxData.Width, pt.Y + boxData.Height, bleed, -1));

            #endregion

            //压缩图档
            char[] ch = ContentBmp.ToString().ToCharArray();
            byte[] byBeforeLZW = new byte[ch.Length];

            for (int i = 0; i < ch.Length; i++)
                byBeforeLZW[i] = Convert.ToByte(ch[i]);

            byte[] byAfterLZW = Compress(byBeforeLZW);
            // Named length1 because length is already a parameter of this method.
            int length1 = byAfterLZW.Length;

            char[] chLZW = new char[length1];

            for (int i = 0; i < length1; i++)
                chLZW[i] = Convert.ToChar(byAfterLZW[i]);

            // Appended last, so the page index used for _fontList and _xObjList matches this
            // stream.
            _contentsBmp.Add(chLZW);

            #region 释放资源
            ch = null;
            byBeforeLZW = null;
            byAfterLZW = null;
            chLZW = null;
            #endregion
            #endregion

            ClearAiData();
            GC.GetTotalMemory(true);
            return true;
        }
    }
}
