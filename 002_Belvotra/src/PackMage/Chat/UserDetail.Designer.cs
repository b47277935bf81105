namespace Belvotra.PackMage.Chat
{
    partial class UserDetail
    {
        private System.Windows.Forms.Label lblLoading;
        private System.Windows.Forms.Label lblUserBasicInfo;
        private System.Windows.Forms.Label lblRight;
        private System.Windows.Forms.Label lblRegistTime;
        private System.Windows.Forms.Label lblAddress;
        private System.Windows.Forms.Label lblQQ;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblHomePage;
        private System.Windows.Forms.Label lblTel;
        private System.Windows.Forms.Label lblCorpName;
        private System.Windows.Forms.TextBox txtHomePage;
        private System.Windows.Forms.TextBox txtPurLan;
        private System.Windows.Forms.Label lblPurLan;
        private System.Windows.Forms.TextBox txtQQ;
        private System.Windows.Forms.TextBox txtRegistTime;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtRight;
        private System.Windows.Forms.TextBox txtTel;
        private System.Windows.Forms.TextBox txtJob;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.Label lblEmail;
        private System.Windows.Forms.TextBox txtAddress;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.TextBox txtAccount;
        private System.Windows.Forms.Label lblc;
        private System.Windows.Forms.TableLayoutPanel tlpBasicInfo;
        private System.Windows.Forms.TextBox txtCorpName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.Label lblJob;
        private System.Windows.Forms.Label lblUserOnlineInfo;
        private System.Windows.Forms.Label lblLoginTime;
        private System.Windows.Forms.TextBox txtLoginTime;
        private System.Windows.Forms.Label lblLoginLan;
        private System.Windows.Forms.TextBox txtUserID;
        private System.Windows.Forms.LinkLabel lblUserID;
        private System.Windows.Forms.TextBox txtLoginLan;
        private System.Windows.Forms.TextBox txtIP;
        private System.Windows.Forms.Label lblIP;
        private System.Windows.Forms.TableLayoutPanel tlpOnlineInfo;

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
            this.lblLoading = new System.Windows.Forms.Label();
            this.lblUserBasicInfo = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblRegistTime = new System.Windows.Forms.Label();
            this.lblAddress = new System.Windows.Forms.Label();
            this.lblQQ = new System.Windows.Forms.Label();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblHomePage = new System.Windows.Forms.Label();
            this.lblTel = new System.Windows.Forms.Label();
            this.lblCorpName = new System.Windows.Forms.Label();
            this.txtHomePage = new System.Windows.Forms.TextBox();
            this.txtPurLan = new System.Windows.Forms.TextBox();
            this.lblPurLan = new System.Windows.Forms.Label();
            this.txtQQ = new System.Windows.Forms.TextBox();
            this.txtRegistTime = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtRight = new System.Windows.Forms.TextBox();
            this.txtTel = new System.Windows.Forms.TextBox();
            this.txtJob = new System.Windows.Forms.TextBox();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.lblEmail = new System.Windows.Forms.Label();
            this.txtAddress = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.txtAccount = new System.Windows.Forms.TextBox();
            this.lblc = new System.Windows.Forms.Label();
            this.tlpBasicInfo = new System.Windows.Forms.TableLayoutPanel();
            this.txtCorpName = new System.Windows.Forms.TextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.lblJob = new System.Windows.Forms.Label();
            this.lblUserOnlineInfo = new System.Windows.Forms.Label();
            this.lblLoginTime = new System.Windows.Forms.Label();
            this.txtLoginTime = new System.Windows.Forms.TextBox();
            this.lblLoginLan = new System.Windows.Forms.Label();
            this.txtUserID = new System.Windows.Forms.TextBox();
            this.lblUserID = new System.Windows.Forms.LinkLabel();
            this.txtLoginLan = new System.Windows.Forms.TextBox();
            this.txtIP = new System.Windows.Forms.TextBox();
            this.lblIP = new System.Windows.Forms.Label();
            this.tlpOnlineInfo = new System.Windows.Forms.TableLayoutPanel();
            this.tlpBasicInfo.SuspendLayout();
            this.tlpOnlineInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblLoading
            // 
            this.lblLoading.AutoSize = true;
            this.lblLoading.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.lblLoading.Location = new System.Drawing.Point(264, 314);
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(65, 12);
            this.lblLoading.TabIndex = 7;
            this.lblLoading.Text = "Loading...";
            // 
            // lblUserBasicInfo
            // 
            this.lblUserBasicInfo.AutoSize = true;
            this.lblUserBasicInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserBasicInfo.ForeColor = System.Drawing.Color.Red;
            this.lblUserBasicInfo.Location = new System.Drawing.Point(265, 112);
            this.lblUserBasicInfo.Name = "lblUserBasicInfo";
            this.lblUserBasicInfo.Size = new System.Drawing.Size(83, 12);
            this.lblUserBasicInfo.TabIndex = 6;
            this.lblUserBasicInfo.Text = "用户基本资料";
            // 
            // lblRight
            // 
            this.lblRight.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRight.AutoSize = true;
            this.lblRight.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRight.Location = new System.Drawing.Point(324, 72);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(31, 12);
            this.lblRight.TabIndex = 20;
            this.lblRight.Text = "权限";
            // 
            // lblRegistTime
            // 
            this.lblRegistTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblRegistTime.AutoSize = true;
            this.lblRegistTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblRegistTime.Location = new System.Drawing.Point(298, 94);
            this.lblRegistTime.Name = "lblRegistTime";
            this.lblRegistTime.Size = new System.Drawing.Size(57, 12);
            this.lblRegistTime.TabIndex = 10;
            this.lblRegistTime.Text = "注册时间";
            // 
            // lblAddress
            // 
            this.lblAddress.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblAddress.AutoSize = true;
            this.lblAddress.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblAddress.Location = new System.Drawing.Point(324, 28);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(31, 12);
            this.lblAddress.TabIndex = 15;
            this.lblAddress.Text = "地址";
            // 
            // lblQQ
            // 
            this.lblQQ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblQQ.AutoSize = true;
            this.lblQQ.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblQQ.Location = new System.Drawing.Point(10, 116);
            this.lblQQ.Name = "lblQQ";
            this.lblQQ.Size = new System.Drawing.Size(57, 12);
            this.lblQQ.TabIndex = 17;
            this.lblQQ.Text = "在线联系";
            // 
            // lblPhone
            // 
            this.lblPhone.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPhone.AutoSize = true;
            this.lblPhone.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPhone.Location = new System.Drawing.Point(36, 94);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(31, 12);
            this.lblPhone.TabIndex = 29;
            this.lblPhone.Text = "手机";
            // 
            // lblHomePage
            // 
            this.lblHomePage.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblHomePage.AutoSize = true;
            this.lblHomePage.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblHomePage.Location = new System.Drawing.Point(36, 139);
            this.lblHomePage.Name = "lblHomePage";
            this.lblHomePage.Size = new System.Drawing.Size(31, 12);
            this.lblHomePage.TabIndex = 21;
            this.lblHomePage.Text = "主页";
            // 
            // lblTel
            // 
            this.lblTel.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblTel.AutoSize = true;
            this.lblTel.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblTel.Location = new System.Drawing.Point(36, 72);
            this.lblTel.Name = "lblTel";
            this.lblTel.Size = new System.Drawing.Size(31, 12);
            this.lblTel.TabIndex = 25;
            this.lblTel.Text = "电话";
            // 
            // lblCorpName
            // 
            this.lblCorpName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblCorpName.AutoSize = true;
            this.lblCorpName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblCorpName.Location = new System.Drawing.Point(298, 6);
            this.lblCorpName.Name = "lblCorpName";
            this.lblCorpName.Size = new System.Drawing.Size(57, 12);
            this.lblCorpName.TabIndex = 11;
            this.lblCorpName.Text = "公司名称";
            // 
            // txtHomePage
            // 
            this.txtHomePage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtHomePage.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHomePage.Location = new System.Drawing.Point(75, 138);
            this.txtHomePage.Name = "txtHomePage";
            this.txtHomePage.ReadOnly = true;
            this.txtHomePage.Size = new System.Drawing.Size(210, 14);
            this.txtHomePage.TabIndex = 30;
            this.txtHomePage.Text = "-";
            // 
            // txtPurLan
            // 
            this.txtPurLan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPurLan.BackColor = System.Drawing.SystemColors.Control;
            this.txtPurLan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPurLan.Location = new System.Drawing.Point(363, 115);
            this.txtPurLan.Name = "txtPurLan";
            this.txtPurLan.ReadOnly = true;
            this.txtPurLan.Size = new System.Drawing.Size(210, 14);
            this.txtPurLan.TabIndex = 23;
            this.txtPurLan.Text = "-";
            // 
            // lblPurLan
            // 
            this.lblPurLan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblPurLan.AutoSize = true;
            this.lblPurLan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblPurLan.Location = new System.Drawing.Point(298, 116);
            this.lblPurLan.Name = "lblPurLan";
            this.lblPurLan.Size = new System.Drawing.Size(57, 12);
            this.lblPurLan.TabIndex = 24;
            this.lblPurLan.Text = "绑定语言";
            // 
            // txtQQ
            // 
            this.txtQQ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtQQ.BackColor = System.Drawing.SystemColors.Control;
            this.txtQQ.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtQQ.Location = new System.Drawing.Point(75, 115);
            this.txtQQ.Name = "txtQQ";
            this.txtQQ.ReadOnly = true;
            this.txtQQ.Size = new System.Drawing.Size(210, 14);
            this.txtQQ.TabIndex = 26;
            this.txtQQ.Text = "-";
            // 
            // txtRegistTime
            // 
            this.txtRegistTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRegistTime.BackColor = System.Drawing.SystemColors.Control;
            this.txtRegistTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRegistTime.Location = new System.Drawing.Point(363, 93);
            this.txtRegistTime.Name = "txtRegistTime";
            this.txtRegistTime.ReadOnly = true;
            this.txtRegistTime.Size = new System.Drawing.Size(210, 14);
            this.txtRegistTime.TabIndex = 19;
            this.txtRegistTime.Text = "-";
            // 
            // txtPhone
            // 
            this.txtPhone.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtPhone.BackColor = System.Drawing.SystemColors.Control;
            this.txtPhone.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtPhone.Location = new System.Drawing.Point(75, 93);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(210, 14);
            this.txtPhone.TabIndex = 22;
            this.txtPhone.Text = "-";
            // 
            // txtRight
            // 
            this.txtRight.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtRight.BackColor = System.Drawing.SystemColors.Control;
            this.txtRight.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtRight.Location = new System.Drawing.Point(363, 71);
            this.txtRight.Name = "txtRight";
            this.txtRight.ReadOnly = true;
            this.txtRight.Size = new System.Drawing.Size(211, 14);
            this.txtRight.TabIndex = 16;
            this.txtRight.Text = "-";
            // 
            // txtTel
            // 
            this.txtTel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtTel.BackColor = System.Drawing.SystemColors.Control;
            this.txtTel.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTel.Location = new System.Drawing.Point(75, 71);
            this.txtTel.Name = "txtTel";
            this.txtTel.ReadOnly = true;
            this.txtTel.Size = new System.Drawing.Size(210, 14);
            this.txtTel.TabIndex = 18;
            this.txtTel.Text = "-";
            // 
            // txtJob
            // 
            this.txtJob.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtJob.BackColor = System.Drawing.SystemColors.Control;
            this.txtJob.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtJob.Location = new System.Drawing.Point(363, 49);
            this.txtJob.Name = "txtJob";
            this.txtJob.ReadOnly = true;
            this.txtJob.Size = new System.Drawing.Size(211, 14);
            this.txtJob.TabIndex = 12;
            this.txtJob.Text = "-";
            // 
            // txtEmail
            // 
            this.txtEmail.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtEmail.BackColor = System.Drawing.SystemColors.Control;
            this.txtEmail.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtEmail.Location = new System.Drawing.Point(75, 49);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.ReadOnly = true;
            this.txtEmail.Size = new System.Drawing.Size(210, 14);
            this.txtEmail.TabIndex = 13;
            this.txtEmail.Text = "-";
            // 
            // lblEmail
            // 
            this.lblEmail.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblEmail.AutoSize = true;
            this.lblEmail.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblEmail.Location = new System.Drawing.Point(27, 50);
            this.lblEmail.Name = "lblEmail";
            this.lblEmail.Size = new System.Drawing.Size(40, 12);
            this.lblEmail.TabIndex = 14;
            this.lblEmail.Text = "Email";
            // 
            // txtAddress
            // 
            this.txtAddress.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtAddress.BackColor = System.Drawing.SystemColors.Control;
            this.txtAddress.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAddress.Location = new System.Drawing.Point(363, 27);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.ReadOnly = true;
            this.txtAddress.Size = new System.Drawing.Size(211, 14);
            this.txtAddress.TabIndex = 9;
            this.txtAddress.Text = "-";
            // 
            // txtName
            // 
            this.txtName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtName.BackColor = System.Drawing.SystemColors.Control;
            this.txtName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtName.Location = new System.Drawing.Point(75, 27);
            this.txtName.Name = "txtName";
            this.txtName.ReadOnly = true;
            this.txtName.Size = new System.Drawing.Size(210, 14);
            this.txtName.TabIndex = 8;
            this.txtName.Text = "-";
            // 
            // txtAccount
            // 
            this.txtAccount.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtAccount.BackColor = System.Drawing.SystemColors.Control;
            this.txtAccount.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAccount.Location = new System.Drawing.Point(75, 5);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.ReadOnly = true;
            this.txtAccount.Size = new System.Drawing.Size(210, 14);
            this.txtAccount.TabIndex = 7;
            this.txtAccount.Text = "-";
            // 
            // lblc
            // 
            this.lblc.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblc.AutoSize = true;
            this.lblc.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblc.Location = new System.Drawing.Point(10, 6);
            this.lblc.Name = "lblc";
            this.lblc.Size = new System.Drawing.Size(57, 12);
            this.lblc.TabIndex = 6;
            this.lblc.Text = "用户帐号";
            // 
            // tlpBasicInfo
            // 
            this.tlpBasicInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tlpBasicInfo.ColumnCount = 4;
            this.tlpBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tlpBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tlpBasicInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 38F));
            this.tlpBasicInfo.Controls.Add(this.lblc, 0, 0);
            this.tlpBasicInfo.Controls.Add(this.txtAccount, 1, 0);
            this.tlpBasicInfo.Controls.Add(this.txtCorpName, 3, 0);
            this.tlpBasicInfo.Controls.Add(this.lblName, 0, 1);
            this.tlpBasicInfo.Controls.Add(this.txtName, 1, 1);
            this.tlpBasicInfo.Controls.Add(this.txtAddress, 3, 1);
            this.tlpBasicInfo.Controls.Add(this.lblEmail, 0, 2);
            this.tlpBasicInfo.Controls.Add(this.txtEmail, 1, 2);
            this.tlpBasicInfo.Controls.Add(this.txtJob, 3, 2);
            this.tlpBasicInfo.Controls.Add(this.txtTel, 1, 3);
            this.tlpBasicInfo.Controls.Add(this.txtRight, 3, 3);
            this.tlpBasicInfo.Controls.Add(this.txtPhone, 1, 4);
            this.tlpBasicInfo.Controls.Add(this.txtRegistTime, 3, 4);
            this.tlpBasicInfo.Controls.Add(this.txtQQ, 1, 5);
            this.tlpBasicInfo.Controls.Add(this.lblPurLan, 2, 5);
            this.tlpBasicInfo.Controls.Add(this.txtPurLan, 3, 5);
            this.tlpBasicInfo.Controls.Add(this.txtHomePage, 1, 6);
            this.tlpBasicInfo.Controls.Add(this.lblCorpName, 2, 0);
            this.tlpBasicInfo.Controls.Add(this.lblTel, 0, 3);
            this.tlpBasicInfo.Controls.Add(this.lblHomePage, 0, 6);
            this.tlpBasicInfo.Controls.Add(this.lblPhone, 0, 4);
            this.tlpBasicInfo.Controls.Add(this.lblQQ, 0, 5);
            this.tlpBasicInfo.Controls.Add(this.lblAddress, 2, 1);
            this.tlpBasicInfo.Controls.Add(this.lblJob, 2, 2);
            this.tlpBasicInfo.Controls.Add(this.lblRegistTime, 2, 4);
            this.tlpBasicInfo.Controls.Add(this.lblRight, 2, 3);
            this.tlpBasicInfo.Location = new System.Drawing.Point(22, 131);
            this.tlpBasicInfo.Name = "tlpBasicInfo";
            this.tlpBasicInfo.RowCount = 7;
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpBasicInfo.Size = new System.Drawing.Size(579, 158);
            this.tlpBasicInfo.TabIndex = 4;
            // 
            // txtCorpName
            // 
            this.txtCorpName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtCorpName.BackColor = System.Drawing.SystemColors.Control;
            this.txtCorpName.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtCorpName.Location = new System.Drawing.Point(363, 5);
            this.txtCorpName.Name = "txtCorpName";
            this.txtCorpName.ReadOnly = true;
            this.txtCorpName.Size = new System.Drawing.Size(211, 14);
            this.txtCorpName.TabIndex = 3;
            this.txtCorpName.Text = "-";
            // 
            // lblName
            // 
            this.lblName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblName.AutoSize = true;
            this.lblName.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblName.Location = new System.Drawing.Point(10, 28);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(57, 12);
            this.lblName.TabIndex = 5;
            this.lblName.Text = "用户姓名";
            // 
            // lblJob
            // 
            this.lblJob.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblJob.AutoSize = true;
            this.lblJob.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblJob.Location = new System.Drawing.Point(324, 50);
            this.lblJob.Name = "lblJob";
            this.lblJob.Size = new System.Drawing.Size(31, 12);
            this.lblJob.TabIndex = 2;
            this.lblJob.Text = "职业";
            // 
            // lblUserOnlineInfo
            // 
            this.lblUserOnlineInfo.AutoSize = true;
            this.lblUserOnlineInfo.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserOnlineInfo.ForeColor = System.Drawing.Color.Red;
            this.lblUserOnlineInfo.Location = new System.Drawing.Point(265, 19);
            this.lblUserOnlineInfo.Name = "lblUserOnlineInfo";
            this.lblUserOnlineInfo.Size = new System.Drawing.Size(83, 12);
            this.lblUserOnlineInfo.TabIndex = 0;
            this.lblUserOnlineInfo.Text = "用户在线信息";
            // 
            // lblLoginTime
            // 
            this.lblLoginTime.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLoginTime.AutoSize = true;
            this.lblLoginTime.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoginTime.Location = new System.Drawing.Point(202, 30);
            this.lblLoginTime.Name = "lblLoginTime";
            this.lblLoginTime.Size = new System.Drawing.Size(83, 12);
            this.lblLoginTime.TabIndex = 4;
            this.lblLoginTime.Text = "用户上线时间";
            // 
            // txtLoginTime
            // 
            this.txtLoginTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtLoginTime.BackColor = System.Drawing.SystemColors.Control;
            this.txtLoginTime.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginTime.Location = new System.Drawing.Point(293, 29);
            this.txtLoginTime.Name = "txtLoginTime";
            this.txtLoginTime.ReadOnly = true;
            this.txtLoginTime.Size = new System.Drawing.Size(281, 14);
            this.txtLoginTime.TabIndex = 7;
            this.txtLoginTime.Text = "-";
            // 
            // lblLoginLan
            // 
            this.lblLoginLan.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblLoginLan.AutoSize = true;
            this.lblLoginLan.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblLoginLan.Location = new System.Drawing.Point(15, 30);
            this.lblLoginLan.Name = "lblLoginLan";
            this.lblLoginLan.Size = new System.Drawing.Size(57, 12);
            this.lblLoginLan.TabIndex = 5;
            this.lblLoginLan.Text = "登录语言";
            // 
            // txtUserID
            // 
            this.txtUserID.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtUserID.BackColor = System.Drawing.SystemColors.Control;
            this.txtUserID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtUserID.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txtUserID.ForeColor = System.Drawing.Color.Blue;
            this.txtUserID.Location = new System.Drawing.Point(80, 5);
            this.txtUserID.Name = "txtUserID";
            this.txtUserID.ReadOnly = true;
            this.txtUserID.Size = new System.Drawing.Size(107, 14);
            this.txtUserID.TabIndex = 1;
            this.txtUserID.Text = "-";
            // 
            // lblUserID
            // 
            this.lblUserID.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblUserID.AutoSize = true;
            this.lblUserID.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblUserID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblUserID.Location = new System.Drawing.Point(27, 6);
            this.lblUserID.Name = "lblUserID";
            this.lblUserID.Size = new System.Drawing.Size(45, 12);
            this.lblUserID.TabIndex = 2;
            this.lblUserID.TabStop = true;
            this.lblUserID.Text = "用户ID";
            // 
            // txtLoginLan
            // 
            this.txtLoginLan.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtLoginLan.BackColor = System.Drawing.SystemColors.Control;
            this.txtLoginLan.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLoginLan.Location = new System.Drawing.Point(80, 29);
            this.txtLoginLan.Name = "txtLoginLan";
            this.txtLoginLan.ReadOnly = true;
            this.txtLoginLan.Size = new System.Drawing.Size(107, 14);
            this.txtLoginLan.TabIndex = 8;
            this.txtLoginLan.Text = "-";
            // 
            // txtIP
            // 
            this.txtIP.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.txtIP.BackColor = System.Drawing.SystemColors.Control;
            this.txtIP.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtIP.Location = new System.Drawing.Point(293, 5);
            this.txtIP.Name = "txtIP";
            this.txtIP.ReadOnly = true;
            this.txtIP.Size = new System.Drawing.Size(281, 14);
            this.txtIP.TabIndex = 6;
            this.txtIP.Text = "-";
            // 
            // lblIP
            // 
            this.lblIP.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.lblIP.AutoSize = true;
            this.lblIP.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lblIP.Location = new System.Drawing.Point(240, 6);
            this.lblIP.Name = "lblIP";
            this.lblIP.Size = new System.Drawing.Size(45, 12);
            this.lblIP.TabIndex = 6;
            this.lblIP.Text = "登录IP";
            // 
            // tlpOnlineInfo
            // 
            this.tlpOnlineInfo.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Inset;
            this.tlpOnlineInfo.ColumnCount = 4;
            this.tlpOnlineInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 13F));
            this.tlpOnlineInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tlpOnlineInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 17F));
            this.tlpOnlineInfo.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOnlineInfo.Controls.Add(this.lblIP, 2, 0);
            this.tlpOnlineInfo.Controls.Add(this.txtIP, 3, 0);
            this.tlpOnlineInfo.Controls.Add(this.txtLoginLan, 1, 1);
            this.tlpOnlineInfo.Controls.Add(this.lblUserID, 0, 0);
            this.tlpOnlineInfo.Controls.Add(this.txtUserID, 1, 0);
            this.tlpOnlineInfo.Controls.Add(this.lblLoginLan, 0, 1);
            this.tlpOnlineInfo.Controls.Add(this.txtLoginTime, 3, 1);
            this.tlpOnlineInfo.Controls.Add(this.lblLoginTime, 2, 1);
            this.tlpOnlineInfo.Location = new System.Drawing.Point(22, 38);
            this.tlpOnlineInfo.Name = "tlpOnlineInfo";
            this.tlpOnlineInfo.RowCount = 2;
            this.tlpOnlineInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOnlineInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tlpOnlineInfo.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tlpOnlineInfo.Size = new System.Drawing.Size(579, 49);
            this.tlpOnlineInfo.TabIndex = 2;
            // 
            // UserDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(613, 335);
            this.Controls.Add(this.lblLoading);
            this.Controls.Add(this.lblUserBasicInfo);
            this.Controls.Add(this.lblUserOnlineInfo);
            this.Controls.Add(this.tlpBasicInfo);
            this.Controls.Add(this.tlpOnlineInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDetail";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "个人资料";
            this.tlpBasicInfo.ResumeLayout(false);
            this.tlpBasicInfo.PerformLayout();
            this.tlpOnlineInfo.ResumeLayout(false);
            this.tlpOnlineInfo.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
