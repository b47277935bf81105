using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    /// <summary>
    /// The start-up part of a process setting (开机): a minimum run (有开机数量) and a start-up fee
    /// (有开机费), which is either a fixed charge added to the fee or the least fee charged, and
    /// may be set in the price grid instead (开机费随单价一起设置).
    /// </summary>
    public class SubStartBoardEx : Form
    {
        public static readonly string StartEx_M = "StartEx_M";
        public static readonly string StartEx_D = "StartEx_D";

        public DataTable M = new DataTable();
        public DataTable D = new DataTable();
        /// <summary>Told whether the start-up fee is now set in the price grid.</summary>
        public Action<bool> SetWithPrice = null;

        public Label LblTitle;
        private FlowLayoutPanel panBasic, panStartOption;
        private CheckBox chkStartBoard, chkHasStartBoard, chkIsStaticFee, chkMinPrintWithPrice;
        private TextBox txtStartBoardQty, txtHasStartBoardQty;
        private readonly QuotCode _count;

        /// <param name="sheetTarget">The minimum run counts printed sheets (else products).</param>
        /// <param name="hasStartFee">The start-up fee can be set.</param>
        /// <param name="withPriceOnly">The start-up fee is always set in the price grid.</param>
        public SubStartBoardEx(QuotCode count, Control form, bool sheetTarget, bool hasStartFee, bool withPriceOnly)
        {
            _count = count;
            InitializeComponent(sheetTarget);
            chkHasStartBoard.Visible = hasStartFee;
            if (withPriceOnly) { chkMinPrintWithPrice.Checked = true; chkMinPrintWithPrice.Enabled = false; }
            InputFormatMgr.BindingKeyPress(txtStartBoardQty, DigitType.UInt);
            InputFormatMgr.BindingKeyPress(txtHasStartBoardQty, DigitType.UFloat);
            chkStartBoard.Click += (a, b) => RefreshVisible();
            chkHasStartBoard.Click += (a, b) => { RefreshVisible(); chkOrLink_Click(a, b); };
            chkMinPrintWithPrice.Click += chkOrLink_Click;
            Load += (a, b) => Models.Default.GenerateAndBindTable(M, this);
        }

        private void InitializeComponent(bool sheetTarget)
        {
            LblTitle = new Label { Text = "开机：", AutoSize = true, Margin = new Padding(3, 6, 3, 0), Name = "LblTitle" };
            chkStartBoard = new CheckBox { Text = "有开机数量", Name = "chkStartBoard", Tag = "save", AutoSize = true };
            txtStartBoardQty = new TextBox { Name = "txtStartBoardQty", Tag = "save", Text = "3000", Width = 60 };
            chkHasStartBoard = new CheckBox { Text = "有开机费", Name = "chkHasStartBoard", Tag = "save", AutoSize = true };
            txtHasStartBoardQty = new TextBox { Name = "txtHasStartBoardQty", Tag = "save", Text = "500", Width = 60 };
            chkIsStaticFee = new CheckBox { Text = "开机费是一项固定费用", Name = "chkIsStaticFee", Tag = "save", AutoSize = true };
            chkMinPrintWithPrice = new CheckBox { Text = "开机费随单价一起设置", Name = "chkMinPrintWithPrice", Tag = "save", AutoSize = true };
            new ToolTip().SetToolTip(chkStartBoard, sheetTarget ? "低于开机数量的印张数按开机数量计价" : "低于开机数量的产品数量按开机数量计价");
            panStartOption = new FlowLayoutPanel { AutoSize = true, Visible = false, WrapContents = false };
            panStartOption.Controls.AddRange(new Control[] { txtHasStartBoardQty, chkIsStaticFee, chkMinPrintWithPrice });
            panBasic = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            panBasic.Controls.AddRange(new Control[] { LblTitle, chkStartBoard, txtStartBoardQty, chkHasStartBoard, panStartOption });
            FormBorderStyle = FormBorderStyle.None;
            AutoSize = true;
            Size = new Size(700, 30);
            Controls.Add(panBasic);
            txtStartBoardQty.Visible = false;
        }

        /// <summary>Shows the options of what is switched on.</summary>
        public void RefreshVisible()
        {
            txtStartBoardQty.Visible = chkStartBoard.Checked;
            panStartOption.Visible = chkHasStartBoard.Checked;
            txtHasStartBoardQty.Enabled = !chkMinPrintWithPrice.Checked;
        }

        /// <summary>Tells the editor whether the start-up fee is set in its price grid.</summary>
        public void chkOrLink_Click(object sender, EventArgs e)
        {
            txtHasStartBoardQty.Enabled = !chkMinPrintWithPrice.Checked;
            if (SetWithPrice != null) SetWithPrice(chkHasStartBoard.Checked && chkMinPrintWithPrice.Checked);
        }

        /// <summary>The start-up fee cannot be set in the price grid.</summary>
        public void NoStartWithPrice()
        {
            chkMinPrintWithPrice.Checked = false;
            chkMinPrintWithPrice.Visible = false;
        }

        public void EndEdit()
        {
            Validate();
        }

        /// <summary>Whether a saved setting has a start-up fee set by factors (high setting).</summary>
        public static bool HasStartFeeHighSetting(string startM)
        {
            return ExpondFunc.GetValueFromDBDetail(startM, "HasStartBoard").ToBool() && ExpondFunc.GetValueFromDBDetail(startM, "HasHigh").ToBool();
        }

        /// <summary>The start-up fee of the setting (0 without one).</summary>
        public static double GetFee(string parentForm, Dictionary<string, object> input, DataTable M, DataTable D)
        {
            return M.GetB("HasStartBoard") ? M.GetD("HasStartBoardQty") : 0;
        }

        /// <summary>
        /// Applies the start-up fee to the fee: a fixed start-up fee is added; otherwise the fee is
        /// at least the start-up fee.
        /// </summary>
        public static void DealStartBoardLogic(DataTable M, double startFee, ref Dictionary<string, string> res, ref double fee, ref StringBuilder sb)
        {
            if (!M.GetB("HasStartBoard")) return;
            if (M.GetB("IsStaticFee"))
            {
                fee += startFee;
                sb.AppendFormat("\r\n加开机费{0}，工费={1}", startFee, fee);
            }
            else if (fee < startFee)
            {
                sb.AppendFormat("\r\n工费{0}低于开机费{1}，按开机费计", fee, startFee);
                fee = startFee;
                res["低于开机费"] = true.ToString();
            }
        }

        /// <summary>As above, after adding the board fee boardFee to the fee.</summary>
        public static void DealStartBoardLogic(DataTable M, double boardFee, double startFee, ref Dictionary<string, string> res, ref double fee, ref StringBuilder sb)
        {
            fee += boardFee;
            sb.AppendFormat("\r\n加版费{0}，工费={1}", boardFee, fee);
            DealStartBoardLogic(M, startFee, ref res, ref fee, ref sb);
        }
    }
}
