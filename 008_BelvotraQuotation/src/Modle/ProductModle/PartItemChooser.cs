using System;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle.ProductModle
{
    /// <summary>
    /// Chooses which option items of a product show (ItemValue: bit 2, 4, ... 128 per item, as
    /// Models.SetItemVisible reads the panShowN panels); RefreshData runs on OK.
    /// </summary>
    public class PartItemChooser : Form
    {
        /// <summary>The option items in the order of their bits.</summary>
        private static readonly string[] Items = { "P数", "前勒口", "后勒口", "飘口", "联次", "裁切方式", "书脊方向" };

        public int ItemValue;
        public Action RefreshData;
        private readonly CheckedListBox _list = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true, Name = "lstItems" };

        /// <param name="isPart">The options of a part (else of a product).</param>
        public PartItemChooser(bool isPart)
        {
            Text = "选择显示项";
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(260, 300);
            var ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK, Name = "btnOK" };
            Controls.Add(_list);
            Controls.Add(ok);
            Load += (s, e) =>
            {
                for (int i = 0; i < Items.Length; i++) _list.Items.Add(Items[i], (ItemValue & (2 << i)) != 0);
            };
            ok.Click += (s, e) =>
            {
                int v = 0;
                for (int i = 0; i < _list.Items.Count; i++) if (_list.GetItemChecked(i)) v |= 2 << i;
                ItemValue = v;
                if (RefreshData != null) RefreshData();
            };
        }
    }
}
