using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Common
{
    /// <summary>
    /// Matching of names and the saved forms of the screens' values: a screen's saved controls
    /// (Tag "Save...") give "︙name§value" items, and saved items give their values back.
    /// </summary>
    public static class DataTableAndControl
    {
        /// <summary>The same name, whatever its letter case and the blanks around it.</summary>
        public static bool Like(this string a, string b)
        {
            return string.Equals((a ?? "").Trim(), (b ?? "").Trim(), StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>The key and value pairs of a saved detail "︙key§value︙key§value"; the first of a repeated key counts.</summary>
        public static Dictionary<string, string> ToDictionaryEx(this string detail, char itemSplit = '︙', char valueSplit = '§')
        {
            var res = new Dictionary<string, string>();
            foreach (var item in (detail ?? "").Split(itemSplit))
            {
                int i = item.IndexOf(valueSplit);
                if (i <= 0) continue;
                var key = item.Substring(0, i);
                if (!res.ContainsKey(key)) res.Add(key, item.Substring(i + 1));
            }
            return res;
        }

        /// <summary>Whether a control's value is saved (its Tag begins with "save", any case).</summary>
        public static bool IsSaved(Control c)
        {
            var tag = c.Tag as string;
            return tag != null && tag.StartsWith("save", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>The saved value of a control: Checked of a check box or radio button, else its text (KeyText of a TextBoxEx).</summary>
        public static string GetValue(Control c)
        {
            if (c is CheckBox) return ((CheckBox)c).Checked.ToString();
            if (c is RadioButton) return ((RadioButton)c).Checked.ToString();
            if (c is Belvotra.PackMage.ControlLib.TextBoxEx) return ((Belvotra.PackMage.ControlLib.TextBoxEx)c).KeyText;
            return c.Text;
        }

        public static void SetValue(Control c, string v)
        {
            if (c is CheckBox) ((CheckBox)c).Checked = v.ToBoolEx();
            else if (c is RadioButton) ((RadioButton)c).Checked = v.ToBoolEx();
            else if (c is Belvotra.PackMage.ControlLib.TextBoxEx) ((Belvotra.PackMage.ControlLib.TextBoxEx)c).KeyText = v;
            else c.Text = v;
        }

        private static bool ToBoolEx(this string v)
        {
            bool b;
            return bool.TryParse(v, out b) && b;
        }

        private static IEnumerable<Control> Descendants(Control root, ICollection<Control> except)
        {
            foreach (Control c in root.Controls)
            {
                if (except.Contains(c)) continue;
                yield return c;
                foreach (var d in Descendants(c, except)) yield return d;
            }
        }

        /// <summary>The saved controls under root, leaving out those under except.</summary>
        public static List<Control> GetSaveList(Control root, params Control[] except)
        {
            return Descendants(root, except).Where(IsSaved).ToList();
        }

        /// <summary>The saved controls under root by name, each with its place among those of the same name (for repeated rows).</summary>
        public static Dictionary<string, List<Tuple<int, Control>>> GetSerialSaveList(Control root)
        {
            return GetSaveList(root).GroupBy(c => c.Name).ToDictionary(g => g.Key, g => g.Select((c, i) => Tuple.Create(i, c)).ToList());
        }

        private static IEnumerable<Control> Flatten(IEnumerable items)
        {
            foreach (var x in items)
            {
                if (x is Control) yield return (Control)x;
                else if (x is IEnumerable) foreach (var c in Flatten((IEnumerable)x)) yield return c;
            }
        }

        /// <summary>The saved values of the controls (single controls or lists of them) as "︙name§value" items.</summary>
        public static string GetSaveString(IEnumerable items)
        {
            return string.Join("", Flatten(items).Select(c => "︙" + c.Name + "§" + GetValue(c)));
        }

        /// <summary>Gives the controls (single ones or lists of them) their saved values by name.</summary>
        public static void ReadSavedDictionary(IEnumerable items, Dictionary<string, string> values)
        {
            foreach (var c in Flatten(items))
            {
                string v;
                if (values.TryGetValue(c.Name, out v)) SetValue(c, v);
            }
        }

        /// <summary>The saved values of the saved controls under parent.</summary>
        public static string ToStringDBs(Control parent)
        {
            return GetSaveString(GetSaveList(parent));
        }

        /// <summary>The saved values of the controls.</summary>
        public static string ToStringDBs(IEnumerable<Control> ctrls)
        {
            return GetSaveString(ctrls);
        }

        /// <summary>The saved values of repeated controls: "︙name§value,value" in their order.</summary>
        public static string ToStringDBs(Dictionary<string, List<Tuple<int, Control>>> serial)
        {
            if (serial == null) return string.Empty;
            return string.Join("", serial.Select(kv => "︙" + kv.Key + "§" + string.Join(",", kv.Value.OrderBy(x => x.Item1).Select(x => GetValue(x.Item2)))));
        }

        /// <summary>Gives the saved controls under parent their values by name.</summary>
        public static void FillChildValueEx(this Control parent, Dictionary<string, string> values)
        {
            ReadSavedDictionary(GetSaveList(parent), values);
        }

        /// <summary>Gives the controls their values by name.</summary>
        public static void FillChildValueEx(this List<Control> ctrls, Dictionary<string, string> values)
        {
            ReadSavedDictionary(ctrls, values);
        }

        /// <summary>Gives repeated controls their values ("value,value" by their order).</summary>
        public static void FillChildValueEx(Dictionary<string, List<Tuple<int, Control>>> serial, Dictionary<string, string> values)
        {
            if (serial == null) return;
            foreach (var kv in serial)
            {
                string v;
                if (!values.TryGetValue(kv.Key, out v)) continue;
                var parts = (v ?? "").Split(',');
                foreach (var x in kv.Value)
                    if (x.Item1 < parts.Length) SetValue(x.Item2, parts[x.Item1]);
            }
        }

        /// <summary>Key and value pairs as "︙key§value" items, each value written by toStr.</summary>
        public static string ToStringDB<T>(IEnumerable<KeyValuePair<string, T>> items, Func<T, string> toStr, char itemSplit = '︙', char valueSplit = '§')
        {
            return string.Join("", items.Select(kv => itemSplit + kv.Key + valueSplit + toStr(kv.Value)));
        }
    }
}
