/*
 * Event handlers for the manual layout form. Toolbar buttons and their menu items are kept in step
 * and set mode flags on _mainExpBox, and the hand, zoom, size-select and cut tools are kept
 * mutually exclusive. Other handlers export layout figures to CSV once a right check passes,
 * repeat selected boxes in a grid, and request sort solutions from the service. Service results
 * come back through DoRefresh, which records a status per entry in listThread and fills
 * calculate.comboComposing once every entry has finished. Picking a solution lays its boxes out on
 * the cardboard.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;

namespace Belvotra.PackMage.Client
{
    public partial class ManualLayout
    {
        /// <summary>
        /// When the board toggle turns on, the loading circle is shown and the calculate controls
        /// are disabled, and expBox gets a callback that hides the circle and repaints. When it
        /// turns off, the controls are simply re-enabled. The hand tool is then clicked once or
        /// twice so that it ends up on when BoardT is true and off when it is false. A double click
        /// still runs the clearing of the other tool modes.
        /// </summary>
        private void btnBoard_Click(object sender, EventArgs e)
        {
            if (btnBoard.Checked)
            {
                loadingCircle1.SetVisible(true);
                loadingCircle1.Active = true;
                SetEnabled(false);
                expBox.CloseLoadingCircle = new Action(() =>
                {
                    loadingCircle1.SetVisible(false);
                    expBox.Invalidate();

                });
            }
            else SetEnabled(true);
            // The CloseLoadingCircle callback is only assigned on the checked path. On the
            // unchecked path nothing else hides the circle here.
            expBox.BoardT = btnBoard.Checked;
            if (expBox.BoardT)
            {
                // If the hand tool is already on, two clicks turn it off and back on. The net
                // state stays on, but the other tool modes are cleared again.
                if (!handToolsToolStripButton.Checked) handToolsToolStripButton_Click(null, null);
                else
                {
                    handToolsToolStripButton_Click(null, null);
                    handToolsToolStripButton_Click(null, null);
                }
            }
            else
            {
                // If the hand tool is off, two clicks turn it on and then off. This clears zoom,
                // cut and size select and leaves HMove false.
                if (handToolsToolStripButton.Checked) handToolsToolStripButton_Click(null, null);
                else
                {
                    handToolsToolStripButton_Click(null, null);
                    handToolsToolStripButton_Click(null, null);
                }
            }
        }

        /// <summary>
        /// Renders the board with OutputBoardPic, passing mode 1 when BoardT is set and 2
        /// otherwise, and writes it as TIFF. Any exception from rendering or saving is reported
        /// with the not-enough-memory message.
        /// </summary>
        private void SaveAsTiff(string filepath, int dpi)
        {
            try
            {
                Bitmap bitmap = expBox.OutputBoardPic(dpi, expBox.BoardT ? 1 : 2);
                bitmap.Save(filepath, System.Drawing.Imaging.ImageFormat.Tiff);
                bitmap.Dispose();
            }
            catch
            {
                MessageBox.Show(msgNotEnoughMemory);
            }
        }

        /// <summary>
        /// Runs the save handler only while the form is visible. The handler receives null sender
        /// and args.
        /// </summary>
        public void SaveAsWhenIsLogout()
        {
            if (!Visible)
                return;
            SaveToolStripMenuItem_Click(null, null);
        }

        /// <summary>
        /// Gathers the distinct BoxNo values behind the boxes in mainExpBox._npBox and skips keys
        /// missing from _mainExpBox._boxesExp. It then checks the right to use the boxes that need
        /// it, and either offers to buy one or exports CSV figures.
        /// </summary>
        private void OutputToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var idList = new List<string>();
            // 选中的boxNo
            for (int i = mainExpBox._npBox.Count - 1; i >= 0; i--)
            {
                // The list is walked from the end, so idList keeps the first appearance of each
                // BoxNo counted from the last box backwards.
                if(!_mainExpBox._boxesExp.ContainsKey(mainExpBox._npBox[i].BoxKey)) continue;
                    if (!idList.Contains(_mainExpBox._boxesExp[mainExpBox._npBox[i].BoxKey].Box.NBox.BoxNo))
                        idList.Add(_mainExpBox._boxesExp[mainExpBox._npBox[i].BoxKey].Box.NBox.BoxNo);
            }

            var sb = new System.Text.StringBuilder();
            for (int i = 0; i < idList.Count; i++)
            {
                // A box number goes into the check list when its cached item is not free and has
                // no Invalidation_Sort value, or when it has no cached item at all. Free boxes and
                // boxes with an Invalidation_Sort value are left out.
                if (Boxes2WCF._boxDataItem.ContainsKey(idList[i]))
                {
                    var bdi = Boxes2WCF._boxDataItem[idList[i]];
                    // 判断该boxno是否收费 收费则熔断
                    if (bdi.PayType != PayType.Free && !bdi.Invalidation_Sort.HasValue)
                    {
                        sb.Append("|");
                        sb.Append(idList[i]);
                    }
                }
                else
                {
                    sb.Append("|");
                    sb.Append(idList[i]);
                }
            }
            // Drops the leading separator. Example: ids A (free), B (paid, no Invalidation_Sort)
            // and C (not cached) build "|B|C", which becomes "B|C".
            if (sb.Length > 1) sb.Remove(0, 1);
            // The right check runs only when the list is longer than one character. On refusal the
            // user is asked, and a Yes buys just the first listed box number.
            if (sb.Length > 1 && !Belvotra.PackMage.Connect2WCF.Connect2WCF.HasRight2Use(sb.ToString(), 1))
            {
                if (MessageBox.Show(msgMustBuyManualLayout + "(" + sb + ")", "", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    BoxLibrary.Singleton.BuyBox(sb.ToString().Split('|')[0]);
            }
            else
            {
                // With this filter, the lowercased split gives {"excel", "*.csv"}. FilterIndex is
                // 1-based, so index*2-1 = 1 selects "*.csv" as the extension that is logged and
                // switched on.
                var sfd = new SaveFileDialog();
                sfd.Filter = "Excel|*.csv";
                string[] tempstr = sfd.Filter.ToLower().Split('|');
                if (sfd.ShowDialog() == DialogResult.OK)
                {
                    // Logs the chosen extension with the "SaveAsFile" operation before the file is
                    // written.
                    Connect2WCF.Connect2WCF.OperateLogDataIn(tempstr[sfd.FilterIndex * 2 - 1], "SaveAsFile", "ManualLayout_导出数据");
                    switch (tempstr[(sfd.FilterIndex) * 2 - 1])
                    {
                        case "*.csv":
                            ExportExcel(sfd.FileName);
                            break;
                        case "*.xls":
                            ExportExcel(sfd.FileName);
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// 导出Excel表格
        /// </summary>
        /// <param name="savePath"></param>
        private void ExportExcel(string savePath)
        {
            try
            {
                // The file is created or overwritten and written in GB2312. It holds nine
                // "label,value" lines taken in order from CalculateBoxInfo(true, true).
                var fs = new FileStream(savePath, FileMode.Create, FileAccess.Write);
                var sw = new StreamWriter(fs, System.Text.Encoding.GetEncoding("GB2312"));
                var sb = new System.Text.StringBuilder();


                // Indexes 0 to 8 of the result are used, so CalculateBoxInfo must return at least
                // nine values.
                double[] results = CalculateBoxInfo(true, true);
                // "0.0#" keeps one to two decimals. For example, 12 gives "12.0" and 12.345 gives
                // "12.35".
                sb.AppendFormat("{0},{1}", msgCut, results[0].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgFold, results[1].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgUsing, results[2].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgRectW, results[3].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgRectH, results[4].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgPaperW, results[5].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}", msgPaperH, results[6].ToString("0.0#"));
                sb.Append(Environment.NewLine);
                // The two ratio lines are scaled by 100 and suffixed with "%". For example, 0.8234
                // gives "82.34%".
                sb.AppendFormat("{0},{1}%", msgRectUsing, (results[7] * 100).ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sb.AppendFormat("{0},{1}%", msgPaperUsing, (results[8] * 100).ToString("0.0#"));
                sb.Append(Environment.NewLine);
                sw.Write(sb.ToString());
                sw.Flush();
                fs.Flush();
                sw.Close();
                sw.Dispose();
                fs.Close();
                fs.Dispose();
            }
            catch (Exception ex)
            {
                // Any failure while writing shows the generic failure text and is logged under
                // "ExportExcel".
                MessageBox.Show(Belvotra.PackMage.MultiLanguage.PackMage.Failed);
                FileWriteClass.AddError(ex, "ExportExcel");
            }
        }

        private void ExitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Closing goes through MainForm.CloseThis rather than closing this form directly.
            MainForm.CloseThis();
        }
        private void UndoUToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.Undo();
        }

        private void RedoRToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.Redo();
        }

        /// <summary>
        /// The menu item's Checked state is copied to its toolbar twin, so both show the same state
        /// before the flag is pushed to _mainExpBox and repainted.
        /// </summary>
        private void OpenTipsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenTipsToolStripButton.Checked = OpenTipsToolStripMenuItem.Checked;
            _mainExpBox.OpenTips = OpenTipsToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Same pairing as the tips toggle, for OpenLimit.
        /// </summary>
        private void OpenLimitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenLimitToolStripButton.Checked = OpenLimitToolStripMenuItem.Checked;
            _mainExpBox.OpenLimit = OpenLimitToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Same pairing as the tips toggle, for DrawDash.
        /// </summary>
        private void DrawDashToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DrawDashToolStripButton.Checked = DrawDashToolStripMenuItem.Checked;
            _mainExpBox.DrawDash = DrawDashToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }

        private void ResetZoomToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.Reset();
        }

        /// <summary>
        /// Reverse direction of the pairing: the toolbar button's state is copied to the menu item.
        /// </summary>
        private void OpenTipsToolStripButton_Click(object sender, EventArgs e)
        {
            OpenTipsToolStripMenuItem.Checked = OpenTipsToolStripButton.Checked;
            _mainExpBox.OpenTips = OpenTipsToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Toolbar-to-menu copy for OpenLimit.
        /// </summary>
        private void OpenLimitToolStripButton_Click(object sender, EventArgs e)
        {
            OpenLimitToolStripMenuItem.Checked = OpenLimitToolStripButton.Checked;
            _mainExpBox.OpenLimit = OpenLimitToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }
        /// <summary>
        /// Toolbar-to-menu copy for DrawDash.
        /// </summary>
        private void DrawDashToolStripButton_Click(object sender, EventArgs e)
        {
            DrawDashToolStripMenuItem.Checked = DrawDashToolStripButton.Checked;
            _mainExpBox.DrawDash = DrawDashToolStripButton.Checked;
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Repeats every picked box in a grid. Parameters[0] is the row count along Y,
        /// Parameters[1] the column count along X, Parameters[2] the gap added to the height pitch
        /// and Parameters[3] the gap added to the width pitch. With no picked box it only shows a
        /// message.
        /// </summary>
        private void ArrayCreate(float[] Parameters)
        {
            List<int> typesp = new List<int>();
            for (int i = 0; i < _mainExpBox._npBox.Count; i++)
            {
                if (_mainExpBox._npBox[i].BIsPick)
                {
                    // Indexes of picked boxes are captured before any copies are added, so new
                    // copies are never repeated again in this call.
                    typesp.Add(i);
                }
            }
            if (typesp.Count == 0)
            {
                MessageBox.Show(msgSelectWorkArea.Text);
            }
            else
            {
                for (int a = 0; a < typesp.Count; a++)
                {
                    NinePointBox npbox = _mainExpBox._npBox[typesp[a]];
                    // Counts are re-read from Parameters for each picked box, so one box's
                    // shrinking does not carry over to the next.
                    int Num = (int)Parameters[0];
                    int Num2 = (int)Parameters[1];
                    // The pitch is the extent of all boxes (maxPoint minus minPoint) plus the gap.
                    // It is read as it stands, because SetMinMaxPoint only runs after every copy
                    // is added.
                    float pHeight = _mainExpBox.maxPoint.Y - _mainExpBox.minPoint.Y + Parameters[2];
                    float pWidth = _mainExpBox.maxPoint.X - _mainExpBox.minPoint.X + Parameters[3];
                    // Columns are dropped until the last copy's right edge fits inside
                    // CardboardSize.Width minus R. Example: Pt.X = 10, box width 50, pitch 60, 5
                    // columns, width 300, R = 10 gives 10+240+50 = 300 > 290, so 4 columns:
                    // 10+180+50 = 240.
                    while (npbox.Pt.X + pWidth * (Num2 - 1) + npbox.Width > _mainExpBox.CardboardSize.Width - _mainExpBox.R)
                    {
                        Num2--;
                    }
                    // Rows are trimmed the same way against CardboardSize.Height minus B.
                    while (npbox.Pt.Y + pHeight * (Num - 1) + npbox.Height > _mainExpBox.CardboardSize.Height - _mainExpBox.B)
                    {
                        Num--;
                    }
                    for (int xNum = 0; xNum < Num2; xNum++)
                    {
                        for (int yNum = 0; yNum < Num; yNum++)
                        {
                            // Cell (0,0) is the original box, so no copy is made there.
                            if (xNum == 0 && yNum == 0) continue;
                            PointF pp = npbox.Pt;
                            pp.X += pWidth * xNum;
                            pp.Y += pHeight * yNum;
                            NinePointBox npBox = new NinePointBox(
                             _mainExpBox.GetLineExp(npbox.BoxKey, npbox.TransformExp),
                             pp, npbox.BoxKey, npbox.TransformExp);
                            // Copies are created picked, so they join the current selection.
                            npBox.BIsPick = true;
                            _mainExpBox.AddBox(npBox);
                        }
                    }
                }
                _mainExpBox.SetMinMaxPoint(true);
                _mainExpBox.Invalidate();
            }
        }

        /// <summary>
        /// Needs a valid sort box with a box number before calculating. Without one, it shows
        /// msgSelect and calls tp.ShowForm with boxListFrom's name, or shows msgNoId when BoxNo is
        /// blank.
        /// </summary>
        private void btnCalculate_Click(object sender, EventArgs e)
        {
            if (!this._mainExpBox._boxesExp.ContainsKey(this._mainExpBox._sortIndex) || this._mainExpBox._sortIndex == -1)
            {
                MessageBox.Show(msgSelect.Text);
                tp.ShowForm(this.boxListFrom.Name);
            }
            else if (string.IsNullOrWhiteSpace(this._mainExpBox._boxesExp[this._mainExpBox._sortIndex].Box.NBox.BoxNo))
            {
                MessageBox.Show(msgNoId.Text);
            }
            else
            {
                // Starts the calculation through calculate.DoCalNew with the box number, the
                // current expression from BoxExpList and the progress controls. The step is then
                // reported to the service as "Sort_Solution".
                calculate.DoCalNew(_mainExpBox._boxesExp[_mainExpBox._sortIndex].Box.NBox.BoxNo, MainForm.MainShare.BoxExpList[_mainExpBox._sortIndex].BoxExp, panProgress, lblCur, lblTimeOut, progressBar1, msgSolutions, msgError);            
                Connect2WCF.Connect2WCF.RunAsync(
                    (WcfServiceClient sc, Action<bool> ifError) =>
                    {
                        // The completion handler only passes whether the call ended with an error
                        // to ifError.
                        sc.StepAndRepeatCompleted += (obj, ne) =>
                        {
                            bool error = ne.Error != null;
                            if (error) ifError(true);
                            else ifError(false);
                        };
                    },
                        x => x.StepAndRepeatAsync(Program.Data.User, _mainExpBox._boxesExp[_mainExpBox._sortIndex].Box.NBox.BoxNo, "Sort_Solution"), 5);
            }
        }

        private void btnAutoCut_Click(object sender, EventArgs e)
        {
            _mainExpBox.SetAutoCut();
        }

        /// <summary>
        /// Asks the service for sort solutions for the current sort box and reports the outcome to
        /// DoRefresh slot 0. The codes are 1 with the result string on success, 9 when the client
        /// is faulted, and 2 when any exception occurs.
        /// </summary>
        private void DoCal()
        {
            try
            {
                // The "Sort_Solution" step is reported only when CanTrack is true, before the
                // solution request is made.
                if (CanTrack) Connect2WCF.Connect2WCF.RunAsync(
                    (WcfServiceClient sc, Action<bool> ifError) =>
                    {
                        sc.StepAndRepeatCompleted += (obj, ne) =>
                        {
                            bool error = ne.Error != null;
                            if (error) ifError(true);
                            else ifError(false);
                        };
                    },
                        x => x.StepAndRepeatAsync(Program.Data.User, _mainExpBox._boxesExp[_mainExpBox._sortIndex].Box.NBox.BoxNo, "Sort_Solution"), 5);
                using (var sv = WcfClient.GetService())
                {
                    if (sv.State == CommunicationState.Faulted)
                    {
                        DoRefresh(0, 9, "");
                    }
                    else
                    {
                        // GetSortExp builds the expression from the original box expression and
                        // also sets the partW and partH fields as out values.
                        string sortExp = MainMakeUp.GetSortExp(MainForm.MainShare.OrgBoxExpList[_mainExpBox._sortIndex], out partW, out partH);
                        var val = sv.GetSortSolution(Program.Data.User, _mainExpBox._boxesExp[_mainExpBox._sortIndex].Box.NBox.BoxNo, sortExp);
                        DoRefresh(0, 1, val);
                    }
                }
            }
            catch
            {
                DoRefresh(0, 2, "");
            }
        }

        /// <summary>
        /// Records a status code for one entry and, once no entry in listThread is still 0,
        /// finishes the run. It hides the loading circle, reports errors, fills the solution list
        /// and re-enables the controls.
        /// </summary>
        public void DoRefresh(int idx, int result, string sendValue)
        {
            // Calls from other threads are re-sent through Invoke, so the list and the controls
            // are only touched on the UI thread.
            if (this.InvokeRequired)
            {
                Action<int, int, string> t = new Action<int, int, string>(DoRefresh);
                this.Invoke(t, new object[] { idx, result, sendValue });
            }
            else
            {
                listThread.SetValue(idx, result);
                // A status of 0 means still pending. Nothing is shown and the controls stay
                // disabled until every entry is non-zero.
                if (listThread.All(a => a.Value != 0))
                {
                    // Code 9 takes precedence over 2 when both appear. The message is prefixed
                    // with listThread.GetValue(0) in full-width brackets.
                    loadingCircle1.Visible = false;
                    // error 
                    if (listThread.Any(a => a.Value == 9))
                        MessageBox.Show("［" + listThread.GetValue(0) + "］" + msgError);
                        // wrong
                    else if (listThread.Any(a => a.Value == 2))
                        MessageBox.Show("［" + listThread.GetValue(0) + "］" + msgWrong);
                    else
                    {
                        // An empty result leaves the existing combo contents unchanged.
                        if (sendValue != "")
                        {
                            int count = 0;
                            // Splits the result with '#' as the separator into ComboBoxItemS
                            // entries whose text is msgSolutions plus a 1-based number. Example:
                            // "p#q" gives msgSolutions+"1" for p and msgSolutions+"2" for q.
                            var li = sendValue.ToList(x => new ComboBoxItemS(msgSolutions + (++count).ToString(), x), '#');
                            calculate.comboComposing.DataSource = li;
                            calculate.comboComposing.DisplayMember = "Text";
                            calculate.comboComposing.ValueMember = "Value";
                        }
                    }
                    SetEnabled(true);
                }
            }
        }

        /// <summary>
        /// Lays out the chosen solution on the cardboard. It reads the box size, the usable paper
        /// area and four spacings, parses the solution into sortway, and arranges it by the
        /// selected rank type. The points are then moved by (pL, pT) and added to the view.
        /// </summary>
        private void comboComposing_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The box size defaults to the extent between calculate.BoxMinPt and BoxMaxPt.
            float boxWidth = calculate.BoxMaxPt.X - calculate.BoxMinPt.X;
            float boxheight = calculate.BoxMaxPt.Y - calculate.BoxMinPt.Y;
            float pL = _mainExpBox.L;
            float pR = _mainExpBox.R;
            float pT = _mainExpBox.T;
            float pB = _mainExpBox.B;
            // The paper area excludes L and R from the width and T and B from the height. The
            // layout routines below therefore work in that inner area.
            float paperWidth = _mainExpBox.CardboardSize.Width - pL - pR;
            float paperHeight = _mainExpBox.CardboardSize.Height - pT - pB;
            // The four spacing boxes are converted with FormatUnit2mmD before being passed to the
            // layout routines.
            double hs1 = calculate.txtHSpacing1.Text.FormatUnit2mmD();
            double vs1 = calculate.txtVSpacing1.Text.FormatUnit2mmD();
            double hs2 = calculate.txtHSpacing2.Text.FormatUnit2mmD();
            double vs2 = calculate.txtVSpacing2.Text.FormatUnit2mmD();
            方案 sortway = new 方案();
            Dictionary<string, List<PointF>> sortDic;
            // When isOutExp is set, the flag is cleared and the existing sortExp field is used.
            // The box size is re-measured from a DrawExp of the current sort box's expression.
            // Otherwise sortExp is replaced by the selected item's Value.
            if (isOutExp)
            {
                isOutExp = false;

                DrawExp drawSortExp = new DrawExp(
                    MainForm.MainShare.BoxExpList[_mainExpBox._sortIndex].BoxExp);
                boxWidth = drawSortExp.maxPoint.X - drawSortExp.minPoint.X;
                boxheight = drawSortExp.maxPoint.Y - drawSortExp.minPoint.Y;
            }
            else sortExp = ((ComboBoxItemS)((ComboBox)sender).SelectedItem).Value;
            sortway.ReadInfo(sortExp);
            double performance = sortway.OccupyRate(boxWidth, boxheight);
            // Rank type index 0 uses 方案横排 and index 1 uses 方案竖排. Any other index, including -1
            // with nothing selected, falls back to 方案混排.
            switch (calculate.comboRankType.SelectedIndex)
            {
                case 0:
                    sortDic = NBaseSort.方案横排(sortway, paperWidth, paperHeight, boxWidth, boxheight, hs1, vs1, hs2, vs2);
                    break;
                case 1:
                    sortDic = NBaseSort.方案竖排(sortway, paperWidth, paperHeight, boxWidth, boxheight, hs1, vs1, hs2, vs2);
                    break;
                default:
                    sortDic = NBaseSort.方案混排(sortway, paperWidth, paperHeight, boxWidth, boxheight, hs1, vs1, hs2, vs2);
                    break;
            }
            // Each point list is rewritten in place with Move by (pL, pT), since the layout was
            // computed against the paper area that starts after L and T.
            foreach (var item in sortDic)
            {
                List<PointF> list = item.Value;
                for (int b = 0; b < list.Count; b++)
                    list[b] = list[b].Move(new PointF(pL, pT));
            }
            // 绘制布箱
            AddBoxList2View(sortDic);
            // The "Sort_Arrange" step is reported only when CanTrack is true, after the boxes are
            // added.
            if (CanTrack) Connect2WCF.Connect2WCF.RunAsync(
                    (WcfServiceClient sc, Action<bool> ifError) =>
                    {
                        sc.StepAndRepeatCompleted += (obj, ne) =>
                        {
                            bool error = ne.Error != null;
                            if (error) ifError(true);
                            else ifError(false);
                        };
                    },
                        x => x.StepAndRepeatAsync(Program.Data.User, _mainExpBox._boxesExp[_mainExpBox._sortIndex].Box.NBox.BoxNo, "Sort_Arrange"), 5);
        }
        /// <summary>
        /// Enables or disables the four calculate controls through StaticMethods.InvokeRun with
        /// this form as the target. Callers do not need to be on the UI thread.
        /// </summary>
        private void SetEnabled(bool enabled)
        {            
            StaticMethods.InvokeRun(() =>
            {
            calculate.btnCalculate.Enabled = enabled;
            calculate.btnAarrange.Enabled = enabled;
            calculate.comboComposing.Enabled = enabled;
            calculate.btnAutoCut.Enabled = enabled;
            }, this);
        }
        private void CheckValue(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Both the menu item and the button are flipped rather than copied, so they stay matched
        /// only while they start matched. btnBoard_Click relies on this toggle by calling it with
        /// null arguments.
        /// </summary>
        private void handToolsToolStripButton_Click(object sender, EventArgs e)
        {
            HandToolsToolStripMenuItem.Checked = !HandToolsToolStripMenuItem.Checked;
            handToolsToolStripButton.Checked = !handToolsToolStripButton.Checked;
            // Turning the hand tool on clears zoom, cut and size select, and also HZoomT. Turning
            // it off only clears HMove, leaving no tool mode active.
            if (handToolsToolStripButton.Checked)
            {
                ZoomToolStripMenuItem.Checked = false;
                zoomToolStripButton.Checked = false;

                btnCut.Checked = false;
                btnSizeSelect.Checked = false;

                _mainExpBox.ZoomT = false;
                _mainExpBox.HZoomT = false;
                _mainExpBox.CutT = false;
                _mainExpBox.SizeS = false;
                _mainExpBox.HMove = true;
            }
            else _mainExpBox.HMove = false;
        }

        /// <summary>
        /// Same exclusive toggle as the hand tool, for ZoomT. Turning it on clears HMove, HZoomT,
        /// CutT and SizeS.
        /// </summary>
        private void zoomToolStripButton_Click(object sender, EventArgs e)
        {
            ZoomToolStripMenuItem.Checked = !ZoomToolStripMenuItem.Checked;
            zoomToolStripButton.Checked = !zoomToolStripButton.Checked;
            if (zoomToolStripButton.Checked)
            {
                HandToolsToolStripMenuItem.Checked = false;
                handToolsToolStripButton.Checked = false;

                btnCut.Checked = false;
                btnSizeSelect.Checked = false;

                _mainExpBox.HMove = false;
                _mainExpBox.HZoomT = false;
                _mainExpBox.CutT = false;
                _mainExpBox.SizeS = false;
                _mainExpBox.ZoomT = true;
            }
            else _mainExpBox.ZoomT = false;
        }

        /// <summary>
        /// Size select has only a button, no menu twin. Turning it on clears every other mode flag
        /// and unchecks their controls.
        /// </summary>
        private void btnSizeSelect_Click(object sender, EventArgs e)
        {
            btnSizeSelect.Checked = !btnSizeSelect.Checked;
            if (btnSizeSelect.Checked)
            {
                ZoomToolStripMenuItem.Checked = false;
                zoomToolStripButton.Checked = false;
                HandToolsToolStripMenuItem.Checked = false;
                handToolsToolStripButton.Checked = false;

                btnCut.Checked = false;

                _mainExpBox.HMove = false;
                _mainExpBox.ZoomT = false;
                _mainExpBox.HZoomT = false;
                _mainExpBox.CutT = false;
                _mainExpBox.SizeS = true;
            }
            else _mainExpBox.SizeS = false;
        }

        /// <summary>
        /// Cut toggle. Turning it on clears HMove, SizeS, HZoomT and ZoomT and their controls.
        /// </summary>
        private void btnCut_Click(object sender, EventArgs e)
        {
            btnCut.Checked = !btnCut.Checked;
            if (btnCut.Checked)
            {
                ZoomToolStripMenuItem.Checked = false;
                zoomToolStripButton.Checked = false;
                HandToolsToolStripMenuItem.Checked = false;
                handToolsToolStripButton.Checked = false;

                btnSizeSelect.Checked = false;

                _mainExpBox.HMove = false;
                _mainExpBox.SizeS = false;
                _mainExpBox.HZoomT = false;
                _mainExpBox.ZoomT = false;
                _mainExpBox.CutT = true;
            }
            else _mainExpBox.CutT = false;

        }

        /// <summary>
        /// Passes "R90" to TransformLine. The right-turn button passes "R270", and the flip buttons
        /// pass "X" and "Y".
        /// </summary>
        private void turnLToolStripButton_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformLine("R90");
        }

        private void turnRToolStripButton_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformLine("R270");
        }

        private void turnXToolStripButton_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformLine("X");
        }

        private void turnYLToolStripButton_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformLine("Y");
        }

        /// <summary>
        /// These four buttons send the same codes to TransformBox instead of TransformLine.
        /// </summary>
        private void btnTrunLs_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformBox("R90");
        }

        private void btnTurnRs_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformBox("R270");
        }

        private void btnTurnXs_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformBox("X");
        }

        private void btnTurnYs_Click(object sender, EventArgs e)
        {
            _mainExpBox.TransformBox("Y");
        }

        /// <summary>
        /// The sender's type decides which control copies the other's state. With any other sender,
        /// no copying happens, and the ruler follows the toolbar button's current state.
        /// </summary>
        private void RulerLineToolStripButton_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                RulerLineToolStripButton.Checked = ((ToolStripMenuItem)sender).Checked;
            }
            else if (sender is ToolStripButton)
            {
                RulerToolStripMenuItem.Checked = ((ToolStripButton)sender).Checked;
            }
            _mainExpBox.DrawRulerLine(RulerLineToolStripButton.Checked);
        }

        /// <summary>
        /// Clamps value into [min, max]. Example: 12 with min 0 and max 10 becomes 10.
        /// </summary>
        private void checkTxtBox(ref float value, float min, float max)
        {
            if (value < min) value = min;
            else if (value > max) value = max;
        }

        /// <summary>
        /// The tag must hold "min,max", for example "0,100". Values are parsed with float.Parse in
        /// the current culture, and a tag with fewer than two parts throws.
        /// </summary>
        private void checkTxtBox(ref float value, string tag)
        {
            string[] ss = tag.Split(',');
            float min = float.Parse(ss[0]);
            float max = float.Parse(ss[1]);
            if (value < min) value = min;
            else if (value > max) value = max;
        }
        /// <summary>
        /// Status-strip item indexes are fixed: 1 for the mouse point, 3 for zoom, 5 for the count,
        /// and 7 and 8 for the selection. Exceptions are swallowed so a missing item never breaks
        /// drawing.
        /// </summary>
        private void PrintMousePt(System.Drawing.Point pt)
        {
            try
            {
                statusStripMain.Items[1].Text = pt.ToString();
            }
            catch
            {
            }
        }

        private void PrintZoom(float zoom)
        {
            try
            {
                // The cast truncates. For example, 1.25 gives "125%" and 0.999 gives "99%".
                statusStripMain.Items[3].Text = ((int)(zoom * 100)).ToString() + "%";
            }
            catch
            {
            }
        }

        private void PrintCount(int count)
        {
            try
            {
                statusStripMain.Items[5].Text = count.ToString();
            }
            catch { }
        }

        private void PrintPickCount(int count,string width,string height)
        {
            try
            {
                statusStripMain.Items[7].Text = count.ToString();
                // The pick count is also stored in _boxSelect. When it is zero, the size shows "0
                // × 0" and the width and height arguments are ignored.
                _boxSelect = count;
                if (count == 0)
                {
                    statusStripMain.Items[8].Text = "0 × 0";
                }else
                    statusStripMain.Items[8].Text = width + " × " + height;
            }
            catch { }
        }

        /// <summary>
        /// Records every box into a metafile written into a memory stream, using a 1x1 bitmap's
        /// device context as the reference. All boxes are drawn with DrowBox around the cardboard's
        /// centre point.
        /// </summary>
        private MemoryStream CreateMetafileMemoryStream()
        {
            PointF inFillPoint = new PointF(0, 0);
            PointF inPagePoint = new PointF(_mainExpBox.CardboardSize.Width / 2, _mainExpBox.CardboardSize.Height / 2);
            MemoryStream ms = new MemoryStream();
            Bitmap bitmap = new Bitmap(1, 1);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                IntPtr hdc = graphics.GetHdc();
                Metafile mf = new Metafile(ms, hdc);
                using (Graphics mfg = Graphics.FromImage(mf))
                {
                    for (int a = 0; a < _mainExpBox._npBox.Count; a++)
                    {
                        _mainExpBox._npBox[a].DrowBox(mfg, 1, inFillPoint, inPagePoint, true, 0.001f);
                    }
                    // The two transparent lines mark the top-left and bottom-right corners, so the
                    // recorded bounds span the whole cardboard and not just the drawn boxes.
                    mfg.DrawLine(new Pen(Color.Transparent, 0.01f), 0, 0, 0, 0); //左上角
                    mfg.DrawLine(new Pen(Color.Transparent, 0.01f), _mainExpBox.CardboardSize.Width - 1, _mainExpBox.CardboardSize.Height - 1, _mainExpBox.CardboardSize.Width, _mainExpBox.CardboardSize.Height);//右下角
                }
                // The device context is released only after the metafile graphics has been
                // disposed and recording has finished.
                graphics.ReleaseHdc(hdc);
            }
            bitmap.Dispose();
            return ms;
        }

        /// <summary>
        /// Does the same drawing as CreateMetafileMemoryStream but returns the Metafile object
        /// instead of its stream.
        /// </summary>
        private Metafile CreateMetafile()
        {
            Metafile temp;
            Bitmap bitmap = new Bitmap(1, 1);
            PointF inFillPoint = new PointF(0, 0);
            PointF inPagePoint = new PointF(_mainExpBox.CardboardSize.Width / 2, _mainExpBox.CardboardSize.Height / 2);
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                IntPtr hdc = graphics.GetHdc();
                MemoryStream ms = new MemoryStream();
                temp = new Metafile(ms, hdc);
                using (Graphics mfg = Graphics.FromImage(temp))
                {
                    for (int a = 0; a < _mainExpBox._npBox.Count; a++)
                    {
                        _mainExpBox._npBox[a].DrowBox(mfg, 1, inFillPoint, inPagePoint, true, 0.001f);
                    }
                    mfg.DrawLine(new Pen(Color.Transparent, 0.01f), 0, 0, 0, 0); //左上角
                    mfg.DrawLine(new Pen(Color.Transparent, 0.01f), _mainExpBox.CardboardSize.Width - 1, _mainExpBox.CardboardSize.Height - 1, _mainExpBox.CardboardSize.Width, _mainExpBox.CardboardSize.Height);//右下角
                }
                ms.Close();
                graphics.ReleaseHdc(hdc);
            }
            bitmap.Dispose();
            return temp;
        }

        public void InputOffset(float hs, float vs)
        {
            // Offsets by hs and vs with mode 1 and repaints.
            this._mainExpBox.Offset(hs, vs, 1);
            this._mainExpBox.Invalidate();
        }
        private void ManualLayout_SizeChanged(object sender, EventArgs e)
        {
            // Centres the loading circle and the progress panel in the form. Subtracting
            // Parent.Top converts to the parent's coordinates. Example: form height 600, circle
            // height 100 and parent Top 50 give (600-100)/2 - 50 = 200.
            loadingCircle1.Left = (this.Width - loadingCircle1.Width) / 2;
            loadingCircle1.Top = (this.Height - loadingCircle1.Height) / 2 - loadingCircle1.Parent.Top;
            panProgress.Left = (this.Width - panProgress.Width) / 2;
            panProgress.Top = (this.Height - panProgress.Height) / 2 - panProgress.Parent.Top;
        }

        /// <summary>
        /// Opens the line-order dialog for the current sort box. Afterwards its callback writes the
        /// reordered lines back into OrgBoxExpList.
        /// </summary>
        private void menuSortLine_Click(object sender, EventArgs e)
        {
            AdjustLineExp adjustLineForm = new AdjustLineExp();
            Dictionary<int, string> dic = new Dictionary<int, string>();
            string originBoxExp = MainForm.MainShare.OrgBoxExpList[_mainExpBox._sortIndex];
            // Part 0 before '|' is a ';'-separated line list, and an optional part 1 holds line
            // types in the same order.
            string[] tempStr = originBoxExp.Split('|');
            string[] sortLines = tempStr[0].Split(';');
            string[] lineTypes = new string[0];
            if (tempStr.Length >= 2 && !string.IsNullOrEmpty(tempStr[1])) lineTypes = tempStr[1].Split(';');
            for (int i = 0; i < sortLines.Count(); i++)
            {
                // Lines typed "Dash" (ignoring case) are left out. The others keep their original
                // index and get ";" re-appended. Example: "a;b;c|Solid;Dash" gives {0:"a;",
                // 2:"c;"}.
                if (lineTypes.Length > i && lineTypes[i].Equals("Dash", StringComparison.CurrentCultureIgnoreCase)) continue;
                dic.Add(i, sortLines[i] + ";");
            }
            ShareLineExp.LineList = dic;
            adjustLineForm.shareLineExp = ShareLineExp;
            // The callback concatenates LineList entries in ShareLineExp.ToSort order and replaces
            // the whole stored expression. Example: ToSort [2,0] stores "c;a;", with no '|' type
            // section.
            adjustLineForm.RefreshBoxData = new Action(() =>
                                          {
                                              string boxExp = "";
                                              foreach (int i in ShareLineExp.ToSort)
                                              {
                                                  boxExp += ShareLineExp.LineList[i];
                                              }
                                              MainForm.MainShare.OrgBoxExpList[_mainExpBox._sortIndex] = boxExp;
                                          });
            adjustLineForm.Show();
        }

        private void rbtnReset_Click(object sender, EventArgs e)
        {
            // Same reset as the Reset Zoom menu item.
            this._mainExpBox.Reset();
        }
    }
}
