namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class NotePad
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NotePad));
            this.pan5 = new System.Windows.Forms.Panel();
            this.pan4 = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.panUnitPrice = new System.Windows.Forms.Panel();
            this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panUnit = new System.Windows.Forms.Panel();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panFLP = new System.Windows.Forms.Panel();
            this.panPriceOption = new System.Windows.Forms.FlowLayoutPanel();
            this.chkHasProductQty = new System.Windows.Forms.CheckBox();
            this.panPriceWithQty = new System.Windows.Forms.Panel();
            this.linkProductQty = new System.Windows.Forms.LinkLabel();
            this.txtProductQty = new System.Windows.Forms.TextBox();
            this.chkHasProductKai = new System.Windows.Forms.CheckBox();
            this.panProductKai = new System.Windows.Forms.Panel();
            this.txtPdtKaiGrade = new Belvotra.PackMage.ControlLib.TextBoxEx();
            this.linkProductKai = new System.Windows.Forms.LinkLabel();
            this.chkHasPdtPGrade = new System.Windows.Forms.CheckBox();
            this.panPdtPGrade = new System.Windows.Forms.Panel();
            this.linkPdtPGrade = new System.Windows.Forms.LinkLabel();
            this.txtPdtPGrade = new System.Windows.Forms.TextBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.chkHasBookCal = new System.Windows.Forms.CheckBox();
            this.panBookCalGrade = new System.Windows.Forms.Panel();
            this.linkBookCal = new System.Windows.Forms.LinkLabel();
            this.txtBookCal = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.pan2 = new System.Windows.Forms.Panel();
            this.pan1 = new System.Windows.Forms.Panel();
            this.panBasic.SuspendLayout();
            this.pan4.SuspendLayout();
            this.panUnitPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.panUnit.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panFLP.SuspendLayout();
            this.panPriceOption.SuspendLayout();
            this.panPriceWithQty.SuspendLayout();
            this.panProductKai.SuspendLayout();
            this.panPdtPGrade.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panBookCalGrade.SuspendLayout();
            this.SuspendLayout();
            // 
            // pan5
            // 
            this.pan5.AutoSize = true;
            this.pan5.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan5.Location = new System.Drawing.Point(0, 187);
            this.pan5.Name = "pan5";
            this.pan5.Size = new System.Drawing.Size(819, 0);
            this.pan5.TabIndex = 2;
            // 
            // pan4
            // 
            this.pan4.AutoSize = true;
            this.pan4.Controls.Add(this.label28);
            this.pan4.Controls.Add(this.label2);
            this.pan4.Controls.Add(this.panUnitPrice);
            this.pan4.Controls.Add(this.label5);
            this.pan4.Controls.Add(this.label27);
            this.pan4.Controls.Add(this.label8);
            this.pan4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan4.Location = new System.Drawing.Point(0, 54);
            this.pan4.Name = "pan4";
            this.pan4.Size = new System.Drawing.Size(819, 133);
            this.pan4.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label28.Location = new System.Drawing.Point(95, 50);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 4;
            this.label28.Text = "关联因素：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "4.2> 单价：";
            // 
            // panUnitPrice
            // 
            this.panUnitPrice.AutoSize = true;
            this.panUnitPrice.Controls.Add(this.dgvPrice);
            this.panUnitPrice.Controls.Add(this.panUnit);
            this.panUnitPrice.Controls.Add(this.panel2);
            this.panUnitPrice.Location = new System.Drawing.Point(46, 44);
            this.panUnitPrice.Name = "panUnitPrice";
            this.panUnitPrice.Size = new System.Drawing.Size(750, 86);
            this.panUnitPrice.TabIndex = 78;
            // 
            // dgvPrice
            // 
            this.dgvPrice.AllowUserToAddRows = false;
            this.dgvPrice.AllowUserToDeleteRows = false;
            this.dgvPrice.AllowUserToResizeColumns = false;
            this.dgvPrice.AllowUserToResizeRows = false;
            this.dgvPrice.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dgvPrice.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvPrice.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvPrice.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPrice.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvPrice.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvPrice.EnableHeadersVisualStyles = false;
            this.dgvPrice.Location = new System.Drawing.Point(0, 74);
            this.dgvPrice.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPrice.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPrice.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPrice.MergeColumnNames")));
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowHeadersVisible = false;
            this.dgvPrice.RowHeadersWidth = 10;
            this.dgvPrice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(750, 10);
            this.dgvPrice.TabIndex = 2;
            // 
            // panUnit
            // 
            this.panUnit.Controls.Add(this.lblPriceUnit);
            this.panUnit.Dock = System.Windows.Forms.DockStyle.Top;
            this.panUnit.Location = new System.Drawing.Point(0, 52);
            this.panUnit.Name = "panUnit";
            this.panUnit.Size = new System.Drawing.Size(750, 22);
            this.panUnit.TabIndex = 1;
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
            this.lblPriceUnit.Location = new System.Drawing.Point(3, 5);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(83, 12);
            this.lblPriceUnit.TabIndex = 0;
            this.lblPriceUnit.Text = "[单位：元/本]";
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.panFLP);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(750, 52);
            this.panel2.TabIndex = 0;
            // 
            // panFLP
            // 
            this.panFLP.Controls.Add(this.panPriceOption);
            this.panFLP.Location = new System.Drawing.Point(96, 2);
            this.panFLP.Margin = new System.Windows.Forms.Padding(0);
            this.panFLP.Name = "panFLP";
            this.panFLP.Size = new System.Drawing.Size(654, 50);
            this.panFLP.TabIndex = 0;
            // 
            // panPriceOption
            // 
            this.panPriceOption.AutoSize = true;
            this.panPriceOption.Controls.Add(this.chkHasProductQty);
            this.panPriceOption.Controls.Add(this.panPriceWithQty);
            this.panPriceOption.Controls.Add(this.chkHasProductKai);
            this.panPriceOption.Controls.Add(this.panProductKai);
            this.panPriceOption.Controls.Add(this.chkHasPdtPGrade);
            this.panPriceOption.Controls.Add(this.panPdtPGrade);
            this.panPriceOption.Controls.Add(this.panel1);
            this.panPriceOption.Dock = System.Windows.Forms.DockStyle.Top;
            this.panPriceOption.Location = new System.Drawing.Point(0, 0);
            this.panPriceOption.Margin = new System.Windows.Forms.Padding(0);
            this.panPriceOption.Name = "panPriceOption";
            this.panPriceOption.Size = new System.Drawing.Size(654, 47);
            this.panPriceOption.TabIndex = 0;
            // 
            // chkHasProductQty
            // 
            this.chkHasProductQty.AutoSize = true;
            this.chkHasProductQty.Checked = true;
            this.chkHasProductQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHasProductQty.Location = new System.Drawing.Point(18, 3);
            this.chkHasProductQty.Margin = new System.Windows.Forms.Padding(18, 3, 0, 0);
            this.chkHasProductQty.Name = "chkHasProductQty";
            this.chkHasProductQty.Size = new System.Drawing.Size(72, 16);
            this.chkHasProductQty.TabIndex = 61;
            this.chkHasProductQty.Tag = "save";
            this.chkHasProductQty.Text = "产品数 M";
            this.chkHasProductQty.UseVisualStyleBackColor = true;
            // 
            // panPriceWithQty
            // 
            this.panPriceWithQty.Controls.Add(this.linkProductQty);
            this.panPriceWithQty.Controls.Add(this.txtProductQty);
            this.panPriceWithQty.Location = new System.Drawing.Point(90, 1);
            this.panPriceWithQty.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.panPriceWithQty.Name = "panPriceWithQty";
            this.panPriceWithQty.Size = new System.Drawing.Size(141, 21);
            this.panPriceWithQty.TabIndex = 0;
            // 
            // linkProductQty
            // 
            this.linkProductQty.AutoSize = true;
            this.linkProductQty.Location = new System.Drawing.Point(112, 4);
            this.linkProductQty.Name = "linkProductQty";
            this.linkProductQty.Size = new System.Drawing.Size(29, 12);
            this.linkProductQty.TabIndex = 1;
            this.linkProductQty.TabStop = true;
            this.linkProductQty.Text = "应用";
            // 
            // txtProductQty
            // 
            this.txtProductQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtProductQty.Location = new System.Drawing.Point(2, 0);
            this.txtProductQty.Name = "txtProductQty";
            this.txtProductQty.Size = new System.Drawing.Size(110, 21);
            this.txtProductQty.TabIndex = 0;
            this.txtProductQty.Tag = "save";
            this.txtProductQty.Text = "3000,10000";
            // 
            // chkHasProductKai
            // 
            this.chkHasProductKai.AutoSize = true;
            this.chkHasProductKai.Location = new System.Drawing.Point(252, 3);
            this.chkHasProductKai.Margin = new System.Windows.Forms.Padding(18, 3, 3, 0);
            this.chkHasProductKai.Name = "chkHasProductKai";
            this.chkHasProductKai.Size = new System.Drawing.Size(72, 16);
            this.chkHasProductKai.TabIndex = 1;
            this.chkHasProductKai.Tag = "save";
            this.chkHasProductKai.Text = "产品开本";
            this.chkHasProductKai.UseVisualStyleBackColor = true;
            // 
            // panProductKai
            // 
            this.panProductKai.Controls.Add(this.txtPdtKaiGrade);
            this.panProductKai.Controls.Add(this.linkProductKai);
            this.panProductKai.Location = new System.Drawing.Point(327, 1);
            this.panProductKai.Margin = new System.Windows.Forms.Padding(0, 1, 3, 1);
            this.panProductKai.Name = "panProductKai";
            this.panProductKai.Size = new System.Drawing.Size(142, 21);
            this.panProductKai.TabIndex = 2;
            this.panProductKai.Visible = false;
            // 
            // txtPdtKaiGrade
            // 
            this.txtPdtKaiGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPdtKaiGrade.Location = new System.Drawing.Point(2, 0);
            this.txtPdtKaiGrade.Name = "txtPdtKaiGrade";
            this.txtPdtKaiGrade.ReadOnly = true;
            this.txtPdtKaiGrade.Size = new System.Drawing.Size(110, 21);
            this.txtPdtKaiGrade.TabIndex = 0;
            this.txtPdtKaiGrade.Tag = "save";
            // 
            // linkProductKai
            // 
            this.linkProductKai.AutoSize = true;
            this.linkProductKai.Location = new System.Drawing.Point(112, 4);
            this.linkProductKai.Name = "linkProductKai";
            this.linkProductKai.Size = new System.Drawing.Size(29, 12);
            this.linkProductKai.TabIndex = 1;
            this.linkProductKai.TabStop = true;
            this.linkProductKai.Text = "选择";
            // 
            // chkHasPdtPGrade
            // 
            this.chkHasPdtPGrade.AutoSize = true;
            this.chkHasPdtPGrade.Location = new System.Drawing.Point(490, 3);
            this.chkHasPdtPGrade.Margin = new System.Windows.Forms.Padding(18, 3, 0, 0);
            this.chkHasPdtPGrade.Name = "chkHasPdtPGrade";
            this.chkHasPdtPGrade.Size = new System.Drawing.Size(78, 16);
            this.chkHasPdtPGrade.TabIndex = 3;
            this.chkHasPdtPGrade.Tag = "save";
            this.chkHasPdtPGrade.Text = "产品P数 N";
            this.chkHasPdtPGrade.UseVisualStyleBackColor = true;
            // 
            // panPdtPGrade
            // 
            this.panPdtPGrade.Controls.Add(this.linkPdtPGrade);
            this.panPdtPGrade.Controls.Add(this.txtPdtPGrade);
            this.panPdtPGrade.Location = new System.Drawing.Point(568, 1);
            this.panPdtPGrade.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.panPdtPGrade.Name = "panPdtPGrade";
            this.panPdtPGrade.Size = new System.Drawing.Size(84, 21);
            this.panPdtPGrade.TabIndex = 62;
            this.panPdtPGrade.Visible = false;
            // 
            // linkPdtPGrade
            // 
            this.linkPdtPGrade.AutoSize = true;
            this.linkPdtPGrade.Location = new System.Drawing.Point(56, 4);
            this.linkPdtPGrade.Name = "linkPdtPGrade";
            this.linkPdtPGrade.Size = new System.Drawing.Size(29, 12);
            this.linkPdtPGrade.TabIndex = 1;
            this.linkPdtPGrade.TabStop = true;
            this.linkPdtPGrade.Text = "应用";
            // 
            // txtPdtPGrade
            // 
            this.txtPdtPGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtPdtPGrade.Location = new System.Drawing.Point(1, 0);
            this.txtPdtPGrade.Name = "txtPdtPGrade";
            this.txtPdtPGrade.Size = new System.Drawing.Size(55, 21);
            this.txtPdtPGrade.TabIndex = 0;
            this.txtPdtPGrade.Tag = "save";
            this.txtPdtPGrade.Text = "40,80";
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.chkHasBookCal);
            this.panel1.Controls.Add(this.panBookCalGrade);
            this.panel1.Location = new System.Drawing.Point(0, 23);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(270, 24);
            this.panel1.TabIndex = 5;
            // 
            // chkHasBookCal
            // 
            this.chkHasBookCal.AutoSize = true;
            this.chkHasBookCal.Location = new System.Drawing.Point(18, 4);
            this.chkHasBookCal.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.chkHasBookCal.Name = "chkHasBookCal";
            this.chkHasBookCal.Size = new System.Drawing.Size(108, 16);
            this.chkHasBookCal.TabIndex = 0;
            this.chkHasBookCal.Tag = "save";
            this.chkHasBookCal.Text = "书芯厚度(mm) K";
            this.chkHasBookCal.UseVisualStyleBackColor = true;
            // 
            // panBookCalGrade
            // 
            this.panBookCalGrade.Controls.Add(this.linkBookCal);
            this.panBookCalGrade.Controls.Add(this.txtBookCal);
            this.panBookCalGrade.Location = new System.Drawing.Point(126, 2);
            this.panBookCalGrade.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panBookCalGrade.Name = "panBookCalGrade";
            this.panBookCalGrade.Size = new System.Drawing.Size(141, 21);
            this.panBookCalGrade.TabIndex = 1;
            this.panBookCalGrade.Visible = false;
            // 
            // linkBookCal
            // 
            this.linkBookCal.AutoSize = true;
            this.linkBookCal.Location = new System.Drawing.Point(111, 4);
            this.linkBookCal.Name = "linkBookCal";
            this.linkBookCal.Size = new System.Drawing.Size(29, 12);
            this.linkBookCal.TabIndex = 1;
            this.linkBookCal.TabStop = true;
            this.linkBookCal.Text = "应用";
            // 
            // txtBookCal
            // 
            this.txtBookCal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBookCal.Location = new System.Drawing.Point(1, 0);
            this.txtBookCal.Name = "txtBookCal";
            this.txtBookCal.Size = new System.Drawing.Size(110, 21);
            this.txtBookCal.TabIndex = 0;
            this.txtBookCal.Tag = "save";
            this.txtBookCal.Text = "10,20";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(95, 28);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(83, 12);
            this.label5.TabIndex = 2;
            this.label5.Text = "产品数量*单价";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(22, 28);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 1;
            this.label27.Text = "4.1> 公式：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 6);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "（4）计价：";
            // 
            // pan2
            // 
            this.pan2.AutoSize = true;
            this.pan2.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan2.Location = new System.Drawing.Point(0, 54);
            this.pan2.Name = "pan2";
            this.pan2.Size = new System.Drawing.Size(819, 0);
            this.pan2.TabIndex = 7;
            // 
            // pan1
            // 
            this.pan1.AutoSize = true;
            this.pan1.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan1.Location = new System.Drawing.Point(0, 54);
            this.pan1.Name = "pan1";
            this.pan1.Size = new System.Drawing.Size(819, 0);
            this.pan1.TabIndex = 8;
            // 
            // NotePad
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 482);
            this.Controls.Add(this.pan5);
            this.Controls.Add(this.pan4);
            this.Controls.Add(this.pan2);
            this.Controls.Add(this.pan1);
            this.Name = "NotePad";
            this.Text = "便签本pad头";
            this.Controls.SetChildIndex(this.panBasic, 0);
            this.Controls.SetChildIndex(this.pan1, 0);
            this.Controls.SetChildIndex(this.pan2, 0);
            this.Controls.SetChildIndex(this.pan4, 0);
            this.Controls.SetChildIndex(this.pan5, 0);
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.pan4.ResumeLayout(false);
            this.pan4.PerformLayout();
            this.panUnitPrice.ResumeLayout(false);
            this.panUnitPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.panUnit.ResumeLayout(false);
            this.panUnit.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panFLP.ResumeLayout(false);
            this.panFLP.PerformLayout();
            this.panPriceOption.ResumeLayout(false);
            this.panPriceOption.PerformLayout();
            this.panPriceWithQty.ResumeLayout(false);
            this.panPriceWithQty.PerformLayout();
            this.panProductKai.ResumeLayout(false);
            this.panProductKai.PerformLayout();
            this.panPdtPGrade.ResumeLayout(false);
            this.panPdtPGrade.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panBookCalGrade.ResumeLayout(false);
            this.panBookCalGrade.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel pan5;
        private System.Windows.Forms.Panel pan4;
        private System.Windows.Forms.Panel pan2;
        private System.Windows.Forms.Panel pan1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panUnitPrice;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panFLP;
        private System.Windows.Forms.FlowLayoutPanel panPriceOption;
        private System.Windows.Forms.CheckBox chkHasProductQty;
        private System.Windows.Forms.Panel panPriceWithQty;
        private System.Windows.Forms.LinkLabel linkProductQty;
        private System.Windows.Forms.TextBox txtProductQty;
        private System.Windows.Forms.CheckBox chkHasProductKai;
        private System.Windows.Forms.CheckBox chkHasPdtPGrade;
        private System.Windows.Forms.Panel panPdtPGrade;
        private System.Windows.Forms.LinkLabel linkPdtPGrade;
        private System.Windows.Forms.TextBox txtPdtPGrade;
        private System.Windows.Forms.CheckBox chkHasBookCal;
        private System.Windows.Forms.Panel panBookCalGrade;
        private System.Windows.Forms.LinkLabel linkBookCal;
        private System.Windows.Forms.TextBox txtBookCal;
        private System.Windows.Forms.Panel panel1;
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
        private System.Windows.Forms.Panel panUnit;
        private System.Windows.Forms.Label lblPriceUnit;
        private System.Windows.Forms.Panel panProductKai;
        private Belvotra.PackMage.ControlLib.TextBoxEx txtPdtKaiGrade;
        private System.Windows.Forms.LinkLabel linkProductKai;
    }
}
