/*
 * Lists the users online now in the GridForm grid, keeping one window in SingleTon. ShowSingleTon
 * opens or re-activates that window and replaces its demo callback on every call. It loads the
 * list only when the window is new, and 刷新 reloads on demand. Demo and 强制下线 both act on the
 * User_ID of the selected row. Forcing a logout asks for confirmation, then shows the list
 * returned with the call.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 在线用户: the users signed in now (GetOnlineTab). "Demo" hands the picked user to the
    /// workbench's demo; "强制下线" signs the picked user out (ForceLogout).
    /// </summary>
    public class OnlineInfoAnalyse : GridForm
    {
        public static OnlineInfoAnalyse SingleTon;
        /// <summary>
        /// This stays null until ShowSingleTon sets it, and Demo does nothing while it is null.
        /// </summary>
        private Action<string> _demo;

        public OnlineInfoAnalyse()
        {
            Text = "在线用户";
            AddButton("刷新", Reload);
            AddButton("Demo", () =>
            {
                string id = SelectedValue("User_ID");
                // Nothing happens without a selected row, with a blank ID, or with no callback.
                if (!string.IsNullOrWhiteSpace(id) && _demo != null) _demo(id);
            });
            AddButton("强制下线", ForceLogout);
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi, Action<string> demo)
        {
            bool isNew = SingleTon == null || SingleTon.IsDisposed;
            ShowOne(ref SingleTon, mdi, "btnOnlineUser");
            // The callback is set on every call, so the latest caller's handler is the one Demo
            // uses.
            SingleTon._demo = demo;
            // An existing window keeps the rows it already shows, and only 刷新 fetches them again.
            if (isNew) SingleTon.Reload();
        }

        private void Reload()
        {
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetOnlineTabCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    ShowRows(b.Result);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetOnlineTabAsync(Connect2WCF.Connect2WCF.User), 1);
        }

        private void ForceLogout()
        {
            string id = SelectedValue("User_ID");
            if (string.IsNullOrWhiteSpace(id)) return;
            // Cancelling the confirmation stops here, before any server call.
            if (MessageBox.Show(string.Format("确定让{0}下线？", id), "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.ForceLogoutCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    // Messages other than OK and Success are passed to
                    // ChatEx.DealWithMsgFromServer, and the rows are shown either way.
                    if (b.msg != NMessagge.OK && b.msg != NMessagge.Success)
                        ChatEx.DealWithMsgFromServer(b.msg);
                    // The ForceLogout result replaces the grid, so the list reflects the server's
                    // state after the logout.
                    ShowRows(b.Result);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.ForceLogoutAsync(Connect2WCF.Connect2WCF.User, id), 1);
        }
    }
}
