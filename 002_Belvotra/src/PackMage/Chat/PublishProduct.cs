/*
 * Builds an admin dialog that talks to a WCF service through Connect2WCF.RunAsync. Each call
 * passes two delegates: one that receives the client and subscribes a Completed handler, and one
 * that starts the matching Async call with Connect2WCF.User. On load, the form shows the client
 * version, wires the check and publish buttons, and asks the server for the updater version to
 * prefill txtUpdataV. Each handler reports an error or the result in a MessageBox, then calls
 * ifError with true on error and false otherwise.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    public partial class PublishProduct : Form
    {
        public string version
        {
            // Calls the Setting.GetClientVersion delegate on every read, so each use gets a fresh
            // value. If the delegate is null, the result is an empty string.
            get { return Setting.GetClientVersion == null ? "" : Setting.GetClientVersion(); }
        }

        public PublishProduct()
        {
            InitializeComponent();

            // All wiring happens in Load, so the click handlers and the updater-version request
            // exist only after the form has loaded once.
            Load += new EventHandler((a, b) =>
                {
                    // A blank version leaves the designer placeholder "X.X.X.X" in lblNewVersion.
                    // Both buttons below also check for a blank version and do nothing in that
                    // case.
                    if (!string.IsNullOrWhiteSpace(version))
                        lblNewVersion.Text = version;

                    btnCheckVersion.Click += new EventHandler((m, n) =>
                        {
                            if (!string.IsNullOrWhiteSpace(version))
                            {
                                // Each click builds a new action, so each click subscribes one new
                                // handler on the client that RunAsync passes in.
                                Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
                                    {
                                        sc.CheckPublishVersionCompleted += new EventHandler<CheckPublishVersionCompletedEventArgs>((x, y) =>
                                            {
                                                bool error = y.Error != null;
                                                if (error)
                                                {
                                                    MessageBox.Show("错啦！" + y.Error);
                                                    ifError(true);
                                                    return;
                                                }

                                                // The service's result is a plain bool. For example,
                                                // true shows the "can update" message, and false
                                                // shows a message listing two possible reasons.
                                                string msg = y.Result ? "版本可以更新！" :
                                                    "不能更新版本，可能的原因：\r\n1、没有管理员权限；\r\n2、没有发现新版本；";
                                                MessageBox.Show(msg);
                                                ifError(false);
                                            });
                                    };

                                Connect2WCF.Connect2WCF.RunAsync(action, sc => sc.CheckPublishVersionAsync(Connect2WCF.Connect2WCF.User, version));
                            }
                        });

                    btnPublish.Click += new EventHandler((m, n) =>
                        {
                            if (!string.IsNullOrWhiteSpace(version))
                            {
                                var result = string.Format("新版本号为：{0}\r\n确定发布此新版本？", version);
                                // Nothing is sent to the server unless the user picks OK in the
                                // warning box that names the version.
                                if (MessageBox.Show(result, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                                {
                                    Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
                                        {
                                            sc.PublishProductCompleted += new EventHandler<PublishProductCompletedEventArgs>((x, y) =>
                                                {
                                                    bool error = y.Error != null;
                                                    if (error)
                                                    {
                                                        MessageBox.Show("错啦！" + y.Error);
                                                        ifError(true);
                                                        return;
                                                    }

                                                    // Only the three listed NMessagge values show a
                                                    // message. Any other value falls through silently
                                                    // but still reports false to ifError.
                                                    switch (y.Result)
                                                    {
                                                        case NMessagge.管理员发布失败: MessageBox.Show("发布失败！可能的原因：\r\n1、您当前已不在线；\r\n2、没有发现新版本；");break;
                                                        case NMessagge.无发布权限: MessageBox.Show("发布失败！请检查您的权限（仅限管理员）");break;
                                                        case NMessagge.管理员发布成功:
                                                            MessageBox.Show("发布成功！");
                                                            // The dialog closes only on a successful publish. On
                                                            // failure it stays open so the user can retry.
                                                            Close();
                                                            break;
                                                    }
                                                    ifError(false);
                                                });
                                        };

                                    Connect2WCF.Connect2WCF.RunAsync(action, sc => sc.PublishProductAsync(Connect2WCF.Connect2WCF.User, version));
                                }
                            }
                        });

                    // This request runs once per Load, without any button press, and fills
                    // txtUpdataV with the server's current updater version.
                    Connect2WCF.Connect2WCF.RunAsync((sc, ifError) =>
                        {
                            sc.GetUpdataToolVersionCompleted +=
                                new EventHandler<GetUpdataToolVersionCompletedEventArgs>((x, y) =>
                                {
                                    bool error = y.Error != null;
                                    if (error)
                                    {
                                        MessageBox.Show("错啦！" + y.Error);
                                        ifError(true);
                                        return;
                                    }

                                    // The text assignment goes through StaticMethods.InvokeRun
                                    // with this form, instead of being set directly from the
                                    // completion handler.
                                    StaticMethods.InvokeRun(() => txtUpdataV.Text = y.Result, this);
                                    ifError(false);
                                });
                        }, sc => sc.GetUpdataToolVersionAsync(Connect2WCF.Connect2WCF.User));
                });
        }

        /// <summary>
        /// Publishes an updater version taken from txtUpdataV. That box is prefilled at load with
        /// the server's value, and the user edits it before clicking. An empty or whitespace box
        /// does nothing.
        /// </summary>
        private void btnPublishUpdata_Click(object sender, EventArgs e)
        {
            if (!string.IsNullOrWhiteSpace(txtUpdataV.Text))
            {
                var result = string.Format("新版本号为：{0}\r\n确定发布此新版本？", txtUpdataV.Text);
                if (MessageBox.Show(result, "提示", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
                {
                    // The second delegate reads txtUpdataV.Text again, so the version sent is
                    // whatever the box holds when the call starts.
                    Connect2WCF.Connect2WCF.RunAsync((sc, ifError) =>
                        {
                            sc.PublishUpdataProductCompleted += new EventHandler<PublishUpdataProductCompletedEventArgs>((x, y) =>
                        {
                            bool error = y.Error != null;
                            if (error)
                            {
                                MessageBox.Show("错啦！" + y.Error);
                                ifError(true);
                                return;
                            }

                            // Handles the result the same way as btnPublish: the three NMessagge
                            // cases show messages, and only success closes the form.
                            switch (y.Result)
                            {
                                case NMessagge.管理员发布失败: MessageBox.Show("发布失败！可能的原因：\r\n1、您当前已不在线；\r\n2、没有发现新版本；"); break;
                                case NMessagge.无发布权限: MessageBox.Show("发布失败！请检查您的权限（仅限管理员）"); break;
                                case NMessagge.管理员发布成功:
                                    MessageBox.Show("发布成功！");
                                    Close();
                                    break;
                            }
                            ifError(false);
                        });
                        }, sc => sc.PublishUpdataProductAsync(Connect2WCF.Connect2WCF.User, txtUpdataV.Text));
                }
            }
        }
    }
}
