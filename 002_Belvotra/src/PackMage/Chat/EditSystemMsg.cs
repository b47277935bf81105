/*
 * Lets an operator write a system message in Chinese and English, pick a type key, confirm it and
 * enter an operation password, then sends it to each server in the current server list.
 * btnOK_Click validates the text and builds one combined string. The op delegate's completion
 * handlers share serverCount and serverDoneCount to decide when to re-enable the send button and
 * close the form.
 */
using Belvotra.PackMage.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Connect2WCF;
using Microsoft.VisualBasic;

namespace Belvotra.PackMage.Chat
{
    public partial class EditSystemMsg : Form
    {
        public EditSystemMsg()
        {

            InitializeComponent();
            var bBoxStyle = new Dictionary<string, string>();
            bBoxStyle.Add("A", "有效期7天");
            bBoxStyle.Add("B", "有效期30天");
            bBoxStyle.Add("C", "有效期180天");

            // Binding key/value pairs shows the period text, while SelectedValue yields the key
            // "A", "B" or "C" that starts the sent string.
            cbBoxStyle.DisplayMember = "Value";
            cbBoxStyle.ValueMember = "Key";
            cbBoxStyle.DataSource = bBoxStyle.ToList();
            btnCancel.Click += (a, b) =>
            {
                Close();
            };

            btnOK.Click += btnOK_Click;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            var boxStyle = cbBoxStyle.SelectedValue as string;
            if (string.IsNullOrWhiteSpace(boxStyle))
            { MessageBox.Show("获取消息类型失败！"); return; }
            // "}EN{" is the seam between the two parts of the sent string, so text containing it
            // (in any case) is rejected.
            var code2 = "}EN{";
            if (string.IsNullOrWhiteSpace(rtbChinese.Text) && string.IsNullOrWhiteSpace(rtbEnglish.Text))
            {
                MessageBox.Show("请输入完整的系统消息。");
                return;
            }
            else if (HasChina(rtbEnglish.Text))
            {
                MessageBox.Show("英文消息里面含有中文字符！请重新输入。");
                rtbEnglish.Text = string.Empty;
                return;
            }
            else if (rtbChinese.Text.IndexOf(code2, StringComparison.CurrentCultureIgnoreCase) != -1 ||
                rtbEnglish.Text.IndexOf(code2, StringComparison.CurrentCultureIgnoreCase) != -1)
            {
                MessageBox.Show("消息中出现敏感字段\"}En{\"，请纠正");
                return;
            }
            else if (!(rtbChinese.Text.Length + rtbEnglish.Text.Length < 785))
            { MessageBox.Show("中英文内容加起来超过785个字符，请删减至785个字符！"); return; }

            var confirmMsg = string.Format("消息类型: {0}\r\n中文内容: \r\n{1}\r\n英文内容: \r\n{2}\r\n\r\n确定要发送此条系统消息？",
                cbBoxStyle.Text, rtbChinese.Text, rtbEnglish.Text);
            if (MessageBox.Show(confirmMsg, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel) return;

            // Example: key "A", Chinese "你好", English "Hi" gives "A:CN{你好}EN{Hi}"; doubled braces
            // are literal braces in string.Format.
            var msg = string.Format(@"{0}:CN{{{1}}}EN{{{2}}}", boxStyle, rtbChinese.Text, rtbEnglish.Text);
            if (Setting.GetCurrentServerList == null) { MessageBox.Show("获取不到服务器列表，操作失败！"); return; }
            var code3 = Microsoft.VisualBasic.Interaction.InputBox("请输入发送系统消息的操作密码(提示：中为管理员)：", "输入密码", "", -1, -1);
            if (string.IsNullOrWhiteSpace(code3)) { MessageBox.Show("密码无效。操作失败！"); return; }
            var serverCount = 0;
            var serverDoneCount = 0;
            // Counters are captured by reference, so every server's handler updates and reads the
            // same totals.
            Action<WcfServiceClient, Action<bool>> op = (sc, ifError) =>
            {
                sc.SendSystemMessageCompleted += (a, b) =>
                {
                    if (b.Error != null)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        ifError(true);
                    }
                    else
                    {
                        // Only error-free replies are counted, so the button returns and the form
                        // closes only after every server replies without error; other results go
                        // to ChatEx.DealWithMsgFromServer.
                        serverDoneCount++;
                        if (serverDoneCount == serverCount)
                            StaticMethods.InvokeRun(() => btnOK.Enabled = true, this);
                        if (b.Result != NMessagge.SystemMsgSent)
                            ChatEx.DealWithMsgFromServer(b.Result, "\r\n");
                        else
                        {
                            MessageBox.Show("发送成功！");
                            if (serverDoneCount == serverCount) Close();
                        }
                        ifError(false);
                    }
                };
            };
            btnOK.Enabled = false;
            var serverList = Setting.GetCurrentServerList();
            serverCount = serverList.Count();
            foreach (var i in serverList)
            {
                Connect2WCF.Connect2WCF.RunAsync(op, sc => sc.SendSystemMessageAsync(Connect2WCF.Connect2WCF.User, msg, code3), 1, i);

            }

        }

        /// <summary>
        /// Returns true at the first character with code 128 or more, so any non-ASCII character
        /// counts; an empty string returns false.
        /// </summary>
        private bool HasChina(string CString)
        {
            for (var i = 0; i < CString.Length; i++)
            {
                if (Convert.ToInt32(Convert.ToChar(CString.Substring(i, 1))) < Convert.ToInt32(Convert.ToChar(128)))   //是字母获数字     
                {
                }
                else       //是中文           
                {
                    return true;
                }
            }
            return false;
        }

    }
}
