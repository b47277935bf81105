using System.Windows.Forms;

namespace Belvotra.Quotation.Modle
{
    /// <summary>
    /// Tells how a box quotation goes on (the box is laid out in the main program, then its
    /// sheets come back here); "不再提示" stops the notice for this run (Models.ShowBoxQuotNotice).
    /// </summary>
    public class NoticeBoxQuotProgress : Form
    {
        public static void ShowDialogEx()
        {
            using (var dlg = new NoticeBoxQuotProgress())
                dlg.ShowDialog();
        }

        private NoticeBoxQuotProgress()
        {
            Text = "提示";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = false;
            Width = 380; Height = 200;
            var lbl = new Label
            {
                Dock = DockStyle.Top, Height = 90, Padding = new Padding(12),
                Text = "彩盒报价步骤：\r\n1. 在主程序中完成盒型排版；\r\n2. 排版结果自动返回报价程序；\r\n3. 选择纸张后计算报价。"
            };
            var chk = new CheckBox { Text = "不再提示", Dock = DockStyle.Top, Name = "chkNoMore", Padding = new Padding(12, 0, 0, 0) };
            var ok = new Button { Text = "确定", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK, Name = "btnOK" };
            ok.Click += (s, e) => { if (chk.Checked) Models.ShowBoxQuotNotice = false; };
            Controls.Add(chk);
            Controls.Add(lbl);
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
