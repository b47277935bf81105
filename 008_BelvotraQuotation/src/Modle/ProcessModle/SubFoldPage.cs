/*
 * Holds the settings for a per-signature P limit on fold counts, and computes fold counts from
 * saved settings. The checkboxes feed Event_RefreshVisible, which shows or hides the panels and,
 * for the two factor boxes, calls LoadDynData. LoadDynData calls InitDGVHead to rebuild the grid
 * columns into D, fills rows for the chosen product Kai values, and then calls SetHeight so the
 * borderless form fits its visible panels. The static GetFee reads the saved M and D tables that
 * are passed to it, not this form's fields.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class SubFoldPage : Form
    {
        public DataTable M = new DataTable();//M表
        public DataTable D = new DataTable();//D表
        private QuotCode _count;
        public static readonly string FoldQty_M = "FoldQty_M";
        public static readonly string FoldQty_D = "FoldQty_D";
        private static KaiStyle _kaiStyle = KaiStyle.KaiProduct;
        /// <summary>
        /// The caller supplies the QuotCode whose UserID selects the user settings for Kai lists
        /// and formatting.
        /// </summary>
        public SubFoldPage(QuotCode count)
        {
            InitializeComponent();
            _count = count;
            //生成表
            Models.Default.GenerateAndBindTable(M, this);
            txtPdtKaiGrade.FuncGetTextFromKey = x => Models.Default.GetFormatTextFromFormatID(x, _count.UserID, _kaiStyle);
            // Only unsigned digits are accepted here; the weight-grade box also allows commas, and
            // every grid editing control gets the digit filter as it is shown.
            InputFormatMgr.BindingKeyPress(txtMaxPQty, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtPpWeightGrade, DigitType.UInt, ",");
            dgvMaxP.EditingControlShowing += (a, b)=> InputFormatMgr.BindingKeyPress(b.Control, DigitType.UInt);

            // Only the two factor boxes rebuild the grid, because only they change its columns or
            // rows.
            chkHasMaxPQty.Click += (a, b) => Event_RefreshVisible(a, false);
            chkHasHigh.Click += (a, b) => Event_RefreshVisible(a, false);
            chkHasPaperWeight.Click += (a, b) => Event_RefreshVisible(a, true);
            chkHasProductKai.Click += (a, b) => Event_RefreshVisible(a, true);

            linkPpWeight.LinkClicked += (a, b) => LoadDynData();
            linkProductKai.LinkClicked += (a, b) =>
            {
                // On cancel the grid is left untouched.
                var result = ChooseFromList.ShowDialogEx("选择产品开本", Models.Default.GetUserSettingByUserID(_count.UserID).DicKaiProduct, txtPdtKaiGrade, isMulti: true);
                if (result == DialogResult.Cancel) return;
                LoadDynData();
            };
            this.Load += (a, b) =>
            {
                Models.Default.SetGridStyle(dgvMaxP, InitRowHeight: 23, rowHeight: 25);
                Models.Default.SetGridCellFormatEvent(dgvMaxP, _count.UserID, _kaiStyle);
                SetHeight();

                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this);
            };
        }

        /// <summary>
        /// Columns come from the comma-separated weight grades when paper weight is checked,
        /// otherwise from a single column. A leading product Kai column is added only when that box
        /// is checked, and new cells default to "0".
        /// </summary>
        private void InitDGVHead()
        {
            List<string> lst;
            if (chkHasPaperWeight.Checked) lst = Models.Default.GetGradeFromTextBox(txtPpWeightGrade, "N", 200);
            else lst = new List<string> { "单折贴最多P数" };
            List<string> lst2 = new List<string>();
            if (chkHasProductKai.Checked) lst2.Add("产品开本");         
            Models.Default.GenerateGrid(dgvMaxP, D, lst2, lst, "0");
        }

        private void LoadDynData()
        {
            InitDGVHead();
            if (!chkHasProductKai.Checked)
            {
                SetHeight();
                return;
            }
            // When product Kai is checked, existing rows are replaced by one row per size grade
            // read from txtPdtKaiGrade, with "0" in the other cells. If no grades are found, one
            // blank row is kept so there is still a row to edit.
            DataTable dt = (DataTable)dgvMaxP.DataSource;
            dt.Rows.Clear();
            DataTable dt2 = new DataTable();
            //计算产品尺寸
            var lstSize = Models.Default.GetSizeGrade(txtPdtKaiGrade, Models.Default.GetUserSettingByUserID(_count.UserID).DicKaiProduct, true);
            dt2 = Models.Default.GetNewDataTable(dt2, lstSize);
            Models.Default.Copy(dt, dt2, "0");
            dt2.Dispose();
            if (dt.Rows.Count == 0)
                dt.Rows.Add();
            SetHeight();
        }

        private void SetHeight()
        {
            // Reads panAdvanced.Visible, so callers must set the final visibility first.
            Height = flpBasic.Height + (panAdvanced.Visible ? panAdvanced.Height : 0);
        }

        public void Event_RefreshVisible(object sender, bool refreshTable = false)
        {
            if (sender == chkHasProductKai || sender == chkHasPaperWeight)
            {
                // Advanced mode has no factors left when both boxes are cleared, so it is switched
                // off.
                if (!chkHasPaperWeight.Checked && !chkHasProductKai.Checked)
                    chkHasHigh.Checked = false;
            }
            chkHasHigh.Visible = chkHasMaxPQty.Checked;
            txtMaxPQty.Enabled = chkHasMaxPQty.Checked && !chkHasHigh.Checked;

            // The panel stays shown while the grid is rebuilt, and its real visibility is set only
            // afterwards, before the last SetHeight call.
            panAdvanced.Visible = true;
            panDGV.Visible = chkHasHigh.Checked && (chkHasPaperWeight.Checked || chkHasProductKai.Checked);
            panPpWeightGrade.Visible = chkHasPaperWeight.Checked;
            panProductKai.Visible = chkHasProductKai.Checked;
            if (refreshTable)
                LoadDynData();

            panAdvanced.Visible = chkHasMaxPQty.Checked && chkHasHigh.Checked;
            SetHeight();
        }

        /// <summary>
        /// 获取当前P数的档数
        /// </summary>
        public static List<int> GetFee(int p,SizeF pdtKai,double weight,DataTable M,DataTable D)
        {
            List<int> lstFee = new List<int>();
            try
            {
                // Folds for one signature are ceil(log2(subP)) - 1, floored at 0. For example, 16
                // gives 3, 12 gives ceil(3.58) - 1 = 3, and 1 gives 0.
                Func<int, int> GetStackFee = subP =>
                {
                    int n = (int)(Math.Ceiling(Math.Log(subP, 2)) - 1);
                    return Math.Max(0, n);//补充说明：此处得到的是P数对应的档数，但实际上这里相当于提成的倍数，所以如果是非折贴项目，则其实对些值没什么影响最少，也应该就是0  
                };

                if (!M.GetB("HasMaxPQty"))//没有最大P数的话，就取当前计算出来的P数做为最大P数
                {
                    lstFee.Add(GetStackFee(p));
                    return lstFee;
                }

                int maxP = M.GetI("MaxPQty");

                // In advanced mode, j is the column for the weight's grade; when the Kai column
                // occupies column 0 (D0), j is shifted by one and the row is chosen by matching
                // D0, with quotes escaped. If no row matches, MaxPQty stays the limit, and without
                // Kai the first row is used.
                if (M.GetB("HasHigh"))
                {
                    int j = 0;
                    if (M.GetB("HasPaperWeight"))
                        j = Models.Default.GetIndex(weight, Models.Default.GetGrade(M.GetS("PpWeightGrade")));
                    if (M.GetB("HasProductKai"))
                    {
                        j++;
                        var lstKaiProducts = Models.Default.GetFormatLstFromInputStr(M.GetS("PdtKaiGrade"), Models.Default.GetUserSettingByUserID(Models.Default.QuotCount.UserID).DicKaiProduct);
                        //取产品开本
                        var kaiProduct = Models.Default.GetKai(pdtKai, lstKaiProducts);
                        var drs = D.Select("D0='" + (kaiProduct ?? "").Replace("'", "''") + "'");
                        if (drs.Count() > 0)
                            maxP = ExpondFunc.ToInt(drs[0][j].ToString());
                    }
                    else
                        maxP = ExpondFunc.ToInt(D.Rows[0][j].ToString());
                }

                // A zero limit means no split, so the whole P count is one signature.
                if (maxP == 0)
                {
                    lstFee.Add(GetStackFee(p));
                    return lstFee;
                }

                // Example: p = 40 and maxP = 16 give num 2 and mod 8, so the result is [3, 3, 2].
                int num = p / maxP;//总共
                int mod = p % maxP;//单拼

                //循环加每一档
                for (int i = 0; i < num; i++)
                    lstFee.Add(GetStackFee(maxP));

                //如果还有单拼
                if (mod > 0)
                    lstFee.Add(GetStackFee(mod));
                return lstFee;
            }
            catch
            {
                // Any failure, including a bad column index, is reported as this one
                // ArgumentException.
                throw new ArgumentException("手数计算出错！");
            }
        }

        public void EndEdit()
        {
            // Commits a cell still being edited, so its value is in the bound table before it is
            // read.
            dgvMaxP.EndEdit();
        }
    }
}
