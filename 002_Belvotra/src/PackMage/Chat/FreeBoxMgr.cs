/*
 * Edits a free-box configuration kept in a file on the server. LoadConfig fetches it for the path
 * typed in and puts it in a property grid, and SaveConfig sends that same object back after
 * editing. LoadDictionary shows the history or the error log for the path as key/value rows in the
 * grid. Each call runs through Connect2WCF.RunAsync. A transport error shows a message and reports
 * failure through ifError(true).
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 免费盒型管理: the free-box configuration in a server file (GetFreeBoxsConfig /
    /// SetFreeBoxsConfig), its change history (GetFreeBoxsHistory) and error logs (GetFreeErrorLogs).
    /// </summary>
    public class FreeBoxMgr : GridForm
    {
        public static FreeBoxMgr SingleTon;
        private TextBox txtPath = new TextBox { Width = 200 };
        private PropertyGrid pgConfig = new PropertyGrid { Dock = DockStyle.Left, Width = 320 };
        /// <summary>
        /// Holds the object shown in pgConfig. The property grid edits it in place, so SaveConfig
        /// sends those edits. It stays null until a read returns one.
        /// </summary>
        private FreeBoxsConfig _config;

        public FreeBoxMgr()
        {
            Text = "免费盒型管理";
            Controls.Add(pgConfig);
            AddInput("文件：", txtPath);
            AddButton("读取配置", LoadConfig);
            AddButton("保存配置", SaveConfig);
            AddButton("历史", () => LoadDictionary(true));
            AddButton("错误日志", () => LoadDictionary(false));
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi)
        {
            ShowOne(ref SingleTon, mdi, "btnFreeBoxMgr");
        }

        private void LoadConfig()
        {
            string path = txtPath.Text.Trim();
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetFreeBoxsConfigCompleted += (a, b) =>
                {
                    if (b.Error != null) { MessageBox.Show("错啦！" + b.Error.Message); ifError(true); return; }
                    // The server's refusal is told: no such config file, or no right.
                    if (b.Result == NMessagge.NO_EXIST) MessageBox.Show("找不到此配置文件！");
                    else if (b.Result != NMessagge.OK) b.Result.DealWithMsgFromServer();
                    // b.config is taken and shown whatever the result was, even after a refusal.
                    _config = b.config;
                    // The grid and the label are updated through StaticMethods.InvokeRun with this
                    // form.
                    StaticMethods.InvokeRun(() => { pgConfig.SelectedObject = _config; lblInfo.Text = b.otherData; }, this);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetFreeBoxsConfigAsync(Connect2WCF.Connect2WCF.User, path), 1);
        }

        private void SaveConfig()
        {
            // Nothing is sent until a read has supplied a config.
            if (_config == null) { MessageBox.Show("请先读取配置！"); return; }
            // The path is read again here, so the config is saved to whatever the box holds now.
            // That may differ from the file it was read from.
            string path = txtPath.Text.Trim();
            var config = _config;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.SetFreeBoxsConfigCompleted += (a, b) =>
                {
                    if (b.Error != null) { MessageBox.Show("错啦！" + b.Error.Message); ifError(true); return; }
                    // Unlike the read, Success is accepted here as well as OK.
                    if (b.Result == NMessagge.OK || b.Result == NMessagge.Success) MessageBox.Show("保存成功！");
                    else ChatEx.DealWithMsgFromServer(b.Result);
                    ifError(false);
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.SetFreeBoxsConfigAsync(Connect2WCF.Connect2WCF.User, path, config), 1);
        }

        private void LoadDictionary(bool history)
        {
            string path = txtPath.Text.Trim();
            // A null dictionary is shown as an empty one.
            Action<Dictionary<string, string>> show = d => ShowRows(d ?? new Dictionary<string, string>());
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                // Only the Completed event matching the request is subscribed, and the matching
                // Async call is made below, so one method serves both lists.
                if (history)
                    sc.GetFreeBoxsHistoryCompleted += (a, b) =>
                    {
                        if (b.Error != null) { MessageBox.Show("错啦！" + b.Error.Message); ifError(true); return; }
                        show(b.history);
                        ifError(false);
                    };
                else
                    sc.GetFreeErrorLogsCompleted += (a, b) =>
                    {
                        if (b.Error != null) { MessageBox.Show("错啦！" + b.Error.Message); ifError(true); return; }
                        show(b.errLogs);
                        ifError(false);
                    };
            };
            Connect2WCF.Connect2WCF.RunAsync(act, sc =>
            {
                if (history) sc.GetFreeBoxsHistoryAsync(Connect2WCF.Connect2WCF.User, path);
                else sc.GetFreeErrorLogsAsync(Connect2WCF.Connect2WCF.User, path);
            }, 1);
        }
    }
}
