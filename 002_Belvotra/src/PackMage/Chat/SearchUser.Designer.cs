namespace Belvotra.PackMage.Chat
{
    partial class SearchUser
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.gbSearchAdvance = new System.Windows.Forms.GroupBox();
            this.cbAccountStatus = new System.Windows.Forms.ComboBox();
            this.cbOnlineStatus = new System.Windows.Forms.ComboBox();
            this.lblAccountStatus = new System.Windows.Forms.Label();
            this.lblOnlineStatus = new System.Windows.Forms.Label();
            this.lblLoginIP = new System.Windows.Forms.Label();
            this.txtLoginIP = new System.Windows.Forms.TextBox();
            this.lblOtherContain = new System.Windows.Forms.Label();
            this.lblOnlineContain = new System.Windows.Forms.Label();
            this.txtOnlineContain = new System.Windows.Forms.TextBox();
            this.txtOtherContain = new System.Windows.Forms.TextBox();
            this.lblEmailContain = new System.Windows.Forms.Label();
            this.txtEmailContain = new System.Windows.Forms.TextBox();
            this.lblTrNameContain = new System.Windows.Forms.Label();
            this.dateTimeLoginTo = new System.Windows.Forms.DateTimePicker();
            this.lblTo2 = new System.Windows.Forms.Label();
            this.dateTimeLoginFrom = new System.Windows.Forms.DateTimePicker();
            this.checkbByLoginTime = new System.Windows.Forms.CheckBox();
            this.dateTimeRegTo = new System.Windows.Forms.DateTimePicker();
            this.lblTo1 = new System.Windows.Forms.Label();
            this.dateTimeRegFrom = new System.Windows.Forms.DateTimePicker();
            this.txtTrNameContain = new System.Windows.Forms.TextBox();
            this.checkbByRegTime = new System.Windows.Forms.CheckBox();
            this.gbSearchByID = new System.Windows.Forms.GroupBox();
            this.rbByEmail = new System.Windows.Forms.RadioButton();
            this.rbByUserName = new System.Windows.Forms.RadioButton();
            this.rbByUserID = new System.Windows.Forms.RadioButton();
            this.txtByEmail = new System.Windows.Forms.TextBox();
            this.txtByUserID = new System.Windows.Forms.TextBox();
            this.txtByUserName = new System.Windows.Forms.TextBox();
            this.rbSearchAdvance = new System.Windows.Forms.RadioButton();
            this.btnOK = new System.Windows.Forms.Button();
            this.rbSearchByID = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbSearchAdvance.SuspendLayout();
            this.gbSearchByID.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbSearchAdvance
            // 
            this.gbSearchAdvance.Controls.Add(this.cbAccountStatus);
            this.gbSearchAdvance.Controls.Add(this.cbOnlineStatus);
            this.gbSearchAdvance.Controls.Add(this.lblAccountStatus);
            this.gbSearchAdvance.Controls.Add(this.lblOnlineStatus);
            this.gbSearchAdvance.Controls.Add(this.lblLoginIP);
            this.gbSearchAdvance.Controls.Add(this.txtLoginIP);
            this.gbSearchAdvance.Controls.Add(this.lblOtherContain);
            this.gbSearchAdvance.Controls.Add(this.lblOnlineContain);
            this.gbSearchAdvance.Controls.Add(this.txtOnlineContain);
            this.gbSearchAdvance.Controls.Add(this.txtOtherContain);
            this.gbSearchAdvance.Controls.Add(this.lblEmailContain);
            this.gbSearchAdvance.Controls.Add(this.txtEmailContain);
            this.gbSearchAdvance.Controls.Add(this.lblTrNameContain);
            this.gbSearchAdvance.Controls.Add(this.dateTimeLoginTo);
            this.gbSearchAdvance.Controls.Add(this.lblTo2);
            this.gbSearchAdvance.Controls.Add(this.dateTimeLoginFrom);
            this.gbSearchAdvance.Controls.Add(this.checkbByLoginTime);
            this.gbSearchAdvance.Controls.Add(this.dateTimeRegTo);
            this.gbSearchAdvance.Controls.Add(this.lblTo1);
            this.gbSearchAdvance.Controls.Add(this.dateTimeRegFrom);
            this.gbSearchAdvance.Controls.Add(this.txtTrNameContain);
            this.gbSearchAdvance.Controls.Add(this.checkbByRegTime);
            this.gbSearchAdvance.ForeColor = System.Drawing.Color.Blue;
            this.gbSearchAdvance.Location = new System.Drawing.Point(13, 61);
            this.gbSearchAdvance.Name = "gbSearchAdvance";
            this.gbSearchAdvance.Size = new System.Drawing.Size(351, 316);
            this.gbSearchAdvance.TabIndex = 3;
            this.gbSearchAdvance.TabStop = false;
            this.gbSearchAdvance.Text = "按条件查找(包含)";
            this.gbSearchAdvance.Visible = false;
            // 
            // cbAccountStatus
            // 
            this.cbAccountStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAccountStatus.FormattingEnabled = true;
            this.cbAccountStatus.Items.AddRange(new object[] {
            "所有帐号",
            "正常使用帐号",
            "当前未激活",
            "失效帐号"});
            this.cbAccountStatus.Location = new System.Drawing.Point(128, 196);
            this.cbAccountStatus.Name = "cbAccountStatus";
            this.cbAccountStatus.Size = new System.Drawing.Size(198, 20);
            this.cbAccountStatus.TabIndex = 21;
            // 
            // cbOnlineStatus
            // 
            this.cbOnlineStatus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOnlineStatus.FormattingEnabled = true;
            this.cbOnlineStatus.Items.AddRange(new object[] {
            "无论在线与否",
            "当前在线",
            "当前不在线"});
            this.cbOnlineStatus.Location = new System.Drawing.Point(128, 170);
            this.cbOnlineStatus.Name = "cbOnlineStatus";
            this.cbOnlineStatus.Size = new System.Drawing.Size(198, 20);
            this.cbOnlineStatus.TabIndex = 21;
            // 
            // lblAccountStatus
            // 
            this.lblAccountStatus.AutoSize = true;
            this.lblAccountStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblAccountStatus.Location = new System.Drawing.Point(21, 201);
            this.lblAccountStatus.Name = "lblAccountStatus";
            this.lblAccountStatus.Size = new System.Drawing.Size(101, 12);
            this.lblAccountStatus.TabIndex = 19;
            this.lblAccountStatus.Text = "帐号的激活状态：";
            // 
            // lblOnlineStatus
            // 
            this.lblOnlineStatus.AutoSize = true;
            this.lblOnlineStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOnlineStatus.Location = new System.Drawing.Point(21, 174);
            this.lblOnlineStatus.Name = "lblOnlineStatus";
            this.lblOnlineStatus.Size = new System.Drawing.Size(101, 12);
            this.lblOnlineStatus.TabIndex = 19;
            this.lblOnlineStatus.Text = "用户的在线状态：";
            // 
            // lblLoginIP
            // 
            this.lblLoginIP.AutoSize = true;
            this.lblLoginIP.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblLoginIP.Location = new System.Drawing.Point(15, 134);
            this.lblLoginIP.Name = "lblLoginIP";
            this.lblLoginIP.Size = new System.Drawing.Size(107, 12);
            this.lblLoginIP.TabIndex = 19;
            this.lblLoginIP.Text = "登录过的IP/地址：";
            // 
            // txtLoginIP
            // 
            this.txtLoginIP.Location = new System.Drawing.Point(128, 130);
            this.txtLoginIP.Name = "txtLoginIP";
            this.txtLoginIP.Size = new System.Drawing.Size(199, 21);
            this.txtLoginIP.TabIndex = 7;
            // 
            // lblOtherContain
            // 
            this.lblOtherContain.AutoSize = true;
            this.lblOtherContain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOtherContain.Location = new System.Drawing.Point(62, 26);
            this.lblOtherContain.Name = "lblOtherContain";
            this.lblOtherContain.Size = new System.Drawing.Size(41, 12);
            this.lblOtherContain.TabIndex = 13;
            this.lblOtherContain.Text = "其他：";
            // 
            // lblOnlineContain
            // 
            this.lblOnlineContain.AutoSize = true;
            this.lblOnlineContain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblOnlineContain.Location = new System.Drawing.Point(38, 107);
            this.lblOnlineContain.Name = "lblOnlineContain";
            this.lblOnlineContain.Size = new System.Drawing.Size(65, 12);
            this.lblOnlineContain.TabIndex = 17;
            this.lblOnlineContain.Text = "在线联系：";
            // 
            // txtOnlineContain
            // 
            this.txtOnlineContain.Location = new System.Drawing.Point(104, 103);
            this.txtOnlineContain.Name = "txtOnlineContain";
            this.txtOnlineContain.Size = new System.Drawing.Size(222, 21);
            this.txtOnlineContain.TabIndex = 4;
            // 
            // txtOtherContain
            // 
            this.txtOtherContain.Location = new System.Drawing.Point(104, 22);
            this.txtOtherContain.Name = "txtOtherContain";
            this.txtOtherContain.Size = new System.Drawing.Size(222, 21);
            this.txtOtherContain.TabIndex = 0;
            this.txtOtherContain.TextChanged += new System.EventHandler(this.txtAllContain_TextChanged);
            // 
            // lblEmailContain
            // 
            this.lblEmailContain.AutoSize = true;
            this.lblEmailContain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblEmailContain.Location = new System.Drawing.Point(62, 80);
            this.lblEmailContain.Name = "lblEmailContain";
            this.lblEmailContain.Size = new System.Drawing.Size(41, 12);
            this.lblEmailContain.TabIndex = 15;
            this.lblEmailContain.Text = "邮箱：";
            // 
            // txtEmailContain
            // 
            this.txtEmailContain.Location = new System.Drawing.Point(104, 76);
            this.txtEmailContain.Name = "txtEmailContain";
            this.txtEmailContain.Size = new System.Drawing.Size(222, 21);
            this.txtEmailContain.TabIndex = 2;
            // 
            // lblTrNameContain
            // 
            this.lblTrNameContain.AutoSize = true;
            this.lblTrNameContain.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTrNameContain.Location = new System.Drawing.Point(38, 53);
            this.lblTrNameContain.Name = "lblTrNameContain";
            this.lblTrNameContain.Size = new System.Drawing.Size(65, 12);
            this.lblTrNameContain.TabIndex = 14;
            this.lblTrNameContain.Text = "真实姓名：";
            // 
            // dateTimeLoginTo
            // 
            this.dateTimeLoginTo.Location = new System.Drawing.Point(235, 264);
            this.dateTimeLoginTo.Name = "dateTimeLoginTo";
            this.dateTimeLoginTo.Size = new System.Drawing.Size(103, 21);
            this.dateTimeLoginTo.TabIndex = 9;
            // 
            // lblTo2
            // 
            this.lblTo2.AutoSize = true;
            this.lblTo2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTo2.Location = new System.Drawing.Point(221, 268);
            this.lblTo2.Name = "lblTo2";
            this.lblTo2.Size = new System.Drawing.Size(11, 12);
            this.lblTo2.TabIndex = 13;
            this.lblTo2.Text = "~";
            // 
            // dateTimeLoginFrom
            // 
            this.dateTimeLoginFrom.Location = new System.Drawing.Point(115, 264);
            this.dateTimeLoginFrom.Name = "dateTimeLoginFrom";
            this.dateTimeLoginFrom.Size = new System.Drawing.Size(103, 21);
            this.dateTimeLoginFrom.TabIndex = 8;
            // 
            // checkbByLoginTime
            // 
            this.checkbByLoginTime.AutoSize = true;
            this.checkbByLoginTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkbByLoginTime.Location = new System.Drawing.Point(13, 268);
            this.checkbByLoginTime.Name = "checkbByLoginTime";
            this.checkbByLoginTime.Size = new System.Drawing.Size(108, 16);
            this.checkbByLoginTime.TabIndex = 20;
            this.checkbByLoginTime.Text = "登录过的时间：";
            this.checkbByLoginTime.UseVisualStyleBackColor = true;
            // 
            // dateTimeRegTo
            // 
            this.dateTimeRegTo.Location = new System.Drawing.Point(235, 235);
            this.dateTimeRegTo.Name = "dateTimeRegTo";
            this.dateTimeRegTo.Size = new System.Drawing.Size(103, 21);
            this.dateTimeRegTo.TabIndex = 6;
            // 
            // lblTo1
            // 
            this.lblTo1.AutoSize = true;
            this.lblTo1.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblTo1.Location = new System.Drawing.Point(221, 239);
            this.lblTo1.Name = "lblTo1";
            this.lblTo1.Size = new System.Drawing.Size(11, 12);
            this.lblTo1.TabIndex = 7;
            this.lblTo1.Text = "~";
            // 
            // dateTimeRegFrom
            // 
            this.dateTimeRegFrom.Location = new System.Drawing.Point(115, 235);
            this.dateTimeRegFrom.Name = "dateTimeRegFrom";
            this.dateTimeRegFrom.Size = new System.Drawing.Size(103, 21);
            this.dateTimeRegFrom.TabIndex = 5;
            // 
            // txtTrNameContain
            // 
            this.txtTrNameContain.Location = new System.Drawing.Point(104, 49);
            this.txtTrNameContain.Name = "txtTrNameContain";
            this.txtTrNameContain.Size = new System.Drawing.Size(222, 21);
            this.txtTrNameContain.TabIndex = 1;
            // 
            // checkbByRegTime
            // 
            this.checkbByRegTime.AutoSize = true;
            this.checkbByRegTime.ForeColor = System.Drawing.SystemColors.ControlText;
            this.checkbByRegTime.Location = new System.Drawing.Point(33, 239);
            this.checkbByRegTime.Name = "checkbByRegTime";
            this.checkbByRegTime.Size = new System.Drawing.Size(84, 16);
            this.checkbByRegTime.TabIndex = 18;
            this.checkbByRegTime.Text = "注册时间：";
            this.checkbByRegTime.UseVisualStyleBackColor = true;
            // 
            // gbSearchByID
            // 
            this.gbSearchByID.Controls.Add(this.rbByEmail);
            this.gbSearchByID.Controls.Add(this.rbByUserName);
            this.gbSearchByID.Controls.Add(this.rbByUserID);
            this.gbSearchByID.Controls.Add(this.txtByEmail);
            this.gbSearchByID.Controls.Add(this.txtByUserID);
            this.gbSearchByID.Controls.Add(this.txtByUserName);
            this.gbSearchByID.ForeColor = System.Drawing.Color.Blue;
            this.gbSearchByID.Location = new System.Drawing.Point(13, 61);
            this.gbSearchByID.Name = "gbSearchByID";
            this.gbSearchByID.Size = new System.Drawing.Size(348, 119);
            this.gbSearchByID.TabIndex = 2;
            this.gbSearchByID.TabStop = false;
            this.gbSearchByID.Text = "精确查找";
            // 
            // rbByEmail
            // 
            this.rbByEmail.AutoSize = true;
            this.rbByEmail.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbByEmail.Location = new System.Drawing.Point(14, 82);
            this.rbByEmail.Name = "rbByEmail";
            this.rbByEmail.Size = new System.Drawing.Size(59, 16);
            this.rbByEmail.TabIndex = 5;
            this.rbByEmail.Text = "邮箱：";
            this.rbByEmail.UseVisualStyleBackColor = true;
            // 
            // rbByUserName
            // 
            this.rbByUserName.AutoSize = true;
            this.rbByUserName.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbByUserName.Location = new System.Drawing.Point(14, 53);
            this.rbByUserName.Name = "rbByUserName";
            this.rbByUserName.Size = new System.Drawing.Size(59, 16);
            this.rbByUserName.TabIndex = 4;
            this.rbByUserName.Text = "帐号：";
            this.rbByUserName.UseVisualStyleBackColor = true;
            // 
            // rbByUserID
            // 
            this.rbByUserID.AutoSize = true;
            this.rbByUserID.Checked = true;
            this.rbByUserID.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbByUserID.Location = new System.Drawing.Point(14, 24);
            this.rbByUserID.Name = "rbByUserID";
            this.rbByUserID.Size = new System.Drawing.Size(47, 16);
            this.rbByUserID.TabIndex = 3;
            this.rbByUserID.TabStop = true;
            this.rbByUserID.Text = "ID：";
            this.rbByUserID.UseVisualStyleBackColor = true;
            // 
            // txtByEmail
            // 
            this.txtByEmail.Location = new System.Drawing.Point(78, 80);
            this.txtByEmail.Name = "txtByEmail";
            this.txtByEmail.Size = new System.Drawing.Size(248, 21);
            this.txtByEmail.TabIndex = 2;
            // 
            // txtByUserID
            // 
            this.txtByUserID.Location = new System.Drawing.Point(78, 22);
            this.txtByUserID.Name = "txtByUserID";
            this.txtByUserID.Size = new System.Drawing.Size(248, 21);
            this.txtByUserID.TabIndex = 0;
            // 
            // txtByUserName
            // 
            this.txtByUserName.Location = new System.Drawing.Point(78, 51);
            this.txtByUserName.Name = "txtByUserName";
            this.txtByUserName.Size = new System.Drawing.Size(248, 21);
            this.txtByUserName.TabIndex = 1;
            // 
            // rbSearchAdvance
            // 
            this.rbSearchAdvance.AutoSize = true;
            this.rbSearchAdvance.Location = new System.Drawing.Point(139, 24);
            this.rbSearchAdvance.Name = "rbSearchAdvance";
            this.rbSearchAdvance.Size = new System.Drawing.Size(83, 16);
            this.rbSearchAdvance.TabIndex = 1;
            this.rbSearchAdvance.Text = "按条件查找";
            this.rbSearchAdvance.UseVisualStyleBackColor = true;
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.Location = new System.Drawing.Point(201, 395);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "查找";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // rbSearchByID
            // 
            this.rbSearchByID.AutoSize = true;
            this.rbSearchByID.Checked = true;
            this.rbSearchByID.Location = new System.Drawing.Point(27, 24);
            this.rbSearchByID.Name = "rbSearchByID";
            this.rbSearchByID.Size = new System.Drawing.Size(71, 16);
            this.rbSearchByID.TabIndex = 0;
            this.rbSearchByID.TabStop = true;
            this.rbSearchByID.Text = "精确查找";
            this.rbSearchByID.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(291, 395);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SearchUser
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(380, 434);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.rbSearchByID);
            this.Controls.Add(this.rbSearchAdvance);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.gbSearchAdvance);
            this.Controls.Add(this.gbSearchByID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SearchUser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "查找联系人";
            this.gbSearchAdvance.ResumeLayout(false);
            this.gbSearchAdvance.PerformLayout();
            this.gbSearchByID.ResumeLayout(false);
            this.gbSearchByID.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbSearchAdvance;
        private System.Windows.Forms.DateTimePicker dateTimeLoginTo;
        private System.Windows.Forms.Label lblTo2;
        private System.Windows.Forms.DateTimePicker dateTimeLoginFrom;
        private System.Windows.Forms.CheckBox checkbByLoginTime;
        private System.Windows.Forms.GroupBox gbSearchByID;
        private System.Windows.Forms.RadioButton rbByEmail;
        private System.Windows.Forms.RadioButton rbByUserName;
        private System.Windows.Forms.RadioButton rbByUserID;
        private System.Windows.Forms.TextBox txtByEmail;
        private System.Windows.Forms.TextBox txtByUserID;
        private System.Windows.Forms.TextBox txtByUserName;
        private System.Windows.Forms.RadioButton rbSearchAdvance;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.RadioButton rbSearchByID;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.TextBox txtTrNameContain;
        private System.Windows.Forms.Label lblTrNameContain;
        private System.Windows.Forms.DateTimePicker dateTimeRegTo;
        private System.Windows.Forms.Label lblTo1;
        private System.Windows.Forms.DateTimePicker dateTimeRegFrom;
        private System.Windows.Forms.CheckBox checkbByRegTime;
        private System.Windows.Forms.Label lblOnlineContain;
        private System.Windows.Forms.TextBox txtOnlineContain;
        private System.Windows.Forms.Label lblEmailContain;
        private System.Windows.Forms.TextBox txtEmailContain;
        private System.Windows.Forms.Label lblLoginIP;
        private System.Windows.Forms.TextBox txtLoginIP;
        private System.Windows.Forms.Label lblOtherContain;
        private System.Windows.Forms.TextBox txtOtherContain;
        private System.Windows.Forms.ComboBox cbAccountStatus;
        private System.Windows.Forms.ComboBox cbOnlineStatus;
        private System.Windows.Forms.Label lblAccountStatus;
        private System.Windows.Forms.Label lblOnlineStatus;
    }
}
