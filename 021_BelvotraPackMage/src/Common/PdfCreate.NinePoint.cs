/*
 * Builds compressed PDF page content streams that place each box's rendered bitmap as an image
 * XObject, turned or flipped according to the box's transform string. DataInE emits one image draw
 * per box, then fill colours and an empty text block. DataInForBoardE does the same inside
 * optional-content sections MC0 to MC8, keeps each bitmap's raw data for a second image list, and
 * adds line layers by colour. Both share bmpUsed across calls so that each box key is rendered
 * once, and both key _fontList and _xObjList by the index the page will take in _contentsBmp. Each
 * call ends by compressing the stream, appending it there and calling ClearAiData.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;

namespace Belvotra.PackMage.Common
{
    internal partial class PdfCreate
    {
        /// <summary>
        /// 展示3D內部插圖
        /// </summary>
        /// <param name="Boxes">內部要出的盒子</param>
        /// <param name="bmpUsed">已經出過的圖(此函式會擴增此參數)</param>
        /// <param name="xObjList">必需先處理好字可供此函式使用</param>
        public void DataInE(List<Client.NinePointBox> Boxes, Dictionary<int, int> bmpUsed, List<string> xObjList)
        {
            // Margin passed to GetOutManualImage and also used to pad the placement rectangle by
            // 2*diff on every side, so both uses read this one value.
            float diff = 3f;
            // Plain matrix product: an r×n left matrix times an n×c right matrix gives r×c, with
            // each cell the dot product of a row and a column. It returns null when the inner
            // sizes differ, which the 3×3 calls below never do.
            Func<double[,], double[,], double[,]> arrayMul = (mL, mR) =>
            {
                if (mL.GetLength(1) != mR.GetLength(0)) return null;
                else
                {
                    var ary = new double[mL.GetLength(0), mR.GetLength(1)];
                    for (int ui = 0; ui < mL.GetLength(0); ui++)
                    {
                        for (int ux = 0; ux < mR.GetLength(1); ux++)
                        {
                            ary[ui, ux] = 0;
                            for (int xi = 0; xi < mL.GetLength(1); xi++)
                            {
                                ary[ui, ux] += mL[ui, xi] * mR[xi, ux];
                            }
                        }
                    }
                    return ary;
                }
            };
            List<string> tmpFontLst = new List<string>();
            // The key is the index this page's stream will take in _contentsBmp. Dictionary.Add
            // throws if that index already has an entry, so the stream has to be appended at the
            // end of this call before another page starts.
            tmpFontLst.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, tmpFontLst);

            var outP = new StringBuilder();

            if (Boxes != null)
            {
                // The next free image number is one past the highest already used, or 0 when none
                // is used. For example, bmpUsed {12→0, 7→1} gives 2.
                int newBmpInt = bmpUsed.Count > 0 ? bmpUsed.Values.Max() + 1 : 0;
                for (int i = 0; i < Boxes.Count; i++)
                {
                    // The outer save pairs with the last Q of this box, around the inner q…Q that
                    // holds the cm.
                    outP.Append("q\n");
                    // A box whose key is already in bmpUsed reuses that image number and adds
                    // nothing to xObjList. Only unseen keys are rendered.
                    if (!bmpUsed.ContainsKey(Boxes[i].BoxKey))
                    {
                        Bitmap bmp = Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].GetOutManualImage(Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut, 300, false, diff, true);
                        // The resource name is paired with _xref.Count, read before XObjectCreate
                        // runs. That order ties the name to the count at that moment.
                        xObjList.Add(PdfTypeFormat("I" + newBmpInt.ToString(), _xref.Count));
                        XObjectCreate(bmp);
                        // The bitmap is no longer read after XObjectCreate, so it is released
                        // here.
                        bmp.Dispose();
                        bmpUsed.Add(Boxes[i].BoxKey, newBmpInt++);
                    }

                    // Maps the unit image square onto the padded box rectangle. Scale is the size
                    // plus 2*DiffOut+4*diff. The origin is the top-left minus DiffOut+2*diff, with
                    // y turned upward by subtracting from _height. With Width 100, Height 80,
                    // DiffOut 5, diff 3, Ratio 1, Pt (50,20) and _height 842, this gives scale
                    // 122×102 and origin (39, 842−(102+20−11)) = (39, 731).
                    var matrix = new double[,] { { (Boxes[i].Width + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0, 0 }, { 0, (Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0}, { (Boxes[i].Pt.X - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio, _height - ((Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) +Boxes[i].Pt.Y - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio , 1}};

                    //Y軸正方向向下時請反轉y軸且在之後加回來
                    double a1 = 1, b1 = 0, c1 = 1, d1 = 1, tx1 = 0, ty1 = 0;

                    // FlipHorizontal, FlipVertical, Transverse and Rotate270 are first composed
                    // with a 180° turn. The switch below is written against this adjusted value,
                    // not the raw one.
                    var transType1 = Client.StringEx.ToTransformType(Boxes[i].TransformExp);
                    switch (transType1)
                    {
                        case CaltaLor.TransformType.FlipHorizontal:
                        case CaltaLor.TransformType.FlipVertical:
                        case CaltaLor.TransformType.Transverse:
                        case CaltaLor.TransformType.Rotate270:
                            transType1 = Client.StringEx.Transform(transType1, CaltaLor.TransformType.Rotate180);
                            break;
                    }

                    // Cases not listed, including RotateNoneFlipNone, keep the identity values, so
                    // the image is drawn unturned at its rectangle.
                    switch (Client.ExString.ToRotateFlipType(transType1))
                    {
                        // Trace: a=-1 turns both rows negative, so the image spans x 39−122..39.
                        // Shifting by tx=122 and ty=102 moves it back onto 39..161 and 731..833.
                        case System.Drawing.RotateFlipType.Rotate180FlipNone:
                            a1 = -1;
                            b1 = 0;
                            tx1 = matrix[0, 0];
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.Rotate180FlipX:
                            a1 = -1;
                            b1 = 0;
                            c1 = -1;
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.RotateNoneFlipX:
                            a1 = -1;
                            b1 = 0;
                            d1 = -1;
                            tx1 = matrix[0, 0];
                            break;
                        // This case needs no shift, because the turn and the x flip together leave
                        // the image inside the original rectangle.
                        case System.Drawing.RotateFlipType.Rotate270FlipX:
                            a1 = 0;
                            b1 = 1;
                            c1 = -1;
                            break;
                        case System.Drawing.RotateFlipType.Rotate90FlipX:
                            a1 = 0;
                            b1 = 1;
                            d1 = -1;
                            tx1 = matrix[0, 0];
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.Rotate270FlipNone:
                            a1 = 0;
                            b1 = 1;
                            tx1 = matrix[0, 0];
                            break;
                        case System.Drawing.RotateFlipType.Rotate90FlipNone:
                            a1 = 0;
                            b1 = 1;
                            c1 = -1;
                            d1 = -1;
                            ty1 = matrix[1, 1];
                            break;
                    }
                    Func<double[,], double[,], double[,]> arrMul1 = arrayMul;
                    // Rotation times scale/flip: a and b give 0°, 90° or 180°, and c and d mirror
                    // the image's x or y axis.
                    var rotated1 = arrMul1(new double[,] { { a1, b1, 0 }, { -b1, a1, 0 }, { 0, 0, 1 } },
                        new double[,] { { c1, 0, 0 }, { 0, d1, 0 }, { 0, 0, 1 } });

                    // Pre-multiplying applies the turn in unit image space, before the box scale
                    // and origin. Reversing the order would rotate around the page origin instead.
                    matrix = arrMul1(rotated1, matrix);
                    // Post-multiplying adds (tx, ty) only to the translation row. tx and ty were
                    // read from the unturned matrix, so they are the rectangle's full width and
                    // height.
                    matrix = arrMul1(matrix, new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { tx1, ty1, 1 } });


                    // The six values are written in PDF cm order a b c d e f, which matches
                    // row-major [0,0] [0,1] [1,0] [1,1] [2,0] [2,1] of this row-vector matrix.
                    outP.Append("q\n");
                    // The invariant culture keeps '.' as the decimal separator whatever the
                    // machine's locale.
                    outP.Append(matrix[0, 0].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" ");
                    outP.Append(matrix[0, 1].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" ");
                    outP.Append(matrix[1, 0].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" ");
                    outP.Append(matrix[1, 1].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" ");
                    outP.Append(matrix[2, 0].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" ");
                    outP.Append(matrix[2, 1].ToString("0.0000#", CultureInfo.InvariantCulture));
                    outP.Append(" cm\n/");
                    outP.Append("I");
                    // The cached number is used whether the image was created in this call or by
                    // an earlier one.
                    outP.Append(bmpUsed[Boxes[i].BoxKey]);
                    outP.Append(" Do\nQ\n");
                    outP.Append("Q\n");
                }
                // This runs only when Boxes is non-null. With null Boxes the page gets no XObject
                // entry, though it still gets a font entry and a stream.
                _xObjList.Add(_contentsBmp.Count, xObjList);
            }
            // Sets the solid colour once with each flag value, false then true, after all images
            // are drawn.
            outP.Append(StaticMethods.ToPdfString(ColorSolid, false));
            outP.Append(StaticMethods.ToPdfString(ColorSolid, true));
            // An empty text object positioned at 36 2012. It draws nothing.
            outP.Append(@"BT
");
            outP.Append(@"36 2012 Td
");
            outP.Append(@"ET
");
            // Each char becomes one byte. Convert.ToByte throws OverflowException for any char
            // above 255, so the stream text must stay in that range.
            var tmpc = outP.ToString().ToCharArray();
            var tmpb = new byte[tmpc.Length];
            for (int i = 0; i < tmpc.Length; i++)
                tmpb[i] = Convert.ToByte(tmpc[i]);
            // Compress works on bytes, and the result is widened back one byte per char, because
            // _contentsBmp stores pages as char arrays.
            var comped = Compress(tmpb);

            int c = comped.Length;
            var comBArr = new char[c];
            for (int i = 0; i < c; i++)
                comBArr[i] = Convert.ToChar(comped[i]);

            // Adding the stream here advances _contentsBmp.Count, which is the key that _fontList
            // and _xObjList used earlier in this call.
            _contentsBmp.Add(comBArr);
            tmpc = null;
            tmpb = null;
            comped = null;
            comBArr = null;
            ClearAiData();
            // Passing true makes GetTotalMemory force a full collection before it returns. The
            // returned size is discarded.
            GC.GetTotalMemory(true);
        }

        /// <summary>
        /// <para>展版專用DataIn</para>
        /// <para>必需先呼叫DataIn取得塗版結果後</para>
        /// </summary>
        public bool DataInForBoardE(List<Client.NinePointBox> Boxes, Dictionary<int, int> bmpUsed, List<string> xObjList)
        {
            float diff = 3f;
            Func<double[,], double[,], double[,]> arrayMul = (mL, mR) =>
            {
                if (mL.GetLength(1) != mR.GetLength(0)) return null;
                else
                {
                    var ary = new double[mL.GetLength(0), mR.GetLength(1)];
                    for (int ui = 0; ui < mL.GetLength(0); ui++)
                    {
                        for (int ux = 0; ux < mR.GetLength(1); ux++)
                        {
                            ary[ui, ux] = 0;
                            for (int xi = 0; xi < mL.GetLength(1); xi++)
                            {
                                ary[ui, ux] += mL[ui, xi] * mR[xi, ux];
                            }
                        }
                    }
                    return ary;
                }
            };
            List<string> tmpFontLst = new List<string>();
            tmpFontLst.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, tmpFontLst);

            var outP = new StringBuilder();
            // The layer builders are emptied so that lines from a previous page do not carry into
            // this one. They are read after the box loop.
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            // Image draws collect here separately, so they can be placed inside the MC0 section
            // after the loop.
            var outImg = new StringBuilder();

            if (Boxes != null)
            {
                int newBmpInt = bmpUsed.Count > 0 ? bmpUsed.Values.Max() + 1 : 0;
                var pts = new PointF[4];
                for (int i = 0; i < Boxes.Count; i++)
                {
                    if (!bmpUsed.ContainsKey(Boxes[i].BoxKey))
                    {
                        Bitmap bmp = Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].GetOutManualImage(Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut, 300, false, diff, true);
                        xObjList.Add(PdfTypeFormat("I" + newBmpInt.ToString(), _xref.Count));
                        XObjectCreate(bmp);
                        bmpUsed.Add(Boxes[i].BoxKey, newBmpInt++);
                        // The cache entry reads bmp.Width and Height before Dispose, which would
                        // otherwise make them fail. It also takes _imgData and _imgDataLength as
                        // they stand right after XObjectCreate.
                        _usedAiImg.Add(Boxes[i].BoxKey, new AiImg()
                        {
                            Width = bmp.Width,
                            Height = bmp.Height,
                            ImgData = this._imgData,
                            ImgDataLength = _imgDataLength,
                        });
                        // The entry now holds the data, so the field is released from the
                        // instance.
                        _imgData = null;
                        bmp.Dispose();
                    }
                    // An entry with empty image data is left out of the _lyImg list, but it is
                    // still drawn as a PDF image below.
                    if (_usedAiImg[Boxes[i].BoxKey].ImgData.Length != 0)
                    {
                        // Same padded rectangle as the PDF matrix below, but it gets its own turn
                        // and shift table for the _lyImg output.
                        var cm = new double[,] { { (Boxes[i].Width + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0, 0 }, { 0, (Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0}, { (Boxes[i].Pt.X - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio, _height - ((Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) + Boxes[i].Pt.Y - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio , 1}};
                        //Y軸正方向向下時請反轉y軸且在之後加回來
                        double a = 1, b = 0, c = 1, d = 1, tx = 0, ty = 0;

                        var transType = Client.StringEx.ToTransformType(Boxes[i].TransformExp);
                        switch (transType)
                        {
                            case CaltaLor.TransformType.FlipHorizontal:
                            case CaltaLor.TransformType.FlipVertical:
                            case CaltaLor.TransformType.Transverse:
                            case CaltaLor.TransformType.Rotate270:
                                transType = Client.StringEx.Transform(transType, CaltaLor.TransformType.Rotate180);
                                break;
                        }

                        switch (Client.ExString.ToRotateFlipType(transType))
                        {
                            // With no transform, the origin moves from the rectangle's bottom edge
                            // to its top edge, for example 731 + 102 = 833.
                            case System.Drawing.RotateFlipType.RotateNoneFlipNone:
                                cm[2, 1] = cm[1, 1] + cm[2, 1];
                                break;
                            // From here on, the shifts differ from the PDF table further down for
                            // the same case. The two tables are not interchangeable.
                            case System.Drawing.RotateFlipType.Rotate180FlipNone:
                                a = -1;
                                b = 0;
                                tx = cm[0, 0];
                                break;
                            case System.Drawing.RotateFlipType.Rotate180FlipX:
                                a = -1;
                                b = 0;
                                c = -1;
                                break;
                            case System.Drawing.RotateFlipType.RotateNoneFlipX:
                                a = -1;
                                b = 0;
                                d = -1;
                                tx = cm[0, 0];
                                ty = cm[1, 1];
                                break;
                            case System.Drawing.RotateFlipType.Rotate270FlipX:
                                a = 0;
                                b = 1;
                                c = -1;
                                tx = cm[0, 0];
                                break;
                            case System.Drawing.RotateFlipType.Rotate90FlipX:
                                a = 0;
                                b = 1;
                                d = -1;
                                ty = cm[1, 1];
                                break;
                            case System.Drawing.RotateFlipType.Rotate270FlipNone:
                                a = 0;
                                b = 1;
                                break;
                            case System.Drawing.RotateFlipType.Rotate90FlipNone:
                                a = 0;
                                b = 1;
                                c = -1;
                                d = -1;
                                ty = cm[1, 1];
                                tx = cm[0, 0];
                                break;
                        }

                        //先移動要使圖件在左下角
                        Func<double[,], double[,], double[,]> arrMul = arrayMul;
                        var rotated = arrMul(new double[,] { { a, b, 0 }, { -b, a, 0 }, { 0, 0, 1 } },
                            new double[,] { { c, 0, 0 }, { 0, d, 0 }, { 0, 0, 1 } });
                        //然後轉回原本方向
                        cm = arrMul(rotated, cm);
                        //再來準備plot到正確位置
                        cm = arrMul(cm, new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { tx, ty, 1 } });


                        // The linear part is divided by the bitmap's pixel size: row 0 is the
                        // image's x axis and row 1 its y axis. One pixel then maps to a fraction
                        // of the rectangle, for example 122 / 1525 px = 0.08. The translation is
                        // passed unscaled.
                        _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}",
                            (cm[0, 0] / _usedAiImg[Boxes[i].BoxKey].Width).ToString("0.0000#"),
                            (cm[0, 1] / _usedAiImg[Boxes[i].BoxKey].Width).ToString("0.0000#"),
                            (cm[1, 0] / _usedAiImg[Boxes[i].BoxKey].Height).ToString("0.0000#"),
                            (cm[1, 1] / _usedAiImg[Boxes[i].BoxKey].Height).ToString("0.0000#"),
                            cm[2, 0].ToString("0.0000#"),
                            cm[2, 1].ToString("0.0000#")), _usedAiImg[Boxes[i].BoxKey].Width,
                                _usedAiImg[Boxes[i].BoxKey].Height,
                                _usedAiImg[Boxes[i].BoxKey].ImgDataLength));

                        // The raw image data is appended right after its header entry from
                        // ImgLyData.
                        _lyImg.Add(_usedAiImg[Boxes[i].BoxKey].ImgData);

                    }
                    // This rebuilds the PDF placement exactly as DataInE does, independent of the
                    // _lyImg matrix above.
                    var matrix = new double[,] { { (Boxes[i].Width + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0, 0 }, { 0, (Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) * Ratio, 0}, { (Boxes[i].Pt.X - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio, _height - ((Boxes[i].Height + Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut * 2 + diff * 4) +Boxes[i].Pt.Y - Client.MainForm.MainShare.BoxExpList[Boxes[i].BoxKey].DiffOut - diff * 2) * Ratio , 1}};

                    //Y軸正方向向下時請反轉y軸且在之後加回來
                    double a1 = 1, b1 = 0, c1 = 1, d1 = 1, tx1 = 0, ty1 = 0;

                    var transType1 = Client.StringEx.ToTransformType(Boxes[i].TransformExp);
                    switch (transType1)
                    {
                        case CaltaLor.TransformType.FlipHorizontal:
                        case CaltaLor.TransformType.FlipVertical:
                        case CaltaLor.TransformType.Transverse:
                        case CaltaLor.TransformType.Rotate270:
                            transType1 = Client.StringEx.Transform(transType1, CaltaLor.TransformType.Rotate180);
                            break;
                    }

                    switch (Client.ExString.ToRotateFlipType(transType1))
                    {
                        case System.Drawing.RotateFlipType.Rotate180FlipNone:
                            a1 = -1;
                            b1 = 0;
                            tx1 = matrix[0, 0];
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.Rotate180FlipX:
                            a1 = -1;
                            b1 = 0;
                            c1 = -1;
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.RotateNoneFlipX:
                            a1 = -1;
                            b1 = 0;
                            d1 = -1;
                            tx1 = matrix[0, 0];
                            break;
                        case System.Drawing.RotateFlipType.Rotate270FlipX:
                            a1 = 0;
                            b1 = 1;
                            c1 = -1;
                            break;
                        case System.Drawing.RotateFlipType.Rotate90FlipX:
                            a1 = 0;
                            b1 = 1;
                            d1 = -1;
                            tx1 = matrix[0, 0];
                            ty1 = matrix[1, 1];
                            break;
                        case System.Drawing.RotateFlipType.Rotate270FlipNone:
                            a1 = 0;
                            b1 = 1;
                            tx1 = matrix[0, 0];
                            break;
                        case System.Drawing.RotateFlipType.Rotate90FlipNone:
                            a1 = 0;
                            b1 = 1;
                            c1 = -1;
                            d1 = -1;
                            ty1 = matrix[1, 1];
                            break;
                    }
                    Func<double[,], double[,], double[,]> arrMul1 = arrayMul;
                    var rotated1 = arrMul1(new double[,] { { a1, b1, 0 }, { -b1, a1, 0 }, { 0, 0, 1 } },
                        new double[,] { { c1, 0, 0 }, { 0, d1, 0 }, { 0, 0, 1 } });

                    matrix = arrMul1(rotated1, matrix);
                    matrix = arrMul1(matrix, new double[,] { { 1, 0, 0 }, { 0, 1, 0 }, { tx1, ty1, 1 } });


                    // Only one q…Q wraps each image here, unlike the doubled save in DataInE.
                    outImg.Append("q\n");
                    outImg.Append(matrix[0, 0].ToString("0.0000#"));
                    outImg.Append(" ");
                    outImg.Append(matrix[0, 1].ToString("0.0000#"));
                    outImg.Append(" ");
                    outImg.Append(matrix[1, 0].ToString("0.0000#"));
                    outImg.Append(" ");
                    outImg.Append(matrix[1, 1].ToString("0.0000#"));
                    outImg.Append(" ");
                    outImg.Append(matrix[2, 0].ToString("0.0000#"));
                    outImg.Append(" ");
                    outImg.Append(matrix[2, 1].ToString("0.0000#"));
                    outImg.Append(" cm\n/");
                    outImg.Append("I");
                    outImg.Append(bmpUsed[Boxes[i].BoxKey]);
                    outImg.Append(" Do\nQ\n");

                    // The box's lines are grouped into parts, and the outer parts are chosen and
                    // handed to StrMachine for each box. The layer builders written after the loop
                    // are read only after these calls.
                    var Allmerged = Boxes[i].BoxAllLines();

                    #region 合併線&面資料
                    var p = new Belvotra.PackMage.BaseForDraw.PickFaceClass();//創建找內外圍的類
                    var Parts = p.GetOuterPartsList(AllLines2Parts(Allmerged));
                    StrMachine(Parts);
                    #endregion
                }
                // Section order is fixed: MC0 images, then MC1 to MC5 for the C, B, A, dash and
                // solid lines.
                outP.Append(@"/OC /MC0 BDC 
");
                outP.Append(outImg);
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC1 BDC 
");
                // Empty layers still get their BDC/EMC pair, but no colour or save.
                if (_lyC.Length > 0)
                {
                    outP.Append("q\n");
                    outP.Append(StaticMethods.ToPdfString(ColorC, true));
                    outP.Append(_lyC);
                    // Resets the dash pattern to solid before restoring, so a dash set in the
                    // layer ends there.
                    outP.Append("[] 0 d\nQ\n");
                }
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC2 BDC 
");
                if (_lyB.Length > 0)
                {
                    outP.Append("q\n");
                    outP.Append(StaticMethods.ToPdfString(ColorB, true));
                    outP.Append(_lyB);
                    outP.Append("[] 0 d\nQ\n");
                }
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC3 BDC 
");
                if (_lyA.Length > 0)
                {
                    outP.Append("q\n");
                    outP.Append(StaticMethods.ToPdfString(ColorA, true));
                    outP.Append(_lyA);
                    outP.Append("[] 0 d\nQ\n");
                }
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC4 BDC 
");
                if (_lyDash.Length > 0)
                {
                    outP.Append("q\n");
                    outP.Append(StaticMethods.ToPdfString(ColorDash, true));
                    outP.Append(_lyDash);
                    outP.Append("[] 0 d\nQ\n");
                }
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC5 BDC 
");
                if (_lySolid.Length > 0)
                {
                    outP.Append("q\n");
                    outP.Append(StaticMethods.ToPdfString(ColorSolid, true));
                    outP.Append(_lySolid);
                    outP.Append("[] 0 d\nQ\n");
                }
                outP.Append(@"EMC
");
                // As in DataInE, the XObject entry is keyed by the page index that _contentsBmp
                // will give this stream.
                _xObjList.Add(_contentsBmp.Count, xObjList);
            }
            else//加設一批沒出東西的BDC 
            {
                // With null Boxes, the same six sections are still written empty, so MC0 to MC5
                // appear in each page's stream.
                outP.Append(@"/OC /MC0 BDC 
");
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC1 BDC 
");
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC2 BDC 
");
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC3 BDC 
");
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC4 BDC 
");
                outP.Append(@"EMC
");
                outP.Append(@"/OC /MC5 BDC 
");
                outP.Append(@"EMC
");
            }
            // MC6 to MC8 are written empty on every call, whichever branch ran.
            outP.Append(@"/OC /MC6 BDC 
");
            outP.Append(@"EMC
");
            outP.Append(@"/OC /MC7 BDC 
");
            outP.Append(@"EMC
");
            outP.Append(@"/OC /MC8 BDC 
");
            outP.Append(@"EMC
");


            // The same byte-per-char conversion and compression as DataInE, so chars above 255
            // raise OverflowException.
            var tmpc = outP.ToString().ToCharArray();
            var tmpb = new byte[tmpc.Length];
            for (int i = 0; i < tmpc.Length; i++)
                tmpb[i] = Convert.ToByte(tmpc[i]);
            var comped = Compress(tmpb);

            int comLen = comped.Length;
            var comBArr = new char[comLen];
            for (int i = 0; i < comLen; i++)
                comBArr[i] = Convert.ToChar(comped[i]);

            _contentsBmp.Add(comBArr);
            tmpc = null;
            tmpb = null;
            comped = null;
            comBArr = null;
            ClearAiData();
            GC.GetTotalMemory(true);
            // Each path reaches this line, so a normal return is always true. Failures surface as
            // exceptions instead.
            return true;
        }
    }
}
