namespace Belvotra.PackMage.Chat
{
    partial class FreqSort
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
            this.panelFreq = new System.Windows.Forms.Panel();
            this.lblFreqNextPage = new System.Windows.Forms.LinkLabel();
            this.lblFreqPrePage = new System.Windows.Forms.LinkLabel();
            this.lblFreqPage = new System.Windows.Forms.Label();
            this.lblFreqTotal = new System.Windows.Forms.Label();
            this.dgvFreqSort = new System.Windows.Forms.DataGridView();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label2 = new System.Windows.Forms.Label();
            this.chkLobFilter = new System.Windows.Forms.CheckBox();
            this.dateFilteTo = new System.Windows.Forms.DateTimePicker();
            this.dateFilteFrom = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.btnGetData = new System.Windows.Forms.Button();
            this.freqAnaDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.userIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trueNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.timesDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.totalDurationDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.lastLoginDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.languageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rightValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.telDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onlineContactDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelFreq.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFreqSort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.freqAnaDataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFreq
            // 
            this.panelFreq.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panelFreq.Controls.Add(this.lblFreqNextPage);
            this.panelFreq.Controls.Add(this.lblFreqPrePage);
            this.panelFreq.Controls.Add(this.lblFreqPage);
            this.panelFreq.Controls.Add(this.lblFreqTotal);
            this.panelFreq.Controls.Add(this.dgvFreqSort);
            this.panelFreq.Location = new System.Drawing.Point(0, 53);
            this.panelFreq.Name = "panelFreq";
            this.panelFreq.Size = new System.Drawing.Size(755, 382);
            this.panelFreq.TabIndex = 16;
            // 
            // lblFreqNextPage
            // 
            this.lblFreqNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFreqNextPage.AutoSize = true;
            this.lblFreqNextPage.Enabled = false;
            this.lblFreqNextPage.Location = new System.Drawing.Point(705, 365);
            this.lblFreqNextPage.Name = "lblFreqNextPage";
            this.lblFreqNextPage.Size = new System.Drawing.Size(41, 12);
            this.lblFreqNextPage.TabIndex = 3;
            this.lblFreqNextPage.TabStop = true;
            this.lblFreqNextPage.Text = "下一页";
            // 
            // lblFreqPrePage
            // 
            this.lblFreqPrePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFreqPrePage.AutoSize = true;
            this.lblFreqPrePage.Enabled = false;
            this.lblFreqPrePage.Location = new System.Drawing.Point(657, 365);
            this.lblFreqPrePage.Name = "lblFreqPrePage";
            this.lblFreqPrePage.Size = new System.Drawing.Size(41, 12);
            this.lblFreqPrePage.TabIndex = 2;
            this.lblFreqPrePage.TabStop = true;
            this.lblFreqPrePage.Text = "上一页";
            // 
            // lblFreqPage
            // 
            this.lblFreqPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblFreqPage.AutoSize = true;
            this.lblFreqPage.Location = new System.Drawing.Point(510, 365);
            this.lblFreqPage.Name = "lblFreqPage";
            this.lblFreqPage.Size = new System.Drawing.Size(143, 12);
            this.lblFreqPage.TabIndex = 1;
            this.lblFreqPage.Text = "总共XXXX条，当前10/10页";
            // 
            // lblFreqTotal
            // 
            this.lblFreqTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblFreqTotal.AutoSize = true;
            this.lblFreqTotal.Location = new System.Drawing.Point(4, 365);
            this.lblFreqTotal.Name = "lblFreqTotal";
            this.lblFreqTotal.Size = new System.Drawing.Size(179, 12);
            this.lblFreqTotal.TabIndex = 1;
            this.lblFreqTotal.Text = "每页显示20条，总共显示前200条";
            // 
            // dgvFreqSort
            // 
            this.dgvFreqSort.AllowUserToAddRows = false;
            this.dgvFreqSort.AllowUserToDeleteRows = false;
            this.dgvFreqSort.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.dgvFreqSort.AutoGenerateColumns = false;
            this.dgvFreqSort.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvFreqSort.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvFreqSort.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userIDDataGridViewTextBoxColumn,
            this.userNameDataGridViewTextBoxColumn,
            this.trueNameDataGridViewTextBoxColumn,
            this.timesDataGridViewTextBoxColumn,
            this.totalDurationDataGridViewTextBoxColumn,
            this.lastLoginDataGridViewTextBoxColumn,
            this.registerDateDataGridViewTextBoxColumn,
            this.emailDataGridViewTextBoxColumn,
            this.languageDataGridViewTextBoxColumn,
            this.rightValueDataGridViewTextBoxColumn,
            this.mobileDataGridViewTextBoxColumn,
            this.telDataGridViewTextBoxColumn,
            this.onlineContactDataGridViewTextBoxColumn,
            this.addressDataGridViewTextBoxColumn,
            this.jobDataGridViewTextBoxColumn});
            this.dgvFreqSort.DataSource = this.freqAnaDataBindingSource;
            this.dgvFreqSort.Location = new System.Drawing.Point(0, 0);
            this.dgvFreqSort.Name = "dgvFreqSort";
            this.dgvFreqSort.ReadOnly = true;
            this.dgvFreqSort.RowHeadersWidth = 25;
            this.dgvFreqSort.RowTemplate.Height = 23;
            this.dgvFreqSort.Size = new System.Drawing.Size(753, 349);
            this.dgvFreqSort.TabIndex = 0;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Belvotra.PackMage.Chat.Properties.Resources.FreqAna;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new System.Drawing.Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(38, 35);
            this.pictureBox1.TabIndex = 20;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("黑体", 15F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = System.Drawing.Color.Chocolate;
            this.label2.Location = new System.Drawing.Point(49, 17);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(149, 20);
            this.label2.TabIndex = 19;
            this.label2.Text = "用户活跃度排行";
            // 
            // chkLobFilter
            // 
            this.chkLobFilter.AutoSize = true;
            this.chkLobFilter.Location = new System.Drawing.Point(282, 28);
            this.chkLobFilter.Name = "chkLobFilter";
            this.chkLobFilter.Size = new System.Drawing.Size(72, 16);
            this.chkLobFilter.TabIndex = 24;
            this.chkLobFilter.Text = "注册时间";
            this.chkLobFilter.UseVisualStyleBackColor = true;
            // 
            // dateFilteTo
            // 
            this.dateFilteTo.Enabled = false;
            this.dateFilteTo.Location = new System.Drawing.Point(501, 26);
            this.dateFilteTo.Name = "dateFilteTo";
            this.dateFilteTo.Size = new System.Drawing.Size(136, 21);
            this.dateFilteTo.TabIndex = 23;
            // 
            // dateFilteFrom
            // 
            this.dateFilteFrom.Enabled = false;
            this.dateFilteFrom.Location = new System.Drawing.Point(354, 26);
            this.dateFilteFrom.Name = "dateFilteFrom";
            this.dateFilteFrom.Size = new System.Drawing.Size(136, 21);
            this.dateFilteFrom.TabIndex = 22;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Location = new System.Drawing.Point(490, 30);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(11, 12);
            this.label8.TabIndex = 21;
            this.label8.Text = "~";
            // 
            // btnGetData
            // 
            this.btnGetData.Location = new System.Drawing.Point(654, 25);
            this.btnGetData.Name = "btnGetData";
            this.btnGetData.Size = new System.Drawing.Size(75, 23);
            this.btnGetData.TabIndex = 25;
            this.btnGetData.Text = "查找";
            this.btnGetData.UseVisualStyleBackColor = true;
            // 
            // freqAnaDataBindingSource
            // 
            this.freqAnaDataBindingSource.DataSource = typeof(Belvotra.PackMage.Connect2WCF.ServiceReference.FreqAnaData);
            // 
            // userIDDataGridViewTextBoxColumn
            // 
            this.userIDDataGridViewTextBoxColumn.DataPropertyName = "User_ID";
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Blue;
            this.userIDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle1;
            this.userIDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.userIDDataGridViewTextBoxColumn.Name = "userIDDataGridViewTextBoxColumn";
            this.userIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.userIDDataGridViewTextBoxColumn.Width = 60;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "User_Name";
            this.userNameDataGridViewTextBoxColumn.HeaderText = "账号";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.userNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // trueNameDataGridViewTextBoxColumn
            // 
            this.trueNameDataGridViewTextBoxColumn.DataPropertyName = "True_Name";
            this.trueNameDataGridViewTextBoxColumn.HeaderText = "用户姓名";
            this.trueNameDataGridViewTextBoxColumn.Name = "trueNameDataGridViewTextBoxColumn";
            this.trueNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.trueNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // timesDataGridViewTextBoxColumn
            // 
            this.timesDataGridViewTextBoxColumn.DataPropertyName = "Times";
            this.timesDataGridViewTextBoxColumn.HeaderText = "登录次数";
            this.timesDataGridViewTextBoxColumn.Name = "timesDataGridViewTextBoxColumn";
            this.timesDataGridViewTextBoxColumn.ReadOnly = true;
            this.timesDataGridViewTextBoxColumn.Width = 60;
            // 
            // totalDurationDataGridViewTextBoxColumn
            // 
            this.totalDurationDataGridViewTextBoxColumn.DataPropertyName = "Total_Duration";
            this.totalDurationDataGridViewTextBoxColumn.HeaderText = "总计使用时间(M)";
            this.totalDurationDataGridViewTextBoxColumn.Name = "totalDurationDataGridViewTextBoxColumn";
            this.totalDurationDataGridViewTextBoxColumn.ReadOnly = true;
            this.totalDurationDataGridViewTextBoxColumn.Width = 105;
            // 
            // lastLoginDataGridViewTextBoxColumn
            // 
            this.lastLoginDataGridViewTextBoxColumn.DataPropertyName = "Last_Login";
            this.lastLoginDataGridViewTextBoxColumn.HeaderText = "最后登录时间";
            this.lastLoginDataGridViewTextBoxColumn.Name = "lastLoginDataGridViewTextBoxColumn";
            this.lastLoginDataGridViewTextBoxColumn.ReadOnly = true;
            this.lastLoginDataGridViewTextBoxColumn.Width = 120;
            // 
            // registerDateDataGridViewTextBoxColumn
            // 
            this.registerDateDataGridViewTextBoxColumn.DataPropertyName = "Register_Date";
            this.registerDateDataGridViewTextBoxColumn.HeaderText = "注册时间";
            this.registerDateDataGridViewTextBoxColumn.Name = "registerDateDataGridViewTextBoxColumn";
            this.registerDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.registerDateDataGridViewTextBoxColumn.Width = 120;
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "Email";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            this.emailDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // languageDataGridViewTextBoxColumn
            // 
            this.languageDataGridViewTextBoxColumn.DataPropertyName = "Language";
            this.languageDataGridViewTextBoxColumn.HeaderText = "绑定语言";
            this.languageDataGridViewTextBoxColumn.Name = "languageDataGridViewTextBoxColumn";
            this.languageDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // rightValueDataGridViewTextBoxColumn
            // 
            this.rightValueDataGridViewTextBoxColumn.DataPropertyName = "Right_Value";
            this.rightValueDataGridViewTextBoxColumn.HeaderText = "权值";
            this.rightValueDataGridViewTextBoxColumn.Name = "rightValueDataGridViewTextBoxColumn";
            this.rightValueDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // mobileDataGridViewTextBoxColumn
            // 
            this.mobileDataGridViewTextBoxColumn.DataPropertyName = "Mobile";
            this.mobileDataGridViewTextBoxColumn.HeaderText = "手机";
            this.mobileDataGridViewTextBoxColumn.Name = "mobileDataGridViewTextBoxColumn";
            this.mobileDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // telDataGridViewTextBoxColumn
            // 
            this.telDataGridViewTextBoxColumn.DataPropertyName = "Tel";
            this.telDataGridViewTextBoxColumn.HeaderText = "固定电话";
            this.telDataGridViewTextBoxColumn.Name = "telDataGridViewTextBoxColumn";
            this.telDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // onlineContactDataGridViewTextBoxColumn
            // 
            this.onlineContactDataGridViewTextBoxColumn.DataPropertyName = "Online_Contact";
            this.onlineContactDataGridViewTextBoxColumn.HeaderText = "在线联系";
            this.onlineContactDataGridViewTextBoxColumn.Name = "onlineContactDataGridViewTextBoxColumn";
            this.onlineContactDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // addressDataGridViewTextBoxColumn
            // 
            this.addressDataGridViewTextBoxColumn.DataPropertyName = "Address";
            this.addressDataGridViewTextBoxColumn.HeaderText = "地址";
            this.addressDataGridViewTextBoxColumn.Name = "addressDataGridViewTextBoxColumn";
            this.addressDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // jobDataGridViewTextBoxColumn
            // 
            this.jobDataGridViewTextBoxColumn.DataPropertyName = "Job";
            this.jobDataGridViewTextBoxColumn.HeaderText = "职位";
            this.jobDataGridViewTextBoxColumn.Name = "jobDataGridViewTextBoxColumn";
            this.jobDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // FreqSort
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(752, 435);
            this.Controls.Add(this.btnGetData);
            this.Controls.Add(this.chkLobFilter);
            this.Controls.Add(this.dateFilteTo);
            this.Controls.Add(this.dateFilteFrom);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.panelFreq);
            this.Name = "FreqSort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户活跃度排行";
            this.panelFreq.ResumeLayout(false);
            this.panelFreq.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvFreqSort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.freqAnaDataBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.BindingSource freqAnaDataBindingSource;
        private System.Windows.Forms.Panel panelFreq;
        private System.Windows.Forms.LinkLabel lblFreqNextPage;
        private System.Windows.Forms.LinkLabel lblFreqPrePage;
        private System.Windows.Forms.Label lblFreqPage;
        private System.Windows.Forms.Label lblFreqTotal;
        private System.Windows.Forms.DataGridView dgvFreqSort;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox chkLobFilter;
        private System.Windows.Forms.DateTimePicker dateFilteTo;
        private System.Windows.Forms.DateTimePicker dateFilteFrom;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnGetData;
        private System.Windows.Forms.DataGridViewTextBoxColumn userIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trueNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn timesDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn totalDurationDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn lastLoginDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn languageDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rightValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn telDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn onlineContactDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn addressDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobDataGridViewTextBoxColumn;
    }
}
