namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class PlayingCorn
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PlayingCorn));
            this.panDGV = new System.Windows.Forms.Panel();
            this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panFactors = new System.Windows.Forms.FlowLayoutPanel();
            this.chkHasProductQty = new System.Windows.Forms.CheckBox();
            this.panPriceWithQty = new System.Windows.Forms.Panel();
            this.linkProductQty = new System.Windows.Forms.LinkLabel();
            this.txtProductQty = new System.Windows.Forms.TextBox();
            this.chkHasCornType = new System.Windows.Forms.CheckBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.panBasic.SuspendLayout();
            this.panDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.panFactors.SuspendLayout();
            this.panPriceWithQty.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.TabIndex = 1;
            // 
            // panDGV
            // 
            this.panDGV.AutoSize = true;
            this.panDGV.Controls.Add(this.dgvPrice);
            this.panDGV.Location = new System.Drawing.Point(46, 142);
            this.panDGV.Margin = new System.Windows.Forms.Padding(0);
            this.panDGV.Name = "panDGV";
            this.panDGV.Size = new System.Drawing.Size(750, 10);
            this.panDGV.TabIndex = 8;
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
            this.dgvPrice.Location = new System.Drawing.Point(0, 0);
            this.dgvPrice.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPrice.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPrice.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPrice.MergeColumnNames")));
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowHeadersVisible = false;
            this.dgvPrice.RowHeadersWidth = 10;
            this.dgvPrice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(750, 10);
            this.dgvPrice.TabIndex = 0;
            // 
            // panFactors
            // 
            this.panFactors.Controls.Add(this.chkHasProductQty);
            this.panFactors.Controls.Add(this.panPriceWithQty);
            this.panFactors.Controls.Add(this.chkHasCornType);
            this.panFactors.Location = new System.Drawing.Point(163, 99);
            this.panFactors.Name = "panFactors";
            this.panFactors.Size = new System.Drawing.Size(397, 23);
            this.panFactors.TabIndex = 7;
            // 
            // chkHasProductQty
            // 
            this.chkHasProductQty.AutoSize = true;
            this.chkHasProductQty.Checked = true;
            this.chkHasProductQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHasProductQty.Location = new System.Drawing.Point(3, 4);
            this.chkHasProductQty.Margin = new System.Windows.Forms.Padding(3, 4, 3, 0);
            this.chkHasProductQty.Name = "chkHasProductQty";
            this.chkHasProductQty.Size = new System.Drawing.Size(96, 16);
            this.chkHasProductQty.TabIndex = 0;
            this.chkHasProductQty.Tag = "save";
            this.chkHasProductQty.Text = "产品数量级 M";
            this.chkHasProductQty.UseVisualStyleBackColor = true;
            // 
            // panPriceWithQty
            // 
            this.panPriceWithQty.Controls.Add(this.linkProductQty);
            this.panPriceWithQty.Controls.Add(this.txtProductQty);
            this.panPriceWithQty.Location = new System.Drawing.Point(105, 1);
            this.panPriceWithQty.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panPriceWithQty.Name = "panPriceWithQty";
            this.panPriceWithQty.Size = new System.Drawing.Size(178, 21);
            this.panPriceWithQty.TabIndex = 1;
            // 
            // linkProductQty
            // 
            this.linkProductQty.AutoSize = true;
            this.linkProductQty.Location = new System.Drawing.Point(147, 4);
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
            this.txtProductQty.Size = new System.Drawing.Size(142, 21);
            this.txtProductQty.TabIndex = 0;
            this.txtProductQty.Tag = "save";
            this.txtProductQty.Text = "3000,10000";
            // 
            // chkHasCornType
            // 
            this.chkHasCornType.AutoSize = true;
            this.chkHasCornType.Location = new System.Drawing.Point(304, 4);
            this.chkHasCornType.Margin = new System.Windows.Forms.Padding(18, 4, 3, 0);
            this.chkHasCornType.Name = "chkHasCornType";
            this.chkHasCornType.Size = new System.Drawing.Size(72, 16);
            this.chkHasCornType.TabIndex = 2;
            this.chkHasCornType.Tag = "save";
            this.chkHasCornType.Text = "鸡眼类型";
            this.chkHasCornType.UseVisualStyleBackColor = true;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label28.Location = new System.Drawing.Point(95, 104);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(65, 12);
            this.label28.TabIndex = 5;
            this.label28.Text = "关联因素：";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label2.Location = new System.Drawing.Point(22, 104);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(71, 12);
            this.label2.TabIndex = 4;
            this.label2.Text = "2.2> 单价：";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(95, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(137, 12);
            this.label5.TabIndex = 3;
            this.label5.Text = "产品数量*单价*鸡眼数量";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label27.Location = new System.Drawing.Point(22, 82);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 2;
            this.label27.Text = "2.1> 公式：";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 60);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(71, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "（2）计价：";
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
            this.lblPriceUnit.Location = new System.Drawing.Point(49, 125);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(119, 12);
            this.lblPriceUnit.TabIndex = 8;
            this.lblPriceUnit.Text = "[单位：元/个·鸡眼]";
            // 
            // PlayingCorn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 482);
            this.Controls.Add(this.lblPriceUnit);
            this.Controls.Add(this.panDGV);
            this.Controls.Add(this.panFactors);
            this.Controls.Add(this.label28);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label27);
            this.Controls.Add(this.label8);
            this.Name = "PlayingCorn";
            this.Text = "零散工序-打鸡眼";
            this.Controls.SetChildIndex(this.label8, 0);
            this.Controls.SetChildIndex(this.label27, 0);
            this.Controls.SetChildIndex(this.label5, 0);
            this.Controls.SetChildIndex(this.label2, 0);
            this.Controls.SetChildIndex(this.label28, 0);
            this.Controls.SetChildIndex(this.panFactors, 0);
            this.Controls.SetChildIndex(this.panDGV, 0);
            this.Controls.SetChildIndex(this.lblPriceUnit, 0);
            this.Controls.SetChildIndex(this.panBasic, 0);
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.panDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.panFactors.ResumeLayout(false);
            this.panFactors.PerformLayout();
            this.panPriceWithQty.ResumeLayout(false);
            this.panPriceWithQty.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panDGV;
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
        private System.Windows.Forms.FlowLayoutPanel panFactors;
        private System.Windows.Forms.CheckBox chkHasProductQty;
        private System.Windows.Forms.Panel panPriceWithQty;
        private System.Windows.Forms.LinkLabel linkProductQty;
        private System.Windows.Forms.TextBox txtProductQty;
        private System.Windows.Forms.CheckBox chkHasCornType;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label lblPriceUnit;
    }
}
