namespace Belvotra.PackMage.Chat
{
    partial class DataAnalyse
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DataAnalyse));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuWindows = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDemoID = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.txtOperator = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblLoading = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblServer = new System.Windows.Forms.ToolStripStatusLabel();
            this.lblDemoInfo = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRegAna = new System.Windows.Forms.ToolStripButton();
            this.btnUseAna = new System.Windows.Forms.ToolStripButton();
            this.btnFreqAna = new System.Windows.Forms.ToolStripButton();
            this.btnFreqSort = new System.Windows.Forms.ToolStripButton();
            this.btnOnlineUser = new System.Windows.Forms.ToolStripButton();
            this.btnLoadBoxSort = new System.Windows.Forms.ToolStripButton();
            this.btnUserTrack = new System.Windows.Forms.ToolStripButton();
            this.btnPayAna = new System.Windows.Forms.ToolStripButton();
            this.btnOperateLog = new System.Windows.Forms.ToolStripButton();
            this.btnChatHis = new System.Windows.Forms.ToolStripButton();
            this.btnSendSystemMsg = new System.Windows.Forms.ToolStripButton();
            this.btnMutiLangMgr = new System.Windows.Forms.ToolStripButton();
            this.btnFreeBoxMgr = new System.Windows.Forms.ToolStripButton();
            this.btnMailMgr = new System.Windows.Forms.ToolStripButton();
            this.btnSwitchControl = new System.Windows.Forms.ToolStripButton();
            this.btnPublishProduct = new System.Windows.Forms.ToolStripButton();
            this.btnError = new System.Windows.Forms.ToolStripButton();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuWindows,
            this.menuDemoID});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.MdiWindowListItem = this.menuWindows;
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(857, 25);
            this.menuStrip.TabIndex = 13;
            this.menuStrip.Text = "menuStrip1";
            // 
            // menuWindows
            // 
            this.menuWindows.Name = "menuWindows";
            this.menuWindows.Size = new System.Drawing.Size(44, 21);
            this.menuWindows.Text = "窗口";
            // 
            // menuDemoID
            // 
            this.menuDemoID.ForeColor = System.Drawing.Color.Red;
            this.menuDemoID.Name = "menuDemoID";
            this.menuDemoID.Size = new System.Drawing.Size(103, 21);
            this.menuDemoID.Text = "设置Demo对象";
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtOperator,
            this.lblLoading,
            this.lblServer,
            this.lblDemoInfo});
            this.statusStrip.Location = new System.Drawing.Point(0, 696);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(857, 22);
            this.statusStrip.TabIndex = 15;
            this.statusStrip.Text = "statusStrip1";
            // 
            // txtOperator
            // 
            this.txtOperator.ForeColor = System.Drawing.Color.Blue;
            this.txtOperator.Name = "txtOperator";
            this.txtOperator.Size = new System.Drawing.Size(56, 17);
            this.txtOperator.Text = "操作员：";
            // 
            // lblLoading
            // 
            this.lblLoading.Name = "lblLoading";
            this.lblLoading.Size = new System.Drawing.Size(56, 17);
            this.lblLoading.Text = "客服平台";
            // 
            // lblServer
            // 
            this.lblServer.AutoSize = false;
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new System.Drawing.Size(200, 17);
            this.lblServer.Text = "当前服务器：";
            this.lblServer.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDemoInfo
            // 
            this.lblDemoInfo.AutoSize = false;
            this.lblDemoInfo.ForeColor = System.Drawing.Color.LightGray;
            this.lblDemoInfo.Name = "lblDemoInfo";
            this.lblDemoInfo.Size = new System.Drawing.Size(200, 17);
            this.lblDemoInfo.Text = "当前无Demo对象";
            this.lblDemoInfo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnRegAna,
            this.btnUseAna,
            this.btnFreqAna,
            this.btnFreqSort,
            this.toolStripSeparator1,
            this.btnOnlineUser,
            this.btnLoadBoxSort,
            this.btnUserTrack,
            this.btnPayAna,
            this.btnOperateLog,
            this.toolStripSeparator2,
            this.btnChatHis,
            this.btnSendSystemMsg,
            this.toolStripSeparator3,
            this.btnMutiLangMgr,
            this.btnFreeBoxMgr,
            this.btnMailMgr,
            this.btnSwitchControl,
            this.btnPublishProduct,
            this.btnError});
            this.toolStrip.Location = new System.Drawing.Point(0, 25);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolStrip.Size = new System.Drawing.Size(117, 671);
            this.toolStrip.TabIndex = 16;
            this.toolStrip.Text = "toolStrip1";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(114, 6);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(114, 6);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(114, 6);
            // 
            // btnRegAna
            // 
            this.btnRegAna.Image = global::Belvotra.PackMage.Chat.Properties.Resources.RegAna;
            this.btnRegAna.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnRegAna.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRegAna.Name = "btnRegAna";
            this.btnRegAna.Size = new System.Drawing.Size(114, 36);
            this.btnRegAna.Text = "  注册分析";
            this.btnRegAna.ToolTipText = "注册用户统计";
            // 
            // btnUseAna
            // 
            this.btnUseAna.Image = global::Belvotra.PackMage.Chat.Properties.Resources.UseAna;
            this.btnUseAna.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUseAna.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUseAna.Name = "btnUseAna";
            this.btnUseAna.Size = new System.Drawing.Size(114, 36);
            this.btnUseAna.Text = "  使用分析";
            this.btnUseAna.ToolTipText = "用户使用统计";
            // 
            // btnFreqAna
            // 
            this.btnFreqAna.Image = global::Belvotra.PackMage.Chat.Properties.Resources.FreqSort;
            this.btnFreqAna.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFreqAna.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFreqAna.Name = "btnFreqAna";
            this.btnFreqAna.Size = new System.Drawing.Size(114, 36);
            this.btnFreqAna.Text = " 活跃度统计";
            this.btnFreqAna.ToolTipText = "用户活跃度分析";
            // 
            // btnFreqSort
            // 
            this.btnFreqSort.Image = global::Belvotra.PackMage.Chat.Properties.Resources.FreqAna;
            this.btnFreqSort.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFreqSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFreqSort.Name = "btnFreqSort";
            this.btnFreqSort.Size = new System.Drawing.Size(114, 36);
            this.btnFreqSort.Text = "活跃度排行";
            this.btnFreqSort.ToolTipText = "用户活跃度排行";
            // 
            // btnOnlineUser
            // 
            this.btnOnlineUser.Image = global::Belvotra.PackMage.Chat.Properties.Resources.OnlineUser;
            this.btnOnlineUser.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOnlineUser.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOnlineUser.Name = "btnOnlineUser";
            this.btnOnlineUser.Size = new System.Drawing.Size(114, 36);
            this.btnOnlineUser.Text = "  当前在线";
            this.btnOnlineUser.ToolTipText = "当前在线用户信息";
            // 
            // btnLoadBoxSort
            // 
            this.btnLoadBoxSort.Image = global::Belvotra.PackMage.Chat.Properties.Resources.LoadBoxAna;
            this.btnLoadBoxSort.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnLoadBoxSort.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLoadBoxSort.Name = "btnLoadBoxSort";
            this.btnLoadBoxSort.Size = new System.Drawing.Size(114, 36);
            this.btnLoadBoxSort.Text = "  盒型分析";
            this.btnLoadBoxSort.ToolTipText = "盒型使用情况排行";
            // 
            // btnUserTrack
            // 
            this.btnUserTrack.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Track;
            this.btnUserTrack.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnUserTrack.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUserTrack.Name = "btnUserTrack";
            this.btnUserTrack.Size = new System.Drawing.Size(114, 36);
            this.btnUserTrack.Text = "成交数据分析";
            this.btnUserTrack.ToolTipText = "用户使用日志查看";
            // 
            // btnPayAna
            // 
            this.btnPayAna.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Income;
            this.btnPayAna.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPayAna.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPayAna.Name = "btnPayAna";
            this.btnPayAna.Size = new System.Drawing.Size(114, 36);
            this.btnPayAna.Text = "付费金额统计";
            // 
            // btnOperateLog
            // 
            this.btnOperateLog.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Log;
            this.btnOperateLog.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnOperateLog.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnOperateLog.Name = "btnOperateLog";
            this.btnOperateLog.Size = new System.Drawing.Size(114, 36);
            this.btnOperateLog.Text = "  操作日志";
            this.btnOperateLog.ToolTipText = "用户使用日志查看";
            // 
            // btnChatHis
            // 
            this.btnChatHis.Image = global::Belvotra.PackMage.Chat.Properties.Resources.History;
            this.btnChatHis.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnChatHis.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnChatHis.Name = "btnChatHis";
            this.btnChatHis.Size = new System.Drawing.Size(114, 36);
            this.btnChatHis.Text = "  聊天记录";
            this.btnChatHis.ToolTipText = "查看用户聊天信息(管理员)";
            // 
            // btnSendSystemMsg
            // 
            this.btnSendSystemMsg.Image = global::Belvotra.PackMage.Chat.Properties.Resources.SendSysMsg;
            this.btnSendSystemMsg.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSendSystemMsg.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSendSystemMsg.Name = "btnSendSystemMsg";
            this.btnSendSystemMsg.Size = new System.Drawing.Size(114, 36);
            this.btnSendSystemMsg.Text = "  系统消息";
            this.btnSendSystemMsg.ToolTipText = "发送系统消息";
            // 
            // btnMutiLangMgr
            // 
            this.btnMutiLangMgr.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Globe;
            this.btnMutiLangMgr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMutiLangMgr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMutiLangMgr.Name = "btnMutiLangMgr";
            this.btnMutiLangMgr.Size = new System.Drawing.Size(114, 32);
            this.btnMutiLangMgr.Text = " 多语言管理";
            this.btnMutiLangMgr.ToolTipText = "用户活跃度排行";
            // 
            // btnFreeBoxMgr
            // 
            this.btnFreeBoxMgr.Image = global::Belvotra.PackMage.Chat.Properties.Resources.FreeBox;
            this.btnFreeBoxMgr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnFreeBoxMgr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFreeBoxMgr.Name = "btnFreeBoxMgr";
            this.btnFreeBoxMgr.Size = new System.Drawing.Size(114, 36);
            this.btnFreeBoxMgr.Text = "免费盒型管理";
            // 
            // btnMailMgr
            // 
            this.btnMailMgr.Image = global::Belvotra.PackMage.Chat.Properties.Resources.Mail;
            this.btnMailMgr.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnMailMgr.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMailMgr.Name = "btnMailMgr";
            this.btnMailMgr.Size = new System.Drawing.Size(114, 36);
            this.btnMailMgr.Text = "邮箱状态管理";
            this.btnMailMgr.ToolTipText = "当前在线用户信息";
            // 
            // btnSwitchControl
            // 
            this.btnSwitchControl.Image = global::Belvotra.PackMage.Chat.Properties.Resources.OnOff;
            this.btnSwitchControl.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnSwitchControl.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSwitchControl.Name = "btnSwitchControl";
            this.btnSwitchControl.Size = new System.Drawing.Size(114, 32);
            this.btnSwitchControl.Text = "其他开关控制";
            // 
            // btnPublishProduct
            // 
            this.btnPublishProduct.ForeColor = System.Drawing.Color.Red;
            this.btnPublishProduct.Image = global::Belvotra.PackMage.Chat.Properties.Resources.NewVersion;
            this.btnPublishProduct.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.btnPublishProduct.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPublishProduct.Name = "btnPublishProduct";
            this.btnPublishProduct.Size = new System.Drawing.Size(114, 36);
            this.btnPublishProduct.Text = "  版本发布";
            this.btnPublishProduct.ToolTipText = "发布新版本(管理员)";
            // 
            // btnError
            // 
            this.btnError.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.btnError.Image = ((System.Drawing.Image)(resources.GetObject("btnError.Image")));
            this.btnError.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnError.Name = "btnError";
            this.btnError.Size = new System.Drawing.Size(84, 21);
            this.btnError.Text = "获取用户报错";
            // 
            // DataAnalyse
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 718);
            this.Controls.Add(this.toolStrip);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "DataAnalyse";
            this.ShowIcon = false;
            this.Text = "客服工作台";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnRegAna;
        private System.Windows.Forms.ToolStripButton btnUseAna;
        private System.Windows.Forms.ToolStripButton btnFreqAna;
        private System.Windows.Forms.ToolStripButton btnFreqSort;
        private System.Windows.Forms.ToolStripButton btnLoadBoxSort;
        private System.Windows.Forms.ToolStripButton btnOperateLog;
        private System.Windows.Forms.ToolStripButton btnChatHis;
        private System.Windows.Forms.ToolStripButton btnOnlineUser;
        private System.Windows.Forms.ToolStripButton btnSendSystemMsg;
        private System.Windows.Forms.ToolStripButton btnPublishProduct;
        private System.Windows.Forms.ToolStripStatusLabel txtOperator;
        private System.Windows.Forms.ToolStripButton btnSwitchControl;
        private System.Windows.Forms.ToolStripButton btnMailMgr;
        private System.Windows.Forms.ToolStripButton btnUserTrack;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnMutiLangMgr;
        private System.Windows.Forms.ToolStripMenuItem menuWindows;
        private System.Windows.Forms.ToolStripButton btnFreeBoxMgr;
        private System.Windows.Forms.ToolStripStatusLabel lblLoading;
        private System.Windows.Forms.ToolStripStatusLabel lblServer;
        private System.Windows.Forms.ToolStripMenuItem menuDemoID;
        private System.Windows.Forms.ToolStripStatusLabel lblDemoInfo;
        private System.Windows.Forms.ToolStripButton btnError;
        private System.Windows.Forms.ToolStripButton btnPayAna;
    }
}
