/*
 * A modal dialog lets the user sort values from a full list into entries, each either one value or
 * a bracketed, comma-separated group, kept as a semicolon-joined string. The constructor splits
 * the incoming string into _grouped, and DrawGroupedAndLeft rebuilds both views from it. The add
 * buttons append to _grouped and redraw both sides, while unchecking an entry removes it and
 * redraws only the left list. ShowDialogEx joins _grouped back into a string and reports Cancel
 * when nothing changed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
    public class SplitByGroup : Form
    {
        /// <summary>
        /// Every value that can be offered; the dialog only reads it.
        /// </summary>
        private List<string> _all;
        /// <summary>
        /// Working entries such as "a" or "[b,c]"; the result string is joined from this list.
        /// </summary>
        private List<string> _grouped;
        private ListViewGroup _ctlGroup;
        private IContainer components = null;
        private ListBox lbxLeft;
        private Button btnAddByGroup;
        private Panel panel1;
        private Panel panel2;
        private Button btnAddOBO;
        private ListView lvwGrouped;
        private Button btnOK;
        private Button btnCancel;
        private ColumnHeader col_Group;

        private SplitByGroup(string title, List<string> all, string grouped)
        {
            InitializeComponent();
            Text = title;
            _all = all;
            _grouped = grouped.ToListEx(";");
            //创建组
            _ctlGroup = new ListViewGroup("lvwGp1", "已分组");
            lvwGrouped.Groups.Add(_ctlGroup);
            //事件
            btnAddByGroup.Click+=btnAddByGroup_Click;
            btnAddOBO.Click+=btnAddOBO_Click;
            // Drawing waits for Load; filter 6 sets both bit 2 and bit 4, so both lists are built.
            this.Load += (sender, args) =>
                             {
                                 DrawGroupedAndLeft(6);
                                 this.SetFormLocation();
                             };
        }

        private void lvwGrouped_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Only unchecking acts; every entry is drawn checked, so a checked event changes
            // nothing.
            if (e.Item.Checked) 
                return;
            _grouped.Remove(e.Item.Text);
            lvwGrouped.Items.Remove(e.Item);
            // Filter 2 redraws only the left list, since the item was already removed from the
            // list view directly.
            DrawGroupedAndLeft(2);
        }

        private bool IsSelectedItem(string input)
        {
            foreach (var group in _grouped)
            {
                if (group.StartsWith("["))
                {
                    // Drops the first and last characters, then splits, so "[a,b]" gives "a" and
                    // "b".
                    var list = group.Remove(group.Length - 1).Remove(0, 1).Split(',');
                    if (list.Contains(input)) return true;
                }
                else
                {
                    if (group == input) return true;
                }
            }
            return false;
        }

        private void DrawGroupedAndLeft(int filter)
        {
            // Bit 2 rebuilds the left list with values not used in any entry, and bit 4 rebuilds
            // the checked right list.
            if ((filter & 2) == 2)//只判断是否有 不需要严格相等
            {
                lbxLeft.Items.Clear();
                foreach (var value in _all)
                {
                    var item = value;
                    if (IsSelectedItem(item)) continue;

                    lbxLeft.Items.Add(item);
                }
            }

            if ((filter & 4) == 4)
            {
                // Unhooked while rebuilding, so adding items does not call back into
                // lvwGrouped_ItemChecked.
                lvwGrouped.ItemChecked -= lvwGrouped_ItemChecked;
                lvwGrouped.Items.Clear();
                foreach (var value in _grouped)
                {
                    var item = value;
                    var lvw = new ListViewItem(item, _ctlGroup) { Checked = true };
                    lvwGrouped.Items.Add(lvw);
                }
                lvwGrouped.ItemChecked += lvwGrouped_ItemChecked;
            }
        }

        private void btnAddOBO_Click(object sender, EventArgs e)
        {
            if (lbxLeft.SelectedItems.Count <= 0)
            {
                MessageBox.Show("没选中任何元素");
                return;
            }

            // Each selected value becomes its own entry.
            foreach (string selected in lbxLeft.SelectedItems)
                _grouped.Add(selected);
            DrawGroupedAndLeft(6);
        }

        private void btnAddByGroup_Click(object sender, EventArgs e)
        {
            if (lbxLeft.SelectedItems.Count <= 0)
            {
                MessageBox.Show("没选中任何元素");
                return;
            }
            // A single selection becomes a plain entry rather than a one-value bracket group.
            if (lbxLeft.SelectedItems.Count == 1)
            {
                btnAddOBO_Click(sender, e);
                return;
            }
            string str = "";
            // Selecting "a" and "b" builds ",a,b", and the next step turns it into "[a,b]".
            foreach (string selected in lbxLeft.SelectedItems)
                str += "," + selected;
            if (!string.IsNullOrWhiteSpace(str))
                str = '[' + str.Remove(0, 1) + ']';
            _grouped.Add(str);
            DrawGroupedAndLeft(6);
        }

        public static DialogResult ShowDialogEx(string title, List<string> all, string grouped,out string newGrouped)
        {
            using (var form = new SplitByGroup(title, all, grouped))
            {
                form.ShowDialog();
                // Stays empty unless the user closed with OK.
                newGrouped = "";
                if (form.DialogResult == DialogResult.OK)
                    newGrouped = string.Join(";", form._grouped);

                // An unchanged result counts as Cancel, for example input "a;[b,c]" confirmed with
                // OK and no edits.
                if (grouped == newGrouped) form.DialogResult = DialogResult.Cancel;
                return form.DialogResult;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel carry DialogResult values and serve as accept and cancel buttons, so
        /// either one closes the dialog with that result.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbxLeft = new ListBox();
            this.btnAddByGroup = new Button();
            this.panel1 = new Panel();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.panel2 = new Panel();
            this.btnAddOBO = new Button();
            this.lvwGrouped = new ListView();
            this.col_Group = new ColumnHeader();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // lbxLeft
            // 
            this.lbxLeft.Dock = DockStyle.Left;
            this.lbxLeft.FormattingEnabled = true;
            this.lbxLeft.ItemHeight = 12;
            this.lbxLeft.Location = new Point(0, 0);
            this.lbxLeft.Name = "lbxLeft";
            this.lbxLeft.SelectionMode = SelectionMode.MultiSimple;
            this.lbxLeft.Size = new Size(156, 249);
            this.lbxLeft.TabIndex = 0;
            // 
            // btnAddByGroup
            // 
            this.btnAddByGroup.Location = new Point(7, 70);
            this.btnAddByGroup.Name = "btnAddByGroup";
            this.btnAddByGroup.Size = new Size(75, 23);
            this.btnAddByGroup.TabIndex = 0;
            this.btnAddByGroup.Text = "按组添加";
            this.btnAddByGroup.UseVisualStyleBackColor = true;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = DockStyle.Bottom;
            this.panel1.Location = new Point(0, 249);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(411, 57);
            this.panel1.TabIndex = 3;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new Point(217, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = DialogResult.OK;
            this.btnOK.Location = new Point(118, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "确定";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnAddOBO);
            this.panel2.Controls.Add(this.btnAddByGroup);
            this.panel2.Dock = DockStyle.Left;
            this.panel2.Location = new Point(156, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(89, 249);
            this.panel2.TabIndex = 2;
            // 
            // btnAddOBO
            // 
            this.btnAddOBO.Location = new Point(7, 102);
            this.btnAddOBO.Name = "btnAddOBO";
            this.btnAddOBO.Size = new Size(75, 23);
            this.btnAddOBO.TabIndex = 1;
            this.btnAddOBO.Text = "逐个添加";
            this.btnAddOBO.UseVisualStyleBackColor = true;
            // 
            // lvwGrouped
            // 
            this.lvwGrouped.CheckBoxes = true;
            this.lvwGrouped.Columns.AddRange(new ColumnHeader[] { this.col_Group });
            this.lvwGrouped.Dock = DockStyle.Fill;
            this.lvwGrouped.FullRowSelect = true;
            this.lvwGrouped.HeaderStyle = ColumnHeaderStyle.None;
            this.lvwGrouped.Location = new Point(245, 0);
            this.lvwGrouped.Name = "lvwGrouped";
            this.lvwGrouped.Size = new Size(166, 249);
            this.lvwGrouped.TabIndex = 1;
            this.lvwGrouped.UseCompatibleStateImageBehavior = false;
            this.lvwGrouped.View = View.Details;
            // 
            // col_Group
            // 
            this.col_Group.Width = 150;
            // 
            // SplitByGroup
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.AliceBlue;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(411, 306);
            this.Controls.Add(this.lvwGrouped);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.lbxLeft);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "SplitByGroup";
            this.Text = "Title";
            this.panel1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
