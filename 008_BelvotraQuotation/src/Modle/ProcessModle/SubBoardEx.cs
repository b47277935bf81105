/*
 * Edits the board-fee settings and computes the fee from them. The constructor sets input filters
 * and click handlers. The Load handler shows either the sheet-kai option or the area option,
 * passes M and the form to Models.Default, and builds the price grid. Event_RefreshVisible and
 * InitBoardFeeData keep panel visibility, the grid rows and the form height in step as the boxes
 * change. The static GetFee reads a settings table M and a price table D and returns a unit price
 * and a repeat count. It reports its steps through the static Msg only while tracking is on.
 */
using System;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    public partial class SubBoardEx : Form
    {
        public static readonly string BoardEx_M = "BoardEx_M";
        public static readonly string BoardEx_D = "BoardEx_D";
        /// <summary>
        /// Settings row that GetFee reads through the keys HasBoardFee, BoardUnitPrice,
        /// RepeatBoard, HasHigh and others; D holds the per-grade prices.
        /// </summary>
        public DataTable M = new DataTable();
        public DataTable D = new DataTable();

        /// <summary>
        /// Static, so every instance and the static GetFee format kai values in the same style.
        /// </summary>
        private static KaiStyle _kaiStyle = KaiStyle.KaiSheet;
        /// <summary>
        /// Static and shared by all callers, so it holds only the message of the most recent GetFee
        /// call made while tracking was on.
        /// </summary>
        public static string Msg = "";
        private ServiceReference.QuotCode _count;
        private bool _kaiOrArea = true;

        /// <summary>
        /// The private constructor runs first and sets the Load handler, which reads _kaiOrArea
        /// only when the form loads, after this assignment.
        /// </summary>
        public SubBoardEx(ServiceReference.QuotCode count, bool kaiOrArea) : this(count)
        {
            _kaiOrArea = kaiOrArea;
        }

        private SubBoardEx(ServiceReference.QuotCode count)
        {
            InitializeComponent();
            _count = count;
            txtSheetKaiGrade.FuncGetTextFromKey =
                x => Models.Default.GetFormatTextFromFormatID(x, _count.UserID, _kaiStyle);

            InputFormatMgr.BindingKeyPress(txtBoardUnitPrice, DigitType.UFloat);
            InputFormatMgr.BindingKeyPress(txtBoardFeeZero, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtRepeatBoard, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtAreaGrade, DigitType.UInt, ",", null);
            dgvBoardFee.EditingControlShowing += (a, b) => InputFormatMgr.BindingKeyPress(b.Control, DigitType.UFloat);
            chkHasBoardFeeZero.Click += (a, b) => Event_RefreshVisible(a);
            chkHasRepeatBoard.Click += (a, b) => Event_RefreshVisible(a);
            chkHasBoardFee.Click += (a, b) => Event_RefreshVisible(a);
            chkHasHigh.Click += (a, b) => Event_RefreshVisible(a);
            chkBoardWithKai.Click += (a, b) => Event_RefreshVisible(a, true);
            chkBoardWithArea.Click += (a, b) => Event_RefreshVisible(a, true);
            linkAreaGrade.LinkClicked += (a, b) => InitBoardFeeData();
            linkSheetKai.LinkClicked += (a, b) =>
            {
                // The dialog edits txtSheetKaiGrade; on Cancel the grid is left as it was.
                var result = ChooseFromList.ShowDialogEx("选择印张开度",
                    Models.Default.GetUserSettingByUserID(_count.UserID).DicKaiSheet, txtSheetKaiGrade, 70, true);
                if (result == DialogResult.Cancel) return;
                InitBoardFeeData();
            };
            this.Load += (a, b) =>
            {
                chkBoardWithArea.Text = "总加工面积M [单位:c㎡]";
                // Each chained assignment gives one value to all its targets, so exactly one of
                // the two relation options is shown and checked, matching _kaiOrArea.
                chkBoardWithKai.Checked = chkBoardWithKai.Visible = panSheetKai.Enabled = panSheetKai.Visible = _kaiOrArea;
                chkBoardWithArea.Checked = chkBoardWithArea.Visible = panAreaGrade.Enabled = panAreaGrade.Visible = !_kaiOrArea;
                // This runs before InitBoardFeeData, so the grid is built from the box and text
                // values as they stand after this call.
                Models.Default.GenerateAndBindTable(M, this);
                Models.Default.SetGridStyle(dgvBoardFee, 5, 25);
                Models.Default.SetGridCellFormatEvent(dgvBoardFee, _count.UserID, _kaiStyle);
                InitBoardFeeData();
                SetHeight();

                Models.Default.SetInstructionControl(this);
                Models.Default.SetManageInstructionBtn(this, null, 20, 0);
            };
        }

        private void SetHeight()
        {
            // For example, with the advanced panel hidden the height is the basic row alone, so
            // the borderless form shrinks to one line.
            Height = panBasic.Height + (panAdvance.Visible ? panAdvance.Height : 0);
        }

        private void InitBoardFeeData()
        {
            var cols = new List<String>();
            // Adds a key column only when the option for the current mode is checked; otherwise
            // the grid has the price column alone.
            if (_kaiOrArea && chkBoardWithKai.Checked)
                cols.Add("印张开度");
            else if (!_kaiOrArea && chkBoardWithArea.Checked)
                cols.Add("总加工面积");

            Models.Default.GenerateGrid(dgvBoardFee, D, cols, new List<String> { "每版单价（元）" }, "50");
            var dtv = (DataTable)dgvBoardFee.DataSource;
            // The grid's table is emptied and refilled from the current grade text, so rows typed
            // earlier are replaced.
            dtv.Rows.Clear();

            var data = new DataTable();
            if (_kaiOrArea)
            {
                var lst = Models.Default.GetSizeGrade(txtSheetKaiGrade, Models.Default.GetUserSettingByUserID(_count.UserID).DicKaiSheet, true);
                data = Models.Default.GetNewDataTable(data, lst);
            }
            else
                data = Models.Default.GetNewDataTable(data, Models.Default.GetGradeFromTextBox(txtAreaGrade, "M", 3000));
            Models.Default.Copy(dtv, data, "0"); ;
            // Keeps at least one row so a price can still be entered when the grade text yields
            // none.
            if (dtv.Rows.Count == 0) dtv.Rows.Add();
            SetHeight();
        }

        public void Event_RefreshVisible(object sender, bool refreshTable = false)
        {
            // Advanced pricing needs a kai or area key, so unticking both relation boxes also
            // clears chkHasHigh.
            if (sender == chkBoardWithArea || sender == chkBoardWithKai)
                if (!chkBoardWithArea.Checked && !chkBoardWithKai.Checked)
                    chkHasHigh.Checked = false;

            panBoard.Visible = chkHasBoardFee.Checked;
            txtBoardUnitPrice.Enabled = !chkHasHigh.Checked;
            txtBoardFeeZero.Enabled = chkHasBoardFeeZero.Checked;
            txtRepeatBoard.Enabled = chkHasRepeatBoard.Checked;

            // The price grid shows only when board fee and advanced are on and a relation is
            // chosen.
            panAdvance.Visible = chkHasBoardFee.Checked && chkHasHigh.Checked;
            panAreaGrade.Visible = chkBoardWithArea.Checked;
            panSheetKai.Visible = chkBoardWithKai.Checked;
            panDGV.Visible = chkHasBoardFee.Checked && chkHasHigh.Checked && (chkBoardWithKai.Checked || chkBoardWithArea.Checked);
            // Only the relation boxes pass true, because only they change the grid's key column.
            if(refreshTable)
                InitBoardFeeData();
            SetHeight();
        }

        /// <summary>
        /// Returns (unit price, repeat count). Both are 0 when there is no board fee or when
        /// sheetQty reaches the BoardFeeZero threshold. Any exception inside comes back as an
        /// ArgumentException.
        /// </summary>
        public static Tuple<double, int> GetFee(int sheetQty, Size sheetSize, double area, DataTable M, DataTable D)
        {
            try
            {
                if (_IsTrack) Msg = "";
                if (!M.GetB("HasBoardFee"))
                {
                    if (_IsTrack) Msg = "无版费";
                    return Tuple.Create(0.0, 0);
                }

                if (M.GetB("HasBoardFeeZero") && sheetQty >= M.GetI("BoardFeeZero"))
                {
                    if (_IsTrack) Msg = string.Format("车头数量已达{0}以上，版费不计", M.GetI("BoardFeeZero"));
                    return Tuple.Create(0.0, 0);
                }

                var unitPrice = M.GetD("BoardUnitPrice");
                // For example, sheetQty 25000 with RepeatBoard 10000 gives Ceiling(2.5) = 3;
                // without the option the count is 1.
                var repeatBoard = M.GetB("HasRepeatBoard")
                    ? Math.Ceiling(sheetQty / M.GetF("RepeatBoard"))
                    : 1;

                bool BoardWithKai = M.GetB("BoardWithKai");
                bool BoardWithArea = M.GetB("BoardWithArea");
                // Without advanced pricing, or with neither relation set, the base unit price is
                // used.
                if (!M.GetB("HasHigh") || !(BoardWithKai ? true : BoardWithArea))
                    return Tuple.Create(unitPrice, (int)repeatBoard);

                var condition = "";
                // If both flags are set, the kai branch wins.
                if (BoardWithKai)
                {
                    var formatLst = Models.Default.GetFormatLstFromInputStr(
                        M.GetS("SheetKaiGrade"),
                        Models.Default.GetUserSettingByUserID(Models.Default.QuotCount.UserID).DicKaiSheet);
                    var sheetKai = Models.Default.GetKai(sheetSize, formatLst);
                    if (_IsTrack) Msg = string.Format("印张开度归属：[{0}]", sheetKai);
                    condition = string.Format("D0='{0}'", sheetKai);
                }
                else if (BoardWithArea)
                {
                    var Grlst = Models.Default.GetGrade(M.GetS("AreaGrade"));
                    var Grade = Models.Default.GetGradeDesc(area, Grlst, "M");
                    condition = string.Format("D0='{0}'", Grade);
                }

                // Column 0 holds the grade key and column 1 the price. With no match the base
                // price from M is kept.
                var drs = D.Select(condition);
                if (drs.Count() >= 1)
                    unitPrice = drs[0][1].ToString().ToDouble();
                else
                {
                    if (_IsTrack) Msg = string.Format("找不到所属{0}的配置信息，版费按默认", BoardWithKai ? "开度" : "面积");
                }
                return Tuple.Create(unitPrice, (int)repeatBoard);
            }
            catch
            {
                throw new ArgumentException("版费计算出错！");
            }
        }

        /// <summary>
        /// Read fresh on each call, so a change to Models.IsTrack applies to the next GetFee.
        /// </summary>
        private static bool _IsTrack { get { return Models.IsTrack; } }

        public void EndEdit()
        {
            // Commits a cell still being edited, so callers can run it before they read the grid's
            // data.
            dgvBoardFee.EndEdit();
        }
    }
}
