/*
 * A chat window for one peer whose ID is the form's Name. ShowEx must run after Name is set,
 * because it builds the title and reads every cache by that ID. ShowMessage takes the peer's
 * pending messages out of CacheChatData._ChatData and clears its flash entry. SendMessage sends a
 * P2P message and appends it once the server accepts. GenerateChatBoxList fills the box list from
 * CacheChatData._CacheChatBoxData, fetching it from the server once when the cache has nothing.
 * Control updates go through StaticMethods.InvokeRun on this form, and closing the window reports
 * it through CacheChatData.CloseSingleDialog.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// 单聊窗口: one window per peer; Name is the peer's ID (CacheChatData.GenerateSingleDialog).
    /// Shows the messages CacheChatData._ChatData holds from the peer, sends with SendMessage, and
    /// lists the boxes the peer sent (CacheChatData._CacheChatBoxData).
    /// </summary>
    public class SingleDialog : Form
    {
        private TextBox txtMessages = new TextBox { Name = "txtMessages", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Dock = DockStyle.Fill, BackColor = Color.White };
        private TextBox txtInput = new TextBox { Name = "txtInput", Multiline = true, Dock = DockStyle.Fill };
        private Button btnSend = new Button { Name = "btnSend", Text = "发送", Dock = DockStyle.Right, Width = 70 };
        private Button btnFace = new Button { Text = "☺", Dock = DockStyle.Left, Width = 30 };
        private ListBox lstBoxes = new ListBox { Dock = DockStyle.Right, Width = 160 };
        /// <summary>
        /// This is set before the fetch starts, so another ShowEx during the fetch does not start a
        /// second one. It is never reset, so a failed fetch is not retried by this window.
        /// </summary>
        private bool boxesAsked = false;

        public SingleDialog()
        {
            Size = new Size(520, 420);
            StartPosition = FormStartPosition.CenterScreen;
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 80 };
            bottom.Controls.Add(txtInput);
            bottom.Controls.Add(btnSend);
            bottom.Controls.Add(btnFace);
            Controls.Add(txtMessages);
            Controls.Add(lstBoxes);
            Controls.Add(bottom);
            btnSend.Click += (a, b) => SendMessage();
            // The emoticons (HtmlEx) put their code, such as "#笑", into the message.
            btnFace.Click += (a, b) => Emotion.GetEmotionList((x, y) => txtInput.SelectedText = ((ToolStripItem)x).ToolTipText)
                .Show(btnFace, new Point(0, btnFace.Height));
            // Double-clicking a received box hands it to the host program, as the chat loads boxes.
            lstBoxes.DoubleClick += (a, b) =>
            {
                // Nothing happens unless a box is selected and Setting.ChatLoadBox is set. The
                // box's ID and current parameters are what get passed on.
                if (lstBoxes.SelectedItem is BoxItem && Setting.ChatLoadBox != null)
                    Setting.ChatLoadBox(((BoxItem)lstBoxes.SelectedItem).Box.BoxID, ((BoxItem)lstBoxes.SelectedItem).Box.CurParams);
            };
            lstBoxes.KeyDown += (a, b) =>
            {
                // Delete removes the selected box from the cache by peer ID and serial number. The
                // list on screen is not rebuilt here.
                if (b.KeyCode == Keys.Delete && lstBoxes.SelectedItem is BoxItem)
                    CacheChatData.DeleteChatBox(Name, ((BoxItem)lstBoxes.SelectedItem).Box.SerialNo);
            };
            // Name is still the peer's ID here, so the cache can drop its entry for this window.
            FormClosed += (a, b) => CacheChatData.CloseSingleDialog(Name);
        }

        /// <summary>
        /// Shows (or brings forward) the window and the messages waiting for it.
        /// </summary>
        public void ShowEx()
        {
            Text = Name;
            // The title is the ID by itself, or the note with the ID in brackets. Note "Sales" and
            // ID "u100" give "Sales[u100]".
            FriendRelation f = CacheChatData._UserData.TryGetValueEx(Name);
            if (!string.IsNullOrWhiteSpace(f.Note)) Text = string.Format("{0}[{1}]", f.Note, Name);
            if (!Visible) Show();
            // A minimized window is restored so that Activate actually brings it forward.
            if (WindowState == FormWindowState.Minimized) WindowState = FormWindowState.Normal;
            Activate();
            ShowMessage();
            GenerateChatBoxList();
        }

        /// <summary>
        /// Moves the peer's messages out of CacheChatData._ChatData into the window, oldest first.
        /// </summary>
        public void ShowMessage()
        {
            // Only messages whose Msg_From equals this peer's ID are taken, sorted by Create_Time
            // so they append oldest first.
            var mine = CacheChatData._ChatData.Where(x => x.Value.Msg_From == Name).OrderBy(x => x.Value.Create_Time).ToList();
            if (mine.Count == 0) return;
            // Messages leave the cache before they are shown, so a later ShowMessage cannot append
            // them twice.
            foreach (var m in mine) CacheChatData._ChatData.TryRemoveEx(m.Key);
            // The peer has no unread messages now, so its flash entry is removed.
            CacheChatData._FlashUserData.TryRemoveEx(Name);
            Action show = () =>
            {
                foreach (var m in mine)
                    AppendLine(m.Value.Msg_From, m.Value.Create_Time ?? DateTime.Now, m.Value.Msg_Type == "FR" ? "[好友请求] " + m.Value.Message : m.Value.Message);
            };
            StaticMethods.InvokeRun(show, this);
        }

        public void SendMessage()
        {
            // Text made only of whitespace is not sent. The text and peer ID are captured now, so
            // the handler uses these values even if the box changes.
            string text = txtInput.Text.Trim();
            if (text.Length == 0) return;
            string to = Name;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.SendMessageCompleted += (o, e) =>
                {
                    // A result below 1 counts as failure. A failure line with no sender is
                    // appended and the input is kept so the user can resend.
                    if (e.Error != null || e.Result < 1)
                    {
                        StaticMethods.InvokeRun(() => AppendLine("", DateTime.Now, MultiLanguage.Chat.OperationFail), this);
                        ifError(e.Error != null);
                        return;
                    }
                    StaticMethods.InvokeRun(() =>
                    {
                        // The sent line shows the user's Code1 and the server's SendTime. The
                        // input is cleared only after the server accepts.
                        AppendLine(Connect2WCF.Connect2WCF.User.Code1, e.SendTime, text);
                        txtInput.Clear();
                    }, this);
                    // Only a delivered message moves the peer into the recent contacts.
                    CacheChatData.TryAddLastContact(to);
                    ifError(false);
                };
            };
            // The text goes as a one-element array, and the chat type as the name of ChatType.P2P.
            Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.SendMessageAsync(Connect2WCF.Connect2WCF.User, to, new[] { text }, ChatType.P2P.ToString()), 1);
        }

        /// <summary>
        /// Lists the boxes the peer sent; the first call fetches them (GetChatBoxData) into the cache.
        /// </summary>
        public void GenerateChatBoxList()
        {
            var boxes = CacheChatData._CacheChatBoxData.TryGetValueEx(Name);
            // The server is asked only when the cache has no entry and this window has not asked
            // before.
            if (boxes == null && !boxesAsked)
            {
                boxesAsked = true;
                string from = Name;
                Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
                {
                    sc.GetChatBoxDataCompleted += (o, e) =>
                    {
                        // On error nothing is cached, and because boxesAsked stays true the list
                        // stays empty.
                        if (e.Error != null) { ifError(true); return; }
                        // Undated boxes are dropped, the rest converted and sorted newest first,
                        // then capped at CacheChatData._chatBoxItemMax. With 35 dated boxes and a
                        // cap of 20, the newest 20 are kept.
                        var list = (e.Result ?? new Chat_Box_Templates[0]).Where(x => x.Create_Time.HasValue)
                            .Select(x => x.ChatBoxTempToChatBoxStr(true)).OrderByDescending(x => x.CreateTime).Take(CacheChatData._chatBoxItemMax).ToList();
                        CacheChatData._CacheChatBoxData.AddOrUpdateEx(from, list);
                        ifError(false);
                        // The cache now has the entry, so this second pass takes the fill branch.
                        StaticMethods.InvokeRun(GenerateChatBoxList, this);
                    };
                };
                Connect2WCF.Connect2WCF.RunAsync(act, sc => sc.GetChatBoxDataAsync(Connect2WCF.Connect2WCF.User, from), 1);
                // The list keeps its old items until the fetch's handler fills it.
                return;
            }
            StaticMethods.InvokeRun(() =>
            {
                lstBoxes.Items.Clear();
                // With no cached entry after the one request, the list is cleared and left empty.
                foreach (var b in boxes ?? new List<ChatBoxStruct>())
                    lstBoxes.Items.Add(new BoxItem { Box = b });
            }, this);
        }

        /// <summary>
        /// Writes a notice line for a box sent (isSend) or received.
        /// </summary>
        public void AddSysNotice(bool isSend, string boxID, DateTime time)
        {
            // The notice line has no sender. isSend chooses between the sent and received wording.
            StaticMethods.InvokeRun(() => AppendLine("", time, string.Format(isSend ? "[盒型已发送] {0}" : "[收到盒型] {0}", boxID)), this);
        }

        /// <summary>
        /// Flashes the window when it is not the active one.
        /// </summary>
        public void FlashSD()
        {
            StaticMethods.InvokeRun(() =>
            {
                // The window flashes only when it is not the active form and Setting.FlashWindow
                // is set.
                if (Form.ActiveForm != this && Setting.FlashWindow != null)
                    Setting.FlashWindow(this);
            }, this);
        }

        private void AppendLine(string from, DateTime time, string text)
        {
            // Each entry is a header line with the sender and a 24-hour timestamp, then the text
            // on its own line. An empty sender leaves the header starting with a space.
            txtMessages.AppendText(string.Format("{0} {1}\r\n{2}\r\n", from, time.ToString("yyyy-MM-dd HH:mm:ss"), text));
        }

        private class BoxItem
        {
            public ChatBoxStruct Box;
            /// <summary>
            /// The list shows the box ID followed by its creation month-day and hour:minute.
            /// </summary>
            public override string ToString() { return string.Format("{0} {1:MM-dd HH:mm}", Box.BoxID, Box.CreateTime); }
        }
    }
}
