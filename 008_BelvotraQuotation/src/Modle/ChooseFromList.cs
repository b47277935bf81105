/*
 * A modal dialog that lets the user check one or several items of a list of texts. Each
 * ShowDialogEx builds it from the texts already chosen, shows it, and after OK reads back the
 * checked texts joined by ",". The format overload also translates between the box's format IDs
 * and their display texts on both sides. In single mode, checking an item unchecks all the others,
 * so at most one stays checked.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;

namespace Belvotra.Quotation.Modle
{
    /// <summary>A dialog that picks one or several items of a list.</summary>
    public class ChooseFromList : Form
    {
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "lstItems" };
        private readonly bool _isMulti;

        private ChooseFromList(string title, IEnumerable<string> items, IEnumerable<string> chosen, int itemWidth, bool isMulti)
        {
            Text = title;
            _isMulti = isMulti;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = false;
            // The width grows with itemWidth but never drops below 260, e.g. 70 gives max(260,
            // 210) = 260 and 100 gives 300.
            Width = Math.Max(260, itemWidth * 3);
            Height = 360;
            // The items already chosen start checked. A null chosen list starts with nothing
            // checked.
            var sel = new HashSet<string>(chosen ?? new string[0]);
            foreach (var x in items) _list.Items.Add(x, sel.Contains(x));
            _list.ItemCheck += (s, e) =>
            {
                // ItemCheck is raised before the new state is applied. The nested SetItemChecked
                // calls raise it again with Unchecked, which this test skips, so the handler does
                // not recurse.
                if (!_isMulti && e.NewValue == CheckState.Checked)
                    for (int i = 0; i < _list.Items.Count; i++) if (i != e.Index) _list.SetItemChecked(i, false);
            };
            var ok = new Button { Text = "确定", DialogResult = DialogResult.OK, Dock = DockStyle.Bottom, Name = "btnOK" };
            Controls.Add(_list);
            Controls.Add(ok);
            AcceptButton = ok;
        }

        /// <summary>
        /// The checked texts come back in list order, not in the order they were clicked.
        /// </summary>
        private List<string> Chosen { get { return _list.CheckedItems.Cast<string>().ToList(); } }

        /// <summary>Picks texts of items; result holds them joined by ",".</summary>
        public static DialogResult ShowDialogEx(string title, List<string> items, string current, out string result, int itemWidth = 70, bool isMulti = false)
        {
            using (var dlg = new ChooseFromList(title, items, (current ?? "").ToListEx(","), itemWidth, isMulti))
            {
                var dr = dlg.ShowDialog();
                // On Cancel the caller gets current back unchanged.
                result = dr == DialogResult.OK ? string.Join(",", dlg.Chosen) : current;
                return dr;
            }
        }

        /// <summary>Picks formats into the box: its KeyText gets their IDs, its text their names.</summary>
        public static DialogResult ShowDialogEx(string title, List<FormatItem> formats, TextBoxEx box, int itemWidth = 70, bool isMulti = false)
        {
            // Saved IDs that no longer match a format are dropped before their texts are looked
            // up.
            var chosen = box.KeyText.ToListEx(",").Select(id => formats.FirstOrDefault(f => f.FormatID == id)).Where(f => f != null).Select(f => f.FormatText);
            using (var dlg = new ChooseFromList(title, formats.Select(f => f.FormatText), chosen, itemWidth, isMulti))
            {
                var dr = dlg.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    // An existing FuncGetTextFromKey is kept. The one set here shows an unknown ID
                    // as the ID itself.
                    box.FuncGetTextFromKey = box.FuncGetTextFromKey ?? (id => { var f = formats.FirstOrDefault(x => x.FormatID == id); return f == null ? id : f.FormatText; });
                    // Each checked text is mapped back to the first format with that text, so
                    // formats sharing a text yield the first one's ID.
                    box.KeyText = string.Join(",", dlg.Chosen.Select(t => formats.First(f => f.FormatText == t).FormatID));
                }
                return dr;
            }
        }
    }
}
