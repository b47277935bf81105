/*
 * Pages through the operation log of one user, or of everyone, between two dates, _pageLength rows
 * at a time. The plain ShowSingleTon only opens the window with whatever inputs it has. The other
 * overload fills the user ID and date range, then searches the first page at once. Each Search
 * builds its OperateLogCondition from the inputs as they are when it runs, so paging after editing
 * a box uses the new values.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 操作日志: the operation log of one user, or of all, between two dates (GetUseLogBySearch),
    /// a page at a time.
    /// </summary>
    public class OprLogAnalyse : GridForm
    {
        public static OprLogAnalyse SingleTon;
        private TextBox txtUserID = new TextBox { Width = 100 };
        /// <summary>
        /// The default range runs from midnight seven days back to tomorrow's midnight. A window
        /// opened on the 10th covers the 3rd 00:00 to the 11th 00:00, which includes all of today.
        /// </summary>
        private DateTimePicker dtpFrom = new DateTimePicker { Width = 150, Value = DateTime.Today.AddDays(-7) };
        private DateTimePicker dtpTo = new DateTimePicker { Width = 150, Value = DateTime.Today.AddDays(1) };

        public OprLogAnalyse()
        {
            Text = "操作日志";
            AddInput("用户ID：", txtUserID);
            AddInput("从：", dtpFrom);
            AddInput("到：", dtpTo);
            AddPaging(Search);
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi)
        {
            // No search runs here, so a new window stays empty until 查询 is pressed.
            ShowOne(ref SingleTon, mdi, "btnOperateLog");
        }

        /// <summary>
        /// Opens the log of userID from start to end (UserTrack: from registration to the first order).
        /// </summary>
        public static void ShowSingleTon(Form mdi, string userID, DateTime start, DateTime end)
        {
            // An existing window is reused, and its inputs are overwritten with the given user and
            // dates.
            ShowOne(ref SingleTon, mdi, "btnOperateLog");
            SingleTon.txtUserID.Text = userID;
            SingleTon.dtpFrom.Value = start;
            SingleTon.dtpTo.Value = end;
            SingleTon.Search(0);
        }

        private void Search(int page)
        {
            // A blank or whitespace ID becomes null, which asks for every user's log.
            var con = new OperateLogCondition
            {
                User_ID = string.IsNullOrWhiteSpace(txtUserID.Text) ? null : txtUserID.Text.Trim(),
                DateFrom = dtpFrom.Value,
                DateTo = dtpTo.Value,
            };
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetUseLogBySearchCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    ShowPage(page, b.Result, b.totalCount);
                    ifError(false);
                };
            };
            // The skip count is page times _pageLength. Page 2 requests 100 rows starting at row
            // 200.
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetUseLogBySearchAsync(Connect2WCF.Connect2WCF.User, con, page * _pageLength, _pageLength), 1);
        }
    }
}
