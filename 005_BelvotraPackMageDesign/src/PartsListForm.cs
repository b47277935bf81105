/*
 * Shows a text box of part details above a single-select list of part IDs, and forwards list
 * actions to the host through two optional callbacks. Each list item keeps its part ID in Tag.
 * Selecting an item passes that ID to ShowSelectPart, and pressing Delete while an item is
 * selected passes it to DeleteSelectPart. The host refills the list with PartsSelectList and sets
 * the text with PartContent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 盒子部件的信息
    /// </summary>
    public class PartsListForm : Form
    {
        #region 事件
        /// <summary>
        /// 选中的时候触发
        /// </summary>
        public Action<int> ShowSelectPart = null;
        /// <summary>
        /// Delete删除部件时触发
        /// </summary>
        public Action<int> DeleteSelectPart = null;
        #endregion

        private ListView lvLine;
        private TextBox txtLineContent;
        private IContainer components = null;

        public PartsListForm()
        {
            InitializeComponent();
            this.Load += PartsListForm_Load;
            lvLine.SelectedIndexChanged += (a, b) =>
            {
                if (lvLine.SelectedItems.Count > 0 && ShowSelectPart != null)
                    ShowSelectPart((int)lvLine.SelectedItems[0].Tag);
            };
            lvLine.KeyUp += (a, b) =>
            {
                if (lvLine.SelectedItems.Count > 0 && DeleteSelectPart != null)
                {
                    // 46 is the Delete key code (Keys.Delete), and any other key is ignored.
                    if (b.KeyValue == 46)
                        DeleteSelectPart((int)lvLine.SelectedItems[0].Tag);
                }
            };
        }

        /// <summary>
        ///加载 主要完成ListView列表项头部的初始化
        /// </summary>
        private void PartsListForm_Load(object sender, EventArgs e)
        {
            // The single column is sized from the list's width at load, leaving 30 pixels spare.
            lvLine.Columns.Add("线条名称", lvLine.Width - 30);
        }

        /// <summary>
        /// 线条信息
        /// </summary>
        public void PartContent(string text)
        {
            txtLineContent.Text = text;
        }

        /// <summary>
        /// 重绘选中的线条列表
        /// </summary>
        public void PartsSelectList(List<int> list,Dictionary<int,int> dic)
        {
            // The details text is cleared together with the list, so old details never sit beside
            // a new set of IDs.
            txtLineContent.Text = "";
            lvLine.Items.Clear();
            for (int i = 0; i < list.Count; i++)
            {
                // IDs missing from dic get -1, which drops the suffix, so list [5, 7] with dic {5:
                // 12} gives the items "5 [zwID: 12]" and "7".
                var zwID = dic.ContainsKey(list[i])?dic[list[i]]:-1;
                ListViewItem lvi = new ListViewItem(list[i].ToString() + (zwID > -1 ? string.Format(" [zwID: {0}]",zwID):""));
                lvi.Tag = list[i];
                lvLine.Items.Add(lvi);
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

        private void InitializeComponent()
        {
            this.lvLine = new ListView();
            this.txtLineContent = new TextBox();
            this.SuspendLayout();
            // 
            // lvLine
            // 
            this.lvLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            this.lvLine.FullRowSelect = true;
            this.lvLine.GridLines = true;
            this.lvLine.HideSelection = false;
            this.lvLine.ImeMode = ImeMode.Disable;
            this.lvLine.Location = new Point(0, 414);
            this.lvLine.MultiSelect = false;
            this.lvLine.Name = "lvLine";
            this.lvLine.Size = new Size(284, 243);
            this.lvLine.TabIndex = 0;
            this.lvLine.UseCompatibleStateImageBehavior = false;
            this.lvLine.View = View.Details;
            // 
            // txtLineContent
            // 
            this.txtLineContent.Location = new Point(0, 0);
            this.txtLineContent.Multiline = true;
            this.txtLineContent.Name = "txtLineContent";
            this.txtLineContent.ScrollBars = ScrollBars.Vertical;
            this.txtLineContent.Size = new Size(284, 408);
            this.txtLineContent.TabIndex = 1;
            // 
            // PartsListForm
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(284, 657);
            this.Controls.Add(this.txtLineContent);
            this.Controls.Add(this.lvLine);
            this.Name = "PartsListForm";
            this.Text = "PartsListForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
