/*
 * Builds paginated quotation page content streams in two layouts. C draws head, price, item-group
 * and footer sections in fixed columns, with table borders and images. B lists numbered items and
 * then the remaining keyed entries. Both append PDF drawing operators to a StringBuilder and place
 * each row at a row counter plus a count of extra wrapped lines. When text would pass the page
 * bottom they record where to resume, compress the stream into _contentsBmp with its font and
 * XObject lists, and call themselves with the unconsumed data. Finished entries are removed from
 * the inputs, so each call sees only what is left.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    partial class PdfCreate
    {
        /// <summary>
        /// 报价单 详略版 C
        /// </summary>
        /// <param name="hpf"></param>
        /// <param name="bill"></param>
        /// <param name="bmps"></param>
        /// <param name="kstar"></param>
        /// <param name="lstar"></param>
        /// <returns></returns>
        public bool DataInBaoJiaC(Dictionary<string, Dictionary<string, BaoJia>> hpf, List<List<BaoJia>> bill, List<Bitmap> bmps, int kstar = 0, int lstar = 0)
        {
            // Each call draws one page. hh is the height of one row and zh the height of each
            // extra wrapped line, so most Y values are hh*(row+1) + zh*(extra lines so far);
            // _fontZoom is 3/8 of the font size.
            Font signFont = new Font("宋体", 3);
            _fontZoom = signFont.Size / 8;
            float hh = 8;           // 7 4号居中的行
            float zh = 5;           // 3.75                3号居中的行
            // Index into hpfPDFkey of the section being drawn; it is copied into kstar on overflow
            // so the next call starts at that same section.
            int key = 0;
            const float top = 18;
            // Fixed drawing order of sections; head, price and footer are skipped when hpf lacks
            // their key, while bills reads the bill list.
            List<string> hpfPDFkey = new List<string> { "head", "price", "bills", "footer" };
            // Image boxes for this page, keyed by the bitmap's index in bmps as a string; adding
            // the same index twice on one page makes Dictionary.Add throw ArgumentException.
            Dictionary<string, RectangleF> dicImgPt = new Dictionary<string, RectangleF>();
            StringBuilder tbl = new StringBuilder();
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            // addC totals the extra wrapped lines placed so far, kvalue is the current row, and
            // isOver is set once anything fails to fit, after which drawing winds down and the
            // page is closed.
            int addC = 0;
            int kvalue = 0;
            bool isOver = false;
            // Draws str broken by StringBreak for width c at x bf on row k and returns the lines
            // drawn minus one: 0 for a blank string, -1 if not even the first line fit. Example:
            // k=4, addC=0 and three pieces give Y 40, 45 and 50 and return 2.
            Func<float, int, float, string, int> columnString = (bf, k, c, str) =>
            {
                if (string.IsNullOrWhiteSpace(str)) return 0;
                var strBreak = StringBreak(signFont, c, str);
                int cstar = 0;
                // Only strings on row 0 of a continuation page resume at lstar; once the row
                // counter has moved, every later string starts from its first line.
                if (kvalue != 0) lstar = 0;
                // Before overflow, lines run from lstar to the end. After overflow, a sibling
                // column in the same row draws only its first lstar lines, so it is cut at the
                // same line as the column that overflowed and both resume at lstar next page.
                for (int i = isOver ? 0 : lstar; i < (isOver ? (lstar < strBreak.Count ? lstar : strBreak.Count) : strBreak.Count); i++)
                {
                    var Y = hh * (k + 1) + zh * (cstar + addC);
                    // The limit is 279 - zh = 274. With k=30 and addC=3 the lines fall at 263, 268
                    // and 273, the next at 278, so index 3 becomes lstar.
                    if (Y > 279 - zh)
                    {
                        isOver = true;
                        kstar = key;
                        lstar = i;
                        break;
                    }
                    tbl.Append(DrawStringPdf(strBreak[i], signFont, Color.Black, new PointF(bf, Y)));
                    cstar++;
                }
                cstar--;
                return cstar;
            };
            #region Lamda Form
            // Frame for a sub-item row spanning kc extra lines. A gray divider at x 89 splits
            // sub-label from value. Bit 2 draws the top; bit 1 a black full-width bottom;
            // otherwise a gray bottom from x 53, unless bit 4, used on overflow, suppresses it.
            Action<int, int, int> formC = (tb, k, kc) =>
            {
                const float x1 = 18f;
                const float xy = 192f;
                const float x2 = 53;
                const float x3 = 89f;

                // t reaches back kc lines from addC, which already includes them. With k=5 and
                // addC=2 after adding kc=2: t = 48 - 1.5 = 46.5 and b = 56 + 10 - 1.5 = 64.5,
                // framing text at 48, 53 and 58.
                float t = hh * (k + 1) + zh * (addC - kc) - (hh - zh) / 2;
                float b = hh * (k + 2) + zh * (addC) - (hh - zh) / 2;
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));
                tbl.Append(DrawLinePdf(x3, t, x3, b, false, 0.12f));
                tbl.Append("Q\n");
                if ((tb & 1) == 1) tbl.Append(DrawLinePdf(x1, b, xy, b, false, 0.12f));
                else if ((tb & 4) != 4)
                {
                    tbl.Append("q\n");
                    tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));
                    tbl.Append(DrawLinePdf(x2, b, xy, b, false, 0.12f));
                    tbl.Append("Q\n");
                }
                tbl.Append(DrawLinePdf(x2, t, x2, b, false, 0.12f));
                tbl.Append(DrawLinePdf(x1, t, x1, b, false, 0.12f));
                tbl.Append(DrawLinePdf(xy, t, xy, b, false, 0.12f));
                if ((tb & 2) == 2) tbl.Append(DrawLinePdf(x1, t, xy, t, false, 0.12f));
            };
            // Same row frame without the divider: verticals at 18, 53 and 192, bit 2 for the top
            // line, bit 1 for the bottom; 0 draws only verticals, for a row that continues on the
            // next page.
            Action<int, int, int> form = (tb, k, kc) =>
            {
                const float x1 = 18f;
                const float xy = 192f;
                const float x2 = 53;

                float t = hh * (k + 1) + zh * (addC - kc) - (hh - zh) / 2;
                float b = hh * (k + 2) + zh * (addC) - (hh - zh) / 2;
                tbl.Append(DrawLinePdf(x2, t, x2, b, false, 0.12f));
                tbl.Append(DrawLinePdf(x1, t, x1, b, false, 0.12f));
                tbl.Append(DrawLinePdf(xy, t, xy, b, false, 0.12f));
                if ((tb & 2) == 2) tbl.Append(DrawLinePdf(x1, t, xy, t, false, 0.12f));
                if ((tb & 1) == 1) tbl.Append(DrawLinePdf(x1, b, xy, b, false, 0.12f));
            };
            #endregion
            // Writes the title and reserves the logo box, then puts two label/value pairs side by
            // side on row 4. addC grows by the tallest of the four columns so the next row starts
            // below all of them.
            Action<Dictionary<string, BaoJia>> head = dic =>
            {
                tbl.Append(DrawStringPdf(Lg("报价单", "Quotation"), signFont, Color.Black, new PointF(18, 18)));
                // The logo is reserved only when its type is "Image" and BValue holds an index. A
                // missing "logo", "apnInfo" or "customerInfo" key makes the indexer throw
                // KeyNotFoundException.
                if (dic["logo"].BType == "Image" && !string.IsNullOrWhiteSpace(dic["logo"].BValue))
                    dicImgPt.Add(dic["logo"].BValue, new RectangleF(99, top - 4, 93, 18));
                // Row 4 starts at Y 40, below the logo box that ends at 14 + 18 = 32.
                kvalue = 4;
                int ab = columnString(18, kvalue, 18, dic["apnInfo"].BLable);
                int ac = columnString(38, kvalue, 63, dic["apnInfo"].BValue);
                int b = columnString(109, kvalue, 18, dic["customerInfo"].BLable);
                int ad = columnString(129, kvalue, 63, dic["customerInfo"].BValue);
                kvalue++;
                int e = ab > ac ? ab : ac;
                e = b > e ? b : e;
                e = ad > e ? ad : e;
                addC += e;
            };
            // Writes the price heading row, then four label/value rows, each taking the larger
            // extra-line count of its two columns. The first row is framed top and bottom (3);
            // later ones get only a bottom (1), since the previous bottom is their top.
            Action<Dictionary<string, BaoJia>> price = dic =>
            {
                int temp;
                columnString(18, kvalue, 181, Lg("价格", "Price"));
                var strLen1 = columnString(20, ++kvalue, 30, dic["goodsName"].BLable);
                var strLen2 = columnString(56, kvalue, 133, dic["goodsName"].BValue);
                temp = strLen1 > strLen2 ? strLen1 : strLen2;
                addC += temp;
                form(3, kvalue, temp);
                strLen1 = columnString(20, ++kvalue, 30, dic["qty"].BLable);
                strLen2 = columnString(56, kvalue, 133, dic["qty"].BValue);
                temp = strLen1 > strLen2 ? strLen1 : strLen2;
                addC += temp;
                form(1, kvalue, temp);
                strLen1 = columnString(20, ++kvalue, 30, dic["unitPrice"].BLable);
                strLen2 = columnString(56, kvalue, 133, dic["unitPrice"].BValue);
                temp = strLen1 > strLen2 ? strLen1 : strLen2;
                addC += temp;
                form(1, kvalue, temp);
                strLen1 = columnString(20, ++kvalue, 30, dic["amount"].BLable);
                strLen2 = columnString(56, kvalue, 133, dic["amount"].BValue);
                temp = strLen1 > strLen2 ? strLen1 : strLen2;
                addC += temp;
                form(1, kvalue, temp);
                kvalue++;
            };
            // Consumes bill group by group and item by item, removing each only after it was fully
            // drawn, so whatever remains when isOver is set is exactly what the next page draws.
            Action bill1 = () =>
            {
                int strLen = 0;
                while (bill.Count > 0)
                {
                    if (isOver) return;
                    // actForm draws the group's top border once, right after its first row fits.
                    // On a continuation page (kstar nonzero) it is not created, so the continued
                    // group gets no top line; kstar is cleared so later groups do get one.
                    Action actForm = null;
                    if (kstar != 0)
                        kstar = 0;
                    else
                        actForm = () =>
                        {
                            form(2, kvalue, strLen);
                            actForm = null;
                        };
                    while (bill[0].Count > 0)
                    {
                        if (isOver) break;
                        // An "Array" item puts the group label in the left column and its
                        // sub-items in the column pair to the right, each framed by formC.
                        if (bill[0][0].BType == "Array")
                        {
                            columnString(20, kvalue, 30, bill[0][0].BLable);
                            // 字符串不跨页
                            if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                            {
                                // Blanking a label once it fully fits stops it being drawn again
                                // when the group resumes. The copy is written back into the list,
                                // which works whether BaoJia is a struct or a class.
                                var bj = bill[0][0];
                                bj.BLable = "";
                                bill[0][0] = bj;
                                // A label with no sub-items needs a row of its own.
                                if (bill[0][0].BArray.Count == 0) kvalue++;
                                if (actForm != null) actForm();
                            }
                            while (bill[0][0].BArray.Count > 0)
                            {
                                if (isOver) break;
                                // Image sub-item: label at x 56, then a square picture box at x 92
                                // whose side is the smallest of 97 and the bitmap's width and
                                // height divided by Ratio, then BNote under the picture.
                                if (bill[0][0].BArray[0].BType == "Image")
                                {
                                    strLen = columnString(56, kvalue, 30, bill[0][0].BArray[0].BLable);
                                    if (!isOver)
                                    {
                                        var bj = bill[0][0].BArray[0];
                                        bj.BLable = "";
                                        bill[0][0].BArray[0] = bj;
                                    }
                                    int kk = 0;
                                    // BValue holds the bitmap index, and "-1" marks a picture
                                    // already placed on an earlier page. int.Parse throws
                                    // FormatException for a non-integer value.
                                    if (!string.IsNullOrWhiteSpace(bill[0][0].BArray[0].BValue) && bill[0][0].BArray[0].BValue != "-1")
                                    {
                                        float ww = 97;
                                        var imgK1 = int.Parse(bill[0][0].BArray[0].BValue);
                                        ww = ww < bmps[imgK1].Width / Ratio ? ww : bmps[imgK1].Width / Ratio;
                                        ww = ww < bmps[imgK1].Height / Ratio ? ww : bmps[imgK1].Height / Ratio;
                                        float Y = hh * (kvalue + 1) + zh * (addC);
                                        // A box that would end past 297 is not placed. The page is
                                        // padded with ceil((279 - Y - hh) / zh) lines, e.g. Y 250
                                        // gives ceil(4.2) = 5, and the frame is left open. BValue
                                        // is kept, so the picture is tried again on the next page.
                                        if ((Y + ww) > 297)
                                        {
                                            isOver = true;
                                            kstar = key;
                                            strLen = (int)Math.Ceiling((279 - Y - hh) / zh);
                                            addC += strLen;
                                            formC(4, kvalue, strLen);
                                            break;
                                        }
                                        // The picture takes ceil(ww / zh) extra lines, e.g. 12 for
                                        // ww 60. lstar is cleared so the note starts at its first
                                        // line beneath the picture.
                                        dicImgPt.Add(bill[0][0].BArray[0].BValue, new RectangleF(92, Y, ww, ww));
                                        kk = (int)Math.Ceiling(ww / zh);
                                        addC += kk;
                                        lstar = 0;
                                    }
                                    strLen = columnString(92, kvalue, 97, bill[0][0].BArray[0].BNote);
                                    addC += strLen;
                                    strLen += kk;
                                    // The picture was placed but its note overflowed. BValue
                                    // becomes "-1" so the next page continues only with the note
                                    // and does not add the picture again.
                                    if (isOver)
                                    {
                                        var bj = bill[0][0].BArray[0];
                                        bj.BValue = "-1";
                                        bill[0][0].BArray[0] = bj;
                                        formC(4, kvalue, strLen);
                                        break;
                                    }
                                    // Gray bottom between sub-items, black under the last one.
                                    formC(bill[0][0].BArray.Count > 1 ? 0 : 1, kvalue, strLen);
                                    kvalue++;
                                }
                                else if (string.IsNullOrWhiteSpace(bill[0][0].BArray[0].BType))
                                {
                                    // Plain sub-item: label and value side by side, and the row's
                                    // extra lines are the larger of the two.
                                    var strLen1 = columnString(56, kvalue, 30, bill[0][0].BArray[0].BLable);
                                    var strLen2 = columnString(92, kvalue, 97, bill[0][0].BArray[0].BValue);
                                    strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                                    addC += strLen;
                                    if (isOver)
                                    {
                                        formC(4, kvalue, strLen);
                                        break;
                                    }
                                    formC(bill[0][0].BArray.Count > 1 ? 0 : 1, kvalue, strLen);
                                    kvalue++;
                                }
                                // A sub-item whose BType is neither "Image" nor blank draws
                                // nothing and is still removed here.
                                if (!isOver) bill[0][0].BArray.RemoveAt(0);
                            }
                        }
                        else if (bill[0][0].BType == "Image")
                        {
                            // A top-level image item works like the image sub-item, but the label
                            // sits at x 20 and the box and note start at x 56 with width up to
                            // 133.
                            strLen = columnString(20, kvalue, 30, bill[0][0].BLable);
                            if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                            {
                                var bj = bill[0][0];
                                bj.BLable = "";
                                bill[0][0] = bj;
                                if (actForm != null) actForm();
                            }
                            int kk = 0;
                            if (!string.IsNullOrWhiteSpace(bill[0][0].BValue) && bill[0][0].BValue != "-1")
                            {
                                float ww = 56 + 77;//56-133
                                var imgK1 = int.Parse(bill[0][0].BValue);
                                ww = ww < bmps[imgK1].Width / Ratio ? ww : bmps[imgK1].Width / Ratio;
                                ww = ww < bmps[imgK1].Height / Ratio ? ww : bmps[imgK1].Height / Ratio;
                                float Y = hh * (kvalue + 1) + zh * (addC);
                                if ((Y + ww) > 297)
                                {
                                    isOver = true;
                                    kstar = key;
                                    strLen = (int)Math.Ceiling((279 - Y - hh) / zh);
                                    addC += strLen;
                                    form(0, kvalue, strLen);
                                    break;
                                }
                                dicImgPt.Add(bill[0][0].BValue, new RectangleF(56, Y, ww, ww));
                                kk = (int)Math.Ceiling(ww / zh);
                                addC += kk;
                                lstar = 0;
                            }
                            strLen = columnString(56, kvalue, 133, bill[0][0].BNote);
                            addC += strLen;
                            strLen += kk;
                            if (isOver)
                            {
                                var bj = bill[0][0];
                                bj.BValue = "-1";
                                bill[0][0] = bj;
                                form(0, kvalue, strLen);
                                break;
                            }
                            form(1, kvalue, strLen);
                            kvalue++;
                        }
                        else if (string.IsNullOrWhiteSpace(bill[0][0].BType))
                        {
                            // Plain item: label at x 20 and value at x 56 across 133.
                            var strLen1 = columnString(20, kvalue, 30, bill[0][0].BLable);
                            var strLen2 = columnString(56, kvalue, 133, bill[0][0].BValue);
                            strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                            addC += strLen;
                            if (isOver)
                            {
                                // When the label drew at least one line, the verticals are drawn.
                                // If not even its first line fit and the group's top border is
                                // still pending, kstar = 0 makes the next call start from the
                                // first section key, so bill1 builds actForm and draws that border
                                // there.
                                if (strLen1 > -1)
                                    form(0, kvalue, strLen);
                                else if (actForm != null)
                                    kstar = 0;
                                break;
                            }
                            if (actForm != null) actForm();
                            form(1, kvalue, strLen);
                            kvalue++;
                        }
                        if (!isOver) bill[0].RemoveAt(0);
                    }
                    // Leaves an empty row between groups.
                    kvalue++;
                    if (!isOver) bill.RemoveAt(0);
                }
            };
            // Date row, then the closing label together with its extra lines.
            Action<Dictionary<string, BaoJia>> footer = dic =>
            {
                var strLen1 = columnString(18, kvalue, 30, dic["datetime"].BLable);
                var strLen2 = columnString(56, kvalue, 133, dic["datetime"].BValue);
                addC += strLen1 > strLen2 ? strLen1 : strLen2;
                kvalue++;
                addC += columnString(18, kvalue, 30, dic["end"].BLable);
                kvalue++;
            };
            // Resumes at the section that overflowed; sections finished earlier were already
            // removed from hpf.
            key = kstar;
            for (; key < hpfPDFkey.Count; key++)
            {
                // Each section is wrapped in its own q/Q save and restore, with black as the
                // drawing color.
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                switch (hpfPDFkey[key])
                {
                    case "head":
                        if (hpf.ContainsKey(hpfPDFkey[key]))
                        {
                            head(hpf[hpfPDFkey[key]]);
                            // A section is removed only when finished; after overflow it stays so
                            // the next call draws its remainder from lstar.
                            if (!isOver) hpf.Remove(hpfPDFkey[key]);
                        }
                        break;
                    case "price":
                        if (hpf.ContainsKey(hpfPDFkey[key]))
                        {
                            price(hpf[hpfPDFkey[key]]);
                            if (isOver) break;
                            hpf.Remove(hpfPDFkey[key]);
                            // The specifications heading is written only when kstar is 0. If it
                            // does not fit, kstar and lstar are cleared, so the next page starts
                            // at the first key, finds head and price gone and opens the bills with
                            // a top border.
                            if (kstar == 0)
                            {
                                columnString(18, kvalue, 174, Lg("规格", "Specifications"));
                                if (!isOver) kvalue++;
                                else kstar = lstar = 0;
                            }
                        }
                        break;
                    case "bills":
                        bill1();
                        break;
                    case "footer":
                        if (hpf.ContainsKey(hpfPDFkey[key]))
                        {
                            footer(hpf[hpfPDFkey[key]]);
                            if (!isOver) hpf.Remove(hpfPDFkey[key]);
                        }
                        break;
                }
                tbl.Append("Q\n");
                if (isOver) break;
            }
            // Each recorded bitmap is scaled by the smaller box-to-bitmap ratio so it fits. It is
            // right-aligned in its box (x = X + W - w*scale) and top-aligned, with the top-down Y
            // turned into PDF space by subtracting from _height, then drawn through a cm matrix
            // and Do.
            var xObjs = new List<string>();
            tbl.Append("/Layer /MC0 BDC\n");
            if (bmps != null)
            {
                for (int i1 = 0; i1 < bmps.Count; i1++)
                {
                    string key1 = i1.ToString();
                    if (!dicImgPt.ContainsKey(key1)) continue;
                    int widthImg = bmps[i1].Width;
                    int heightImg = bmps[i1].Height;
                    float xZoom = (dicImgPt[key1].Width + 0) / widthImg;
                    float yZoom = (dicImgPt[key1].Height + 0) / heightImg;
                    float scale = xZoom < yZoom ? xZoom : yZoom;
                    tbl.Append("q\n");
                    tbl.Append((widthImg * scale * Ratio).ToString("0.0000#"));
                    tbl.Append(" 0 0 ");
                    tbl.Append((heightImg * scale * Ratio).ToString("0.0000#"));
                    tbl.Append(" ");
                    tbl.Append(((dicImgPt[key1].X + dicImgPt[key1].Width - widthImg * scale) * Ratio).ToString("0.0000#"));
                    tbl.Append(" ");
                    tbl.Append((_height - (heightImg * scale + dicImgPt[key1].Y) * Ratio).ToString("0.0000#"));
                    tbl.Append(" cm\n/");
                    tbl.Append(("I" + i1));
                    tbl.Append(" Do\nQ\n");
                    // The name I{index} is bound to _xref.Count as read before XObjectCreate runs
                    // for this bitmap.
                    xObjs.Add(PdfTypeFormat("I" + i1, _xref.Count));
                    XObjectCreate(bmps[i1]);
                }
            }
            tbl.Append("EMC\n");
            // _xObjList and _fontList are keyed by _contentsBmp.Count before the Add below, so
            // each key is this page's stream index; a repeated key would make Add throw.
            _xObjList.Add(_contentsBmp.Count, xObjs);//XObj列表
            var fontV = new List<string>();
            fontV.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, fontV);
            // Each char becomes one byte, and Convert.ToByte throws OverflowException for any char
            // above 255, so the stream must be single-byte text. The compressed bytes are stored
            // back one byte per char.
            var tmpS = tbl.ToString().ToCharArray();
            var tmpByte = new byte[tmpS.Length];
            for (var i = 0; i < tmpS.Length; i++)
                tmpByte[i] = Convert.ToByte(tmpS[i]);
            tmpByte = Compress(tmpByte);
            var length = tmpByte.Length;
            var tmpChar = new char[length];
            for (var i = 0; i < length; i++)
                tmpChar[i] = Convert.ToChar(tmpByte[i]);
            _contentsBmp.Add(tmpChar);
            tmpS = null;
            tmpByte = null;
            tmpChar = null;
            ClearAiData();
            // GetTotalMemory(true) forces a collection before the next page is built.
            GC.GetTotalMemory(true);
            // One call per page: while something overflowed, the method recurses with what is left
            // plus kstar and lstar as the resume point. It returns true once a page completes.
            return isOver ? DataInBaoJiaC(hpf, bill, bmps, kstar, lstar) : true;
        }

        /// <summary>
        /// 报价单 详略版 B
        /// </summary>
        /// <param name="hpf"></param>
        /// <param name="bill"></param>
        /// <param name="billCount"></param>
        /// <param name="kstar"></param>
        /// <param name="lstar"></param>
        /// <returns></returns>
        public bool DataInBaoJiaB(Dictionary<string, BaoJia> hpf, List<List<BaoJia>> bill, int billCount,
                                       int kstar = 0, int lstar = 0)
        {
            // Same metrics as layout C, but rows start at Y = 10 + hh*row + zh*extra lines, and
            // the bottom limit is 287 - zh = 282.
            Font signFont = new Font("宋体", 3);
            _fontZoom = signFont.Size / 8;
            float hh = 8;           // 7 4号居中的行
            float zh = 5;           // 3.75                3号居中的行
            StringBuilder tbl = new StringBuilder();
            var xObjs = new List<string>();
            // No images are drawn in this layout. The layer block stays empty and an empty XObject
            // list is registered under this page's index, matching the stream added at the end.
            tbl.Append("/Layer /MC0 BDC\n");
            tbl.Append("EMC\n");
            _xObjList.Add(_contentsBmp.Count, xObjs);//XObj列表
            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            int addC = 0;
            int lastAddC = 0;
            int minAddC = 0;
            int kvalue = 0;
            // rowStart is the row where the current item's content began.
            int rowStart = 0;
            bool isOver = false;
            // Returns extra lines as in layout C (0 for blank, -1 if nothing fit). Here kstar is a
            // continuation flag: overflow increments it, and the first string drawn on the next
            // page, before any overflow, clears it.
            Func<float, int, float, string, int> columnString = (bf, k, c, str) =>
            {
                if (string.IsNullOrWhiteSpace(str))
                    return 0;
                var strBreak = StringBreak(signFont, c, str);
                int cstart = 0;
                if (!isOver && kstar != 0)
                    kstar = 0;
                if (kvalue != 0)
                    lstar = 0;
                for (int i = isOver ? 0 : lstar; i < (isOver ? (lstar < strBreak.Count ? lstar : strBreak.Count) : strBreak.Count); i++)
                {
                    // Example: k=2 and addC=1 put the first line at 10 + 16 + 5 = 31.
                    var Y = 10 + hh * k + zh * (cstart + addC);
                    if (Y > 287 - zh)
                    {
                        isOver = true;
                        kstar += 1;
                        lstar = i;
                        break;
                    }
                    tbl.Append(DrawStringPdf(strBreak[i], signFont, Color.Black, new PointF(bf, Y)));
                    cstart += 1;
                }
                cstart -= 1;
                return cstart;
            };
            // Thin gray line from left to right at the top edge of the current row, separating
            // rows.
            Action<float, float> customBorder = (left, right) =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));
                float y = 10 + hh * kvalue + zh * addC - (hh - zh) / 2;
                tbl.Append(DrawLinePdf(left, y, right, y, false, 0.12f));
                tbl.Append("Q\n");
            };
            // Black item frame: verticals at x 10 and 200 from top to botton, bit 2 adding the top
            // line and bit 1 the bottom.
            Action<int, float, float> form = (tb, top, botton) =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                const float x1 = 10f;
                const float x2 = 200f;
                tbl.Append(DrawLinePdf(x1, top, x1, botton, false, 0.12f));
                tbl.Append(DrawLinePdf(x2, top, x2, botton, false, 0.12f));
                if ((tb & 2) == 2) tbl.Append(DrawLinePdf(x1, top, x2, top, false, 0.12f));
                if ((tb & 1) == 1) tbl.Append(DrawLinePdf(x1, botton, x2, botton, false, 0.12f));
                tbl.Append("Q\n");
            };
            // Gray box over x 76 to 192 with a divider at 103, framing one sub-item row. It is
            // called before addC grows, so it is always hh tall.
            Action form2 = () =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));
                float x1 = 10 + hh * kvalue + zh * addC - (hh - zh) / 2;
                float x2 = 10 + hh * (kvalue + 1) + zh * addC - (hh - zh) / 2;
                var x3 = 76f;
                var x4 = 192f;
                var x5 = 103f;
                tbl.Append(DrawLinePdf(x5, x1, x5, x2, false, 0.12f));
                tbl.Append(DrawLinePdf(x3, x1, x3, x2, false, 0.12f));
                tbl.Append(DrawLinePdf(x4, x1, x4, x2, false, 0.12f));
                tbl.Append(DrawLinePdf(x3, x1, x4, x1, false, 0.12f));
                tbl.Append(DrawLinePdf(x3, x2, x4, x2, false, 0.12f));
                tbl.Append("Q\n");
            };
            var strLen = 0;
            while (bill.Count > 0)
            {
                if (isOver) break;
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                // True only when the item starts on this page, i.e. kstar is still 0; only then
                // are the "#n" header and the top border drawn.
                bool copyItemNote = kstar == 0;
                if (copyItemNote)
                {
                    // With billCount 5 and all 5 left this writes "#1"; after two items are
                    // removed it writes "#3".
                    columnString(10, kvalue, 28, "#" + (billCount - bill.Count + 1));
                    // If the number itself does not fit, the resume state is cleared so the next
                    // page starts this item afresh with its header.
                    if (isOver)
                    {
                        kstar = lstar = 0;
                        break;
                    }
                    kvalue++; rowStart = kvalue;
                }
                float top = 10 + hh * kvalue + zh * addC - (hh - zh) / 2;
                while (bill[0].Count > 0)
                {
                    if (isOver) break;
                    // Array items: label at x 20, sub-item label at x 76 and value at x 160.
                    if (bill[0][0].BType == "Array")
                    {
                        if (!string.IsNullOrWhiteSpace(bill[0][0].BLable))
                            customBorder(18, 192);
                        columnString(20, kvalue, 50, bill[0][0].BLable);
                        // 字符串不跨页
                        if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                        {
                            var bj = bill[0][0];
                            bj.BLable = "";
                            bill[0][0] = bj;
                            if (bill[0][0].BArray.Count == 0) kvalue++;
                        }
                        while (bill[0][0].BArray.Count > 0)
                        {
                            if (isOver) break;
                            var strLen1 = columnString(76, kvalue, 78, bill[0][0].BArray[0].BLable);
                            var strLen2 = columnString(160, kvalue, 30, bill[0][0].BArray[0].BValue);
                            strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                            addC += strLen;
                            kvalue++;
                            if (!isOver) bill[0][0].BArray.RemoveAt(0);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(bill[0][0].BType))
                    {
                        customBorder(18, 192);
                        var strLen1 = columnString(20, kvalue, 50, bill[0][0].BLable);
                        var strLen2 = columnString(76, kvalue, 113, bill[0][0].BValue);
                        strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                        addC += strLen;
                        kvalue++;
                    }
                    if (!isOver) bill[0].RemoveAt(0);
                }
                // Keeps the frame's bottom at or below the row where the item began.
                kvalue = kvalue > rowStart ? kvalue : rowStart; addC = addC > minAddC ? addC : minAddC;
                float botton = 10 + hh * kvalue + zh * addC - (hh - zh) / 2;
                // Top edge only if the item started on this page, bottom only if it finished; an
                // item that started here and overflowed gets 2.
                form((copyItemNote ? 2 : 0) + (isOver ? 0 : 1), top, botton);
                tbl.Append("Q\n");
                // The extra row increment leaves a blank row between items.
                kvalue++; rowStart = kvalue;
                lastAddC = addC;
                if (!isOver) bill.RemoveAt(0);
            }
            // Keyed entries are drawn only after every bill item is consumed; if bills overflowed
            // they wait for a later call.
            if (bill.Count == 0)
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                // Keys are copied first because entries are removed from hpf inside the loop;
                // removing while enumerating Keys directly would throw.
                var list = hpf.Keys.ToList();
                foreach (var key in list)
                {
                    if (isOver) break;
                    if (hpf[key].BType == "Array")
                    {
                        // Arrays with no sub-items are skipped, and continue also bypasses the
                        // removal, so such a key stays in hpf.
                        if (hpf[key].BArray.Count == 0) continue;
                        bool type1st = false;
                        if (!string.IsNullOrWhiteSpace(hpf[key].BLable))
                        {
                            customBorder(18, 192);
                            type1st = true;
                        }
                        columnString(20, kvalue, 50, hpf[key].BLable);

                        // 字符串不跨页
                        if (!isOver && !string.IsNullOrWhiteSpace(hpf[key].BLable))
                        {
                            var bj = hpf[key];
                            bj.BLable = "";
                            hpf[key] = bj;
                            if (hpf[key].BArray.Count == 0) kvalue++;
                        }
                        while (hpf[key].BArray.Count > 0)
                        {
                            if (isOver) break;
                            // On the first sub-item row of a labeled array, a "√" mark is written
                            // at x 70.
                            if (type1st)
                            {
                                columnString(70, kvalue, 6, "√");
                                type1st = false;
                            }
                            var strLen1 = columnString(79, kvalue, 24, hpf[key].BArray[0].BLable);
                            var strLen2 = columnString(106, kvalue, 84, hpf[key].BArray[0].BValue);
                            strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                            // Skipped only when both columns returned -1, meaning neither drew a
                            // line before overflow.
                            if (strLen >= 0) form2(); //无内容首行“√”
                            addC += strLen;
                            kvalue++;
                            if (!isOver) hpf[key].BArray.RemoveAt(0);
                        }
                    }
                    else if (string.IsNullOrWhiteSpace(hpf[key].BType) && !string.IsNullOrWhiteSpace(hpf[key].BValue))
                    {
                        // Plain entries are drawn only when their value is non-blank; entries of
                        // any other kind draw nothing but are still removed below.
                        customBorder(18, 192);
                        var strLen1 = columnString(20, kvalue, 50, hpf[key].BLable);
                        var strLen2 = columnString(76, kvalue, 113, hpf[key].BValue);
                        strLen = strLen1 > strLen2 ? strLen1 : strLen2;
                        addC += strLen;
                        kvalue++;
                    }
                    if (!isOver)
                    {
                        // Remove key
                        hpf.Remove(key);
                    }
                }
                tbl.Append("Q\n");
            }
            var fontV = new List<string>();
            fontV.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, fontV);
            var tmpS = tbl.ToString().ToCharArray();
            var tmpByte = new byte[tmpS.Length];
            for (var i = 0; i < tmpS.Length; i++)
                tmpByte[i] = Convert.ToByte(tmpS[i]);
            tmpByte = Compress(tmpByte);
            var length = tmpByte.Length;
            var tmpChar = new char[length];
            for (var i = 0; i < length; i++)
                tmpChar[i] = Convert.ToChar(tmpByte[i]);
            _contentsBmp.Add(tmpChar);
            tmpS = null;
            tmpByte = null;
            tmpChar = null;
            ClearAiData();
            GC.GetTotalMemory(true);
            // Same per-page recursion as layout C, carrying the remaining items and entries plus
            // kstar and lstar.
            return isOver ? DataInBaoJiaB(hpf, bill, billCount, kstar, lstar) : true;
        }
    }
}
