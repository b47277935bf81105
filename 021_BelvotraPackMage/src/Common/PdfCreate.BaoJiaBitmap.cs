/*
 * Lays out quotation data page by page for PDF output, in two ways. DataInBaoJiaB0 writes text and
 * ruling lines straight into a PDF content stream: each bill's fields go into a left and a right
 * column, and the leftover header fields are drawn after the bills. DataInBaoJiaCBmp paints the
 * head, price table, bills and footer with GDI+ onto a page-sized Bitmap and embeds that bitmap as
 * a single image. Both use local lambdas that share a row counter (kvalue), an extra-line counter
 * (addC) and an overflow flag, and remove entries from the input collections once they are drawn.
 * Each finished page is compressed into _contentsBmp, and on overflow the rest of the data and the
 * resume positions kstar and lstar are passed on for the next page: B0 passes them to
 * DataInBaoJiaB, and CBmp to itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Drawing.Imaging;
using Belvotra.PackMage;
using Belvotra.PackMage.ExtendMethod;


namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// PDF环境下常用方法
    /// </summary>
    internal partial class PdfCreate
    {
        #region 生成PDF文件
        /// <summary>
        /// Builds one page and removes the bills and hpf entries it fully draws, so the caller's
        /// collections shrink as pages are made. kstar is non-zero when a bill is being continued
        /// from an earlier page. lstar is the line index inside a wrapped field where drawing
        /// resumes. billCount is the original number of bills and is used to number them.
        /// </summary>
        public bool DataInBaoJiaB0(Dictionary<string, BaoJia> hpf, List<List<BaoJia>> bill, int billCount, int kstar = 0, int lstar = 0)
        {
            Font signFont = new Font("宋体", 3);
            // The font is 3 points, so the zoom factor is 3 / 8 = 0.375.
            _fontZoom = signFont.Size / 8f;
            // Every vertical position is 10 + hh * row + zh * extraLines: each row is 8 units
            // tall, and each wrapped line beyond a row's first adds 5.
            float hh = 8f;
            float zh = 5f;
            StringBuilder tbl = new StringBuilder();
            List<string> xObjNames = new List<string>();

            // The marked-content layer is opened and closed at once; all drawing below is appended
            // after it.
            tbl.Append("/Layer /MC0 BDC\n");
            tbl.Append("EMC\n");
            // _contentsBmp.Count is the index this page will get when it is added near the end.
            // The empty name list is therefore registered under that page's index.
            _xObjList.Add(_contentsBmp.Count, xObjNames);

            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();

            // addC and kvalue are the current extra-line and row counts. The bill* pair saves
            // where the current bill starts, and the left* pair saves where its left column ended,
            // so both columns can start at the same height and the bill's bottom can follow the
            // taller one.
            int addC = 0, billAddC = 0, leftAddC = 0, kvalue = 0, billKvalue = 0, leftKvalue = 0, colOffset = 0;
            bool isOver = false, isRight = false;

            // Wraps str to width c and draws it from x = bf at row k. It returns the number of
            // lines drawn minus one: 0 for a single line, 2 for three lines, -1 if the first line
            // already overflowed. An empty or whitespace string draws nothing and returns 0.
            Func<float, int, float, string, int> Column = new Func<float, int, float, string, int>((bf, k, c, str) =>
            {
                if (string.IsNullOrWhiteSpace(str)) return 0;
                else
                {
                    List<string> strList = StringBreak(signFont, c, str);
                    int lineCount = 0;
                    // The first Column call that does not overflow clears kstar. After that, the
                    // next bill on the same page is treated as new (numbered and given a top
                    // border).
                    if (!isOver && kstar != 0) kstar = 0;
                    if (kvalue != 0) lstar = 0;//判断是否跨页续打,续打时不需要再填写标题,填写标签和序号
                    // Without overflow the loop draws from lstar to the last line. Once isOver is
                    // set, the range becomes 0 up to lstar, capped at the line count.
                    for (int i = isOver ? 0 : lstar; i < (isOver ? (lstar < strList.Count ? lstar : strList.Count) : strList.Count); i++)
                    {
                        // Example: row 2 with one earlier extra line and lineCount 0 gives y = 10
                        // + 16 + 5 = 31.
                        float y = 10 + hh * k + zh * (lineCount + addC);
                        // A line is not drawn past 282 (287 - zh). Instead the overflow is
                        // recorded: kstar is bumped to mark a continuation, and lstar keeps the
                        // first undrawn line so the field can resume there.
                        if (y > 287 - zh)
                        {
                            isOver = true;
                            kstar++;
                            lstar = i;
                            break;
                        }
                        tbl.Append(DrawStringPdf(strList[i], signFont, Color.Black, new PointF(bf, y)));
                        lineCount++;
                    }
                    // Converts the count of drawn lines into extra lines beyond the row's first,
                    // which is what callers add to addC.
                    lineCount--;
                    return lineCount;
                }
            });
            // Draws a light gray separator from left to right, 1.5 units (half of hh - zh) above
            // the current row. At row 0 with no extra lines it lands at y = 8.5.
            Action<float, float> Form = new Action<float, float>((left, right) =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));
                float y = 10 + hh * kvalue + zh * addC - (hh - zh) / 2f;
                tbl.Append(DrawLinePdf(left, y, right, y, false, .12f));
                tbl.Append("Q\n");
            });
            // Draws the black frame of one bill at x = 10 and x = 200. Bit 2 of tb adds the top
            // edge and bit 1 adds the bottom edge, so a bill split across pages stays open on the
            // side where it continues.
            Action<int, float, float> FormB = new Action<int, float, float>((tb, top, botton) =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                float left = 10;
                float right = 200;
                tbl.Append(DrawLinePdf(left, top, left, botton, false, 0.12f));
                tbl.Append(DrawLinePdf(right, top, right, botton, false, 0.12f));
                if ((tb & 2) == 2)
                    tbl.Append(DrawLinePdf(left, top, right, top, false, 0.12f));
                if ((tb & 1) == 1)
                    tbl.Append(DrawLinePdf(left, botton, right, botton, false, 0.12f));
                tbl.Append("Q\n");
            });
            // Boxes one sub-item row in light gray between x = 56 and 192, with a divider at 83
            // between label and value. The box is exactly one row (hh) tall and is drawn before
            // addC grows, so it does not stretch with wrapped lines.
            Action FormC = new Action(() =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.LightGray, true));

                float dx = 56;
                float dz = 192;
                float y = 10 + hh * kvalue + zh * addC - (hh - zh) / 2f;
                float yc = 10 + hh * (kvalue + 1) + zh * addC - (hh - zh) / 2f;
                tbl.Append(DrawLinePdf(83, y, 83, yc, false, 0.12f));

                tbl.Append(DrawLinePdf(dx, y, dx, yc, false, 0.12f));
                tbl.Append(DrawLinePdf(dz, y, dz, yc, false, 0.12f));
                tbl.Append(DrawLinePdf(dx, y, dz, y, false, 0.12f));
                tbl.Append(DrawLinePdf(dx, yc, dz, yc, false, 0.12f));
                tbl.Append("Q\n");
            });

            // Draws the hpf entries after all bills are done, in key order. An entry is removed
            // only when it was drawn without overflow.
            Action formEnd = new Action(() =>
            {
                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                // The keys are copied first because entries are removed from hpf inside the loop.
                List<string> keys = hpf.Keys.ToList();
                foreach (string key in keys)
                {
                    if (isOver) break;
                    // An "Array" entry with no sub-items is skipped. For any other entry, the
                    // label is drawn with a separator above it when the label is not blank.
                    if (hpf[key].BType == "Array")
                    {
                        if (hpf[key].BArray.Count == 0)
                        { continue; }
                        else
                        {
                            if (!string.IsNullOrWhiteSpace(hpf[key].BLable))
                                Form(18f, 192f);
                            Column(20f, kvalue, 30f, hpf[key].BLable);
                        }

                        // The drawn label is blanked and written back so a continuation page does
                        // not repeat it.
                        if (!isOver && !string.IsNullOrWhiteSpace(hpf[key].BLable))
                        {
                            BaoJia data = hpf[key];
                            data.BLable = "";
                            hpf[key] = data;
                            if (hpf[key].BArray.Count == 0)
                            {
                                kvalue++;
                            }
                        }
                        // The check mark is drawn only beside the first sub-item of the entry.
                        bool blg = true;
                        while (hpf[key].BArray.Count > 0)
                        {
                            if (isOver) break;
                            if (blg)
                            {
                                Column(50, kvalue, 6f, "√");
                                blg = false;
                            }
                            int ha = Column(59f, kvalue, 24f, hpf[key].BArray[0].BLable);
                            int hb = Column(86f, kvalue, 104f, hpf[key].BArray[0].BValue);
                            FormC();
                            // The row grows by the larger wrap count of label and value. Example:
                            // ha = 2, hb = 0 adds 2 lines.
                            addC += ha > hb ? ha : hb;
                            kvalue++;
                            // An overflowed sub-item stays at the head of BArray so the next page
                            // can finish it.
                            if (!isOver)
                                hpf[key].BArray.RemoveAt(0);
                        }
                    }
                    else
                        if (string.IsNullOrWhiteSpace(hpf[key].BType) && !string.IsNullOrWhiteSpace(hpf[key].BValue))
                        {
                            // An entry with blank BType is drawn only when its value is not blank.
                            // Entries with any other BType, or with a blank value, are removed at
                            // the end without being drawn.
                            Form(18f, 192f);
                            int ha = Column(20f, kvalue, 30f, hpf[key].BLable);
                            int hb = Column(56f, kvalue, 133f, hpf[key].BValue);
                            addC += ha > hb ? ha : hb;
                            kvalue++;
                        }
                    if (!isOver)
                        hpf.Remove(key);
                }
                tbl.Append("Q\n");
            });

            #region 变量初始化
            // 待转换数据
            int maxC = 0;
            List<string> expendPMFont;
            char[] ContentCreateFont;
            byte[] MasterBitsFont;
            byte[] MasterZipedFont;
            int MasterLenFont;
            char[] MasterCharFont;
            #endregion

            // Draws whole bills until the list is empty or a field runs past the page bottom.
            while (bill.Count > 0)
            {
                if (isOver)
                {
                    break;
                }

                tbl.Append("q\n");
                tbl.Append(StaticMethods.ToPdfString(Color.Black, true));
                colOffset = 0; //续行列宽度
                isRight = false;
                // The left column takes 13 fields and the rest go right. With 13 or fewer fields
                // they are split in half, left getting the odd one. Examples: 20 fields gives 13 +
                // 7; 9 fields gives _c = 4, so 5 + 4.
                int _c = bill[0].Count - 13;
                if (_c <= 0)
                    _c = bill[0].Count / 2;//针对存在续打单且题头厚度超过上限的情况, 分两栏绘制题头.
                // A bill is numbered and gets a top edge only when it is not a continuation.
                // Example: billCount 5 with 3 bills left is labelled "#3".
                bool isFirst = kstar == 0;
                if (isFirst)
                {
                    // 绘制序号
                    Column(10, kvalue, 28f, "#" + (billCount - bill.Count + 1));
                    // If the number itself overflows, the resume state is cleared so the whole
                    // bill starts fresh on the next page.
                    if (isOver)
                    {
                        kstar = lstar = 0;
                        break;
                    }
                    // The bill's fields start on the row after its number, and that row is saved
                    // as the start for the right column.
                    kvalue++;
                    // 假如换行则记录换行数
                    billKvalue = kvalue;
                }
                // 绘制顶线基准
                float top = 10 + hh * kvalue + zh * addC - (hh - zh) / 2f;
                #region 单元居中绘制判断
                // top is the bill's upper frame line, computed before any field moves the
                // counters.
                while (bill[0].Count > 0)
                {
                    // Switches to the right column (x + 97) at the split point, or earlier if the
                    // left column hits the page bottom. The counters are reset to the bill's start
                    // and the overflow is cleared so drawing continues beside the left column. The
                    // switch happens once per bill; a second overflow ends the page.
                    if (!isRight && (isOver || _c == bill[0].Count))
                    {
                        colOffset = 97;
                        leftAddC = addC;
                        leftKvalue = kvalue;
                        addC = billAddC;
                        kvalue = billKvalue;
                        isOver = false;
                        isRight = true;
                    }
                    else if (isOver) break;
                    // An "Array" field draws its label in the left part of the column, then its
                    // sub-items as label and value pairs to the right.
                    if (bill[0][0].BType == "Array")
                    {
                        if (!string.IsNullOrWhiteSpace(bill[0][0].BLable))
                            Form(10 + colOffset, 103 + colOffset);
                        Column(12 + colOffset, kvalue, 27f, bill[0][0].BLable);
                        // The label is blanked once drawn so a continuation does not repeat it. A
                        // field with no sub-items still needs its own row.
                        if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                        {
                            BaoJia data = bill[0][0];
                            data.BLable = "";
                            bill[0][0] = data;
                            if (bill[0][0].BArray.Count == 0)
                            {
                                kvalue++;
                            }
                        }
                        while (bill[0][0].BArray.Count > 0)
                        {
                            // The same column switch as above also applies in the middle of a
                            // sub-item list.
                            if (!isRight && isOver)
                            {
                                colOffset = 97;
                                leftAddC = addC;
                                leftKvalue = kvalue;
                                addC = billAddC;
                                kvalue = billKvalue;
                                isOver = false;
                                isRight = true;
                            }
                            else if (isOver) break;
                            int ha = Column(43f + colOffset, kvalue, 27f, bill[0][0].BArray[0].BLable);
                            int hb = Column(74f + colOffset, kvalue, 27f, bill[0][0].BArray[0].BValue);
                            maxC = ha > hb ? ha : hb;
                            addC += maxC;
                            kvalue++;
                            // Removing a sub-item only after it fits means an overflowed one is
                            // drawn again in the right column or on the next page.
                            if (!isOver)
                                bill[0][0].BArray.RemoveAt(0);
                        }
                    }
                    else
                        if (string.IsNullOrWhiteSpace(bill[0][0].BType))
                        {
                            // A field with blank BType is a plain label and value pair. Fields
                            // with any other BType draw nothing and are removed below.
                            Form(10 + colOffset, 103 + colOffset);
                            int ha = Column(12 + colOffset, kvalue, 27f, bill[0][0].BLable);
                            int hb = Column(43 + colOffset, kvalue, 60f, bill[0][0].BValue);
                            maxC = ha > hb ? ha : hb;
                            addC += maxC;
                            kvalue++;
                        }

                    if (!isOver)
                        bill[0].RemoveAt(0);
                }
                // The bill ends below its taller column, so both counters take the larger of the
                // right column's value and the left column's saved value.
                kvalue = kvalue > leftKvalue ? kvalue : leftKvalue;
                addC = addC > leftAddC ? addC : leftAddC;
                float botton = 10 + hh * kvalue + zh * addC - (hh - zh) / 2f;
                // The top edge is drawn only for a bill's first part, and the bottom edge only
                // when the bill ended on this page.
                FormB((isFirst ? 2 : 0) + (isOver ? 0 : 1), top, botton);

                tbl.Append("Q\n");
                // One empty row separates bills, and the next bill's column start is saved here.
                kvalue++;
                billKvalue = kvalue;
                billAddC = addC;
                // A bill that overflowed stays first in the list, with kstar and lstar telling the
                // next page where to resume.
                if (!isOver)
                    bill.RemoveAt(0);
                #endregion
            }
            // The hpf entries are drawn only after every bill is done.
            if (bill.Count == 0)
            {
                formEnd();
            }

            // 待转换数据
            expendPMFont = new List<string>();
            // Registers font resource F0 for this page under the same index as the XObject list.
            expendPMFont.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, expendPMFont);
            #region 编码成字符数组
            ContentCreateFont = tbl.ToString().ToCharArray();
            MasterBitsFont = new byte[ContentCreateFont.Length];

            // Each char becomes one byte. Convert.ToByte throws OverflowException for any char
            // above 255, so the stream text must stay in that range.
            for (int i = 0; i < ContentCreateFont.Length; i++) MasterBitsFont[i] = Convert.ToByte(ContentCreateFont[i]);
            // The compressed bytes are mapped back to chars one to one, so each char holds one
            // byte of the compressed stream.
            MasterZipedFont = Compress(MasterBitsFont);

            MasterLenFont = MasterZipedFont.Length;
            MasterCharFont = new char[MasterLenFont];
            for (int i = 0; i < MasterLenFont; i++) MasterCharFont[i] = Convert.ToChar(MasterZipedFont[i]);

            // Adding to _contentsBmp moves the page index used by the _xObjList and _fontList keys
            // on to the next page.
            _contentsBmp.Add(MasterCharFont);

            ContentCreateFont = null; MasterBitsFont = null; MasterZipedFont = null; MasterCharFont = null;
            #endregion
            // GetTotalMemory(true) forces a garbage collection before returning, after the large
            // buffers were dropped.
            ClearAiData();
            System.GC.GetTotalMemory(true);

            // On overflow, the shrunken hpf and bill are passed with the resume positions to
            // DataInBaoJiaB for the next page; otherwise the method returns true.
            return isOver ? DataInBaoJiaB(hpf, bill, billCount, kstar, lstar) : true;
        }
        // 接收报价单数据,实现PDF编码 然后返回成功或错误码
        public bool DataInBaoJiaCBmp(Dictionary<string, Dictionary<string, BaoJia>> hpf, List<List<BaoJia>> bill, List<Bitmap> bmps, int kstar = 0, int lstar = 0)
        {
            // Drawing is done in bitmap pixels. Layout values stay in page units (210 x 297), and
            // every x, y and width is multiplied by Ratio * 4 when it is drawn.
            Font signFont = new Font("宋体", 3 * Ratio * 4);
            _fontZoom = signFont.Size / 8f * Ratio * 4f;
            float hh = 8f;
            float zh = 5f;

            // key is the index into keyList of the section being drawn. On overflow it is stored
            // in kstar, so the next call resumes at that section.
            int key = 0;
            List<string> keyList = new List<string> { "head", "price", "bills", "footer" };
            StringBuilder content = new StringBuilder(); //数据记录 

            _lySolid.Clear();
            _lyDash.Clear();
            _lySign.Clear();
            _lyA.Clear();
            _lyB.Clear();
            _lyC.Clear();
            int addC = 0, kvalue = 0;
            bool isOver = false;
            // The bitmap is an A4-shaped page of 210 * Ratio * 4 by 297 * Ratio * 4 pixels. All
            // drawing below goes into it.
            Bitmap bmp = new System.Drawing.Bitmap((int)(210f * Ratio * 4),(int)( 297f * Ratio * 4));

            #region 报价单绘图生成bmp
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
                g.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;//设置高质量画图
                #region 变量和委托
                // Works like the Column in DataInBaoJiaB0, but draws with GDI+ and uses y = hh *
                // (k + 1) + zh * (lineCount + addC). Example: k = 4, addC = 0, first line gives y
                // = 40.
                Func<float, int, float, string, int> Column = new Func<float, int, float, string, int>((bf, k, c, str) =>
                {
                    if (string.IsNullOrWhiteSpace(str)) return 0;
                    else
                    {
                        List<string> strList = StringBreak(signFont, c* Ratio * 4, str);
                        int lineCount = 0;
                        // lstar only applies while still on row 0 of a resumed page; once any row
                        // has been used, wrapped text starts from its first line.
                        if (kvalue != 0) lstar = 0;//判断是否跨页续打,续打时不需要再填写标题,填写标签和序号
                        for (int i = isOver ? 0 : lstar; i < (isOver ? (lstar < strList.Count ? lstar : strList.Count) : strList.Count); i++)
                        {
                            float y = hh * (k + 1) + zh * (lineCount + addC);
                            // The text limit is 274 (279 - zh). On overflow kstar records the
                            // section index, not a count.
                            if (y > 279f - zh)
                            {
                                isOver = true;
                                kstar = key;
                                lstar = i;
                                break;
                            }
                            //绘制文本
                            g.DrawString(strList[i], signFont, Brushes.Black, new PointF(bf * Ratio * 4, y * Ratio * 4));
                            lineCount++;
                        }
                        lineCount--;
                        return lineCount;
                    }
                });
                // Frames one table row between x = 18 and 192, with a column divider at 53. addC
                // already includes the row's kc extra lines, so subtracting kc gives the row top.
                // Example: k = 3, kc = 2, addC = 2 gives y = 30.5 and yc = 48.5, before scaling.
                // Bit 2 of tb adds the top line and bit 1 adds the bottom line.
                Action<int, int, int> Form = new Action<int, int, int>((tb, k, kc) =>
                {
                    //绘制报价单表格
                    float left = 18f * Ratio * 4;
                    float right = 192 * Ratio * 4;
                    float xc = 53f * Ratio * 4;
                    float y = (hh * (k + 1) + zh * (addC - kc) - (hh - zh) / 2f) * Ratio * 4;
                    float yc = (hh * (k + 2) + zh * (addC) - (hh - zh) / 2f) * Ratio * 4;
                    //绘制价格列
                    g.DrawLine(Pens.Black, xc, y, xc, yc);
                    //绘制外框线
                    g.DrawLine(Pens.Black, left, y, left, yc);
                    g.DrawLine(Pens.Black, right, y, right, yc);
                    if ((tb & 2) == 2)
                        g.DrawLine(Pens.Black, left, y, right, y);
                    if ((tb & 1) == 1)
                        g.DrawLine(Pens.Black, left, yc, right, yc);
                });
                // Frames one sub-item of an "Array" bill entry, with a gray divider at 89 between
                // sub-label and value. tb 1 marks the last sub-item and redraws that divider in
                // black. tb 4 marks a page break and draws no separator under the row. Any other
                // value draws a gray separator from 53 to 192. Bit 2 adds the black top line.
                Action<int, int, int> FormC = new Action<int, int, int>((tb, k, kc) =>
                {
                    //绘制报价单表格
                    float rowLeft = 53f * Ratio * 4;
                    float right = 192 * Ratio * 4;
                    float xc = 89f * Ratio * 4;
                    float left = 18f * Ratio * 4;
                    float lc = 53f * Ratio * 4;
                    float y = (hh * (k + 1) + zh * (addC - kc) - (hh - zh) / 2f) * Ratio * 4;
                    float yc = (hh * (k + 2) + zh * (addC) - (hh - zh) / 2f) * Ratio * 4;
                    //绘制价格列
                    g.DrawLine(Pens.LightGray, xc, y, xc, yc);
                    if ((tb & 1) == 1)
                        g.DrawLine(Pens.Black, xc, y, xc, yc);
                    else if ((tb & 4) == 4)
                    {

                    }
                    else g.DrawLine(Pens.LightGray, rowLeft, yc, right, yc);
                    //绘制规格数量总价列
                    g.DrawLine(Pens.Black, lc, y, lc, yc);
                    g.DrawLine(Pens.Black, left, y, left, yc);
                    //绘制外框线
                    g.DrawLine(Pens.Black, right, y, right, yc);
                    if ((tb & 2) == 2)
                        g.DrawLine(Pens.Black, left, y, right, y);
                });
                #endregion
                #region 绘制方法
                // Draws the header block. The "logo", "apnInfo" and "customerInfo" keys must
                // exist, because the Dictionary indexer throws KeyNotFoundException for a missing
                // key.
                Action<Dictionary<string, BaoJia>> formInfo = new Action<Dictionary<string, BaoJia>>((baoJiaData) =>
                {
                    // 绘制表头  
                    g.DrawString(Lg("报价单", "Quotation"), signFont, Brushes.Black, new PointF(18f * Ratio * 4, 18f * Ratio * 4));

                    // For the logo, BValue is an index into bmps. The image is scaled to fit a 93
                    // x 18 box, right-aligned at x = 192. Example: a 300 x 60 bitmap gives x =
                    // 0.31 and y = 0.3, so it is drawn 90 x 18 units wide and tall before Ratio *
                    // 4.
                    if (baoJiaData["logo"].BType == "Image" && !string.IsNullOrWhiteSpace(baoJiaData["logo"].BValue))
                    {
                        // 绘制Logo
                        float w = bmps[int.Parse(baoJiaData["logo"].BValue)].Width;
                        float h = bmps[int.Parse(baoJiaData["logo"].BValue)].Height;
                        float x = 93f / w;
                        float y = 18f / h;
                        float z = (x < y ? x : y) * Ratio * 4;
                        g.DrawImage(bmps[int.Parse(baoJiaData["logo"].BValue)], new RectangleF((192f * Ratio * 4 - w * z), 14f * Ratio * 4, w * z, h * z));
                    }

                    // The info rows begin at row 4, below the title and logo. The four texts share
                    // one row, and addC grows by the tallest wrap among them.
                    kvalue = 4;
                    // 绘制资讯
                    int la = Column(18f, kvalue, 18f, baoJiaData["apnInfo"].BLable);
                    var lb = Column(38f, kvalue, 63f, baoJiaData["apnInfo"].BValue);
                    // 绘制资讯
                    int lac = Column(109f, kvalue, 18f, baoJiaData["customerInfo"].BLable);
                    var lbc = Column(129f, kvalue, 63f, baoJiaData["customerInfo"].BValue);
                    kvalue++;
                    int maxC = la > lb ? la : lb;
                    maxC = lac > maxC ? lac : maxC;
                    maxC = lbc > maxC ? lbc : maxC;
                    addC += maxC;
                });
                // Draws the price table: a heading, then goodsName, qty, unitPrice and amount
                // rows. Each row is framed after its wrap count is added to addC.
                Action<Dictionary<string, BaoJia>> formTable = new Action<Dictionary<string, BaoJia>>((baoJiaData) =>
                {
                    int hkbr = 0;
                    Column(18f, kvalue, 181f, Lg("价格", "Price"));
                    // 绘制表格
                    int la;
                    kvalue++;
                    la = Column(20f, kvalue, 30f, baoJiaData["goodsName"].BLable);
                    var lb = Column(56f, kvalue, 133f, baoJiaData["goodsName"].BValue);
                    hkbr = la > lb ? la : lb;
                    addC += hkbr;
                    // Only the first row gets both top and bottom lines (tb 3). The later rows (tb
                    // 1) add a bottom line, since the row above already drew the line they share.
                    Form(3, kvalue, hkbr);

                    kvalue++;
                    la = Column(20f, kvalue, 30f, baoJiaData["qty"].BLable);
                    lb = Column(56f, kvalue, 133f, baoJiaData["qty"].BValue);
                    hkbr = la > lb ? la : lb;
                    addC += hkbr;
                    Form(1, kvalue, hkbr);

                    kvalue++;
                    la = Column(20f, kvalue, 30f, baoJiaData["unitPrice"].BLable);
                    lb = Column(56f, kvalue, 133f, baoJiaData["unitPrice"].BValue);
                    hkbr = la > lb ? la : lb;
                    addC += hkbr;
                    Form(1, kvalue, hkbr);

                    kvalue++;
                    la = Column(20f, kvalue, 30f, baoJiaData["amount"].BLable);
                    lb = Column(56f, kvalue, 133f, baoJiaData["amount"].BValue);
                    hkbr = la > lb ? la : lb;
                    addC += hkbr;
                    Form(1, kvalue, hkbr);
                    kvalue++;
                });
                // Draws all bills, removing each entry once it is fully drawn. Unlike
                // DataInBaoJiaB0, it uses a single column and no numbering.
                Action formBills = new Action(() =>
                {
                    int billKC = 0;
                    while (bill.Count > 0)
                    {
                        if (isOver) return;
                        // A non-zero kstar means this bill continues from the previous page: it is
                        // cleared and the bill gets no top border. Otherwise actForm draws the top
                        // border once, at the first drawn row, and then nulls itself.
                        Action actForm = null;
                        //起始行不是0,则为续打,不绘画单子边框
                        if (kstar != 0) kstar = 0; else actForm = new Action(() => { Form(2, kvalue, billKC); actForm = null; });
                        while (bill[0].Count > 0)
                        {
                            if (isOver) break;
                            // An "Array" entry puts its label at x = 20 and its sub-items in the
                            // 56 and 92 columns.
                            if (bill[0][0].BType == "Array")
                            {
                                Column(20f, kvalue, 30f, bill[0][0].BLable);
                                // 判断是否是跨页续打
                                if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                                {
                                    // The label is blanked so a resumed page does not redraw it,
                                    // and the bill's top border is drawn at this first row.
                                    BaoJia data = bill[0][0];
                                    data.BLable = "";
                                    bill[0][0] = data;

                                    if (bill[0][0].BArray.Count == 0)
                                    {
                                        kvalue++;
                                    }

                                    if (actForm != null) actForm();
                                }
                                while (bill[0][0].BArray.Count > 0)
                                {
                                    if (isOver) break;

                                    // An "Image" sub-item shows its label, then the picture, then
                                    // its BNote text below the picture.
                                    if (bill[0][0].BArray[0].BType == "Image")
                                    {
                                        billKC = Column(56f, kvalue, 30f, bill[0][0].BArray[0].BLable);
                                        if (!isOver)
                                        {
                                            BaoJia data = bill[0][0].BArray[0];
                                            data.BLable = "";
                                            bill[0][0].BArray[0] = data;
                                        }
                                        int kcw = 0;
                                        // "-1" marks an image already drawn on an earlier page, so
                                        // only its note is still to be drawn.
                                        if (!string.IsNullOrWhiteSpace(bill[0][0].BArray[0].BValue) && bill[0][0].BArray[0].BValue != "-1")
                                        {
                                            float imgWh = 97;
                                            //绘制图片
                                            int bmpIndex = int.Parse(bill[0][0].BArray[0].BValue);
                                            // The image box is a square capped at 97 and at the
                                            // bitmap's width and height divided by Ratio.
                                            imgWh = imgWh < bmps[bmpIndex].Width / Ratio ? imgWh : bmps[bmpIndex].Width / Ratio;
                                            imgWh = imgWh < bmps[bmpIndex].Height / Ratio ? imgWh : bmps[bmpIndex].Height / Ratio;
                                            float imgY = hh * (kvalue + 1) + zh * addC;
                                            // The image is not split. If it would pass 297, the
                                            // row is padded to the page end and the page closes.
                                            // Example: imgY = 250 gives ceil((279 - 250 - 8) / 5)
                                            // = 5 padding lines.
                                            if (imgY + imgWh > 297f)
                                            {
                                                isOver = true;
                                                kstar = key;
                                                billKC = (int)Math.Ceiling((279f - imgY - hh) / zh);
                                                addC += billKC;
                                                FormC(4, kvalue, billKC);

                                                break;
                                            }

                                            float w = bmps[int.Parse(bill[0][0].BArray[0].BValue)].Width;
                                            float h = bmps[int.Parse(bill[0][0].BArray[0].BValue)].Height;
                                            float x = imgWh / w;
                                            float y = imgWh / h;
                                            // The scale keeps the aspect ratio inside the square.
                                            // Subtracting w * z from the box's right edge
                                            // right-aligns the picture in the box that starts at x
                                            // = 92.
                                            float z = (x < y ? x : y) * Ratio * 4;

                                            g.DrawImage(bmps[int.Parse(bill[0][0].BArray[0].BValue)], new RectangleF(((92f + imgWh) * Ratio * 4 - w * z), imgY * Ratio * 4, w * z, h * z));
                                            // The picture takes ceil(imgWh / zh) lines. Example:
                                            // 97 gives 20. Adding them to addC before the note
                                            // places the note under the picture.
                                            kcw = (int)Math.Ceiling(imgWh / zh);
                                            addC += kcw;
                                            lstar = 0;
                                        }

                                        billKC = Column(92f, kvalue, 97f, bill[0][0].BArray[0].BNote);
                                        addC += billKC;
                                        // kcw is added to billKC so the frame covers both the
                                        // picture and the note lines.
                                        billKC += kcw;
                                        // If the note overflows, the picture is marked "-1" so the
                                        // next page draws only the rest of the note.
                                        if (isOver)
                                        {
                                            BaoJia data = bill[0][0].BArray[0];
                                            data.BValue = "-1";
                                            bill[0][0].BArray[0] = data;
                                            FormC(4, kvalue, billKC);
                                            break;
                                        }
                                        // The last sub-item gets the black divider and no gray
                                        // separator; earlier ones get a gray separator under them.
                                        FormC(bill[0][0].BArray.Count > 1 ? 0 : 1, kvalue, billKC);
                                        kvalue++;
                                    }
                                    else
                                        if (string.IsNullOrWhiteSpace(bill[0][0].BArray[0].BType))
                                        {
                                            int ha = Column(56f, kvalue, 30f, bill[0][0].BArray[0].BLable);
                                            int hb = Column(92f, kvalue, 97f, bill[0][0].BArray[0].BValue);
                                            billKC = ha > hb ? ha : hb;
                                            addC += billKC;
                                            if (isOver)
                                            {
                                                FormC(4, kvalue, billKC);
                                                break;
                                            }

                                            FormC(bill[0][0].BArray.Count > 1 ? 0 : 1, kvalue, billKC);
                                            kvalue++;
                                        }

                                    // An overflowed sub-item stays at the head of BArray for the
                                    // next page.
                                    if (!isOver)
                                        bill[0][0].BArray.RemoveAt(0);
                                }
                            }
                            else
                                if (bill[0][0].BType == "Image")
                                {
                                    // A top-level "Image" entry uses the wider value column: the
                                    // box is capped at 133 and starts at x = 56. It is framed with
                                    // Form instead of FormC.
                                    billKC = Column(20f, kvalue, 30f, bill[0][0].BLable);
                                    //续打时,最后一条数据是文本
                                    if (!isOver && !string.IsNullOrWhiteSpace(bill[0][0].BLable))
                                    {
                                        BaoJia data = bill[0][0];
                                        data.BLable = "";
                                        bill[0][0] = data;

                                        if (actForm != null) actForm();
                                    }

                                    int kcw = 0;
                                    if (!string.IsNullOrWhiteSpace(bill[0][0].BValue) && bill[0][0].BValue != "-1")
                                    {
                                        float imgWh = 133;
                                        //绘制图片
                                        int bmpIndex = int.Parse(bill[0][0].BValue);
                                        imgWh = imgWh < bmps[bmpIndex].Width / Ratio ? imgWh : bmps[bmpIndex].Width / Ratio;
                                        imgWh = imgWh < bmps[bmpIndex].Height / Ratio ? imgWh : bmps[bmpIndex].Height / Ratio;
                                        float imgY = hh * (kvalue + 1) + zh * addC;
                                        // The same page-end padding as for sub-item images
                                        // applies, but the frame is drawn with no top or bottom
                                        // line.
                                        if (imgY + imgWh > 297f)
                                        {
                                            isOver = true;
                                            kstar = key;
                                            billKC = (int)Math.Ceiling((279f - imgY - hh) / zh);
                                            addC += billKC;
                                            Form(0, kvalue, billKC);
                                            break;
                                        }
                                        float w = bmps[int.Parse(bill[0][0].BValue)].Width;
                                        float h = bmps[int.Parse(bill[0][0].BValue)].Height;
                                        float x = imgWh / w;
                                        float y = imgWh / h;
                                        float z = (x < y ? x : y) * Ratio * 4;
                                        g.DrawImage(bmps[int.Parse(bill[0][0].BValue)], new RectangleF(((56f + imgWh) * Ratio * 4 - w * z), imgY * Ratio * 4, w * z, h * z));
                                        kcw = (int)Math.Ceiling(imgWh / zh);
                                        addC += kcw;
                                        lstar = 0;
                                    }

                                    // The note goes under the picture. On overflow the picture is
                                    // marked "-1" so only the rest of the note is drawn next time.
                                    billKC = Column(56f, kvalue, 133f, bill[0][0].BNote);
                                    addC += billKC;
                                    billKC += kcw;
                                    if (isOver)
                                    {
                                        BaoJia data = bill[0][0];
                                        data.BValue = "-1";
                                        bill[0][0] = data;
                                        Form(0, kvalue, billKC);
                                        break;
                                    }

                                    Form(1, kvalue, billKC);
                                    kvalue++;
                                }
                                else
                                    if (string.IsNullOrWhiteSpace(bill[0][0].BType))
                                    {
                                        // A plain entry's label goes at x = 20 and its value at
                                        // 56. The bill's top border is drawn only once the row is
                                        // known to fit.
                                        int ha = Column(20f, kvalue, 30f, bill[0][0].BLable);
                                        int hb = Column(56f, kvalue, 133f, bill[0][0].BValue);
                                        billKC = ha > hb ? ha : hb;
                                        addC += billKC;
                                        if (isOver)
                                        {
                                            // ha is -1 only when a non-blank label could not draw
                                            // any line. If the bill's top border was never drawn,
                                            // kstar is reset to 0 so the next page treats it as a
                                            // new bill. The earlier sections are skipped there
                                            // because they were removed from hpf once drawn.
                                            if (ha > -1)
                                                Form(0, kvalue, billKC);
                                            else
                                                if (actForm != null)
                                                    kstar = 0;
                                            break;
                                        }
                                        if (actForm != null) actForm();
                                        Form(1, kvalue, billKC);
                                        kvalue++;
                                    }

                            if (!isOver)
                                bill[0].RemoveAt(0);
                        }
                        // An empty row is left after each bill; a bill that overflowed stays first
                        // in the list.
                        kvalue++;
                        if (!isOver)
                            bill.RemoveAt(0);
                    }
                });
                // Draws the footer from its "datetime" and "end" entries, one row each.
                Action<Dictionary<string, BaoJia>> formEnd = new Action<Dictionary<string, BaoJia>>((baoJiaData) =>
                {
                    int ha = Column(18f, kvalue, 30f, baoJiaData["datetime"].BLable);
                    int hb = Column(56f, kvalue, 133f, baoJiaData["datetime"].BValue);
                    addC += ha > hb ? ha : hb;
                    kvalue++;
                    addC += Column(18f, kvalue, 30f, baoJiaData["end"].BLable);
                    kvalue++;
                });
                #endregion
                // The loop resumes at the section saved in kstar. A section already drawn is
                // skipped because it has been removed from hpf.
                for (key = kstar; key < keyList.Count; key++)
                {
                    switch (keyList[key])
                    {
                        case "head":
                            // A section is removed only when it finished without overflow.
                            if (hpf.ContainsKey(keyList[key])) { formInfo(hpf[keyList[key]]); if (!isOver) hpf.Remove(keyList[key]); }
                            break;
                        case "price":
                            if (hpf.ContainsKey(keyList[key]))
                            {
                                formTable(hpf[keyList[key]]);
                                if (isOver) break;
                                hpf.Remove(keyList[key]);
                                #region 绘制规格标题
                                // The Specifications heading is drawn only when the call did not
                                // resume at this section. If the heading overflows, the resume
                                // indices are cleared.
                                if (kstar == 0)
                                {
                                    Column(18f, kvalue, 174f, Lg("规格", "Specifications"));
                                    if (isOver)
                                    {
                                        kstar = lstar = 0;
                                        break;
                                    }
                                    kvalue++;
                                }
                                #endregion
                            }
                            break;
                        case "bills":
                            // The bills section ignores hpf and reads the bill list directly.
                            formBills();
                            break;
                        case "footer":
                            if (hpf.ContainsKey(keyList[key])) { formEnd(hpf[keyList[key]]); if (!isOver) hpf.Remove(keyList[key]); }
                            break;
                    }
                    if (isOver) break;
                }
            }
            #endregion

            #region 报价单bmp压缩编码
            // Wraps the whole page image in a marked-content layer, with its own q/Q for the
            // matrix.
            content.Append("q\n");

            List<string> aText;
            content.Append("/Layer /MC0 BDC\n");
            content.Append("q\n");
            // bmp.Width / 4 is integer division, so the pixel size is truncated back to page
            // units. Example: width 2520 gives 630. The cm matrix scales the unit image to that
            // size.
            content.Append((bmp.Width / 4).ToString("0.0000#"));//此处换算是因为使用了BMP的原因
            content.Append(" 0 0 ");
            content.Append((bmp.Height / 4).ToString("0.0000#"));
            content.Append(" ");
            content.Append(0);
            content.Append(" ");
            // PDF's origin is bottom-left, so the image is shifted up by _height minus its height
            // to sit at the top of the page.
            content.Append((_height - bmp.Height / 4).ToString("0.0000#"));
            content.Append(" cm\n/" + ("I0") + " Do\nQ\n");
            aText = new List<string>();
            // The I0 resource number is read from _xref.Count before XObjectCreate(bmp) runs.
            aText.Add(PdfTypeFormat("I0", _xref.Count));

            XObjectCreate(bmp);
            content.Append("EMC\n");
            // The XObject and font names are keyed by _contentsBmp.Count, the index this page gets
            // when it is added below.
            _xObjList.Add(_contentsBmp.Count, aText);
            content.Append("Q\n");
            #endregion

            #region 网格化编码处理
            // 待转换数据
            List<string> expendPMFont;
            char[] ContentCreateFont;
            byte[] MasterBitsFont;
            byte[] MasterZipedFont;
            int MasterLenFont;
            char[] MasterCharFont;

            expendPMFont = new List<string>();
            expendPMFont.Add(PdfTypeFormat("F0", _idxFC));
            _fontList.Add(_contentsBmp.Count, expendPMFont);
            #region 编码成字符数组
            ContentCreateFont = content.ToString().ToCharArray();
            MasterBitsFont = new byte[ContentCreateFont.Length];

            // The same byte conversion as in DataInBaoJiaB0 applies: Convert.ToByte throws
            // OverflowException for any char above 255.
            for (int i = 0; i < ContentCreateFont.Length; i++) MasterBitsFont[i] = Convert.ToByte(ContentCreateFont[i]);
            MasterZipedFont = Compress(MasterBitsFont);

            MasterLenFont = MasterZipedFont.Length;
            MasterCharFont = new char[MasterLenFont];
            for (int i = 0; i < MasterLenFont; i++) MasterCharFont[i] = Convert.ToChar(MasterZipedFont[i]);

            _contentsBmp.Add(MasterCharFont);

            ContentCreateFont = null; MasterBitsFont = null; MasterZipedFont = null; MasterCharFont = null;
            #endregion
            #endregion
            ClearAiData();
            System.GC.GetTotalMemory(true);
            // On overflow the method calls itself with the remaining hpf sections, the bills and
            // the resume indices; otherwise it returns true.
            return isOver ? DataInBaoJiaCBmp(hpf, bill, bmps, kstar, lstar) : true;
        }
        #endregion
    }
}
