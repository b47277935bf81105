using Belvotra.PackMage.ControlLib;
using System.Collections.Generic;

namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class SubFoldPage
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubFoldPage));
            this.panAdvanced = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.chkHasProductKai = new System.Windows.Forms.CheckBox();
            this.panProductKai = new System.Windows.Forms.Panel();
            this.txtPdtKaiGrade = new Belvotra.PackMage.ControlLib.TextBoxEx();
            this.linkProductKai = new System.Windows.Forms.LinkLabel();
            this.chkHasPaperWeight = new System.Windows.Forms.CheckBox();
            this.panPpWeightGrade = new System.Windows.Forms.Panel();
            this.linkPpWeight = new System.Windows.Forms.LinkLabel();
            this.txtPpWeightGrade = new System.Windows.Forms.TextBox();
            this.panDGV = new System.Windows.Forms.Panel();
            this.dgvMaxP = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.label12 = new System.Windows.Forms.Label();
            this.flpBasic = new System.Windows.Forms.FlowLayoutPanel();
            this.LblTitle = new System.Windows.Forms.Label();
            this.chkHasMaxPQty = new System.Windows.Forms.CheckBox();
            this.txtMaxPQty = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.picNotice1 = new System.Windows.Forms.PictureBox();
            this.chkHasHigh = new System.Windows.Forms.CheckBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panAdvanced.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.panProductKai.SuspendLayout();
            this.panPpWeightGrade.SuspendLayout();
            this.panDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaxP)).BeginInit();
            this.flpBasic.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).BeginInit();
            this.SuspendLayout();
            // 
            // panAdvanced
            // 
            this.panAdvanced.AutoSize = true;
            this.panAdvanced.Controls.Add(this.flowLayoutPanel1);
            this.panAdvanced.Controls.Add(this.panDGV);
            this.panAdvanced.Controls.Add(this.label12);
            this.panAdvanced.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAdvanced.Location = new System.Drawing.Point(0, 24);
            this.panAdvanced.Margin = new System.Windows.Forms.Padding(0);
            this.panAdvanced.Name = "panAdvanced";
            this.panAdvanced.Size = new System.Drawing.Size(800, 35);
            this.panAdvanced.TabIndex = 1;
            this.panAdvanced.Visible = false;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.chkHasProductKai);
            this.flowLayoutPanel1.Controls.Add(this.panProductKai);
            this.flowLayoutPanel1.Controls.Add(this.chkHasPaperWeight);
            this.flowLayoutPanel1.Controls.Add(this.panPpWeightGrade);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(171, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(504, 24);
            this.flowLayoutPanel1.TabIndex = 1;
            // 
            // chkHasProductKai
            // 
            this.chkHasProductKai.AutoSize = true;
            this.chkHasProductKai.Location = new System.Drawing.Point(0, 4);
            this.chkHasProductKai.Margin = new System.Windows.Forms.Padding(0, 4, 0, 3);
            this.chkHasProductKai.Name = "chkHasProductKai";
            this.chkHasProductKai.Size = new System.Drawing.Size(72, 16);
            this.chkHasProductKai.TabIndex = 0;
            this.chkHasProductKai.Tag = "save";
            this.chkHasProductKai.Text = "产品开本";
            this.chkHasProductKai.UseVisualStyleBackColor = true;
            // 
            // panProductKai
            // 
            this.panProductKai.Controls.Add(this.txtPdtKaiGrade);
            this.panProductKai.Controls.Add(this.linkProductKai);
            this.panProductKai.Location = new System.Drawing.Point(72, 1);
            this.panProductKai.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.panProductKai.Name = "panProductKai";
            this.panProductKai.Size = new System.Drawing.Size(151, 21);
            this.panProductKai.TabIndex = 2;
            this.panProductKai.Visible = false;
            // 
            // txtPdtKaiGrade
            // 
            this.txtPdtKaiGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPdtKaiGrade.Location = new System.Drawing.Point(2, 0);
            this.txtPdtKaiGrade.Name = "txtPdtKaiGrade";
            this.txtPdtKaiGrade.ReadOnly = true;
            this.txtPdtKaiGrade.Size = new System.Drawing.Size(121, 21);
            this.txtPdtKaiGrade.TabIndex = 0;
            this.txtPdtKaiGrade.Tag = "save";
            // 
            // linkProductKai
            // 
            this.linkProductKai.AutoSize = true;
            this.linkProductKai.Location = new System.Drawing.Point(123, 4);
            this.linkProductKai.Name = "linkProductKai";
            this.linkProductKai.Size = new System.Drawing.Size(29, 12);
            this.linkProductKai.TabIndex = 1;
            this.linkProductKai.TabStop = true;
            this.linkProductKai.Text = "选择";
            // 
            // chkHasPaperWeight
            // 
            this.chkHasPaperWeight.AutoSize = true;
            this.chkHasPaperWeight.Location = new System.Drawing.Point(241, 4);
            this.chkHasPaperWeight.Margin = new System.Windows.Forms.Padding(18, 4, 0, 3);
            this.chkHasPaperWeight.Name = "chkHasPaperWeight";
            this.chkHasPaperWeight.Size = new System.Drawing.Size(96, 16);
            this.chkHasPaperWeight.TabIndex = 1;
            this.chkHasPaperWeight.Tag = "save";
            this.chkHasPaperWeight.Text = "纸张克重级 N";
            this.chkHasPaperWeight.UseVisualStyleBackColor = true;
            // 
            // panPpWeightGrade
            // 
            this.panPpWeightGrade.Controls.Add(this.linkPpWeight);
            this.panPpWeightGrade.Controls.Add(this.txtPpWeightGrade);
            this.panPpWeightGrade.Location = new System.Drawing.Point(337, 1);
            this.panPpWeightGrade.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.panPpWeightGrade.Name = "panPpWeightGrade";
            this.panPpWeightGrade.Size = new System.Drawing.Size(150, 21);
            this.panPpWeightGrade.TabIndex = 3;
            this.panPpWeightGrade.Visible = false;
            // 
            // linkPpWeight
            // 
            this.linkPpWeight.AutoSize = true;
            this.linkPpWeight.Location = new System.Drawing.Point(121, 4);
            this.linkPpWeight.Name = "linkPpWeight";
            this.linkPpWeight.Size = new System.Drawing.Size(29, 12);
            this.linkPpWeight.TabIndex = 1;
            this.linkPpWeight.TabStop = true;
            this.linkPpWeight.Text = "应用";
            // 
            // txtPpWeightGrade
            // 
            this.txtPpWeightGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPpWeightGrade.Location = new System.Drawing.Point(1, 0);
            this.txtPpWeightGrade.Name = "txtPpWeightGrade";
            this.txtPpWeightGrade.Size = new System.Drawing.Size(120, 21);
            this.txtPpWeightGrade.TabIndex = 0;
            this.txtPpWeightGrade.Tag = "save";
            this.txtPpWeightGrade.Text = "157,250";
            // 
            // panDGV
            // 
            this.panDGV.AutoSize = true;
            this.panDGV.Controls.Add(this.dgvMaxP);
            this.panDGV.Location = new System.Drawing.Point(32, 25);
            this.panDGV.Margin = new System.Windows.Forms.Padding(0);
            this.panDGV.Name = "panDGV";
            this.panDGV.Size = new System.Drawing.Size(748, 10);
            this.panDGV.TabIndex = 72;
            this.panDGV.Visible = false;
            // 
            // dgvMaxP
            // 
            this.dgvMaxP.AllowUserToAddRows = false;
            this.dgvMaxP.AllowUserToDeleteRows = false;
            this.dgvMaxP.AllowUserToResizeColumns = false;
            this.dgvMaxP.AllowUserToResizeRows = false;
            this.dgvMaxP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvMaxP.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvMaxP.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMaxP.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvMaxP.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvMaxP.EnableHeadersVisualStyles = false;
            this.dgvMaxP.Location = new System.Drawing.Point(0, 0);
            this.dgvMaxP.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvMaxP.MergeColumnNames = ((List<string>)(resources.GetObject("dgvMaxP.MergeColumnNames")));
            this.dgvMaxP.Name = "dgvMaxP";
            this.dgvMaxP.RowHeadersVisible = false;
            this.dgvMaxP.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvMaxP.RowTemplate.Height = 23;
            this.dgvMaxP.Size = new System.Drawing.Size(748, 10);
            this.dgvMaxP.TabIndex = 0;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(32, 5);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(143, 12);
            this.label12.TabIndex = 0;
            this.label12.Text = "折贴P数限制之关联因素：";
            // 
            // flpBasic
            // 
            this.flpBasic.Controls.Add(this.LblTitle);
            this.flpBasic.Controls.Add(this.chkHasMaxPQty);
            this.flpBasic.Controls.Add(this.txtMaxPQty);
            this.flpBasic.Controls.Add(this.label13);
            this.flpBasic.Controls.Add(this.picNotice1);
            this.flpBasic.Controls.Add(this.chkHasHigh);
            this.flpBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.flpBasic.Location = new System.Drawing.Point(0, 0);
            this.flpBasic.Name = "flpBasic";
            this.flpBasic.Size = new System.Drawing.Size(800, 24);
            this.flpBasic.TabIndex = 0;
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LblTitle.Location = new System.Drawing.Point(3, 6);
            this.LblTitle.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(41, 12);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "折数：";
            // 
            // chkHasMaxPQty
            // 
            this.chkHasMaxPQty.AutoSize = true;
            this.chkHasMaxPQty.Location = new System.Drawing.Point(50, 5);
            this.chkHasMaxPQty.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.chkHasMaxPQty.Name = "chkHasMaxPQty";
            this.chkHasMaxPQty.Size = new System.Drawing.Size(84, 16);
            this.chkHasMaxPQty.TabIndex = 1;
            this.chkHasMaxPQty.Tag = "save";
            this.chkHasMaxPQty.Text = "单折贴最多";
            this.chkHasMaxPQty.UseVisualStyleBackColor = true;
            // 
            // txtMaxPQty
            // 
            this.txtMaxPQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtMaxPQty.Enabled = false;
            this.txtMaxPQty.Location = new System.Drawing.Point(134, 3);
            this.txtMaxPQty.Margin = new System.Windows.Forms.Padding(0, 3, 0, 2);
            this.txtMaxPQty.Name = "txtMaxPQty";
            this.txtMaxPQty.Size = new System.Drawing.Size(35, 21);
            this.txtMaxPQty.TabIndex = 2;
            this.txtMaxPQty.Tag = "save";
            this.txtMaxPQty.Text = "16";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(169, 6);
            this.label13.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(11, 12);
            this.label13.TabIndex = 3;
            this.label13.Text = "P";
            // 
            // picNotice1
            // 
            this.picNotice1.Image = global::Belvotra.Quotation.Properties.Resources.Notice;
            this.picNotice1.Location = new System.Drawing.Point(198, 3);
            this.picNotice1.Margin = new System.Windows.Forms.Padding(15, 3, 0, 0);
            this.picNotice1.Name = "picNotice1";
            this.picNotice1.Size = new System.Drawing.Size(9, 16);
            this.picNotice1.TabIndex = 74;
            this.picNotice1.TabStop = false;
            this.toolTip1.SetToolTip(this.picNotice1, "折数 =∑ (向上取整(log2(单折贴P数)) - 1)\r\n注：超出P数限制时，拆成多个折贴，累积折数");
            // 
            // chkHasHigh
            // 
            this.chkHasHigh.AutoSize = true;
            this.chkHasHigh.ForeColor = System.Drawing.Color.Blue;
            this.chkHasHigh.Location = new System.Drawing.Point(222, 5);
            this.chkHasHigh.Margin = new System.Windows.Forms.Padding(15, 5, 3, 3);
            this.chkHasHigh.Name = "chkHasHigh";
            this.chkHasHigh.Size = new System.Drawing.Size(48, 16);
            this.chkHasHigh.TabIndex = 4;
            this.chkHasHigh.Tag = "save";
            this.chkHasHigh.Text = "高级";
            this.chkHasHigh.UseVisualStyleBackColor = true;
            this.chkHasHigh.Visible = false;
            // 
            // SubFoldPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(800, 63);
            this.Controls.Add(this.panAdvanced);
            this.Controls.Add(this.flpBasic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubFoldPage";
            this.Text = "SubBoard";
            this.panAdvanced.ResumeLayout(false);
            this.panAdvanced.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.panProductKai.ResumeLayout(false);
            this.panProductKai.PerformLayout();
            this.panPpWeightGrade.ResumeLayout(false);
            this.panPpWeightGrade.PerformLayout();
            this.panDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvMaxP)).EndInit();
            this.flpBasic.ResumeLayout(false);
            this.flpBasic.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Panel panAdvanced;
        private System.Windows.Forms.Panel panDGV;
        private DataGridViewEx dgvMaxP;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.CheckBox chkHasProductKai;
        private System.Windows.Forms.Panel panPpWeightGrade;
        private System.Windows.Forms.LinkLabel linkPpWeight;
        private System.Windows.Forms.TextBox txtPpWeightGrade;
        private System.Windows.Forms.CheckBox chkHasPaperWeight;
        private System.Windows.Forms.FlowLayoutPanel flpBasic;
        public System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.CheckBox chkHasMaxPQty;
        private System.Windows.Forms.TextBox txtMaxPQty;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.PictureBox picNotice1;
        private System.Windows.Forms.CheckBox chkHasHigh;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel panProductKai;
        private TextBoxEx txtPdtKaiGrade;
        private System.Windows.Forms.LinkLabel linkProductKai;
    }
}
