using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    /// <summary>
    /// A value the test of a process editor asks for: its text, its input key (the process name
    /// put before the name for the process's own parameters) and its kind of value.
    /// </summary>
    public class TestElement
    {
        public string Text;
        public string Tip;
        public string Name;
        public string Value;
        public string ProcessName;
        public ProcessParams.ParamValueMode Mode;

        public TestElement(string name, string value, string pName = null)
            : this(name, value, pName, ((ProcessParams)name).Mode) { }

        public TestElement(string name, string value, string pName, ProcessParams.ParamValueMode mode)
            : this(name, "", name, value, pName, mode) { }

        public TestElement(string text, string tip, string name, string value, string pName, ProcessParams.ParamValueMode mode)
        {
            Text = text; Tip = tip; Name = name; Value = value; ProcessName = pName; Mode = mode;
        }

        /// <summary>The typed text as the value kind wants it: a number, a size ("W x H"), a yes/no or a text (numbers parted by ';' stay a text, as their process reads them).</summary>
        public object Parse(string text)
        {
            Func<string[]> parts = () => (text ?? "").Split(new[] { 'x', 'X', '*', '×' }, StringSplitOptions.RemoveEmptyEntries);
            switch (Mode)
            {
                case ProcessParams.ParamValueMode.IntNumberic: return text.ToInt();
                case ProcessParams.ParamValueMode.FloatNumeric: return text.ToFloat();
                case ProcessParams.ParamValueMode.Size: { var p = parts(); return p.Length == 2 ? new Size(p[0].ToInt(), p[1].ToInt()) : Size.Empty; }
                case ProcessParams.ParamValueMode.SizeF: { var p = parts(); return p.Length == 2 ? new SizeF(p[0].ToFloat(), p[1].ToFloat()) : SizeF.Empty; }
                case ProcessParams.ParamValueMode.WhetherOrNot: return text.ToBool();
                default: return text;
            }
        }
    }

    /// <summary>
    /// The base of the process editors: the process's name line, its tables (saved as the detail
    /// rows of the process), saving, reading, importing another process's setting and the test
    /// of its fee. An editor puts its controls under panBasic and overrides the Do... steps.
    /// </summary>
    public class BaseProcess : Form
    {
        /// <summary>Where rows of a table are parted in a saved detail.</summary>
        private const char RowSplit = '\n';

        protected Panel panBasic;
        protected Label lblName;
        protected TextBox txtName;
        /// <summary>The label that shows the unit of the prices (an editor points it at its own).</summary>
        protected Label lblUnit;

        /// <summary>The editor's tables; each is saved as a detail row named as the table.</summary>
        protected DataTable[] Tables = new DataTable[0];
        /// <summary>The values its test asks for.</summary>
        protected TestElement[] TestElements;
        /// <summary>Works out the fee of the test: process name, the tables, the inputs; gives the description.</summary>
        protected Func<string, DataSet, Dictionary<string, object>[], string> FuncGetFee;

        public QuotCode CountSet { get; set; }
        public string ProcessParent { get; set; }
        public string ProcessModular { get; set; }
        public string ProcessName { get; set; }
        /// <summary>The process has no saved setting yet.</summary>
        public bool IsNew { get; set; }
        /// <summary>A value changed since the last save or read.</summary>
        public bool IsEditting { get; protected set; }
        /// <summary>The name shown for the process.</summary>
        public string DisplayName { get { return txtName.Text; } }

        /// <summary>Saves (flag: the process is in use); the action runs after a good save.</summary>
        public Action<bool, Action> ActSaveEvent;
        public Action ActReadEvent;
        public Action ActTestEvent;
        /// <summary>Takes over the setting of another process (module, name).</summary>
        public Action<string, string> ActImportEvent;

        /// <summary>Shown on its own (not inside the process settings): the editor gets its own save, read and test buttons.</summary>
        public bool IfShowBtn
        {
            get { return _tools != null; }
            set
            {
                if (!value || _tools != null) return;
                _tools = new ToolStrip { Dock = DockStyle.Top };
                _tools.Items.Add("保存", null, (s, e) => ActSaveEvent(true, null));
                _tools.Items.Add("读取", null, (s, e) => ActReadEvent());
                _tools.Items.Add("测试", null, (s, e) => ActTestEvent());
                this.Controls.Add(_tools);
            }
        }
        private ToolStrip _tools;

        /// <summary>The unit the prices are given in, shown beside them.</summary>
        protected virtual string PriceUnit { get { return string.Empty; } }

        public BaseProcess()
        {
            panBasic = new Panel { Dock = DockStyle.Top, Height = 32, Name = "panBasic" };
            lblName = new Label { Text = "（1）名称：", AutoSize = true, Location = new Point(3, 9) };
            txtName = new TextBox { Name = "txtName", Location = new Point(80, 5), Width = 200, ReadOnly = true };
            panBasic.Controls.Add(lblName);
            panBasic.Controls.Add(txtName);
            this.Controls.Add(panBasic);
            this.AutoScroll = true;
            ActSaveEvent = Save;
            ActReadEvent = () => btnRead_Click(null, null);
            ActTestEvent = DoTest;
            ActImportEvent = (modular, name) => { ReadFrom(modular, name); IsEditting = true; };
        }

        #region the editor's steps
        /// <summary>Finishes pending edits before the tables are saved.</summary>
        protected virtual void DoSubmitChanges() { }
        /// <summary>Shows what was read into the tables.</summary>
        protected virtual void DoAfterLoadM() { }
        protected virtual void DoAfterRead() { }

        /// <summary>Asks for the test values, works out the fee with the current tables and shows how.</summary>
        protected virtual void DoTest()
        {
            if (FuncGetFee == null || TestElements == null) return;
            DoSubmitChanges();
            using (var dlg = new Form { Text = "测试", StartPosition = FormStartPosition.CenterParent, Size = new Size(560, 520), MinimizeBox = false, MaximizeBox = false })
            {
                var table = new TableLayoutPanel { Dock = DockStyle.Top, AutoSize = true, ColumnCount = 2 };
                var boxes = new Dictionary<TestElement, TextBox>();
                foreach (var el in TestElements)
                {
                    table.Controls.Add(new Label { Text = el.Text, AutoSize = true, Anchor = AnchorStyles.Left });
                    var box = new TextBox { Text = el.Value, Width = 200 };
                    boxes.Add(el, box);
                    table.Controls.Add(box);
                }
                var result = new TextBox { Multiline = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, ReadOnly = true, Name = "txtResult" };
                var btn = new Button { Text = "计算", Dock = DockStyle.Top, Name = "btnCalc" };
                btn.Click += (s, e) =>
                {
                    try
                    {
                        // A value of the process's own (an editor names it by its shown name) is keyed by
                        // the process as the quote keys it, and as GetFee reads it (ProcessName).
                        var input = boxes.ToDictionary(x => string.IsNullOrEmpty(x.Key.ProcessName) ? x.Key.Name : ProcessName + x.Key.Name, x => x.Key.Parse(x.Value.Text));
                        result.Text = FuncGetFee(ProcessName, GetDataSet(), new[] { input });
                    }
                    catch (Exception ex) { result.Text = ex.Message; }
                };
                dlg.Controls.Add(result);
                dlg.Controls.Add(btn);
                dlg.Controls.Add(table);
                dlg.ShowDialog(this);
            }
        }

        /// <summary>Fills the name line; an editor calls it when it loads.</summary>
        protected void BaseLoad()
        {
            txtName.Text = ProcessModular.Like("gs0101") ? ProcessName : Models.Default.GetPcsName(ProcessName, CountSet.UserID, true);
            if (lblUnit != null && !string.IsNullOrEmpty(PriceUnit)) lblUnit.Text = PriceUnit;
        }

        /// <summary>From now on a change in a table marks the editor as changed.</summary>
        protected void TablesBindingEditting()
        {
            foreach (var t in Tables)
            {
                t.ColumnChanged -= Table_Changed;
                t.ColumnChanged += Table_Changed;
            }
            IsEditting = false;
        }

        private void Table_Changed(object sender, DataColumnChangeEventArgs e) { IsEditting = true; }

        /// <summary>Reads the saved setting of the process into the tables.</summary>
        protected void btnRead_Click(object sender, EventArgs e)
        {
            ReadFrom(ProcessModular, ProcessName);
            TablesBindingEditting();
        }

        private void ReadFrom(string modular, string name)
        {
            List<Quot_Process_D> rows;
            Models.Default.GetPcsModel(CountSet, modular, name, out rows);
            foreach (var t in Tables)
            {
                var row = rows.FirstOrDefault(x => x.Modular == t.TableName);
                if (row != null) FillTable(t, row.Detail);
            }
            DoAfterLoadM();
            DoAfterRead();
        }

        /// <summary>Shows other names for the catalog and the process until the names are saved.</summary>
        public void ChangeDisplayNameTemp(string catalogName, string modularName)
        {
            this.Text = catalogName + " - " + modularName;
            if (!ProcessModular.Like("gs0101")) txtName.Text = modularName;
        }

        private void Save(bool flag, Action done)
        {
            DoSubmitChanges();
            this.Validate();
            var m = new Quot_Process_M
            {
                User_ID = CountSet.UserID, Count_Set_ID = CountSet.CountID,
                Process_Modular = ProcessModular, Process_Name = ProcessName, Flag = flag, Demo_Users = string.Empty
            };
            var details = Tables.Select(t => new Quot_Process_D
            {
                User_ID = CountSet.UserID, Count_Set_ID = CountSet.CountID,
                Process_Modular = ProcessModular, Process_Name = ProcessName, Modular = t.TableName, Detail = ToDetail(t)
            }).ToList();
            if (!Models.Default.SavePcsModel(m, IsNew, details)) return;
            IsNew = false;
            IsEditting = false;
            if (done != null) done();
        }
        #endregion

        #region tables and saved details
        /// <summary>The tables as the fee calculation reads them.</summary>
        protected DataSet GetDataSet()
        {
            var ds = new DataSet();
            foreach (var t in Tables) ds.Tables.Add(t.Copy());
            return ds;
        }

        /// <summary>A table as saved: each row "︙column§value...", rows parted by a line break.</summary>
        public static string ToDetail(DataTable t)
        {
            return string.Join(RowSplit.ToString(), t.Rows.Cast<DataRow>().Select(r =>
                string.Join("", t.Columns.Cast<DataColumn>().Select(c => "︙" + c.ColumnName + "§" + Convert.ToString(r[c], CultureInfo.InvariantCulture)))));
        }

        /// <summary>Puts a saved detail back into a table, adding the columns it lacks.</summary>
        public static void FillTable(DataTable t, string detail)
        {
            var rows = (detail ?? "").Split(RowSplit);
            for (int i = 0; i < rows.Length; i++)
            {
                var values = DataTableAndControl.ToDictionaryEx(rows[i], '︙', '§');
                if (values.Count == 0) continue;
                while (t.Rows.Count <= i) t.Rows.Add();
                foreach (var kv in values)
                {
                    if (!t.Columns.Contains(kv.Key)) t.Columns.Add(kv.Key);
                    t.Rows[i][kv.Key] = kv.Value;
                }
            }
        }
        #endregion

        #region the editors by module
        /// <summary>The editor class of a module or catalog (the class whose name maps to it in ProcessClassMapID).</summary>
        private static Type GetProcessType(params string[] ids)
        {
            foreach (var id in ids)
            {
                var cls = Models.ProcessClassMapID.FirstOrDefault(x => x.Value.Like(id)).Key;
                if (cls == null) continue;
                var t = typeof(BaseProcess).Assembly.GetType(typeof(BaseProcess).Namespace + "." + cls);
                if (t != null && typeof(BaseProcess).IsAssignableFrom(t)) return t;
            }
            return null;
        }

        /// <summary>A new editor for a process of a count set.</summary>
        public static BaseProcess GetForm(string catalog, string modular, string name, QuotCode count)
        {
            var t = GetProcessType(modular, catalog);
            if (t == null) throw new ArgumentException("暂不支持此工序的设置：" + Models.Default.GetPcsName(modular, count.UserID, true));
            var form = (BaseProcess)Activator.CreateInstance(t);
            form.CountSet = count;
            form.ProcessParent = catalog;
            form.ProcessModular = modular;
            form.ProcessName = name;
            return form;
        }

        private static Type GetTypeOfProcess(string processName)
        {
            var pc = Models.Default.GetPcsModularAndParent(processName);
            var t = GetProcessType(pc.Item2, pc.Item1);
            if (t == null) throw new ArgumentException("找不到工序：" + processName);
            return t;
        }

        /// <summary>The fee of a process: its editor's GetFee with the process's tables and the inputs.</summary>
        public static Dictionary<string, string> BaseGetFee(string processName, DataSet ds, params Dictionary<string, object>[] dics)
        {
            var method = GetTypeOfProcess(processName).GetMethod("GetFee", BindingFlags.Public | BindingFlags.Static);
            var args = new object[] { processName, ds, null, dics };
            try { return (Dictionary<string, string>)method.Invoke(null, args); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>How a process's fee was worked out, as its editor writes it (GetCostExpressStr).</summary>
        public static string BaseGetFeeDesc(string processName, Dictionary<string, string> fee, bool addEqual)
        {
            var method = GetTypeOfProcess(processName).GetMethod("GetCostExpressStr", BindingFlags.Public | BindingFlags.Static);
            if (method == null) return string.Empty;
            try { return (string)method.Invoke(null, new object[] { fee, addEqual }); }
            catch (TargetInvocationException ex) { throw ex.InnerException; }
        }

        /// <summary>The formula of a fee, with "=fee" after it when addEqual; the start fee is added when it was charged.</summary>
        public static string GetCostExpressFromFormular(Dictionary<string, string> dic, bool addEqual, string formular)
        {
            string res = formular;
            string startFee;
            if (dic.TryGetValue("开机费", out startFee) && startFee.ToDouble() > 0 && dic.ContainsKey("低于开机数量") && dic["低于开机数量"].ToBool())
                res += "(开机费" + startFee + ")";
            string fee;
            if (addEqual && dic.TryGetValue("工费", out fee)) res += "=" + fee;
            return res;
        }

        /// <summary>The inputs a process asks for before its fee is worked out: its module's parameters (ProcessParamsManager).</summary>
        public static List<ProcessParams> GetPcsInputParamsDefault(QuotCode countID, string pcsName)
        {
            var modular = Models.Default.GetPcsModularAndParent(pcsName).Item2;
            List<ProcessParams> lst;
            if (!Models.ProcessParamsManager.TryGetValue(modular, out lst)) lst = Models.ProcessParamsManager["Default"];
            return lst.ToList();
        }
        #endregion
    }
}
