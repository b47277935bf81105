namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class ProductProcess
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductProcess));
            this.pan4 = new System.Windows.Forms.Panel();
            this.label28 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.panUnitPrice = new System.Windows.Forms.Panel();
            this.dgvPrice = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panel2 = new System.Windows.Forms.Panel();
            this.chkHasProductQty = new System.Windows.Forms.CheckBox();
            this.panPriceWithQty = new System.Windows.Forms.Panel();
            this.linkProductQty = new System.Windows.Forms.LinkLabel();
            this.txtProductQty = new System.Windows.Forms.TextBox();
            this.lblPriceUnit = new System.Windows.Forms.Label();
            this.panStartBoard = new System.Windows.Forms.FlowLayoutPanel();
            this.LblTitle = new System.Windows.Forms.Label();
            this.chkStartBoard = new System.Windows.Forms.CheckBox();
            this.txtStartBoardQty = new System.Windows.Forms.TextBox();
            this.chkHasStartBoard = new System.Windows.Forms.CheckBox();
            this.panStartOption = new System.Windows.Forms.FlowLayoutPanel();
            this.txtHasStartBoardQty = new System.Windows.Forms.TextBox();
            this.chkIsStaticFee = new System.Windows.Forms.CheckBox();
            this.chkStartFeeWithUnit = new System.Windows.Forms.CheckBox();
            this.panLoss = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.chkHasLoss = new System.Windows.Forms.CheckBox();
            this.panLossOption = new System.Windows.Forms.FlowLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.txtTiao = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtBai = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.chkLossWithUnit = new System.Windows.Forms.CheckBox();
            this.panAccessory = new System.Windows.Forms.Panel();
            this.panBasic.SuspendLayout();
            this.pan4.SuspendLayout();
            this.panUnitPrice.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).BeginInit();
            this.panel2.SuspendLayout();
            this.panPriceWithQty.SuspendLayout();
            this.panStartBoard.SuspendLayout();
            this.panStartOption.SuspendLayout();
            this.panLoss.SuspendLayout();
            this.panLossOption.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblName
            // 
            this.lblName.TabIndex = 0;
            // 
            // txtName
            // 
            this.txtName.TabIndex = 1;
            // 
            // pan4
            // 
            this.pan4.AutoSize = true;
            this.pan4.Controls.Add(this.label28);
            this.pan4.Controls.Add(this.label2);
            this.pan4.Controls.Add(this.label5);
            this.pan4.Controls.Add(this.label27);
            this.pan4.Controls.Add(this.label8);
            this.pan4.Controls.Add(this.panUnitPrice);
            this.pan4.Dock = System.Windows.Forms.DockStyle.Top;
            this.pan4.Location = new System.Drawing.Point(0, 102);
            this.pan4.Name = "pan4";
            this.pan4.Size = new System.Drawing.Size(819, 96);
            this.pan4.TabIndex = 3;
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
            // panUnitPrice
            // 
            this.panUnitPrice.AutoSize = true;
            this.panUnitPrice.Controls.Add(this.dgvPrice);
            this.panUnitPrice.Controls.Add(this.panel2);
            this.panUnitPrice.Location = new System.Drawing.Point(46, 44);
            this.panUnitPrice.Margin = new System.Windows.Forms.Padding(0);
            this.panUnitPrice.Name = "panUnitPrice";
            this.panUnitPrice.Size = new System.Drawing.Size(750, 52);
            this.panUnitPrice.TabIndex = 4;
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
            this.dgvPrice.Location = new System.Drawing.Point(0, 42);
            this.dgvPrice.Margin = new System.Windows.Forms.Padding(0);
            this.dgvPrice.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvPrice.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvPrice.MergeColumnNames")));
            this.dgvPrice.Name = "dgvPrice";
            this.dgvPrice.RowHeadersVisible = false;
            this.dgvPrice.RowHeadersWidth = 10;
            this.dgvPrice.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvPrice.RowTemplate.Height = 23;
            this.dgvPrice.Size = new System.Drawing.Size(750, 10);
            this.dgvPrice.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.AutoSize = true;
            this.panel2.Controls.Add(this.chkHasProductQty);
            this.panel2.Controls.Add(this.panPriceWithQty);
            this.panel2.Controls.Add(this.lblPriceUnit);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(750, 42);
            this.panel2.TabIndex = 0;
            // 
            // chkHasProductQty
            // 
            this.chkHasProductQty.AutoSize = true;
            this.chkHasProductQty.Checked = true;
            this.chkHasProductQty.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkHasProductQty.Location = new System.Drawing.Point(120, 4);
            this.chkHasProductQty.Margin = new System.Windows.Forms.Padding(3, 3, 0, 0);
            this.chkHasProductQty.Name = "chkHasProductQty";
            this.chkHasProductQty.Size = new System.Drawing.Size(72, 16);
            this.chkHasProductQty.TabIndex = 0;
            this.chkHasProductQty.Tag = "save";
            this.chkHasProductQty.Text = "产品数 M";
            this.chkHasProductQty.UseVisualStyleBackColor = true;
            // 
            // panPriceWithQty
            // 
            this.panPriceWithQty.Controls.Add(this.linkProductQty);
            this.panPriceWithQty.Controls.Add(this.txtProductQty);
            this.panPriceWithQty.Location = new System.Drawing.Point(192, 2);
            this.panPriceWithQty.Margin = new System.Windows.Forms.Padding(3, 1, 3, 1);
            this.panPriceWithQty.Name = "panPriceWithQty";
            this.panPriceWithQty.Size = new System.Drawing.Size(150, 21);
            this.panPriceWithQty.TabIndex = 1;
            // 
            // linkProductQty
            // 
            this.linkProductQty.AutoSize = true;
            this.linkProductQty.Location = new System.Drawing.Point(122, 4);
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
            this.txtProductQty.Size = new System.Drawing.Size(120, 21);
            this.txtProductQty.TabIndex = 0;
            this.txtProductQty.Tag = "save";
            this.txtProductQty.Text = "3000,10000";
            // 
            // lblPriceUnit
            // 
            this.lblPriceUnit.AutoSize = true;
            this.lblPriceUnit.ForeColor = System.Drawing.Color.Gray;
            this.lblPriceUnit.Location = new System.Drawing.Point(3, 25);
            this.lblPriceUnit.Margin = new System.Windows.Forms.Padding(3, 0, 3, 5);
            this.lblPriceUnit.Name = "lblPriceUnit";
            this.lblPriceUnit.Size = new System.Drawing.Size(83, 12);
            this.lblPriceUnit.TabIndex = 2;
            this.lblPriceUnit.Text = "[单位：元/个]";
            // 
            // panStartBoard
            // 
            this.panStartBoard.Controls.Add(this.LblTitle);
            this.panStartBoard.Controls.Add(this.chkStartBoard);
            this.panStartBoard.Controls.Add(this.txtStartBoardQty);
            this.panStartBoard.Controls.Add(this.chkHasStartBoard);
            this.panStartBoard.Controls.Add(this.panStartOption);
            this.panStartBoard.Dock = System.Windows.Forms.DockStyle.Top;
            this.panStartBoard.Location = new System.Drawing.Point(0, 54);
            this.panStartBoard.Name = "panStartBoard";
            this.panStartBoard.Size = new System.Drawing.Size(819, 24);
            this.panStartBoard.TabIndex = 1;
            // 
            // LblTitle
            // 
            this.LblTitle.AutoSize = true;
            this.LblTitle.ForeColor = System.Drawing.SystemColors.ControlText;
            this.LblTitle.Location = new System.Drawing.Point(3, 6);
            this.LblTitle.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.LblTitle.Name = "LblTitle";
            this.LblTitle.Size = new System.Drawing.Size(71, 12);
            this.LblTitle.TabIndex = 0;
            this.LblTitle.Text = "（2）开机：";
            this.LblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // chkStartBoard
            // 
            this.chkStartBoard.Location = new System.Drawing.Point(80, 5);
            this.chkStartBoard.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.chkStartBoard.Name = "chkStartBoard";
            this.chkStartBoard.Size = new System.Drawing.Size(84, 16);
            this.chkStartBoard.TabIndex = 1;
            this.chkStartBoard.Tag = "save_A_1";
            this.chkStartBoard.Text = "有开机数量";
            this.chkStartBoard.UseVisualStyleBackColor = true;
            // 
            // txtStartBoardQty
            // 
            this.txtStartBoardQty.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtStartBoardQty.Location = new System.Drawing.Point(167, 3);
            this.txtStartBoardQty.Name = "txtStartBoardQty";
            this.txtStartBoardQty.Size = new System.Drawing.Size(48, 21);
            this.txtStartBoardQty.TabIndex = 2;
            this.txtStartBoardQty.Tag = "save_A_8";
            this.txtStartBoardQty.Text = "3000";
            this.txtStartBoardQty.Visible = false;
            // 
            // chkHasStartBoard
            // 
            this.chkHasStartBoard.AutoSize = true;
            this.chkHasStartBoard.Location = new System.Drawing.Point(221, 5);
            this.chkHasStartBoard.Margin = new System.Windows.Forms.Padding(3, 5, 0, 3);
            this.chkHasStartBoard.Name = "chkHasStartBoard";
            this.chkHasStartBoard.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkHasStartBoard.Size = new System.Drawing.Size(82, 16);
            this.chkHasStartBoard.TabIndex = 3;
            this.chkHasStartBoard.Tag = "save_A_2";
            this.chkHasStartBoard.Text = "有开机费";
            this.chkHasStartBoard.UseVisualStyleBackColor = true;
            // 
            // panStartOption
            // 
            this.panStartOption.Controls.Add(this.txtHasStartBoardQty);
            this.panStartOption.Controls.Add(this.chkIsStaticFee);
            this.panStartOption.Controls.Add(this.chkStartFeeWithUnit);
            this.panStartOption.Location = new System.Drawing.Point(303, 0);
            this.panStartOption.Margin = new System.Windows.Forms.Padding(0);
            this.panStartOption.Name = "panStartOption";
            this.panStartOption.Size = new System.Drawing.Size(470, 22);
            this.panStartOption.TabIndex = 4;
            this.panStartOption.Visible = false;
            // 
            // txtHasStartBoardQty
            // 
            this.txtHasStartBoardQty.Location = new System.Drawing.Point(3, 3);
            this.txtHasStartBoardQty.Name = "txtHasStartBoardQty";
            this.txtHasStartBoardQty.Size = new System.Drawing.Size(56, 21);
            this.txtHasStartBoardQty.TabIndex = 0;
            this.txtHasStartBoardQty.Tag = "save_A_9";
            this.txtHasStartBoardQty.Text = "500";
            // 
            // chkIsStaticFee
            // 
            this.chkIsStaticFee.AutoSize = true;
            this.chkIsStaticFee.Location = new System.Drawing.Point(65, 5);
            this.chkIsStaticFee.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkIsStaticFee.Name = "chkIsStaticFee";
            this.chkIsStaticFee.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkIsStaticFee.Size = new System.Drawing.Size(154, 16);
            this.chkIsStaticFee.TabIndex = 1;
            this.chkIsStaticFee.Tag = "save_A_3";
            this.chkIsStaticFee.Text = "开机费是一项固定费用";
            this.chkIsStaticFee.UseVisualStyleBackColor = true;
            // 
            // chkStartFeeWithUnit
            // 
            this.chkStartFeeWithUnit.AutoSize = true;
            this.chkStartFeeWithUnit.ForeColor = System.Drawing.Color.Red;
            this.chkStartFeeWithUnit.Location = new System.Drawing.Point(225, 5);
            this.chkStartFeeWithUnit.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkStartFeeWithUnit.Name = "chkStartFeeWithUnit";
            this.chkStartFeeWithUnit.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.chkStartFeeWithUnit.Size = new System.Drawing.Size(154, 16);
            this.chkStartFeeWithUnit.TabIndex = 2;
            this.chkStartFeeWithUnit.Tag = "save_A_5";
            this.chkStartFeeWithUnit.Text = "开机费随单价一起设置";
            this.chkStartFeeWithUnit.UseVisualStyleBackColor = true;
            // 
            // panLoss
            // 
            this.panLoss.Controls.Add(this.label1);
            this.panLoss.Controls.Add(this.chkHasLoss);
            this.panLoss.Controls.Add(this.panLossOption);
            this.panLoss.Dock = System.Windows.Forms.DockStyle.Top;
            this.panLoss.Location = new System.Drawing.Point(0, 78);
            this.panLoss.Name = "panLoss";
            this.panLoss.Size = new System.Drawing.Size(819, 24);
            this.panLoss.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(3, 6);
            this.label1.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(71, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "（3）损耗：";
            // 
            // chkHasLoss
            // 
            this.chkHasLoss.AutoSize = true;
            this.chkHasLoss.Location = new System.Drawing.Point(80, 5);
            this.chkHasLoss.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkHasLoss.Name = "chkHasLoss";
            this.chkHasLoss.Size = new System.Drawing.Size(60, 16);
            this.chkHasLoss.TabIndex = 1;
            this.chkHasLoss.Tag = "save_A_1";
            this.chkHasLoss.Text = "有损耗";
            this.chkHasLoss.UseVisualStyleBackColor = true;
            // 
            // panLossOption
            // 
            this.panLossOption.Controls.Add(this.label3);
            this.panLossOption.Controls.Add(this.txtTiao);
            this.panLossOption.Controls.Add(this.label6);
            this.panLossOption.Controls.Add(this.txtBai);
            this.panLossOption.Controls.Add(this.label7);
            this.panLossOption.Controls.Add(this.chkLossWithUnit);
            this.panLossOption.Location = new System.Drawing.Point(143, 0);
            this.panLossOption.Margin = new System.Windows.Forms.Padding(0);
            this.panLossOption.Name = "panLossOption";
            this.panLossOption.Size = new System.Drawing.Size(405, 23);
            this.panLossOption.TabIndex = 2;
            this.panLossOption.Visible = false;
            this.panLossOption.WrapContents = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 6, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "固定：";
            // 
            // txtTiao
            // 
            this.txtTiao.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtTiao.Location = new System.Drawing.Point(44, 3);
            this.txtTiao.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtTiao.Name = "txtTiao";
            this.txtTiao.Size = new System.Drawing.Size(40, 21);
            this.txtTiao.TabIndex = 1;
            this.txtTiao.Tag = "save_A_5";
            this.txtTiao.Text = "50";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(99, 6);
            this.label6.Margin = new System.Windows.Forms.Padding(15, 6, 0, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(53, 12);
            this.label6.TabIndex = 2;
            this.label6.Text = "百分比：";
            // 
            // txtBai
            // 
            this.txtBai.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBai.Location = new System.Drawing.Point(152, 3);
            this.txtBai.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtBai.Name = "txtBai";
            this.txtBai.Size = new System.Drawing.Size(40, 21);
            this.txtBai.TabIndex = 3;
            this.txtBai.Tag = "save_A_7";
            this.txtBai.Text = "5";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(192, 6);
            this.label7.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 4;
            this.label7.Text = "%";
            // 
            // chkLossWithUnit
            // 
            this.chkLossWithUnit.AutoSize = true;
            this.chkLossWithUnit.ForeColor = System.Drawing.Color.Red;
            this.chkLossWithUnit.Location = new System.Drawing.Point(226, 5);
            this.chkLossWithUnit.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.chkLossWithUnit.Name = "chkLossWithUnit";
            this.chkLossWithUnit.Size = new System.Drawing.Size(132, 16);
            this.chkLossWithUnit.TabIndex = 5;
            this.chkLossWithUnit.Tag = "save_A_2";
            this.chkLossWithUnit.Text = "损耗随单价一起设置";
            this.chkLossWithUnit.UseVisualStyleBackColor = true;
            // 
            // panAccessory
            // 
            this.panAccessory.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panAccessory.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAccessory.Location = new System.Drawing.Point(0, 198);
            this.panAccessory.Name = "panAccessory";
            this.panAccessory.Size = new System.Drawing.Size(819, 10);
            this.panAccessory.TabIndex = 36;
            // 
            // ProductProcess
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(819, 482);
            this.Controls.Add(this.panAccessory);
            this.Controls.Add(this.pan4);
            this.Controls.Add(this.panLoss);
            this.Controls.Add(this.panStartBoard);
            this.Name = "ProductProcess";
            this.Text = "产品加工";
            this.Controls.SetChildIndex(this.panBasic, 0);
            this.Controls.SetChildIndex(this.panStartBoard, 0);
            this.Controls.SetChildIndex(this.panLoss, 0);
            this.Controls.SetChildIndex(this.pan4, 0);
            this.Controls.SetChildIndex(this.panAccessory, 0);
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.pan4.ResumeLayout(false);
            this.pan4.PerformLayout();
            this.panUnitPrice.ResumeLayout(false);
            this.panUnitPrice.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPrice)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panPriceWithQty.ResumeLayout(false);
            this.panPriceWithQty.PerformLayout();
            this.panStartBoard.ResumeLayout(false);
            this.panStartBoard.PerformLayout();
            this.panStartOption.ResumeLayout(false);
            this.panStartOption.PerformLayout();
            this.panLoss.ResumeLayout(false);
            this.panLoss.PerformLayout();
            this.panLossOption.ResumeLayout(false);
            this.panLossOption.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvPrice;
        private System.Windows.Forms.FlowLayoutPanel panStartBoard;
        private System.Windows.Forms.FlowLayoutPanel panLoss;
        public System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.CheckBox chkStartBoard;
        private System.Windows.Forms.TextBox txtStartBoardQty;
        private System.Windows.Forms.CheckBox chkHasStartBoard;
        public System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox chkHasLoss;
        private System.Windows.Forms.FlowLayoutPanel panLossOption;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtTiao;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtBai;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel pan4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panUnitPrice;
        private System.Windows.Forms.CheckBox chkLossWithUnit;
        private System.Windows.Forms.FlowLayoutPanel panStartOption;
        private System.Windows.Forms.TextBox txtHasStartBoardQty;
        private System.Windows.Forms.CheckBox chkIsStaticFee;
        private System.Windows.Forms.CheckBox chkStartFeeWithUnit;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.CheckBox chkHasProductQty;
        private System.Windows.Forms.Panel panPriceWithQty;
        private System.Windows.Forms.LinkLabel linkProductQty;
        private System.Windows.Forms.TextBox txtProductQty;
        private System.Windows.Forms.Label lblPriceUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Panel panAccessory;
        private System.Windows.Forms.Label label28;

    }
}
