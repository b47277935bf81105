using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The tables behind the setting screens: a screen's saved controls bound to one row of its M
    /// table, price grids bound to its D table, and the quantity tiers ("grades") of the prices.
    /// </summary>
    public partial class Models
    {
        #region grid look
        private const int _fixMinWidth = 60;
        private const int _dynMinWidth = 80;
        /// <summary>The column type text that makes a link column.</summary>
        private const string preLink = "Link";
        private static readonly DataGridViewCellStyle CellStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter };
        private static readonly DataGridViewCellStyle CellLinkStyle = new DataGridViewCellStyle { Alignment = DataGridViewContentAlignment.MiddleCenter, ForeColor = Color.Blue };

        /// <summary>A grid of the setting screens: no added rows, rows InitRowHeight high, the header rowHeight high.</summary>
        public void SetGridStyle(DataGridView grid, int InitRowHeight, int rowHeight)
        {
            int headHeight = rowHeight;
            rowHeight = InitRowHeight;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.AllowUserToResizeRows = false;
            grid.RowHeadersVisible = false;
            grid.RowTemplate.Height = rowHeight;
            grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            grid.ColumnHeadersHeight = headHeight;
            grid.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
        }

        /// <summary>
        /// Builds the grid's columns anew on dt: first the read-only dynCols (the row heads, D0,
        /// D1, ...), then the editable fixCols (F0, F1, ...); values of columns that stay keep what
        /// they held, new ones start as defaultV.
        /// </summary>
        public void GenerateGrid(DataGridViewEx grid, DataTable dt, List<string> dynCols, List<string> fixCols, string defaultV = "0")
        {
            var old = dt.Rows.Cast<DataRow>().Select(r => dt.Columns.Cast<DataColumn>().ToDictionary(c => c.ColumnName, c => r[c])).ToList();
            grid.DataSource = null;
            grid.Columns.Clear();
            dt.Rows.Clear();
            dt.Columns.Clear();
            AddColumnsToGridview(grid, dt, null, dynCols, defaultV);
            AddColumnsToGridview(grid, dt, fixCols, null, defaultV);
            for (int r = 0; r < old.Count; r++)
            {
                if (dt.Rows.Count <= r) dt.Rows.Add(dt.Columns.Cast<DataColumn>().Select(c => (object)defaultV).ToArray());
                foreach (DataColumn c in dt.Columns)
                {
                    object v;
                    if (old[r].TryGetValue(c.ColumnName, out v) && v != null && v != DBNull.Value) dt.Rows[r][c] = v;
                }
            }
            grid.AutoGenerateColumns = false;
            grid.DataSource = dt;
        }
        #endregion

        #region a screen's values in its tables
        /// <summary>
        /// Gives M one text column per saved control of the screen (Tag "save...": a text box,
        /// check box, combo box or radio button; the column is its name less its three-letter
        /// prefix, such as txtPartQty -> PartQty) and one row, and binds each control to its
        /// column. Screens inside the screen keep their own.
        /// </summary>
        public void GenerateAndBindTable(DataTable M, Control form)
        {
            if (M.Rows.Count == 0) M.Rows.Add();
            foreach (var ctrl in SavedControls(form))
            {
                // A factor's input has the name of its tick box, so it keeps its whole name.
                string col = M.Columns.Contains(ctrl.Name.Substring(3)) ? ctrl.Name : ctrl.Name.Substring(3);
                if (M.Columns.Contains(col)) continue;
                M.Columns.Add(col);
                string prop = ctrl is CheckBox || ctrl is RadioButton ? "Checked" : "Text";
                M.Rows[0][col] = prop == "Checked" ? ((bool)ctrl.GetType().GetProperty(prop).GetValue(ctrl, null)).ToString() : ctrl.Text;
                var binding = new Binding(prop, M, col, true, DataSourceUpdateMode.OnPropertyChanged);
                if (prop == "Checked")
                {
                    binding.Format += (s, e) => e.Value = (e.Value as string).ToBool();
                    binding.Parse += (s, e) => e.Value = e.Value.ToString();
                }
                ctrl.DataBindings.Add(binding);
            }
        }

        private static IEnumerable<Control> SavedControls(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                if (c is Form) continue;
                if (c.Name != null && c.Name.Length > 3 && (c is TextBox || c is CheckBox || c is ComboBox || c is RadioButton)
                    && Belvotra.PackMage.Common.DataTableAndControl.IsSaved(c))
                    yield return c;
                foreach (var sub in SavedControls(c)) yield return sub;
            }
        }

        /// <summary>Names the tables as they are saved (names[i] for tables[i]).</summary>
        public void SetTablesName(DataTable[] tables, string[] names)
        {
            for (int i = 0; i < tables.Length && i < names.Length; i++) tables[i].TableName = names[i];
        }

        /// <summary>The screen's number boxes select their text when entered, so typing replaces it.</summary>
        public void SetTextBox(Control form)
        {
            foreach (var box in SavedControls(form).OfType<TextBox>())
                box.Enter += (s, e) => ((TextBox)s).SelectAll();
        }

        /// <summary>
        /// Puts the rows of src into dest, column by column in order (dest gets as many rows as
        /// src); dest's further columns keep their values, or get defaultV when given.
        /// </summary>
        public void Copy(DataTable dest, DataTable src, string defaultV = null)
        {
            for (int r = 0; r < src.Rows.Count; r++)
            {
                if (dest.Rows.Count <= r) dest.Rows.Add();
                for (int c = 0; c < dest.Columns.Count; c++)
                {
                    object v = c < src.Columns.Count ? src.Rows[r][c] : null;
                    if (v == null || v == DBNull.Value)
                    {
                        if (defaultV == null || (dest.Rows[r][c] != null && dest.Rows[r][c] != DBNull.Value)) continue;
                        v = defaultV;
                    }
                    dest.Rows[r][c] = v;
                }
            }
        }

        /// <summary>
        /// The rows of dt combined with each of items: a new table with dt's columns and one more,
        /// holding every row of dt once for each item (items alone when dt has no rows).
        /// </summary>
        public DataTable GetNewDataTable(DataTable dt, List<string> items)
        {
            var res = dt == null ? new DataTable() : dt.Clone();
            var col = res.Columns.Add("C" + res.Columns.Count);
            var rows = dt == null || dt.Rows.Count == 0 ? new List<object[]> { new object[res.Columns.Count - 1] } : dt.Rows.Cast<DataRow>().Select(x => x.ItemArray).ToList();
            foreach (var row in rows)
                foreach (var item in items ?? new List<string>())
                {
                    var r = res.NewRow();
                    for (int i = 0; i < row.Length; i++) r[i] = row[i];
                    r[col] = item;
                    res.Rows.Add(r);
                }
            return res;
        }
        #endregion

        #region quantity tiers
        /// <summary>The tier limits written in a text, such as "3000,10000", in rising order.</summary>
        public List<int> GetGrade(string text)
        {
            return (text ?? "").ToListEx(",").Select(x => x.ToInt()).Where(x => x > 0).Distinct().OrderBy(x => x).ToList();
        }

        /// <summary>The tier of a value: how many limits it reaches (0 below the first).</summary>
        public int GetIndex(double value, List<int> grades)
        {
            return grades.Count(x => value >= x);
        }

        /// <summary>The text of a tier: letter &lt; first limit, first &lt;= letter &lt; next, ..., letter &gt;= last.</summary>
        private static string TierText(int index, List<int> grades, string letter)
        {
            if (grades.Count == 0) return letter;
            if (index == 0) return string.Format("{0}<{1}", letter, grades[0]);
            if (index >= grades.Count) return string.Format("{0}≥{1}", letter, grades[grades.Count - 1]);
            return string.Format("{0}≤{1}<{2}", grades[index - 1], letter, grades[index]);
        }

        /// <summary>The text of the tier a value falls in.</summary>
        public string GetGradeDesc(double value, List<int> grades, string letter)
        {
            return TierText(GetIndex(value, grades), grades, letter);
        }

        /// <summary>
        /// The tiers written in a text box, one text each; a box without limits gets the default
        /// limits written into it.
        /// </summary>
        public List<string> GetGradeFromTextBox(TextBox box, string letter, params int[] defaults)
        {
            var grades = GetGrade(box.Text);
            if (grades.Count == 0)
            {
                grades = defaults.OrderBy(x => x).ToList();
                box.Text = string.Join(",", grades);
            }
            return Enumerable.Range(0, grades.Count + 1).Select(i => TierText(i, grades, letter)).ToList();
        }
        #endregion
    }
}
