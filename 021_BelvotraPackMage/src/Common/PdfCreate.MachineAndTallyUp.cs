/*
 * Builds one page of a layered PDF content stream from cutting geometry and stores it, compressed,
 * in _contentsBmp. The geometry comes either from parts sorted by attribute (DataInMachine with
 * StrMachine) or from per-box line lists (DataInTallyUp). Both methods write marked-content
 * sections in the same order: /MC0 for an optional QR image, /MC1 to /MC3 for the C, B and A
 * layers, /MC4 for dashes, /MC5 for the solid cut, /MC6 for bleed and an empty /MC7, then
 * alignment marks. While the page text is written, the drawing helpers also fill the shared
 * StringBuilders _tempLine, _lyA, _lyB, _lyC, _lyDash and _lySolid. These are cleared at the start
 * of each page, and ClearAiData runs after the page is stored. Resource and font lists are keyed
 * by _contentsBmp.Count, read before the page is appended, so each key matches the index the page
 * receives.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using Belvotra.PackMage.FsLib;
using System.IO;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.MathFunc;
using MathNet.Numerics.LinearAlgebra.Double;

namespace Belvotra.PackMage.Common
{
    #region Make PDF File

    internal partial class PdfCreate
    {
        /// <summary>
        /// Writes one page from pickBox, where pickBox[0] is the outline and pickBox[1] holds the
        /// attributed lines; StrMachine indexes both, so the array needs two entries. bleed is read
        /// with .Count and so must not be null. The method always returns true, and any failure
        /// surfaces as an exception instead, for example from Convert.ToByte on a character above
        /// 255.
        /// </summary>
        public bool DataInMachine(List<Parts>[] pickBox, List<PointF[]> bleed, float bleedv, float minX, float minY,
            float maxX, float maxY, bool isDotAlignment = false, Bitmap qr = null)
        {
            #region build data stream
// ReSharper disable StyleCop.CSharp.DocumentationRules
            StringBuilder tbl = new StringBuilder();
            // Collects the XObject resource names this page uses. It stays empty when no QR is
            // given but is still registered below, so every page gets an entry.
            List<string> resource = new List<string>();

            // Maker
            tbl.Append("/OC /MC0 BDC \n");
            // QR code
            if (qr != null)
            {
                // q saves the graphics state so the cm matrix applies only to the QR image. The
                // matrix scales the unit image square to 15*Ratio and moves its origin. Example:
                // with Ratio 2, maxX 200 and bleedv 3, the scale is 30 and x = (200 - 15 + 3) * 2
                // = 376, so the right edge lands at (maxX + bleedv) * Ratio = 406.
                tbl.Append("q\n");
                tbl.Append((15f*Ratio).ToString("0.0000#"));
                tbl.Append(" 0 0 ");
                tbl.Append((15f*Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                tbl.Append(((maxX - 15f + bleedv)*Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                // PDF y grows upward, so the value is subtracted from _height. This is the lower
                // edge of the image; adding the 15*Ratio height puts the upper edge at _height -
                // (2 + maxY + bleedv)*Ratio. The QR therefore occupies layout y from maxY + bleedv
                // + 2 to maxY + bleedv + 17.
                tbl.Append((_height - (17f + maxY + bleedv)*Ratio).ToString("0.0000#"));
                tbl.Append(" cm\n/");
                tbl.Append("qr");
                tbl.Append(" Do\nQ\n");
                // The index is read from _xref.Count before XObjectCreate(qr) runs. Swapping these
                // two lines would read the count after the image object is created.
                resource.Add(PdfTypeFormat("qr", _xref.Count));
                XObjectCreate(qr);
                float wP = qr.Width;
                float hP = qr.Height;
                // Requires _imgData to be non-null once XObjectCreate returns. The matrix here is
                // divided by the pixel size, so a 100-pixel-wide image with Ratio 2 gets 30 / 100
                // = 0.3 per pixel. The offset uses 2 rather than 17, which is the other edge of
                // the same 15-unit square.
                if (_imgData.Length != 0)
                {
                    _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}", (15f*Ratio/wP).ToString("0.0000#"), 0,
                        0, (15f*Ratio/hP).ToString("0.0000#"), ((maxX - 15f + bleedv)*Ratio).ToString("0.0000#"),
                        (_height - (2f + maxY + bleedv)*Ratio).ToString("0.0000#")), wP, hP, _imgDataLength));
                    _lyImg.Add(_imgData);
                    // Setting _imgData to null stops a later page from adding the same image bytes
                    // to _lyImg a second time.
                    _imgData = null;
                }
            }
            tbl.Append("EMC\n");
            // The key is the index this page will take when it is appended to _contentsBmp at the
            // end of the method.
            _xObjList.Add(_contentsBmp.Count, resource);

            // Cutting solid line
            _lySolid.Clear();
            // StrMachine appends to these builders and never clears them, so they must be emptied
            // first or the previous page's geometry would be repeated. _lySign is cleared but not
            // written in this method.
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            // Fills _lyA, _lyB, _lyC, _lyDash and _lySolid from pickBox; the sections below only
            // copy those builders into the page text.
            StrMachine(pickBox);
            // The layers are written in a fixed order: C, B, A, dash, solid. An empty layer still
            // gets its BDC/EMC pair, so every page carries the same list of sections.
            tbl.Append("/OC /MC1 BDC \n");
            if (_lyC.Length > 0)
            {
                // A non-empty layer is wrapped in q/Q so its stroke colour stays local. "[] 0 d"
                // resets the dash pattern to solid before the state is restored.
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(ColorC,true));
                tbl.Append(_lyC);
                tbl.Append("[] 0 d\nQ\n");
            }
            tbl.Append("EMC\n");

            // Layer B uses the same pattern under /MC2.
            tbl.Append("/OC /MC2 BDC \n");
            if (_lyB.Length > 0)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(ColorB,true));
                tbl.Append(_lyB);
                tbl.Append("[] 0 d\nQ\n");
            }
            tbl.Append("EMC\n");

            // Layer A uses the same pattern under /MC3. It holds the output of both the Ex10 and
            // the Ex11 line styles.
            tbl.Append("/OC /MC3 BDC \n");
            if (_lyA.Length > 0)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(ColorA,true));
                tbl.Append(_lyA);
                tbl.Append("[] 0 d\nQ\n");
            }
            tbl.Append("EMC\n");

            // Dash cut line
            tbl.Append("/OC /MC4 BDC \n");
            // The dash layer holds every Ex9 part that StrMachine collected, in one block.
            if (_lyDash.Length > 0)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(ColorDash,true));
                tbl.Append(_lyDash);
                tbl.Append("[] 0 d\nQ\n");
            }
            tbl.Append("EMC\n");

            // Cut line
            tbl.Append("/OC /MC5 BDC \n");
            // The solid layer holds the Ex8 parts followed by the outline path.
            if (_lySolid.Length > 0)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(ColorSolid,true));
                tbl.Append(_lySolid);
                tbl.Append("[] 0 d\nQ\n");
            }
            tbl.Append("EMC\n");

            // Bleed line
            if (bleed.Count > 0) tbl.Append(Bleed(bleed));
            else
            {
                // With no bleed polygons, an empty /MC6 pair keeps the section sequence unchanged.
                // Otherwise the text from Bleed(bleed) is used.
                tbl.Append("/OC /MC6 BDC \n");
                tbl.Append("EMC\n");
            }

            // Press sign line
            tbl.Append("/OC /MC7 BDC \n");
            // /MC7 is always written empty here.
            tbl.Append("EMC\n");

            // When a QR is drawn, maxY is raised by 20 so the marks clear the QR square, which
            // reaches 17 past maxY + bleedv. The first argument is 2 for dot marks and 5 for
            // rectangle marks.
            if (isDotAlignment) 
                tbl.Append(DotAlignment(2f, minX, minY, maxX, maxY + (qr != null ? 20 : 0), bleedv));
            else
                tbl.Append(RectangleAlignment(5f, minX, minY, maxX, maxY + (qr != null ? 20 : 0), bleedv));
            // The font list registers F0 for this page under the same page-index key used for the
            // XObject resources.
            var fs = new List<string>();
            // 以下是字体信息
            fs.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, fs);
           
            // Each character is narrowed to one byte. Convert.ToByte throws OverflowException for
            // any character above 255, so the stream text must stay within that range.
            var data = tbl.ToString().ToCharArray();
            var byteData = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                byteData[i] = Convert.ToByte(data[i]);
            }
            // ZIP
            var zData = Compress(byteData);
            var length = zData.Length;
            // Each compressed byte is widened to one char in the range 0 to 255, so _contentsBmp
            // holds the compressed bytes as a char array.
            var charData = new char[length];
            for (var i = 0; i < length; i++)
            {
                charData[i] = Convert.ToChar(zData[i]);
            }
            // Appended last, so its index equals the key used for _xObjList and _fontList above.
            _contentsBmp.Add(charData);
            data = null;
            byteData = null;
            zData = null;
            charData = null;
            // Called only after the page is stored, once this page's layer data is no longer
            // needed.
            ClearAiData();
            // The locals are nulled first so the large arrays can be collected.
            // GC.GetTotalMemory(true) then forces a full collection before returning.
            GC.GetTotalMemory(true);

// ReSharper restore StyleCop.CSharp.DocumentationRules
           
#endregion

            return true;
        }

        /// <summary>
        /// pickBox[1] holds lines tagged with attributes and pickBox[0] holds the main cut outline,
        /// so the array needs at least two entries. Ex10 and Ex11 go to _lyA, Ex12 to _lyB, Ex13 to
        /// _lyC, Ex9 to the dash layer, and Ex8 together with the outline goes to the solid layer.
        /// </summary>
        private void StrMachine(List<Parts>[] pickBox)
        {
            // This initial instance is replaced on the first loop iteration.
            Parts parts = new Parts();
            // solid
            #region solid
//line
            for (int i = 0; i < pickBox[1].Count; i++)
            {
                // _tempLine is cleared for each part so that part's output alone can be appended
                // to one layer. Parts with attributes other than Ex10 to Ex13 are drawn but not
                // appended, and the next clear drops their output.
                _tempLine.Clear();
                parts = pickBox[1][i];
                // This is the same 0.12 that DataInTallyUp writes with the PDF w operator.
                var cf = 0.12f;
                switch (parts.PartsKind)
                {
                    case Kind.Line:
                        // Only lines choose a helper by attribute: Ex10 and Ex11 get their own
                        // line styles. Arcs, polylines, Béziers and ellipses use the same call
                        // whatever their attribute.
                        switch (parts.Attribute)
                        {
                            case LineAttribute.Ex10:
                                DrawExALinePdf(parts.Stp, parts.Edp, cf);
                                break;
                            case LineAttribute.Ex11:
                                DrawExAaLinePdf(parts.Stp, parts.Edp, cf);
                                break;
                            case LineAttribute.Ex12:
                                DrawLinePdf(parts.Stp, parts.Edp, false, cf);
                                break;
                            case LineAttribute.Ex13:
                                DrawLinePdf(parts.Stp, parts.Edp, false, cf);
                                break;
                            default:
                               DrawLinePdf(parts.Stp, parts.Edp, false, cf);
                                break;
                        }
                        break;
                    //arc
                    case Kind.Arc:
                        DrawArcPdf(parts.Stp, parts.Edp, parts.Ctp, parts.R, false, parts.IsLagArc, cf);
                        break;
                    //polyline
                    case Kind.Polyline:
                        // A polyline of n points draws n - 1 segments. With zero or one point the
                        // loop does not run and nothing is drawn.
                        var ps = PointF.Empty;
                        if (parts.Points.Length != 0) ps = parts.Points[0];
                        for (int ji = 1; ji < parts.Points.Length; ji++)
                        {
                            DrawLinePdf(ps, parts.Points[ji], false, cf);
                            ps = parts.Points[ji];

                        }
                        break;
                    //bezier
                    case Kind.Bezier:
                        DrawBezierPdf(parts.Stp, parts.Edp, parts.C1, parts.C2, false, cf);
                        break;
                    case Kind.Ellipse:
                        // BPoints is read in groups of four (start, control 1, control 2, end),
                        // with k pointing at each group's end. Example: 13 points give k = 3, 7,
                        // 11, so three curves are drawn and point 12 is unused.
                        for (int k = 3; k < parts.BPoints.Length; k += 4)
                            DrawBezierPdf(parts.BPoints[k - 3], parts.BPoints[k], parts.BPoints[k - 2], parts.BPoints[k - 1], false, cf);
                        break;
                }
                // Routes this part's buffered output to its layer. Ex10 and Ex11 share _lyA, and
                // no other attribute is appended here.
                switch (parts.Attribute)
                {
                    case LineAttribute.Ex10:
                    case LineAttribute.Ex11:
                        _lyA.Append(_tempLine);
                        break;
                    case LineAttribute.Ex12:
                        _lyB.Append(_tempLine);
                        break;
                    case LineAttribute.Ex13:
                        _lyC.Append(_tempLine);
                        break;
                }

            }

            // dash
            _tempLine.Clear();
            // The dash pass does not clear _tempLine between parts, so every Ex9 part accumulates
            // in one buffer that is appended to _lyDash once.
            for (int i = 0; i < pickBox[1].Count; i++)
            {
                parts = pickBox[1][i];
                var cf = 0.12f;
                // Only Ex9 parts are drawn in this pass.
                if (parts.Attribute != LineAttribute.Ex9) continue;
                switch (parts.PartsKind)
                {
                    //line
                    case Kind.Line:
                        // The true argument selects dashed output, unlike the false used in the
                        // other passes.
                        DrawLinePdf(parts.Stp, parts.Edp, true, cf);
                        break;
                    //arc
                    case Kind.Arc:
                        DrawArcPdf(parts.Stp, parts.Edp, parts.Ctp, parts.R, true, parts.IsLagArc, cf);
                        break;
                    //polyline
                    case Kind.Polyline:
                        var ps = PointF.Empty;
                        if (parts.Points.Length != 0) ps = parts.Points[0];
                        for (int ji = 1; ji < parts.Points.Length; ji++)
                        {
                            DrawLinePdf(ps, parts.Points[ji], true, cf);
                            ps = parts.Points[ji];

                        }
                        break;
                    //bezier
                    case Kind.Bezier:
                        DrawBezierPdf(parts.Stp, parts.Edp, parts.C1, parts.C2, true, cf);
                        break;
                    case Kind.Ellipse:
                        for (int k = 3; k < parts.BPoints.Length; k += 4)
                            DrawBezierPdf(parts.BPoints[k - 3], parts.BPoints[k], parts.BPoints[k - 2], parts.BPoints[k - 1], true, cf);
                        break;
                }
            }
            // Appended even when no Ex9 part exists. _tempLine was cleared above, so nothing is
            // added then.
            _lyDash.Append(_tempLine);

            _tempLine.Clear();
            // The solid pass first draws the Ex8 parts, then the outline, into the same buffer
            // without clearing between them.
            for (int i = 0; i < pickBox[1].Count; i++)
            {
                parts = pickBox[1][i];
                var cf = 0.12f;
                // Only Ex8 parts are drawn in this pass.
                if (parts.Attribute != LineAttribute.Ex8) continue;
                switch (parts.PartsKind)
                {
                    //line
                    case Kind.Line:
                        DrawLinePdf(parts.Stp, parts.Edp, false, cf);
                        break;
                    //arc
                    case Kind.Arc:
                        DrawArcPdf(parts.Stp, parts.Edp, parts.Ctp, parts.R, false, parts.IsLagArc, cf);
                        break;
                    //polyline
                    case Kind.Polyline:
                        var ps = PointF.Empty;
                        if (parts.Points.Length != 0) ps = parts.Points[0];
                        for (int ji = 1; ji < parts.Points.Length; ji++)
                        {
                            DrawLinePdf(ps, parts.Points[ji], false, cf);
                            ps = parts.Points[ji];

                        }
                        break;
                    //bezier
                    case Kind.Bezier:
                        DrawBezierPdf(parts.Stp, parts.Edp, parts.C1, parts.C2, false, cf);
                        break;
                    case Kind.Ellipse:
                        for (int k = 3; k < parts.BPoints.Length; k += 4)
                            DrawBezierPdf(parts.BPoints[k - 3], parts.BPoints[k], parts.BPoints[k - 2], parts.BPoints[k - 1], false, cf);
                        break;
                }
            }

            // The outline becomes one path. PathStp starts it at the first part's start point,
            // each Path* call extends it, and a single S strokes the whole path. With an empty
            // pickBox[0], only the Ex8 output reaches _lySolid.
            if (pickBox[0].Count > 0)
            {
                PathStp(pickBox[0][0].Stp);
                for (int i = 0; i < pickBox[0].Count; i++)
                {
                    parts = pickBox[0][i];
                    //l 
                    switch (parts.PartsKind)
                    {
                        case Kind.Line:
                            PathLine(parts.Stp, parts.Edp);
                            break;
                        //c
                        case Kind.Arc:
                            PathArc(parts.Stp, parts.Edp, parts.Ctp, parts.R);
                            break;
                        //pl
                        case Kind.Polyline:
                            PathPolyline(parts.Points);
                            break;
                        //v
                        case Kind.Bezier:
                            PathBezier(parts.Stp, parts.Edp, parts.C1, parts.C2);
                            break;
                        //椭圆，用bezier拼凑 
                        case Kind.Ellipse:
                            // An outline ellipse is read in the same groups of four BPoints, each
                            // added to the path as a Bézier.
                            for (var k = 3; k < parts.BPoints.Length; k += 4)
                                PathBezier(parts.BPoints[k - 3], parts.BPoints[k], parts.BPoints[k - 2], parts.BPoints[k - 1]);
                            break;
                    }
                }
                // S is the PDF stroke operator. It is written only when the outline exists.
                _tempLine.Append("S\n");
            }
            // This single append carries both the Ex8 lines and the outline into the solid layer.
            _lySolid.Append(_tempLine);
            #endregion
        }

        /// <summary>
        /// 生成非机内排样的压线PDF图
        /// </summary>
        /// <param name="Boxes"></param>
        /// <param name="bleed"></param>
        /// <param name="bleedv"></param>
        /// <param name="minX">这个值，是覆盖率的时候用到的， 用这个值减去一个数值与判断平台的纵横线的坐标是否发生碰撞的操作</param>
        /// <param name="minY">这个值，是覆盖率的时候用到的， 用这个值减去一个数值与判断平台的纵横线的坐标是否发生碰撞的操作</param>
        /// <param name="maxX">这个值，是覆盖率的时候用到的， 用这个值加上一个数值与判断平台的纵横线的坐标是否发生碰撞的操作</param>
        /// <param name="maxY">这个值，是覆盖率的时候用到的， 用这个值加上一个数值与判断平台的纵横线的坐标是否发生碰撞的操作</param>
        /// <param name="isDotAlignment"> </param>
        /// <param name="qr"></param>
        /// <param name="mergeCut"></param>
        /// <returns></returns>
        public bool DataInTallyUp(List<Client.AllLines> Boxes, List<PointF[]> bleed, float bleedv, float minX, float minY, float maxX, float maxY,//输入PDF必须的值
            bool isDotAlignment = false, Bitmap qr = null, int mergeCut = 1)
        {
// ReSharper disable StyleCop.CSharp.DocumentationRules
            #region 非机内排样的生成PDF文件

            StringBuilder tbl = new StringBuilder();
            // Collects this page's XObject names, the same as in DataInMachine.
            List<string> resource = new List<string>();

            // Maker
            tbl.Append("/OC /MC0 BDC \n");
            // QR code
            if (qr != null)
            {
                // The QR placement matches DataInMachine: a 15*Ratio square whose lower edge is 17
                // units past maxY + bleedv.
                tbl.Append("q\n");
                tbl.Append((15f*Ratio).ToString("0.0000#"));
                tbl.Append(" 0 0 ");
                tbl.Append((15f*Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                tbl.Append(((maxX - 15f + bleedv)*Ratio).ToString("0.0000#"));
                tbl.Append(" ");
                tbl.Append((_height - (17f + maxY + bleedv)*Ratio).ToString("0.0000#"));
                tbl.Append(" cm\n/");
                tbl.Append("qr");
                tbl.Append(" Do\nQ\n");
                // The xref count is read before XObjectCreate(qr) runs, so this line must stay
                // ahead of that call.
                resource.Add(PdfTypeFormat("qr", _xref.Count));
                XObjectCreate(qr);
                float wP = qr.Width;
                float hP = qr.Height;
                // Requires _imgData to be non-null here. The offset of 2 is the upper edge of the
                // same square, and _imgData is nulled after use so it is added once.
                if (_imgData.Length != 0)
                {
                    _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}",
                        (15f*Ratio/wP).ToString("0.0000#"),
                        0,
                        0,
                        (15f*Ratio/hP).ToString("0.0000#"),
                        ((maxX - 15f + bleedv)*Ratio).ToString("0.0000#"),
                        (_height - (2f + maxY + bleedv)*Ratio).ToString("0.0000#")), wP, hP, _imgDataLength));
                    _lyImg.Add(_imgData);
                    _imgData = null;
                }
            }
            tbl.Append("EMC\n");
            // Keyed by the index this page will take in _contentsBmp.
            _xObjList.Add(_contentsBmp.Count, resource);

            // Cutting solid line
            _lySolid.Clear();
            // Emptied so that each layer's append-only history starts fresh for this page. _lySign
            // is cleared but not written here.
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            //筛选合格的图元数量
            ProtityTallyUp pt;
            List<Protity> listPicture;

            // A null or empty Boxes list goes to the else branch, which writes empty /MC1 to /MC5
            // pairs so the section sequence still matches.
            if (Boxes != null && Boxes.Count > 0)
            {
                // Each box writes its own /MC1 to /MC5 group, so a page with three boxes carries
                // three such groups in the stream.
                foreach (var smallBox in Boxes)
                {
                    #region 绘制多条A,B,C以及DashLine类型的图元
                    //绘制实点图层的线
                    //A,B,C,DashLine
                    if (smallBox.listExLine != null)
                    {
                        // The layers keep every box's lines for the AI data, so only the part this
                        // box adds is written to the page below.
                        int a0 = _lyA.Length, b0 = _lyB.Length, c0 = _lyC.Length;
                        // Each exLine is drawn into a cleared _tempLine and then appended to a
                        // layer chosen by LinePlaneType. "A" and "AA" both go to _lyA, and only
                        // lines use different helpers for them. A kind or type not listed appends
                        // nothing.
                        foreach (var exLine in smallBox.listExLine)
                        {
                            _tempLine.Clear();
                            switch (exLine.Kind)
                            {
                                case "line":
                                    switch (exLine.LinePlaneType)
                                    {
                                        case "A":
                                            // Consecutive points form segments, so an array of n
                                            // points gives n - 1 lines.
                                            for (int ij = 1; ij < exLine.Lines.Length; ij++)
                                                DrawExALinePdf(exLine.Lines[ij - 1], exLine.Lines[ij], 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "AA":
                                            for (int ij = 1; ij < exLine.Lines.Length; ij++)
                                                DrawExAaLinePdf(exLine.Lines[ij - 1], exLine.Lines[ij], 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            for (int ij = 1; ij < exLine.Lines.Length; ij++)
                                                DrawLinePdf(exLine.Lines[ij - 1], exLine.Lines[ij], 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            for (int ij = 1; ij < exLine.Lines.Length; ij++)
                                                DrawLinePdf(exLine.Lines[ij - 1], exLine.Lines[ij], 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                                case "arc":
                                    switch (exLine.LinePlaneType)
                                    {
                                        case "A":
                                            // RectangleF takes (x, y, width, height), so Lines[0]
                                            // gives the corner and Lines[1] gives the width and
                                            // height rather than a second corner. Lines[2].X and
                                            // Lines[2].Y are the last two arguments.
                                            DrawArcPdf(new RectangleF(
                                                exLine.Lines[0].X,
                                                exLine.Lines[0].Y,
                                                exLine.Lines[1].X,
                                                exLine.Lines[1].Y),
                                                exLine.Lines[2].X,
                                                exLine.Lines[2].Y, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "AA":
                                            DrawArcPdf(new RectangleF(
                                                exLine.Lines[0].X,
                                                exLine.Lines[0].Y,
                                                exLine.Lines[1].X,
                                                exLine.Lines[1].Y),
                                                exLine.Lines[2].X,
                                                exLine.Lines[2].Y, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            DrawArcPdf(new RectangleF(
                                                exLine.Lines[0].X,
                                                exLine.Lines[0].Y,
                                                exLine.Lines[1].X,
                                                exLine.Lines[1].Y),
                                                exLine.Lines[2].X,
                                                exLine.Lines[2].Y, 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            DrawArcPdf(new RectangleF(
                                                exLine.Lines[0].X,
                                                exLine.Lines[0].Y,
                                                exLine.Lines[1].X,
                                                exLine.Lines[1].Y),
                                                exLine.Lines[2].X,
                                                exLine.Lines[2].Y, 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                                case "curve":
                                    switch (exLine.LinePlaneType)
                                    {
                                        case "A":
                                            // Lines holds start, control 1, control 2 and end. It
                                            // is passed as (start, end, control 1, control 2), the
                                            // argument order DrawBezierPdf takes throughout this
                                            // file.
                                            DrawBezierPdf(exLine.Lines[0], exLine.Lines[3], exLine.Lines[1], exLine.Lines[2], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "AA":
                                            DrawBezierPdf(exLine.Lines[0], exLine.Lines[3], exLine.Lines[1], exLine.Lines[2], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            DrawBezierPdf(exLine.Lines[0], exLine.Lines[3], exLine.Lines[1], exLine.Lines[2], false, 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            DrawBezierPdf(exLine.Lines[0], exLine.Lines[3], exLine.Lines[1], exLine.Lines[2], false, 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                                case "acdbellipse"://椭圆，用bezier拼凑
                                    switch (exLine.LinePlaneType)
                                    {
                                        case "A":
                                            // The ellipse points are read in groups of four, the
                                            // same as BPoints in StrMachine; a trailing partial
                                            // group is not drawn.
                                            for (int k = 3; k < exLine.Lines.Length; k += 4)
                                                DrawBezierPdf(exLine.Lines[k - 3], exLine.Lines[k], exLine.Lines[k - 2], exLine.Lines[k - 1], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "AA":
                                            for (int k = 3; k < exLine.Lines.Length; k += 4)
                                                DrawBezierPdf(exLine.Lines[k - 3], exLine.Lines[k], exLine.Lines[k - 2], exLine.Lines[k - 1], false, 0.12f);
                                            _lyA.Append(_tempLine);
                                            break;
                                        case "B":
                                            for (int k = 3; k < exLine.Lines.Length; k += 4)
                                                DrawBezierPdf(exLine.Lines[k - 3], exLine.Lines[k], exLine.Lines[k - 2], exLine.Lines[k - 1], false, 0.12f);
                                            _lyB.Append(_tempLine);
                                            break;
                                        case "C":
                                            for (int k = 3; k < exLine.Lines.Length; k += 4)
                                                DrawBezierPdf(exLine.Lines[k - 3], exLine.Lines[k], exLine.Lines[k - 2], exLine.Lines[k - 1], false, 0.12f);
                                            _lyC.Append(_tempLine);
                                            break;
                                    }
                                    break;
                            }
                        }
                        // Only the text this box added since a0, b0 and c0 were recorded is
                        // written. Without the offsets, each box would repeat every earlier box's
                        // lines.
                        tbl.Append("/OC /MC1 BDC \n");
                        if (_lyC.Length > c0)
                        {
                            tbl.Append("q\n");
                            tbl.Append(StaticMethods.ToPdfString(ColorC,true));///pdf的绘图流操作语句
                            tbl.Append(_lyC.ToString(c0, _lyC.Length - c0));
                            tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");

                        tbl.Append("/OC /MC2 BDC \n");
                        if (_lyB.Length > b0)
                        {
                            tbl.Append("q\n");
                            tbl.Append(StaticMethods.ToPdfString(ColorB,true));///pdf的绘图流操作语句
                            tbl.Append(_lyB.ToString(b0, _lyB.Length - b0));
                            tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");

                        tbl.Append("/OC /MC3 BDC \n");
                        if (_lyA.Length > a0)
                        {
                            tbl.Append("q\n");
                            tbl.Append(StaticMethods.ToPdfString(ColorA,true));///pdf的绘图流操作语句
                            tbl.Append(_lyA.ToString(a0, _lyA.Length - a0));
                            tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");
                    }
                    #endregion
                    
                    #region Dash cut line绘制DashLine类型的线
                    // Dash cut line
                    tbl.Append("/OC /MC4 BDC \n");
                    // The branch is entered when any of the three dash lists is non-null. Inside,
                    // all four lists, including listDashEllipse, are iterated.
                    if ((smallBox.listDashLines != null || smallBox.listDashArc != null || smallBox.listDashCurve != null))
                    {
                        tbl.Append("q\n");
                        tbl.Append(StaticMethods.ToPdfString(ColorDash,true));///pdf的绘图流操作语句
                        _tempLine.Clear();
                        //用listDash进行填充
                        for (int i = 0; i < smallBox.listDashLines.Count; i++)
                        {
                            for (int j = 1; j < smallBox.listDashLines[i].Length; j++)
                            {
                                // Here the returned string goes straight into the page text.
                                // _tempLine, cleared just above, is appended to _lyDash after the
                                // loops.
                                tbl.Append(DrawLinePdf(smallBox.listDashLines[i][j - 1], smallBox.listDashLines[i][j], true, 0.12f)); 
                            }
                        }
                        for (int i = 0; i < smallBox.listDashArc.Count; i++)
                        {
                            // The arc uses the same rectangle layout as the attribute arcs:
                            // Lines[1] gives the size, and Lines[2] gives the last two arguments.
                            tbl.Append(DrawArcPdf(new RectangleF(
                                smallBox.listDashArc[i][0].X,
                                smallBox.listDashArc[i][0].Y,
                                smallBox.listDashArc[i][1].X,
                                smallBox.listDashArc[i][1].Y),
                                smallBox.listDashArc[i][2].X,
                                smallBox.listDashArc[i][2].Y, true, 0.12f));
                        }
                        for (int i = 0; i < smallBox.listDashCurve.Count; i++)
                        {
                            // Points are passed in the order [0], [3], [1], [2], which is (start,
                            // end, control 1, control 2).
                            tbl.Append(DrawBezierPdf(smallBox.listDashCurve[i][0],
                                smallBox.listDashCurve[i][3],
                                smallBox.listDashCurve[i][1],
                                smallBox.listDashCurve[i][2], true, 0.12f));
                        }
                        for (int i = 0; i < smallBox.listDashEllipse.Count; i++)
                        {
                            for (int k = 3; k < smallBox.listDashEllipse[i].Length; k += 4)
                                tbl.Append(DrawBezierPdf(smallBox.listDashEllipse[i][k - 3],
                                    smallBox.listDashEllipse[i][k],
                                    smallBox.listDashEllipse[i][k - 2],
                                    smallBox.listDashEllipse[i][k - 1], true, 0.12f));
                        }
                        _lyDash.Append(_tempLine);
                        tbl.Append("[] 0 d\nQ\n");
                    }
                    tbl.Append("EMC\n");
                    #endregion

                    #region 合并Cut线的绘制
                    // Cut line
                    tbl.Append("/OC /MC5 BDC \n");
                    tbl.Append("q\n");
                    // This sets the line width to 0.12, round line caps (1 J) and a solid dash
                    // once for the whole cut section.
                    tbl.Append("0.12 w\n1 J\n[] 0 d\n");
                    tbl.Append(StaticMethods.ToPdfString(ColorSolid, true));///pdf的绘图流操作语句
                    _tempLine.Clear();
                    // A new ProtityTallyUp per box makes TallyUp order only this box's solid
                    // geometry.
                    pt = new ProtityTallyUp();
                    for (int i = 0; i < smallBox.listSolidLines.Count; i++)
                    {
                        // Three or more points are flattened to [x0, y0, x1, y1, ...] and added as
                        // a polyline. Exactly two points become a single line, and zero or one
                        // point is skipped.
                        if (smallBox.listSolidLines[i].Length > 2)
                        {
                            List<float> pl = new List<float>();
                            for (int j = 0; j < smallBox.listSolidLines[i].Length; j++)
                            {
                                pl.Add(smallBox.listSolidLines[i][j].X);
                                pl.Add(smallBox.listSolidLines[i][j].Y);
                            }
                            pt.AddPL(pl);
                        }
                        else if (smallBox.listSolidLines[i].Length == 2)
                            pt.AddL(smallBox.listSolidLines[i][0].X, smallBox.listSolidLines[i][0].Y, smallBox.listSolidLines[i][1].X,
                                smallBox.listSolidLines[i][1].Y);
                    }
                    for (int i = 0; i < smallBox.listSolidArc.Count; i++)
                    {
                        // An arc passes the X and Y of its three stored points, in stored order.
                        pt.AddC(smallBox.listSolidArc[i][0].X, smallBox.listSolidArc[i][0].Y, smallBox.listSolidArc[i][1].X,
                            smallBox.listSolidArc[i][1].Y, smallBox.listSolidArc[i][2].X, smallBox.listSolidArc[i][2].Y);
                    }                    
                    for (int i = 0; i < smallBox.listSolidCurve.Count; i++)
                    {
                        // The curve is added as start, end, control 1, control 2, taken from
                        // indices 0, 3, 1 and 2.
                        pt.AddCUR(smallBox.listSolidCurve[i][0].X, smallBox.listSolidCurve[i][0].Y, smallBox.listSolidCurve[i][3].X,
                            smallBox.listSolidCurve[i][3].Y, smallBox.listSolidCurve[i][1].X, smallBox.listSolidCurve[i][1].Y,
                            smallBox.listSolidCurve[i][2].X, smallBox.listSolidCurve[i][2].Y);
                    }
                    for (int i = 0; i < smallBox.listSolidEllipse.Count; i++)
                    {
                        for (int k = 3; k < smallBox.listSolidEllipse[i].Length; k += 4)
                            pt.AddCUR(smallBox.listSolidEllipse[i][k - 3].X, smallBox.listSolidEllipse[i][k - 3].Y,
                                smallBox.listSolidEllipse[i][k].X, smallBox.listSolidEllipse[i][k].Y,
                                smallBox.listSolidEllipse[i][k - 2].X, smallBox.listSolidEllipse[i][k - 2].Y,
                                smallBox.listSolidEllipse[i][k - 1].X, smallBox.listSolidEllipse[i][k - 1].Y);
                    }

                    // TallyUp returns the order of drawing. Each Protity gives OrIdx, an index
                    // into pt.arr, and Order, the direction in which that element is drawn.
                    listPicture = pt.TallyUp();

                    // The action closes over tbl and mergeCut and writes each ordered element
                    // straight into the page text.
                    Action<TypeArray, bool> paintf = new Action<TypeArray, bool>((t, order) =>
                    {
                        // With mergeCut 1, the Path* calls extend one path that a single S closes
                        // after the loop. Any other value draws each element as its own stroked
                        // Draw*Pdf output.
                        if (mergeCut == 1)
                        {
                            switch (t.TypeIdx)
                            {
                                case "L":
                                    // A line's ArrayValue is x1, y1, x2, y2, and false swaps the
                                    // ends. Example: [0, 0, 10, 5] with order false runs from (10,
                                    // 5) to (0, 0).
                                    if (order)
                                    {
                                        tbl.Append(PathLine(t.ArrayValue[0], t.ArrayValue[1], t.ArrayValue[2], t.ArrayValue[3]));////pdf的绘图流操作语句
                                    }
                                    else
                                    {
                                        tbl.Append(PathLine(t.ArrayValue[2], t.ArrayValue[3], t.ArrayValue[0], t.ArrayValue[1]));////pdf的绘图流操作语句
                                    }
                                    break;
                                case "PL":
                                    tbl.Append(PathPolyline(t.ArrayValue, order));////pdf的绘图流操作语句
                                    break;
                                case "CUR":
                                    if (order)
                                    {
                                        // ArrayValue is read as point pairs P0 (0, 1), P1 (2, 3),
                                        // P2 (4, 5) and P3 (6, 7), passed as (P0, P3, P1, P2).
                                        // Reversed, it passes (P3, P0, P2, P1), so the curve runs
                                        // backward with its controls swapped.
                                        tbl.Append(PathBezier(t.ArrayValue[0], t.ArrayValue[1], t.ArrayValue[6], t.ArrayValue[7],
                                            t.ArrayValue[2], t.ArrayValue[3], t.ArrayValue[4], t.ArrayValue[5]));////pdf的绘图流操作语句
                                    }
                                    else
                                    {
                                        tbl.Append(PathBezier(t.ArrayValue[6], t.ArrayValue[7], t.ArrayValue[0], t.ArrayValue[1],
                                            t.ArrayValue[4], t.ArrayValue[5], t.ArrayValue[2], t.ArrayValue[3]));////pdf的绘图流操作语句
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            // Entries with a TypeIdx other than "L", "PL" or "CUR" are not drawn
                            // by either branch of this action.
                            switch (t.TypeIdx)
                            {
                                case "L":
                                    if (order)
                                    {
                                        tbl.Append(DrawLinePdf(t.ArrayValue[0], t.ArrayValue[1], t.ArrayValue[2], t.ArrayValue[3], false,
                                            0.12f));////pdf的绘图流操作语句
                                    }
                                    else
                                    {
                                        tbl.Append(DrawLinePdf(t.ArrayValue[2], t.ArrayValue[3], t.ArrayValue[0], t.ArrayValue[1], false,
                                            0.12f));////pdf的绘图流操作语句
                                    }
                                    break;
                                case "PL":
                                    // The order flag is passed through, so DrawPolylinePdf decides
                                    // the point direction itself.
                                    tbl.Append(DrawPolylinePdf(t.ArrayValue, order, false, 0.12f));////pdf的绘图流操作语句
                                    break;
                                case "CUR":
                                    if (order)
                                    {
                                        tbl.Append(DrawBezierPdf(t.ArrayValue[0], t.ArrayValue[1], t.ArrayValue[6], t.ArrayValue[7],
                                            t.ArrayValue[2], t.ArrayValue[3], t.ArrayValue[4], t.ArrayValue[5], false, 0.12f));
                                    }
                                    else
                                    {
                                        tbl.Append(DrawBezierPdf(t.ArrayValue[6], t.ArrayValue[7], t.ArrayValue[0], t.ArrayValue[1],
                                            t.ArrayValue[4], t.ArrayValue[5], t.ArrayValue[2], t.ArrayValue[3], false, 0.12f));
                                    }
                                    break;
                            }
                        }
                    });


                    // Elements are painted in the order TallyUp returned, not the order in which
                    // they were added.
                    for (int i = 0; i < listPicture.Count; i++)
                        paintf(pt.arr[listPicture[i].OrIdx], listPicture[i].Order);

                    // The closing S is needed only in merged mode, because the separate Draw*Pdf
                    // calls are not part of one open path.
                    if (mergeCut == 1)
                    {
                        _tempLine.Append("S\n");
                        tbl.Append("S\n");
                    }
                    // _lySolid grows box by box across the page and is not sliced per box like the
                    // A, B and C layers.
                    _lySolid.Append(_tempLine);
                    tbl.Append("Q\nEMC\n");
                    #endregion
                }
            }
            else{
                // These empty pairs keep /MC1 to /MC5 present on a page that has no boxes.
                tbl.Append("/OC /MC1 BDC \n");
                tbl.Append("EMC\n");

                tbl.Append("/OC /MC2 BDC \n");
                tbl.Append("EMC\n");

                tbl.Append("/OC /MC3 BDC \n");
                tbl.Append("EMC\n");

                tbl.Append("/OC /MC4 BDC \n");
                tbl.Append("EMC\n");

                tbl.Append("/OC /MC5 BDC \n");
                tbl.Append("EMC\n");
            }

            // Bleed line
            if (bleed.Count > 0) tbl.Append(Bleed(bleed));
            else
            {
                // With no bleed polygons, an empty /MC6 pair stands in the sequence.
                tbl.Append("/OC /MC6 BDC \n");
                tbl.Append("EMC\n");
            }

            // Press sign line
            tbl.Append("/OC /MC7 BDC \n");
            tbl.Append("EMC\n");

            // When a QR is drawn, maxY is raised by 20 so the alignment marks clear the QR square,
            // the same as in DataInMachine.
            if (isDotAlignment) 
                tbl.Append(DotAlignment(2f, minX, minY, maxX, maxY + (qr != null ? 20 : 0), bleedv));
            else
                tbl.Append(RectangleAlignment(5f, minX, minY, maxX, maxY + (qr != null ? 20 : 0), bleedv));
            var fs = new List<string>();
            // 以下是字体信息
            fs.Add(PdfTypeFormat("F0", _idxFC));
            // The font resource is keyed by the page index, the same as the XObject list.
            _fontList.Add(_contentsBmp.Count, fs);

            // Any character above 255 makes Convert.ToByte throw OverflowException.
            var data = tbl.ToString().ToCharArray();
            var byteData = new byte[data.Length];
            for (int i = 0; i < data.Length; i++)
            {
                byteData[i] = Convert.ToByte(data[i]);
            }
            // ZIP
            var zData = Compress(byteData);
            var length = zData.Length;
            // Each compressed byte becomes one char in the range 0 to 255 for storage.
            var charData = new char[length];
            for (int i = 0; i < length; i++)
            {
                charData[i] = Convert.ToChar(zData[i]);
            }
            // Appended last, so its index matches the keys used for _xObjList and _fontList.
            _contentsBmp.Add(charData);
            data = null;
            byteData = null;
            zData = null;
            charData = null;
            // Runs only after the page is stored, then forces a full collection through
            // GC.GetTotalMemory(true).
            ClearAiData();
            GC.GetTotalMemory(true);

           #endregion
           
            // Always true; failures surface as exceptions instead.
            return true;

// ReSharper restore StyleCop.CSharp.DocumentationRules

        }
    }
}
#endregion
