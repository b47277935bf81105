/*
 * A sign-in dialog that picks a service endpoint, restores saved credentials, keeps pinging the
 * service on a background thread and sends the sign-in request. Login_Load loads the saved
 * account, server and flags, starts the keep-alive loop and wires the sign-in button.
 * btnLogin_Click chooses between two sign-in calls; if the server says the account is already
 * online, ForceLogin can follow. On success, SaveLoginInfo writes the settings, the returned user
 * is stored on Connect2WCF and the static OpenMainForm callback runs. AllPublicField and
 * OpenMainForm must both be set before a Login is built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Threading;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;

namespace Belvotra.PackMage.Chat
{
    public class Login : Form
    {
        /// <summary>
        /// 帐号密码不正确！
        /// </summary>
        private string msg7 = "帐号密码不正确！";
        /// <summary>
        /// 系统出错！
        /// </summary>
        private string msg8 = "系统出错！";
        /// <summary>
        /// 失效用户！
        /// </summary>
        private string msg9 = "失效用户！";
        /// <summary>
        /// 未激活用户
        /// </summary>
        private string msg10 = "未激活用户";
        /// <summary>
        /// 通信中断！服务器故障或本地网络中断。
        /// </summary>
        private string msg15 = "通信中断！服务器故障或本地网络中断。";

        /// <summary>
        /// Prompt title and text for the already-online case; each is cast to string when the
        /// OK/Cancel box is shown.
        /// </summary>
        private Field _Alert = new Field("警告");
        private Field _Detail = new Field("对方在线,是否强制上线!");

        private Label lblID;
        private Label lblPassword;
        private TextBox txtAccount;
        private TextBox txtPassword;
        private Button btnLoginPmg;
        private Label lblMsg;
        private ComboBox cboLanguage;
        private Label label1;
        private CheckBox cbAutoLogin;
        private CheckBox cbSavePWD;
        private Button btnLoginQuot;
        private Label lblServer;
        private ComboBox cbbServer;
        private CheckBox chkLanguageCfg;

        private Thread _keepConnect = null;
        /// <summary>
        /// Milliseconds the keep-alive loop sleeps between Connect calls.
        /// </summary>
        private int DELAY = 500;
        /// <summary>
        /// Set only by the sign-in button's handler, so a sign-in started any other way opens no
        /// main window.
        /// </summary>
        private Action openMainForm = null;
        /// <summary>
        /// The language fields of the program that opens Login (Chat's and the client's Main set it).
        /// </summary>
        public static List<object> AllPublicField;
        /// <summary>
        /// What the program opens after a sign-in (set by its Main).
        /// </summary>
        public static Action OpenMainForm;
        private string language = "zh";
        private IContainer components = null;

        public Login()
        {
            this.InitializeComponent();

            Dictionary<string, string> allUrl = new Dictionary<string, string>();
            allUrl.Add("Localhost", "http://localhost:4214/WcfService.svc");
            allUrl.Add("192.168.0.97", "http://192.168.0.97/wcf/WcfService.svc");
            allUrl.Add("192.168.0.214", "http://192.168.0.214/IxveLin/WcfService.svc");
            allUrl.Add("192.168.0.208", "http://192.168.0.208/QQ/WcfService.svc");
            allUrl.Add("中文", "http://service-cn.example/WcfService.svc");
            allUrl.Add("英文", "http://service-en.example/WcfService.svc");
            this.cbbServer.ValueMember = "Value";
            this.cbbServer.DisplayMember = "Key";
            this.cbbServer.DataSource = allUrl.ToList();

            this.Load += this.Login_Load;
            this.FormClosed += this.Login_FormClosed;
            // Each selection points WcfClient at the chosen endpoint, falling back to the first
            // public endpoint when the value is not a non-blank string.
            this.cbbServer.SelectedIndexChanged += (_, __) =>
                {
                    string uriString = this.cbbServer.SelectedValue as string;
                    if (string.IsNullOrWhiteSpace(uriString)) uriString = "http://service-cn.example/WcfService.svc";
                    WcfClient.UriString = uriString;
                };
            this.cbbServer.SelectedIndex = 0;

            MultiLanguage.Setting.UserID = this.txtAccount.Text;
            List<object> controls = new List<object>() { lblID, lblMsg, lblPassword };
            // setCtrls is the same list object as AllPublicField, so this sorts the shared static
            // list in place by Name, and controls receives it already sorted.
            List<object> setCtrls = AllPublicField;
            setCtrls.Sort((x, y) => ((dynamic)x).Name.CompareTo(((dynamic)y).Name));
            controls.AddRange(AllPublicField);
            MultiLanguage.Setting.LoginModular = ExMulLanguage.ExModular(typeof(Login));
            List<Field> fields = new List<Field>() { Server.Login, Server.Name };
            List<object> addings = new List<object>() { this, lblServer };
            // The chooser is placed at 108,88, where cboLanguage sits; Login_Load removes
            // cboLanguage so the two do not overlap.
            ExMulLanguage.ExGenerateLangChooser(this, controls, 108, 88, fields, addings, true);
            ExMulLanguage.ExGenerateLangConfig(this, controls, 300, 88, fields, addings, this.txtAccount, null);
            this.txtAccount.Validated += (a, b) =>
            {
                // Refreshes language data only when the account text has really changed, so
                // leaving the box unchanged triggers no reload.
                if (MultiLanguage.Setting.UserID == this.txtAccount.Text) return;
                MultiLanguage.Setting.UserID = this.txtAccount.Text;
                MultiLanguage.Setting.RefreshData();
            };
            MultiLanguage.Setting.ShowConfigButton = this.chkLanguageCfg.Checked;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            this.Controls.RemoveByKey("cboLanguage");
            string username, language, uriString, password, autoLogin;
            XmlFile.LoadLogin(out username, out uriString, out language, out password, out autoLogin);
            // Text matches the saved display key, not the URL, because SaveLoginInfo stores
            // cbbServer.Text; the endpoint is then read back from SelectedValue with the same
            // fallback as the selection handler.
            this.cbbServer.SelectedIndex = 0;
            this.cbbServer.Text = uriString;
            string uriString2 = this.cbbServer.SelectedValue as string;
            if (string.IsNullOrWhiteSpace(uriString2)) uriString2 = "http://service-cn.example/WcfService.svc";
            WcfClient.UriString = uriString2;
            this.txtAccount.Text = username;
            this.txtPassword.Text = password;
            // The save-password box is derived from the stored data: any non-blank saved password
            // turns it on.
            this.cbSavePWD.Checked = !string.IsNullOrWhiteSpace(this.txtPassword.Text);
            this.cbAutoLogin.Checked = autoLogin == "1";
            KeepConnect();
            this.btnLoginPmg.Click += (a, b) =>
            {
                // The wrapper reads the static OpenMainForm when sign-in succeeds, not when the
                // button is clicked.
                openMainForm = () => OpenMainForm();
                btnLogin_Click(null, null);
            };
            this.btnLoginQuot.Click += (a, b) =>
            {
            };
            // Auto sign-in waits for Shown, so the request starts only once the dialog is visible.
            if (autoLogin == "1") this.Shown += (a, b) => this.btnLoginPmg.PerformClick();
        }

        private void Login_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The loop replaces _keepConnect with each new thread, so only the latest pass is
            // stopped here.
            if (this._keepConnect != null && this._keepConnect.IsAlive) this._keepConnect.Abort();
        }

        private void KeepConnect()
        {
            Action act = null;
            // Each pass opens a client, calls Connect, disposes it, ignores any exception, sleeps
            // DELAY, then starts a fresh thread running the same action. With DELAY at 500 a new
            // pass begins about twice a second while the service answers.
            act = () =>
            {
                try
                {
                    using (var sc = WcfClient.GetService())
                    {
                        sc.Connect();
                    }
                }
                catch { }
                Thread.Sleep(DELAY);
                this._keepConnect = StaticMethods.RunThread(act);
            };
            this._keepConnect = StaticMethods.RunThread(act);
        }

        private void btnLogin_Click(object sender, EventArgs e)
        {
            MultiLanguage.Setting.UserID = this.txtAccount.Text.Trim();
            this.btnLoginPmg.Enabled = false;
            this.lblMsg.Text = "正在登录...";
            // Counts failed completions across retries of this one attempt; on the fifth error the
            // disconnected message is shown.
            int idx = 0;
            // Accounts that CacheChatData reports by ID take the RegNowLogin call, which handles
            // only the wrong-password and system-error codes; all others take UserRequestLogin.
            bool isRegnow = CacheChatData.BIsRegnowFromID(this.txtAccount.Text.Trim());
            if (!isRegnow)
            {
                Action<WcfServiceClient, Action<bool>> requestLogin = (sc1, ifError) =>
                {
                    sc1.UserRequestLoginCompleted += (obj, ne) =>
                    {
                        // A transport error returns early and reports failure through ifError,
                        // leaving the button disabled until a later completion or ShowDisconnected
                        // enables it.
                        if (ne.Error != null)
                        {
                            idx++;
                            if (idx == 5) StaticMethods.InvokeRun(this.ShowDisconnected, this);
                            ifError(true);
                            return;
                        }
                        if (ne.msg == NMessagge.UserOrPwdError)
                        {
                            this.txtPassword.Text = "";
                            this.lblMsg.Text = this.msg7;
                        }
                        else if (ne.msg == NMessagge.SystemError) this.lblMsg.Text = this.msg8;
                        else if (ne.msg == NMessagge.InvalidUser) this.lblMsg.Text = this.msg9;
                        else if (ne.msg == NMessagge.NotActivated) this.lblMsg.Text = this.msg10;
                        else if (ne.msg == NMessagge.UserOnline)
                        {
                            if (MessageBox.Show((string)this._Detail, (string)this._Alert, MessageBoxButtons.OKCancel) == DialogResult.OK)
                                this.ForceLogin();
                        }
                        else
                        {
                            this.SaveLoginInfo();
                            Connect2WCF.Connect2WCF.User = ne.Result;
                            if (this.openMainForm != null) this.openMainForm();
                        }
                        // Every completion that is not a transport error enables the button again,
                        // whatever the outcome.
                        StaticMethods.InvokeRun(() => this.btnLoginPmg.Enabled = true, this);
                        ifError(false);
                    };
                };
                // Account and password are trimmed before sending, and the language is always the
                // field value, "zh" unless changed.
                Connect2WCF.Connect2WCF.RunAsync(requestLogin, sc1 => sc1.UserRequestLoginAsync(this.txtAccount.Text.Trim(), this.txtPassword.Text.Trim(), this.language, "0.0.0.0"), 5);
            }
            else
            {
                Action<WcfServiceClient, Action<bool>> regNowLogin = (sc1, ifError) =>
                {
                    sc1.RegNowLoginCompleted += (obj, ne) =>
                    {
                        if (ne.Error != null)
                        {
                            idx++;
                            if (idx == 5) StaticMethods.InvokeRun(this.ShowDisconnected, this);
                            ifError(true);
                            return;
                        }
                        if (ne.msg == NMessagge.UserOrPwdError)
                        {
                            this.txtPassword.Text = "";
                            this.lblMsg.Text = this.msg7;
                        }
                        else if (ne.msg == NMessagge.SystemError) this.lblMsg.Text = this.msg8;
                        else
                        {
                            this.SaveLoginInfo();
                            Connect2WCF.Connect2WCF.User = ne.Result;
                            if (this.openMainForm != null) this.openMainForm();
                        }
                        StaticMethods.InvokeRun(() => this.btnLoginPmg.Enabled = true, this);
                        ifError(false);
                    };
                };
                Connect2WCF.Connect2WCF.RunAsync(regNowLogin, sc1 => sc1.RegNowLoginAsync(this.txtAccount.Text.Trim(), this.txtPassword.Text.Trim(), this.language, "0.0.0.0"), 5);
            }
        }

        private void ForceLogin()
        {
            int idx = 0;
            Action<WcfServiceClient, Action<bool>> login = (sc2, ifError) =>
            {
                sc2.UserLoginCompleted += (obj, ne) =>
                {
                    if (ne.Error != null)
                    {
                        idx++;
                        if (idx == 5) StaticMethods.InvokeRun(this.ShowDisconnected, this);
                        ifError(true);
                        return;
                    }
                    // This call carries no message code; an empty Code2 on the result marks
                    // failure and only clears the password box.
                    if (string.IsNullOrEmpty(ne.Result.Code2))
                    {
                        StaticMethods.InvokeRun(() => this.txtPassword.Text = "", this);
                    }
                    else
                    {
                        this.SaveLoginInfo();
                        Connect2WCF.Connect2WCF.User = ne.Result;
                        if (this.openMainForm != null) this.openMainForm();
                    }
                    StaticMethods.InvokeRun(() => this.btnLoginPmg.Enabled = true, this);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(login, sc2 => sc2.UserLoginAsync(this.txtAccount.Text.Trim(), this.txtPassword.Text.Trim(), this.language, "0.0.0.0"), 5);
        }

        /// <summary>
        /// Shown after five failed completions in one attempt; enabling the button lets the user
        /// try again.
        /// </summary>
        private void ShowDisconnected()
        {
            this.lblMsg.Text = this.msg15;
            this.btnLoginPmg.Enabled = true;
        }

        private void SaveLoginInfo()
        {
            // Example: with auto sign-in on and save-password off, the else branch still stores
            // the password with "1". Only when both boxes are off are the password and flag passed
            // as null. The language argument is always empty.
            if (!this.cbAutoLogin.Checked && !this.cbSavePWD.Checked)
                XmlFile.SaveLogin(this.txtAccount.Text, this.cbbServer.Text, "", null, null);
            else
                XmlFile.SaveLogin(this.txtAccount.Text, this.cbbServer.Text, "", this.txtPassword.Text, this.cbAutoLogin.Checked ? "1" : "0");
        }

        private void chkLanguageCfg_CheckedChanged(object sender, EventArgs e)
        {
            MultiLanguage.Setting.ShowConfigButton = chkLanguageCfg.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The form is a fixed dialog; Enter triggers btnLoginPmg through AcceptButton, and
        /// btnLoginQuot starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblID = new Label();
            this.lblPassword = new Label();
            this.txtAccount = new TextBox();
            this.txtPassword = new TextBox();
            this.btnLoginPmg = new Button();
            this.lblMsg = new Label();
            this.cboLanguage = new ComboBox();
            this.label1 = new Label();
            this.cbAutoLogin = new CheckBox();
            this.cbSavePWD = new CheckBox();
            this.btnLoginQuot = new Button();
            this.lblServer = new Label();
            this.cbbServer = new ComboBox();
            this.chkLanguageCfg = new CheckBox();
            this.SuspendLayout();
            // 
            // lblID
            // 
            // The labels are as high as the boxes beside them: Mono draws no line that a label cannot hold.
            this.lblID.Location = new Point(9, 32);
            this.lblID.Name = "lblID";
            this.lblID.Size = new Size(100, 21);
            this.lblID.TabIndex = 8;
            this.lblID.Text = "用户名：";
            this.lblID.TextAlign = ContentAlignment.MiddleRight;
            // 
            // lblPassword
            // 
            this.lblPassword.Location = new Point(9, 60);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new Size(100, 21);
            this.lblPassword.TabIndex = 9;
            this.lblPassword.Text = "密码：";
            this.lblPassword.TextAlign = ContentAlignment.MiddleRight;
            // 
            // txtAccount
            // 
            this.txtAccount.Location = new Point(108, 32);
            this.txtAccount.Name = "txtAccount";
            this.txtAccount.Size = new Size(188, 21);
            this.txtAccount.TabIndex = 0;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(108, 60);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(188, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // btnLoginPmg
            // 
            this.btnLoginPmg.Location = new Point(99, 196);
            this.btnLoginPmg.Name = "btnLoginPmg";
            this.btnLoginPmg.Size = new Size(148, 23);
            this.btnLoginPmg.TabIndex = 6;
            this.btnLoginPmg.Text = "登录包装魔术师";
            this.btnLoginPmg.UseVisualStyleBackColor = true;
            // 
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.ForeColor = Color.Red;
            this.lblMsg.Location = new Point(13, 249);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new Size(53, 12);
            this.lblMsg.TabIndex = 12;
            this.lblMsg.Text = "连接状态";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Items.AddRange(new object[] { "简体中文", "繁体中文", "English" });
            this.cboLanguage.Location = new Point(108, 88);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new Size(188, 20);
            this.cboLanguage.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.Location = new Point(9, 88);
            this.label1.Name = "label1";
            this.label1.Size = new Size(100, 20);
            this.label1.TabIndex = 10;
            this.label1.Text = "语言：";
            this.label1.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbAutoLogin
            // 
            this.cbAutoLogin.AutoSize = true;
            this.cbAutoLogin.ForeColor = Color.Chocolate;
            this.cbAutoLogin.Location = new Point(168, 152);
            this.cbAutoLogin.Name = "cbAutoLogin";
            this.cbAutoLogin.Size = new Size(108, 16);
            this.cbAutoLogin.TabIndex = 5;
            this.cbAutoLogin.Text = "自动登录魔术师";
            this.cbAutoLogin.UseVisualStyleBackColor = true;
            // 
            // cbSavePWD
            // 
            this.cbSavePWD.AutoSize = true;
            this.cbSavePWD.ForeColor = Color.Chocolate;
            this.cbSavePWD.Location = new Point(70, 152);
            this.cbSavePWD.Name = "cbSavePWD";
            this.cbSavePWD.Size = new Size(72, 16);
            this.cbSavePWD.TabIndex = 4;
            this.cbSavePWD.Text = "记住密码";
            this.cbSavePWD.UseVisualStyleBackColor = true;
            // 
            // btnLoginQuot
            // 
            this.btnLoginQuot.Location = new Point(99, 224);
            this.btnLoginQuot.Name = "btnLoginQuot";
            this.btnLoginQuot.Size = new Size(148, 23);
            this.btnLoginQuot.TabIndex = 7;
            this.btnLoginQuot.Text = "登录报价";
            this.btnLoginQuot.UseVisualStyleBackColor = true;
            this.btnLoginQuot.Visible = false;
            // 
            // lblServer
            // 
            this.lblServer.Location = new Point(9, 116);
            this.lblServer.Name = "lblServer";
            this.lblServer.Size = new Size(100, 20);
            this.lblServer.TabIndex = 11;
            this.lblServer.Text = "服务器：";
            this.lblServer.TextAlign = ContentAlignment.MiddleRight;
            // 
            // cbbServer
            // 
            this.cbbServer.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbbServer.FormattingEnabled = true;
            this.cbbServer.Location = new Point(108, 116);
            this.cbbServer.Name = "cbbServer";
            this.cbbServer.Size = new Size(188, 20);
            this.cbbServer.TabIndex = 3;
            // 
            // chkLanguageCfg
            // 
            this.chkLanguageCfg.AutoSize = true;
            this.chkLanguageCfg.Checked = true;
            this.chkLanguageCfg.CheckState = CheckState.Checked;
            this.chkLanguageCfg.ForeColor = Color.Chocolate;
            this.chkLanguageCfg.Location = new Point(262, 200);
            this.chkLanguageCfg.Name = "chkLanguageCfg";
            this.chkLanguageCfg.Size = new Size(72, 16);
            this.chkLanguageCfg.TabIndex = 4;
            this.chkLanguageCfg.Text = "语言管理";
            this.chkLanguageCfg.UseVisualStyleBackColor = true;
            this.chkLanguageCfg.CheckedChanged += new EventHandler(this.chkLanguageCfg_CheckedChanged);
            // 
            // Login
            // 
            this.AcceptButton = this.btnLoginPmg;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(346, 268);
            this.Controls.Add(this.cbbServer);
            this.Controls.Add(this.cboLanguage);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.txtAccount);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.chkLanguageCfg);
            this.Controls.Add(this.cbSavePWD);
            this.Controls.Add(this.cbAutoLogin);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.btnLoginQuot);
            this.Controls.Add(this.btnLoginPmg);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.lblID);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Login";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "登录";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
