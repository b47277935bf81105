/*
 * Shows pages of user search results from the WCF service in a grid and lets the user page through
 * them, drill into one user, or open a chat. ChangePageClick turns a page number into a skip
 * count, calls GetUserSearchResAsync through Connect2WCF.RunAsync, then stores the returned total
 * in TotalRows and hands the rows to RefreshSearchRes. RefreshSearchRes rebinds the grid, updates
 * the count label and paging links, and picks which CellMouseClick handler is attached. SearchData
 * and IsExactSear must be set before the paging links or btnBack are used. currentPage is shared
 * by the paging links, the ID drill-down and RefreshSearchRes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Chat
{
    public partial class SearchUserRes : Form
    {
        /// <summary>
        /// Total matching rows reported by the service (or set by the caller); RefreshSearchRes
        /// divides it by PageLength to get the page count.
        /// </summary>
        public int TotalRows = 0;
        /// <summary>
        /// Conditions reused by the paging links and btnBack; both call ToArray on it, so it must
        /// be non-null before either is clicked.
        /// </summary>
        public List<UserSearchCondition> SearchData;
        public bool IsExactSear = false;//是否精确查找
        /// <summary>
        /// Used both as the number of rows requested per call and as the divisor for the page
        /// count.
        /// </summary>
        public const int PageLength = 30;//每页条数
        /// <summary>
        /// One-based; the paging links change it before the request is sent, and the count label
        /// shows it.
        /// </summary>
        private int currentPage = 1;//当前页数

        public SearchUserRes()
        {
            InitializeComponent();
            Load += (a, b) => 
            {
                lblMaxNum.Text = string.Format("每页显示{0}条", PageLength);
                // Looked up by the column's Name, so renaming the column in the designer still
                // works here.
                dataGVSearchRes.Columns[registerDateDataGridViewTextBoxColumn.Name].DefaultCellStyle.Format = "yyyy-MM-dd HH:mm:ss";
            };
            btnReturnToSear.Click += (a, b) => //返回查询条件页面
            {
                // The search form is recreated when null or disposed, because a form that has been
                // closed and disposed cannot be shown again.
                Close();
                if (SearchUser.Singleton == null || SearchUser.Singleton.IsDisposed) SearchUser.Singleton = new SearchUser();
                if (Setting.SetForegroundWindow != null) Setting.SetForegroundWindow(SearchUser.Singleton.Handle);
                SearchUser.Singleton.Show();
            };
            btnBack.Click += (a, b) =>
            {
                // Reloads page one of the stored SearchData with the stored IsExactSear, replacing
                // the single-user view opened from an ID click.
                StaticMethods.InvokeRun(() => btnBack.Enabled = false, this);
                ChangePageClick(IsExactSear, SearchData.ToArray(), 1);
            };
            // Each link steps currentPage by one; RefreshSearchRes disables a link at either end,
            // so no bounds check is made here.
            lblPrePage.Click += (a, b) => ChangePageClick(false);
            lblNextPage.Click += (a, b) => ChangePageClick(true);
            dataGVSearchRes.CellMouseEnter += new DataGridViewCellEventHandler(dataGVSearchRes_CellMouseEnter);
            dataGVSearchRes.CellMouseLeave += new DataGridViewCellEventHandler(dataGVSearchRes_CellMouseLeave);
        }
        
        #region 事件
        private void dataGVSearchRes_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, so the cursor changes only over data cells in the ID
            // and chat columns.
            if((e.ColumnIndex == userIDDataGridViewTextBoxColumn.Index || e.ColumnIndex == ColumnChat.Index) && e.RowIndex != -1) dataGVSearchRes.Cursor = Cursors.Default;
        }

        private void dataGVSearchRes_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            if((e.ColumnIndex == userIDDataGridViewTextBoxColumn.Index || e.ColumnIndex == ColumnChat.Index) && e.RowIndex != -1) dataGVSearchRes.Cursor = Cursors.Hand;
        }

        private void dataGVSearchRes_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Replaces the grid with an exact search on [User_ID] for the clicked ID. Because that
            // search is exact, RefreshSearchRes then attaches the box-analysis handler in place of
            // this one.
            if (e.ColumnIndex == userIDDataGridViewTextBoxColumn.Index && e.RowIndex != -1) //查询ID绑定的用户资料
            {
                string userId = dataGVSearchRes[e.ColumnIndex, e.RowIndex].Value.ToString();

                currentPage = 1;//回到第一页
                UserSearchCondition[] ops = { new UserSearchCondition() { FilterStyle = 1, TableNum = 0, t_Column = "[User_ID]", Condition = userId } };
                ChangePageClick(true, ops, 1);
                StaticMethods.InvokeRun(() => 
                {
                    btnBack.Enabled = true;//激活返回按钮
                    dataGVSearchRes.Cursor = Cursors.Default;//恢复光标默认
                }, this);
            }

            if (e.ColumnIndex == ColumnChat.Index && e.RowIndex != -1) //聊天
            {
                string id = dataGVSearchRes[this.userIDDataGridViewTextBoxColumn.Name, e.RowIndex].Value.ToString();
                OpenChatForm(id);
            }
        }

        /// <summary>
        /// 点击查看用户盒型使用分析
        /// </summary>
        private void dataGVSearchRes_CellMouseClick_LoadBoxAna(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Attached only after exact-search results, such as the single-user view. Clicking an
            // ID opens a UserLoadBox dialog filled with that user's box-use data, limited by
            // CacheChatData._BoxAnaLmtDate.
            if (e.ColumnIndex == userIDDataGridViewTextBoxColumn.Index && e.RowIndex != -1) //查询ID绑定的用户盒型使用分析
            {
                string userID = dataGVSearchRes[e.ColumnIndex, e.RowIndex].Value.ToString();
                UserLoadBox form = new UserLoadBox();
                form.Text = userID + "的盒型使用分析";
                form.Name = userID;
                Connect2WCF.Connect2WCF.RunAsync(
                    (sc, ifError) =>
                    {
                        sc.GetBoxUseDataByUserCompleted += (a, b) =>
                        {
                            bool error = b.Error != null;
                            if (error)
                            {
                                MessageBox.Show("错啦！" + b.Error);
                                ifError(true);
                            }
                            else
                            {
                                if (!form.IsDisposed)
                                {
                                    // The whole result arrives in one call, so its length is the
                                    // dialog's total.
                                    form.TotalRows = b.Result.Length;
                                    form.RefreshSearchRes(b.Result.ToList());
                                    form.ShowDialog();
                                }
                                ifError(false);
                            }
                        };
                    }, (sc) => { sc.GetBoxUseDataByUserAsync(Connect2WCF.Connect2WCF.User, CacheChatData._BoxAnaLmtDate, userID); }, 1);
            }

            if (e.ColumnIndex == ColumnChat.Index && e.RowIndex != -1) //聊天
            {
                string id = dataGVSearchRes[userIDDataGridViewTextBoxColumn.Name, e.RowIndex].Value.ToString();
                OpenChatForm(id);
            }
        }

        #endregion

        #region 方法
        private void OpenChatForm(string id)
        {
            // Chat is refused when the ID equals the signed-in user's Code1.
            if (id == Connect2WCF.Connect2WCF.User.Code1) MessageBox.Show("不能和自己聊天");
            else
            {
                // Stops the pending-message flash for this user before the dialog opens.
                List.Singleton.UnFlashPicture(id); //待消息取消闪动
                var dia = CacheChatData.GenerateSingleDialog(id);

                dia.ShowEx();
            }
        }

        /// <summary>
        /// 由查询结果翻页
        /// </summary>
        private void ChangePageClick(bool isAdd)
        {
            // Example: on page 2, the previous-page link sets currentPage to 1 and requests rows
            // from skip 0.
            currentPage = isAdd ? currentPage + 1 : currentPage - 1;
            ChangePageClick(IsExactSear, SearchData.ToArray(), currentPage);
        }

        private void ChangePageClick(bool isES, UserSearchCondition[] data, int currPage)
        {
            if (currPage < 1) MessageBox.Show("ChangePageClick出错啦！");
            // Both links are disabled while the request is pending, so the page cannot be changed
            // again until RefreshSearchRes re-enables them.
            StaticMethods.InvokeRun(() =>
            {
                lblLoading.Text = "正在获取数据...";
                lblCount.Text = "";
                lblNextPage.Enabled = false;
                lblPrePage.Enabled = false;
            }, this);
            // Example: page 3 gives skipNum 60, so with PageLength 30 the service returns rows 61
            // to 90.
            int skipNum = (currPage - 1) * PageLength;
            Connect2WCF.Connect2WCF.RunAsync(
                (sc, ifError) =>
                {
                    // The completion handler is attached in the first callback and the call is
                    // started in the second. ifError reports success or failure back to RunAsync.
                    sc.GetUserSearchResCompleted += (a, b) =>
                    {
                        bool error = b.Error != null;
                        if (error)
                        {
                            MessageBox.Show("错啦！" + b.Error);
                            ifError(true);
                        }
                        else
                        {
                            // This is the server-side total, not the length of this page, so the
                            // page count covers all results.
                            TotalRows = b.totalCount;
                            RefreshSearchRes(b.Result.ToList(), isES);
                            ifError(false);
                        }
                    };
                }, (sc) =>
                {
                    sc.GetUserSearchResAsync(Connect2WCF.Connect2WCF.User, isES, data, skipNum, PageLength);
                }, 1);
        }

        //添加CellMouseClick的事件（包含loadBox的分析）
        private void AddCellMouseEvent(bool notES)
        {
            // Both handlers are removed before one is added, so exactly one is attached however
            // many times results refresh. Removing a handler that was never added does nothing.
            dataGVSearchRes.CellMouseClick -= new DataGridViewCellMouseEventHandler(dataGVSearchRes_CellMouseClick);
            dataGVSearchRes.CellMouseClick -= new DataGridViewCellMouseEventHandler(dataGVSearchRes_CellMouseClick_LoadBoxAna);
            if (notES)
                dataGVSearchRes.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGVSearchRes_CellMouseClick);
            else
                dataGVSearchRes.CellMouseClick += new DataGridViewCellMouseEventHandler(dataGVSearchRes_CellMouseClick_LoadBoxAna);
        }
        #endregion

        #region 刷新查询结果
        public void RefreshSearchRes(List<SearchResultData> data, bool isExactSear)
        {
            StaticMethods.InvokeRun(() => dataGVSearchRes.DataSource = new BindingCollection<SearchResultData>(data), this);
            // Ceiling division: 61 rows gives (61+29)/30 = 3 pages. 0 rows gives 0 pages, so both
            // links end up disabled.
            int pages = (TotalRows + PageLength - 1) / PageLength;

            StaticMethods.InvokeRun(() => 
            {
                lblLoading.Text = "查询完成！";
                lblCount.Text = string.Format("总共{0}条，当前{1}/{2}页", TotalRows, currentPage, pages);

                // Results open the form maximized so that all the grid columns are visible.
                if (WindowState != FormWindowState.Maximized) WindowState = FormWindowState.Maximized;
            }, this);
            if (currentPage < pages) StaticMethods.InvokeRun(() => lblNextPage.Enabled = true, this);
            else StaticMethods.InvokeRun(() => lblNextPage.Enabled = false, this);

            if (currentPage > 1) StaticMethods.InvokeRun(() => lblPrePage.Enabled = true, this);
            else StaticMethods.InvokeRun(() => lblPrePage.Enabled = false, this);
            // Non-exact results get the drill-down and chat handler. Exact results get the
            // box-analysis and chat handler.
            StaticMethods.InvokeRun(() => AddCellMouseEvent(!isExactSear), this);
        }
        #endregion
    }
}
