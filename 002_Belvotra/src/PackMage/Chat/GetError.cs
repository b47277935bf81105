/*
 * Lets an operator ask a user's program, by user ID, to upload its error log, and later download
 * that log. Ask sends ToGetError and only reports the outcome. Down sends DownError and, when
 * bytes come back, offers a save dialog and writes them to the chosen file. The two calls share
 * nothing but the ID box, so Down finds no log until the user's program has uploaded one. A blank
 * ID makes either button do nothing.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 获取错误日志: asks a user's program to send its error log (ToGetError) and saves the log
    /// it uploaded (DownError) to a file.
    /// </summary>
    public class GetError : Form
    {
        private TextBox txtUserID = new TextBox { Location = new Point(80, 12), Width = 180 };
        private Button btnAsk = new Button { Text = "获取日志", Location = new Point(20, 46), Width = 110 };
        private Button btnDown = new Button { Text = "下载日志", Location = new Point(150, 46), Width = 110 };

        public GetError()
        {
            Text = "获取错误日志";
            ClientSize = new Size(280, 84);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "用户ID：", Location = new Point(20, 15), AutoSize = true });
            Controls.AddRange(new Control[] { txtUserID, btnAsk, btnDown });
            btnAsk.Click += (a, b) => Ask();
            btnDown.Click += (a, b) => Down();
        }

        private void Ask()
        {
            string id = txtUserID.Text.Trim();
            // A blank or whitespace ID is skipped without contacting the server.
            if (id.Length == 0) return;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.ToGetErrorCompleted += (a, b) =>
                {
                    // Both outcomes go to a message box, and ifError is told whether the call
                    // itself failed.
                    MessageBox.Show(b.Error != null ? "错啦！" + b.Error.Message : "已通知用户上传错误日志。");
                    ifError(b.Error != null);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.ToGetErrorAsync(Connect2WCF.Connect2WCF.User, id), 1);
        }

        private void Down()
        {
            string id = txtUserID.Text.Trim();
            if (id.Length == 0) return;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.DownErrorCompleted += (a, b) =>
                {
                    // A null or empty result means nothing was uploaded yet. That case is reported
                    // as a message but passes false to ifError, since the call worked.
                    if (b.Error != null || b.Result == null || b.Result.Length == 0)
                    {
                        MessageBox.Show(b.Error != null ? "错啦！" + b.Error.Message : "该用户还没有上传错误日志。");
                        ifError(b.Error != null);
                        return;
                    }
                    ifError(false);
                    // The save dialog runs through InvokeRun with this form as owner. Cancelling
                    // it writes nothing.
                    StaticMethods.InvokeRun(() =>
                    {
                        // The suggested name is the ID plus "_error.txt", so ID "u100" gives
                        // "u100_error.txt". The bytes are written unchanged.
                        using (var sfd = new SaveFileDialog { FileName = id + "_error.txt" })
                            if (sfd.ShowDialog(this) == DialogResult.OK)
                                File.WriteAllBytes(sfd.FileName, b.Result);
                    }, this);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.DownErrorAsync(Connect2WCF.Connect2WCF.User, id), 1);
        }
    }
}
