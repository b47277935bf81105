/*
 * Loads email addresses from a text file and sends one chosen mail state for them to a WCF service
 * in batches, as a single-instance MDI child form. Import fills _emails with each distinct
 * non-blank line marked false. Writing takes the still-false addresses, splits them into chunks of
 * _maxLength, and runs rounds of up to _maxChannel chunks in parallel, joined by a Barrier. Chunks
 * the service accepts are marked true, so a later write skips them. The cancel button sets
 * _isCancel, which is checked before each round and at the start of each chunk.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Drawing;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Chat
{
    public class MailManager : Form
    {
        public static MailManager SingleTon;

        public MailManager()
        {
            InitializeComponent();
            // Each radio button's Tag holds its MailState, and btnWrite_Click reads the state from
            // the checked button's Tag.
            rdoInvalid.Tag = MailState.Invalid;
            rdoUnsubscribe.Tag = MailState.Unsubscribe;
            rdoValid.Tag = MailState.Send;
            rdoOpen.Tag = MailState.Open;
            // Cancelling only raises a flag, so service calls already running still finish.
            btnCancel.Click += (a, b) => _isCancel = true;
        }

        /// <summary>
        /// A new form is created only when none exists or the old one was disposed; otherwise the
        /// same instance is shown again.
        /// </summary>
        public static void ShowSingleTon(Form mdi)
        {
            if (SingleTon == null || SingleTon.IsDisposed)
                SingleTon = new MailManager {Tag = "btnMailMgr"};
            SingleTon.WindowState = FormWindowState.Maximized;
            SingleTon.MdiParent = mdi;
            SingleTon.Show();
        }

        /// <summary>
        /// _maxLength is the number of addresses per service call, and _maxChannel is the number of
        /// calls run in parallel per round.
        /// </summary>
        private int _maxLength = 10;
        private int _maxChannel = 1;
        private bool _isCancel= false;
        /// <summary>
        /// Maps each address to true once the service has reported Success for it.
        /// </summary>
        private Dictionary<string, bool> _emails;
        private Barrier _bar;

        private void btnImportData_Click(object sender, EventArgs e)
        {
            OpenFileDialog fileOp = new OpenFileDialog();
            fileOp.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            fileOp.Filter = "文本文件(*.txt)|*.txt";
            if (fileOp.ShowDialog(this) == DialogResult.OK)
            {
                string path = fileOp.FileName;
                // Distinct must run before ToDictionary, because duplicate keys would throw.
                // Importing again replaces the dictionary and clears all progress.
                _emails = File.ReadLines(path).Where(x => !string.IsNullOrWhiteSpace(x)).Distinct().ToDictionary(x => x, x => false);
                txtEmails.Text = string.Join("\r\n", _emails.Keys);
                lblDataCount.Text = "* 共有"+ _emails.Count + "条数据。";
            }
        }

        private void SetControlEnable(bool enabled)
        {
            groupBox2.Enabled = enabled;
            btnImportData.Enabled = enabled;
            btnWrite.Enabled = enabled;
            btnCancel.Visible = !enabled;
        }

        private void btnWrite_Click(object sender, EventArgs e)
        {
            if (_emails == null) return;
            // If no other button is checked, rdoOpen is used.
            var tgl = rdoInvalid.Checked ? rdoInvalid : rdoUnsubscribe.Checked ? rdoUnsubscribe : rdoValid.Checked ? rdoValid : rdoOpen;
            var tmpEmails = _emails.Where(x=>!x.Value).Select(x=>x.Key).ToList();
            var sity = MessageBox.Show(string.Format("确定批量设置当前邮箱({0}条)的状态为 “{1}”？", tmpEmails.Count, tgl.Text), "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation);
            if (sity == DialogResult.Cancel) return;
            if (!(tgl.Tag is MailState))
            {
                MessageBox.Show("获取不到邮箱状态！");
                return;
            }
            var state = (MailState)tgl.Tag;
            _isCancel = false;
            SetControlEnable(false);
            lblProgress.Text = "* 已完成 0%";
            // Ceiling division: 25 pending addresses with _maxLength 10 give 2 + 1 = 3 chunks, and
            // with _maxChannel 1 that makes 3 rounds.
            int channels = tmpEmails.Count / _maxLength + (tmpEmails.Count % _maxLength > 0 ? 1 : 0);
            int times = channels / _maxChannel + (channels % _maxChannel > 0 ? 1 : 0);
            Action stop = () => StaticMethods.InvokeRun(() => SetControlEnable(true), this);
            StaticMethods.RunTask(() =>
            {
                for (int i = 0; i < times; i++)
                {
                    if (_isCancel)
                    {
                        MessageBox.Show("任务取消！");
                        stop();
                        break;
                    }
                    // The last round may be partial: with 5 chunks, _maxChannel 2 and i = 2, it
                    // runs min(2, 1) = 1 chunk.
                    var curChannel = Math.Min(_maxChannel, channels - i * _maxChannel);
                    // The participant count matches the number of actions in this round, and each
                    // action signals exactly once, including on cancel.
                    _bar = new Barrier(curChannel);
                    var Tasks = new Action[curChannel];
                    for (int j = 0; j < curChannel; j++)
                    {
                        // Chunk index j + i*_maxChannel sets the offset: with _maxChannel 1, round
                        // i = 1 skips 10 addresses.
                        var subData = tmpEmails.Skip((j + i*_maxChannel) * _maxLength).Take(_maxLength).ToArray();
                        Tasks[j] = () =>
                        {
                            if (_isCancel)
                            {
                                _bar.SignalAndWait();
                                return;
                            }
                            // This value stays if RunSync never assigns msg.
                            NMessagge msg = NMessagge.FaileToLogin;
                            Connect2WCF.Connect2WCF.RunSync(sc =>msg = sc.UpdateMailState(Connect2WCF.Connect2WCF.User, subData, state));
                            // Only Success marks a chunk done. Any other result leaves its
                            // addresses false, so the next write retries them.
                            if (msg == NMessagge.FailToAuthority) MessageBox.Show("没权限？");
                            else if (msg == NMessagge.FailToSave) MessageBox.Show("保存失败了？详情可以查数据库日志表");
                            else if(msg==NMessagge.Success)
                                Array.ForEach(subData, one => _emails[one] = true);
                            // The text box is redrawn with only the addresses still pending.
                            StaticMethods.InvokeRun(() => txtEmails.Text = string.Join("\r\n", _emails.Where(x=>!x.Value).Select(x => x.Key).ToArray()), this);
                            _bar.SignalAndWait();
                        };
                    }
                    Parallel.Invoke(Tasks);
                    // Integer percentage: with 3 rounds, the first one finished shows 100*1/3 =
                    // 33%.
                    StaticMethods.InvokeRun(() =>lblProgress.Text = "* 已完成 " + (100 * (i + 1) / times) + "%", this);
                }
                // Controls are enabled again once all rounds are done.
                stop();
            });
        }

        private PictureBox pictureBox1;
        private Label label2;
        private Panel panel2;
        private RichTextBox txtEmails;
        private RadioButton rdoInvalid;
        private RadioButton rdoUnsubscribe;
        private RadioButton rdoValid;
        private RadioButton rdoOpen;
        private Button btnImportData;
        private Button btnWrite;
        private GroupBox groupBox1;
        private Label lblDataCount;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private Label lblProgress;
        private Button btnCancel;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the three-step layout: import, pick a state, then write. Only the import and
        /// write buttons are wired to handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBox1 = new PictureBox();
            this.label2 = new Label();
            this.panel2 = new Panel();
            this.txtEmails = new RichTextBox();
            this.rdoInvalid = new RadioButton();
            this.rdoUnsubscribe = new RadioButton();
            this.rdoValid = new RadioButton();
            this.rdoOpen = new RadioButton();
            this.btnImportData = new Button();
            this.btnWrite = new Button();
            this.groupBox1 = new GroupBox();
            this.lblDataCount = new Label();
            this.groupBox2 = new GroupBox();
            this.groupBox3 = new GroupBox();
            this.btnCancel = new Button();
            this.lblProgress = new Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Properties.Resources.Mail;
            this.pictureBox1.InitialImage = null;
            this.pictureBox1.Location = new Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(38, 35);
            this.pictureBox1.TabIndex = 26;
            this.pictureBox1.TabStop = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("黑体", 15F, FontStyle.Underline, GraphicsUnit.Point, ((byte)(134)));
            this.label2.ForeColor = Color.Chocolate;
            this.label2.Location = new Point(49, 17);
            this.label2.Name = "label2";
            this.label2.Size = new Size(209, 20);
            this.label2.TabIndex = 25;
            this.label2.Text = "用户注册邮箱状态管理";
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pictureBox1);
            this.panel2.Controls.Add(this.label2);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(892, 53);
            this.panel2.TabIndex = 27;
            // 
            // txtEmails
            // 
            this.txtEmails.Dock = DockStyle.Left;
            this.txtEmails.Location = new Point(0, 53);
            this.txtEmails.Name = "txtEmails";
            this.txtEmails.ReadOnly = true;
            this.txtEmails.Size = new Size(332, 382);
            this.txtEmails.TabIndex = 28;
            this.txtEmails.Text = "";
            // 
            // rdoInvalid
            // 
            this.rdoInvalid.AutoSize = true;
            this.rdoInvalid.Checked = true;
            this.rdoInvalid.Location = new Point(24, 40);
            this.rdoInvalid.Name = "rdoInvalid";
            this.rdoInvalid.Size = new Size(71, 16);
            this.rdoInvalid.TabIndex = 29;
            this.rdoInvalid.TabStop = true;
            this.rdoInvalid.Text = "无效退回";
            this.rdoInvalid.UseVisualStyleBackColor = true;
            // 
            // rdoUnsubscribe
            // 
            this.rdoUnsubscribe.AutoSize = true;
            this.rdoUnsubscribe.Location = new Point(115, 40);
            this.rdoUnsubscribe.Name = "rdoUnsubscribe";
            this.rdoUnsubscribe.Size = new Size(71, 16);
            this.rdoUnsubscribe.TabIndex = 29;
            this.rdoUnsubscribe.Text = "用户退订";
            this.rdoUnsubscribe.UseVisualStyleBackColor = true;
            // 
            // rdoValid
            // 
            this.rdoValid.AutoSize = true;
            this.rdoValid.Location = new Point(206, 40);
            this.rdoValid.Name = "rdoValid";
            this.rdoValid.Size = new Size(71, 16);
            this.rdoValid.TabIndex = 29;
            this.rdoValid.Text = "发送成功";
            this.rdoValid.UseVisualStyleBackColor = true;
            // 
            // rdoOpen
            // 
            this.rdoOpen.AutoSize = true;
            this.rdoOpen.Location = new Point(297, 40);
            this.rdoOpen.Name = "rdoOpen";
            this.rdoOpen.Size = new Size(131, 16);
            this.rdoOpen.TabIndex = 29;
            this.rdoOpen.Text = "发送成功并查看(+1)";
            this.rdoOpen.UseVisualStyleBackColor = true;
            // 
            // btnImportData
            // 
            this.btnImportData.Location = new Point(24, 25);
            this.btnImportData.Name = "btnImportData";
            this.btnImportData.Size = new Size(113, 40);
            this.btnImportData.TabIndex = 30;
            this.btnImportData.Text = "导入数据";
            this.btnImportData.UseVisualStyleBackColor = true;
            this.btnImportData.Click += new EventHandler(this.btnImportData_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.Location = new Point(24, 25);
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Size = new Size(113, 40);
            this.btnWrite.TabIndex = 31;
            this.btnWrite.Text = "写入服务器";
            this.btnWrite.UseVisualStyleBackColor = true;
            this.btnWrite.Click += new EventHandler(this.btnWrite_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.lblDataCount);
            this.groupBox1.Controls.Add(this.btnImportData);
            this.groupBox1.Location = new Point(338, 59);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new Size(448, 90);
            this.groupBox1.TabIndex = 33;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "第一步：";
            // 
            // lblDataCount
            // 
            this.lblDataCount.AutoSize = true;
            this.lblDataCount.ForeColor = Color.Chocolate;
            this.lblDataCount.Location = new Point(159, 39);
            this.lblDataCount.Name = "lblDataCount";
            this.lblDataCount.Size = new Size(59, 12);
            this.lblDataCount.TabIndex = 32;
            this.lblDataCount.Text = "* txt格式";
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.rdoInvalid);
            this.groupBox2.Controls.Add(this.rdoUnsubscribe);
            this.groupBox2.Controls.Add(this.rdoValid);
            this.groupBox2.Controls.Add(this.rdoOpen);
            this.groupBox2.Location = new Point(338, 149);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new Size(448, 82);
            this.groupBox2.TabIndex = 34;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "第二步：  邮箱状态";
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnCancel);
            this.groupBox3.Controls.Add(this.lblProgress);
            this.groupBox3.Controls.Add(this.btnWrite);
            this.groupBox3.Location = new Point(338, 231);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new Size(448, 90);
            this.groupBox3.TabIndex = 35;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "第三步：";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new Point(245, 34);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 33;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.ForeColor = Color.Chocolate;
            this.lblProgress.Location = new Point(159, 39);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new Size(71, 12);
            this.lblProgress.TabIndex = 32;
            this.lblProgress.Text = "* 已完成 0%";
            // 
            // MailManager
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.ClientSize = new Size(892, 435);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.txtEmails);
            this.Controls.Add(this.panel2);
            this.Name = "MailManager";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "用户注册邮箱状态管理";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
