using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    /// <summary>
    /// The price adjustment of a process setting (价格高级设置): for an input value of the
    /// quotation (such as 彩盒特殊工艺 = 烫金) the unit price, the start-up fee and the board fee
    /// (what is ticked) are raised by a percentage and an amount, or replaced by a fixed value.
    /// </summary>
    public class SubPrice : Form
    {
        public static readonly string Price_M = "Price_M";
        public static readonly string Price_D = "Price_D";
        /// <summary>The columns of the adjustment rows.</summary>
        private static readonly string[] Cols = { "Factor", "Value", "Percent", "Add", "Fixed" };

        public DataTable M = new DataTable();
        public DataTable D = new DataTable();
        public Label lblTitle;
        public CheckBox chkBoardFee;
        private CheckBox chkHasPrice, chkPrice, chkStartBoard;
        private DataGridView dgvAdjust;
        private readonly QuotCode _count;

        public SubPrice(QuotCode count, object form)
        {
            _count = count;
            foreach (var c in Cols) D.Columns.Add(c);
            lblTitle = new Label { Text = "价格高级设置：", AutoSize = true, Margin = new Padding(3, 6, 3, 0), Name = "lblTitle" };
            chkHasPrice = new CheckBox { Text = "有价格调整", Name = "chkHasPrice", Tag = "save", AutoSize = true };
            chkPrice = new CheckBox { Text = "调整单价", Name = "chkPrice", Tag = "save", AutoSize = true, Checked = true };
            chkStartBoard = new CheckBox { Text = "调整开机费", Name = "chkStartBoard", Tag = "save", AutoSize = true };
            chkBoardFee = new CheckBox { Text = "调整版费", Name = "chkBoardFee", Tag = "save", AutoSize = true };
            var top = new FlowLayoutPanel { Dock = DockStyle.Top, AutoSize = true, WrapContents = false };
            top.Controls.AddRange(new Control[] { lblTitle, chkHasPrice, chkPrice, chkStartBoard, chkBoardFee });
            dgvAdjust = new DataGridView { Dock = DockStyle.Top, Height = 120, Name = "dgvAdjust", AutoGenerateColumns = false, Visible = false };
            var heads = new[] { "影响因素", "取值", "上浮%", "上浮值", "固定值" };
            for (int i = 0; i < Cols.Length; i++)
                dgvAdjust.Columns.Add(new DataGridViewTextBoxColumn { Name = Cols[i], HeaderText = heads[i], DataPropertyName = Cols[i] });
            dgvAdjust.DataSource = D;
            FormBorderStyle = FormBorderStyle.None;
            AutoSize = true;
            Size = new Size(700, 30);
            Controls.Add(dgvAdjust);
            Controls.Add(top);
            chkHasPrice.Click += (a, b) => ReadXml();
            Load += (a, b) => Models.Default.GenerateAndBindTable(M, this);
        }

        /// <summary>Shows what the setting read into the tables.</summary>
        public void ReadXml()
        {
            foreach (var c in Cols) if (!D.Columns.Contains(c)) D.Columns.Add(c);
            dgvAdjust.Visible = chkHasPrice.Checked;
        }

        public void EndEdit()
        {
            dgvAdjust.EndEdit();
        }

        /// <summary>Whether a saved setting adjusts prices.</summary>
        public static bool HasPriceAdjustment(string priceM)
        {
            return ExpondFunc.GetValueFromDBDetail(priceM, "HasPrice").ToBool();
        }

        private static double? Number(object v)
        {
            var s = v == null || v == DBNull.Value ? "" : v.ToString().Trim();
            if (s.Length == 0) return null;
            return s.ToDouble();
        }

        private static bool Same(object input, object value)
        {
            var a = Convert.ToString(input, CultureInfo.InvariantCulture);
            var b = Convert.ToString(value, CultureInfo.InvariantCulture);
            double x, y;
            if (double.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out x) && double.TryParse(b, NumberStyles.Float, CultureInfo.InvariantCulture, out y)) return x == y;
            return (a ?? "").Split(',').Any(v => v.Like(b));
        }

        /// <summary>
        /// The adjustment for the inputs: raise percentage, raise amount, fixed value (null where
        /// not set); the last row whose factor and value match the inputs counts.
        /// </summary>
        public static double?[] GetFee(Dictionary<string, object> input, DataTable M, DataTable D)
        {
            var res = new double?[3];
            if (M == null || !M.GetB("HasPrice") || D == null) return res;
            foreach (DataRow row in D.Rows)
            {
                if (!D.Columns.Contains("Factor")) break;
                object v;
                if (!input.TryGetValue(Convert.ToString(row["Factor"]), out v) || !Same(v, row["Value"])) continue;
                res[0] = Number(row["Percent"]);
                res[1] = Number(row["Add"]);
                res[2] = Number(row["Fixed"]);
            }
            return res;
        }
    }
}
