using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The factor settings of the sub-settings (loss, start-up): the user ticks the factors a
    /// value depends on; the first ticked quantity factor makes the grid's column tiers, the other
    /// ticked factors its row heads, and a quotation's inputs pick the grid's cell.
    /// </summary>
    public partial class Models
    {
        /// <summary>Puts a tick box (and input) for each factor into the panel; gives each tick box with its input panel.</summary>
        public static Dictionary<CheckBox, Panel> GenerateFlPan(QuotCode count, Control panFactors, List<RefFactor> factors, EventHandler chk_Clicked)
        {
            var res = new Dictionary<CheckBox, Panel>();
            panFactors.Controls.Add(AddFactorChkInFlwPan(factors, chk_Clicked, count, res));
            return res;
        }

        /// <summary>The name of a factor's tick box and input (as AddFactorChkInFlwPan names them).</summary>
        private static string FactorCtrlName(RefFactor f)
        {
            return f.Mode == RefFactor.FactorMode.Grade ? f.Name + (string.IsNullOrWhiteSpace(f.Unit) ? "" : "[" + f.Unit + "]") : f.Name;
        }

        /// <summary>
        /// The factors ticked in the setting m, with what their inputs hold (the tiers of a
        /// quantity factor, the formats of a size, the groups of a grouped case): the first ticked
        /// quantity factor (else the first ticked one) gives the columns, the others the rows.
        /// </summary>
        public static void GetFixAndDynColumns(string userID, List<RefFactor> factors, DataTable m, out RefFactor? columnFactor, out List<RefFactor> rowFactors)
        {
            var chosen = new List<RefFactor>();
            foreach (var f0 in factors)
            {
                var f = f0;
                string name = FactorCtrlName(f);
                if (!m.GetB(name)) continue;
                string text = m.Columns.Contains("txt" + name) ? m.GetS("txt" + name) : "";
                if (f.Mode == RefFactor.FactorMode.Grade) f.GradeItems = Default.GetGrade(text);
                else if (f.Mode == RefFactor.FactorMode.Size || f.Mode == RefFactor.FactorMode.Case_Group) f.StringItems = text.ToListEx(f.Mode == RefFactor.FactorMode.Size ? "," : ";");
                chosen.Add(f);
            }
            var col = chosen.Where(x => x.Mode == RefFactor.FactorMode.Grade).Cast<RefFactor?>().FirstOrDefault() ?? chosen.Cast<RefFactor?>().FirstOrDefault();
            columnFactor = col;
            rowFactors = chosen.Where(x => col == null || x.Name != col.Value.Name).ToList();
        }

        /// <summary>The values a factor takes in the grid: tiers of a quantity, options of a case, formats of a size, groups of a grouped case.</summary>
        public List<string> GetFactorConditions(RefFactor f, string userID, bool isColumn)
        {
            switch (f.Mode)
            {
                case RefFactor.FactorMode.Grade:
                    var grades = f.GradeItems ?? new List<int>();
                    return Enumerable.Range(0, grades.Count + 1).Select(i => TierText(i, grades, f.Letter)).ToList();
                case RefFactor.FactorMode.Size:
                    var formats = GetFormatListFromKey(userID, f.Letter);
                    var ids = f.StringItems ?? new List<string>();
                    return formats.Where(x => ids.Count == 0 || ids.Contains(x.FormatID) || ids.Contains(x.FormatText)).Select(x => x.FormatText).Concat(new[] { "其它" }).ToList();
                case RefFactor.FactorMode.Case_Group:
                    return (f.StringItems ?? new List<string>()).Count > 0 ? f.StringItems : new List<string> { "默认" };
                default:
                    return f.StringItems ?? GetItemsFromKey(userID, f.Name);
            }
        }

        /// <summary>The grid value of an input for a factor: its tier, option, format or group.</summary>
        private string FactorValue(RefFactor f, string userID, Dictionary<string, object> input)
        {
            object v;
            if (!input.TryGetValue(f.Name, out v) || v == null) throw new ArgumentException("缺少参数：" + f.Name);
            switch (f.Mode)
            {
                case RefFactor.FactorMode.Grade:
                    return GetGradeDesc(Convert.ToDouble(v), f.GradeItems ?? new List<int>(), f.Letter);
                case RefFactor.FactorMode.Size:
                    var size = v is Size ? (SizeF)(Size)v : v is SizeF ? (SizeF)v : SizeF.Empty;
                    return GetKai(size, GetFormatListFromKey(userID, f.Letter).Where(x => GetFactorConditions(f, userID, false).Contains(x.FormatText)).ToList());
                case RefFactor.FactorMode.Case_Group:
                    var s = v.ToString();
                    return (f.StringItems ?? new List<string>()).FirstOrDefault(g => g.ToListEx(",").Contains(s)) ?? "默认";
                default:
                    return v.ToString();
            }
        }

        /// <summary>
        /// Finds the cell of the grid D that the inputs pick (rows by the row factors, the column
        /// tier by the column factor, colsPerTier values a tier) and hands its first column and its
        /// row to setFee; does nothing when the setting M has no factor grid.
        /// </summary>
        public static void CalcRefFactorsRes(string userID, DataTable M, DataTable D, Dictionary<string, object> input, List<RefFactor> factors, int colsPerTier, Action<int, DataRow> setFee)
        {
            RefFactor? colF;
            List<RefFactor> rowFs;
            GetFixAndDynColumns(userID, factors, M, out colF, out rowFs);
            if (colF == null || D == null || D.Rows.Count == 0) return;
            var rowValues = rowFs.Select(f => Default.FactorValue(f, userID, input)).ToList();
            var row = D.Rows.Cast<DataRow>().FirstOrDefault(r => rowValues.Select((v, i) => Convert.ToString(r[i]) == v).All(x => x));
            if (row == null) throw new ArgumentException("找不到对应的设置：" + string.Join(",", rowValues));
            var colValues = Default.GetFactorConditions(colF.Value, userID, true);
            int tier = Math.Max(0, colValues.IndexOf(Default.FactorValue(colF.Value, userID, input)));
            setFee(rowFs.Count + tier * colsPerTier, row);
        }
    }
}
