using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Client.ToolForm
{
    /// <summary>The relations between the parameters of the box in the editor.</summary>
    public class DataRelations
    {
    }

    /// <summary>
    /// The parameter tool of the box editor: the parameters of the box, whose values the user
    /// changes in place or types as "name=value".
    /// </summary>
    public class Editor : Form
    {
        public DataEditItems ShareEditItems;
        /// <summary>Takes "name=value[,name=value...]" as typed by the user.</summary>
        public Action<string> InputPms;
        readonly DataGridView _grid = new DataGridView();

        public Editor()
        {
            Name = "Editor";
            Text = "Editor";
            ClientSize = new System.Drawing.Size(220, 320);
            _grid.Name = "dgParams";
            _grid.Dock = DockStyle.Fill;
            _grid.AllowUserToAddRows = false;
            _grid.RowHeadersVisible = false;
            _grid.Columns.Add("ParamName", "");
            _grid.Columns.Add("Value", "");
            _grid.Columns[0].ReadOnly = true;
            Controls.Add(_grid);
            _grid.CellEndEdit += (s, e) =>
            {
                float v;
                var row = _grid.Rows[e.RowIndex];
                if (float.TryParse(Convert.ToString(row.Cells[1].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                    ShareEditItems.SetParam((string)row.Cells[0].Value, v);
                else FillParams();
            };
            _grid.CellEnter += (s, e) =>
            {
                if (DataEditItems.EditParam != null) DataEditItems.EditParam((string)_grid.Rows[e.RowIndex].Cells[0].Value);
            };
            InputPms = s =>
            {
                foreach (var pair in s.Split(',').Select(x => x.Split('=')).Where(x => x.Length == 2))
                {
                    float v;
                    if (float.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out v))
                        ShareEditItems.SetParam(pair[0].Trim(), v);
                }
                FillParams();
            };
            Load += (s, e) =>
            {
                ShareEditItems.RefreshControl = FillParams;
                FillParams();
            };
        }

        /// <summary>Lists the parameters of the box that are not hidden.</summary>
        void FillParams()
        {
            _grid.Rows.Clear();
            if (ShareEditItems.BoxStruct.NBox.CurrentParamList == null) return;
            foreach (NParam p in ShareEditItems.BoxStruct.NBox.CurrentParamList.Where(p => p.ParamType == NParamType.Main))
                _grid.Rows.Add(p.ParamName, p.Value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The tool that edits the relations of the box's parameters (for administrators).</summary>
    public class EditRelations : Form
    {
        public DataEditItems ShareBox;
        public DataRelations ShareRelation;
        public Action RefreshParent;

        public EditRelations() { Name = "EditRelations"; }
    }

    /// <summary>The window of quick links.</summary>
    public class QuickLink : Form
    {
        public Action SwitchTool;

        public QuickLink() { Name = "QuickLink"; Text = MultiLanguage.PackMage.QuickLink; }
    }

    /// <summary>The list of PMS colours.</summary>
    public class PmsList : Form
    {
        public PmsList() { Name = "PmsList"; }
    }
}
