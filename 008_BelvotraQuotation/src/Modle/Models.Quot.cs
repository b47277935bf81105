using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.Modle.ProcessModle;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// The quotation screens' choices of print machines, processes and their inputs, spot
    /// colours, and the settings of the chosen processes read for a quotation.
    /// </summary>
    public partial class Models
    {
        /// <summary>
        /// Reads the setting of each chosen process or print machine of a count set into dic (one
        /// table per saved detail row, named as the row); the print losses go in under "-1".
        /// </summary>
        public void FillProcessDicData(QuotCode count, List<string> names, Dictionary<string, DataSet> dic, bool printLossAlone = false)
        {
            foreach (var name in names.Distinct())
            {
                if (dic.ContainsKey(name)) continue;
                var modular = GetPcsModularAndParent(name).Item2;
                List<Quot_Process_D> rows;
                var m = GetPcsModel(count, modular, name, out rows);
                if (m == null) throw new ArgumentException(string.Format("工序[{0}]还未设置！", GetPcsName(name, count.UserID, true)));
                var ds = new DataSet(name);
                foreach (var row in rows)
                {
                    var t = ds.Tables.Contains(row.Modular) ? ds.Tables[row.Modular] : ds.Tables.Add(row.Modular);
                    BaseProcess.FillTable(t, row.Detail);
                }
                dic.Add(name, ds);
            }
            var loss = GetPrintLossEx(count);
            if (loss != null && !dic.ContainsKey("-1"))
            {
                var ds = new DataSet("-1");
                BaseProcess.FillTable(ds.Tables.Add("PrintLossEx_M"), loss.Item1);
                BaseProcess.FillTable(ds.Tables.Add("PrintLossEx_D"), loss.Item2);
                dic.Add("-1", ds);
            }
        }

        /// <summary>Whether a chosen process is worked out on the printed sheets (its material setting reads the sheets).</summary>
        public bool VerifyIsRefSheet(QuotCode count, List<string> processes)
        {
            foreach (var p in processes)
            {
                var cls = ProcessClassMapID.FirstOrDefault(x => x.Value.Like(GetPcsModularAndParent(p).Item2) || x.Value.Like(GetPcsModularAndParent(p).Item1)).Key;
                ProcessMaterialCfg cfg;
                if (cls != null && ProcessMaterialCfg.TryGetValue(cls, out cfg) && cfg != null && cfg.ParamsFromProcess.Values.Any(v => v.Contains("印张"))) return true;
            }
            return false;
        }

        /// <summary>The inputs a process asks for: its editor's GetPcsInputParamsDefault (else the base one).</summary>
        private static List<ProcessParams> InputParams(QuotCode count, string name)
        {
            var pc = Default.GetPcsModularAndParent(name);
            var cls = ProcessClassMapID.FirstOrDefault(x => x.Value.Like(pc.Item2)).Key ?? ProcessClassMapID.FirstOrDefault(x => x.Value.Like(pc.Item1)).Key;
            var t = cls == null ? null : typeof(BaseProcess).Assembly.GetType(typeof(BaseProcess).Namespace + "." + cls);
            var method = t == null ? null : t.GetMethod("GetPcsInputParamsDefault", BindingFlags.Public | BindingFlags.Static | BindingFlags.DeclaredOnly);
            if (method == null) return BaseProcess.GetPcsInputParamsDefault(count, name);
            return (List<ProcessParams>)method.Invoke(null, new object[] { count, name });
        }

        /// <summary>One group of input blocks per chosen process (the group's Tag is the process name).</summary>
        public static void GenerateProcessParamsPan(QuotCode count, List<string> processes, FlowLayoutPanel flp, Action setHeight)
        {
            flp.Controls.Clear();
            foreach (var p in processes)
            {
                var grp = new FlowLayoutPanel { Name = "grp" + p, Tag = p, AutoSize = true, FlowDirection = FlowDirection.TopDown, WrapContents = false };
                foreach (var item in InputParams(count, p))
                    grp.Controls.Add(GeneraParamBlock(item, GetItemsFromKey(count.UserID, item.Name)));
                if (grp.Controls.Count > 0) flp.Controls.Add(grp);
            }
            if (setHeight != null) setHeight();
        }

        /// <summary>
        /// The inputs typed for the chosen processes, each under its name and under the process
        /// name put before it, as its kind of value.
        /// </summary>
        public static Dictionary<string, object> GetProcessParamsDic(FlowLayoutPanel flp)
        {
            var res = new Dictionary<string, object>();
            foreach (Control grp in flp.Controls)
            {
                var p = grp.Tag as string ?? "";
                foreach (Control block in grp.Controls)
                {
                    if (!block.Name.StartsWith("pan")) continue;
                    string name = block.Name.Substring(3);
                    var input = DataTableAndControl.GetSaveList(block).FirstOrDefault(c => c is TextBox || c is ComboBox);
                    if (input == null) continue;
                    string text = input is ComboBox && ((ComboBox)input).SelectedValue != null ? ((ComboBox)input).SelectedValue.ToString() : DataTableAndControl.GetValue(input);
                    var value = new TestElement(name, text, p).Parse(text);
                    res[p + name] = value;
                    if (!res.ContainsKey(name)) res[name] = value;
                }
            }
            return res;
        }

        /// <summary>A process ticked or unticked (its tick box "chk" + name): the chosen list and the input blocks follow, keeping what was typed.</summary>
        public void ActionChkClick(object sender, QuotCode count, List<string> chosen, FlowLayoutPanel flp, Action setHeight)
        {
            var chk = sender as CheckBox;
            if (chk == null) return;
            string name = chk.Name.Substring(3);
            if (chk.Checked) { if (!chosen.Contains(name)) chosen.Add(name); }
            else chosen.Remove(name);
            var typed = DataTableAndControl.GetSaveString(DataTableAndControl.GetSaveList(flp)).ToDictionaryEx();
            GenerateProcessParamsPan(count, chosen, flp, setHeight);
            flp.FillChildValueEx(typed);
        }

        /// <summary>A tick box per process (Name "chk" + process name); spineClick also runs for processes that depend on the spine.</summary>
        public static void GeneratePostPcsPan(QuotCode count, List<string> processes, Control pan, bool isAdmin, EventHandler chkClick, EventHandler spineClick, bool enable)
        {
            pan.Controls.Clear();
            var spine = Default.ProcessWithSpine;
            foreach (var p in processes)
            {
                var block = GenarateChk(p, "", chkClick);
                var chk = (CheckBox)block.Controls[0];
                chk.Text = Default.GetPcsName(p, count.UserID, true);
                chk.Enabled = enable;
                if (spineClick != null && spine.Contains(Default.GetPcsModularAndParent(p).Item2)) chk.Click += spineClick;
                pan.Controls.Add(block);
            }
        }

        /// <summary>A tick box per print machine in use (Name "chk" + machine).</summary>
        public static void GeneratePrintPan(QuotCode count, Dictionary<string, string> prints, Control pan, bool isAdmin)
        {
            pan.Controls.Clear();
            foreach (var kv in prints)
            {
                var block = GenarateChk(kv.Key, "", null);
                ((CheckBox)block.Controls[0]).Text = kv.Value;
                pan.Controls.Add(block);
            }
        }

        /// <summary>n rows of spot colour: name, plates, base-colour worth, front, back.</summary>
        public static void GenerateSpotColorPan(int n, FlowLayoutPanel flp)
        {
            while (flp.Controls.Count > n) flp.Controls.RemoveAt(flp.Controls.Count - 1);
            for (int i = flp.Controls.Count; i < n; i++)
            {
                var row = new FlowLayoutPanel { Name = "panSpot" + i, AutoSize = true, WrapContents = false };
                row.Controls.Add(new TextBox { Name = "txtSpotName" + i, Tag = "save", Width = 80, Text = "专色" + (i + 1) });
                row.Controls.Add(new TextBox { Name = "txtSpotPlate" + i, Tag = "save", Width = 30, Text = "1" });
                row.Controls.Add(new TextBox { Name = "txtSpotBase" + i, Tag = "save", Width = 30, Text = "1" });
                row.Controls.Add(new CheckBox { Name = "chkSpotFront" + i, Tag = "save", Text = "正面", AutoSize = true, Checked = true });
                row.Controls.Add(new CheckBox { Name = "chkSpotBack" + i, Tag = "save", Text = "背面", AutoSize = true });
                flp.Controls.Add(row);
            }
        }

        /// <summary>The spot colours of the rows, front and back.</summary>
        public static void GetSpotColors(FlowLayoutPanel flp, out List<PrintColor> front, out List<PrintColor> back)
        {
            front = new List<PrintColor>();
            back = new List<PrintColor>();
            for (int i = 0; i < flp.Controls.Count; i++)
            {
                var row = flp.Controls[i];
                Func<string, Control> c = n => row.Controls[n + i];
                var color = new PrintColor(c("txtSpotName").Text, c("txtSpotPlate").Text.ToInt(), c("txtSpotBase").Text.ToFloat());
                if (((CheckBox)c("chkSpotFront")).Checked) front.Add(color);
                if (((CheckBox)c("chkSpotBack")).Checked) back.Add(color);
            }
        }

        /// <summary>Shows the option items (panShowN) whose bit N is set in visibleNum (all with showAll).</summary>
        public void SetItemVisible(bool showAll, int visibleNum, FlowLayoutPanel flp)
        {
            foreach (Control c in flp.Controls)
            {
                int bit = c.Name.StartsWith("panShow") ? c.Name.Substring(7).ToInt() : 0;
                c.Visible = showAll || (visibleNum & bit) != 0;
            }
        }
    }
}
