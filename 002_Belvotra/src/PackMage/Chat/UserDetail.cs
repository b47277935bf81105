/*
 * Shows one user's details in a read-only form, fetched from the service when the form loads. The
 * Load handler builds an action that subscribes a completion handler on the service client, and
 * the starter lambda issues the async request for the user whose code is in Name. The completion
 * handler fills the text boxes, greys the last-login fields for offline users, adds tooltips and
 * wires the user ID link, with UI updates passed through StaticMethods.InvokeRun against this
 * form. On error or missing permission it shows a message and closes instead.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Chat
{
    public partial class UserDetail : Form
    {
        public UserDetail()
        {
            InitializeComponent();

            //解决窗体闪烁问题
            tlpBasicInfo.SetDoubleBuffered();
            tlpOnlineInfo.SetDoubleBuffered();

            // Name holds the code of the user shown: it is the cache key below and the argument of
            // the service call, so it must be set before the form loads.
            Load += delegate
            {
                // sc is the client the request runs on; ifError is the callback the handler uses
                // to tell RunAsync whether the call failed.
                Action<WcfServiceClient, Action<bool>> action = (sc, ifError) =>
                {
                    sc.GetOnlineUserDetailCompleted += delegate(object x, GetOnlineUserDetailCompletedEventArgs y)
                    {
                        if (y.Error != null)
                        {
                            MessageBox.Show("错啦！" + y.Error);
                            Close();

                            // Report failure only after the form is closed; every other path
                            // reports false.
                            ifError(true);
                            return;
                        }

                        var res = y.Result;

                        // An empty User_ID counts as no permission; that branch closes the form
                        // but still reports ifError(false).
                        if (!string.IsNullOrEmpty(res.User_ID))
                        {
                            // The cached entry for this user supplies the online flag tested
                            // below.
                            var f = CacheChatData._UserData.TryGetValueEx(Name);

                            StaticMethods.InvokeRun(delegate
                            {
                                txtAccount.Text = res.User_Name;
                                txtAddress.Text = res.Address;
                                txtCorpName.Text = res.Company;
                                txtEmail.Text = res.Email;
                                txtHomePage.Text = res.Homepage;
                                txtIP.Text = res.IP;
                                txtJob.Text = res.Job;
                                txtLoginLan.Text = res.Login_Lan;
                                // Login_Time and Register_Date are read through Value, so both
                                // must be present in the result or this line throws.
                                txtLoginTime.Text = res.Login_Time.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                txtName.Text = res.True_Name;
                                txtPhone.Text = res.Mobile;
                                txtPurLan.Text = res.Pur_Lan;
                                txtQQ.Text = res.Online_Contact;
                                txtRegistTime.Text = res.Register_Date.Value.ToString("yyyy-MM-dd HH:mm:ss");
                                txtRight.Text = res.Right_Value.ToString();
                                txtTel.Text = res.Tel;
                                txtUserID.Text = res.User_ID;

                                //如果已经离线，登录IP和使用时间标注为上次的并置灰
                                if (!f.IsOnline && Name != Connect2WCF.Connect2WCF.User.Code1)
                                {
                                    txtIP.Text += " (上次登录IP)";
                                    txtIP.ForeColor = Color.Gray;
                                    txtLoginTime.Text += " (上次使用时间)";
                                    txtLoginTime.ForeColor = Color.Gray;
                                }
                            }, this);

                            // Hide the loading label only after all fields are filled.
                            StaticMethods.InvokeRun(() => lblLoading.Visible = false, this);

                            // Only labels in the basic-info table get a tooltip showing their own
                            // text.
                            foreach (Control con in tlpBasicInfo.Controls)
                            {
                                if (con is Label)
                                {
                                    // Each label gets its own ToolTip instance.
                                    var tmp = new ToolTip();

                                    StaticMethods.InvokeRun(() => tmp.SetToolTip(con, con.Text), this);
                                }
                            }

                            //单击[用户ID]，查看相关内容
                            lblUserID.Click += delegate
                            {
                                // The ID is read from the text box when clicked, so it is the
                                // value filled in above.
                                var userId = txtUserID.Text;


                                CacheChatData.SearchUserResByUserID(userId);

                            };
                        }
                        else
                        {
                            MessageBox.Show("UserDetail警告\n对不起，您不是客服，目前没有此权限");
                            Close();
                        }
                        // Reached by both the success branch and the no-permission branch.
                        ifError(false);
                    };
                };

                // The request passes the logged-in user together with the code of the user to
                // show.
                Connect2WCF.Connect2WCF.RunAsync(action, sc => sc.GetOnlineUserDetailAsync(Connect2WCF.Connect2WCF.User, Name), 1);
            };
        }
    }
}
