/*
 * A grid window for dictionary values kept on the server. Reload fetches the values for the key
 * typed in, keeps them in _data and shows them in the editable grid. Save asks for an operation
 * password and sends _data back, to all servers when the box is checked. Both calls go through
 * Connect2WCF.RunAsync, and each Completed handler reports back through ifError.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 开关控制: the server's dictionary values under a key (GetDictionaryValues), edited in the
    /// grid and saved with the operation password (ChangeDictionaryValue).
    /// </summary>
    public class ChangeSwitch : GridForm
    {
        /// <summary>
        /// ShowSingleTon passes this field by ref to ShowOne.
        /// </summary>
        public static ChangeSwitch SingleTon;
        private TextBox txtKey = new TextBox { Width = 150 };
        private CheckBox chkSync = new CheckBox { Text = "同步到所有服务器", AutoSize = true };
        private List<Quot_Dictionary> _data = new List<Quot_Dictionary>();

        public ChangeSwitch()
        {
            Text = "开关控制";
            dgvData.ReadOnly = false;
            AddInput("键：", txtKey);
            AddButton("读取", Reload);
            panTools.Controls.Add(chkSync);
            AddButton("保存", Save);
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi)
        {
            ShowOne(ref SingleTon, mdi, "btnSwitchControl");
        }

        private void Reload()
        {
            // The key is read here on the UI thread, before the asynchronous call starts.
            string key = txtKey.Text.Trim();
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetDictionaryValuesCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    // Messages other than OK and Success are passed on, but the returned rows are
                    // still shown. A null result shows an empty grid.
                    if (b.msg != NMessagge.OK && b.msg != NMessagge.Success)
                        ChatEx.DealWithMsgFromServer(b.msg);
                    _data = (b.Result ?? new Quot_Dictionary[0]).ToList();
                    ShowRows(_data);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetDictionaryValuesAsync(Connect2WCF.Connect2WCF.User, key), 1);
        }

        private void Save()
        {
            // Commits the cell still being edited in the grid before _data is copied.
            dgvData.EndEdit();
            var code3 = Microsoft.VisualBasic.Interaction.InputBox("请输入操作密码：", "输入密码", "", -1, -1);
            // Cancelling the prompt or entering a blank password sends nothing.
            if (string.IsNullOrWhiteSpace(code3)) return;
            // The array and the sync flag are taken now, so a Reload that replaces _data while the
            // call is running does not change what is sent.
            var data = _data.ToArray();
            bool sync = chkSync.Checked;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.ChangeDictionaryValueCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    if (b.Result == NMessagge.OK || b.Result == NMessagge.Success) MessageBox.Show("保存成功！");
                    else ChatEx.DealWithMsgFromServer(b.Result);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.ChangeDictionaryValueAsync(Connect2WCF.Connect2WCF.User, data, sync, code3), 1);
        }
    }
}
