/*
 * Builds and maintains the chat contact window: a strip of tabs (client service staff, online
 * users, friends, blocked users, recent contacts), each holding one two-column TableLayoutPanel
 * whose rows pair a status FlashPictureBox named "pic_"+ID with a Label named "lab_"+ID. The
 * Generate methods read the shared CacheChatData dictionaries and either build a tab's panel on
 * the first call or refresh it in place, finding rows again by those control names. FlashPicture
 * and UnFlashPicture find rows by the same names and keep CacheChatData._FlashUserData in step, so
 * every Generate call can replay pending flashes onto rebuilt rows. Pressing a row stores its ID
 * in _userID, which the context-menu handlers pass on to AddFriend, AddBlackList, DeleteFriend or
 * the detail dialogs; the two WCF calls write the new relation back into the cache. List_Load
 * trims the window down to the client-service tab for users who are not client service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using System.Drawing;

namespace Belvotra.PackMage.Chat
{
    using Chat = Belvotra.PackMage.MultiLanguage.Chat;

    public partial class List : Form
    {
        /// <summary>
        /// ID of the row last pressed with any mouse button. Every row's MouseDown handler sets it,
        /// and MouseDown comes before a context menu opens, so each menu handler below acts on the
        /// row that was right-clicked.
        /// </summary>
        string _userID = "";
        private const int interval = 10;
        /// <summary>
        /// Used in two roles: the height in pixels of every status picture and label (and of each
        /// panel, as this value times the row count), and the most rows the recent-contact tab
        /// shows on its first build. Changing it changes both.
        /// </summary>
        private const int _maxCount = 20;
        public static List Singleton;
        /// <summary>
        /// Called by the history button only when it is not null; until a caller assigns it, that
        /// button does nothing.
        /// </summary>
        public Action OpenChatHistory = null;
        /// <summary>
        /// Field values start from these string literals; msgOnesInfo receives the user ID through
        /// its {0} placeholder in menuCSInfo_Click, and the confirmation texts get the ID appended
        /// on a second line.
        /// </summary>
        Field msgIsFriend = "对方已是好友。";
        Field msgIsBlack = "对方已在黑名单中。";
        Field msgMoveToBlack = "您确定要将此人移至黑名单？";
        Field msgDelFriend = "您确定要将此人从列表中删除？";
        Field msgSelfTalk = "不能和自己聊天";
        Field msgOnesInfo = "{0}的资料";
        Field msgCSNotBlack="不能将客服人员加入黑名单！";

        public List()
        {
            // Has to run first: every handler and language binding below works on controls that
            // the designer code creates.
            InitializeComponent();

            // Lets the panel docked at the top grow or shrink to fit the UserState form that
            // List_Load embeds in it, since that panel's AutoSizeMode is GrowAndShrink.
            panAboutMe.AutoSize = true;
            // Forwards the three arguments unchanged to CacheChatData.DeleteChatBox, so code that
            // only knows Setting can reach the cache.
            Setting.DeleteChatBox = (a, b, c) => CacheChatData.DeleteChatBox(a, b, c);
            // Each of the four toolbar buttons switches to the Popup style while the pointer is
            // over it and back to Flat when the pointer leaves, giving a raised look on hover.
            btnChartBar.MouseEnter += (a, b) => btnChartBar.FlatStyle = FlatStyle.Popup;
            btnChartBar.MouseLeave += (a, b) => btnChartBar.FlatStyle = FlatStyle.Flat;
            btnCheckUser.MouseEnter += (a, b) => btnCheckUser.FlatStyle = FlatStyle.Popup;
            btnCheckUser.MouseLeave += (a, b) => btnCheckUser.FlatStyle = FlatStyle.Flat;
            btnHistoryRecord.MouseEnter += (a, b) => btnHistoryRecord.FlatStyle = FlatStyle.Popup;
            btnHistoryRecord.MouseLeave += (a, b) => btnHistoryRecord.FlatStyle = FlatStyle.Flat;
            btnSetting.MouseEnter += (a, b) => btnSetting.FlatStyle = FlatStyle.Popup;
            btnSetting.MouseLeave += (a, b) => btnSetting.FlatStyle = FlatStyle.Flat;
            // Regnow users get RegnowAlertNoRight and nothing else; every other user gets the
            // SettingOption dialog, shown modally.
            btnSetting.Click += (a, b) =>
            {
                if (CacheChatData._IsRegnowUser)
                {
                    MessageBox.Show(Chat.RegnowAlertNoRight);
                    return;
                }
                SettingOption op = new SettingOption();
                op.ShowDialog();
            };
            btnHistoryRecord.Click += (a, b) => { if (OpenChatHistory != null)OpenChatHistory(); };
            // Both staff buttons do nothing for users who are not client service; List_Load also
            // hides them for those users.
            btnChartBar.Click += (a, b) =>
            {
                if (!CacheChatData._IsClientService) return;
                DataAnalyse.ShowSingleton(FormWindowState.Maximized);
            };
            btnCheckUser.Click += (a, b) =>
            {
                if (!CacheChatData._IsClientService) return;
                SearchUser.ShowSingleton();
            };
            this.Load += List_Load;
            // Closes every open single-chat dialog and, when they still exist and are not
            // disposed, the SearchUser and DataAnalyse singletons, so none of these windows stays
            // open after the list closes.
            this.FormClosing += (a, b) =>
                {
                    var vSingles = CacheChatData._SingleDialogs.Values;
                    foreach (var v in vSingles)
                    {
                        v.Close();
                    }
                    if (SearchUser.Singleton != null && !SearchUser.Singleton.IsDisposed)
                        SearchUser.Singleton.Close();
                    if (DataAnalyse.Singleton != null && !DataAnalyse.Singleton.IsDisposed)
                        DataAnalyse.Singleton.Close();
                };

            // Starts empty; ExGenerateLangConfig fills it and ExFillLang then reads it back.
            List<object> controls = new List<object>();
            // fields and objs are matched by position, nine entries each: CheckDetail goes with
            // menuCSInfo, the three AddContact entries with the three add-friend items, the two
            // DeleteContact entries with menuDeleteFriend and menuDeleteBlack, and the three Block
            // entries with the three blacklist items. To add a menu item, insert it into both
            // lists at the same index.
            List<Field> fields = new List<Field>()
            {
                Chat.CheckDetail,  Chat.AddContact, Chat.AddContact, Chat.AddContact, Chat.DeleteContact, Chat.DeleteContact, Chat.Block, Chat.Block, Chat.Block
            };
            List<object> objs = new List<object>()
            {
                menuCSInfo, menuAddFriend, menuBlackFriend, menuLastAddF, menuDeleteFriend,menuDeleteBlack, menuAddBlackList, menuFriendBlackList,menuLastBlack
            };
            // The three calls run in the order the data flows: build the language configuration
            // into controls, fill the texts from it, then bind each field to the object at the
            // same index.
            ExMulLanguage.ExGenerateLangConfig(this, controls, 145, 435, fields, objs);
            ExMulLanguage.ExFillLang(this, controls);
            ExMulLanguage.ExSetRelation(this, fields, objs);
        }

        void List_Load(object sender, EventArgs e)
        {
            // The toolbar buttons show only images, so tool tips are their only text; the two
            // staff buttons get fixed strings instead of language fields.
            ChatEx.AddToolTip(btnSetting, Chat.ChatSetting);
            ChatEx.AddToolTip(btnHistoryRecord, Chat.HistoryRecord);
            ChatEx.AddToolTip(btnCheckUser, "查找用户");
            ChatEx.AddToolTip(btnChartBar, "客服工作台");

            // The tabs show only images from imageInList (chosen through each tab's ImageIndex),
            // so these tool tips name them.
            tabClientService.ToolTipText = Chat.ClientService;
            tabOnline.ToolTipText = Chat.Online;
            tabFriend.ToolTipText = Chat.Friend;
            tabBlackList.ToolTipText = Chat.BlackList;
            tabLastContact.ToolTipText = Chat.LastContact;

            // Users who are not client service keep only the client-service tab. The four other
            // tabs are removed, and the staff buttons and every detail menu item are hidden.
            // Client-service users lose menuCSInfo instead.
            if (!CacheChatData._IsClientService)
            {
                menuOUserDetail.Visible = false;
                menuFUserDetail.Visible = false;
                menuBUserDetail.Visible = false;
                menuLUserDetail.Visible = false;
                menuCSUserDetail.Visible = false;
                btnCheckUser.Visible = false;
                btnChartBar.Visible = false;
                tabControl1.TabPages.Remove(tabOnline);
                tabControl1.TabPages.Remove(tabFriend);
                tabControl1.TabPages.Remove(tabBlackList);
                tabControl1.TabPages.Remove(tabLastContact);
            }
            else
                menuCSInfo.Visible = false;
            // Connection status callback. 0 shows Connecting; any other value shows the
            // Interrupted text with that number appended, so 3 appears as Interrupted followed by
            // "3". The label is updated through StaticMethods.InvokeRun against this form, the
            // same route every change to visible controls takes here.
            Connect2WCF.Connect2WCF.ShowConnectStatus = idx =>
            {
                StaticMethods.InvokeRun(() =>
                {
                    if (idx == 0)
                        lblStatus.Text = Chat.Connecting;
                    else
                        lblStatus.Text = Chat.Interrupted + idx.ToString();
                }, this);
            };
            // UserState is a Form, and TopLevel must be false before it can be added to another
            // control's Controls collection, because WinForms rejects top-level controls as
            // children.
            UserState c = new UserState(CacheChatData._IfCalcActivity);
            c.TopLevel = false;
            panAboutMe.Controls.Add(c);
            c.Show();
        }

        /// <summary>
        /// Only checks and opens FriendIdentify; no relation is written in this method.
        /// </summary>
        public void AddFriend(string userID)
        {
            // An empty ID or the user's own Code1 returns without any message.
            if (string.IsNullOrEmpty(userID) || userID == Connect2WCF.Connect2WCF.User.Code1)
                return;
            if (CacheChatData._IsRegnowUser)
            {
                MessageBox.Show(Chat.RegnowAlertNoRight);
                return;
            }
            // The current user may be regnow (checked just above), or the target may be; either
            // case stops with its own alert.
            if (CacheChatData.BIsRegnowFromID(userID))
            {
                MessageBox.Show(Chat.RegnowAlertCannot);
                return;
            }
            // The "already a friend" test looks for a "lab_"+userID label anywhere under the
            // friend tab, so it is only as current as the last GenerateUserList run.
            var v = tabFriend.Controls.Find("lab_" + userID, true);
            if (v.Count() != 0)
            {
                MessageBox.Show(msgIsFriend);
                return;
            }

            // The target ID is passed to the dialog through its Name, and the dialog runs modally.
            FriendIdentify fi = new FriendIdentify();
            fi.Name = userID;
            fi.ShowDialog();

        }
        /// <summary>
        /// Applies the same guards as AddFriend, then asks for confirmation, then asks the server
        /// to set relation "B".
        /// </summary>
        public void AddBlackList(string userID)
        {
            if (string.IsNullOrEmpty(userID) || userID == Connect2WCF.Connect2WCF.User.Code1)
                return;
            if (CacheChatData._IsRegnowUser)
            {
                MessageBox.Show(Chat.RegnowAlertNoRight);
                return;
            }
            if (CacheChatData.BIsRegnowFromID(userID))
            {
                MessageBox.Show(Chat.RegnowAlertCannot);
                return;
            }
            // As in AddFriend, "already blocked" means a "lab_"+userID label exists under the
            // blacklist tab.
            var v = tabBlackList.Controls.Find("lab_" + userID, true);
            if (v.Count() != 0)
            {
                MessageBox.Show(msgIsBlack);
                return;
            }

            // The question and the ID appear on separate lines; only Yes continues.
            if (MessageBox.Show(msgMoveToBlack + "\n" + userID, Chat.Notice, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // func only wires the completion handler onto the client it receives. RunAsync is
                // given it separately from the lambda that starts FriendRequiredAsync, so the
                // result handling and the request stay independent.
                Action<WcfServiceClient, Action<bool>> func = (sc, ifError) =>
                {
                    sc.FriendRequiredCompleted += (a, b) =>
                    {
                        bool error = b.Error != null;
                        if (error)
                        {
                            MessageBox.Show(Chat.OperationFail);
                            ifError(true);
                        }
                        else
                        {
                            // Relation "B" is the value GenerateUserList uses to select blacklist
                            // rows, so the next refresh moves this user into the blacklist tab.
                            CacheChatData.UpdateUserData(userID, "B", "");
                            ifError(false);
                        }
                    };
                };
                Connect2WCF.Connect2WCF.RunAsync(func, sc => sc.FriendRequiredAsync(Connect2WCF.Connect2WCF.User, userID, "B", "", ""));
            }
        }
        /// <summary>
        /// Unlike AddFriend and AddBlackList, this has no regnow checks, only the empty-or-self
        /// guard and a confirmation. Both the friend menu and the blacklist menu reach it.
        /// </summary>
        public void DeleteFriend(string userID)
        {
            if (string.IsNullOrEmpty(userID) || userID == Connect2WCF.Connect2WCF.User.Code1)
                return;
            if (MessageBox.Show(msgDelFriend + "\n" + userID, Chat.Notice, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                Action<WcfServiceClient, Action<bool>> func = (sc, ifError) =>
                {
                    sc.DeleteFriendCompleted += (a, b) =>
                    {
                        bool error = b.Error != null;
                        if (error)
                        {
                            // The failure message adds the client's State and the error text on
                            // their own lines.
                            MessageBox.Show(Chat.OperationFail + " \r\n" + sc.State.ToString() + " \r\n" + b.Error.Message);
                            ifError(true);
                        }
                        else
                        {
                            // An empty relation matches neither the "F" nor the "B" filter in
                            // GenerateUserList, so the next refresh drops the user from both tabs.
                            CacheChatData.UpdateUserData(userID, "", "");
                            ifError(false);
                        }
                    };
                };
                Connect2WCF.Connect2WCF.RunAsync(func, sc => sc.DeleteFriendAsync(Connect2WCF.Connect2WCF.User, userID));
            }
        }

        /// <summary>
        /// Shared handler: the designer wires the add-friend items of the online, blacklist and
        /// recent-contact menus to it.
        /// </summary>
        private void menuAddFriend_Click(object sender, EventArgs e)
        {
            AddFriend(_userID);
        }

        /// <summary>
        /// Shared by the blacklist items of the online, friend and recent-contact menus.
        /// </summary>
        private void menuAddBlackList_Click(object sender, EventArgs e)
        {
            AddBlackList(_userID);
        }

        /// <summary>
        /// Shared by the friend menu's delete item and the blacklist menu's delete item.
        /// </summary>
        private void menuDeleteFriend_Click(object sender, EventArgs e)
        {
            DeleteFriend(_userID);
        }

        /// <summary>
        /// Acts only for IDs that are keys of _ClientServiceInfo; for any other row it returns
        /// silently. The dialog title is msgOnesInfo with the ID in place of {0}.
        /// </summary>
        private void menuCSInfo_Click(object sender, EventArgs e)
        {
            if (!CacheChatData._ClientServiceInfo.ContainsKey(_userID))
                return;
            CSDetail d = new CSDetail();
            d.Name = _userID;
            d.Text = msgOnesInfo.Format(_userID);
            d.ShowDialog();
        }

        /// <summary>
        /// Shared by the detail items of all five menus. Regnow IDs are refused with
        /// RegnowAlertCannot before UserDetail opens.
        /// </summary>
        private void menuUserDetail_Click(object sender, EventArgs e)
        {
            if (CacheChatData.BIsRegnowFromID(_userID))
            {
                MessageBox.Show(Chat.RegnowAlertCannot);
                return;
            }
            UserDetail d = new UserDetail();
            d.Name = _userID;
            d.ShowDialog();

        }

        /// <summary>
        /// 生成客服在线列表
        /// </summary>
        public void GenerateClientService()
        {

            // The first column is interval + 11 + 3 = 10 + 11 + 3 = 24 pixels wide; the second is
            // a fixed 138.
            const int interval = 10;
            // Builds one row: the picture in column 0 and the label in column 1 of row rowIdx.
            // Each row adds exactly two controls, which is what lets refreshByList compute the
            // next row as Controls.Count / 2.
            Action<TableLayoutPanel, ClientServiceInfo, int> addUser = (tlp, read, rowIdx) =>
            {
                // The cached relation supplies the Note used as a fallback label text.
                FriendRelation f = CacheChatData._UserData.TryGetValueEx(read.User_ID);
                FlashPictureBox pic = new FlashPictureBox();
                // IsOnline is an int here: 1 selects the online image and any other value the
                // offline one.
                if (read.IsOnline == 1)
                    pic.Image = Properties.Resources.online;
                else
                    pic.Image = Properties.Resources.offline;
                // OriImage is kept equal to the status image; the refresh path resets it whenever
                // it changes Image.
                pic.OriImage = pic.Image;
                pic.ChangeImage = Properties.Resources.none;
                pic.Location = new Point(0, 0);
                pic.Size = new Size(21, _maxCount);
                // The four-character "pic_" and "lab_" prefixes plus the user ID are how
                // FlashPicture, AddFriend, AddBlackList and the refresh helpers find a row again.
                pic.Name = "pic_" + read.User_ID;
                StaticMethods.InvokeRun(() => tlp.Controls.Add(pic, 0, rowIdx), this);

                Label lab = new Label();
                lab.Tag = read;
                lab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                lab.Location = new Point(0, 0);
                lab.Name = "lab_" + read.User_ID;
                lab.Size = new Size(135, _maxCount);
                lab.Margin = new Padding(0, 0, 0, 0);
                // Label text is the first non-blank of Sign, cached Note and True_Name, followed
                // by the ID in brackets. With Sign blank and Note "Ann", the text is "Ann[" +
                // User_ID + "]".
                lab.Text = string.Format("{0}[{1}]", !string.IsNullOrWhiteSpace(read.Sign) ? read.Sign : !string.IsNullOrWhiteSpace(f.Note) ? f.Note : read.True_Name, read.User_ID);
                lab.TextAlign = ContentAlignment.MiddleLeft;
                // Every staff row uses MenuCheckDetail on both its controls.
                lab.ContextMenuStrip = MenuCheckDetail;
                pic.ContextMenuStrip = MenuCheckDetail;
                // Highlights the label while the pointer is over it and restores a transparent
                // background when it leaves.
                lab.MouseEnter += (a, b) =>
                {
                    var labe = a as Label;
                    labe.BackColor = Color.PaleTurquoise;
                };
                lab.MouseLeave += (a, b) =>
                {
                    var labe = a as Label;
                    labe.BackColor = Color.Transparent;
                };
                var vRead = read;
                // Only a left double-click acts. The user's own row shows msgSelfTalk; any other
                // row first stops its flashing, then shows the dialog that GenerateSingleDialog
                // returns for that ID.
                MouseEventHandler openDia = (a, b) =>
                {
                    if (b.Button == MouseButtons.Left)
                    {
                        if (vRead.User_ID == Connect2WCF.Connect2WCF.User.Code1)
                        {
                            MessageBox.Show(msgSelfTalk);
                        }
                        else
                        {
                            UnFlashPicture(vRead.User_ID);
                            var v = CacheChatData.GenerateSingleDialog(vRead.User_ID);
                            v.ShowEx();
                        }
                    }
                };
                // Climbs two parents, from the control to its TableLayoutPanel and then to the
                // TabPage, lays the page out again and focuses it. Any exception, such as a
                // control not sitting two levels below a TabPage, is ignored.
                EventHandler setTop = (a, b) =>
                {
                    try
                    {
                        var v = a.As<Control>().Parent.Parent.As<TabPage>();
                        v.PerformLayout();
                        v.Focus();
                    }
                    catch
                    {

                    }
                };
                lab.MouseDoubleClick += openDia;
                pic.MouseDoubleClick += openDia;
                lab.Click += setTop;
                pic.Click += setTop;
                // Runs for every mouse button, so a right press records the row before its context
                // menu opens.
                lab.MouseDown += (a, b) => _userID = vRead.User_ID;
                pic.MouseDown += (a, b) => _userID = vRead.User_ID;
                StaticMethods.InvokeRun(() => tlp.Controls.Add(lab, 1, rowIdx), this);
                // Passing true makes the runtime collect garbage before it returns the byte count.
                long a2 = GC.GetTotalMemory(true);
            };
            // First build of the staff panel. An empty list returns at once, leaving the panel
            // empty, though the caller still attaches it.
            Action<TableLayoutPanel, IEnumerable<ClientServiceInfo>> generateByList = (tlp, userList) =>
            {
                if (userList.Count() == 0)
                    return;
                List<ClientServiceInfo> ff = userList.ToList();
                tlp.Location = new Point(0, 0);
                int idx = 0;
                tlp.Controls.Clear();
                long a2 = GC.GetTotalMemory(true);
                tlp.AutoSize = true;
                tlp.ColumnCount = 2;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, interval + 11 + 3));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138));
                tlp.Margin = new Padding(0);
                // The starting height is 20 pixels per row, so 7 staff members give 140; AutoSize
                // lets the panel grow past that.
                tlp.Size = new Size(162, _maxCount * ff.Count());
                tlp.RowCount = ff.Count();
                // Adds one default RowStyle per row so the row count and the styles match.
                for (int i = 0; i < tlp.RowCount; i++) tlp.RowStyles.Add(new RowStyle());
                foreach (ClientServiceInfo read in ff)
                {
                    // A row that throws is logged and skipped. idx advances only on success, so
                    // the rows that follow leave no gap.
                    try
                    {
                        addUser(tlp, read, idx);
                        idx++;
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "聊天列表报错0");
                    }
                }
            };

            // Refresh path: existing rows get only their status image updated, and IDs with no row
            // yet are appended. Rows are neither removed nor relabelled here.
            Action<TableLayoutPanel, IEnumerable<ClientServiceInfo>> refreshByList = (tlp, userList) =>
            {
                if (userList.Count() == 0)
                    return;
                var ff = userList.ToList();
                foreach (var read in ff)
                {
                    // The search is not recursive because the rows are direct children of the
                    // panel.
                    var cs1 = tlp.Controls.Find("pic_" + read.User_ID, false).FirstOrDefault();
                    if (cs1 != null)
                    {
                        var pic = cs1 as FlashPictureBox;
                        StaticMethods.InvokeRun(() =>
                        {
                            if (read.IsOnline == 1)
                                pic.Image = Properties.Resources.online;
                            else
                                pic.Image = Properties.Resources.offline;
                            pic.OriImage = pic.Image;
                        }, this);
                    }
                    else
                    {
                        // Two controls per row, so 10 controls mean rows 0 to 4 are taken and the
                        // new row goes at index 5.
                        int rowIdx = tlp.Controls.Count / 2;
                        try
                        {

                            addUser(tlp, read, rowIdx);
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "聊天列表报错0");
                        }

                    }
                }

            };
            // Descending by the int IsOnline puts 1 (online) ahead of the others.
            var vCSUserList = CacheChatData._ClientServiceInfo.OrderByDescending(t => t.Value.IsOnline).Select(t => t.Value).ToList();
            // The tab holds nothing but this panel, so an empty tab means this is the first call.
            if (tabClientService.Controls.Count == 0)
            {
                TableLayoutPanel tlpClientService = new TableLayoutPanel();
                tlpClientService.Name = "tlpClientService";
                generateByList(tlpClientService, vCSUserList);

                StaticMethods.InvokeRun(() =>
                    tabClientService.Controls.Add(tlpClientService), this);
            }
            else
                refreshByList(tabClientService.Controls[0] as TableLayoutPanel, vCSUserList);

            // New or refreshed picture boxes do not start out flashing, so every ID still waiting
            // in _FlashUserData is applied again.
            foreach (var v in CacheChatData._FlashUserData.Keys)
                FlashPicture(v);
            StaticMethods.InvokeRun(() => GC.GetTotalMemory(true), this); ;
        }
        /// <summary>
        /// Rebuilds the staff tab from scratch on every call: it disposes and clears what the tab
        /// holds, builds a new panel off screen, then attaches it. Row contents and handlers are
        /// the same as in GenerateClientService.
        /// </summary>
        public void GenerateClientService0()
        {

            const int interval = 10;
            Action<TableLayoutPanel, IEnumerable<ClientServiceInfo>> func = (tlp, userList) =>
            {
                if (userList.Count() == 0)
                    return;
                List<ClientServiceInfo> ff = userList.ToList();
                tlp.Location = new Point(0, 0);
                int idx = 0;
                try
                {
                    for (int i = tlp.Controls.Count, j = 0; j < i; j++)
                    {
                        tlp.Controls[j].Dispose();
                    }
                }
                catch
                {
                }
                tlp.Controls.Clear();
                long a = GC.GetTotalMemory(true);
                tlp.AutoSize = true;
                tlp.ColumnCount = 2;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, interval + 11 + 3));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138));
                tlp.Margin = new Padding(0);
                tlp.Size = new Size(162, _maxCount * ff.Count());
                tlp.RowCount = ff.Count();
                for (int i = 0; i < tlp.RowCount; i++) tlp.RowStyles.Add(new RowStyle());
                foreach (ClientServiceInfo read in ff)
                {
                    try
                    {
                        FriendRelation f=CacheChatData._UserData.TryGetValueEx(read.User_ID);
                        FlashPictureBox pic = new FlashPictureBox();
                        if (read.IsOnline == 1)
                            pic.Image = Properties.Resources.online;
                        else
                            pic.Image = Properties.Resources.offline;
                        pic.OriImage = pic.Image;
                        pic.ChangeImage = Properties.Resources.none;
                        pic.Location = new Point(0, 0);
                        pic.Size = new Size(21, _maxCount);
                        pic.Name = "pic_" + read.User_ID;
                        // The panel is not on screen yet, so controls are added to it directly and
                        // not through InvokeRun; it is attached once at the end.
                        tlp.Controls.Add(pic, 0, idx);

                        Label lab = new Label();
                        lab.Tag = read;
                        lab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                        lab.Location = new Point(0, 0);
                        lab.Name = "lab_" + read.User_ID;
                        lab.Size = new Size(135, _maxCount);
                        lab.Margin = new Padding(0, 0, 0, 0);
                        lab.Text = string.Format("{0}[{1}]", !string.IsNullOrWhiteSpace(read.Sign) ? read.Sign : !string.IsNullOrWhiteSpace(f.Note) ? f.Note : read.True_Name, read.User_ID);
                        lab.TextAlign = ContentAlignment.MiddleLeft;
                        lab.ContextMenuStrip = MenuCheckDetail;
                        pic.ContextMenuStrip = MenuCheckDetail;
                        lab.MouseEnter += (a, b) =>
                        {
                            var labe = a as Label;
                            labe.BackColor = Color.PaleTurquoise;
                        };
                        lab.MouseLeave += (a, b) =>
                        {
                            var labe = a as Label;
                            labe.BackColor = Color.Transparent;
                        };
                        var vRead = read;
                        MouseEventHandler openDia = (a, b) =>
                        {
                            if (b.Button == MouseButtons.Left)
                            {
                                if (vRead.User_ID == Connect2WCF.Connect2WCF.User.Code1)
                                {
                                    MessageBox.Show(msgSelfTalk);
                                }
                                else
                                {
                                    UnFlashPicture(vRead.User_ID);
                                    var v = CacheChatData.GenerateSingleDialog(vRead.User_ID);
                                    v.ShowEx();
                                }
                            }
                        };
                        EventHandler setTop = (a, b) =>
                        {
                            try
                            {
                                var v = a.As<Control>().Parent.Parent.As<TabPage>();
                                v.PerformLayout();
                                v.Focus();
                            }
                            catch
                            {

                            }
                        };
                        lab.MouseDoubleClick += openDia;
                        pic.MouseDoubleClick += openDia;
                        lab.Click += setTop;
                        pic.Click += setTop;
                        lab.MouseDown += (a, b) => _userID = vRead.User_ID;
                        pic.MouseDown += (a, b) => _userID = vRead.User_ID;
                        tlp.Controls.Add(lab, 1, idx);
                        long a2 = GC.GetTotalMemory(true);
                        idx++;
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "聊天列表报错0");
                    }
                }
            };
            // Empties the tab through InvokeRun before the new panel is built, logging disposal
            // errors under their own tag.
            StaticMethods.InvokeRun(() =>
                {
                    try
                    {
                        for (int i = tabClientService.Controls.Count, j = 0; j < i; j++)
                        {
                            tabClientService.Controls[j].Dispose();
                        }
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "聊天列表报错1");
                    }

                    tabClientService.Controls.Clear();
                    long a1 = GC.GetTotalMemory(true);
                }, this);

            TableLayoutPanel tlpClientService = new TableLayoutPanel();
            tlpClientService.Name = "tlpClientService";
            var vCSUserList = CacheChatData._ClientServiceInfo.OrderByDescending(t => t.Value.IsOnline).Select(t => t.Value).ToList();
            func(tlpClientService, vCSUserList);


            // Attaching the finished panel is the only step that touches the visible tab.
            StaticMethods.InvokeRun(() =>
                    tabClientService.Controls.Add(tlpClientService), this);
            foreach (var v in CacheChatData._FlashUserData.Keys)
                FlashPicture(v);
            StaticMethods.InvokeRun(() => GC.GetTotalMemory(true), this); ;
        }

        /// <summary>
        /// 产生列表
        /// </summary>
        public void GenerateUserList()
        {
            // Only client-service users build these lists; for others List_Load has already
            // removed the three tabs.
            if (!CacheChatData._IsClientService)
                return;
            const int interval = 10;
            // Same row layout as the staff list, but built from FriendRelation, whose IsOnline is
            // a bool.
            Action<TableLayoutPanel, FriendRelation, int> addUser = (tlp, read, rowIdx) =>
                {
                    FlashPictureBox pic = new FlashPictureBox();
                    if (read.IsOnline)
                        pic.Image = Properties.Resources.online;
                    else
                        pic.Image = Properties.Resources.offline;
                    pic.OriImage = pic.Image;
                    pic.ChangeImage = Properties.Resources.none;
                    pic.Location = new Point(0, 0);
                    pic.Size = new Size(21, _maxCount);
                    pic.Name = "pic_" + read.FriendID;
                    StaticMethods.InvokeRun(() => tlp.Controls.Add(pic, 0, rowIdx), this);

                    Label lab = new Label();
                    lab.Tag = read;
                    lab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                    lab.Location = new Point(0, 0);
                    lab.Name = "lab_" + read.FriendID;
                    lab.Size = new Size(135, _maxCount);
                    lab.Margin = new Padding(0, 0, 0, 0);

                    // A regnow ID other than the user's own is shown as TrialUser, and any regnow
                    // ID shows only its last four characters: for "ABCDEFGH" the bracket holds
                    // "EFGH". Other rows show Note and the full ID.
                    lab.Text = string.Format("{0}[{1}]", CacheChatData.BIsRegnowFromID(read.FriendID) && read.FriendID != Connect2WCF.Connect2WCF.User.Code1 ? Chat.TrialUser.ToString() : read.Note, CacheChatData.BIsRegnowFromID(read.FriendID) ? read.FriendID.Substring(read.FriendID.Length - 4) : read.FriendID);
                    lab.TextAlign = ContentAlignment.MiddleLeft;
                    // The menu depends on the panel's name: "tlpOnline" gets MenuOnline,
                    // "tlpFriend" gets MenuFriend, and any other name (here "tlpBlack") gets
                    // MenuBlack. Renaming a panel changes its menu.
                    var menu = tlp.Name == "tlpOnline" ? MenuOnline :
                        (tlp.Name == "tlpFriend" ? MenuFriend : MenuBlack);
                    // The user's own row gets no context menu, so no add, block or delete action
                    // can target it.
                    if (read.FriendID != Connect2WCF.Connect2WCF.User.Code1)
                    {
                        lab.ContextMenuStrip = menu;
                        pic.ContextMenuStrip = menu;
                    }
                    lab.MouseEnter += (a, b) =>
                        {
                            var labe = a as Label;
                            labe.BackColor = Color.PaleTurquoise;
                        };
                    lab.MouseLeave += (a, b) =>
                        {
                            var labe = a as Label;
                            labe.BackColor = Color.Transparent;
                        };
                    var vRead = read;
                    // A blocked user opens nothing and shows BlackTalk, unless the ID is also a
                    // client-service member, in which case the dialog opens. The user's own row
                    // shows msgSelfTalk.
                    MouseEventHandler openDia = (a, b) =>
                        {
                            if (b.Button == MouseButtons.Left)
                            {
                                if (vRead.Relation == "B" && !CacheChatData._ClientServiceInfo.ContainsKey(vRead.FriendID))
                                {
                                    MessageBox.Show(Chat.BlackTalk);
                                }
                                else if (vRead.FriendID != Connect2WCF.Connect2WCF.User.Code1)
                                {
                                    UnFlashPicture(vRead.FriendID);
                                    var v = CacheChatData.GenerateSingleDialog(vRead.FriendID);
                                    v.ShowEx();
                                }
                                else
                                    MessageBox.Show(msgSelfTalk);
                            }
                        };
                    EventHandler setTop = (a, b) =>
                        {
                            try
                            {
                                var v = a.As<Control>().Parent.Parent.As<TabPage>();
                                v.PerformLayout();
                                v.Focus();
                            }
                            catch
                            {

                            }
                        };
                    lab.MouseDoubleClick += openDia;
                    pic.MouseDoubleClick += openDia;
                    lab.Click += setTop;
                    pic.Click += setTop;
                    lab.MouseDown += (a, b) => { _userID = vRead.FriendID; };
                    pic.MouseDown += (a, b) => { _userID = vRead.FriendID; };
                    StaticMethods.InvokeRun(() => tlp.Controls.Add(lab, 1, rowIdx), this);
                    long a2 = GC.GetTotalMemory(true);
                };
            // First build, the same as the staff version: clear, set two fixed columns and one row
            // per entry, log and skip any row that fails.
            Action<TableLayoutPanel, IEnumerable<FriendRelation>> newAddByList = (tlp, userList) =>
                {
                    if (userList.Count() == 0)
                        return;
                    List<FriendRelation> ff = userList.ToList();
                    tlp.Location = new Point(0, 0);
                    int idx = 0;
                    tlp.Controls.Clear();
                    long a2 = GC.GetTotalMemory(true);
                    tlp.AutoSize = true;
                    tlp.ColumnCount = 2;
                    tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, interval + 11 + 3));
                    tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138));
                    tlp.Margin = new Padding(0);
                    tlp.Size = new Size(162, _maxCount * ff.Count());
                    tlp.RowCount = ff.Count();
                    for (int i = 0; i < tlp.RowCount; i++) tlp.RowStyles.Add(new RowStyle());
                    foreach (FriendRelation read in ff)
                    {
                        try
                        {
                            addUser(tlp, read, idx);
                            idx++;
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "GenerateUserList");
                        }
                    }
                };

            Action<TableLayoutPanel, IEnumerable<FriendRelation>> refreshByList = (tlp, userList) =>
                {
                    // Rows of users who have left the list (a deleted friend, the last one too) are
                    // taken out; the user's own row at the top of the online tab stays.
                    var ids = userList.Select(x => x.FriendID).Concat(new[] { Connect2WCF.Connect2WCF.User.Code1 }).ToList();
                    StaticMethods.InvokeRun(() =>
                    {
                        // Substring(4) strips the "pic_" or "lab_" prefix, so both controls of a
                        // row pass or fail the same ID test: "lab_X" and "pic_X" are both checked
                        // as "X".
                        foreach (var c in tlp.Controls.Cast<Control>().Where(c => !ids.Contains(c.Name.Substring(4))).ToList())
                            c.Dispose();
                    }, this);
                    // This test comes after the removal, so an empty list still has its old rows
                    // cleared.
                    if (userList.Count() == 0)
                        return;
                    var ff = userList.ToList();
                    foreach (var read in ff)
                    {
                        // Existing rows get both image and label rewritten, because online state,
                        // Note and regnow state may all have changed.
                        var cs1 = tlp.Controls.Find("pic_" + read.FriendID, false).FirstOrDefault();
                        if (cs1 != null)
                        {
                            var pic = cs1 as FlashPictureBox;
                            StaticMethods.InvokeRun(() =>
                            {
                                if (read.IsOnline)
                                    pic.Image = Properties.Resources.online;
                                else
                                    pic.Image = Properties.Resources.offline;
                                pic.OriImage = pic.Image;
                                Label lab = tlp.Controls.Find("lab_" + read.FriendID, false).FirstOrDefault() as Label;
                                lab.Text = string.Format("{0}[{1}]", CacheChatData.BIsRegnowFromID(read.FriendID) && read.FriendID != Connect2WCF.Connect2WCF.User.Code1 ? Chat.TrialUser.ToString() : read.Note, CacheChatData.BIsRegnowFromID(read.FriendID) ? read.FriendID.Substring(read.FriendID.Length - 4) : read.FriendID);
                            }, this);
                        }
                        else
                        {
                            // Counted after the removal above, so Controls.Count / 2 is the number
                            // of rows left.
                            int rowIdx = tlp.Controls.Count / 2;
                            try
                            {

                                addUser(tlp, read, rowIdx);
                            }
                            catch (Exception ex)
                            {
                                FileWriteClass.AddError(ex, "GenerateUserList");
                            }

                        }
                    }

                };
            // Every cached user that is online, whatever the relation, in the dictionary's own
            // order.
            List<FriendRelation> l0 = CacheChatData._UserData.Where(t => t.Value.IsOnline).Select(t => t.Value).ToList();


            if (tabOnline.Controls.Count == 0)
            {
                TableLayoutPanel tlp = new TableLayoutPanel();
                tlp.Name = "tlpOnline";
                // The placeholder row for the user (Note set to Myself) is prepended only on the
                // first build; later refreshes keep it through the ids list.
                FriendRelation tempFr = new FriendRelation() { FriendID = Connect2WCF.Connect2WCF.User.Code1, IsOnline = true, Note = Chat.Myself };
                l0.Insert(0, tempFr);
                newAddByList(tlp, l0);

                StaticMethods.InvokeRun(() =>
                    tabOnline.Controls.Add(tlp), this);
            }
            else
                refreshByList(tabOnline.Controls[0] as TableLayoutPanel, l0);

            // Friends are relation "F", blocked users relation "B"; both lists put online users
            // first because true sorts above false when descending.
            var l1 = CacheChatData._UserData.Where(t => t.Value.Relation == "F").OrderByDescending(t => t.Value.IsOnline).Select(t => t.Value);
            if (tabFriend.Controls.Count == 0)
            {
                TableLayoutPanel tlpFriend = new TableLayoutPanel();
                tlpFriend.Name = "tlpFriend";
                newAddByList(tlpFriend, l1);

                StaticMethods.InvokeRun(() =>
                    tabFriend.Controls.Add(tlpFriend), this);
            }
            else
                refreshByList(tabFriend.Controls[0] as TableLayoutPanel, l1);

            var l2 = CacheChatData._UserData.Where(t => t.Value.Relation == "B").OrderByDescending(t => t.Value.IsOnline).Select(t => t.Value);
            if (tabBlackList.Controls.Count == 0)
            {
                TableLayoutPanel tlpBlack = new TableLayoutPanel();
                tlpBlack.Name = "tlpBlack";
                newAddByList(tlpBlack, l2);

                StaticMethods.InvokeRun(() =>
                    tabBlackList.Controls.Add(tlpBlack), this);
            }
            else
                refreshByList(tabBlackList.Controls[0] as TableLayoutPanel, l2);

            // Rebuilt rows start without flashing, so every pending flash is replayed.
            foreach (var v in CacheChatData._FlashUserData.Keys)
                FlashPicture(v);

            StaticMethods.InvokeRun(() => GC.GetTotalMemory(true), this); ;
        }

        public void GenerateLastContact()
        {
            // Only client-service users see this tab.
            if (!CacheChatData._IsClientService)
                return;
            const int interval = 10;
            Action<TableLayoutPanel, KeyValuePair<string, LastContactData>, int> addUser = (tlp, read, rowIdx) =>
            {
                // Rows come from dictionary entries, and the key serves as the ID whenever
                // FriendID is missing.
                var r = read.Value;
                // Fills FriendID from the key when it is null, so control names, refresh lookups
                // and _userID all have an ID.
                if (r.FriendID == null)
                    r.FriendID = read.Key;
                FlashPictureBox pic = new FlashPictureBox();
                if (r.IsOnline)
                    pic.Image = Properties.Resources.online;
                else
                    pic.Image = Properties.Resources.offline;
                pic.OriImage = pic.Image;
                pic.ChangeImage = Properties.Resources.none;
                pic.Location = new Point(0, 0);
                pic.Size = new Size(21, _maxCount);
                pic.Name = "pic_" + r.FriendID;
                StaticMethods.InvokeRun(() => tlp.Controls.Add(pic, 0, rowIdx), this);

                Label lab = new Label();
                lab.Tag = read;
                lab.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                lab.Location = new Point(0, 0);
                lab.Name = "lab_" + r.FriendID;
                lab.Size = new Size(135, _maxCount);
                lab.Margin = new Padding(0, 0, 0, 0);
                // Regnow IDs show TrialUser and the last four characters; all others show UserName
                // and the full ID.
                lab.Text = CacheChatData.BIsRegnowFromID(r.FriendID) ? string.Format("{0}[{1}]", Chat.TrialUser, r.FriendID.Substring(r.FriendID.Length - 4)) : string.Format("{0}[{1}]", r.UserName, r.FriendID);
                lab.TextAlign = ContentAlignment.MiddleLeft;
                // Compares the key with Code1, so the user's own entry gets no context menu.
                if (read.Key != Connect2WCF.Connect2WCF.User.Code1)
                {
                    lab.ContextMenuStrip = MenuLastContact;
                    pic.ContextMenuStrip = MenuLastContact;
                }
                lab.MouseEnter += (a, b) =>
                {
                    var labe = a as Label;
                    labe.BackColor = Color.PaleTurquoise;
                };
                lab.MouseLeave += (a, b) =>
                {
                    var labe = a as Label;
                    labe.BackColor = Color.Transparent;
                };
                var vRead = read.Key;
                MouseEventHandler openDia = (a, b) =>
                {
                    if (b.Button == MouseButtons.Left)
                    {
                        // The relation is read from _UserData at click time, not from the
                        // recent-contact entry, so a user blocked after the row was built is still
                        // refused.
                        if (CacheChatData._UserData.TryGetValueEx(vRead).Relation == "B")
                        {
                            MessageBox.Show(Chat.BlackTalk);
                        }
                        else if (vRead != Connect2WCF.Connect2WCF.User.Code1)
                        {
                            UnFlashPicture(vRead);
                            // Keys starting with "G" stop flashing but open no single dialog.
                            if (!vRead.StartsWith("G"))
                            {
                                var v = CacheChatData.GenerateSingleDialog(vRead);
                                v.ShowEx();
                            }

                        }
                        else
                            MessageBox.Show(msgSelfTalk);
                    }
                };
                EventHandler setTop = (a, b) =>
                {
                    try
                    {
                        var v = a.As<Control>().Parent.Parent.As<TabPage>();
                        v.PerformLayout();
                        v.Focus();
                    }
                    catch
                    {

                    }
                };
                lab.MouseDoubleClick += openDia;
                pic.MouseDoubleClick += openDia;
                lab.Click += setTop;
                pic.Click += setTop;
                lab.MouseDown += (a, b) => _userID = r.FriendID;
                pic.MouseDown += (a, b) => _userID = r.FriendID;
                StaticMethods.InvokeRun(() => tlp.Controls.Add(lab, 1, rowIdx), this);
                long a2 = GC.GetTotalMemory(true);
            };
            // First build, capped at _maxCount rows. With 25 entries RowCount is 20, the loop
            // stops once idx reaches 20, and failed rows do not count toward it. The starting Size
            // uses the full count, 25 × 20 = 500 pixels.
            Action<TableLayoutPanel, IEnumerable<KeyValuePair<string, LastContactData>>> generateByList = (tlp, lastCont) =>
            {
                if (lastCont.Count() == 0)
                    return;
                List<KeyValuePair<string, LastContactData>> ff = lastCont.ToList();
                tlp.Location = new Point(0, 0);
                int idx = 0;
                tlp.Controls.Clear();
                long a2 = GC.GetTotalMemory(true);
                tlp.AutoSize = true;
                tlp.ColumnCount = 2;
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, interval + 11 + 3));
                tlp.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 138));
                tlp.Margin = new Padding(0);
                tlp.Size = new Size(162, _maxCount * ff.Count());
                tlp.RowCount = ff.Count() >= _maxCount ? _maxCount : ff.Count();
                for (int i = 0; i < tlp.RowCount; i++) tlp.RowStyles.Add(new RowStyle());
                foreach (var read in ff)
                {
                    try
                    {
                        addUser(tlp, read, idx);
                        idx++;
                    }
                    catch (Exception ex)
                    {
                        FileWriteClass.AddError(ex, "GenerateLastContact聊天列表报错0");
                    }
                    if (idx >= _maxCount)
                        break;
                }
            };

            // Refresh has no cap: every entry without a row is appended after the existing ones,
            // and existing rows get image and label updated.
            Action<TableLayoutPanel, IEnumerable<KeyValuePair<string, LastContactData>>> refreshByList = (tlp, userList) =>
            {
                if (userList.Count() == 0)
                    return;
                var ff = userList.ToList();
                foreach (var read in ff)
                {
                    var cs1 = tlp.Controls.Find("pic_" + read.Value.FriendID, false).FirstOrDefault();
                    if (cs1 != null)
                    {
                        var pic = cs1 as FlashPictureBox;
                        StaticMethods.InvokeRun(() =>
                        {
                            if (read.Value.IsOnline)
                                pic.Image = Properties.Resources.online;
                            else
                                pic.Image = Properties.Resources.offline;
                            pic.OriImage = pic.Image;
                            Label lab = tlp.Controls.Find("lab_" + read.Value.FriendID, false).FirstOrDefault() as Label;
                            lab.Text = CacheChatData.BIsRegnowFromID(read.Value.FriendID) ? string.Format("{0}[{1}]", Chat.TrialUser, read.Value.FriendID.Substring(read.Value.FriendID.Length - 4)) : string.Format("{0}[{1}]", read.Value.UserName, read.Value.FriendID);
                        }, this);
                    }
                    else
                    {
                        int rowIdx = tlp.Controls.Count / 2;
                        try
                        {

                            addUser(tlp, read, rowIdx);
                        }
                        catch (Exception ex)
                        {
                            FileWriteClass.AddError(ex, "GenerateLastContact聊天列表报错0");
                        }

                    }
                }

            };
            // Highest IndexNum first, which decides which 20 entries the first build shows.
            var vLastContact = CacheChatData._LastContactData.OrderByDescending(t => t.Value.IndexNum);
            if (tabLastContact.Controls.Count == 0)
            {
                TableLayoutPanel tlpLastContact = new TableLayoutPanel();
                // This panel has no Name; its rows use MenuLastContact directly, so the name-based
                // menu choice in GenerateUserList does not apply.
                generateByList(tlpLastContact, vLastContact);

                StaticMethods.InvokeRun(() =>
                    tabLastContact.Controls.Add(tlpLastContact), this);
            }
            else
                refreshByList(tabLastContact.Controls[0] as TableLayoutPanel, vLastContact);

            // Replays pending flashes onto the rows built or refreshed above.
            foreach (var v in CacheChatData._FlashUserData.Keys)
                FlashPicture(v);
            StaticMethods.InvokeRun(() => GC.GetTotalMemory(true), this); ;
        }

        /// <summary>
        /// 闪烁好友头标
        /// </summary>
        public void FlashPicture(string id)
        {
            // Does nothing while a single-chat dialog for this ID is already open.
            if (CacheChatData._SingleDialogs.ContainsKey(id))
                return;
            // Starts flashing only a picture that is not already flashing.
            Action<FlashPictureBox> setPicImage = (pic) =>
            {
                if (!pic.IsFlash)
                    pic.Flash(true);
            };
            // The ID is recorded before the search, so rows that do not exist yet start flashing
            // when a Generate method later replays _FlashUserData.
            CacheChatData._FlashUserData.AddOrUpdateEx(id, id);
            // Searches four tabs recursively for "pic_"+id and flashes the first match in each;
            // the blacklist tab is not searched.
            var v = tabOnline.Controls.Find("pic_" + id, true);
            if (v.Count() != 0)
            {
                FlashPictureBox pic = v.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v1 = tabFriend.Controls.Find("pic_" + id, true);
            if (v1.Count() != 0)
            {
                FlashPictureBox pic = v1.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v2 = tabLastContact.Controls.Find("pic_" + id, true);
            if (v2.Count() != 0)
            {
                FlashPictureBox pic = v2.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v3 = tabClientService.Controls.Find("pic_" + id, true);
            if (v3.Count() != 0)
            {
                FlashPictureBox pic = v3.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            long a = GC.GetTotalMemory(true);
        }

        /// <summary>
        /// Removing the record first keeps later Generate calls from restarting the flash.
        /// </summary>
        public void UnFlashPicture(string id)
        {
            CacheChatData._FlashUserData.TryRemoveEx(id);
            // Stops only a picture that is flashing, in the same four tabs that FlashPicture
            // searches.
            Action<FlashPictureBox> setPicImage = (pic) =>
            {
                if (pic.IsFlash)
                    pic.Flash(false);
            };
            var v = tabOnline.Controls.Find("pic_" + id, true);
            if (v.Count() != 0)
            {
                FlashPictureBox pic = v.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v1 = tabFriend.Controls.Find("pic_" + id, true);
            if (v1.Count() != 0)
            {
                FlashPictureBox pic = v1.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v2 = tabLastContact.Controls.Find("pic_" + id, true);
            if (v2.Count() != 0)
            {
                FlashPictureBox pic = v2.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            var v3 = tabClientService.Controls.Find("pic_" + id, true);
            if (v3.Count() != 0)
            {
                FlashPictureBox pic = v3.First() as FlashPictureBox;
                StaticMethods.InvokeRun(() => { setPicImage(pic); }, this);
            }
            long a = GC.GetTotalMemory(true);
        }
    }
}
