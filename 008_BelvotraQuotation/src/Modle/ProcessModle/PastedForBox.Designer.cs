namespace Belvotra.Quotation.Modle.ProcessModle {
	partial class PastedForBox {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows 窗体设计器生成的代码
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PastedForBox));
			this.pnlPlateN = new System.Windows.Forms.Panel();
			this.pnlWasteSet = new System.Windows.Forms.Panel();
			this.label8 = new System.Windows.Forms.Label();
			this.panPrice = new System.Windows.Forms.Panel();
			this.label5 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label27 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.panUnitPrice = new System.Windows.Forms.Panel();
			this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
			this.panUnit = new System.Windows.Forms.Panel();
			this.lblPriceUnit = new System.Windows.Forms.Label();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panFLP = new System.Windows.Forms.Panel();
			this.flpPriceOption = new System.Windows.Forms.FlowLayoutPanel();
			this.chkHasPartQty = new System.Windows.Forms.CheckBox();
			this.panPartQty = new System.Windows.Forms.Panel();
			this.linkPartQty = new System.Windows.Forms.LinkLabel();
			this.txtPartQty = new System.Windows.Forms.TextBox();
			this.chkHasBoxMaterial = new System.Windows.Forms.CheckBox();
			this.chkHasSpreadArea = new System.Windows.Forms.CheckBox();
			this.panSpreadArea = new System.Windows.Forms.Panel();
			this.linkSpreadArea = new System.Windows.Forms.LinkLabel();
			this.txtSpreadArea = new System.Windows.Forms.TextBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.chkHasTieLength = new System.Windows.Forms.CheckBox();
			this.panTieLength = new System.Windows.Forms.Panel();
			this.linkTieLength = new System.Windows.Forms.LinkLabel();
			this.txtTieLength = new System.Windows.Forms.TextBox();
			this.panAccessory = new System.Windows.Forms.Panel();
			this.panAddPrice = new System.Windows.Forms.Panel();
			this.panBasic.SuspendLayout();
			this.panPrice.SuspendLayout();
			this.panUnitPrice.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
			this.panUnit.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panFLP.SuspendLayout();
			this.flpPriceOption.SuspendLayout();
			this.panPartQty.SuspendLayout();
			this.panSpreadArea.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panTieLength.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnlPlateN
			// 
			this.pnlPlateN.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlPlateN.Location = new System.Drawing.Point(0, 54);
			this.pnlPlateN.Margin = new System.Windows.Forms.Padding(0);
			this.pnlPlateN.Name = "pnlPlateN";
			this.pnlPlateN.Size = new System.Drawing.Size(819, 10);
			this.pnlPlateN.TabIndex = 1;
			// 
			// pnlWasteSet
			// 
			this.pnlWasteSet.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlWasteSet.Location = new System.Drawing.Point(0, 64);
			this.pnlWasteSet.Margin = new System.Windows.Forms.Padding(0);
			this.pnlWasteSet.Name = "pnlWasteSet";
			this.pnlWasteSet.Size = new System.Drawing.Size(819, 10);
			this.pnlWasteSet.TabIndex = 2;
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
			// panPrice
			// 
			this.panPrice.AutoSize = true;
			this.panPrice.Controls.Add(this.label5);
			this.panPrice.Controls.Add(this.label2);
			this.panPrice.Controls.Add(this.label27);
			this.panPrice.Controls.Add(this.label8);
			this.panPrice.Controls.Add(this.label28);
			this.panPrice.Controls.Add(this.panUnitPrice);
			this.panPrice.Dock = System.Windows.Forms.DockStyle.Top;
			this.panPrice.Location = new System.Drawing.Point(0, 74);
			this.panPrice.Name = "panPrice";
			this.panPrice.Size = new System.Drawing.Size(819, 128);
			this.panPrice.TabIndex = 1;
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(95, 28);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(83, 12);
			this.label5.TabIndex = 2;
			this.label5.Text = "部件数量*单价";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label2.Location = new System.Drawing.Point(22, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 12);
			this.label2.TabIndex = 4;
			this.label2.Text = "4.2> 单价：";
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
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.ForeColor = System.Drawing.SystemColors.ControlText;
			this.label28.Location = new System.Drawing.Point(95, 50);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(65, 12);
			this.label28.TabIndex = 5;
			this.label28.Text = "关联因素：";
			// 
			// panUnitPrice
			// 
			this.panUnitPrice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.panUnitPrice.AutoSize = true;
			this.panUnitPrice.Controls.Add(this.dgvPrice);
			this.panUnitPrice.Controls.Add(this.panUnit);
			this.panUnitPrice.Controls.Add(this.panel2);
			this.panUnitPrice.Location = new System.Drawing.Point(46, 44);
			this.panUnitPrice.Margin = new System.Windows.Forms.Padding(0);
			this.panUnitPrice.Name = "panUnitPrice";
			this.panUnitPrice.Size = new System.Drawing.Size(752, 84);
			this.panUnitPrice.TabIndex = 82;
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
			this.dgvPrice.ExcelButtonPoint = new System.Drawing.Point(0, 0);
			this.dgvPrice.Location = new System.Drawing.Point(0, 74);
			this.dgvPrice.Margin = new System.Windows.Forms.Padding(0);
			this.dgvPrice.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
			this.dgvPrice.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPrice.MergeColumnNames")));
			this.dgvPrice.Name = "dgvPrice";
			this.dgvPrice.RowHeadersVisible = false;
			this.dgvPrice.RowHeadersWidth = 10;
			this.dgvPrice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
			this.dgvPrice.RowTemplate.Height = 23;
			this.dgvPrice.Size = new System.Drawing.Size(752, 10);
			this.dgvPrice.TabIndex = 2;
			// 
			// panUnit
			// 
			this.panUnit.Controls.Add(this.lblPriceUnit);
			this.panUnit.Dock = System.Windows.Forms.DockStyle.Top;
			this.panUnit.Location = new System.Drawing.Point(0, 52);
			this.panUnit.Name = "panUnit";
			this.panUnit.Size = new System.Drawing.Size(752, 22);
			this.panUnit.TabIndex = 1;
			// 
			// lblPriceUnit
			// 
			this.lblPriceUnit.AutoSize = true;
			this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
			this.lblPriceUnit.Location = new System.Drawing.Point(3, 5);
			this.lblPriceUnit.Name = "lblPriceUnit";
			this.lblPriceUnit.Size = new System.Drawing.Size(83, 12);
			this.lblPriceUnit.TabIndex = 1;
			this.lblPriceUnit.Text = "[单位：元/个]";
			// 
			// panel2
			// 
			this.panel2.AutoSize = true;
			this.panel2.Controls.Add(this.panFLP);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(752, 52);
			this.panel2.TabIndex = 0;
			// 
			// panFLP
			// 
			this.panFLP.Controls.Add(this.flpPriceOption);
			this.panFLP.Location = new System.Drawing.Point(96, 2);
			this.panFLP.Margin = new System.Windows.Forms.Padding(0);
			this.panFLP.Name = "panFLP";
			this.panFLP.Size = new System.Drawing.Size(654, 50);
			this.panFLP.TabIndex = 0;
			// 
			// flpPriceOption
			// 
			this.flpPriceOption.AutoSize = true;
			this.flpPriceOption.Controls.Add(this.chkHasPartQty);
			this.flpPriceOption.Controls.Add(this.panPartQty);
			this.flpPriceOption.Controls.Add(this.chkHasBoxMaterial);
			this.flpPriceOption.Controls.Add(this.chkHasSpreadArea);
			this.flpPriceOption.Controls.Add(this.panSpreadArea);
			this.flpPriceOption.Controls.Add(this.panel1);
			this.flpPriceOption.Dock = System.Windows.Forms.DockStyle.Top;
			this.flpPriceOption.Location = new System.Drawing.Point(0, 0);
			this.flpPriceOption.Margin = new System.Windows.Forms.Padding(0);
			this.flpPriceOption.Name = "flpPriceOption";
			this.flpPriceOption.Size = new System.Drawing.Size(654, 46);
			this.flpPriceOption.TabIndex = 0;
			// 
			// chkHasPartQty
			// 
			this.chkHasPartQty.AutoSize = true;
			this.chkHasPartQty.Checked = true;
			this.chkHasPartQty.CheckState = System.Windows.Forms.CheckState.Checked;
			this.chkHasPartQty.Location = new System.Drawing.Point(18, 4);
			this.chkHasPartQty.Margin = new System.Windows.Forms.Padding(18, 4, 0, 3);
			this.chkHasPartQty.Name = "chkHasPartQty";
			this.chkHasPartQty.Size = new System.Drawing.Size(84, 16);
			this.chkHasPartQty.TabIndex = 8;
			this.chkHasPartQty.Tag = "save";
			this.chkHasPartQty.Text = "部件数量 M";
			this.chkHasPartQty.UseVisualStyleBackColor = true;
			// 
			// panPartQty
			// 
			this.panPartQty.Controls.Add(this.linkPartQty);
			this.panPartQty.Controls.Add(this.txtPartQty);
			this.panPartQty.Location = new System.Drawing.Point(102, 1);
			this.panPartQty.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.panPartQty.Name = "panPartQty";
			this.panPartQty.Size = new System.Drawing.Size(147, 21);
			this.panPartQty.TabIndex = 9;
			// 
			// linkPartQty
			// 
			this.linkPartQty.AutoSize = true;
			this.linkPartQty.Location = new System.Drawing.Point(118, 4);
			this.linkPartQty.Name = "linkPartQty";
			this.linkPartQty.Size = new System.Drawing.Size(29, 12);
			this.linkPartQty.TabIndex = 1;
			this.linkPartQty.TabStop = true;
			this.linkPartQty.Text = "应用";
			// 
			// txtPartQty
			// 
			this.txtPartQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtPartQty.Location = new System.Drawing.Point(0, 0);
			this.txtPartQty.Name = "txtPartQty";
			this.txtPartQty.Size = new System.Drawing.Size(118, 21);
			this.txtPartQty.TabIndex = 0;
			this.txtPartQty.Tag = "save";
			this.txtPartQty.Text = "3000,10000";
			// 
			// chkHasBoxMaterial
			// 
			this.chkHasBoxMaterial.AutoSize = true;
			this.chkHasBoxMaterial.Location = new System.Drawing.Point(267, 4);
			this.chkHasBoxMaterial.Margin = new System.Windows.Forms.Padding(18, 4, 0, 3);
			this.chkHasBoxMaterial.Name = "chkHasBoxMaterial";
			this.chkHasBoxMaterial.Size = new System.Drawing.Size(72, 16);
			this.chkHasBoxMaterial.TabIndex = 14;
			this.chkHasBoxMaterial.Tag = "save";
			this.chkHasBoxMaterial.Text = "彩盒材质";
			this.chkHasBoxMaterial.UseVisualStyleBackColor = true;
			// 
			// chkHasSpreadArea
			// 
			this.chkHasSpreadArea.AutoSize = true;
			this.chkHasSpreadArea.Location = new System.Drawing.Point(357, 4);
			this.chkHasSpreadArea.Margin = new System.Windows.Forms.Padding(18, 4, 0, 3);
			this.chkHasSpreadArea.Name = "chkHasSpreadArea";
			this.chkHasSpreadArea.Size = new System.Drawing.Size(126, 16);
			this.chkHasSpreadArea.TabIndex = 10;
			this.chkHasSpreadArea.Tag = "save";
			this.chkHasSpreadArea.Text = "彩盒展开面积c㎡ N";
			this.chkHasSpreadArea.UseVisualStyleBackColor = true;
			// 
			// panSpreadArea
			// 
			this.panSpreadArea.Controls.Add(this.linkSpreadArea);
			this.panSpreadArea.Controls.Add(this.txtSpreadArea);
			this.panSpreadArea.Location = new System.Drawing.Point(483, 1);
			this.panSpreadArea.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.panSpreadArea.Name = "panSpreadArea";
			this.panSpreadArea.Size = new System.Drawing.Size(147, 21);
			this.panSpreadArea.TabIndex = 11;
			this.panSpreadArea.Visible = false;
			// 
			// linkSpreadArea
			// 
			this.linkSpreadArea.AutoSize = true;
			this.linkSpreadArea.Location = new System.Drawing.Point(118, 4);
			this.linkSpreadArea.Name = "linkSpreadArea";
			this.linkSpreadArea.Size = new System.Drawing.Size(29, 12);
			this.linkSpreadArea.TabIndex = 1;
			this.linkSpreadArea.TabStop = true;
			this.linkSpreadArea.Text = "应用";
			// 
			// txtSpreadArea
			// 
			this.txtSpreadArea.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtSpreadArea.Location = new System.Drawing.Point(0, 0);
			this.txtSpreadArea.Name = "txtSpreadArea";
			this.txtSpreadArea.Size = new System.Drawing.Size(118, 21);
			this.txtSpreadArea.TabIndex = 0;
			this.txtSpreadArea.Tag = "save";
			this.txtSpreadArea.Text = "600,1500";
			// 
			// panel1
			// 
			this.panel1.AutoSize = true;
			this.panel1.Controls.Add(this.chkHasTieLength);
			this.panel1.Controls.Add(this.panTieLength);
			this.panel1.Location = new System.Drawing.Point(0, 23);
			this.panel1.Margin = new System.Windows.Forms.Padding(0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(261, 23);
			this.panel1.TabIndex = 38;
			// 
			// chkHasTieLength
			// 
			this.chkHasTieLength.AutoSize = true;
			this.chkHasTieLength.Location = new System.Drawing.Point(18, 4);
			this.chkHasTieLength.Margin = new System.Windows.Forms.Padding(18, 4, 0, 3);
			this.chkHasTieLength.Name = "chkHasTieLength";
			this.chkHasTieLength.Size = new System.Drawing.Size(96, 16);
			this.chkHasTieLength.TabIndex = 12;
			this.chkHasTieLength.Tag = "save";
			this.chkHasTieLength.Text = "贴边长度mm K";
			this.chkHasTieLength.UseVisualStyleBackColor = true;
			// 
			// panTieLength
			// 
			this.panTieLength.Controls.Add(this.linkTieLength);
			this.panTieLength.Controls.Add(this.txtTieLength);
			this.panTieLength.Location = new System.Drawing.Point(114, 1);
			this.panTieLength.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.panTieLength.Name = "panTieLength";
			this.panTieLength.Size = new System.Drawing.Size(147, 21);
			this.panTieLength.TabIndex = 13;
			this.panTieLength.Visible = false;
			// 
			// linkTieLength
			// 
			this.linkTieLength.AutoSize = true;
			this.linkTieLength.Location = new System.Drawing.Point(118, 4);
			this.linkTieLength.Name = "linkTieLength";
			this.linkTieLength.Size = new System.Drawing.Size(29, 12);
			this.linkTieLength.TabIndex = 1;
			this.linkTieLength.TabStop = true;
			this.linkTieLength.Text = "应用";
			// 
			// txtTieLength
			// 
			this.txtTieLength.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtTieLength.Location = new System.Drawing.Point(0, 0);
			this.txtTieLength.Name = "txtTieLength";
			this.txtTieLength.Size = new System.Drawing.Size(118, 21);
			this.txtTieLength.TabIndex = 0;
			this.txtTieLength.Tag = "save";
			this.txtTieLength.Text = "300";
			// 
			// panAccessory
			// 
			this.panAccessory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panAccessory.Dock = System.Windows.Forms.DockStyle.Top;
			this.panAccessory.Location = new System.Drawing.Point(0, 212);
			this.panAccessory.Name = "panAccessory";
			this.panAccessory.Size = new System.Drawing.Size(819, 10);
			this.panAccessory.TabIndex = 36;
			// 
			// panAddPrice
			// 
			this.panAddPrice.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.panAddPrice.Dock = System.Windows.Forms.DockStyle.Top;
			this.panAddPrice.Location = new System.Drawing.Point(0, 202);
			this.panAddPrice.Name = "panAddPrice";
			this.panAddPrice.Size = new System.Drawing.Size(819, 10);
			this.panAddPrice.TabIndex = 37;
			// 
			// PastedForBox
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(819, 482);
			this.Controls.Add(this.panAccessory);
			this.Controls.Add(this.panAddPrice);
			this.Controls.Add(this.panPrice);
			this.Controls.Add(this.pnlWasteSet);
			this.Controls.Add(this.pnlPlateN);
			this.Name = "PastedForBox";
			this.Text = "粘盒";
			this.Controls.SetChildIndex(this.panBasic, 0);
			this.Controls.SetChildIndex(this.pnlPlateN, 0);
			this.Controls.SetChildIndex(this.pnlWasteSet, 0);
			this.Controls.SetChildIndex(this.panPrice, 0);
			this.Controls.SetChildIndex(this.panAddPrice, 0);
			this.Controls.SetChildIndex(this.panAccessory, 0);
			this.panBasic.ResumeLayout(false);
			this.panBasic.PerformLayout();
			this.panPrice.ResumeLayout(false);
			this.panPrice.PerformLayout();
			this.panUnitPrice.ResumeLayout(false);
			this.panUnitPrice.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
			this.panUnit.ResumeLayout(false);
			this.panUnit.PerformLayout();
			this.panel2.ResumeLayout(false);
			this.panFLP.ResumeLayout(false);
			this.panFLP.PerformLayout();
			this.flpPriceOption.ResumeLayout(false);
			this.flpPriceOption.PerformLayout();
			this.panPartQty.ResumeLayout(false);
			this.panPartQty.PerformLayout();
			this.panSpreadArea.ResumeLayout(false);
			this.panSpreadArea.PerformLayout();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.panTieLength.ResumeLayout(false);
			this.panTieLength.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		private System.Windows.Forms.Panel pnlPlateN;
		private System.Windows.Forms.Panel pnlWasteSet;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Panel panPrice;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label27;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Panel panAccessory;
		private System.Windows.Forms.Panel panUnitPrice;
		private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
		private System.Windows.Forms.Panel panUnit;
		private System.Windows.Forms.Label lblPriceUnit;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panFLP;
		private System.Windows.Forms.FlowLayoutPanel flpPriceOption;
		private System.Windows.Forms.CheckBox chkHasPartQty;
		private System.Windows.Forms.Panel panPartQty;
		private System.Windows.Forms.LinkLabel linkPartQty;
		private System.Windows.Forms.TextBox txtPartQty;
		private System.Windows.Forms.CheckBox chkHasBoxMaterial;
		private System.Windows.Forms.CheckBox chkHasSpreadArea;
		private System.Windows.Forms.Panel panSpreadArea;
		private System.Windows.Forms.LinkLabel linkSpreadArea;
		private System.Windows.Forms.CheckBox chkHasTieLength;
		private System.Windows.Forms.Panel panTieLength;
		private System.Windows.Forms.LinkLabel linkTieLength;
		private System.Windows.Forms.TextBox txtTieLength;
		private System.Windows.Forms.Panel panAddPrice;
		private System.Windows.Forms.TextBox txtSpreadArea;
		private System.Windows.Forms.Panel panel1;
	}
}
