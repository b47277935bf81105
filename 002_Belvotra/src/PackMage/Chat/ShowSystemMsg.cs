using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 系统消息: shows one system notice (MainForm splits the message into msgStyle and msgText).
    /// </summary>
    public class ShowSystemMsg : Form
    {
        public string msgStyle = "";
        public string msgText = "";
        private TextBox txtMsg = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
        private Button btnOK = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };

        public ShowSystemMsg()
        {
            Text = "系统消息";
            Size = new Size(360, 240);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(txtMsg);
            Controls.Add(btnOK);
            AcceptButton = btnOK;
            Load += (a, b) =>
            {
                // EditSystemMsg writes the text as CN{...}EN{...}: one paragraph per language.
                txtMsg.Text = msgText.Replace("}EN{", "\r\n\r\n").Replace("CN{", "").TrimEnd('}');
                // The notice has been read: its time is kept so it is not shown again.
                if (Setting.WriteSystemMsgDate != null) Setting.WriteSystemMsgDate(DateTime.Now);
            };
        }
    }
}
