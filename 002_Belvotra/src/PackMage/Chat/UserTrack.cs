/*
 * A reporting form with two jobs: it lists order-placing users in a filtered, paged grid, and it
 * traces one user's history as a chart plus three detail lists. Entering or clicking a user ID
 * sets _userID and fetches that user's track records over WCF, then caches them and converts them
 * into chart items. That same step then starts three more calls for orders, paid boxes and
 * charge-box usage, all keyed by _userID. Every request disables the main buttons through
 * EnableControl first and enables them again when the reply arrives, and data is shown only when
 * the server's result equals NMessagge.Msg10. The constructor is private, so the form is opened
 * through ShowSingleTon.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Common;
using System.Text.RegularExpressions;
using Belvotra.PackMage.MultiLanguage;

namespace Belvotra.PackMage.Chat
{
    public partial class UserTrack : Form
    {
        #region 字段

        /// <summary>
        /// Set only by btnCheck_Click; the order, paid-box, charge-box and operation-log requests
        /// all send this value, so they describe whichever user was last checked.
        /// </summary>
        private string _userID;
        /// <summary>
        /// Raw track rows from the last successful check; Event_OperateClick reads its registration
        /// and first-order times from here.
        /// </summary>
        private List<F_Get_UseTrackResult> _trackDataCache;

        /// <summary>
        /// One-based page numbers once a list is loaded; they start at 0 and are set to 1 by
        /// Event_PayedBoxesClick and btnGetList_Click before the first request.
        /// </summary>
        private int _currBoxPage = 0;
        private int _currClientPage = 0;
        /// <summary>
        /// Page sizes sent to the server and used for page-count arithmetic; the client value also
        /// doubles as the track code 40 in Event_OperateClick.
        /// </summary>
        private const int _boxNumPerPage = 50;
        private const int _clientNumPerPage = 40; 

        #endregion

        #region 窗口实例

        /// <summary>
        /// Holds the only live instance handed out by ShowSingleTon; it is replaced once the form
        /// has been disposed.
        /// </summary>
        private static UserTrack SingleTon;
 
        #endregion

        #region 构造函数

        private UserTrack()
        {
            InitializeComponent(); 
            // The designer leaves the note box with its default border; it is removed here so the
            // text blends into the yellow description panel.
            txtNote.BorderStyle = BorderStyle.None;
            // The chart's own event is adapted to the plain EventHandler signature, so clicking
            // the pre-order usage period opens the operation log directly.
            chartTrack.UseBeforeOrderClick += (a, b) => Event_OperateClick(a, EventArgs.Empty);
            btnBoxDetail.Click += Event_PayedBoxesClick;
            // The link is changed first and the page is reloaded afterwards; ViewBoxesClick shows
            // an error for any page below 1.
            lblBoxPrePage.Click += (a, b) => { _currBoxPage--; ViewBoxesClick(); };
            lblBoxNextPage.Click += (a, b) => { _currBoxPage++; ViewBoxesClick(); };
            // While the ID box has focus, pressing Enter clicks btnCheck; losing focus removes
            // that so Enter does nothing elsewhere on the form.
            txtUserID.GotFocus += (a, b) => this.AcceptButton = btnCheck;
            txtUserID.LostFocus += (a, b) => this.AcceptButton = null;
            chkTimeFilter.Click += (a, b) => 
            {
                // One checkbox state drives all three filter inputs at once; Load starts the combo
                // disabled to match the unchecked box.
                dateFrom.Enabled = cboTimeStyle.Enabled = dateTo.Enabled = chkTimeFilter.Checked;
                // On first use no item is selected, so index 0 (order time) becomes the default;
                // ViewClientsClick reads index 0 as "filter by order time".
                if (cboTimeStyle.SelectedIndex == -1)
                    cboTimeStyle.SelectedIndex = 0;
            };
            btnGetList.Click += btnGetList_Click;
            // Same decrement-or-increment-then-reload pattern as the box links, applied to the
            // client grid's page counter.
            lblClientPrePage.Click += (a, b) => { _currClientPage--; ViewClientsClick(); };
            lblClientNextPage.Click += (a, b) => { _currClientPage++; ViewClientsClick(); };
            dgvData.CellMouseClick += dgvData_CellMouseClick;
            btnCheck.Click += btnCheck_Click;
            this.dgvData.ExportClick += dgvData_ExportClick;
            dgvData.CellFormatting += dgvData_CellFormatting;
            Load += (a, b) => 
            {
                // Page-size captions are filled from the constants so that the text and the
                // requested size always agree (50 boxes, 40 users).
                lblBoxTotal.Text = string.Format("每页显示{0}个盒型数据", _boxNumPerPage);
                lblClientTotal.Text = string.Format("每页显示{0}个用户数据", _clientNumPerPage);
                // The From picker defaults to seven days before today, at midnight; To keeps the
                // designer default of the current date.
                dateFrom.Value = DateTime.Now.Date.AddDays(-7);
                cboTimeStyle.Enabled = false;
                // These five bound columns hold date values; a "yyyy-MM-dd" format shows them as
                // dates only. Other columns are formatted in dgvData_CellFormatting.
                new List<string> 
                { 
                    "registerDateDataGridViewTextBoxColumn", 
                    "firstLoginDataGridViewTextBoxColumn",
                    "lastLoginDataGridViewTextBoxColumn",
                    "lastActiveOrderTimeDataGridViewTextBoxColumn",
                    "disablingLastTimeDataGridViewTextBoxColumn"
                }.ForEach(x => dgvData.Columns[x].DefaultCellStyle.Format = "yyyy-MM-dd");

                // The pairs 3,3 / 6,7 / 13,6 line up with designer column positions 3–5 (register
                // and login dates), 6–12 (order figures through the expiry time) and 13–18 (login
                // count through the first-pay gap), and these titles name those three groups.
                dgvData.AddSpanHeader(3, 3, "基本信息");
                dgvData.AddSpanHeader(6, 7, "所有下单数据统计");
                dgvData.AddSpanHeader(13, 6, "首次登录至首次付款订单期间");
                // The header row is set to 50 pixels tall, using the box page-size constant as the
                // number.
                dgvData.ColumnHeadersHeight = _boxNumPerPage;
            }; 
        }

        #endregion
 
        #region 事件

        /// <summary>
        /// Shows the description panel for a pre-order usage item. It hides the box-permission
        /// button and rewires btnDataDetail to open the operation log. The old note text is kept
        /// when the item has no note.
        /// </summary>
        void chartTrack_UseBeforeOrderClick(object sender, UserTrackEventArgs e)
        {
            TrackItem item = e.Item;
            if (null == item)
                return;
            if (panDesc.Visible == false)
                panDesc.Visible = true;
            if (!string.IsNullOrWhiteSpace(item.Note))
                txtNote.Text = item.Note;
            if (btnBoxDetail.Visible)
                btnBoxDetail.Visible = false;
            btnDataDetail.Text = "查看操作明细";
            // Both handlers are removed before one is added, so repeated clicks never stack
            // subscriptions and the button always has exactly one action.
            btnDataDetail.Click -= Event_OperateClick;
            btnDataDetail.Click -= Event_OrdersClick;
            btnDataDetail.Click += Event_OperateClick;
        }

        /// <summary>
        /// Counterpart for an order-summary item: it shows the box-permission button and points
        /// btnDataDetail at the order list instead of the operation log.
        /// </summary>
        void chartTrack_OrderAnalyseClick(object sender, UserTrackEventArgs e)
        {
            TrackItem item = e.Item;
            if (null == item)
                return;
            if (panDesc.Visible == false)
                panDesc.Visible = true;
            if (!string.IsNullOrWhiteSpace(item.Note))
                txtNote.Text = item.Note;
            if (!btnBoxDetail.Visible)
                btnBoxDetail.Visible = true;
            btnDataDetail.Text = "查看订单明细";
            btnDataDetail.Click -= Event_OperateClick;
            btnDataDetail.Click -= Event_OrdersClick;
            btnDataDetail.Click += Event_OrdersClick;
        }

        /// <summary>
        /// Opens the operation-log window for the span from registration (code 10) to the record
        /// whose code equals _clientNumPerPage, which is 40, the code the track parser treats as
        /// the first order. Nothing opens if either record or either time is missing.
        /// </summary>
        private void Event_OperateClick(object sender, EventArgs e)
        {
            var reg = _trackDataCache.FirstOrDefault(x => x.code == 10);
            var last = _trackDataCache.FirstOrDefault(x => x.code == _clientNumPerPage);
            if (null == reg || null == last || !reg.occurTime.HasValue || !last.occurTime.HasValue)
                return;
            DateTime start = reg.occurTime.Value;
            DateTime end = last.occurTime.Value;
            OprLogAnalyse.ShowSingleTon(this.MdiParent, _userID, start, end);
        }

        /// <summary>
        /// Fetches all orders for _userID and fills listOrders. The reply handler is attached
        /// inside doWork, before the async call is issued, so the completion cannot be missed.
        /// </summary>
        private void Event_OrdersClick(object sender, EventArgs e)
        {
            if (tbcData.Visible == false)
                tbcData.Visible = true;
            EnableControl(false);

            Action<WcfServiceClient, Action<bool>> doWork = (sc, ifError) =>
            {
                sc.GetOrdersListByUserIDCompleted += (a, b) =>
                {
                    // A transport-level error is the only case that passes true to ifError. Server
                    // rejections and successes both pass false once handled.
                    if (null != b.Error)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(
                            () => EnableControl(true), this);
                        ifError(true);
                    }
                    else
                    {
                        // Any result other than Msg10 is handed to ChatEx.DealWithMsgFromServer,
                        // and no list is filled.
                        if (b.Result != NMessagge.Msg10)
                        {
                            ChatEx.DealWithMsgFromServer(b.Result,"");
                            StaticMethods.InvokeRun(
                                () => EnableControl(true), this);
                            ifError(false);
                        }
                        else
                        {
                            try
                            {
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        // b.data is copied into a List before it is handed to
                                        // FillOrdersData, which needs list semantics for its
                                        // grouping queries.
                                        FillOrdersData(b.data.ToList());
                                        EnableControl(true);
                                    }, this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            ifError(false);
                        }
                    }
                };
            }; 
            Connect2WCF.Connect2WCF.RunAsync(doWork,
                sc => sc.GetOrdersListByUserIDAsync(Connect2WCF.Connect2WCF.User, _userID), 1);
        }

        /// <summary>
        /// Resets box paging to page 1 and reloads, so a new user always starts at the first page
        /// of paid boxes.
        /// </summary>
        private void Event_PayedBoxesClick(object sender, EventArgs e)
        {
            if (tbcData.Visible == false)
                tbcData.Visible = true;
            _currBoxPage = 1;
            ViewBoxesClick(); 
        }

        /// <summary>
        /// Loads per-box usage counts for the paid boxes of _userID into listChargeBoxUse. Error
        /// handling follows the same pattern as the order request.
        /// </summary>
        private void Event_ChargeBoxUseAnaClick(object sender, EventArgs e)
        {
            if (tbcData.Visible == false)
                tbcData.Visible = true;
            EnableControl(false);

            Action<WcfServiceClient, Action<bool>> doWork = (sc, ifError) =>
            {
                sc.GetChargeBoxUseByUserIDCompleted += (a, b) =>
                {
                    if (null != b.Error)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(
                            () => EnableControl(true), this);
                        ifError(true);
                    }
                    else
                    {
                        if (b.Result != NMessagge.Msg10)
                        {
                            ChatEx.DealWithMsgFromServer(b.Result,"");
                            StaticMethods.InvokeRun(
                                () => EnableControl(true), this);
                            ifError(false);
                        }
                        else
                        {
                            try
                            {
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        FillChargeBoxUseAna(b.data.ToList());
                                        EnableControl(true);
                                    }, this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            ifError(false);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(doWork,
                sc => sc.GetChargeBoxUseByUserIDAsync(Connect2WCF.Connect2WCF.User, _userID), 1);
        }

        /// <summary>
        /// A new search always restarts at page 1 so the current filters are applied from the
        /// beginning.
        /// </summary>
        private void btnGetList_Click(object sender, EventArgs e)
        {
            _currClientPage = 1;
            ViewClientsClick(); 
        }

        /// <summary>
        /// Entry point for tracing one user. A blank or whitespace ID is ignored; otherwise the ID
        /// becomes _userID for every follow-up request.
        /// </summary>
        private void btnCheck_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrWhiteSpace(txtUserID.Text))
                return;
            _userID = txtUserID.Text;
            EnableControl(false);

            Action<WcfServiceClient, Action<bool>> doWork = (sc, ifError) =>
            {
                sc.GetUseTrackByUserIDCompleted += (a, b) =>
                {
                    if (null != b.Error)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(
                            () => EnableControl(true), this);
                        ifError(true);
                    }
                    else
                    {
                        if (b.Result != NMessagge.Msg10)
                        {
                            ChatEx.DealWithMsgFromServer(b.Result,"");
                            StaticMethods.InvokeRun(
                                () => EnableControl(true), this);
                            ifError(false);
                        }
                        else
                        {
                            try
                            {
                                var datas = new List<TrackItem>();
                                // The raw rows are cached before conversion so Event_OperateClick
                                // can later find the registration and first-order timestamps.
                                _trackDataCache = b.data.ToList();
                                foreach (var item in b.data)
                                {
                                    // Each row starts as a registration time point. The branches
                                    // below overwrite shape, style and label by code, and rows
                                    // with an unknown code produce no chart item.
                                    var sharp = TrackSharp.TimePoint;
                                    var style = TrackStyle.Regist;
                                    string time = string.Empty;
                                    string desc = "注册";
                                    string note = string.Empty;
                                    // Point events (10, 20, 40, 60) are added only when they carry
                                    // a time; a missing time drops that milestone from the chart.
                                    if (item.code == 10)
                                    {
                                        if (item.occurTime.HasValue)
                                        {
                                            time = item.occurTime.Value.ToString("yyyy.MM.dd");
                                            datas.Add(new TrackItem(sharp, style, time, desc, note));
                                        }
                                    }
                                    else if (item.code == 20)
                                    {
                                        style = TrackStyle.FirstLogin;
                                        desc = "首次登录";
                                        if (item.occurTime.HasValue)
                                        {
                                            time = item.occurTime.Value.ToString("yyyy.MM.dd");
                                            datas.Add(new TrackItem(sharp, style, time, desc, note));
                                        }
                                    }
                                    else if (item.code == 30)
                                    {
                                        style = TrackStyle.UseB4Order;
                                        sharp = TrackSharp.TimePeriod;
                                        desc = "购买前试用";
                                        if (!string.IsNullOrWhiteSpace(item.note))
                                        {
                                            // Code 30 notes are "usageSeconds,loginCount". For
                                            // example "7200,4" gives 4 logins, a total of 2小时 and
                                            // an average of 7200/4 = 1800 s, which is 30分钟. A zero
                                            // login count yields an average of 0 instead of
                                            // dividing by zero.
                                            string[] ns = item.note.Split(new char[] { ',' });
                                            if (ns.Length == 2)
                                            {
                                                int loginTime = 0;
                                                int testTime = 0;
                                                int aveTime = 0;
                                                int.TryParse(ns[0], out testTime);
                                                int.TryParse(ns[1],out loginTime);
                                                aveTime = loginTime == 0 ? 0 : testTime / loginTime;
                                                note = string.Format("注册到购买期间：\r\n登录次数：{0}次\r\n总使用时长：{1}\r\n平均时长：{2}", 
                                                    loginTime.ToString(),ToHourAndMinu(testTime),ToHourAndMinu(aveTime));
                                                datas.Add(new TrackItem(sharp, style, time, desc, note));
                                            }
                                        }
                                    }
                                    else if (item.code == 40)
                                    {
                                        style = TrackStyle.FirstOrder;
                                        // A note of exactly "1" marks the first order as paid; any
                                        // other value appends the unpaid suffix.
                                        desc = "首次下单" + (item.note == "1" ? "" : "(未支付)");
                                        if (item.occurTime.HasValue)
                                        {
                                            time = item.occurTime.Value.ToString("yyyy.MM.dd");
                                            datas.Add(new TrackItem(sharp, style, time, desc, note));
                                        }
                                    }
                                    else if (item.code == 50)
                                    {
                                        style = TrackStyle.Orders;
                                        sharp = TrackSharp.TimePeriod;
                                        desc = "订单情况"; 
                                        if (!string.IsNullOrWhiteSpace(item.note))
                                        {

                                            // Code 50 notes are "orders,paidOrders,paidSolutions",
                                            // e.g. "5,3,2". Any other number of fields drops the
                                            // item, and unparsable fields count as 0.
                                            string[] ns = item.note.Split(new char[] { ',' });
                                            if (ns.Length == 3)
                                            {
                                                int ord = 0;
                                                int pay = 0;
                                                int sol = 0;
                                                int.TryParse(ns[0], out ord);
                                                int.TryParse(ns[1], out pay);
                                                int.TryParse(ns[2], out sol);
                                                note = string.Format("订单情况：\r\n订单总数：{0}单\r\n付费订单数：{1}单\r\n付费方案数：{2}个",ord,pay,sol);
                                                datas.Add(new TrackItem(sharp, style, time, desc, note));
                                            }
                                        }
                                    }
                                    else if (item.code == 60)
                                    {
                                        style = TrackStyle.LastLogin;
                                        desc = "最后登录";
                                        if (item.occurTime.HasValue)
                                        {
                                            time = item.occurTime.Value.ToString("yyyy.MM.dd");
                                            datas.Add(new TrackItem(sharp, style, time, desc, note));
                                        }
                                    }
                                }
                                // After the chart is rebuilt, the stale panel and detail tabs are
                                // hidden, the orders tab is selected, and the three detail loaders
                                // start in parallel; each of those loaders makes tbcData visible
                                // again.
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        EnableControl(true);
                                        chartTrack.Items = datas;
                                        if (panDesc.Visible)
                                            panDesc.Visible = false;
                                        if (tbcData.Visible)
                                            tbcData.Visible = false;
                                        tbcData.SelectTab(tbpOrders);
                                        Event_OrdersClick(null, EventArgs.Empty);
                                        Event_PayedBoxesClick(null,EventArgs.Empty);
                                        Event_ChargeBoxUseAnaClick(null,EventArgs.Empty);
                                    }, this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            ifError(false);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(doWork,
                sc => sc.GetUseTrackByUserIDAsync(Connect2WCF.Connect2WCF.User, _userID), 1);

        }

        /// <summary>
        /// Clicking a user ID link in the grid jumps to the single-user tab and runs the same check
        /// as the button, through PerformClick.
        /// </summary>
        private void dgvData_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header clicks report -1 for the row or column, so they are ignored.
            if (e.ColumnIndex < 0 || e.RowIndex < 0)
                return;
            if (dgvData.Columns[e.ColumnIndex].Name == "col_UserID")
            {
                string user = dgvData[e.ColumnIndex, e.RowIndex].Value as string;
                if (string.IsNullOrWhiteSpace(user))
                    return;
                this.tabContent.SelectTab("tabPage2");
                this.txtUserID.Text = user;
                this.btnCheck.PerformClick();
            }
        }

        /// <summary>
        /// Exports the grid to Excel. Row 0 of the array holds the header texts and row j+1 holds
        /// grid row j. FormattedValue is used so that the custom texts from dgvData_CellFormatting
        /// (day gaps, "paid / total") are what gets saved.
        /// </summary>
        void dgvData_ExportClick(object sender, EventArgs e)
        {
            string[,] data = new string[dgvData.Rows.Count + 1, dgvData.Columns.Count];
            for (int i = 0; i < dgvData.Columns.Count; i++)
            {
                data[0, i] = dgvData.Columns[i].HeaderText;
            }
            for (int i = 0; i < dgvData.Columns.Count; i++)
            {
                for (int j = 0; j < dgvData.Rows.Count; j++)
                {
                    data[j + 1, i] = dgvData[i, j].FormattedValue?.ToString() ?? "";
                }
            }
            // With no rows there is nothing to save, so the dialog is never shown.
            if (!(dgvData.Rows.Count > 0))
                return;

            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = "Excel 2003(*.xls)|*.xls|Excel 2007(*.xlsx)|*.xlsx";
            sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

            if (sfd.ShowDialog() == DialogResult.Cancel)
                return;
            MessageBox.Show(ExcelCenter.SaveDataToExcelByConn(sfd.FileName, data, false, "DataOutput") ? "保存成功" : "保存失败");
        }

        /// <summary>
        /// Replaces the displayed value of two computed columns using the bound P_Get_Client_List
        /// row; the underlying data is not changed.
        /// </summary>
        void dgvData_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (dgvData.Columns[e.ColumnIndex].Name == "FirstPayDate")
            {
                var data = dgvData.Rows[e.RowIndex].DataBoundItem as P_Get_Client_List;
                if (null == data)
                    return;
                // Example: a first login of 1 March and a first pay of 11 March 10:00 gives 10.4
                // days, which is truncated to "10天". No pay date gives "无单", and a pay date
                // without a login gives "未登录".
                string str = "0";
                if (!data.FirstPayDate.HasValue)
                    str = "无单";
                else if (!data.FirstLogin.HasValue)
                    str = "未登录";
                else
                    str = ((int)(data.FirstPayDate.Value - data.FirstLogin.Value).TotalDays).ToString() + "天";
                e.Value = str;
            }
            else if (dgvData.Columns[e.ColumnIndex].Name == "orderNumDataGridViewTextBoxColumn")
            {
                var data = dgvData.Rows[e.RowIndex].DataBoundItem as P_Get_Client_List;
                if (null == data)
                    return;
                // The order column shows paid over total, e.g. "2 / 5", taken from ActiveOrderNum
                // and OrderNum.
                e.Value = string.Format("{0} / {1}",data.ActiveOrderNum,data.OrderNum);
            }
        }

        #endregion

        #region 方法

        /// <summary>
        /// Requests one page of paid boxes for _userID. It skips (_currBoxPage − 1) × 50 rows; page
        /// 3, for example, skips 100 and asks for 50.
        /// </summary>
        private void ViewBoxesClick()
        {
            EnableControl(false);

            if (_currBoxPage < 1)
            {
                MessageBox.Show("错啦！");
                return;
            }
            // The page caption and both links are cleared while the request is in flight, so the
            // user cannot page again until the reply sets them.
            lblBoxPage.Text = "";
            lblBoxNextPage.Enabled = false;
            lblBoxPrePage.Enabled = false;

            int skipNum = (_currBoxPage - 1) * _boxNumPerPage;
            Action<WcfServiceClient, Action<bool>> doWork = (sc, ifError) =>
            {
                sc.GetPayedBoxesByUserIDCompleted += (a, b) =>
                {
                    if (null != b.Error)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(
                            () => EnableControl(true), this);
                        ifError(true);
                    }
                    else
                    {
                        if (b.Result != NMessagge.Msg10)
                        {
                            ChatEx.DealWithMsgFromServer(b.Result,"");
                            StaticMethods.InvokeRun(
                                () => EnableControl(true), this);
                            ifError(false);
                        }
                        else
                        {
                            try
                            {
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        FillBoxesData(b.data.ToList());
                                        EnableControl(true);
                                    }, this);
                                int totalbox = b.totalCount;
                                // Ceiling division gives the page count: 101 boxes → (101 + 49) /
                                // 50 = 3 pages, 100 boxes → 2 pages, and 0 boxes → 0 pages, in
                                // which case Next stays disabled.
                                int pages = ((totalbox + _boxNumPerPage - 1) / _boxNumPerPage);
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        lblBoxPage.Text = string.Format("总共{0}个盒型，当前{1}/{2}页", totalbox, _currBoxPage, pages);
                                    }, this);
                                // Next is offered only before the last page and Previous only
                                // after the first, so the links never step outside the range
                                // 1..pages.
                                if (_currBoxPage < pages)
                                    StaticMethods.InvokeRun(
                                        () => lblBoxNextPage.Enabled = true, this);
                                else
                                    StaticMethods.InvokeRun(
                                        () => lblBoxNextPage.Enabled = false, this);
                                if (_currBoxPage > 1)
                                    StaticMethods.InvokeRun(
                                        () => lblBoxPrePage.Enabled = true, this);
                                else
                                    StaticMethods.InvokeRun(
                                        () => lblBoxPrePage.Enabled = false, this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            ifError(false);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(doWork,
                sc => sc.GetPayedBoxesByUserIDAsync(Connect2WCF.Connect2WCF.User, _userID, skipNum, _boxNumPerPage), 1);
        }

        /// <summary>
        /// Requests one page of order-placing users with the current filters. Unlike the box
        /// request, the page number itself is sent here along with the page size of 40, not a skip
        /// count.
        /// </summary>
        private void ViewClientsClick()
        {
            EnableControl(false);

            if (_currClientPage < 1)
            {
                MessageBox.Show("错啦！");
                return;
            }
            lblClientPage.Text = "";
            lblClientNextPage.Enabled = false;
            lblClientPrePage.Enabled = false;

            // null asks for all users; false asks for those with unpaid orders only, true for
            // those who paid.
            bool? payOrNot = null;
            if (rdoNotPayOrders.Checked)
                payOrNot = false;
            else if (rdoPayOrders.Checked)
                payOrNot = true;
            // The language filter travels as a comparison fragment string, "='zh'" or "<>'zh'", or
            // null for no filter.
            string langWhere = null;
            if (rdoLangZh.Checked)
                langWhere = "='zh'";
            else if (rdoLangNotZh.Checked)
                langWhere = "<>'zh'";

            // With the time filter off, both bounds stay null and the order-time flag stays true.
            // When it is on, combo index 0 means order time and index 1 means registration time.
            bool timeByOrderOrRegist = true;
            DateTime? timeFrom = null;
            DateTime? timeTo = null;
            if (chkTimeFilter.Checked)
            {
                timeByOrderOrRegist = cboTimeStyle.SelectedIndex == 0;
                timeFrom = dateFrom.Value;
                timeTo = dateTo.Value;
            }

            Action<WcfServiceClient, Action<bool>> doWork = (sc, ifError) =>
            {
                sc.GetOrderUsersListCompleted += (a, b) =>
                {
                    if (null != b.Error)
                    {
                        MessageBox.Show("错啦！" + b.Error);
                        StaticMethods.InvokeRun(
                            () => EnableControl(true), this);
                        ifError(true);
                    }
                    else
                    {
                        if (b.Result != NMessagge.Msg10)
                        {
                            ChatEx.DealWithMsgFromServer(b.Result,"");
                            StaticMethods.InvokeRun(
                                () => EnableControl(true), this);
                            ifError(false);
                        }
                        else
                        {
                            try
                            {
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        FillClientsData(b.data.ToList());
                                        EnableControl(true);
                                    }, this);
                                int total = b.totalCount;
                                // Same ceiling division with 40 per page: 81 users → (81 + 39) /
                                // 40 = 3 pages.
                                int pages = ((total + _clientNumPerPage - 1) / _clientNumPerPage);
                                StaticMethods.InvokeRun(
                                    () =>
                                    {
                                        lblClientPage.Text = string.Format("总共{0}个用户，当前{1}/{2}页", total, _currClientPage, pages);
                                    }, this);
                                if (_currClientPage < pages)
                                    StaticMethods.InvokeRun(
                                        () => lblClientNextPage.Enabled = true, this);
                                else
                                    StaticMethods.InvokeRun(
                                        () => lblClientNextPage.Enabled = false, this);
                                if (_currClientPage > 1)
                                    StaticMethods.InvokeRun(
                                        () => lblClientPrePage.Enabled = true, this);
                                else
                                    StaticMethods.InvokeRun(
                                        () => lblClientPrePage.Enabled = false, this);
                            }
                            catch (Exception ex)
                            {
                                MessageBox.Show(ex.Message);
                            }
                            ifError(false);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(doWork,
                sc => sc.GetOrderUsersListAsync(Connect2WCF.Connect2WCF.User, payOrNot, timeByOrderOrRegist, timeFrom, timeTo, _clientNumPerPage, _currClientPage, langWhere), 1);
        }

        /// <summary>
        /// Toggles the four buttons that start server requests. The paging links are handled
        /// separately by the loaders.
        /// </summary>
        private void EnableControl(bool enable)
        {
            btnBoxDetail.Enabled = enable;
            btnCheck.Enabled = enable;
            btnDataDetail.Enabled = enable;
            btnGetList.Enabled = enable;
        }

        /// <summary>
        /// Shows one ListView group per order, newest first. It uses the first row of each order
        /// for the group header and one item per solution row beneath it. The tab title is updated
        /// even when the list comes back empty.
        /// </summary>
        private void FillOrdersData(List<F_Get_OrdersByUserIDResult> inputData)
        {
            this.listOrders.Items.Clear();
            this.listOrders.Groups.Clear();
            tbpOrders.Text = string.Format("用户[{0}]的订单明细", _userID);
            if (null == inputData || !(inputData.Count > 0))
                return;
            // Sorting happens before Distinct, so the order IDs keep the newest-first order of
            // their creation dates.
            var orders = inputData.OrderByDescending(x => x.Create_Date).Select(x => x.Order_ID).Distinct().ToList();
            foreach (var order in orders)
            {
                var group = inputData.FirstOrDefault(x => x.Order_ID == order);
                if (null == group)
                    continue;
                string groupMsg = string.Format("订单:{0} | 状态:{1} | 费用:{2} | 下单时间:{3}{4}",
                    group.Order_ID.PadRight(8),
                    group.orderStatus == "1" ? "支付" : "未支付",
                    group.AllFee.ToString(),
                    (group.Create_Date ?? DateTime.MinValue).ToString("yyyy/MM/dd"),
                    group.orderStatus == "1" ? " | 支付方式:" + group.Payment : "");
                var g = new ListViewGroup(groupMsg);
                var data = inputData.Where(x => x.Order_ID == order).ToList();
                // When every row of an order has no Project_ID, a single grey placeholder row is
                // shown. Its eight cells match the eight columns of listOrders. The Count check
                // keeps Aggregate from running on an empty sequence.
                if (data.Count > 0 && data.Select(x => x.Project_ID == null).Aggregate((x, y) => x && y))
                {
                    var item1 = new ListViewItem(new string[]
                        {
                            "无方案",
                            "-",
                            "-",
                            "-",
                            "-",
                            "-",
                            "-",
                            "-"
                        });
                    item1.Group = g;
                    item1.ForeColor = System.Drawing.Color.LightGray;
                    this.listOrders.Items.Add(item1);
                }
                else
                {
                    for (int i = 0; i < data.Count; i++)
                    {
                        var solution = data[i];
                        if (null == solution.Project_ID)
                            continue;
                        // The box cell shows Box_ID only when it begins with an ASCII letter and
                        // "-" otherwise. The activated-box count and activation text apply only to
                        // paid orders (orderStatus "1").
                        var item = new ListViewItem(new string[]
                            {
                                solution.Project_ID,
                                Regex.IsMatch(solution.Box_ID ?? "","^[a-zA-Z]") ? solution.Box_ID : "-",
                                (solution.Purchase_Qty ?? 0).ToString(),
                                solution.Func_List,
                                (solution.Fee ?? 0).ToString(),
                                group.orderStatus == "1"? ((int)(solution.Func_Box_Qty ?? 0)).ToString() : "-",
                                group.orderStatus == "1"? (solution.projStatus == "0" || string.IsNullOrWhiteSpace(solution.projStatus) ? "未完全激活" : "不能激活") : "未支付",
                                solution.Note
                            });
                        item.Group = g;
                        // In paid orders, a projStatus of "0" is drawn chocolate and other rows
                        // grey; rows in unpaid orders are light grey.
                        item.ForeColor = group.orderStatus == "1"? (solution.projStatus == "0" ? System.Drawing.Color.Chocolate : System.Drawing.Color.Gray) : System.Drawing.Color.LightGray;
                        this.listOrders.Items.Add(item);
                    }
                }
                this.listOrders.Groups.Add(g);
            }
        }

        /// <summary>
        /// Groups the paid-box rows by Box_ID, with one group per box and one item per function and
        /// solution row inside it.
        /// </summary>
        private void FillBoxesData(List<F_Get_PayedBoxesByUserIDResult> inputData)
        {
            listBoxDetail.Items.Clear();
            listBoxDetail.Groups.Clear();
            this.tbpActiveSolution.Text = string.Format("用户[{0}]的付费盒型信息", _userID);
            if (null == inputData || !(inputData.Count > 0))
                return;
            var boxes = inputData.Select(x => x.Box_ID).Distinct().ToList();
            int basePrefix = 0;
            foreach (var box in boxes)
            {
                var data = inputData.Where(x => x.Box_ID == box).ToList();
                if (null == data || !(data.Count > 0))
                    continue;
                // The group number continues across pages: the first box on page 2 is (2 − 1) × 50
                // + 1 = 51. PadLeft(2) aligns the numbers 1–9 with the two-digit ones.
                string groupMsg = string.Format("{0}-------------------盒型ID: {1}",
                    ((_currBoxPage - 1) * _boxNumPerPage + (++basePrefix)).ToString().PadLeft(2), box);
                var g = new ListViewGroup(groupMsg);
                foreach (var solution in data)
                {
                    ListViewItem item = new ListViewItem(new string[]
                        {
                            solution.Func_ID == "0" ? "参数化设计" : solution.Func_ID == "1" ? "拼版" : solution.Func_ID == "2" ? "3D" : solution.Func_ID + "-其他",
                           solution.Lang,
                           (solution.FromDate ?? DateTime.MinValue).ToString("yy/MM/dd HH:mm:ss"),
                           (solution.ToDate ?? DateTime.MinValue).ToString("yy/MM/dd HH:mm:ss"),
                           solution.Project_ID 
                        });
                    item.Group = g;
                    // A box whose latest purchase ends in the future is highlighted; expired ones,
                    // and those with no end date (treated as MinValue), are grey.
                    item.ForeColor = (solution.ToDate ?? DateTime.MinValue) > DateTime.Now ? System.Drawing.Color.Chocolate : System.Drawing.Color.Gray;
                    this.listBoxDetail.Items.Add(item);
                } 
                this.listBoxDetail.Groups.Add(g);
            }
        }

        /// <summary>
        /// Binds the page of users straight to the grid. AutoGenerateColumns is off in the
        /// designer, so the fixed columns pick their values by DataPropertyName.
        /// </summary>
        private void FillClientsData(List<P_Get_Client_List> inputData)
        {
            dgvData.DataSource = null;
            dgvData.DataSource = inputData; 
        }

        /// <summary>
        /// Fills the usage list with the most-used boxes first. A missing last-use date prints as
        /// MinValue.
        /// </summary>
        private void FillChargeBoxUseAna(List<F_Get_ChargeBoxes_UseAnaResult> inputData)
        {
            lblChargeBoxCount.Text = "总共" + inputData.Count.ToString() + "个盒型";
            listChargeBoxUse.Items.Clear();
            this.tbpBoxUse.Text = string.Format("用户[{0}]的盒型(付费)使用情况", _userID);
            if (null == inputData || !(inputData.Count > 0))
                return;
            foreach (var item in inputData.OrderByDescending(x => x.UseTimes))
            {
                ListViewItem vitem = new ListViewItem(new string[]
                {
                    item.BoxID,
                    item.UseTimes.ToString(),
                    (item.LastUseDate ?? DateTime.MinValue).ToString("yy/MM/dd HH:mm:ss")
                });
                this.listChargeBoxUse.Items.Add(vitem);
            }
        }

        /// <summary>
        /// Formats seconds as hours and minutes and drops the seconds: 3725 → "1小时2分钟", 3600 →
        /// "1小时", and 30 → "0", so a sub-minute value is never blank.
        /// </summary>
        private string ToHourAndMinu(int seconds)
        {
            int iHour = seconds / 3600;
            int iMinu = (seconds % 3600) / 60;
            return string.Format("{0}{1}",
                iHour == 0 ? "" : iHour.ToString() + "小时",
                iMinu == 0 ? (iHour == 0 ? "0" : "") : iMinu.ToString() + "分钟");
        }

        /// <summary>
        /// Creates the form on the first call or after it has been closed, and otherwise reuses the
        /// existing one. The form is shown maximized as an MDI child of mdi, and the Tag is set
        /// when the form is created.
        /// </summary>
        public static void ShowSingleTon(Form mdi)
        {
            if (SingleTon == null || SingleTon.IsDisposed)
            {
                SingleTon = new UserTrack() { Tag = "btnUserTrack" };
            }
            SingleTon.WindowState = FormWindowState.Maximized;
            SingleTon.MdiParent = mdi;
            SingleTon.Show(); 
        }

        #endregion
    }
}
