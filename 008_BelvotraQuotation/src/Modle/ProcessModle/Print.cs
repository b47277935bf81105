using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    /// <summary>
    /// The print process (catalog gp01, machines gs0101). Here: how the colours of one side are
    /// split into passes of a machine.
    /// </summary>
    public partial class Print : BaseProcess
    {
        /// <summary>The table of a print machine's setting (MaxColor, Splitable, ...).</summary>
        public const string Print_M = "Print_M";

        /// <summary>The machine's setting: one row, a column per box of the editor.</summary>
        private readonly DataTable M = new DataTable();
        /// <summary>The editor's boxes by the column they show.</summary>
        private readonly Dictionary<string, Control> _boxes = new Dictionary<string, Control>();

        /// <summary>
        /// The editor of a print machine: a box for each value of Print_M that the machine check
        /// and the fee read; a new machine (name "-1") takes the name typed in.
        /// </summary>
        public Print()
        {
            var pan = new TableLayoutPanel { Name = "panPrint", Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2, Padding = new Padding(10) };
            M.Rows.Add();
            EventHandler changed = (s, e) => IsEditting = true;
            Action<string, string, string> row = (text, col, value) =>
            {
                Control box = col == "Splitable" ? new CheckBox { AutoSize = true } : (Control)new TextBox { Width = 160 };
                if (col != "Splitable" && col != "Papers") InputFormatMgr.BindingKeyPress(box, DigitType.UFloat);
                box.Name = (box is CheckBox ? "chk" : "txt") + col;
                box.TextChanged += changed;
                if (box is CheckBox) ((CheckBox)box).CheckedChanged += changed;
                M.Columns.Add(col);
                M.Rows[0][col] = value;
                _boxes.Add(col, box);
                pan.Controls.Add(new Label { Text = text, AutoSize = true, Anchor = AnchorStyles.Left });
                pan.Controls.Add(box);
            };
            row("（2）色组数：", "MaxColor", "4");
            row("色数超过色组时分次印刷：", "Splitable", "True");
            row("（3）最大上机宽(mm)：", "MaxW", "0");
            row("最大上机高(mm)：", "MaxH", "0");
            row("最小上机宽(mm)：", "MinW", "0");
            row("最小上机高(mm)：", "MinH", "0");
            row("最小克重(g)：", "MinWeight", "0");
            row("最大克重(g)：", "MaxWeight", "0");
            row("可印纸类(逗号分隔，空为不限)：", "Papers", "");
            row("（4）印版单价(元/块)：", "PlatePrice", "0");
            row("印工单价(元/色/千张)：", "PrintPrice", "0");
            row("损耗(张/色)：", "Loss", "0");
            Controls.Add(pan);
            // Docked below the name line.
            pan.BringToFront();
            Load += (s, e) =>
            {
                BaseLoad();
                txtName.ReadOnly = !IsNew;
                if (IsNew) txtName.Text = string.Empty;
                Tables = new[] { M };
                Models.Default.SetTablesName(Tables, new[] { Print_M });
                if (!IsNew) btnRead_Click(null, null);
                else { DoAfterLoadM(); TablesBindingEditting(); }
            };
        }

        /// <summary>The boxes show the setting.</summary>
        protected override void DoAfterLoadM()
        {
            foreach (var kv in _boxes)
            {
                if (kv.Value is CheckBox) ((CheckBox)kv.Value).Checked = M.GetB(kv.Key);
                else kv.Value.Text = M.GetS(kv.Key);
            }
        }

        /// <summary>The setting takes the boxes; a new machine is saved under the name typed in.</summary>
        protected override void DoSubmitChanges()
        {
            foreach (var kv in _boxes)
                M.Rows[0][kv.Key] = kv.Value is CheckBox ? ((CheckBox)kv.Value).Checked.ToString() : kv.Value.Text;
            if (IsNew && txtName.Text.Trim().Length > 0) ProcessName = txtName.Text.Trim();
        }

        /// <summary>
        /// The passes that print the colours (process colours, spot colours) on a machine with
        /// maxColor units: all in one pass when they fit or may not be split; else pass by pass,
        /// process colours first, then the spot colours one plate each (baseAlone: no pass mixes
        /// process and spot colours).
        /// </summary>
        public static List<Tuple<int, List<PrintColor>>> SplitColorBeforePrintFee(int maxColor, bool splitable, Tuple<int, List<PrintColor>> color, bool baseAlone)
        {
            var spots = color.Item2 ?? new List<PrintColor>();
            int plates = color.Item1 + spots.Sum(x => x.ToPlate);
            var res = new List<Tuple<int, List<PrintColor>>>();
            if (plates <= maxColor || !splitable || maxColor <= 0)
            {
                res.Add(Tuple.Create(color.Item1, spots.ToList()));
                return res;
            }
            int baseLeft = color.Item1;
            var spotLeft = new Queue<PrintColor>(spots.SelectMany(x => x.Split()));
            while (baseLeft > 0 || spotLeft.Count > 0)
            {
                int b = Math.Min(baseLeft, maxColor);
                baseLeft -= b;
                var pass = new List<PrintColor>();
                if (!(baseAlone && b > 0))
                    while (b + pass.Count < maxColor && spotLeft.Count > 0) pass.Add(spotLeft.Dequeue());
                res.Add(Tuple.Create(b, pass));
            }
            return res;
        }

        /// <summary>
        /// Whether the machine whose setting is printDS (its Print_M: MaxColor, MinWeight,
        /// MaxWeight, Papers, MaxW x MaxH, MinW x MinH; 0 or blank: no limit) can print colors
        /// colour plates on this paper; focus is the largest sheet it takes, zip the smallest, and
        /// reason tells why not.
        /// </summary>
        public static bool VerifyMachine(DataSet printDS, int colors, string paperType, float paperWeight, System.Drawing.SizeF spread,
            out System.Drawing.Size focus, out System.Drawing.Size zip, out string reason)
        {
            var m = printDS == null ? null : printDS.Tables[Print_M];
            focus = new System.Drawing.Size(m.GetI("MaxW") > 0 ? m.GetI("MaxW") : int.MaxValue, m.GetI("MaxH") > 0 ? m.GetI("MaxH") : int.MaxValue);
            zip = new System.Drawing.Size(m.GetI("MinW"), m.GetI("MinH"));
            reason = string.Empty;
            int maxColor = m.GetI("MaxColor");
            if (maxColor > 0 && colors > maxColor && !m.GetB("Splitable"))
                reason = string.Format("色数{0}超过印机色组{1}。", colors, maxColor);
            else if (m.GetD("MinWeight") > 0 && paperWeight < m.GetD("MinWeight") || m.GetD("MaxWeight") > 0 && paperWeight > m.GetD("MaxWeight"))
                reason = string.Format("纸张克重{0}不在印机范围[{1},{2}]内。", paperWeight, m.GetS("MinWeight"), m.GetS("MaxWeight"));
            else if (m.GetS("Papers").Length > 0 && !m.GetS("Papers").ToListEx(",").Contains(paperType))
                reason = string.Format("印机不能印刷[{0}]。", paperType);
            return reason.Length == 0;
        }

        /// <summary>The passes on the machine whose setting is printDS (its Print_M: MaxColor, Splitable).</summary>
        public static List<Tuple<int, List<PrintColor>>> SplitColorBeforePrintFee(DataSet printDS, Tuple<int, List<PrintColor>> color)
        {
            var m = printDS == null ? null : printDS.Tables[Print_M];
            return SplitColorBeforePrintFee(m.GetI("MaxColor"), m.GetB("Splitable"), color, false);
        }

        /// <summary>
        /// The fee of one pass (普色数 process colours and 专色数 spot colours) of 车头数量 sheets on the
        /// machine whose setting is ds's Print_M: plates at PlatePrice each (none with 不计印版费),
        /// PrintPrice per colour and started thousand sheets, and Loss waste sheets per colour.
        /// </summary>
        public static Dictionary<string, string> GetFee(string pName, DataSet ds, out string descStr, params Dictionary<string, object>[] input)
        {
            var m = ds.Tables[Print_M];
            int baseColor = input.GetValueFromDicts<int>("普色数", true);
            var spots = input.GetValueFromDicts<List<PrintColor>>("专色数") ?? new List<PrintColor>();
            int sheets = input.GetValueFromDicts<int>("车头数量", true);
            int plates = baseColor + spots.Sum(x => x.ToPlate);
            double plateFee = input.GetValueFromDicts<bool>("不计印版费") ? 0 : plates * m.GetD("PlatePrice");
            int thousands = (int)Math.Ceiling(sheets / 1000d);
            double printFee = plates * thousands * m.GetD("PrintPrice");
            var res = new Dictionary<string, string>
            {
                { "印色", baseColor + "+" + spots.Count },
                { "版数", plates.ToString() },
                { "版费", plateFee.ToString() },
                { "印工", printFee.ToString() },
                { "工费", (plateFee + printFee).ToString() },
                { "纸损", (plates * m.GetI("Loss")).ToString() },
                { "自翻版", input.GetValueFromDicts<bool>("自翻版").ToString() },
                { "最小上机宽度", m.GetS("MinW") },
                { "最小上机高度", m.GetS("MinH") }
            };
            descStr = GetCostExpressStr(res, true);
            return res;
        }

        /// <summary>"版费+印工", e.g. "版费4*100+印工4*10*80"; "=fee" after it when addEqual.</summary>
        public static string GetCostExpressStr(Dictionary<string, string> fee, bool addEqual)
        {
            return GetCostExpressFromFormular(fee, addEqual, string.Format("版费{0}+印工{1}", fee["版费"], fee["印工"]));
        }
    }
}
