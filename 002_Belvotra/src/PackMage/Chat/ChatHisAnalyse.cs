/*
 * A paged search over chat messages. Each page request builds a ChatHistoryCondition from the
 * sender, receiver and date boxes. It asks the server for that page's rows and the total count,
 * which ShowPage then displays.
 */
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 聊天记录分析: the messages users sent, filtered by sender, receiver and dates
    /// (GetChatAnaData), a page at a time.
    /// </summary>
    public class ChatHisAnalyse : GridForm
    {
        public static ChatHisAnalyse SingleTon;
        private TextBox txtFrom = new TextBox { Width = 90 };
        private TextBox txtTo = new TextBox { Width = 90 };
        /// <summary>
        /// By default the range runs from a week ago to midnight tomorrow, so all of today is
        /// included.
        /// </summary>
        private DateTimePicker dtpFrom = new DateTimePicker { Width = 150, Value = DateTime.Today.AddDays(-7) };
        private DateTimePicker dtpTo = new DateTimePicker { Width = 150, Value = DateTime.Today.AddDays(1) };

        public ChatHisAnalyse()
        {
            Text = "聊天记录";
            AddInput("发送者：", txtFrom);
            AddInput("接收者：", txtTo);
            AddInput("从：", dtpFrom);
            AddInput("到：", dtpTo);
            AddPaging(Search);
            panTools.Controls.Add(lblInfo);
        }

        public static void ShowSingleTon(Form mdi)
        {
            ShowOne(ref SingleTon, mdi, "btnChatHis");
        }

        private void Search(int page)
        {
            // The condition is rebuilt from the boxes each time a page is requested. Blank sender
            // or receiver boxes are sent as null, not as empty strings.
            var con = new ChatHistoryCondition
            {
                Msg_From = string.IsNullOrWhiteSpace(txtFrom.Text) ? null : txtFrom.Text.Trim(),
                Msg_To = string.IsNullOrWhiteSpace(txtTo.Text) ? null : txtTo.Text.Trim(),
                DateFrom = dtpFrom.Value,
                DateTo = dtpTo.Value,
            };
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetChatAnaDataCompleted += (a, b) =>
                {
                    if (Failed(b, ifError)) return;
                    ShowPage(page, b.Result, b.totalCount);
                    ifError(false);
                };
            };
            // The skip count is page * _pageLength, so page 0 is the first. With a page length of
            // 50, page 2 skips 100 rows.
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetChatAnaDataAsync(Connect2WCF.Connect2WCF.User, con, page * _pageLength, _pageLength), 1);
        }
    }
}
