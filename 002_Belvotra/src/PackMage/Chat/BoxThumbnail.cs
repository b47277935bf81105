/*
 * Shows a borderless, 90%-opaque popup that displays one picture inside an embedded browser,
 * placed near a given point. The constructor HTML-encodes the picture source into an img tag and
 * stores the point. The Load handler then writes the page and positions the form. The popup closes
 * on its button, when it loses focus, or when the picture is clicked, which calls the form's Close
 * through the script host.
 */
using System;
using System.Drawing;
using System.Net;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 图片缩略图
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    [ComVisibleAttribute(true)]
    public partial class BoxThumbnail : Form
    {
        private Point _InitLocation = new Point();
        private string _PicAddress;

        public BoxThumbnail(string pic, Point initPt)
        {
            InitializeComponent();
            Load += new EventHandler(BoxThumbnail_Load);
            btnClose.Click += (a, b) => Close();
            // Clicking anywhere outside the popup deactivates it, which dismisses it.
            Deactivate += (a, b) => Close();
            //标签，onclick中网页不支持window.close()(IE安全设置)
            _PicAddress = string.Format("<img src=\"{0}\" onclick=\"window.external.Close()\">", WebUtility.HtmlEncode(pic));

            //控件位置
            _InitLocation = initPt;
        }

        /// <summary>
        /// 载入页面
        /// </summary>
        private void BoxThumbnail_Load(object sender, EventArgs e)
        {
            //脚本动态处理
            webThumbnail.ObjectForScripting = this;
            //禁止拖拽事件
            webThumbnail.AllowWebBrowserDrop = false;
            //禁止右键
            webThumbnail.IsWebBrowserContextMenuEnabled = false;
            //禁止快捷键
            webThumbnail.WebBrowserShortcutsEnabled = false;
            //不允许脚本错误
            webThumbnail.ScriptErrorsSuppressed = true;

            //新窗口载入
            webThumbnail.Url = new Uri("about:blank");
            // Document can still be null right after setting Url, so it is checked first.
            if (webThumbnail.Document != null)
                webThumbnail.Document.Write(string.Empty);

            //表格&图片
            webThumbnail.DocumentText = @"<body style=""margin:0px"" scroll=no>
    <table id=""tablePic"" style=""width: 190; height: 190;"" bgcolor=""AliceBlue"">
        <tr align=""center"">
            <td id=""tdPic"" align=""center"">
            " + _PicAddress + @"
            </td>
        </tr>
    </table>
</body>";

            //智能判断窗体边界问题
            int w = Screen.PrimaryScreen.Bounds.Width - Width;
            int h = Screen.PrimaryScreen.Bounds.Height - Height;
            // This keeps the form on the primary screen: with a 1920-wide screen and a 190-wide
            // form, w is 1730, so an X of 1800 becomes 1730.
            Location = new Point(Math.Min(_InitLocation.X, w), Math.Min(_InitLocation.Y, h));
        }
    }
}
