/*
 * Lists contacts on the left and one user's chat history on the right, a page at a time. Picking a
 * user opens the history. The page count comes from HistroyMessage._HistoryDesc when it is already
 * known; otherwise HistroyMessage.FirstClick supplies it through a callback. Either way the last
 * page number is shown first. The arrow buttons step through pages from
 * HistroyMessage.GetPageData, and _userID, _page and _pageCount carry the state between these
 * calls.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 聊天记录: the tool window beside the contact list (MainForm adds it to the ToolPanel). Lists
    /// the recent contacts and friends; a pick pages through the history with the server
    /// (HistroyMessage), newest page first.
    /// </summary>
    public class ChatHistory : Form
    {
        public static ChatHistory Singleton;
        private ListBox lstUsers = new ListBox { Dock = DockStyle.Left, Width = 110 };
        private TextBox txtHistory = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
        private Button btnPrev = new Button { Text = "<", Dock = DockStyle.Left, Width = 40 };
        private Button btnNext = new Button { Text = ">", Dock = DockStyle.Right, Width = 40 };
        private Label lblPage = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
        private string _userID;
        private int _page, _pageCount;

        public ChatHistory()
        {
            Name = "ChatHistory";
            Text = MultiLanguage.Chat.HistoryRecord;
            Size = new Size(420, 400);
            // Docking is laid out from the last-added control back. So the bottom bar spans the
            // full width, the list sits on the left above it, and the text fills the rest. Inside
            // the bar, the buttons take the edges before the label fills the middle.
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 26 };
            bottom.Controls.Add(lblPage);
            bottom.Controls.Add(btnPrev);
            bottom.Controls.Add(btnNext);
            Controls.Add(txtHistory);
            Controls.Add(lstUsers);
            Controls.Add(bottom);
            // Clearing the list also fires this event with a null item, which OpenUser ignores.
            lstUsers.SelectedIndexChanged += (a, b) => OpenUser(lstUsers.SelectedItem as string);
            btnPrev.Click += (a, b) => ShowPage(_page - 1);
            btnNext.Click += (a, b) => ShowPage(_page + 1);
            Load += (a, b) => GenerateHistoryList();
        }

        /// <summary>
        /// Refills the contact list from the recent contacts and the friends.
        /// </summary>
        public void GenerateHistoryList()
        {
            // Recent contacts come first, highest IndexNum first, then friends whose Relation is
            // "F". Distinct keeps the first occurrence, so a friend who is also a recent contact
            // stays at the recent position.
            var ids = CacheChatData._LastContactData.Values.OrderByDescending(x => x.IndexNum).Select(x => x.FriendID)
                .Concat(CacheChatData._UserData.Values.Where(x => x.Relation == "F").Select(x => x.FriendID))
                .Where(x => !string.IsNullOrEmpty(x)).Distinct().ToArray();
            StaticMethods.InvokeRun(() =>
            {
                lstUsers.BeginUpdate();
                lstUsers.Items.Clear();
                lstUsers.Items.AddRange(ids);
                // Reselecting the open user fires SelectedIndexChanged, but OpenUser returns at
                // once because the id equals _userID. The shown page is therefore kept.
                if (_userID != null && ids.Contains(_userID)) lstUsers.SelectedItem = _userID;
                lstUsers.EndUpdate();
            }, this);
        }

        private void OpenUser(string id)
        {
            if (string.IsNullOrEmpty(id) || id == _userID) return;
            _userID = id;
            txtHistory.Clear();
            if (HistroyMessage._HistoryDesc.ContainsKey(id))
            {
                // This is ceiling division: 45 messages with a page length of 20 give (45 + 19) /
                // 20 = 3 pages.
                _pageCount = (HistroyMessage._HistoryDesc[id].Count + HistroyMessage._PageLength - 1) / HistroyMessage._PageLength;
                ShowPage(_pageCount);
                return;
            }
            HistroyMessage.FirstClick(id, ChatType.P2P, pages => StaticMethods.InvokeRun(() =>
            {
                _pageCount = pages;
                // The page is shown only if the same user is still open when the reply arrives.
                if (_userID == id) ShowPage(pages);
            }, this));
        }

        private void ShowPage(int page)
        {
            // Out-of-range pages, such as < on page 1 or > on the last page, leave the text as it
            // is and only refresh the label. The label is empty while there are no pages.
            if (_userID == null || page < 1 || page > _pageCount)
            {
                lblPage.Text = _pageCount == 0 ? "" : string.Format("{0}/{1}", _page, _pageCount);
                return;
            }
            _page = page;
            // A null page reads as no rows. Each row becomes the sender and time on one line and
            // the message on the next.
            var rows = HistroyMessage.GetPageData(_userID, page) ?? new List<F_Get_Offline_MessageResult>();
            txtHistory.Text = string.Join("", rows.Select(x => string.Format("{0} {1:yyyy-MM-dd HH:mm:ss}\r\n{2}\r\n", x.Msg_From, x.Msg_Time, x.Message)));
            lblPage.Text = string.Format("{0}/{1}", _page, _pageCount);
        }
    }
}
