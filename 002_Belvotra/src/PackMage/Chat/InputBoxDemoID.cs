/*
 * A modal dialog that asks for a user ID; ShowDialogEx shows it and returns the dialog result with
 * the trimmed text as an out value.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 输入Demo对象: asks for the ID of the user to demo (blank cancels the current demo).
    /// </summary>
    public class InputBoxDemoID : Form
    {
        private TextBox txtID = new TextBox { Location = new Point(90, 12), Width = 150 };

        public InputBoxDemoID()
        {
            Text = "Demo对象";
            ClientSize = new Size(260, 80);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            var btnOK = new Button { Text = "确定", Location = new Point(80, 45), DialogResult = DialogResult.OK };
            var btnCancel = new Button { Text = "取消", Location = new Point(165, 45), DialogResult = DialogResult.Cancel };
            Controls.Add(new Label { Text = "用户ID：", Location = new Point(15, 15), AutoSize = true });
            Controls.AddRange(new Control[] { txtID, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// demoID is filled however the dialog closed, so callers must check the returned result
        /// before using it. An OK with an empty ID is a valid answer.
        /// </summary>
        public static DialogResult ShowDialogEx(out string demoID)
        {
            using (var form = new InputBoxDemoID())
            {
                var dr = form.ShowDialog();
                // The text is read after ShowDialog returns but before the using block disposes
                // the form and its text box.
                demoID = form.txtID.Text.Trim();
                return dr;
            }
        }
    }
}
