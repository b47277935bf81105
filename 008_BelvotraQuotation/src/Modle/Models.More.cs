using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>Process groups, renames and lookups across count sets, and small screen helpers.</summary>
    public partial class Models
    {
        private Dictionary<string, Tuple<string, string>> _processGroup;

        private List<string> DictionaryNames(string key)
        {
            List<Quot_Dictionary> data = null;
            Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD(key)));
            return (data ?? new List<Quot_Dictionary>()).Select(x => x.Name).ToList();
        }

        /// <summary>The process IDs that are worked out for the whole product (dictionary "ProductLevel").</summary>
        public List<string> LstProductLevel { get { return DictionaryNames("ProductLevel"); } }

        /// <summary>The process IDs whose fee depends on the spine (dictionary "ProcessWithSpine").</summary>
        public List<string> ProcessWithSpine { get { return DictionaryNames("ProcessWithSpine"); } }

        /// <summary>
        /// The process groups (dictionary "ProcessGroup", entries "group|catalogs|modules" with the
        /// IDs joined by '◎'): Item1 the whole catalogs in the group, Item2 the single modules.
        /// </summary>
        public Dictionary<string, Tuple<string, string>> ProcessGroup
        {
            get
            {
                if (_processGroup == null)
                    _processGroup = DictionaryNames("ProcessGroup").Select(x => x.Split('|')).Where(x => x.Length == 3)
                        .ToDictionary(x => x[0], x => Tuple.Create(x[1], x[2]));
                return _processGroup;
            }
        }

        /// <summary>Saves the process groups (administrators); afterwards act runs.</summary>
        public void SetProcessGroup(Dictionary<string, Tuple<List<string>, List<string>>> groups, Action act)
        {
            var values = groups.Select(x => new Quot_Dictionary { Name = x.Key + "|" + string.Join("◎", x.Value.Item1) + "|" + string.Join("◎", x.Value.Item2) }).ToList();
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.SetQuotDictionarys(UserCode, "ProcessGroup", values)));
            if (msg != NMessagge.Success) { MessageBox.Show(WcfFaildMsg(msg, "保存工序分组失败！")); return; }
            _processGroup = null;
            if (act != null) act();
        }

        /// <summary>The processes a product or part may choose from: Item1 those of whole catalogs, Item2 the single modules (by level).</summary>
        public Tuple<List<string>, List<string>> GetProcessByGroup(QuotCode count, ProcessLevel level)
        {
            var productLevel = LstProductLevel;
            var names = GetPcsLst(count).Where(x => x.Flag ?? false).Where(x =>
                (level == ProcessLevel.ProductLevel) == (productLevel.Contains(x.KeyA) || productLevel.Contains(GetProcessCatalog(x.KeyA))));
            var inGroups = ProcessGroup.Values.SelectMany(x => x.Item1.ToListEx("◎")).ToList();
            var lst = names.ToList();
            return Tuple.Create(lst.Where(x => inGroups.Contains(GetProcessCatalog(x.KeyA))).Select(x => x.KeyB).ToList(),
                                lst.Where(x => !inGroups.Contains(GetProcessCatalog(x.KeyA))).Select(x => x.KeyB).ToList());
        }

        /// <summary>Saves only the user's process renames ("︙ID§name..."); afterwards act runs.</summary>
        public void SaveProcessRenameOnly(string fullStr, Action act)
        {
            var set = GetUserSettingByUserID(OperateUserID);
            set.ProcessRename = fullStr;
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.SaveUserSetting(UserCode, set.ToSettingDB(OperateUserID))));
            if (msg != NMessagge.Success) { MessageBox.Show(WcfFaildMsg(msg, "保存工序名称失败！")); return; }
            _userSettings[OperateUserID] = set;
            if (act != null) act();
        }

        /// <summary>The processes of the same module in the other count sets the user may read (to import their setting).</summary>
        public List<XmlState> GetSimilarProcess(QuotCode count, string modular, string name)
        {
            return GetRightableCountList(CountSetRight.Read).Select(x => new QuotCode(x.User_ID, x.Count_Set_ID))
                .SelectMany(c => GetPcsLst(c)).Where(x => x.KeyA.Like(modular) && !(x.User_ID == count.UserID && x.Count_Set_ID == count.CountID && x.KeyB == name))
                .ToList();
        }

        /// <summary>The process IDs in a text replaced by their names.</summary>
        public string ReplacePcsKeyWithDesc(string text, string userID)
        {
            if (string.IsNullOrEmpty(text)) return text;
            foreach (var id in ProcessClassMapID.Values.Concat(GetPcsLst(QuotCount).Select(x => x.KeyA)).Distinct().OrderByDescending(x => x.Length))
                if (text.Contains(id)) text = text.Replace(id, GetPcsName(id, userID, false));
            return text;
        }

        /// <summary>The row heads of a factor grid (the D columns holding format IDs) show the formats' names.</summary>
        public void SetGridCellFormatEvent(DataGridView grid, string userID, KaiStyle style = KaiStyle.KaiSheet)
        {
            grid.CellFormatting += (s, e) =>
            {
                if (e.ColumnIndex < 0 || e.Value == null) return;
                if (!grid.Columns[e.ColumnIndex].Name.StartsWith("D")) return;
                e.Value = GetFormatTextFromFormatID(e.Value.ToString(), userID, style);
                e.FormattingApplied = true;
            };
        }

        /// <summary>Hands the focus to the first window above sender named name (so the wheel scrolls it).</summary>
        public static void ParentWindowGotFocus(object sender, string name)
        {
            var c = sender as Control;
            while (c != null && c.Name != name && !(c is Form && ((Form)c).IsMdiChild)) c = c.Parent;
            if (c != null) c.Focus();
        }

        /// <summary>The controls of a screen meant for administrators (Tag "Admin") show only for them.</summary>
        public void SetAdmin(Control form, bool isAdmin)
        {
            foreach (var c in Descendants(form).Where(x => (x.Tag as string) == "Admin")) c.Visible = isAdmin;
        }

        private static IEnumerable<Control> Descendants(Control root)
        {
            foreach (Control c in root.Controls)
            {
                yield return c;
                foreach (var d in Descendants(c)) yield return d;
            }
        }

        /// <summary>The print machines of a count set that are in use, by name: their names shown.</summary>
        public Dictionary<string, string> GetActivedPrints(QuotCode count)
        {
            return GetAllPrintProperties(count).Where(x => x.Value.Item2).ToDictionary(x => x.Key, x => x.Value.Item1);
        }

        /// <summary>The product models of a count set whose setting uses a process module.</summary>
        public bool CheckProcessInUsed(QuotCode count, string modular, out List<Quot_Product_Model_M> models)
        {
            models = new List<Quot_Product_Model_M>();
            foreach (var pdt in CountList(count).SelectMany(x => (x.Pdt_List ?? "").ToListEx(",")))
            {
                List<Quot_Product_Model_D1> d1 = null;
                List<Quot_Product_Model_D2> d2 = null;
                NMessagge msg = NMessagge.Success;
                var parts = pdt.Split(':');
                Quot_Product_Model_M m = null;
                Connect2WCF.RunSync(sc => m = LongWaitHandle(() => sc.GetSingleProductModel(out d1, out d2, out msg, UserCode, count, parts[0], parts.Length > 1 ? parts[1] : parts[0])));
                if (m == null) continue;
                if ((m.Body_Config ?? "").Contains(modular) || (m.Part_Config ?? "").Contains(modular) || (d1 ?? new List<Quot_Product_Model_D1>()).Any(x => (x.Detail ?? "").Contains(modular)))
                    models.Add(m);
            }
            return models.Count > 0;
        }
    }
}
