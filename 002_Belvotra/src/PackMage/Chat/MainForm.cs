using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Chat.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// Tray-resident main window. It flashes the window and tray icon while unread chat or system
    /// messages wait, and it owns exit and forced logout.
    /// </summary>
    public class MainForm : Form
    {
        #region win32
        /// <summary>  
        /// 闪烁窗口  
        /// </summary>  
        /// <param name="handle">窗口句柄</param>  
        /// <param name="bInvert">是否闪烁</param>  
        [DllImport("user32.dll")]  
        private static extern bool FlashWindow(IntPtr handle, bool bInvert);

        /// <summary>
        /// 获取当前窗口句柄
        /// </summary>
        [DllImport("User32.dll")]
        private static extern IntPtr GetForegroundWindow();

        /// <summary>
        /// Where user32 is missing (Mono), the active form stands for the foreground window and
        /// flashing is left out.
        /// </summary>
        private static IntPtr ForegroundWindow()
        {
            try { return GetForegroundWindow(); }
            catch (EntryPointNotFoundException) { return Form.ActiveForm == null ? IntPtr.Zero : Form.ActiveForm.Handle; }
            catch (DllNotFoundException) { return Form.ActiveForm == null ? IntPtr.Zero : Form.ActiveForm.Handle; }
        }

        private static void Flash(IntPtr handle)
        {
            try { FlashWindow(handle, true); }
            catch (EntryPointNotFoundException) { }
            catch (DllNotFoundException) { }
        }
        #endregion
        #region field
        private Timer tm;
        private bool haveMsg = false;
        private ToolPanel tp;
        private bool ForceClose = false;
        #endregion

        private System.Drawing.Icon iconShow = new System.Drawing.Icon("IconPNG.ico");
        private System.Drawing.Icon iconHide = new System.Drawing.Icon("IconPNG2.ico");
        private MenuItem item1 = new MenuItem("展开");
        private MenuItem item2 = new MenuItem("关闭程序");

        public MainForm()
        {
            InitializeComponent();
            {
                tm = new Timer();
                // Each tick swaps the tray icon, so one full blink takes two ticks, 800 ms.
                tm.Interval = 400;
                bool will_flash = false;
                tm.Tick += (a, b) =>
                {
                    // Closing with Yes disposes this form, and the next tick ends the application
                    // here.
                    if (!this.IsDisposed)
                    {
                        // Flashing runs only while messages wait and another window has focus.
                        // Once this window has focus, the normal icon is put back.
                        if (haveMsg && ForegroundWindow() != this.Handle)
                        {
                            Flash(this.Handle);
                            if (will_flash)
                                notifyIcon.Icon = iconShow;
                            else
                                notifyIcon.Icon = iconHide;
                            will_flash = !will_flash;
                        }
                        else if (ForegroundWindow() == this.Handle)
                        {
                            notifyIcon.Icon = iconShow;
                        }
                    }
                    else
                    {
                        Application.Exit();
                    }
                };
                // This calls the closing handler directly, so the tray menu gets the same confirm,
                // logout and dispose path. Its Cancel flag goes unread, so No does nothing.
                item2.Click += (a, b) => 
                {
                    MainForm_FormClosing(null, new FormClosingEventArgs(CloseReason.UserClosing, false));
                }; 
            }
            item1.Click += notifyIcon_Click;
            notifyIcon.Click += notifyIcon_Click;
            notifyIcon.ContextMenu = new System.Windows.Forms.ContextMenu(new MenuItem[] { item1, item2 });
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
        }

        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // With ForceClose set there is no prompt and the close is cancelled.
            if (!ForceClose && MessageBox.Show(MultiLanguage.Chat.SureToExit, MultiLanguage.Chat.Notice, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // The form is hidden before logout, so a slow call leaves nothing on screen.
                // Errors are ignored so that exit still goes ahead.
                this.Hide();
                try
                {
                    Logout();
                    this.Dispose();
                }
                catch (Exception)
                { }
            }
            else
                e.Cancel = true;
        }

        private void MainForm_Load(object sender, EventArgs e)
        {
            #region picChat
            picChat.OriImage = Resources.online;
            picChat.ChangeImage = Resources.none;
            #endregion
            // The logout handler is set before Go, so a forced logout raised while connecting
            // already has a handler.
            Connect2WCF.Connect2WCF.TaskLogout = TaskLogout;
            // Both singletons must exist before the Generate calls and before they are added to
            // the tool panel.
            List.Singleton = new List();
            ChatHistory.Singleton = new ChatHistory();
            List.Singleton.GenerateClientService();
            List.Singleton.GenerateUserList();
            List.Singleton.GenerateLastContact();
            Connect2WCF.Connect2WCF.Go();

            #region ToolPanel
            tp = new ToolPanel(this);
            tp.ButtonCloseBgImage = Resources.xx;
            tp.PanelToolHeadBgImage = Resources.ToolStripBg;
            tp.SetMoveRange(new Point(this.Width, this.Height - 25));
            tp.SetRewriteAction((obj, b) =>
                {
                    if (obj is ToolStripMenuItem)
                        ((ToolStripMenuItem)obj).Checked = b;
                    else
                        if (obj is ToolStripButton)
                            ((ToolStripButton)obj).Checked = b;
                });
            tp.AddTool(List.Singleton, new Point(this.Width - List.Singleton.Width - 50, this.Height - List.Singleton.Height - 80));
            tp.Switch(List.Singleton.Name);
            tp.AddTool(ChatHistory.Singleton, new Point(this.Width, 10));
            Point listPt = new Point();
            bool firstOpen = true;
            // On the first open only, history is placed left of the list with a 1 px gap. If that
            // would go below X = 0, it goes right of the list instead. For example, a list at X
            // 300 and a history 250 wide give X 49, while a list at X 200 puts it at 200 + list
            // width + 1. Later opens keep the current position.
            List.Singleton.OpenChatHistory = new Action(
                    () =>
                    {
                        if (firstOpen)
                        {
                            firstOpen = false;
                            listPt = tp.GetLocation(List.Singleton.Name);
                            tp.SetLocation(ChatHistory.Singleton.Name, new Point(listPt.X - ChatHistory.Singleton.Width - 1 > 0 ? listPt.X - ChatHistory.Singleton.Width - 1 : listPt.X + List.Singleton.Width + 1, listPt.Y));
                        }
                        tp.Switch(ChatHistory.Singleton.Name, true);
                    }
                );
            #endregion
            // Called by the connection when the caches change. haveMsg drives the flashing timer.
            Connect2WCF.Connect2WCF.SetPic = new Action(() =>
                {
                    if (CacheChatData._FlashUserData.Count > 0 || CacheChatData._SystemMsgList.Count > 0)
                    {
                        SetPic(true);
                        haveMsg = true;
                    }
                    else
                    {
                        SetPic(false);
                        haveMsg = false;
                        notifyIcon.Icon = iconShow;
                    }
                });
            // The timer starts only after haveMsg has a setter.
            tm.Start();
            // NotifyIcon text over 63 characters makes the setter throw, so the appended ID must
            // fit.
            notifyIcon.Text += string.Format("\n用户ID:{0}", Connect2WCF.Connect2WCF.User.Code1);
        }

        void notifyIcon_Click(object sender, EventArgs e)
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            notifyIcon.Icon = iconShow;
            this.Activate();
            ShowInTaskbar = true;
        }

        private void MainForm_Resize(object sender, EventArgs e)
        {
            // A minimized window leaves the taskbar. A tray click puts it back.
            if (WindowState == FormWindowState.Minimized)
                ShowInTaskbar = false;
        }
        /// <summary>
        /// 强制下线
        /// </summary>
        /// <param name="msg">异常消息（为空则不提示）</param>
        public static Action<string> TaskLogout = msg =>
        {
            // Static, so it assumes the application's current main form is this MainForm.
            MainForm form = Program.App.MainForm as MainForm;
            StaticMethods.InvokeRun(new Action(() =>
            {
                // ForceClose is set before ReLogin, so when the old form is closed no exit prompt
                // appears.
                form.ForceClose = true;
                Logout();
                Program.ReLogin();
            }), form);
            if (msg != "")
                StaticMethods.InvokeRun(new Action(() => MessageBox.Show(msg)), form);
        };
        public static void Logout()
        {
            try
            {
                // The connection is stopped before the logout request. Failures are swallowed so
                // that re-login or exit still goes ahead.
                Connect2WCF.Connect2WCF.Stop();
                Action<Belvotra.PackMage.Connect2WCF.ServiceReference.WcfServiceClient> logout=(sc)=>sc.Logout(Connect2WCF.Connect2WCF.User);
                logout.RunSync();
            }
            catch { }
        }

        public void SetPic(bool hasNews)
        {
            // Flash is called only on a state change.
            if (picChat.IsFlash != hasNews)
                picChat.Flash(hasNews);
        }

        private void picChat_Click(object sender, EventArgs e)
        {
            if (CacheChatData._SystemMsgList.Count() > 0)
            {
                ChatData msg;
                CacheChatData._SystemMsgList.TryDequeue(out msg);
                ShowSystemMsg showMsg = new ShowSystemMsg();
                // The first character is the style and the second is skipped. For example,
                // "a:text" gives style "a" and text "text".
                showMsg.msgStyle = msg.Message[0].ToString();
                showMsg.msgText = msg.Message.Substring(2, msg.Message.Length - 2);
                showMsg.ShowDialog();
            }
            else
                if (CacheChatData._FlashUserData.Count() > 0)
                {
                    string key = CacheChatData._FlashUserData.First().Key;
                    List.Singleton.UnFlashPicture(key);
                    SingleDialog sd = CacheChatData.GenerateSingleDialog(key);
                    sd.ShowEx();
                }
                else
                    tp.Switch(List.Singleton.Name);
        }


        #region Dispose
        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The icons come from field initializers and are not in components, so they are
                // disposed here.
                iconShow.Dispose();
                iconHide.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private Belvotra.PackMage.ControlLib.FlashPictureBox picChat;
        private System.Windows.Forms.NotifyIcon notifyIcon;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.picChat = new Belvotra.PackMage.ControlLib.FlashPictureBox();
            this.notifyIcon = new System.Windows.Forms.NotifyIcon(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.picChat)).BeginInit();
            this.SuspendLayout();
            // 
            // picChat
            // 
            this.picChat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.picChat.ChangeImage = null;
            this.picChat.Image = global::Belvotra.PackMage.Chat.Properties.Resources.online;
            this.picChat.IsFlash = false;
            this.picChat.Location = new System.Drawing.Point(195, 511);
            this.picChat.Name = "picChat";
            this.picChat.OriImage = null;
            this.picChat.Size = new System.Drawing.Size(22, 22);
            this.picChat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picChat.TabIndex = 0;
            this.picChat.TabStop = false;
            this.picChat.Click += new System.EventHandler(this.picChat_Click);
            // 
            // notifyIcon
            // 
            this.notifyIcon.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon.Icon")));
            this.notifyIcon.Text = "包装魔术师聊天窗口";
            this.notifyIcon.Visible = true;
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(229, 545);
            this.Controls.Add(this.picChat);
            this.Name = "MainForm";
            this.Text = "MainForm";
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.picChat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
