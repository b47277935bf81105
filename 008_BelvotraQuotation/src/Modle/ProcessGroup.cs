/*
 * A WinForms dialog for bundling processes into named groups. The constructor copies the process
 * catalog and the saved groups into two local dictionaries, and FillListViewAndListBox rebuilds
 * both list views from them after each change. The left list shows processes not yet grouped,
 * under their category headers. The right list shows each group, with whole categories in red (tag
 * "P") and single processes in black (tag "S"). btnAdd and btnRemove edit only _groups; btnOK is
 * the only place that passes it to Models.Default.SetProcessGroup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace Belvotra.Quotation.Modle
{
    public class ProcessGroup : Form
    {
        /// <summary>
        /// Compares a new group name with process keys, ignoring case under the current culture.
        /// </summary>
        StringComparer strLike = StringComparer.CurrentCultureIgnoreCase;
        /// <summary>
        /// Category key mapped to its process keys, copied from ProcessCatalog.
        /// </summary>
        Dictionary<string, List<string>> _source;
        /// <summary>
        /// Group name mapped to (whole category keys, single process keys).
        /// </summary>
        Dictionary<string, Tuple<List<string>, List<string>>> _groups;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ListView lvwSource;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnRemove;
        private System.Windows.Forms.ListView lvwGroups;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnOK;
        private System.Windows.Forms.ToolStripButton btnCancel;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RichTextBox txtNote;

        public ProcessGroup()
        {
            InitializeComponent();

            _source = Models.Default.ProcessCatalog.ToDictionary(x => x.Key, x => x.Value);
            _groups = Models.Default.ProcessGroup.ToDictionary(x => x.Key, x => Tuple.Create(x.Value.Item1.ToListEx("◎"), x.Value.Item2.ToListEx("◎")));
            btnCancel.Click += (a, b) => Close();
            // Filling waits for Load, after InitializeComponent has built the controls.
            this.Load += (a, b) => FillListViewAndListBox();
        }

        void FillListViewAndListBox()
        {
            this.lvwSource.Groups.Clear();
            this.lvwSource.Items.Clear();
            this.lvwGroups.Groups.Clear();
            this.lvwGroups.Items.Clear();

            // Shared filler: skips every item for which func returns true. Each item is named
            // "itm_" plus its key, so the handlers recover the key by removing the first four
            // characters.
            Action<Func<string, bool>, IEnumerable<string>, ListViewGroup, ListView, Color?, object> fill1 = (func, lst, grp, lvw, foreC, tag) =>
                        {
                            foreach (var item in lst)
                            {
                                if (func(item)) continue;
                                var name = Models.Default.GetPcsName(item, Models.SystemID, true);
                                var lvi = new ListViewItem(name, grp);
                                lvi.Name = "itm_" + item;
                                if (foreC != null) lvi.ForeColor = foreC.Value;
                                if (tag != null) lvi.Tag = tag;

                                lvw.Items.Add(lvi);
                            }
                        };

            foreach (var item in this._source)
            {
                if (item.Key == "gp01") continue;
                // A category already placed whole in a group gets no header and no items on the
                // left.
                if (this._groups.Values.FirstOrDefault(x => x.Item1.Contains(item.Key)) != null) continue;

                var grp = new ListViewGroup("grp_" + item.Key, Models.Default.GetPcsName(item.Key, Models.SystemID, true)) { HeaderAlignment = HorizontalAlignment.Center };
                // Hides processes already placed one by one in any group.
                var func = new Func<string, bool>(subItem => this._groups.Values.FirstOrDefault(x => x.Item2.Contains(subItem)) != null);

                // Processes that are themselves in LstProductLevel, or whose category is, are
                // drawn silver. If the category key is listed, every process goes silver and
                // recy_lst is empty.
                var new_lst = item.Value.Where(x => Models.Default.LstProductLevel.Contains(x) || Models.Default.LstProductLevel.Contains(item.Key));
                var recy_lst = item.Value.Except(new_lst);

                fill1(func, new_lst, grp, lvwSource, Color.Silver, null);
                fill1(func, recy_lst, grp, lvwSource, null, null);
                this.lvwSource.Groups.Add(grp);
            }

            foreach (var item in this._groups)
            {
                var grp = new ListViewGroup("grp_" + item.Key, item.Key) { HeaderAlignment = HorizontalAlignment.Center };
                // IsNullOrWhiteSpace serves as the skip test, so blank entries from the stored
                // lists are dropped.
                fill1(string.IsNullOrWhiteSpace, item.Value.Item1, grp, lvwGroups, Color.Red, "P");
                fill1(string.IsNullOrWhiteSpace, item.Value.Item2, grp, lvwGroups, null, "S");

                this.lvwGroups.Groups.Add(grp);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A group needs at least two selected processes.
            if (this.lvwSource.SelectedItems.Count <= 1)
            {
                MessageBox.Show("选择两个以上工序才能分组！");
                return;
            }

            var name = Microsoft.VisualBasic.Interaction.InputBox("请输入分组名称(长度范围1~8个字节)：", "提示", "", 100, 100).Trim();
            if (string.IsNullOrWhiteSpace(name)) return;
            // Length counts characters, not bytes.
            if (name.Length > 8)
            {
                MessageBox.Show("为了界面能够显示完全，分组名称应尽量在1~8个字节内！");
                return;
            }

            var sameName = "";
            // Both messages can build up and show together.
            if (_source.Values.FirstOrDefault(x => x.Contains(name, strLike)) != null) sameName += "\r\n分组名不能和工序名一样。";
            if (_groups.ContainsKey(name)) sameName += "\r\n分组名重复！";
            if (!string.IsNullOrWhiteSpace(sameName)) { MessageBox.Show(sameName); return; }

            var newGrpItems = new List<string>();
            var newLstGrp = new List<string>();
            foreach (ListViewItem item in this.lvwSource.SelectedItems)
                newGrpItems.Add(item.Name.Remove(0, 4));

            // Collapses fully selected categories. With category A = {x, y} and selection {x, y,
            // z}, A goes to newLstGrp and newGrpItems keeps only z. A category with no processes
            // also passes the Except test.
            foreach (var item in this._source)
            {
                if (item.Value.Except(newGrpItems).Count() > 0) continue;
                newLstGrp.Add(item.Key);
                newGrpItems.RemoveAll(x => item.Value.Contains(x));

            }
            _groups.Add(name, Tuple.Create(newLstGrp, newGrpItems));
            FillListViewAndListBox();
        }
        private void btnRemove_Click(object sender, EventArgs e)
        {
            if (this.lvwGroups.SelectedItems.Count <= 0) return;
            foreach (ListViewItem item in this.lvwGroups.SelectedItems)
            {
                // Only items with a string tag are group entries.
                var tag = item.Tag as string;
                if (tag == null) continue;
                // Strips the "grp_" prefix to get the dictionary key.
                var group_name = item.Group.Name.Remove(0, 4);
                var item_name = item.Name.Remove(0, 4);
                if (!this._groups.ContainsKey(group_name)) continue;
                if (tag == "P")
                    _groups[group_name].Item1.Remove(item_name);
                else if (tag == "S")
                    _groups[group_name].Item2.Remove(item_name);
            }
            var temp = new List<string>();
            foreach (var item1 in _groups)
            {
                // A group left with no category and at most one process no longer groups anything,
                // so it is dropped. For example, ({}, {z}) is removed.
                if (item1.Value.Item1.Count == 0 && item1.Value.Item2.Count <= 1)
                    temp.Add(item1.Key);
            }
            foreach (var item1 in temp)
                _groups.Remove(item1);

            FillListViewAndListBox();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // The form stays open; the callback runs DoMsgFlash through ExpondFunc.InvokeRun with
            // this form, only when it is set.
            Models.Default.SetProcessGroup(_groups, () => Belvotra.Quotation.ExpondFunc.InvokeRun(() => { if (Models.DoMsgFlash != null) { Models.DoMsgFlash(null); } }, this));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The sample groups and items set here are cleared by FillListViewAndListBox on Load.
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.ListViewGroup listViewGroup1 = new System.Windows.Forms.ListViewGroup("表面处理", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewGroup listViewGroup2 = new System.Windows.Forms.ListViewGroup("上光", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem1 = new System.Windows.Forms.ListViewItem("33333333");
            System.Windows.Forms.ListViewGroup listViewGroup3 = new System.Windows.Forms.ListViewGroup("上光", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem2 = new System.Windows.Forms.ListViewItem("22222222");
            System.Windows.Forms.ListViewItem listViewItem3 = new System.Windows.Forms.ListViewItem("111111111");
            System.Windows.Forms.ListViewGroup listViewGroup4 = new System.Windows.Forms.ListViewGroup("表面处理", System.Windows.Forms.HorizontalAlignment.Center);
            System.Windows.Forms.ListViewGroup listViewGroup5 = new System.Windows.Forms.ListViewGroup("XX", System.Windows.Forms.HorizontalAlignment.Left);
            System.Windows.Forms.ListViewItem listViewItem4 = new System.Windows.Forms.ListViewItem("xxxx");
            System.Windows.Forms.ListViewItem listViewItem5 = new System.Windows.Forms.ListViewItem("yyy");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessGroup));
            this.lvwSource = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.lvwGroups = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnOK = new System.Windows.Forms.ToolStripButton();
            this.btnCancel = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.txtNote = new System.Windows.Forms.RichTextBox();
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvwSource
            // 
            this.lvwSource.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.lvwSource.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvwSource.Dock = System.Windows.Forms.DockStyle.Left;
            this.lvwSource.FullRowSelect = true;
            listViewGroup1.Header = "表面处理";
            listViewGroup1.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup1.Name = "listViewGroup1";
            listViewGroup2.Header = "上光";
            listViewGroup2.Name = "listViewGroup2";
            this.lvwSource.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup1,
            listViewGroup2});
            this.lvwSource.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewGroup3.Header = "上光";
            listViewGroup3.Name = "listViewGroup2";
            listViewItem1.Group = listViewGroup3;
            listViewItem2.Group = listViewGroup3;
            listViewGroup4.Header = "表面处理";
            listViewGroup4.HeaderAlignment = System.Windows.Forms.HorizontalAlignment.Center;
            listViewGroup4.Name = "listViewGroup1";
            listViewItem3.Group = listViewGroup4;
            listViewItem3.IndentCount = 5;
            this.lvwSource.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem1,
            listViewItem2,
            listViewItem3});
            this.lvwSource.Location = new System.Drawing.Point(0, 25);
            this.lvwSource.Name = "lvwSource";
            this.lvwSource.Size = new System.Drawing.Size(210, 435);
            this.lvwSource.TabIndex = 0;
            this.lvwSource.TileSize = new System.Drawing.Size(128, 28);
            this.lvwSource.UseCompatibleStateImageBehavior = false;
            this.lvwSource.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 180;
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(7, 104);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "==>";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.Location = new System.Drawing.Point(7, 151);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(75, 23);
            this.btnRemove.TabIndex = 1;
            this.btnRemove.Text = "<==";
            this.btnRemove.UseVisualStyleBackColor = true;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // lvwGroups
            // 
            this.lvwGroups.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvwGroups.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwGroups.FullRowSelect = true;
            listViewGroup5.Header = "XX";
            listViewGroup5.Name = "listViewGroup1";
            this.lvwGroups.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
            listViewGroup5});
            this.lvwGroups.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            listViewItem4.Group = listViewGroup5;
            listViewItem5.Group = listViewGroup5;
            this.lvwGroups.Items.AddRange(new System.Windows.Forms.ListViewItem[] {
            listViewItem4,
            listViewItem5});
            this.lvwGroups.Location = new System.Drawing.Point(298, 25);
            this.lvwGroups.Name = "lvwGroups";
            this.lvwGroups.Size = new System.Drawing.Size(209, 435);
            this.lvwGroups.TabIndex = 1;
            this.lvwGroups.UseCompatibleStateImageBehavior = false;
            this.lvwGroups.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 180;
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnOK,
            this.btnCancel});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(507, 25);
            this.toolStrip1.TabIndex = 3;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnOK
            // 
            this.btnOK.Image = global::Belvotra.Quotation.Properties.Resources.Save;
            this.btnOK.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(76, 22);
            this.btnOK.Text = "保存设置";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Image = global::Belvotra.Quotation.Properties.Resources.Close;
            this.btnCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(52, 22);
            this.btnCancel.Text = "关闭";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnAdd);
            this.panel1.Controls.Add(this.btnRemove);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panel1.Location = new System.Drawing.Point(210, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(88, 435);
            this.panel1.TabIndex = 2;
            // 
            // txtNote
            // 
            this.txtNote.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtNote.ForeColor = System.Drawing.Color.Gray;
            this.txtNote.Location = new System.Drawing.Point(0, 460);
            this.txtNote.Name = "txtNote";
            this.txtNote.ReadOnly = true;
            this.txtNote.Size = new System.Drawing.Size(507, 75);
            this.txtNote.TabIndex = 4;
            this.txtNote.Text = "* 颜色说明：左边：灰色表产品层工序，黑色为部件层工序\n            右边：红色表整个工序分类，黑色表分类下工序\n* 分组时，要求同组下的工序等级相同。即，都为部件层工序或者都为产品层工序\n* 装订方式分组时，组名必须以\"装订方式\"开头。";
            // 
            // ProcessGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(507, 535);
            this.Controls.Add(this.lvwGroups);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.lvwSource);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.txtNote);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProcessGroup";
            this.Text = "工序分组";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
