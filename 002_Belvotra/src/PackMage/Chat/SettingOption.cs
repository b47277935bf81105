/*
 * A dialog that shows and edits two chat options for the current user: whether messages from
 * strangers are accepted, and which of three policies applies to requests from strangers. On Load
 * the radio buttons are set from the cached setting. Confirm reads them back and, only when either
 * value differs from the cache, sends both to the service and then updates the cache. Cancel just
 * closes, and the constructor also links the multi-language helpers to the controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.MultiLanguage;

namespace Belvotra.PackMage.Chat
{
    public class SettingOption : Form
    {
        /// <summary>
        /// Each group box is its own container, so the two message buttons and the three request
        /// buttons each keep exactly one choice checked, independently of each other.
        /// </summary>
        private GroupBox gbStrangerChat;
        private GroupBox gbAuthentication;
        private Button btnConfirm;
        private Button btnCancel;
        private RadioButton rbNoStranger;
        private RadioButton rbAllowedStranger;
        private RadioButton rbNobody;
        private RadioButton rbNeedIdentify;
        private RadioButton rbEveryOne;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public SettingOption()
        {
            InitializeComponent();
            Load += SettingOption_Load;
            btnCancel.Click += (a, b) => Close();
            btnConfirm.Click += (a, b) =>
            {
                bool strangerMessage = rbAllowedStranger.Checked;
                // The request policy is encoded as 0 for everyone, 1 for identity check and
                // anything else as 2. For example, with rbNeedIdentify checked the value is 1;
                // SettingOption_Load uses the same mapping in reverse.
                int strangerRequest = rbEveryOne.Checked ? 0 : rbNeedIdentify.Checked ? 1 : 2;
                // Stranger_Request is compared as a nullable int, so a null cached value counts as
                // different and any Confirm sends the options.
                if (strangerMessage != CacheChatData._StrangerSetting.Stranger_Message.Value
                    || strangerRequest != CacheChatData._StrangerSetting.Stranger_Request)
                {
                    bool saved = false;
                    Action<WcfServiceClient> run = sc =>
                    {
                        sc.SetChatOptions(Connect2WCF.Connect2WCF.User, strangerMessage, strangerRequest);
                        // This line is reached only if SetChatOptions returns without throwing.
                        saved = true;
                    };
                    run.RunSync();
                    // RunSync swallows a failed call, so the cache is written only when the call
                    // returned; otherwise it keeps its old values and the user is told.
                    if (saved)
                    {
                        CacheChatData._StrangerSetting.Stranger_Message = strangerMessage;
                        CacheChatData._StrangerSetting.Stranger_Request = strangerRequest;
                    }
                    else
                        MessageBox.Show(MultiLanguage.Chat.OperationFail);
                }
                // The dialog closes in every case: unchanged, saved or failed.
                Close();
            };
            #region 设置多语言

            List<object> list = new List<object>();
            // fl and ol are kept in matching order (ChatSetting with the form itself,
            // Authentication with gbAuthentication, and so on through Cancel with btnCancel), so
            // an entry added to one list needs its partner at the same position in the other.
            List<Field> fl = new List<Field>
            {
                MultiLanguage.Chat.ChatSetting,
                MultiLanguage.Chat.Authentication,
                MultiLanguage.Chat.StrangerChat,
                MultiLanguage.Chat.EveryOne,
                MultiLanguage.Chat.NeedIdentify,
                MultiLanguage.Chat.Nobody,
                MultiLanguage.Chat.AllowedStranger,
                MultiLanguage.Chat.NoStranger,
                MultiLanguage.Chat.Confirm,
                MultiLanguage.Chat.Cancel

            };
            var ol = new List<object>
            {
                this,
                gbAuthentication,
                gbStrangerChat,
                rbEveryOne,
                rbNeedIdentify,
                rbNobody,
                rbAllowedStranger,
                rbNoStranger,
                btnConfirm,
                btnCancel
            };
            System.Windows.Forms.MenuStrip menuStrip = this.ExGenerateLangConfig(list, 20, 165, fl, ol);
            menuStrip.Visible = false;
            this.ExFillLang(list);
            this.ExSetRelation(fl, ol);
            #endregion 设置多语言
        }

        /// <summary>
        /// This runs before the form is first shown and overrides the designer defaults. If
        /// Stranger_Request is null or outside 0 to 2, rbNeedIdentify stays checked as the designer
        /// set it.
        /// </summary>
        private void SettingOption_Load(object sender, EventArgs e)
        {
            rbAllowedStranger.Checked = CacheChatData._StrangerSetting.Stranger_Message.Value;
            rbNoStranger.Checked = !CacheChatData._StrangerSetting.Stranger_Message.Value;
            if (CacheChatData._StrangerSetting.Stranger_Request != null)
                switch (CacheChatData._StrangerSetting.Stranger_Request.Value)
                {
                    case 0:
                        rbEveryOne.Checked = true;
                        break;
                    case 1:
                        rbNeedIdentify.Checked = true;
                        break;
                    case 2:
                        rbNobody.Checked = true;
                        break;
                }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the controls belong to the form's
            // Controls collection.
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
            this.gbStrangerChat = new System.Windows.Forms.GroupBox();
            this.rbNoStranger = new System.Windows.Forms.RadioButton();
            this.rbAllowedStranger = new System.Windows.Forms.RadioButton();
            this.gbAuthentication = new System.Windows.Forms.GroupBox();
            this.rbNobody = new System.Windows.Forms.RadioButton();
            this.rbNeedIdentify = new System.Windows.Forms.RadioButton();
            this.rbEveryOne = new System.Windows.Forms.RadioButton();
            this.btnConfirm = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.gbStrangerChat.SuspendLayout();
            this.gbAuthentication.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbStrangerChat
            // 
            this.gbStrangerChat.Controls.Add(this.rbNoStranger);
            this.gbStrangerChat.Controls.Add(this.rbAllowedStranger);
            this.gbStrangerChat.Location = new System.Drawing.Point(155, 12);
            this.gbStrangerChat.Name = "gbStrangerChat";
            this.gbStrangerChat.Size = new System.Drawing.Size(140, 136);
            this.gbStrangerChat.TabIndex = 0;
            this.gbStrangerChat.TabStop = false;
            this.gbStrangerChat.Text = "陌生人消息";
            // 
            // rbNoStranger
            // 
            this.rbNoStranger.AutoSize = true;
            this.rbNoStranger.Location = new System.Drawing.Point(12, 64);
            this.rbNoStranger.Name = "rbNoStranger";
            this.rbNoStranger.Size = new System.Drawing.Size(119, 16);
            this.rbNoStranger.TabIndex = 4;
            this.rbNoStranger.Text = "不接收陌生人消息";
            this.rbNoStranger.UseVisualStyleBackColor = true;
            // 
            // rbAllowedStranger
            // 
            this.rbAllowedStranger.AutoSize = true;
            this.rbAllowedStranger.Checked = true;
            this.rbAllowedStranger.Location = new System.Drawing.Point(12, 30);
            this.rbAllowedStranger.Name = "rbAllowedStranger";
            this.rbAllowedStranger.Size = new System.Drawing.Size(107, 16);
            this.rbAllowedStranger.TabIndex = 3;
            this.rbAllowedStranger.TabStop = true;
            this.rbAllowedStranger.Text = "接收陌生人消息";
            this.rbAllowedStranger.UseVisualStyleBackColor = true;
            // 
            // gbAuthentication
            // 
            this.gbAuthentication.Controls.Add(this.rbNobody);
            this.gbAuthentication.Controls.Add(this.rbNeedIdentify);
            this.gbAuthentication.Controls.Add(this.rbEveryOne);
            this.gbAuthentication.Location = new System.Drawing.Point(13, 12);
            this.gbAuthentication.Name = "gbAuthentication";
            this.gbAuthentication.Size = new System.Drawing.Size(136, 136);
            this.gbAuthentication.TabIndex = 2;
            this.gbAuthentication.TabStop = false;
            this.gbAuthentication.Text = "身份验证";
            // 
            // rbNobody
            // 
            this.rbNobody.AutoSize = true;
            this.rbNobody.Location = new System.Drawing.Point(15, 98);
            this.rbNobody.Name = "rbNobody";
            this.rbNobody.Size = new System.Drawing.Size(95, 16);
            this.rbNobody.TabIndex = 5;
            this.rbNobody.Text = "不允许任何人";
            this.rbNobody.UseVisualStyleBackColor = true;
            // 
            // rbNeedIdentify
            // 
            this.rbNeedIdentify.AutoSize = true;
            this.rbNeedIdentify.Checked = true;
            this.rbNeedIdentify.Location = new System.Drawing.Point(15, 64);
            this.rbNeedIdentify.Name = "rbNeedIdentify";
            this.rbNeedIdentify.Size = new System.Drawing.Size(95, 16);
            this.rbNeedIdentify.TabIndex = 4;
            this.rbNeedIdentify.TabStop = true;
            this.rbNeedIdentify.Text = "需要身份验证";
            this.rbNeedIdentify.UseVisualStyleBackColor = true;
            // 
            // rbEveryOne
            // 
            this.rbEveryOne.AutoSize = true;
            this.rbEveryOne.Location = new System.Drawing.Point(15, 30);
            this.rbEveryOne.Name = "rbEveryOne";
            this.rbEveryOne.Size = new System.Drawing.Size(83, 16);
            this.rbEveryOne.TabIndex = 3;
            this.rbEveryOne.Text = "允许任何人";
            this.rbEveryOne.UseVisualStyleBackColor = true;
            // 
            // btnConfirm
            // 
            this.btnConfirm.Location = new System.Drawing.Point(79, 165);
            this.btnConfirm.Name = "btnConfirm";
            this.btnConfirm.Size = new System.Drawing.Size(72, 23);
            this.btnConfirm.TabIndex = 3;
            this.btnConfirm.Text = "确定";
            this.btnConfirm.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(157, 165);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(72, 23);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // SettingOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(309, 213);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnConfirm);
            this.Controls.Add(this.gbAuthentication);
            this.Controls.Add(this.gbStrangerChat);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "SettingOption";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "聊天设置";
            this.gbStrangerChat.ResumeLayout(false);
            this.gbStrangerChat.PerformLayout();
            this.gbAuthentication.ResumeLayout(false);
            this.gbAuthentication.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
