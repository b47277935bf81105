namespace Belvotra.Quotation.Modle.ProcessModle
{
    partial class SubBoardEx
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SubBoardEx));
            this.panAdvance = new System.Windows.Forms.Panel();
            this.panDGV = new System.Windows.Forms.Panel();
            this.dgvBoardFee = new Belvotra.PackMage.ControlLib.DataGridViewEx();
            this.panOption = new System.Windows.Forms.FlowLayoutPanel();
            this.chkBoardWithKai = new System.Windows.Forms.CheckBox();
            this.panSheetKai = new System.Windows.Forms.Panel();
            this.txtSheetKaiGrade = new Belvotra.PackMage.ControlLib.TextBoxEx();
            this.linkSheetKai = new System.Windows.Forms.LinkLabel();
            this.chkBoardWithArea = new System.Windows.Forms.CheckBox();
            this.panAreaGrade = new System.Windows.Forms.Panel();
            this.linkAreaGrade = new System.Windows.Forms.LinkLabel();
            this.txtAreaGrade = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.picNotice1 = new System.Windows.Forms.PictureBox();
            this.LblTitle = new System.Windows.Forms.Label();
            this.panBoard = new System.Windows.Forms.FlowLayoutPanel();
            this.txtBoardUnitPrice = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.chkHasRepeatBoard = new System.Windows.Forms.CheckBox();
            this.txtRepeatBoard = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkHasBoardFeeZero = new System.Windows.Forms.CheckBox();
            this.txtBoardFeeZero = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.chkHasHigh = new System.Windows.Forms.CheckBox();
            this.chkHasBoardFee = new System.Windows.Forms.CheckBox();
            this.panBasic = new System.Windows.Forms.FlowLayoutPanel();
            this.panAdvance.SuspendLayout();
            this.panDGV.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoardFee)).BeginInit();
            this.panOption.SuspendLayout();
            this.panSheetKai.SuspendLayout();
            this.panAreaGrade.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).BeginInit();
            this.panBoard.SuspendLayout();
            this.panBasic.SuspendLayout();
            this.SuspendLayout();
            // 
            // panAdvance
            // 
            this.panAdvance.AutoSize = true;
            this.panAdvance.Controls.Add(this.panDGV);
            this.panAdvance.Controls.Add(this.panOption);
            this.panAdvance.Controls.Add(this.label1);
            this.panAdvance.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAdvance.Location = new System.Drawing.Point(0, 24);
            this.panAdvance.Name = "panAdvance";
            this.panAdvance.Size = new System.Drawing.Size(800, 35);
            this.panAdvance.TabIndex = 1;
            this.panAdvance.Visible = false;
            // 
            // panDGV
            // 
            this.panDGV.AutoSize = true;
            this.panDGV.Controls.Add(this.dgvBoardFee);
            this.panDGV.Location = new System.Drawing.Point(32, 25);
            this.panDGV.Margin = new System.Windows.Forms.Padding(0);
            this.panDGV.Name = "panDGV";
            this.panDGV.Size = new System.Drawing.Size(748, 10);
            this.panDGV.TabIndex = 35;
            this.panDGV.Visible = false;
            // 
            // dgvBoardFee
            // 
            this.dgvBoardFee.AllowUserToAddRows = false;
            this.dgvBoardFee.AllowUserToDeleteRows = false;
            this.dgvBoardFee.AllowUserToResizeColumns = false;
            this.dgvBoardFee.AllowUserToResizeRows = false;
            this.dgvBoardFee.BorderStyle = System.Windows.Forms.BorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvBoardFee.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvBoardFee.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvBoardFee.Dock = System.Windows.Forms.DockStyle.Top;
            this.dgvBoardFee.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgvBoardFee.EnableHeadersVisualStyles = false;
            this.dgvBoardFee.Location = new System.Drawing.Point(0, 0);
            this.dgvBoardFee.MergeColumnHeaderBackColor = System.Drawing.SystemColors.Control;
            this.dgvBoardFee.MergeColumnNames = ((System.Collections.Generic.List<string>)(resources.GetObject("dgvBoardFee.MergeColumnNames")));
            this.dgvBoardFee.Name = "dgvBoardFee";
            this.dgvBoardFee.RowHeadersVisible = false;
            this.dgvBoardFee.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgvBoardFee.RowTemplate.Height = 23;
            this.dgvBoardFee.Size = new System.Drawing.Size(748, 10);
            this.dgvBoardFee.TabIndex = 0;
            // 
            // panOption
            // 
            this.panOption.Controls.Add(this.chkBoardWithKai);
            this.panOption.Controls.Add(this.panSheetKai);
            this.panOption.Controls.Add(this.chkBoardWithArea);
            this.panOption.Controls.Add(this.panAreaGrade);
            this.panOption.Location = new System.Drawing.Point(99, 1);
            this.panOption.Margin = new System.Windows.Forms.Padding(0);
            this.panOption.Name = "panOption";
            this.panOption.Size = new System.Drawing.Size(681, 23);
            this.panOption.TabIndex = 1;
            // 
            // chkBoardWithKai
            // 
            this.chkBoardWithKai.AutoSize = true;
            this.chkBoardWithKai.Location = new System.Drawing.Point(3, 4);
            this.chkBoardWithKai.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkBoardWithKai.Name = "chkBoardWithKai";
            this.chkBoardWithKai.Size = new System.Drawing.Size(72, 16);
            this.chkBoardWithKai.TabIndex = 0;
            this.chkBoardWithKai.Tag = "save";
            this.chkBoardWithKai.Text = "印张开度";
            this.chkBoardWithKai.UseVisualStyleBackColor = true;
            this.chkBoardWithKai.Visible = false;
            // 
            // panSheetKai
            // 
            this.panSheetKai.Controls.Add(this.txtSheetKaiGrade);
            this.panSheetKai.Controls.Add(this.linkSheetKai);
            this.panSheetKai.Location = new System.Drawing.Point(78, 1);
            this.panSheetKai.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
            this.panSheetKai.Name = "panSheetKai";
            this.panSheetKai.Size = new System.Drawing.Size(142, 21);
            this.panSheetKai.TabIndex = 64;
            this.panSheetKai.Visible = false;
            // 
            // txtSheetKaiGrade
            // 
            this.txtSheetKaiGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtSheetKaiGrade.Location = new System.Drawing.Point(2, 0);
            this.txtSheetKaiGrade.Name = "txtSheetKaiGrade";
            this.txtSheetKaiGrade.ReadOnly = true;
            this.txtSheetKaiGrade.Size = new System.Drawing.Size(110, 21);
            this.txtSheetKaiGrade.TabIndex = 0;
            this.txtSheetKaiGrade.Tag = "save";
            // 
            // linkSheetKai
            // 
            this.linkSheetKai.AutoSize = true;
            this.linkSheetKai.Location = new System.Drawing.Point(112, 4);
            this.linkSheetKai.Name = "linkSheetKai";
            this.linkSheetKai.Size = new System.Drawing.Size(29, 12);
            this.linkSheetKai.TabIndex = 1;
            this.linkSheetKai.TabStop = true;
            this.linkSheetKai.Text = "选择";
            // 
            // chkBoardWithArea
            // 
            this.chkBoardWithArea.AutoSize = true;
            this.chkBoardWithArea.Location = new System.Drawing.Point(223, 4);
            this.chkBoardWithArea.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.chkBoardWithArea.Name = "chkBoardWithArea";
            this.chkBoardWithArea.Size = new System.Drawing.Size(48, 16);
            this.chkBoardWithArea.TabIndex = 1;
            this.chkBoardWithArea.Tag = "save";
            this.chkBoardWithArea.Text = "面积";
            this.chkBoardWithArea.UseVisualStyleBackColor = true;
            // 
            // panAreaGrade
            // 
            this.panAreaGrade.Controls.Add(this.linkAreaGrade);
            this.panAreaGrade.Controls.Add(this.txtAreaGrade);
            this.panAreaGrade.Location = new System.Drawing.Point(274, 0);
            this.panAreaGrade.Margin = new System.Windows.Forms.Padding(0);
            this.panAreaGrade.Name = "panAreaGrade";
            this.panAreaGrade.Size = new System.Drawing.Size(175, 23);
            this.panAreaGrade.TabIndex = 66;
            // 
            // linkAreaGrade
            // 
            this.linkAreaGrade.AutoSize = true;
            this.linkAreaGrade.Location = new System.Drawing.Point(145, 5);
            this.linkAreaGrade.Name = "linkAreaGrade";
            this.linkAreaGrade.Size = new System.Drawing.Size(29, 12);
            this.linkAreaGrade.TabIndex = 1;
            this.linkAreaGrade.TabStop = true;
            this.linkAreaGrade.Text = "应用";
            // 
            // txtAreaGrade
            // 
            this.txtAreaGrade.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtAreaGrade.Location = new System.Drawing.Point(0, 1);
            this.txtAreaGrade.Name = "txtAreaGrade";
            this.txtAreaGrade.Size = new System.Drawing.Size(142, 21);
            this.txtAreaGrade.TabIndex = 0;
            this.txtAreaGrade.Tag = "save";
            this.txtAreaGrade.Text = "10";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label1.Location = new System.Drawing.Point(32, 6);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "关联因素：";
            // 
            // picNotice1
            // 
            this.picNotice1.Image = global::Belvotra.Quotation.Properties.Resources.Notice;
            this.picNotice1.Location = new System.Drawing.Point(442, 2);
            this.picNotice1.Margin = new System.Windows.Forms.Padding(15, 2, 0, 0);
            this.picNotice1.Name = "picNotice1";
            this.picNotice1.Size = new System.Drawing.Size(9, 16);
            this.picNotice1.TabIndex = 31;
            this.picNotice1.TabStop = false;
            this.toolTip.SetToolTip(this.picNotice1, "注：版费=用版块数*单价*换版套数");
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
            this.LblTitle.Text = "版费：";
            // 
            // panBoard
            // 
            this.panBoard.Controls.Add(this.txtBoardUnitPrice);
            this.panBoard.Controls.Add(this.label16);
            this.panBoard.Controls.Add(this.chkHasRepeatBoard);
            this.panBoard.Controls.Add(this.txtRepeatBoard);
            this.panBoard.Controls.Add(this.label3);
            this.panBoard.Controls.Add(this.chkHasBoardFeeZero);
            this.panBoard.Controls.Add(this.txtBoardFeeZero);
            this.panBoard.Controls.Add(this.label17);
            this.panBoard.Controls.Add(this.picNotice1);
            this.panBoard.Controls.Add(this.chkHasHigh);
            this.panBoard.Location = new System.Drawing.Point(113, 0);
            this.panBoard.Margin = new System.Windows.Forms.Padding(0);
            this.panBoard.Name = "panBoard";
            this.panBoard.Size = new System.Drawing.Size(551, 24);
            this.panBoard.TabIndex = 2;
            this.panBoard.Visible = false;
            // 
            // txtBoardUnitPrice
            // 
            this.txtBoardUnitPrice.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoardUnitPrice.Location = new System.Drawing.Point(0, 3);
            this.txtBoardUnitPrice.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtBoardUnitPrice.Name = "txtBoardUnitPrice";
            this.txtBoardUnitPrice.Size = new System.Drawing.Size(40, 21);
            this.txtBoardUnitPrice.TabIndex = 0;
            this.txtBoardUnitPrice.Tag = "save";
            this.txtBoardUnitPrice.Text = "60";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label16.Location = new System.Drawing.Point(40, 6);
            this.label16.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(35, 12);
            this.label16.TabIndex = 1;
            this.label16.Text = "元/版";
            // 
            // chkHasRepeatBoard
            // 
            this.chkHasRepeatBoard.AutoSize = true;
            this.chkHasRepeatBoard.Location = new System.Drawing.Point(98, 5);
            this.chkHasRepeatBoard.Margin = new System.Windows.Forms.Padding(20, 5, 0, 3);
            this.chkHasRepeatBoard.Name = "chkHasRepeatBoard";
            this.chkHasRepeatBoard.Size = new System.Drawing.Size(72, 16);
            this.chkHasRepeatBoard.TabIndex = 2;
            this.chkHasRepeatBoard.Tag = "save";
            this.chkHasRepeatBoard.Text = "车头达到";
            this.chkHasRepeatBoard.UseVisualStyleBackColor = true;
            // 
            // txtRepeatBoard
            // 
            this.txtRepeatBoard.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtRepeatBoard.Enabled = false;
            this.txtRepeatBoard.Location = new System.Drawing.Point(170, 3);
            this.txtRepeatBoard.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtRepeatBoard.Name = "txtRepeatBoard";
            this.txtRepeatBoard.Size = new System.Drawing.Size(40, 21);
            this.txtRepeatBoard.TabIndex = 3;
            this.txtRepeatBoard.Tag = "save";
            this.txtRepeatBoard.Text = "10000";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label3.Location = new System.Drawing.Point(210, 6);
            this.label3.Margin = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(29, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "换版";
            // 
            // chkHasBoardFeeZero
            // 
            this.chkHasBoardFeeZero.AutoSize = true;
            this.chkHasBoardFeeZero.Location = new System.Drawing.Point(259, 5);
            this.chkHasBoardFeeZero.Margin = new System.Windows.Forms.Padding(20, 5, 0, 3);
            this.chkHasBoardFeeZero.Name = "chkHasBoardFeeZero";
            this.chkHasBoardFeeZero.Size = new System.Drawing.Size(72, 16);
            this.chkHasBoardFeeZero.TabIndex = 5;
            this.chkHasBoardFeeZero.Tag = "save";
            this.chkHasBoardFeeZero.Text = "车头达到";
            this.chkHasBoardFeeZero.UseVisualStyleBackColor = true;
            // 
            // txtBoardFeeZero
            // 
            this.txtBoardFeeZero.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBoardFeeZero.Enabled = false;
            this.txtBoardFeeZero.Location = new System.Drawing.Point(331, 3);
            this.txtBoardFeeZero.Margin = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.txtBoardFeeZero.Name = "txtBoardFeeZero";
            this.txtBoardFeeZero.Size = new System.Drawing.Size(40, 21);
            this.txtBoardFeeZero.TabIndex = 6;
            this.txtBoardFeeZero.Tag = "save";
            this.txtBoardFeeZero.Text = "10000";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.ForeColor = System.Drawing.SystemColors.ControlText;
            this.label17.Location = new System.Drawing.Point(371, 6);
            this.label17.Margin = new System.Windows.Forms.Padding(0, 6, 3, 0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(53, 12);
            this.label17.TabIndex = 7;
            this.label17.Text = "版费计零";
            // 
            // chkHasHigh
            // 
            this.chkHasHigh.AutoSize = true;
            this.chkHasHigh.ForeColor = System.Drawing.Color.Blue;
            this.chkHasHigh.Location = new System.Drawing.Point(471, 5);
            this.chkHasHigh.Margin = new System.Windows.Forms.Padding(20, 5, 3, 3);
            this.chkHasHigh.Name = "chkHasHigh";
            this.chkHasHigh.Size = new System.Drawing.Size(48, 16);
            this.chkHasHigh.TabIndex = 8;
            this.chkHasHigh.Tag = "save";
            this.chkHasHigh.Text = "高级";
            this.chkHasHigh.UseVisualStyleBackColor = true;
            // 
            // chkHasBoardFee
            // 
            this.chkHasBoardFee.AutoSize = true;
            this.chkHasBoardFee.Location = new System.Drawing.Point(50, 5);
            this.chkHasBoardFee.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.chkHasBoardFee.Name = "chkHasBoardFee";
            this.chkHasBoardFee.Size = new System.Drawing.Size(60, 16);
            this.chkHasBoardFee.TabIndex = 1;
            this.chkHasBoardFee.Tag = "save";
            this.chkHasBoardFee.Text = "有版费";
            this.chkHasBoardFee.UseVisualStyleBackColor = true;
            // 
            // panBasic
            // 
            this.panBasic.Controls.Add(this.LblTitle);
            this.panBasic.Controls.Add(this.chkHasBoardFee);
            this.panBasic.Controls.Add(this.panBoard);
            this.panBasic.Dock = System.Windows.Forms.DockStyle.Top;
            this.panBasic.Location = new System.Drawing.Point(0, 0);
            this.panBasic.Name = "panBasic";
            this.panBasic.Size = new System.Drawing.Size(800, 24);
            this.panBasic.TabIndex = 0;
            // 
            // SubBoardEx
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(800, 66);
            this.Controls.Add(this.panAdvance);
            this.Controls.Add(this.panBasic);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SubBoardEx";
            this.Text = "SubBoard";
            this.panAdvance.ResumeLayout(false);
            this.panAdvance.PerformLayout();
            this.panDGV.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBoardFee)).EndInit();
            this.panOption.ResumeLayout(false);
            this.panOption.PerformLayout();
            this.panSheetKai.ResumeLayout(false);
            this.panSheetKai.PerformLayout();
            this.panAreaGrade.ResumeLayout(false);
            this.panAreaGrade.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picNotice1)).EndInit();
            this.panBoard.ResumeLayout(false);
            this.panBoard.PerformLayout();
            this.panBasic.ResumeLayout(false);
            this.panBasic.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Panel panAdvance;
        private System.Windows.Forms.CheckBox chkBoardWithKai;
        private System.Windows.Forms.FlowLayoutPanel panOption;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panDGV;
        private Belvotra.PackMage.ControlLib.DataGridViewEx dgvBoardFee;
        private System.Windows.Forms.ToolTip toolTip;
        public System.Windows.Forms.Label LblTitle;
        private System.Windows.Forms.FlowLayoutPanel panBoard;
        private System.Windows.Forms.TextBox txtBoardUnitPrice;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.CheckBox chkHasBoardFeeZero;
        private System.Windows.Forms.TextBox txtBoardFeeZero;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.PictureBox picNotice1;
        private System.Windows.Forms.CheckBox chkHasHigh;
        private System.Windows.Forms.CheckBox chkHasBoardFee;
        private System.Windows.Forms.FlowLayoutPanel panBasic;
        private System.Windows.Forms.TextBox txtRepeatBoard;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkHasRepeatBoard;
        private System.Windows.Forms.Panel panSheetKai;
        private Belvotra.PackMage.ControlLib.TextBoxEx txtSheetKaiGrade;
        private System.Windows.Forms.LinkLabel linkSheetKai;
        private System.Windows.Forms.CheckBox chkBoardWithArea;
        private System.Windows.Forms.Panel panAreaGrade;
        private System.Windows.Forms.LinkLabel linkAreaGrade;
        private System.Windows.Forms.TextBox txtAreaGrade;
    }
}
