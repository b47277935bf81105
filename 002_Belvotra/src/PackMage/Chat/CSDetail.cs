/*
 * A fixed-size dialog that, when it loads, looks up the agent cached in
 * CacheChatData._ClientServiceInfo under the form's Name. It shows that agent's ID, name,
 * signature and online state in one label.
 */
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 客服资料: the details of the agent whose ID is the form's Name (CacheChatData._ClientServiceInfo).
    /// </summary>
    public class CSDetail : Form
    {
        private Label lblInfo = new Label { Dock = DockStyle.Fill, Padding = new Padding(10) };

        public CSDetail()
        {
            Size = new Size(300, 180);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(lblInfo);
            Load += (a, b) =>
            {
                // The lookup runs on Load, so Name must be set before the form is shown. When no
                // entry is found, the label stays empty.
                ClientServiceInfo cs = CacheChatData._ClientServiceInfo.TryGetValueEx(Name);
                if (cs == null) return;
                // An IsOnline of 1 shows 在线; any other value shows 离线.
                lblInfo.Text = string.Format("ID：{0}\r\n\r\n姓名：{1}\r\n\r\n签名：{2}\r\n\r\n{3}", cs.User_ID, cs.True_Name, cs.Sign, cs.IsOnline == 1 ? "在线" : "离线");
            };
        }
    }
}
