namespace Belvotra.PackMage.Chat
{
    partial class SearchUserRes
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGVSearchRes = new System.Windows.Forms.DataGridView();
            this.searchResultDataBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblPrePage = new System.Windows.Forms.LinkLabel();
            this.lblNextPage = new System.Windows.Forms.LinkLabel();
            this.lblMaxNum = new System.Windows.Forms.Label();
            this.btnReturnToSear = new System.Windows.Forms.Button();
            this.btnBack = new System.Windows.Forms.Button();
            this.userIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnChat = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.userNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.trueNameDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.oprTimeAnalysisDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iPAnalysisDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registerDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Flag = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.emailDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mobileDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.telDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.onlineContactDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.addressDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.homepageDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.companyDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.jobDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.purLanDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rightValueDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dataGVSearchRes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultDataBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGVSearchRes
            // 
            this.dataGVSearchRes.AllowUserToAddRows = false;
            this.dataGVSearchRes.AllowUserToDeleteRows = false;
            this.dataGVSearchRes.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.dataGVSearchRes.AutoGenerateColumns = false;
            this.dataGVSearchRes.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.DisplayedCellsExceptHeaders;
            this.dataGVSearchRes.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGVSearchRes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGVSearchRes.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.userIDDataGridViewTextBoxColumn,
            this.ColumnChat,
            this.userNameDataGridViewTextBoxColumn,
            this.trueNameDataGridViewTextBoxColumn,
            this.oprTimeAnalysisDataGridViewTextBoxColumn,
            this.iPAnalysisDataGridViewTextBoxColumn,
            this.registerDateDataGridViewTextBoxColumn,
            this.Flag,
            this.emailDataGridViewTextBoxColumn,
            this.mobileDataGridViewTextBoxColumn,
            this.telDataGridViewTextBoxColumn,
            this.onlineContactDataGridViewTextBoxColumn,
            this.addressDataGridViewTextBoxColumn,
            this.homepageDataGridViewTextBoxColumn,
            this.companyDataGridViewTextBoxColumn,
            this.jobDataGridViewTextBoxColumn,
            this.purLanDataGridViewTextBoxColumn,
            this.rightValueDataGridViewTextBoxColumn});

            this.dataGVSearchRes.DataSource = this.searchResultDataBindingSource;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGVSearchRes.DefaultCellStyle = dataGridViewCellStyle1;
            this.dataGVSearchRes.Location = new System.Drawing.Point(0, 0);
            this.dataGVSearchRes.Name = "dataGVSearchRes";
            this.dataGVSearchRes.ReadOnly = true;
            this.dataGVSearchRes.RowHeadersWidth = 35;
            this.dataGVSearchRes.RowTemplate.Height = 23;
            this.dataGVSearchRes.Size = new System.Drawing.Size(882, 409);
            this.dataGVSearchRes.TabIndex = 0;
            // 
            // searchResultDataBindingSource
            // 
            this.searchResultDataBindingSource.DataSource = typeof(Belvotra.PackMage.Connect2WCF.ServiceReference.SearchResultData);
            // 
            // lblLoading
            // 
            this.lblLoading.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblLoading.AutoSize = true;
            this.lblLoading.Location = new System.Drawing.Point(4, 426);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(95, 12);
            this.lblLoading.TabIndex = 1;
            this.lblLoading.Text = "正在获取数据...";
            // 
            // lblCount
            // 
            this.lblCount.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCount.Location = new System.Drawing.Point(431, 426);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(181, 12);
            this.lblCount.TabIndex = 2;
            this.lblCount.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblPrePage
            // 
            this.lblPrePage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblPrePage.AutoSize = true;
            this.lblPrePage.Enabled = false;
            this.lblPrePage.Location = new System.Drawing.Point(618, 426);
            this.lblPrePage.Name = "lblPrePage";
            this.lblPrePage.Size = new System.Drawing.Size(41, 12);
            this.lblPrePage.TabIndex = 3;
            this.lblPrePage.TabStop = true;
            this.lblPrePage.Text = "上一页";
            // 
            // lblNextPage
            // 
            this.lblNextPage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblNextPage.AutoSize = true;
            this.lblNextPage.Enabled = false;
            this.lblNextPage.Location = new System.Drawing.Point(668, 426);
            this.lblNextPage.Name = "lblNextPage";
            this.lblNextPage.Size = new System.Drawing.Size(41, 12);
            this.lblNextPage.TabIndex = 4;
            this.lblNextPage.TabStop = true;
            this.lblNextPage.Text = "下一页";
            // 
            // lblMaxNum
            // 
            this.lblMaxNum.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMaxNum.AutoSize = true;
            this.lblMaxNum.ForeColor = System.Drawing.Color.Blue;
            this.lblMaxNum.Location = new System.Drawing.Point(257, 426);
            this.lblMaxNum.Name = "lblMaxNum";
            this.lblMaxNum.Size = new System.Drawing.Size(0, 12);
            this.lblMaxNum.TabIndex = 5;
            // 
            // btnReturnToSear
            // 
            this.btnReturnToSear.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReturnToSear.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnReturnToSear.ForeColor = System.Drawing.Color.Red;
            this.btnReturnToSear.Location = new System.Drawing.Point(810, 412);
            this.btnReturnToSear.Name = "btnReturnToSear";
            this.btnReturnToSear.Size = new System.Drawing.Size(69, 30);
            this.btnReturnToSear.TabIndex = 6;
            this.btnReturnToSear.Text = "重新查找";
            this.btnReturnToSear.UseVisualStyleBackColor = true;
            // 
            // btnBack
            // 
            this.btnBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBack.Enabled = false;
            this.btnBack.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.btnBack.ForeColor = System.Drawing.Color.Red;
            this.btnBack.Location = new System.Drawing.Point(735, 412);
            this.btnBack.Name = "btnBack";
            this.btnBack.Size = new System.Drawing.Size(69, 30);
            this.btnBack.TabIndex = 7;
            this.btnBack.Text = "返回";
            this.btnBack.UseVisualStyleBackColor = true;
            // 
            // userIDDataGridViewTextBoxColumn
            // 
            this.userIDDataGridViewTextBoxColumn.DataPropertyName = "User_ID";
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Blue;
            this.userIDDataGridViewTextBoxColumn.DefaultCellStyle = dataGridViewCellStyle2;
            this.userIDDataGridViewTextBoxColumn.HeaderText = "ID";
            this.userIDDataGridViewTextBoxColumn.Name = "userIDDataGridViewTextBoxColumn";
            this.userIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.userIDDataGridViewTextBoxColumn.Width = 60;
            // 
            // ColumnChat
            // 
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Red;
            dataGridViewCellStyle3.NullValue = "对话";
            this.ColumnChat.DefaultCellStyle = dataGridViewCellStyle3;
            this.ColumnChat.HeaderText = "";
            this.ColumnChat.Name = "ColumnChat";
            this.ColumnChat.ReadOnly = true;
            this.ColumnChat.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.ColumnChat.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnChat.ToolTipText = "打开聊天窗口";
            this.ColumnChat.Width = 40;
            // 
            // userNameDataGridViewTextBoxColumn
            // 
            this.userNameDataGridViewTextBoxColumn.DataPropertyName = "User_Name";
            this.userNameDataGridViewTextBoxColumn.HeaderText = "帐号";
            this.userNameDataGridViewTextBoxColumn.Name = "userNameDataGridViewTextBoxColumn";
            this.userNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.userNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // trueNameDataGridViewTextBoxColumn
            // 
            this.trueNameDataGridViewTextBoxColumn.DataPropertyName = "True_Name";
            this.trueNameDataGridViewTextBoxColumn.HeaderText = "姓名";
            this.trueNameDataGridViewTextBoxColumn.Name = "trueNameDataGridViewTextBoxColumn";
            this.trueNameDataGridViewTextBoxColumn.ReadOnly = true;
            this.trueNameDataGridViewTextBoxColumn.Width = 80;
            // 
            // oprTimeAnalysisDataGridViewTextBoxColumn
            // 
            this.oprTimeAnalysisDataGridViewTextBoxColumn.DataPropertyName = "OprTimeAnalysis";
            this.oprTimeAnalysisDataGridViewTextBoxColumn.HeaderText = "使用时间分析";
            this.oprTimeAnalysisDataGridViewTextBoxColumn.Name = "oprTimeAnalysisDataGridViewTextBoxColumn";
            this.oprTimeAnalysisDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // iPAnalysisDataGridViewTextBoxColumn
            // 
            this.iPAnalysisDataGridViewTextBoxColumn.DataPropertyName = "IPAnalysis";
            this.iPAnalysisDataGridViewTextBoxColumn.HeaderText = "登录IP分析";
            this.iPAnalysisDataGridViewTextBoxColumn.Name = "iPAnalysisDataGridViewTextBoxColumn";
            this.iPAnalysisDataGridViewTextBoxColumn.ReadOnly = true;
            this.iPAnalysisDataGridViewTextBoxColumn.Width = 300;
            // 
            // registerDateDataGridViewTextBoxColumn
            // 
            this.registerDateDataGridViewTextBoxColumn.DataPropertyName = "Register_Date";
            this.registerDateDataGridViewTextBoxColumn.HeaderText = "注册时间";
            this.registerDateDataGridViewTextBoxColumn.Name = "registerDateDataGridViewTextBoxColumn";
            this.registerDateDataGridViewTextBoxColumn.ReadOnly = true;
            this.registerDateDataGridViewTextBoxColumn.Width = 120;
            // 
            // Flag
            // 
            this.Flag.DataPropertyName = "Flag";
            this.Flag.HeaderText = "帐号状态";
            this.Flag.Name = "Flag";
            this.Flag.ReadOnly = true;
            // 
            // emailDataGridViewTextBoxColumn
            // 
            this.emailDataGridViewTextBoxColumn.DataPropertyName = "Email";
            this.emailDataGridViewTextBoxColumn.HeaderText = "Email";
            this.emailDataGridViewTextBoxColumn.Name = "emailDataGridViewTextBoxColumn";
            this.emailDataGridViewTextBoxColumn.ReadOnly = true;
            this.emailDataGridViewTextBoxColumn.Width = 120;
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
            this.telDataGridViewTextBoxColumn.HeaderText = "联系电话";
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
            // homepageDataGridViewTextBoxColumn
            // 
            this.homepageDataGridViewTextBoxColumn.DataPropertyName = "Homepage";
            this.homepageDataGridViewTextBoxColumn.HeaderText = "主页";
            this.homepageDataGridViewTextBoxColumn.Name = "homepageDataGridViewTextBoxColumn";
            this.homepageDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // companyDataGridViewTextBoxColumn
            // 
            this.companyDataGridViewTextBoxColumn.DataPropertyName = "Company";
            this.companyDataGridViewTextBoxColumn.HeaderText = "公司名称";
            this.companyDataGridViewTextBoxColumn.Name = "companyDataGridViewTextBoxColumn";
            this.companyDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // jobDataGridViewTextBoxColumn
            // 
            this.jobDataGridViewTextBoxColumn.DataPropertyName = "Job";
            this.jobDataGridViewTextBoxColumn.HeaderText = "职业";
            this.jobDataGridViewTextBoxColumn.Name = "jobDataGridViewTextBoxColumn";
            this.jobDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // purLanDataGridViewTextBoxColumn
            // 
            this.purLanDataGridViewTextBoxColumn.DataPropertyName = "Pur_Lan";
            this.purLanDataGridViewTextBoxColumn.HeaderText = "绑定语言";
            this.purLanDataGridViewTextBoxColumn.Name = "purLanDataGridViewTextBoxColumn";
            this.purLanDataGridViewTextBoxColumn.ReadOnly = true;
            this.purLanDataGridViewTextBoxColumn.Width = 80;
            // 
            // rightValueDataGridViewTextBoxColumn
            // 
            this.rightValueDataGridViewTextBoxColumn.DataPropertyName = "Right_Value";
            this.rightValueDataGridViewTextBoxColumn.HeaderText = "权限";
            this.rightValueDataGridViewTextBoxColumn.Name = "rightValueDataGridViewTextBoxColumn";
            this.rightValueDataGridViewTextBoxColumn.ReadOnly = true;
            this.rightValueDataGridViewTextBoxColumn.Width = 60;
            // 
            // SearchUserRes
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(882, 442);
            this.Controls.Add(this.btnBack);
            this.Controls.Add(this.btnReturnToSear);
            this.Controls.Add(this.lblMaxNum);
            this.Controls.Add(this.lblNextPage);
            this.Controls.Add(this.lblPrePage);
            this.Controls.Add(this.lblCount);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.dataGVSearchRes);
            this.Name = "SearchUserRes";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查询结果";
            ((System.ComponentModel.ISupportInitialize)(this.dataGVSearchRes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.searchResultDataBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGVSearchRes;
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.LinkLabel lblPrePage;
        private System.Windows.Forms.LinkLabel lblNextPage;

        private System.Windows.Forms.BindingSource searchResultDataBindingSource;
        private System.Windows.Forms.Label lblMaxNum;
        public System.Windows.Forms.Button btnReturnToSear;
        public System.Windows.Forms.Button btnBack;
        private System.Windows.Forms.DataGridViewTextBoxColumn userIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnChat;
        private System.Windows.Forms.DataGridViewTextBoxColumn userNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn trueNameDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn oprTimeAnalysisDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn iPAnalysisDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn registerDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Flag;
        private System.Windows.Forms.DataGridViewTextBoxColumn emailDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn mobileDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn telDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn onlineContactDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn addressDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn homepageDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn companyDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn jobDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn purLanDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn rightValueDataGridViewTextBoxColumn;
    }
}
