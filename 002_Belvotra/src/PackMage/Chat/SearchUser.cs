/*
 * A contact-search dialog that turns the user's input into a list of UserSearchCondition records
 * and sends them to the WCF service, with results shown in a separate SearchUserRes form. The form
 * has two modes, exact lookup by one field or a combined condition search. The mode radio buttons
 * swap which group box is visible. btnOK_Click fills the shared searchData list and sets
 * isExactSear. It then hides this form, opens the result form, and starts an asynchronous
 * GetUserSearchRes call. The call's completion handler captures both values. ShowSingleton keeps a
 * single live instance and recreates it after the form has been closed and disposed.
 */
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 查找联系人
    /// </summary>
    public partial class SearchUser : Form
    {
        /// <summary>
        /// 当前窗体的静态单例
        /// </summary>
        public static SearchUser Singleton;

        /// <summary>
        /// 不带条件查找时提示
        /// </summary>
        private string _NoFilter = "请输入查找条件！";

        /// <summary>
        /// 构造查找条件
        /// </summary>
        private List<UserSearchCondition> searchData = new List<UserSearchCondition>();

        /// <summary>
        /// 当前搜索是精确查找还是关联查找
        /// </summary>
        private bool isExactSear = false;

        /// <summary>
        /// 按条件查找
        /// </summary>
        public SearchUser()
        {
            #region InitializeComponent
            InitializeComponent();
            #endregion

            #region Load
            // Brings group visibility in line with the mode radio and seeds both date ranges to a
            // seven-day span ending today, from now minus six days to now. Combo index 0 is the
            // value btnOK_Click treats as no filter.
            Load += delegate
            {
                if (rbSearchByID.Checked)
                {
                    gbSearchByID.Visible = true;
                    gbSearchAdvance.Visible = false;
                }
                else
                {
                    gbSearchAdvance.Visible = true;
                    gbSearchByID.Visible = false;
                }

                //初始化用户登录时间条件与注册时间条件（以便精确选取时间范围）
                dateTimeLoginFrom.Value = DateTime.Now.AddDays(-6);
                dateTimeLoginTo.Value = DateTime.Now;
                dateTimeRegFrom.Value = DateTime.Now.AddDays(-6);
                dateTimeRegTo.Value = DateTime.Now;

                cbAccountStatus.SelectedIndex = 0;
                cbOnlineStatus.SelectedIndex = 0;
            };
            #endregion

            #region rbSearchByID_CheckedChanged
            // CheckedChanged fires on both the button that loses the check and the one that gains
            // it, so each handler acts only on gaining it. Both group boxes sit at the same
            // location, so exactly one must be visible.
            rbSearchByID.CheckedChanged += delegate
            {
                if (rbSearchByID.Checked)
                {
                    gbSearchByID.Visible = true;
                    gbSearchAdvance.Visible = false;
                }
            };
            #endregion

            #region rbSearchAdvance_CheckedChanged
            rbSearchAdvance.CheckedChanged += delegate
            {
                if (rbSearchAdvance.Checked)
                {
                    gbSearchAdvance.Visible = true;
                    gbSearchByID.Visible = false;
                }
            };
            #endregion

            #region  txtByUserID txtByUserName txtByEmail MouseDown
            // Clicking into a text box selects its radio button, so the box the user is typing in
            // becomes the searched field.
            txtByUserID.MouseDown += delegate
            {
                rbByUserID.Checked = true;
            };
            txtByUserName.MouseDown += delegate
            {
                rbByUserName.Checked = true;
            };
            txtByEmail.MouseDown += delegate
            {
                rbByEmail.Checked = true;
            };
            #endregion

            #region btnCancel_Click
            btnCancel.Click += delegate
            {
                Close();
            };
            #endregion
            
            #region btnOK_Click
            btnOK.Click += new EventHandler(btnOK_Click);
            #endregion
        }

        /// <summary>
        /// 确定按钮事件,产生查找条件,调用窗体显示查找结果
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            //按ID精确查找
            if (rbSearchByID.Checked)
            {
                // The flag is set before validation, so it stays true even when the method returns
                // early.
                isExactSear = true;//当前工作为精确查找
                // The check passes when any of the three boxes has text, whichever radio is
                // checked. The text actually sent comes from the checked radio's box.
                if ((!rbByUserID.Checked && !rbByUserName.Checked && !rbByEmail.Checked) || 
                    (string.IsNullOrWhiteSpace(txtByUserID.Text) && string.IsNullOrWhiteSpace(txtByUserName.Text) && string.IsNullOrWhiteSpace(txtByEmail.Text)))
                {
                    MessageBox.Show(_NoFilter);
                    return;
                }
                // The checked radio picks both the column and the box to read, in the order ID,
                // then name, then email. For example, with rbByUserName checked and "bob" typed,
                // this yields table 0, filter style 1, column "[User_Name]" and condition "bob".
                string[] dest = { rbByUserID.Checked ? "[User_ID]" : rbByUserName.Checked ? "[User_Name]" : "[Email]" };
                string[] source = { rbByUserID.Checked ? txtByUserID.Text : rbByUserName.Checked ? txtByUserName.Text : txtByEmail.Text };

                searchData.Add(ConstructUSC(0, 1, dest[0], source[0]));
            }
            //按条件查找
            else
            {
                isExactSear=false;

                // These one-element arrays are reused as scratch for every condition. ConstructUSC
                // copies the current values into a new object, so later overwrites do not affect
                // conditions already added.
                string[] t_Column = { "" };
                string[] condition = { "" };

                // Text in the "other" box yields one condition on column "*" and skips the three
                // specific fields, which txtAllContain_TextChanged also disables. That handler
                // tests IsNullOrEmpty while this line tests IsNullOrWhiteSpace, so whitespace-only
                // text disables the boxes but still takes the else branch here.
                if (!string.IsNullOrWhiteSpace(txtOtherContain.Text))//任意查找
                {
                    t_Column[0] = "*";
                    condition[0] = txtOtherContain.Text;

                    searchData.Add(ConstructUSC(0, 0, t_Column[0], condition[0]));
                }
                else
                {
                    if (!string.IsNullOrWhiteSpace(txtTrNameContain.Text))
                    {
                        t_Column[0] = "[True_Name]";
                        condition[0] = txtTrNameContain.Text;

                        searchData.Add(ConstructUSC(0, 0, t_Column[0], condition[0]));//NonFilter.
                    }
                    if (!string.IsNullOrWhiteSpace(txtEmailContain.Text))
                    {
                        t_Column[0] = "[Email]";
                        condition[0] = txtEmailContain.Text;

                        searchData.Add(ConstructUSC(0, 0, t_Column[0], condition[0]));//NonFilter.
                    }
                    if (!string.IsNullOrWhiteSpace(txtOnlineContain.Text))
                    {
                        t_Column[0] = "[Online_Contact]";
                        condition[0] = txtOnlineContain.Text;

                        searchData.Add(ConstructUSC(0, 0, t_Column[0], condition[0]));//NonFilter.
                    }
                }
                // The range is packed into one string, "from 00:00:00_to 23:59:59", using filter
                // style 2, so the whole of both end days is included. Picking the same day for
                // both gives that single full day. The date part follows the current culture's
                // short date format.
                if (checkbByRegTime.Checked)
                {
                    t_Column[0] = "[Register_Date]";
                    condition[0] = dateTimeRegFrom.Value.ToShortDateString() + " 00:00:00" + "_" +
                                   dateTimeRegTo.Value.ToShortDateString() + " 23:59:59";

                    searchData.Add(ConstructUSC(0, 2, t_Column[0], condition[0]));//Between
                }
                // Index 1, "当前在线", sends "is not" and index 2 sends "is", on table 1 with filter
                // style 3 and an empty column.
                if (cbOnlineStatus.SelectedIndex != 0)
                {
                    t_Column[0] = "";
                    condition[0] = cbOnlineStatus.SelectedIndex == 1 ? "is not" : "is";
                    searchData.Add(ConstructUSC(1, 3, t_Column[0], condition[0]));//Filter
                }
                if (cbAccountStatus.SelectedIndex != 0)
                {
                    t_Column[0] = "[Flag]";
                    // Index 1 maps to "1", index 2 to "0" and index 3 to "-1", compared against
                    // [Flag].
                    condition[0] = cbAccountStatus.SelectedIndex == 1 ? "1" :
                        cbAccountStatus.SelectedIndex == 2 ? "0" : "-1";
                    searchData.Add(ConstructUSC(0, 1, t_Column[0], condition[0]));//Filter
                }
                // The login IP and login time conditions both use table 2, not the user table 0.
                if (!string.IsNullOrWhiteSpace(txtLoginIP.Text))//登录过的IP
                {
                    t_Column[0] = "IP";
                    condition[0] = txtLoginIP.Text;

                    searchData.Add(ConstructUSC(2, 0, t_Column[0], condition[0]));
                }
                if (checkbByLoginTime.Checked)
                {
                    t_Column[0] = "[Operate_Time]";
                    condition[0] = dateTimeLoginFrom.Value.ToShortDateString() + " 00:00:00" + "_" +
                        dateTimeLoginTo.Value.ToShortDateString() + " 23:59:59";

                    searchData.Add(ConstructUSC(2, 2, t_Column[0], condition[0]));//Between
                }
            }
            // The result form is shown before the query runs and receives the same list instance
            // that is sent to the service.
            Hide();
            SearchUserRes form = new SearchUserRes();
            form.SearchData = searchData;
            form.Show();

            // RunAsync hands in the client, and this action subscribes the completion handler on
            // it. The ifError callback reports success or failure back to RunAsync. The IsDisposed
            // check covers the user closing the result form before the reply arrives.
            Action<WcfServiceClient, Action<bool>> nextAction = delegate(WcfServiceClient sc, Action<bool> ifError)
            {
                sc.GetUserSearchResCompleted += delegate(object a, GetUserSearchResCompletedEventArgs b)
                {
                    // 完成事件
                    bool hasError = b.Error != null;
                    if (hasError)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        ifError(true);
                    }
                    else
                    {
                        if (!form.IsDisposed)
                        {
                            form.TotalRows = b.totalCount;
                            form.IsExactSear = isExactSear;
                            form.RefreshSearchRes(b.Result.ToList(), form.IsExactSear);
                        }
                        ifError(false);
                    }
                };
            };
            // The query passes the current user, the mode flag and the conditions, with fixed
            // arguments 0 and 30. Closing this form afterwards does not stop the handlers, because
            // they captured the result form and the field values.
            Connect2WCF.Connect2WCF.RunAsync(nextAction, sc => sc.GetUserSearchResAsync(Connect2WCF.Connect2WCF.User, isExactSear, searchData.ToArray(), 0, 30), 1);
            Close();
        }

        /// <summary>
        /// Enables or disables the three specific boxes as a group depending on whether the "other"
        /// box has text. The change runs through StaticMethods.InvokeRun against this form.
        /// </summary>
        private void txtAllContain_TextChanged(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(txtOtherContain.Text))
                StaticMethods.InvokeRun(() => { txtEmailContain.Enabled = false; txtTrNameContain.Enabled = false; txtOnlineContain.Enabled = false; }, this);
            else
                StaticMethods.InvokeRun(() => { txtEmailContain.Enabled = true; txtTrNameContain.Enabled = true; txtOnlineContain.Enabled = true; }, this);
        }

        /// <summary>
        /// tableNum, filterStyle, t_column and condition are copied unchanged into the record the
        /// service receives.
        /// </summary>
        private UserSearchCondition ConstructUSC(int tableNum, int filterStyle, string t_column, string condition)
        {
            return new UserSearchCondition
            {
                TableNum = tableNum,
                FilterStyle = filterStyle,
                t_Column = t_column,
                Condition = condition
            };
        }

        /// <summary>
        /// 单例显示窗体
        /// </summary>
        public static void ShowSingleton()
        {
            // Closing the form, through OK or Cancel, disposes it, so the next call builds a fresh
            // instance with an empty searchData list. The foreground call runs only when
            // Setting.SetForegroundWindow has been assigned.
            if (Singleton == null || Singleton.IsDisposed)
                Singleton = new SearchUser();
            if (Singleton.WindowState == FormWindowState.Minimized)
                Singleton.WindowState = FormWindowState.Normal;

            Singleton.Show();

            if (Setting.SetForegroundWindow != null)
                Setting.SetForegroundWindow(Singleton.Handle);
        }
    }
}
