/*
 * Sends a friend request to the user whose ID is the form's Name, so the caller must set Name
 * before showing the dialog. The request carries relation "F" with the trimmed note and
 * identifying message, in one FriendRequired call made through Connect2WCF.RunAsync. The OK button
 * stays disabled while the call runs. A failed call re-enables it and shows the failure. On
 * success the note and relation go into CacheChatData and the dialog closes with DialogResult.OK.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 好友验证: asks the user whose ID is the form's Name to become a friend (FriendRequired "F"),
    /// with a note and the identifying message the other side sees.
    /// </summary>
    public class FriendIdentify : Form
    {
        private TextBox txtNote = new TextBox { Location = new Point(90, 12), Width = 190 };
        private TextBox txtIdentify = new TextBox { Location = new Point(90, 42), Width = 190, Height = 60, Multiline = true };
        private Button btnOK = new Button { Text = "确定", Location = new Point(110, 112) };
        private Button btnCancel = new Button { Text = "取消", Location = new Point(200, 112), DialogResult = DialogResult.Cancel };

        public FriendIdentify()
        {
            Text = MultiLanguage.Chat.AddContact;
            ClientSize = new Size(300, 148);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            Controls.Add(new Label { Text = "备注：", Location = new Point(10, 15), AutoSize = true });
            Controls.Add(new Label { Text = "验证信息：", Location = new Point(10, 45), AutoSize = true });
            Controls.AddRange(new Control[] { txtNote, txtIdentify, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnOK.Click += (a, b) => Require();
        }

        private void Require()
        {
            // The ID and texts are read here, before the call, and the handler uses these captured
            // values.
            string id = Name, note = txtNote.Text.Trim(), identify = txtIdentify.Text.Trim();
            // This blocks a second request while the first is pending. Only the failure path
            // enables the button again, because success closes the form.
            btnOK.Enabled = false;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.FriendRequiredCompleted += (a, b) =>
                {
                    // The server can refuse without raising an error, so a result below 1 also
                    // counts as failure.
                    if (b.Error != null || b.Result < 1)
                    {
                        StaticMethods.InvokeRun(() => { btnOK.Enabled = true; MessageBox.Show(MultiLanguage.Chat.OperationFail); }, this);
                        // ifError receives true only for a call error. A refused request reports
                        // false.
                        ifError(b.Error != null);
                        return;
                    }
                    // The cache is updated before Close is queued, so the new relation and note
                    // are present when the caller's ShowDialog returns OK.
                    CacheChatData.UpdateUserData(id, "F", note);
                    ifError(false);
                    StaticMethods.InvokeRun(() => { DialogResult = DialogResult.OK; Close(); }, this);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.FriendRequiredAsync(Connect2WCF.Connect2WCF.User, id, "F", note, identify));
        }
    }
}
