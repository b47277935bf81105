namespace Belvotra.PackMage.Chat
{
    partial class List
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(List));
            this.imageInList = new System.Windows.Forms.ImageList(this.components);
            this.MenuOnline = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuAddFriend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAddBlackList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOUserDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuFriend = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuDeleteFriend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFriendBlackList = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFUserDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuBlack = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuBlackFriend = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDeleteBlack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuBUserDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.lblStatus = new System.Windows.Forms.Label();
            this.MenuLastContact = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuLastAddF = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLastBlack = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLUserDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.MenuCheckDetail = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuCSInfo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCSUserDetail = new System.Windows.Forms.ToolStripMenuItem();
            this.btnCheckUser = new System.Windows.Forms.Button();
            this.btnSetting = new System.Windows.Forms.Button();
            this.btnHistoryRecord = new System.Windows.Forms.Button();
            this.btnChartBar = new System.Windows.Forms.Button();
            this.panAboutMe = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabLastContact = new System.Windows.Forms.TabPage();
            this.tabBlackList = new System.Windows.Forms.TabPage();
            this.tabFriend = new System.Windows.Forms.TabPage();
            this.tabOnline = new System.Windows.Forms.TabPage();
            this.tabClientService = new System.Windows.Forms.TabPage();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.MenuOnline.SuspendLayout();
            this.MenuFriend.SuspendLayout();
            this.MenuBlack.SuspendLayout();
            this.MenuLastContact.SuspendLayout();
            this.MenuCheckDetail.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imageInList
            // 
            this.imageInList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageInList.ImageStream")));
            this.imageInList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageInList.Images.SetKeyName(0, "KF.png");
            this.imageInList.Images.SetKeyName(1, "ON.png");
            this.imageInList.Images.SetKeyName(2, "FR.png");
            this.imageInList.Images.SetKeyName(3, "LO.png");
            this.imageInList.Images.SetKeyName(4, "La.png");
            // 
            // MenuOnline
            // 
            this.MenuOnline.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAddFriend,
            this.menuAddBlackList,
            this.menuOUserDetail});
            this.MenuOnline.Name = "contextMenuStrip1";
            this.MenuOnline.Size = new System.Drawing.Size(149, 70);
            // 
            // menuAddFriend
            // 
            this.menuAddFriend.Name = "menuAddFriend";
            this.menuAddFriend.Size = new System.Drawing.Size(148, 22);
            this.menuAddFriend.Text = "加为好友";
            this.menuAddFriend.Click += new System.EventHandler(this.menuAddFriend_Click);
            // 
            // menuAddBlackList
            // 
            this.menuAddBlackList.Name = "menuAddBlackList";
            this.menuAddBlackList.Size = new System.Drawing.Size(148, 22);
            this.menuAddBlackList.Text = "加入黑名单";
            this.menuAddBlackList.Click += new System.EventHandler(this.menuAddBlackList_Click);
            // 
            // menuOUserDetail
            // 
            this.menuOUserDetail.Name = "menuOUserDetail";
            this.menuOUserDetail.Size = new System.Drawing.Size(148, 22);
            this.menuOUserDetail.Text = "查看详细资料";
            this.menuOUserDetail.Click += new System.EventHandler(this.menuUserDetail_Click);
            // 
            // MenuFriend
            // 
            this.MenuFriend.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDeleteFriend,
            this.menuFriendBlackList,
            this.menuFUserDetail});
            this.MenuFriend.Name = "contextMenuStrip1";
            this.MenuFriend.Size = new System.Drawing.Size(149, 70);
            // 
            // menuDeleteFriend
            // 
            this.menuDeleteFriend.Name = "menuDeleteFriend";
            this.menuDeleteFriend.Size = new System.Drawing.Size(148, 22);
            this.menuDeleteFriend.Text = "刪除好友";
            this.menuDeleteFriend.Click += new System.EventHandler(this.menuDeleteFriend_Click);
            // 
            // menuFriendBlackList
            // 
            this.menuFriendBlackList.Name = "menuFriendBlackList";
            this.menuFriendBlackList.Size = new System.Drawing.Size(148, 22);
            this.menuFriendBlackList.Text = "加入黑名单";
            this.menuFriendBlackList.Click += new System.EventHandler(this.menuAddBlackList_Click);
            // 
            // menuFUserDetail
            // 
            this.menuFUserDetail.Name = "menuFUserDetail";
            this.menuFUserDetail.Size = new System.Drawing.Size(148, 22);
            this.menuFUserDetail.Text = "查看详细资料";
            this.menuFUserDetail.Click += new System.EventHandler(this.menuUserDetail_Click);
            // 
            // MenuBlack
            // 
            this.MenuBlack.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuBlackFriend,
            this.menuDeleteBlack,
            this.menuBUserDetail});
            this.MenuBlack.Name = "MenuBlack";
            this.MenuBlack.Size = new System.Drawing.Size(149, 70);
            // 
            // menuBlackFriend
            // 
            this.menuBlackFriend.Name = "menuBlackFriend";
            this.menuBlackFriend.Size = new System.Drawing.Size(148, 22);
            this.menuBlackFriend.Text = "加为好友";
            this.menuBlackFriend.Click += new System.EventHandler(this.menuAddFriend_Click);
            // 
            // menuDeleteBlack
            // 
            this.menuDeleteBlack.Name = "menuDeleteBlack";
            this.menuDeleteBlack.Size = new System.Drawing.Size(148, 22);
            this.menuDeleteBlack.Text = "删除好友";
            this.menuDeleteBlack.Click += new System.EventHandler(this.menuDeleteFriend_Click);
            // 
            // menuBUserDetail
            // 
            this.menuBUserDetail.Name = "menuBUserDetail";
            this.menuBUserDetail.Size = new System.Drawing.Size(148, 22);
            this.menuBUserDetail.Text = "查看详细资料";
            this.menuBUserDetail.Click += new System.EventHandler(this.menuUserDetail_Click);
            // 
            // lblStatus
            // 
            this.lblStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblStatus.Location = new System.Drawing.Point(64, 5);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(125, 12);
            this.lblStatus.TabIndex = 9;
            this.lblStatus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // MenuLastContact
            // 
            this.MenuLastContact.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuLastAddF,
            this.menuLastBlack,
            this.menuLUserDetail});
            this.MenuLastContact.Name = "contextMenuStrip1";
            this.MenuLastContact.Size = new System.Drawing.Size(149, 70);
            // 
            // menuLastAddF
            // 
            this.menuLastAddF.Name = "menuLastAddF";
            this.menuLastAddF.Size = new System.Drawing.Size(148, 22);
            this.menuLastAddF.Text = "加为好友";
            this.menuLastAddF.Click += new System.EventHandler(this.menuAddFriend_Click);
            // 
            // menuLastBlack
            // 
            this.menuLastBlack.Name = "menuLastBlack";
            this.menuLastBlack.Size = new System.Drawing.Size(148, 22);
            this.menuLastBlack.Text = "加入黑名单";
            this.menuLastBlack.Click += new System.EventHandler(this.menuAddBlackList_Click);
            // 
            // menuLUserDetail
            // 
            this.menuLUserDetail.Name = "menuLUserDetail";
            this.menuLUserDetail.Size = new System.Drawing.Size(148, 22);
            this.menuLUserDetail.Text = "查看详细资料";
            this.menuLUserDetail.Click += new System.EventHandler(this.menuUserDetail_Click);
            // 
            // MenuCheckDetail
            // 
            this.MenuCheckDetail.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuCSInfo,
            this.menuCSUserDetail});
            this.MenuCheckDetail.Name = "MenuCheckDetail";
            this.MenuCheckDetail.Size = new System.Drawing.Size(153, 70);
            // 
            // menuCSInfo
            // 
            this.menuCSInfo.Name = "menuCSInfo";
            this.menuCSInfo.Size = new System.Drawing.Size(152, 22);
            this.menuCSInfo.Text = "客服联系资料";
            this.menuCSInfo.Click += new System.EventHandler(this.menuCSInfo_Click);
            // 
            // menuCSUserDetail
            // 
            this.menuCSUserDetail.Name = "menuCSUserDetail";
            this.menuCSUserDetail.Size = new System.Drawing.Size(152, 22);
            this.menuCSUserDetail.Text = "查看详细资料";
            this.menuCSUserDetail.Click += new System.EventHandler(this.menuUserDetail_Click);
            // 
            // btnCheckUser
            // 
            this.btnCheckUser.BackColor = System.Drawing.Color.Transparent;
            this.btnCheckUser.BackgroundImage = global::Belvotra.PackMage.Chat.Properties.Resources.Search;
            this.btnCheckUser.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCheckUser.FlatAppearance.BorderSize = 0;
            this.btnCheckUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCheckUser.Location = new System.Drawing.Point(47, 1);
            this.btnCheckUser.Margin = new System.Windows.Forms.Padding(0);
            this.btnCheckUser.Name = "btnCheckUser";
            this.btnCheckUser.Size = new System.Drawing.Size(20, 20);
            this.btnCheckUser.TabIndex = 30;
            this.btnCheckUser.UseVisualStyleBackColor = false;
            // 
            // btnSetting
            // 
            this.btnSetting.BackColor = System.Drawing.Color.Transparent;
            this.btnSetting.BackgroundImage = global::Belvotra.PackMage.Chat.Properties.Resources.Setting;
            this.btnSetting.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSetting.FlatAppearance.BorderSize = 0;
            this.btnSetting.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSetting.Location = new System.Drawing.Point(3, 1);
            this.btnSetting.Margin = new System.Windows.Forms.Padding(0);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(20, 20);
            this.btnSetting.TabIndex = 28;
            this.btnSetting.UseVisualStyleBackColor = false;
            // 
            // btnHistoryRecord
            // 
            this.btnHistoryRecord.BackColor = System.Drawing.Color.Transparent;
            this.btnHistoryRecord.BackgroundImage = global::Belvotra.PackMage.Chat.Properties.Resources.HistoryRecord;
            this.btnHistoryRecord.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHistoryRecord.FlatAppearance.BorderSize = 0;
            this.btnHistoryRecord.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHistoryRecord.Location = new System.Drawing.Point(25, 1);
            this.btnHistoryRecord.Margin = new System.Windows.Forms.Padding(0);
            this.btnHistoryRecord.Name = "btnHistoryRecord";
            this.btnHistoryRecord.Size = new System.Drawing.Size(20, 20);
            this.btnHistoryRecord.TabIndex = 29;
            this.btnHistoryRecord.UseVisualStyleBackColor = false;
            // 
            // btnChartBar
            // 
            this.btnChartBar.BackColor = System.Drawing.Color.Transparent;
            this.btnChartBar.BackgroundImage = global::Belvotra.PackMage.Chat.Properties.Resources.ChartBar;
            this.btnChartBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnChartBar.FlatAppearance.BorderSize = 0;
            this.btnChartBar.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnChartBar.Location = new System.Drawing.Point(69, 1);
            this.btnChartBar.Margin = new System.Windows.Forms.Padding(0);
            this.btnChartBar.Name = "btnChartBar";
            this.btnChartBar.Size = new System.Drawing.Size(20, 20);
            this.btnChartBar.TabIndex = 31;
            this.btnChartBar.UseVisualStyleBackColor = false;
            // 
            // panAboutMe
            // 
            this.panAboutMe.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panAboutMe.Dock = System.Windows.Forms.DockStyle.Top;
            this.panAboutMe.Location = new System.Drawing.Point(0, 0);
            this.panAboutMe.Name = "panAboutMe";
            this.panAboutMe.Size = new System.Drawing.Size(193, 40);
            this.panAboutMe.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnSetting);
            this.panel1.Controls.Add(this.btnHistoryRecord);
            this.panel1.Controls.Add(this.btnCheckUser);
            this.panel1.Controls.Add(this.btnChartBar);
            this.panel1.Controls.Add(this.lblStatus);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 465);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(193, 22);
            this.panel1.TabIndex = 0;
            // 
            // tabLastContact
            // 
            this.tabLastContact.AutoScroll = true;
            this.tabLastContact.ImageIndex = 4;
            this.tabLastContact.Location = new System.Drawing.Point(4, 28);
            this.tabLastContact.Name = "tabLastContact";
            this.tabLastContact.Padding = new System.Windows.Forms.Padding(1);
            this.tabLastContact.Size = new System.Drawing.Size(185, 393);
            this.tabLastContact.TabIndex = 3;
            this.tabLastContact.UseVisualStyleBackColor = true;
            // 
            // tabBlackList
            // 
            this.tabBlackList.AutoScroll = true;
            this.tabBlackList.ImageIndex = 3;
            this.tabBlackList.Location = new System.Drawing.Point(4, 28);
            this.tabBlackList.Name = "tabBlackList";
            this.tabBlackList.Padding = new System.Windows.Forms.Padding(1);
            this.tabBlackList.Size = new System.Drawing.Size(185, 393);
            this.tabBlackList.TabIndex = 2;
            this.tabBlackList.UseVisualStyleBackColor = true;
            // 
            // tabFriend
            // 
            this.tabFriend.AutoScroll = true;
            this.tabFriend.ImageIndex = 2;
            this.tabFriend.Location = new System.Drawing.Point(4, 28);
            this.tabFriend.Margin = new System.Windows.Forms.Padding(2);
            this.tabFriend.Name = "tabFriend";
            this.tabFriend.Padding = new System.Windows.Forms.Padding(1);
            this.tabFriend.Size = new System.Drawing.Size(185, 393);
            this.tabFriend.TabIndex = 1;
            this.tabFriend.UseVisualStyleBackColor = true;
            // 
            // tabOnline
            // 
            this.tabOnline.AutoScroll = true;
            this.tabOnline.ImageIndex = 1;
            this.tabOnline.Location = new System.Drawing.Point(4, 28);
            this.tabOnline.Margin = new System.Windows.Forms.Padding(1);
            this.tabOnline.Name = "tabOnline";
            this.tabOnline.Padding = new System.Windows.Forms.Padding(1);
            this.tabOnline.Size = new System.Drawing.Size(185, 393);
            this.tabOnline.TabIndex = 0;
            this.tabOnline.UseVisualStyleBackColor = true;
            // 
            // tabClientService
            // 
            this.tabClientService.AutoScroll = true;
            this.tabClientService.ImageIndex = 0;
            this.tabClientService.Location = new System.Drawing.Point(4, 28);
            this.tabClientService.Margin = new System.Windows.Forms.Padding(0);
            this.tabClientService.Name = "tabClientService";
            this.tabClientService.Padding = new System.Windows.Forms.Padding(1);
            this.tabClientService.Size = new System.Drawing.Size(185, 393);
            this.tabClientService.TabIndex = 4;
            this.tabClientService.UseVisualStyleBackColor = true;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabClientService);
            this.tabControl1.Controls.Add(this.tabOnline);
            this.tabControl1.Controls.Add(this.tabFriend);
            this.tabControl1.Controls.Add(this.tabBlackList);
            this.tabControl1.Controls.Add(this.tabLastContact);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.ImageList = this.imageInList;
            this.tabControl1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.tabControl1.ItemSize = new System.Drawing.Size(20, 24);
            this.tabControl1.Location = new System.Drawing.Point(0, 40);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(2);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.Padding = new System.Drawing.Point(0, 3);
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.ShowToolTips = true;
            this.tabControl1.Size = new System.Drawing.Size(193, 425);
            this.tabControl1.TabIndex = 7;
            // 
            // List
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(193, 487);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.panAboutMe);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "List";
            this.Text = "ChatDialog";
            this.MenuOnline.ResumeLayout(false);
            this.MenuFriend.ResumeLayout(false);
            this.MenuBlack.ResumeLayout(false);
            this.MenuLastContact.ResumeLayout(false);
            this.MenuCheckDetail.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblStatus;
        private System.Windows.Forms.ContextMenuStrip MenuOnline;
        private System.Windows.Forms.ToolStripMenuItem menuAddFriend;
        private System.Windows.Forms.ToolStripMenuItem menuAddBlackList;
        private System.Windows.Forms.ContextMenuStrip MenuFriend;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteFriend;
        private System.Windows.Forms.ToolStripMenuItem menuFriendBlackList;
        private System.Windows.Forms.ContextMenuStrip MenuBlack;
        private System.Windows.Forms.ToolStripMenuItem menuBlackFriend;
        private System.Windows.Forms.ToolStripMenuItem menuDeleteBlack;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.Button btnHistoryRecord;
        private System.Windows.Forms.ContextMenuStrip MenuLastContact;
        private System.Windows.Forms.ToolStripMenuItem menuLastAddF;
        private System.Windows.Forms.ToolStripMenuItem menuLastBlack;
        private System.Windows.Forms.ImageList imageInList;
        private System.Windows.Forms.ContextMenuStrip MenuCheckDetail;
        private System.Windows.Forms.ToolStripMenuItem menuCSInfo;
        private System.Windows.Forms.ToolStripMenuItem menuOUserDetail;
        private System.Windows.Forms.ToolStripMenuItem menuFUserDetail;
        private System.Windows.Forms.ToolStripMenuItem menuBUserDetail;
        private System.Windows.Forms.ToolStripMenuItem menuLUserDetail;
        private System.Windows.Forms.ToolStripMenuItem menuCSUserDetail;
        private System.Windows.Forms.Button btnCheckUser;
        private System.Windows.Forms.Button btnChartBar;
        private System.Windows.Forms.Panel panAboutMe;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TabPage tabLastContact;
        private System.Windows.Forms.TabPage tabBlackList;
        private System.Windows.Forms.TabPage tabFriend;
        private System.Windows.Forms.TabPage tabOnline;
        private System.Windows.Forms.TabPage tabClientService;
        private System.Windows.Forms.TabControl tabControl1;
    }
}
