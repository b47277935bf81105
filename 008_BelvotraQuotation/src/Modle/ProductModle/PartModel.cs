/*
 * Builds the on-screen quotation result for a part: each result gets a panel in flpQuotResult
 * holding a layout thumbnail and a read-only red text box describing it. QuoteGraph is configured
 * through static setters (size, ruler, background) that apply to the next Draw call, so each
 * drawing sets them first. Clicking a thumbnail redraws it at size 600 and shows it modally in
 * ShowBigPic, using layout data cached in _dicImgData under the picture's name. Two helpers turn
 * the per-tie price-check dictionaries, keyed by DataKey plus "_" plus a side key, into rows of a
 * fee DataTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.FSharp;
using Belvotra.Quotation.Modle.ProcessModle;

namespace Belvotra.Quotation.Modle.ProductModle
{
    public partial class PartModel : Form, IPartModel
    {
        private void AddTieResult(QuotResult one, Book book, int bite, int pull, Fraction pdtLossRate, Tie tie)
        {
            Panel panel = new Panel();
            panel.AutoSize = true;
            // Doubles as the picture name and cache key, e.g. P=8, N=2 gives "32Px2" for a pair
            // book and "16Px2" otherwise; ties sharing a key reuse whichever cache entry was
            // stored first.
            string imgKey = string.Concat(tie.P * (book.IsPair ? 4 : 2), "Px", tie.N);
            PictureBox pic = new PictureBox();
            pic.Name = imgKey;
            pic.SizeMode = PictureBoxSizeMode.AutoSize;
            toolTipPart.SetToolTip(pic, "点击查看大图\r\n原纸开印张+印张排版示意图");
            Bitmap img;
            if (one.AutoMakeup)
            {
                SizeF minSize = tie.GetMachineMinSize();
                float minW = minSize.Width;
                float minH = minSize.Height;
                // Page size comes from the paper's rows and columns, the book, bite, pull and the
                // machine minimum size; LayoutRectangle then fits that page onto the original
                // paper with no spacing.
                LayoutResoult layout = new LayoutResoult(tie.Paper.PaperRows, tie.Paper.PaperColumns);
                Tuple<double, double> pageSize = layout.PageSize(book, bite, pull, minW, minH);
                Book page = new Book(pageSize.Item1, pageSize.Item2, 0d, tie.P);
                LayoutRectangle rect = new LayoutRectangle();
                rect.paperW = one.OrgPaper.Item1.Width;
                rect.paperH = one.OrgPaper.Item1.Height;
                rect.graphW = (int)page.Width_;
                rect.graphH = (int)page.Height_;
                rect.SpaceX = 0;
                rect.SpaceY = 0;
                rect.layoutType = LayoutType.HorOrVer;
                rect.Calculate();
                SortedList points = rect.GetPoints();
                Tuple<int, int, bool>[] pointArr = new Tuple<int, int, bool>[points.Count];
                int index = 0;
                // Each point key is "x,y" and its value the angle text, so key "120,0" with value
                // "90" becomes (120, 0, true), marking a rotated page.
                for (int i = 0; i < points.Count; i++)
                {
                    string pointKey = (string)points.GetKey(i);
                    string angle = (string)points.GetByIndex(i);
                    int x = Convert.ToInt32(pointKey.Split(',')[0]);
                    int y = Convert.ToInt32(pointKey.Split(',')[1]);
                    pointArr[index] = new Tuple<int, int, bool>(x, y, angle == "90");
                    index++;
                }
                QuoteGraph.SetImgSize(100d);
                QuoteGraph.SetRuler(true);
                QuoteGraph.SetBgColor(SystemColors.ControlLight);
                img = QuoteGraph.Draw(book, bite, pull, layout, minW, minH, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, pointArr);
                pic.Cursor = Cursors.Hand;
                pic.Image = img;
                if (!_dicImgData.ContainsKey(imgKey))
                    _dicImgData.Add(imgKey, new CacheImgData(layout, minW, minH, pointArr));
                // The handler finds its cache entry through the clicked control's Name, which is
                // why pic.Name was set to imgKey; the using disposes the dialog once it closes.
                pic.Click += (sender, e) =>
                {
                    PictureBox clicked = sender as PictureBox;
                    CacheImgData data = _dicImgData[clicked.Name];
                    QuoteGraph.SetImgSize(600d);
                    QuoteGraph.SetRuler(true);
                    Bitmap bigImg = QuoteGraph.Draw(book, bite, pull, data.GetLayoutResoult(), data.MinW, data.MinH, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height, data.Points);
                    using (ShowBigPic frm = new ShowBigPic(bigImg))
                    {
                        frm.ShowDialog();
                    }
                };
            }
            else
            {
                // Needs DataKey to contain at least one '_', since the segment after the first
                // underscore is passed on; e.g. "T_B_1" passes "B".
                img = Models.DrawCustomMakeup(one.OrgPaper.Item1, tie.DataKey.Split('_')[1], tie.P * (book.IsPair ? 4 : 2), tie.N, 140);
                pic.Image = img;
            }
            panel.Controls.Add(pic);

            RichTextBox rtb = new RichTextBox();
            rtb.ReadOnly = true;
            rtb.BackColor = BackColor;
            rtb.BorderStyle = BorderStyle.None;
            rtb.ForeColor = Color.Red;
            rtb.Location = new Point(180, 0);
            // The print lookup maps an empty name to itself and otherwise indexes _dicPrint, so
            // any non-empty name must already be a key there.
            rtb.Text = tie.GetInfo(one.OrgPaper, book.IsPair, one.PaperFromCustomer, one.PrintLossAlone,
                new Func<string, string>(x => x == "" ? x : _dicPrint[x]),
                new Func<string, string>(x => Models.Default.ReplacePcsKeyWithDesc(x, _count.UserID)),
                pdtLossRate);
            rtb.Font = new Font("宋体", 9f);
            rtb.ScrollBars = RichTextBoxScrollBars.None;
            // Grows the box to its content height plus 10 whenever the text changes, starting from
            // the 10-pixel height set below, so no scroll bars are needed.
            rtb.ContentsResized += (sender, e) => rtb.Height = e.NewRectangle.Height + 10;
            rtb.Size = new Size(580, 10);
            rtb.MouseWheel += (sender, e) => Models.ParentWindowGotFocus(sender, "MainWindow");
            panel.Controls.Add(rtb);
            flpQuotResult.Controls.Add(panel);
        }

        /// <summary>
        /// With no ties, only an error message is shown and nothing is added to flpQuotResult.
        /// </summary>
        private void ShowComplexResult(QuotResultComplex one, Book book, int bite, int pull, float minW, float minH, RichTextBox rtb)
        {
            if (!(one.Ties.Count > 0))
            {
                MessageBox.Show("显示报价结果出错了！");
            }
            else
            {
                QuoteGraph.SetImgSize(100d);
                QuoteGraph.SetRuler(true);
                QuoteGraph.SetBgColor(SystemColors.ControlLight);
                Bitmap img = QuoteGraph.Draw(book, bite, pull, one.Layout, minW, minH, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height);
                Panel panel = new Panel();
                panel.AutoSize = true;
                PictureBox pic = new PictureBox();
                pic.Cursor = Cursors.Hand;
                pic.SizeMode = PictureBoxSizeMode.AutoSize;
                toolTipPart.SetToolTip(pic, "点击查看大图\r\n原纸开印张+印张排版示意图");
                pic.Image = img;
                panel.Controls.Add(pic);
                // The composite result is cached under the fixed key "AB", not a tie-specific key.
                _dicImgData.Add("AB", new CacheImgData(one.Layout, minW, minH));
                pic.Click += (sender, e) =>
                {
                    QuoteGraph.SetImgSize(600d);
                    QuoteGraph.SetRuler(true);
                    Bitmap bigImg = QuoteGraph.Draw(book, bite, pull, one.Layout, minW, minH, one.OrgPaper.Item1.Width, one.OrgPaper.Item1.Height);
                    ShowBigPic frm = new ShowBigPic(bigImg);
                    frm.ShowDialog();
                };
                rtb.Text = one.GetCompositionInfo(book, bite, pull, 0, 0, new Func<string, string>(x => x == "" ? x : _dicPrint[x]));
                panel.Controls.Add(rtb);
                flpQuotResult.Controls.Add(panel);
            }
        }

        /// <summary>
        /// Adds one "印" row per fee entry for this print side; nothing is added when DataKey_key is
        /// absent, e.g. DataKey "T1" with key "A" looks up "T1_A", then the list for
        /// solution.PrintName.
        /// </summary>
        private void AddPrintFeeRows(QuotResultComplex solution, TieComplex item, string tie, DataTable d2Tmp, string key)
        {
            if (!item.Data.印刷工序核价结果.ContainsKey(string.Concat(item.DataKey, "_", key)))
                return;
            List<Dictionary<string, string>> fees = item.Data.印刷工序核价结果[string.Concat(item.DataKey, "_", key)][solution.PrintName];
            foreach (Dictionary<string, string> fee in fees)
                d2Tmp.Rows.Add(FullPartName, tie, "印",
                    string.Concat("[", key, "版]", _dicPrint[solution.PrintName], "(", fee["印色"], ")"),
                    BaseProcess.BaseGetFeeDesc(solution.PrintName, fee, false),
                    fee["工费"]);
        }

        /// <summary>
        /// Adds one "工" row per post-press process found under DataKey_key, naming it through
        /// GetPcsName and taking the fee from its "工费" entry.
        /// </summary>
        private void AddPostPressFeeRows(TieComplex item, string tie, DataTable d2Tmp, string key)
        {
            if (!item.Data.印后工序核价结果.ContainsKey(string.Concat(item.DataKey, "_", key)))
                return;
            Dictionary<string, Dictionary<string, string>> fees = item.Data.印后工序核价结果[string.Concat(item.DataKey, "_", key)];
            foreach (KeyValuePair<string, Dictionary<string, string>> fee in fees)
                d2Tmp.Rows.Add(FullPartName, tie, "工",
                    string.Concat("[", key, "版]", Models.Default.GetPcsName(fee.Key, _count.UserID, true)),
                    BaseProcess.BaseGetFeeDesc(fee.Key, fee.Value, false),
                    fee.Value["工费"]);
        }
    }
}
