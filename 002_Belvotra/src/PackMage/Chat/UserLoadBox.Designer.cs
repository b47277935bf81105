namespace Belvotra.PackMage.Chat
{
    partial class UserLoadBox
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
            this.dataGVLoadBoxByUser = new System.Windows.Forms.DataGridView();
            this.boxIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.useTimesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastUseTimeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.boxStatusDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fGetLoadBoxDataByUserResultBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblTotalNum = new System.Windows.Forms.Label();
            this.lblNote = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dataGVLoadBoxByUser)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fGetLoadBoxDataByUserResultBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGVLoadBoxByUser
            // 
            this.dataGVLoadBoxByUser.AllowUserToAddRows = false;
            this.dataGVLoadBoxByUser.AllowUserToDeleteRows = false;
            this.dataGVLoadBoxByUser.AllowUserToOrderColumns = true;
            this.dataGVLoadBoxByUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGVLoadBoxByUser.AutoGenerateColumns = false;
            this.dataGVLoadBoxByUser.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGVLoadBoxByUser.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGVLoadBoxByUser.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.boxIDDataGridViewTextBoxColumn,
            this.useTimesDataGridViewTextBoxColumn,
            this.lastUseTimeDataGridViewTextBoxColumn,
            this.boxStatusDataGridViewTextBoxColumn});
            this.dataGVLoadBoxByUser.DataSource = this.fGetLoadBoxDataByUserResultBindingSource;
            this.dataGVLoadBoxByUser.Location = new System.Drawing.Point(0, 0);
            this.dataGVLoadBoxByUser.Name = "dataGVLoadBoxByUser";
            this.dataGVLoadBoxByUser.RowHeadersWidth = 30;
            this.dataGVLoadBoxByUser.RowTemplate.Height = 23;
            this.dataGVLoadBoxByUser.Size = new System.Drawing.Size(429, 383);
            this.dataGVLoadBoxByUser.TabIndex = 0;
            // 
            // boxIDDataGridViewTextBoxColumn
            // 
            this.boxIDDataGridViewTextBoxColumn.DataPropertyName = "BoxID";
            this.boxIDDataGridViewTextBoxColumn.HeaderText = "盒型ID";
            this.boxIDDataGridViewTextBoxColumn.Name = "boxIDDataGridViewTextBoxColumn";
            this.boxIDDataGridViewTextBoxColumn.Width = 80;
            // 
            // useTimesDataGridViewTextBoxColumn
            // 
            this.useTimesDataGridViewTextBoxColumn.DataPropertyName = "UseTimes";
            this.useTimesDataGridViewTextBoxColumn.HeaderText = "总计使用次数";
            this.useTimesDataGridViewTextBoxColumn.Name = "useTimesDataGridViewTextBoxColumn";
            // 
            // lastUseTimeDataGridViewTextBoxColumn
            // 
            this.lastUseTimeDataGridViewTextBoxColumn.DataPropertyName = "LastUseTime";
            this.lastUseTimeDataGridViewTextBoxColumn.HeaderText = "最近使用时间";
            this.lastUseTimeDataGridViewTextBoxColumn.Name = "lastUseTimeDataGridViewTextBoxColumn";
            // 
            // boxStatusDataGridViewTextBoxColumn
            // 
            this.boxStatusDataGridViewTextBoxColumn.DataPropertyName = "BoxStatus";
            this.boxStatusDataGridViewTextBoxColumn.HeaderText = "盒型状态";
            this.boxStatusDataGridViewTextBoxColumn.Name = "boxStatusDataGridViewTextBoxColumn";
            // 
            // fGetLoadBoxDataByUserResultBindingSource
            // 
            this.fGetLoadBoxDataByUserResultBindingSource.DataSource = typeof(Belvotra.PackMage.Connect2WCF.ServiceReference.F_Get_LoadBoxData_ByUserResult);
            // 
            // lblTotalNum
            // 
            this.lblTotalNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotalNum.AutoSize = true;
            this.lblTotalNum.Location = new System.Drawing.Point(0, 386);
            this.lblTotalNum.Name = "lblTotalNum";
            this.lblTotalNum.Size = new System.Drawing.Size(17, 12);
            this.lblTotalNum.TabIndex = 1;
            this.lblTotalNum.Text = "XX";
            // 
            // lblNote
            // 
            this.lblNote.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblNote.ForeColor = System.Drawing.Color.Red;
            this.lblNote.Location = new System.Drawing.Point(234, 386);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(190, 12);
            this.lblNote.TabIndex = 1;
            this.lblNote.Text = "统计的起始时间请查看'盒型分析'";
            this.lblNote.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // UserLoadBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(427, 400);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.lblTotalNum);
            this.Controls.Add(this.dataGVLoadBoxByUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "UserLoadBox";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户盒型使用分析";
            ((System.ComponentModel.ISupportInitialize)(this.dataGVLoadBoxByUser)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fGetLoadBoxDataByUserResultBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGVLoadBoxByUser;
        private System.Windows.Forms.Label lblTotalNum;
        private System.Windows.Forms.BindingSource fGetLoadBoxDataByUserResultBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn boxIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn useTimesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastUseTimeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn boxStatusDataGridViewTextBoxColumn;
        private System.Windows.Forms.Label lblNote;
    }
}
