/*
 * Builds one PDF page content stream for a sheet of boxes, then compresses it and appends it to
 * _contentsBmp. DataInSignWithSheet walks the pdfPic list and, for each item kind, writes drawing
 * commands into marked optional-content sections. MC0 holds an optional QR image, MC1 to MC3 hold
 * the C, B and A line layers, MC4 dashed lines, MC5 solid lines, then bleed output (or an empty
 * MC6 section), and MC7 all sign and text drawing, gathered in a separate buffer. Line geometry
 * also passes through the shared _tempLine buffer into the _ly* layer buffers. The page's image
 * and font resources are registered in _xObjList and _fontList under the index the page will take
 * in _contentsBmp, so those registrations must happen before the final Add.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.Client;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design;


namespace Belvotra.PackMage.Common {
     internal partial class PdfCreate {
        /// <summary>
        /// Every path shown returns true; failures surface only as exceptions. ssty only turns sign
        /// drawing off (None) or on, while each item's own SStyle picks how its sign is drawn. qr,
        /// when given, is drawn under each SIGNLINEANDTXT and PUTOGETHER box and enlarges that
        /// box's alignment mark.
        /// </summary>
        public bool DataInSignWithSheet(List<PdfPic> pdfPic, Font signFont, List<PointF[]> bleed, float bleedv, SignStytle ssty = SignStytle.CodeAndValue, bool isDotAlignment = false, Bitmap qr = null) {
            // The zoom is the sign font size relative to 8 points: an 8pt font gives 1, and a 12pt
            // font gives 1.5.
            _fontZoom = signFont.Size / 8f;
            StringBuilder tbl = new StringBuilder();
            // Called once per SIGNLINEANDTXT or PUTOGETHER item, so each such item writes an MC0
            // section, which stays empty when qr is null. maxX and maxY are the box's bottom-right
            // corner in layout units.
            Action<float, float> addImage = (maxX, maxY) => {
                                                var imagelist = new List<string>();
                                                tbl.Append("/OC /MC0 BDC \n");
                                                if (qr != null) {
                                                    tbl.Append("q\n");
                                                    // The cm matrix "a 0 0 d e f" has a = d = 15*Ratio,
                                                    // which scales the image's unit square to 15 by 15
                                                    // layout units and then translates it. For maxX=100,
                                                    // maxY=200 and bleedv=3, e = 88*Ratio and f =
                                                    // _height - 220*Ratio.
                                                    tbl.Append((15 * Ratio).ToString("0.0000#")); tbl.Append(" ");
                                                    tbl.Append("0 0 "); tbl.Append((15 * Ratio).ToString("0.0000#")); tbl.Append(" ");
                                                    tbl.Append(((maxX - 15 + bleedv) * Ratio).ToString("0.0000#")); tbl.Append(" ");
                                                    // Subtracting the scaled offset from _height turns
                                                    // the downward layout y into the PDF's upward y. The
                                                    // 15-unit square then covers layout offsets maxY+2
                                                    // to maxY+17 (plus bleedv), just below the box.
                                                    tbl.Append((_height - (17 + maxY + bleedv) * Ratio).ToString("0.0000#")); tbl.Append(" cm\n/");
                                                    tbl.Append("qr");
                                                    tbl.Append(" Do\nQ\n");
                                                    // The resource entry is built from _xref.Count as it
                                                    // stands before XObjectCreate runs, so these two
                                                    // calls must keep this order.
                                                    imagelist.Add(PdfTypeFormat("qr", _xref.Count)); XObjectCreate(qr);
                                                    float qrwidth = qr.Width, qrheight = qr.Height;
                                                    // This matrix string uses the same layout as cm, but
                                                    // with the scale divided by the bitmap's pixel size.
                                                    // For a 300-pixel-wide QR, the first value is
                                                    // 15*Ratio/300. Once _imgData has been added to
                                                    // _lyImg it is set to null, so the same data is not
                                                    // added twice.
                                                    if (_imgData.Length != 0) {
                                                        _lyImg.AddRange(ImgLyData(string.Format("{0} {1} {2} {3} {4} {5}", (15 * Ratio / qrwidth).ToString("0.0000#"), 0, 0,
                                                                                                (15 * Ratio / qrheight).ToString("0.0000#"),
                                                                                                ((maxX - 15 + bleedv) * Ratio).ToString("0.0000#"), (_height - (2 + maxY + bleedv) * Ratio).ToString("0.0000#")), qrwidth, qrheight, _imgDataLength));
                                                        _lyImg.Add(_imgData);
                                                        _imgData = null;
                                                    }
                                                }
                                                tbl.Append("EMC\n");
                                                // The image list is keyed by the index the page will
                                                // take in _contentsBmp. A second box on the same page
                                                // replaces the entry, since _contentsBmp.Count does
                                                // not change until the end.
                                                _xObjList[_contentsBmp.Count] = imagelist;
                    };
            // The layer buffers are cleared once per page, before the item loop, not once per
            // item. Each later layer flush therefore writes everything collected into that buffer
            // on this page so far.
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            // contentSign collects the sign and text drawing of every item and is written once,
            // inside MC7, after the loop. boxLineSign collects the alignment marks, which are
            // appended after MC7, outside any marked section.
            StringBuilder contentSign = new StringBuilder();
            StringBuilder boxLineSign = new StringBuilder();
            for (int i = 0; i < pdfPic.Count; i++) {
                switch (pdfPic[i].Kind) {
                    case PdfContains.SIGNLINEANDTXT:
                        addImage(pdfPic[i].Pt.X + pdfPic[i].Width, pdfPic[i].Pt.Y + pdfPic[i].Height);
                        // SIGNLINEANDTXT items take their five stroke colours from DrawExp.
                        // PUTOGETHER items take them from LineAttributeToString.
                        ColorSolid = DrawExp.ColorSolid;
                        ColorDash = DrawExp.ColorDash;
                        ColorA = DrawExp.ColorA;
                        ColorB = DrawExp.ColorB;
                        ColorC = DrawExp.ColorC;
                        // Geometry from BoxAllLines follows two routes: listExLine entries pass
                        // through the A/B/C layer buffers, while the dash and solid lists are
                        // written straight into tbl.
                        var boxData = pdfPic[i].Box.BoxAllLines();
                        #region CreatePU
                        if (boxData.listExLine != null) {
                            foreach (var exlines in boxData.listExLine) {
                                // _tempLine is emptied for each entry. The draw calls in this
                                // switch discard their return values, so the layer buffer receives
                                // only what those calls leave in _tempLine. An unknown Kind or
                                // LinePlaneType appends nothing.
                                _tempLine.Clear();
                                switch (exlines.Kind) {
                                    case "line":
                                        switch (exlines.LinePlaneType) {
                                            case "A":
                                                // Lines is treated as a polyline: n points give n-1
                                                // segments, e.g. 4 points draw 0-1, 1-2 and 2-3.
                                                // Zero or one point draws nothing.
                                                for (int j = 1; j < exlines.Lines.Length; j++)
                                                    DrawExALinePdf(exlines.Lines[j - 1], exlines.Lines[j]);
                                                _lyA.Append(_tempLine);
                                                break;
                                            case "AA":
                                                for (int j = 1; j < exlines.Lines.Length; j++)
                                                    DrawExAaLinePdf(exlines.Lines[j - 1], exlines.Lines[j]);
                                                _lyA.Append(_tempLine);
                                                break;
                                            case "B":
                                                for (int j = 1; j < exlines.Lines.Length; j++)
                                                    DrawLinePdf(exlines.Lines[j - 1], exlines.Lines[j]);
                                                _lyB.Append(_tempLine);
                                                break;
                                            case "C":
                                                for (int j = 1; j < exlines.Lines.Length; j++) DrawLinePdf(exlines.Lines[j - 1], exlines.Lines[j]);
                                                _lyC.Append(_tempLine);
                                                break;
                                        }
                                        break;
                                    case "arc":
                                        switch (exlines.LinePlaneType) {
                                            case "A":
                                            case "AA":
                                                // For an arc, Lines[0] is the bounding rectangle's
                                                // corner, Lines[1] holds its width and height, and
                                                // Lines[2].X and Lines[2].Y are the last two arc
                                                // arguments, so at least three points are required.
                                                // A and AA both go to layer A.
                                                DrawArcPdf(new RectangleF(exlines.Lines[0].X, exlines.Lines[0].Y, exlines.Lines[1].X,
                                                    exlines.Lines[1].Y), exlines.Lines[2].X, exlines.Lines[2].Y);
                                                _lyA.Append(_tempLine);
                                                break;
                                            case "B":
                                                DrawArcPdf(new RectangleF(exlines.Lines[0].X, exlines.Lines[0].Y, exlines.Lines[1].X,
                                                    exlines.Lines[1].Y), exlines.Lines[2].X, exlines.Lines[2].Y);
                                                _lyB.Append(_tempLine);
                                                break;
                                            case "C":
                                                DrawArcPdf(new RectangleF(exlines.Lines[0].X, exlines.Lines[0].Y, exlines.Lines[1].X,
                                                   exlines.Lines[1].Y), exlines.Lines[2].X, exlines.Lines[2].Y);
                                                _lyC.Append(_tempLine);
                                                break;
                                        }
                                        break;
                                    case "curve":
                                        switch (exlines.LinePlaneType) {
                                            case "A":
                                            case "AA":
                                                // DrawBezierPdf takes the two end points first and
                                                // then the two control points. That is why Lines[0]
                                                // and Lines[3] come before Lines[1] and Lines[2].
                                                DrawBezierPdf(exlines.Lines[0], exlines.Lines[3], exlines.Lines[1], exlines.Lines[2]);
                                                _lyA.Append(_tempLine);
                                                break;
                                            case "B":
                                                DrawBezierPdf(exlines.Lines[0], exlines.Lines[3], exlines.Lines[1], exlines.Lines[2]);
                                                _lyB.Append(_tempLine);
                                                break;
                                            case "C":
                                                DrawBezierPdf(exlines.Lines[0], exlines.Lines[3], exlines.Lines[1], exlines.Lines[2]);
                                                _lyC.Append(_tempLine);
                                                break;
                                        }
                                        break;
                                    case "acdbellipse":
                                        switch (exlines.LinePlaneType) {
                                            case "A":
                                            case "AA":
                                                // The ellipse is a chain of cubic curves with four
                                                // points each, and j steps to the last index of each
                                                // group. With 8 points, j is 3 and then 7, giving
                                                // two curves; with 10 points the last two points are
                                                // left unused.
                                                for (int j = 3; j < exlines.Lines.Length; j += 4)
                                                    DrawBezierPdf(exlines.Lines[j - 3], exlines.Lines[j], exlines.Lines[j - 2], exlines.Lines[j - 1]);
                                                _lyA.Append(_tempLine);
                                                break;
                                            case "B":
                                                for (int j = 3; j < exlines.Lines.Length; j += 4)
                                                    DrawBezierPdf(exlines.Lines[j - 3], exlines.Lines[j], exlines.Lines[j - 2], exlines.Lines[j - 1]);
                                                _lyB.Append(_tempLine);
                                                break;
                                            case "C":
                                                for (int j = 3; j < exlines.Lines.Length; j += 4)
                                                    DrawBezierPdf(exlines.Lines[j - 3], exlines.Lines[j], exlines.Lines[j - 2], exlines.Lines[j - 1]);
                                                _lyC.Append(_tempLine);
                                                break;
                                        }
                                        break;
                                }
                            }
                            // The sections are written in the order C, B, A. Each BDC/EMC pair is
                            // written even when its layer is empty, so MC1 to MC3 always appear.
                            // "[] 0 d" resets the dash pattern to solid before Q restores the
                            // state.
                            tbl.Append("/OC /MC1 BDC \n");
                            if (_lyC.Length > 0) {
                                tbl.Append("q\n"); tbl.Append(ColorC.ToPdfString(true)); tbl.Append(_lyC);
                                tbl.Append("[] 0 d\nQ\n");
                            }
                            tbl.Append("EMC\n");
                            tbl.Append("/OC /MC2 BDC \n");
                            if (_lyB.Length > 0) {
                                tbl.Append("q\n"); tbl.Append(ColorB.ToPdfString(true)); tbl.Append(_lyB);
                                tbl.Append("[] 0 d\nQ\n");
                            }
                            tbl.Append("EMC\n");
                            tbl.Append("/OC /MC3 BDC \n");
                            if (_lyA.Length > 0) {
                                tbl.Append("q\n"); tbl.Append(ColorA.ToPdfString(true)); tbl.Append(_lyA);
                                tbl.Append("[] 0 d\nQ\n");
                            }
                            tbl.Append("EMC\n");
                        }
                        #endregion
                        #region CreateDash
                        // MC4 is written for this item only if at least one of the three tested
                        // dash lists is non-null.
                        if (boxData.listDashLines != null || boxData.listDashArc != null || boxData.listDashCurve != null) {
                            tbl.Append("/OC /MC4 BDC\n");
                            tbl.Append("q\n"); tbl.Append(ColorDash.ToPdfString(true));
                            _tempLine.Clear();
                            for (int j = 0; j < boxData.listDashLines.Count; j++) {
                                for (int k = 1; k < boxData.listDashLines[j].Length; k++) {
                                    // In this section each draw call gets true as its last
                                    // argument, and its returned text goes straight into tbl.
                                    // Whatever the calls leave in _tempLine is still moved into
                                    // _lyDash afterwards.
                                    tbl.Append(DrawLinePdf(boxData.listDashLines[j][k - 1], boxData.listDashLines[j][k], true));
                                }
                            }
                            for (int j = 0; j < boxData.listDashArc.Count; j++) {
                                tbl.Append(DrawArcPdf(new RectangleF(boxData.listDashArc[j][0].X, boxData.listDashArc[j][0].Y, boxData.listDashArc[j][1].X,
                                             boxData.listDashArc[j][1].Y), boxData.listDashArc[j][2].X, boxData.listDashArc[j][2].Y, true));
                            }
                            for (int j = 0; j < boxData.listDashCurve.Count; j++) {
                                tbl.Append(DrawBezierPdf(boxData.listDashCurve[j][0], boxData.listDashCurve[j][3],
                                     boxData.listDashCurve[j][1], boxData.listDashCurve[j][2], true));
                            }
                                for (int j = 0; j < boxData.listDashEllipse.Count; j++) {
                                    for (int k = 3; k < boxData.listDashEllipse[j].Length; k += 4)
                                        tbl.Append(DrawBezierPdf(boxData.listDashEllipse[j][k - 3], boxData.listDashEllipse[j][k],
                                            boxData.listDashEllipse[j][k - 2], boxData.listDashEllipse[j][k - 1], true));
                                }
                            _lyDash.Append(_tempLine);
                            tbl.Append("[] 0 d\n"); tbl.Append("Q\nEMC\n");
                        }
                        #endregion
                        tbl.Append("/OC /MC5 BDC \n");
                        tbl.Append("q\n");
                        // These standard PDF operators set a 0.12 line width, round line caps and
                        // a solid dash pattern. They apply only up to the matching Q.
                        tbl.Append("0.12 w\n1 J\n[] 0 d\n");
                        tbl.Append(ColorSolid.ToPdfString(true));
                        _tempLine.Clear();

                        for (int j = 0; j < boxData.listSolidLines.Count; j++) {
                            for (int k = 1; k < boxData.listSolidLines[j].Length; k++) {
                                tbl.Append(DrawLinePdf(boxData.listSolidLines[j][k - 1], boxData.listSolidLines[j][k]));
                            }
                        }
                        for (int j = 0; j < boxData.listSolidArc.Count; j++) {
                            tbl.Append(DrawArcPdf(new RectangleF(boxData.listSolidArc[j][0].X, boxData.listSolidArc[j][0].Y,
                                boxData.listSolidArc[j][1].X, boxData.listSolidArc[j][1].Y),
                                boxData.listSolidArc[j][2].X, boxData.listSolidArc[j][2].Y));
                        }
                        for (int j = 0; j < boxData.listSolidCurve.Count; j++) {
                            tbl.Append(DrawBezierPdf(boxData.listSolidCurve[j][0], boxData.listSolidCurve[j][3],
                                 boxData.listSolidCurve[j][1], boxData.listSolidCurve[j][2]));
                        }
                            for (int j = 0; j < boxData.listSolidEllipse.Count; j++) {
                                for (int k = 3; k < boxData.listSolidEllipse[j].Length; k += 4)
                                    tbl.Append(DrawBezierPdf(boxData.listSolidEllipse[j][k - 3], boxData.listSolidEllipse[j][k],
                                        boxData.listSolidEllipse[j][k - 2], boxData.listSolidEllipse[j][k - 1]));
                            }
                        _lySolid.Append(_tempLine);
                        tbl.Append("Q\nEMC\n");
                        // With no bleed outlines, an empty MC6 section is written in place of the
                        // Bleed output.
                        if (bleed.Count > 0) tbl.Append(Bleed(bleed));
                        else {
                            tbl.Append("/OC /MC6 BDC \n"); tbl.Append("EMC\n");
                        }
                        // The q/Q pair keeps any graphics-state change made by SignToPdf from
                        // leaking into later content.
                        if (ssty != SignStytle.None)
                        {
                            contentSign.Append("q\n");
                            contentSign.Append(SignToPdf(pdfPic[i].Sign, signFont, pdfPic[i].SStyle));
                            contentSign.Append("Q\n");
                        }
                        // With a QR, the mark's bottom edge is moved down by 20 so it also
                        // encloses the QR strip at maxY+2 to maxY+17. For Pt.Y=10 and Height=200,
                        // the bottom is 210 without a QR and 230 with one. Dot marks pass 2 as the
                        // first argument; rectangle marks pass 5.
                        if (isDotAlignment) boxLineSign.Append(DotAlignment(2, pdfPic[i].Pt.X, pdfPic[i].Pt.Y, (pdfPic[i].Pt.X + pdfPic[i].Width), pdfPic[i].Pt.Y + pdfPic[i].Height + (qr != null ? 20 : 0), bleedv));
                        else boxLineSign.Append(RectangleAlignment(5, pdfPic[i].Pt.X, pdfPic[i].Pt.Y, (pdfPic[i].Pt.X + pdfPic[i].Width), pdfPic[i].Pt.Y + pdfPic[i].Height + (qr != null ? 20 : 0), bleedv));
                        break;
                    // This kind draws no QR, no layer sections and no alignment mark. All its
                    // output goes into contentSign, and so into MC7, in black. Only LINE and ARC
                    // parts are drawn; other part kinds are skipped.
                    case PdfContains.DESIGNSIGNSANDTXT:
                        contentSign.Append("q\n");
                        contentSign.Append(Color.Black.ToPdfString(true));
                        var parts = pdfPic[i].Lines;
                        for (int j = 0; j < parts.Count; j++) {
                            switch (parts[j].PartsKind) {
                                case Kind.LINE:
                                    contentSign.Append(DrawLinePdf(parts[j].Stp, parts[j].Edp));
                                    break;
                                case Kind.ARC:
                                    contentSign.Append(DrawArcPdf(parts[j].Stp, parts[j].Edp, parts[j].Ctp, parts[j].R, false, parts[j].IsLagArc));
                                    break;
                            }
                        }
                        var designSign = pdfPic[i].Contents;
                        for (int j = 0; j < designSign.Count; j++) {
                            // Only DESIGNTXT contents are printed, each at the position held in
                            // DrawData[4].
                            if (designSign[j].SK == SignKind.DESIGNTXT)
                                contentSign.Append(DrawStringPdf(designSign[j].Data, signFont, Color.Black, designSign[j].DrawData[4]));
                        }
                        contentSign.Append("Q\n");
                        break;
                    case PdfContains.PUTOGETHER:
                        addImage(pdfPic[i].Pt.X + pdfPic[i].Width, pdfPic[i].Pt.Y + pdfPic[i].Height);
                        ColorSolid = LineAttributeToString.ColorSolid;
                        ColorDash = LineAttributeToString.ColorDash;
                        ColorA = LineAttributeToString.ColorA;
                        ColorB = LineAttributeToString.ColorB;
                        ColorC = LineAttributeToString.ColorC;
                        // Sign drawing here uses ColorSign, and each sign kind reads fixed slots
                        // of DrawData.
                        if (ssty != SignStytle.None)
                        {
                            contentSign.Append("q\n"); contentSign.Append(ColorSign.ToPdfString(true));
                            var psL = new PointF[0];
                            // For NORMAL and ARC entries, dashed lines run from psL[2] to psL[0]
                            // and from psL[3] to psL[1], an arrow joins psL[0] and psL[1], and the
                            // text sits at psL[4]. ARC also uses psL[5] and psL[6].X, so it needs
                            // at least seven points, while NORMAL needs five.
                            for (int j = 0; j < pdfPic[i].DesignSigns.Count; j++) {
                                switch (pdfPic[i].DesignSigns[j].SK) {
                                    case SignKind.NORMAL:
                                        psL = pdfPic[i].DesignSigns[j].DrawData;
                                        contentSign.Append(DrawLinePdf(psL[2], psL[0], true));
                                        contentSign.Append(DrawLinePdf(psL[3], psL[1], true));
                                        contentSign.Append(DrawArrowLinePdf(psL[0], psL[1]));
                                        contentSign.Append(DrawStringPdf(pdfPic[i].DesignSigns[j].Data, signFont, ColorSign, psL[4]));
                                        break;
                                    case SignKind.ARC:
                                        psL = pdfPic[i].DesignSigns[j].DrawData;
                                        contentSign.Append(DrawLinePdf(psL[2], psL[0], true));
                                        contentSign.Append(DrawLinePdf(psL[3], psL[1], true));
                                        contentSign.Append(DrawArrowArcPdf(psL[0], psL[1], psL[5], psL[6].X));
                                        contentSign.Append(DrawStringPdf(pdfPic[i].DesignSigns[j].Data, signFont, ColorSign, psL[4]));
                                        break;
                                    case SignKind.DESIGNTXT:
                                        psL = pdfPic[i].DesignSigns[j].DrawData;
                                        // When psL[2].X is below 1, the text is measured with
                                        // signFont on a screen Graphics, and a rectangle of that
                                        // size is drawn at psL[4]. A leader arrow is drawn first
                                        // only if psL[0] and psL[1] differ. The text itself is
                                        // drawn in every case.
                                        if (psL[2].X < 1) {
                                            Graphics gra = new PictureBox().CreateGraphics();
                                            var SizeFData = gra.MeasureString(pdfPic[i].DesignSigns[j].Data, signFont);
                                            if (psL[0] != psL[1]) contentSign.Append(DrawEndArrowLinePdf(psL[0], psL[1], false));
                                            contentSign.Append(DrawRectanglePdf(psL[4].X, psL[4].Y, SizeFData.Width, SizeFData.Height));
                                        }
                                        contentSign.Append(DrawStringPdf(pdfPic[i].DesignSigns[j].Data, signFont, ColorSign, psL[4]));
                                        break;
                                }
                            }
                            contentSign.Append("Q\n");
                        }
                        // First pass: every part is drawn into a fresh _tempLine, but that
                        // geometry is kept only for EXASOLID and EXASOLIDAA (layer A), SOLIDB
                        // (layer B) and SOLIDC (layer C). DASH and SOLID parts are drawn again in
                        // the MC4 and MC5 passes below.
                        var part = new Parts();
                        for (int j = 0; j < pdfPic[i].PartsList.Count; j++) {
                            _tempLine.Clear();
                            part = pdfPic[i].PartsList[j];
                            switch (part.PartsKind) {
                                case Kind.LINE:
                                    // EXASOLID and EXASOLIDAA lines have their own draw methods.
                                    // Every other attribute draws a plain line, with false as its
                                    // last argument.
                                    switch (part.Attribute) {
                                        case LineAttribute.EXASOLID:
                                            DrawExALinePdf(part.Stp, part.Edp);
                                            break;
                                        case LineAttribute.EXASOLIDAA:
                                            DrawExAaLinePdf(part.Stp, part.Edp);
                                            break;
                                        case LineAttribute.SOLIDB:
                                            DrawLinePdf(part.Stp, part.Edp, false);
                                            break;
                                        case LineAttribute.SOLIDC:
                                            DrawLinePdf(part.Stp, part.Edp, false);
                                            break;
                                        default:
                                            DrawLinePdf(part.Stp, part.Edp, false);
                                            break;
                                    }
                                    break;
                                case Kind.ARC:
                                    DrawArcPdf(part.Stp, part.Edp, part.Ctp, part.R, false, part.IsLagArc);
                                    break;
                                case Kind.POLYLINE:
                                    // A polyline with no points leaves st as Empty and skips the
                                    // loop, so nothing is drawn; a single point likewise draws
                                    // nothing.
                                    PointF st = PointF.Empty;
                                    if (part.Points.Length != 0) st = part.Points[0];
                                    for (int k = 1; k < part.Points.Length; k++) {
                                        DrawLinePdf(st, part.Points[k], false);
                                        st = part.Points[k];
                                    }
                                    break;
                                case Kind.BSPLINE:
                                    DrawBezierPdf(part.Stp, part.Edp, part.C1, part.C2, false);
                                    break;
                                case Kind.BEZIER:
                                    // In this pass, BEZIER points are split into four-point cubic
                                    // curves, as for the ellipses above. The dash and solid passes
                                    // hand the whole point array to DrawEllipsePdf instead.
                                    for (int k = 3; k < part.BPoints.Length; k += 4)
                                        DrawBezierPdf(part.BPoints[k - 3], part.BPoints[k], part.BPoints[k - 2], part.BPoints[k - 1], false);
                                    break;
                            }
                            switch (part.Attribute) {
                                case LineAttribute.EXASOLID:
                                case LineAttribute.EXASOLIDAA:
                                    _lyA.Append(_tempLine);
                                    break;
                                case LineAttribute.SOLIDB:
                                    _lyB.Append(_tempLine);
                                    break;
                                case LineAttribute.SOLIDC:
                                    _lyC.Append(_tempLine);
                                    break;
                            }
                        }
                        // This is the same C, B, A flush as for SIGNLINEANDTXT, and it is written
                        // even when a layer is empty.
                        tbl.Append("/OC /MC1 BDC \n");
                        if (_lyC.Length > 0) {
                            tbl.Append("q\n"); tbl.Append(ColorC.ToPdfString(true));
                            tbl.Append(_lyC); tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");
                        tbl.Append("/OC /MC2 BDC \n");
                        if (_lyB.Length > 0) {
                            tbl.Append("q\n"); tbl.Append(ColorB.ToPdfString(true));
                            tbl.Append(_lyB); tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");
                        tbl.Append("/OC /MC3 BDC \n");
                        if (_lyA.Length > 0) {
                            tbl.Append("q\n"); tbl.Append(ColorA.ToPdfString(true));
                            tbl.Append(_lyA); tbl.Append("[] 0 d\nQ\n");
                        }
                        tbl.Append("EMC\n");

                        _tempLine.Clear();
                        // For this kind, MC4 is always written, even when no part is DASH.
                        // ColorDash is written again before every dash part.
                        tbl.Append("/OC /MC4 BDC \n");
                        tbl.Append("q\n");
                        for (int j = 0; j < pdfPic[i].PartsList.Count; j++) {
                            part = pdfPic[i].PartsList[j];
                            if (part.Attribute != LineAttribute.DASH) continue;
                            tbl.Append(ColorDash.ToPdfString(true));
                            switch (part.PartsKind) {
                                case Kind.LINE:
                                    tbl.Append(DrawLinePdf(part.Stp, part.Edp, true));
                                    break;
                                case Kind.ARC:
                                    tbl.Append(DrawArcPdf(part.Stp, part.Edp, part.Ctp, part.R, true, part.IsLagArc));
                                    break;
                                case Kind.POLYLINE:
                                    PointF st = PointF.Empty;
                                    if (part.Points.Length != 0) st = part.Points[0];
                                    for (int k = 1; k < part.Points.Length; k++) {
                                        tbl.Append(DrawLinePdf(st, part.Points[k], true));
                                        st = part.Points[k];
                                    }
                                    break;
                                case Kind.BSPLINE:
                                    tbl.Append(DrawBezierPdf(part.Stp, part.Edp, part.C1, part.C2, true));
                                    break;
                                case Kind.BEZIER:
                                    // BEZIER dash parts go through DrawEllipsePdf with true,
                                    // like the other dash kinds.
                                    tbl.Append(DrawEllipsePdf(part.BPoints, true));
                                    break;
                            }
                        }
                        _lyDash.Append(_tempLine);
                        tbl.Append("Q\nEMC\n");
                        _tempLine.Clear();
                        // Solid pass: only SOLID parts are drawn here. No line width, cap or dash
                        // settings are written, so these strokes use the graphics state inherited
                        // at this point.
                        tbl.Append("/OC /MC5 BDC \n");
                        tbl.Append("q\n");
                        for (int j = 0; j < pdfPic[i].PartsList.Count; j++) {
                            part = pdfPic[i].PartsList[j];
                            if (part.Attribute != LineAttribute.SOLID) continue;
                            tbl.Append(ColorSolid.ToPdfString(true));
                            switch (part.PartsKind) {
                                case Kind.LINE:
                                    tbl.Append(DrawLinePdf(part.Stp, part.Edp, false));
                                    break;
                                case Kind.ARC:
                                    tbl.Append(DrawArcPdf(part.Stp, part.Edp, part.Ctp, part.R, false, part.IsLagArc));
                                    break;
                                case Kind.POLYLINE:
                                    PointF st = PointF.Empty;
                                    if (part.Points.Length != 0) st = part.Points[0];
                                    for (int k = 1; k < part.Points.Length; k++) {
                                        tbl.Append(DrawLinePdf(st, part.Points[k], false));
                                        st = part.Points[k];
                                    }
                                    break;
                                case Kind.BSPLINE:
                                    tbl.Append(DrawBezierPdf(part.Stp, part.Edp, part.C1, part.C2, false));
                                    break;
                                case Kind.BEZIER:
                                    tbl.Append(DrawEllipsePdf(part.BPoints, false));
                                    break;
                            }
                        }
                        _lySolid.Append(_tempLine);
                        tbl.Append("Q\nEMC\n");
                        if (bleed.Count > 0) tbl.Append(Bleed(bleed));
                        else {
                            tbl.Append("/OC /MC6 BDC \n"); tbl.Append("EMC\n");
                        }
                        if (isDotAlignment) boxLineSign.Append(DotAlignment(2, pdfPic[i].Pt.X, pdfPic[i].Pt.Y, (pdfPic[i].Pt.X + pdfPic[i].Width), pdfPic[i].Pt.Y + pdfPic[i].Height + (qr != null ? 20 : 0), bleedv));
                        else boxLineSign.Append(RectangleAlignment(5, pdfPic[i].Pt.X, pdfPic[i].Pt.Y, (pdfPic[i].Pt.X + pdfPic[i].Width), pdfPic[i].Pt.Y + pdfPic[i].Height + (qr != null ? 20 : 0), bleedv));
                        break;
                }
            }
            // MC7 is written after every box's geometry. Later content paints over earlier content
            // in PDF, so signs and text appear above all lines.
            tbl.Append("/OC /MC7 BDC \n"); tbl.Append(contentSign); tbl.Append("EMC\n");
            tbl.Append(boxLineSign);
            var fontlist = new List<string>();
            // The F0 font entry is keyed by _contentsBmp.Count, the same index as _xObjList, which
            // becomes this page's index only with the Add below.
            fontlist.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, fontlist);

            // Convert.ToByte throws OverflowException for any char above 255, so everything
            // appended to tbl must stay in that range.
            char[] cs = tbl.ToString().ToCharArray();
            byte[] bstr = new byte[cs.Length];
            for (int idx = 0; idx < cs.Length; idx++) bstr[idx] = Convert.ToByte(cs[idx]);
            byte[] cprsbstr = Compress(bstr);
            int length = cprsbstr.Length;
            char[] cprschar = new char[length];
            // Each compressed byte is stored as one char from 0 to 255, so the char array carries
            // the compressed bytes unchanged.
            for (int i = 0; i < length; i++) cprschar[i] = Convert.ToChar(cprsbstr[i]);
            _contentsBmp.Add(cprschar);
            // The locals are nulled and ClearAiData runs before the forced garbage collection:
            // GC.GetTotalMemory(true) collects before returning a count, which is discarded here.
            cs = null; bstr = null; cprsbstr = null; cprschar = null;
            ClearAiData();
            GC.GetTotalMemory(true);
            return true;
        }
    }
}
