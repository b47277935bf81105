/*
 * Runs a Windows Forms dialog where the user sorts processes from a full list into a "common" list
 * and a "more" list. ShowDialogEx builds the form, which splits the incoming strings into
 * brace-wrapped group entries (Item1) and plain entries (Item2). On OK it rebuilds the two string
 * lists. The three tuples are the only selection state: each button handler changes them through
 * DoToLvw, then LoadData redraws all three ListViews from them. At product level the "more" panel
 * and the two transfer buttons are hidden.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Belvotra.Quotation.ServiceReference;
using System.Diagnostics.Contracts;


namespace Belvotra.Quotation.Modle.ProductModle
{
    public class ProcessChooser : Form
    {
        QuotCode _quotCount;

        Tuple<List<string>, List<string>> listAll;       //数据库中存在的所有的（.Item1值类型的集合会以{}标识    .Item2其他的集合普通标识）
        Tuple<List<string>, List<string>> listCommon;    //常用工序列表
        Tuple<List<string>, List<string>> listMore;  //btnMore里的列表

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btn2More;
        private System.Windows.Forms.Button btn2Common;
        private System.Windows.Forms.ListView lvwMore;
        private System.Windows.Forms.ListView lvwCommon;
        private System.Windows.Forms.ListView lvwAll;
        private System.Windows.Forms.Button btnAdd2More;
        private System.Windows.Forms.Button btnAdd2Common;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Panel panAll;
        private System.Windows.Forms.Panel panMore;
        private System.Windows.Forms.Panel panBtn;
        private System.Windows.Forms.Panel panStd;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;

        /// <summary>
        /// Private, so it is reached only through ShowDialogEx. An unknown level shows an error and
        /// leaves listAll null, which the next step replaces with empty lists.
        /// </summary>
        ProcessChooser(QuotCode quotCount, ProcessLevel level, List<string> common, List<string> more)
        {
            this.InitializeComponent();
            _quotCount = quotCount;
            switch (level)
            {
                case ProcessLevel.ProductLevel:
                case ProcessLevel.PartLevel:
                    listAll = Models.Default.GetProcessByGroup(_quotCount, level);
                    break;
                default:
                    MessageBox.Show("出错了，未知工序级别过滤类型。");
                    break;
            }

            // Keeps LoadData's Except calls from hitting a null listAll when the fetch returned
            // nothing or the level was rejected.
            if (listAll == null) listAll = Tuple.Create(new List<string>(), new List<string>());

            listCommon = Tuple.Create(new List<string>(), new List<string>());
            listMore = Tuple.Create(new List<string>(), new List<string>());

            if (common != null)
                foreach (var item in common)
                {
                    var s = item;
                    // Strips one brace from each end, so "{A}" is stored as "A" in Item1. A lone
                    // "{" fails the EndsWith test and stays in Item2 as it is.
                    if (s.StartsWith("{") && s.EndsWith("}"))
                        listCommon.Item1.Add(s.Substring(0, s.Length - 1).Remove(0, 1));
                    else
                        listCommon.Item2.Add(s);
                }

            if (more != null)
                foreach (var item in more)
                {
                    var s = item;
                    if (s.StartsWith("{") && s.EndsWith("}"))
                        listMore.Item1.Add(s.Substring(0, s.Length - 1).Remove(0, 1));
                    else
                        listMore.Item2.Add(s);
                }

            btnOK.Click += new EventHandler((a, b) => { this.DialogResult = DialogResult.OK; this.Close(); });

            btnCancel.Click += new EventHandler((a, b) => { this.DialogResult = DialogResult.Cancel; this.Close(); });

            // Runs on Load, so the controls are hidden before the lists are filled for the first
            // time.
            this.Load += new EventHandler((obj, newE) =>
            {
                if (level == ProcessLevel.ProductLevel)
                    SetControlUnEnable();
                this.LoadData();
            });
        }

        private void SetControlUnEnable()
        {
            // The chained assignment sets Visible to false and then Enabled to the same false.
            Action<Control> setUnEnable = ctrl => ctrl.Enabled = ctrl.Visible = false;
            var controls = new List<Control> { panMore, btn2Common, btn2More };
            controls.ForEach(setUnEnable);
        }


        private void LoadData()
        {
            lvwAll.Items.Clear();
            lvwCommon.Items.Clear();
            lvwMore.Items.Clear();

            // Group entries appear in red under their raw text, and plain entries appear under the
            // name GetPcsName returns. Each Tag is "P_" or "S_" plus the raw value, so DoToLvw can
            // recover the value by dropping the first two characters: "S_12" gives "12".
            Action<List<string>, bool, ListView> addToListView = new Action<List<string>, bool, ListView>((data, isGroup, lvw) =>
            {
                foreach (var item in data)
                {
                    var lvi = new ListViewItem();
                    if (isGroup)
                    {
                        lvi.ForeColor = Color.Red;
                        lvi.Text = item;
                    }
                    else
                        lvi.Text = Models.Default.GetPcsName(item, _quotCount.UserID, true);

                    lvi.Tag = (isGroup ? "P" : "S") + "_" + item;

                    lvw.Items.Add(lvi);
                }

            });

            // lvwAll shows only entries that are in neither chosen list. With Item2 = [a, b, c],
            // common = [b] and more = [c], it shows only a. Except also drops duplicates.
            var addAll = listAll.Item1.Except(listCommon.Item1).Except(listMore.Item1).ToList();
            var addAll1 = listAll.Item2.Except(listCommon.Item2).Except(listMore.Item2).ToList();

            addToListView(addAll,   true,  lvwAll);
            addToListView(addAll1, false,  lvwAll);
            addToListView(listCommon.Item1,   true, lvwCommon);
            addToListView(listCommon.Item2,   false, lvwCommon);
            addToListView(listMore.Item1,     true, lvwMore);
            addToListView(listMore.Item2,     false, lvwMore);
        }

        /// <summary>
        /// Applies doSthToP or doSthToS to the raw value of each selected item, chosen by its tag
        /// prefix. LoadData clears every ListView and with it every selection, so btnDel passes
        /// false to handle two lists before a single redraw.
        /// </summary>
        private void DoToLvw(ListView lvw, Action<string> doSthToP, Action<string> doSthToS, bool refreshForm = true)
        {
            // With nothing selected, the redraw is skipped as well.
            if (lvw.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in lvw.SelectedItems)
            {
                var tag = item.Tag as string;
                if (tag == null) continue;
                var itemText = tag.Substring(2);

                // Items whose tag starts with neither prefix, and kinds whose action is null, are
                // skipped.
                if (tag.StartsWith("P") && doSthToP != null)
                    doSthToP(itemText);
                else if (tag.StartsWith("S") && doSthToS != null)
                    doSthToS(itemText);
            }

            if (refreshForm)
                this.LoadData();
        }

        private void SelectChangedToLvw(ListView lvw, bool selected)
        {
            for (int i = 0; i < lvw.Items.Count;i++ )
            {
                lvw.Items[i].Selected = selected;
            }
        }

        private void btnAdd2Common_Click(object sender, EventArgs e)
        {
            // lvwAll hides entries already held in either list, so this Add does not duplicate
            // them.
            DoToLvw(lvwAll, listCommon.Item1.Add, listCommon.Item2.Add, true);
        }
        private void btnAdd2More_Click(object sender, EventArgs e)
        {
            DoToLvw(lvwAll, listMore.Item1.Add, listMore.Item2.Add, true);
        }


        private void btn2Common_Click(object sender, EventArgs e)
        {
            // Moves each selected entry from "more" to "common". Remove takes out only the first
            // matching occurrence.
            DoToLvw(lvwMore, (txt) =>
            { listCommon.Item1.Add(txt); listMore.Item1.Remove(txt); },
                         (txt) =>
           { listCommon.Item2.Add(txt); listMore.Item2.Remove(txt); }, true
            );
        }

        private void btn2More_Click(object sender, EventArgs e)
        {
            // Mirror of btn2Common_Click: moves the selected entries from "common" to "more".
            DoToLvw(lvwCommon, (txt) =>
            {
                listMore.Item1.Add(txt);
                listCommon.Item1.Remove(txt);
            },
                        (txt) =>
                        {
                            listMore.Item2.Add(txt);
                            listCommon.Item2.Remove(txt);
                        }, true
                        );
        }

        private void btnDel_Click(object sender, EventArgs e)
        {
            // btnDel looks at both chosen lists, so it does nothing only when neither has a
            // selection.
            if (lvwCommon.SelectedItems.Count == 0 && lvwMore.SelectedItems.Count == 0) return;

            // Both calls pass false so the second list's selection survives until its entries are
            // removed, and then one LoadData redraws everything.
            DoToLvw(lvwCommon, (txt) => listCommon.Item1.Remove(txt), (txt) => listCommon.Item2.Remove(txt), false);
            DoToLvw(lvwMore, (txt) => listMore.Item1.Remove(txt), (txt) => listMore.Item2.Remove(txt), false);

            this.LoadData();
        }


        /// <summary>
        /// Clicking one list clears the selection in the other two. This makes btnDel, which reads
        /// both lvwCommon and lvwMore, act only on the list clicked last.
        /// </summary>
        private void Event_Unselect(object sender, EventArgs e)
        {
            var lvw = sender as ListView;
            if (lvw == null) return;

            if (lvw != lvwCommon)
                SelectChangedToLvw(lvwCommon, false);

            if (lvw != lvwMore)
                SelectChangedToLvw(lvwMore, false);

            if (lvw != lvwAll)
                SelectChangedToLvw(lvwAll, false);
        }

        /// <summary>
        /// A double-click selects every item in that list, so a button can then move or delete the
        /// whole list.
        /// </summary>
        private void Event_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var lvw = sender as ListView;
            if (lvw == null) return;

            SelectChangedToLvw(lvw, true); 
        }


        private void btnOK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// On OK, each output list has its group entries first, re-wrapped in braces, followed by
        /// its plain entries: Item1 [A] and Item2 [x] give ["{A}", "x"]. Any other result returns
        /// both outputs as null.
        /// </summary>
        public static DialogResult ShowDialogEx(QuotCode quotCount, ProcessLevel level, List<string> common, List<string> more,
            out List<string> newCommon, out List<string> newMore)
        {
            using (var form = new ProcessChooser(quotCount, level, common, more))
            {
                // Closing the modal form without a button sets DialogResult to Cancel, so that
                // case also gives null outputs.
                form.ShowDialog();

                if (form.DialogResult == DialogResult.OK)
                {
                    newCommon = form.listCommon.Item1.Select(x => ("{" + x + "}")).Concat(form.listCommon.Item2).ToList();
                    newMore = form.listMore.Item1.Select(x => ("{" + x + "}")).Concat(form.listMore.Item2).ToList();
                }
                else
                { newCommon = null; newMore = null; }

                return form.DialogResult;
            }
        }

        /// <summary>
        /// Disposes the designer's component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. btnOK has no DialogResult here and relies on the handler added in the
        /// constructor. btnCancel is the form's CancelButton, so Esc cancels the dialog.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessChooser));
            this.label1 = new System.Windows.Forms.Label();
            this.btnAdd2Common = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnAdd2More = new System.Windows.Forms.Button();
            this.btn2More = new System.Windows.Forms.Button();
            this.lvwAll = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.btn2Common = new System.Windows.Forms.Button();
            this.lvwCommon = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.lvwMore = new System.Windows.Forms.ListView();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.panAll = new System.Windows.Forms.Panel();
            this.panMore = new System.Windows.Forms.Panel();
            this.panBtn = new System.Windows.Forms.Panel();
            this.panStd = new System.Windows.Forms.Panel();
            this.panAll.SuspendLayout();
            this.panMore.SuspendLayout();
            this.panBtn.SuspendLayout();
            this.panStd.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(13, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 12);
            this.label1.TabIndex = 13;
            this.label1.Text = "从下面的工序列表中挑选出需要的：";
            // 
            // btnAdd2Common
            // 
            this.btnAdd2Common.Location = new System.Drawing.Point(13, 6);
            this.btnAdd2Common.Name = "btnAdd2Common";
            this.btnAdd2Common.Size = new System.Drawing.Size(120, 23);
            this.btnAdd2Common.TabIndex = 0;
            this.btnAdd2Common.Text = "加入工序列表";
            this.btnAdd2Common.UseVisualStyleBackColor = true;
            this.btnAdd2Common.Click += new System.EventHandler(this.btnAdd2Common_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.ForeColor = System.Drawing.Color.Red;
            this.btnDel.Location = new System.Drawing.Point(180, 172);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(33, 23);
            this.btnDel.TabIndex = 4;
            this.btnDel.Text = "X";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // btnAdd2More
            // 
            this.btnAdd2More.Location = new System.Drawing.Point(0, 6);
            this.btnAdd2More.Name = "btnAdd2More";
            this.btnAdd2More.Size = new System.Drawing.Size(120, 23);
            this.btnAdd2More.TabIndex = 0;
            this.btnAdd2More.Text = "加入\"更多工序\"";
            this.btnAdd2More.UseVisualStyleBackColor = true;
            this.btnAdd2More.Click += new System.EventHandler(this.btnAdd2More_Click);
            // 
            // btn2More
            // 
            this.btn2More.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn2More.Location = new System.Drawing.Point(180, 100);
            this.btn2More.Name = "btn2More";
            this.btn2More.Size = new System.Drawing.Size(33, 23);
            this.btn2More.TabIndex = 3;
            this.btn2More.Text = "==>";
            this.btn2More.UseVisualStyleBackColor = true;
            this.btn2More.Click += new System.EventHandler(this.btn2More_Click);
            // 
            // lvwAll
            // 
            this.lvwAll.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvwAll.FullRowSelect = true;
            this.lvwAll.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwAll.Location = new System.Drawing.Point(13, 24);
            this.lvwAll.Name = "lvwAll";
            this.lvwAll.Size = new System.Drawing.Size(369, 172);
            this.lvwAll.TabIndex = 0;
            this.lvwAll.UseCompatibleStateImageBehavior = false;
            this.lvwAll.View = System.Windows.Forms.View.Details;
            this.lvwAll.Click += new System.EventHandler(this.Event_Unselect);
            this.lvwAll.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Event_MouseDoubleClick);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Width = 339;
            // 
            // btn2Common
            // 
            this.btn2Common.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btn2Common.Location = new System.Drawing.Point(180, 71);
            this.btn2Common.Name = "btn2Common";
            this.btn2Common.Size = new System.Drawing.Size(33, 23);
            this.btn2Common.TabIndex = 2;
            this.btn2Common.Text = "<==";
            this.btn2Common.UseVisualStyleBackColor = true;
            this.btn2Common.Click += new System.EventHandler(this.btn2Common_Click);
            // 
            // lvwCommon
            // 
            this.lvwCommon.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwCommon.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2});
            this.lvwCommon.FullRowSelect = true;
            this.lvwCommon.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwCommon.Location = new System.Drawing.Point(13, 35);
            this.lvwCommon.Name = "lvwCommon";
            this.lvwCommon.Size = new System.Drawing.Size(163, 160);
            this.lvwCommon.TabIndex = 1;
            this.lvwCommon.UseCompatibleStateImageBehavior = false;
            this.lvwCommon.View = System.Windows.Forms.View.Details;
            this.lvwCommon.Click += new System.EventHandler(this.Event_Unselect);
            this.lvwCommon.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Event_MouseDoubleClick);
            // 
            // columnHeader2
            // 
            this.columnHeader2.Width = 141;
            // 
            // lvwMore
            // 
            this.lvwMore.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader3});
            this.lvwMore.FullRowSelect = true;
            this.lvwMore.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwMore.Location = new System.Drawing.Point(0, 35);
            this.lvwMore.Name = "lvwMore";
            this.lvwMore.Size = new System.Drawing.Size(163, 160);
            this.lvwMore.TabIndex = 1;
            this.lvwMore.UseCompatibleStateImageBehavior = false;
            this.lvwMore.View = System.Windows.Forms.View.Details;
            this.lvwMore.Click += new System.EventHandler(this.Event_Unselect);
            this.lvwMore.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.Event_MouseDoubleClick);
            // 
            // columnHeader3
            // 
            this.columnHeader3.Width = 143;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(110, 23);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(79, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "应用";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(206, 23);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(79, 23);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // panAll
            // 
            this.panAll.Controls.Add(this.label1);
            this.panAll.Controls.Add(this.lvwAll);
            this.panAll.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAll.Location = new System.Drawing.Point(0, 0);
            this.panAll.Name = "panAll";
            this.panAll.Size = new System.Drawing.Size(395, 199);
            this.panAll.TabIndex = 0;
            // 
            // panMore
            // 
            this.panMore.Controls.Add(this.btnAdd2More);
            this.panMore.Controls.Add(this.lvwMore);
            this.panMore.Dock = System.Windows.Forms.DockStyle.Right;
            this.panMore.Location = new System.Drawing.Point(217, 199);
            this.panMore.Name = "panMore";
            this.panMore.Size = new System.Drawing.Size(178, 212);
            this.panMore.TabIndex = 2;
            // 
            // panBtn
            // 
            this.panBtn.Controls.Add(this.btnOK);
            this.panBtn.Controls.Add(this.btnCancel);
            this.panBtn.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBtn.Location = new System.Drawing.Point(0, 411);
            this.panBtn.Name = "panBtn";
            this.panBtn.Size = new System.Drawing.Size(395, 58);
            this.panBtn.TabIndex = 3;
            // 
            // panStd
            // 
            this.panStd.Controls.Add(this.btnAdd2Common);
            this.panStd.Controls.Add(this.btn2Common);
            this.panStd.Controls.Add(this.btn2More);
            this.panStd.Controls.Add(this.lvwCommon);
            this.panStd.Controls.Add(this.btnDel);
            this.panStd.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panStd.Location = new System.Drawing.Point(0, 199);
            this.panStd.Name = "panStd";
            this.panStd.Size = new System.Drawing.Size(217, 212);
            this.panStd.TabIndex = 1;
            // 
            // ProcessChooser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(395, 469);
            this.Controls.Add(this.panStd);
            this.Controls.Add(this.panMore);
            this.Controls.Add(this.panBtn);
            this.Controls.Add(this.panAll);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "ProcessChooser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "选择印后工序";
            this.panAll.ResumeLayout(false);
            this.panAll.PerformLayout();
            this.panMore.ResumeLayout(false);
            this.panBtn.ResumeLayout(false);
            this.panStd.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
