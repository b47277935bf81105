/*
 * Keeps the chat client's shared state in static fields: friends and online users, recent
 * contacts, received messages, system messages, chat box records, client service staff and the
 * open one-to-one dialogs. LoadChatBatchInfo starts everything. Its call to Init recreates the
 * collections and registers the SetMessage, SetFriendList and SetOnlineList callbacks on
 * Connect2WCF. Only after that is the basic chat data requested and loaded through
 * SetChatBatchInfo. Later batches that reach those callbacks update the caches, then ask
 * List.Singleton, ChatHistory.Singleton and any matching SingleDialog to redraw. The other methods
 * read or change the same collections, and their service calls report back through completed
 * handlers attached inside the action given to RunAsync.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Belvotra.PackMage.Connect2WCF;
using System.Linq;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.Common;
namespace Belvotra.PackMage.Chat
{
    /// <summary>
    /// All members are static, so every caller in the process shares one set of caches. Init
    /// replaces the collections rather than clearing them, so anything holding an instance taken
    /// before a reload keeps the old one.
    /// </summary>
    public class CacheChatData
    {
        /// <summary>
        /// 脉聊系统文字集合
        /// </summary>
        public static List<string> ChineseTranditional = new List<string> { "繁體中文（香港）",
             "繁體中文（澳門）",
             "繁體中文（臺灣省）",
             "繁體中文（新加坡）" };  
        public const string ChineseSimplified = "简体中文";
 
        #region 变量定义
        /// <summary>
        /// Rolling key source for _ChatData in the SetMessage callback; it is reset to 0 once it
        /// reaches 10000 and is advanced past keys still in use.
        /// </summary>
        private static int _idx = 0;
        /// <summary>
        /// Next IndexNum handed out by TryAddLastContact; SetChatBatchInfo sets it to the number of
        /// contact rows loaded, so later contacts are numbered upwards from that count.
        /// </summary>
        private static int _lastContactIdx = 0;
        /// <summary>
        /// Caps how many recent contacts SetChatBatchInfo loads; TryAddLastContact does not consult
        /// it.
        /// </summary>
        public const int _lastContactItemMax = 20;
        /// <summary>
        /// Number of chat box records kept per sender, newest first, when SetMessage merges new box
        /// data.
        /// </summary>
        public const int _chatBoxItemMax = 10;
        /// <summary>
        /// When it has a value, system messages created before it are dropped in SetMessage; Init
        /// reads it from Setting.LastReadSystemMsgDate when that delegate is set.
        /// </summary>
        public static DateTime? _SystemMsgTimeFilter = null;
        /// <summary>
        /// Replaced in SetChatBatchInfo by the server's setting, or by a default with
        /// Stranger_Request 1; a Stranger_Request of 0 makes each incoming "FR" message mark its
        /// sender with relation "F".
        /// </summary>
        public static Chat_Setting _StrangerSetting;    
        /// <summary>
        /// HistoryGroupInfo entries keyed by their ID, cleared and refilled by SetChatBatchInfo.
        /// </summary>
        public static ConcurrentDictionary<string, HistoryGroupInfo> _HistoryGroupList;
        /// <summary>
        /// System messages that passed the time filter; they are queued here instead of going into
        /// _ChatData.
        /// </summary>
        public static ConcurrentQueue<ChatData> _SystemMsgList;
        /// <summary>
        /// id为key,单窗口
        /// </summary>
        public static ConcurrentDictionary<string, SingleDialog> _SingleDialogs = new ConcurrentDictionary<string, SingleDialog>();
        /// <summary>
        /// serial_Num;手机消息
        /// </summary>
        public static ConcurrentDictionary<int, ChatData> _ChatData = new ConcurrentDictionary<int, ChatData>();
        /// <summary>
        /// User_ID;好友关系
        /// </summary>
        public static ConcurrentDictionary<string, FriendRelation> _UserData = new ConcurrentDictionary<string, FriendRelation>();
         public static ConcurrentDictionary<string, string> _FlashUserData = new ConcurrentDictionary<string, string>();
        /// <summary>
        /// Staff entries keyed by User_ID; SetOnlineList keeps IsOnline at 0 or 1.
        /// </summary>
        public static ConcurrentDictionary<string, ClientServiceInfo> _ClientServiceInfo;
        /// <summary>
        /// Recent contacts keyed by user id; null until Init runs.
        /// </summary>
        public static ConcurrentDictionary<string, LastContactData> _LastContactData;
    
        /// <summary>
        /// Chat box records keyed by sender (Box_From); SetMessage only extends lists that already
        /// exist for a sender.
        /// </summary>
        public static ConcurrentDictionary<string, List<ChatBoxStruct>> _CacheChatBoxData;
        public static List<Emotion> _Emotions;
      
        /// <summary>
        /// Null until GetCurrentPromotion gets a result; after that the list is returned without a
        /// service call.
        /// </summary>
        private static List<Sales_Promotion> _currentPromotions;
        public static int _ActiveDays = 0;
        public static int _ActiveTimePerDay = 0;
        public static int _ActiveTime = 0;
        public static bool _IfCalcActivity = false;
        public static bool _IsClientService = false;
        public static bool _IsAdmin = false;
        public static bool _IsRegnowUser = false;
        public static DateTime _BoxAnaLmtDate = new DateTime(1900, 1, 1);
        public static string _DemoID = null;
        public static Action<bool> RefreshActiveTime = null;
        /// <summary>
        /// Shown when the promotion query returns FAIL.
        /// </summary>
        private static string failOperation = "操作失败，当前已掉线。";

        /// <summary>
        /// Null means the offset has not been measured yet.
        /// </summary>
        private static int? _timeDifference = null;
        /// <summary>
        /// Seconds to add to local time to get server time. It is measured once, on first read,
        /// with a synchronous GetServerTime call, then cached for the process. Example: if the
        /// server reports 10:00:30 while the local clock reads 10:00:00, the value is 30.
        /// </summary>
        public static int _TimeDifference { 
            get {
                if(_timeDifference == null)
                {
                    // serverTime starts at local time, so a call that never assigns it gives a
                    // difference of a fraction of a second, which the int cast truncates to 0.
                    DateTime serverTime = DateTime.Now;
                    Connect2WCF.Connect2WCF.RunSync(x => serverTime = x.GetServerTime());
                    _timeDifference = (int)(serverTime - DateTime.Now).TotalSeconds;
                }
                return _timeDifference.HasValue ? (int)_timeDifference : 0;
            }
        }
        #endregion
        /// <summary>
        /// Returns the dialog already registered for id, or creates one, names it id, registers it
        /// and calls TurnDelayTime(true). CloseSingleDialog makes the matching TurnDelayTime(false)
        /// call once no dialogs remain. The new form is not shown here.
        /// </summary>
        public static SingleDialog GenerateSingleDialog(string id)
        {
            if (_SingleDialogs.ContainsKey(id))
            {
                //如果重复打开，直接返回
                return _SingleDialogs.TryGetValueEx(id);
            }
            else
            {
                SingleDialog sd = new SingleDialog();
                // The Name must equal the id, because SetMessage finds the dialog for a sender by
                // comparing the sender with form.Name.
                sd.Name = id;
                _SingleDialogs.TryAdd(id, sd);
                Connect2WCF.Connect2WCF.TurnDelayTime(true);
                return sd;
            }
        }

        /// <summary>
        /// Removes id if it is present. The TurnDelayTime(false) check runs even when id was never
        /// registered, so closing an unknown id while no dialogs are open still switches it off.
        /// </summary>
        public static void CloseSingleDialog(string id)
        {
            if (_SingleDialogs.ContainsKey(id))
                _SingleDialogs.TryRemoveEx(id);
            if (_SingleDialogs.Count < 1)
                Connect2WCF.Connect2WCF.TurnDelayTime(false);
        }

        #region 聊天相关
        /// <summary>
        /// 初始化
        /// </summary>
        private static void Init()
        {
            // Creates fresh collections instead of clearing the old ones; replacing _SingleDialogs
            // here also drops the entries for dialogs opened before the reload.
            _SystemMsgList = new ConcurrentQueue<ChatData>();
            _SingleDialogs = new ConcurrentDictionary<string, SingleDialog>();
            _ChatData = new ConcurrentDictionary<int, ChatData>();
            _UserData = new ConcurrentDictionary<string, FriendRelation>();//初始化时,老的显示先清除,不用remove
            _FlashUserData = new ConcurrentDictionary<string, string>();
            _CacheChatBoxData = new ConcurrentDictionary<string, List<ChatBoxStruct>>();
            _ClientServiceInfo = new ConcurrentDictionary<string, ClientServiceInfo>();
            _LastContactData = new ConcurrentDictionary<string, LastContactData>();
            _HistoryGroupList = new ConcurrentDictionary<string, HistoryGroupInfo>();
            // Default stranger setting, used until SetChatBatchInfo installs the server's copy.
            _StrangerSetting = new Chat_Setting
            {
                User_ID = Connect2WCF.Connect2WCF.User.Code1,
                Star_Level = 1,
                Stranger_Message = true,
                Stranger_Request = 1,
            };
            //系统消息记录上次读的时间
            if (Setting.LastReadSystemMsgDate != null)
                _SystemMsgTimeFilter = Setting.LastReadSystemMsgDate();
            #region 回调方法--用于获取聊天信息
            _DemoID = null;
            // Receives a batch of chat messages and a batch of chat box records, either of which
            // may be null. Messages are handled first, then box records, then open dialogs are
            // refreshed for both.
            Connect2WCF.Connect2WCF.SetMessage = (chats, boxData) =>
            {
                // The empty catch swallows any exception thrown while handling the batch, so the
                // steps after the failing one are skipped for this batch without notice.
                try
                {
                    if (chats != null)
                    {

                        foreach (var chat in chats)
                        {
                            // With Stranger_Request 0, a friend request ("FR") records the sender
                            // as a friend at once; the message itself is still stored below.
                            if (_StrangerSetting.Stranger_Request == 0 && chat.Msg_Type == "FR")
                                UpdateUserData(chat.Msg_From, "F", "");
                            if (chat.Msg_Type == "System")
                            {
                                // A system message older than the filter is discarded; newer ones
                                // are queued and kept out of _ChatData and the recent contact
                                // list.
                                if (!_SystemMsgTimeFilter.Equals(null) && (_SystemMsgTimeFilter > chat.Create_Time))
                                {
                                    continue;
                                }
                                _SystemMsgList.Enqueue(chat);
                                continue;
                            }
                            // Key allocation example: with _idx at 9999 this message gets key
                            // 9999, and the next one resets the counter to 0. The loop then steps
                            // over keys whose messages are still stored.
                            if (_idx >= 10000)
                                _idx = 0;
                            var ii = _idx++;
                            while (_ChatData.ContainsKey(ii))
                                ii = _idx++;

                            _ChatData.AddOrUpdateEx(ii, chat);
                            // Group messages (type starting with "GID") and friend requests do not
                            // create a recent contact entry.
                            if (!chat.Msg_Type.StartsWith("GID") && chat.Msg_Type != "FR"
                                    && chat.Msg_Type != "System")
                                TryAddLastContact(chat.Msg_From);
                            if (List.Singleton != null && !List.Singleton.IsDisposed)
                                List.Singleton.FlashPicture(chat.Msg_From);
                        }
                    }
                    if (boxData != null)
                    {
                        // Groups box records by sender so each sender's cached list is merged and
                        // trimmed once per batch.
                        var ds = boxData.GroupBy(x => x.Box_From).ToDictionary(x => x.Key);
                        foreach (var d in ds)
                        {
                            // Only senders that already have a cached list get the new records,
                            // though List.Singleton still flashes every sender's picture when it
                            // is open. Example: 8 cached plus 4 new records are sorted newest
                            // first and cut back to 10.
                            var boxes = _CacheChatBoxData.TryGetValueEx(d.Key);
                            if (boxes != null)
                            {
                                foreach (var boxData_ in d.Value)
                                {
                                    boxes.Add(ChatEx.ChatBoxTempToChatBoxStr(boxData_, false));

                                }
                                boxes = boxes.OrderByDescending(x => x.CreateTime).Take(_chatBoxItemMax).ToList();
                                _CacheChatBoxData.AddOrUpdateEx(d.Key, boxes);
                            }
                            if (List.Singleton != null && !List.Singleton.IsDisposed)
                                List.Singleton.FlashPicture(d.Key);
                        }
                        // When Setting.Add2Client is set, every box record of the batch, cached or
                        // not, is passed on as a ChatBox whose Description is its Create_Time
                        // formatted as month, day and time. A null Create_Time throws here and
                        // ends the batch in the catch.
                        if (Setting.Add2Client != null)
                            foreach (var temp in boxData)
                            {
                                var chatBox = new ChatBox
                                {
                                    Serial_No = temp.Serial_No,
                                    Pic_Name = temp.Pic_Name,
                                    Box_ID = temp.Box_ID,
                                    Box_From = temp.Box_From,
                                    Box_To = temp.Box_To,
                                    Current_Params = temp.Current_Params,
                                    Description = temp.Create_Time.Value.ToString("MM-dd HH:mm:ss"),
                                };
                                Setting.Add2Client(chatBox);
                            }
                    }
                    // Each open dialog whose Name matches a sender shows its new messages. For box
                    // records it rebuilds its box list, adds one system notice per record and then
                    // flashes once.
                    foreach (var form in _SingleDialogs.Values)
                    {
                        if (chats != null && chats.Any(x => x.Msg_From == form.Name))
                            form.ShowMessage();
                        if (boxData != null && boxData.Any(x => x.Box_From == form.Name))
                        {
                            form.GenerateChatBoxList();
                            List<Chat_Box_Templates> boxr = boxData.Where(t => t.Box_From == form.Name).ToList();
                            foreach (var d in boxr)
                            {
                                form.AddSysNotice(false, d.Box_ID, d.Create_Time.Value);
                            }
                            form.FlashSD();
                        }
                    }
                }
                catch (Exception e)
                {
                }
            };
            #endregion

            #region 回调方法--用于信息列表刷新
            // Rebuilds friend entries from the full friend list. Existing entries with relation
            // "F" or "B" are removed when offline, or kept as online users with Relation null.
            // Then each listed friend except the current user is stored again. Demoting first
            // means users missing from the new list do not keep their old relation.
            Connect2WCF.Connect2WCF.SetFriendList = friends =>
            {
                var r = _UserData.Where(t => t.Value.Relation == "F" || t.Value.Relation == "B").ToList();
                foreach (var item in r)
                {
                    if (!item.Value.IsOnline)
                        _UserData.TryRemoveEx(item.Key);
                    else
                    {
                        FriendRelation ff = item.Value;
                        ff.Relation = null;
                        _UserData.AddOrUpdateEx(item.Key, ff);
                    }
                }
                foreach (var i in friends)
                {
                    if (i.FriendID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    _UserData.AddOrUpdateEx(i.FriendID, i);
                }
                if (List.Singleton != null && !List.Singleton.IsDisposed)
                    List.Singleton.GenerateUserList();
            };
            Connect2WCF.Connect2WCF.SetOnlineList = onlines =>
            {
                // Rebuilds online state in passes over users, client service staff and recent
                // contacts. Entries without relation "F" or "B" are removed first. The remaining
                // ones are marked offline, and then the online list marks them online again.
                var re = _UserData.Where(t => t.Value.Relation != "F" && t.Value.Relation != "B").ToList();
                foreach (var item in re)
                {
                    _UserData.TryRemoveEx(item.Key);
                }
                foreach (var i in _UserData)
                {
                    FriendRelation ff = i.Value;
                    ff.IsOnline = false;
                    _UserData.AddOrUpdateEx(ff.FriendID, ff);
                }
                // An entry read for a user is treated as unknown when its FriendID is null. The id
                // is then filled in, and the user is stored as online with the name from the list
                // as Note.
                foreach (var i in onlines)
                {
                    if (i.UserID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    FriendRelation friendRelation = _UserData.TryGetValueEx(i.UserID);
                    if (friendRelation.FriendID == null)
                        friendRelation.FriendID = i.UserID;
                    friendRelation.Note = i.UserName;
                    friendRelation.IsOnline = true;
                    _UserData.AddOrUpdateEx(i.UserID, friendRelation);
                }

                // Only staff already present in _ClientServiceInfo are set to 1; online users who
                // are not staff are skipped.
                foreach (var i in _ClientServiceInfo)
                {
                    if (i.Key == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    ClientServiceInfo x = i.Value;
                    x.IsOnline = 0;
                    _ClientServiceInfo.AddOrUpdateEx(x.User_ID, x);
                }
                foreach (var i in onlines)
                {
                    if (i.UserID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    ClientServiceInfo clientServiceInfo = _ClientServiceInfo.TryGetValueEx(i.UserID);
                    if (clientServiceInfo == null)
                    {
                        continue;
                    }
                    clientServiceInfo.IsOnline = 1;
                    _ClientServiceInfo.AddOrUpdateEx(i.UserID, clientServiceInfo);
                }

                // Recent contacts are only updated here, never added: an online user whose
                // looked-up entry has a null FriendID is skipped.
                foreach (var i in _LastContactData)
                {
                    if (i.Key == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    LastContactData x = i.Value;
                    x.IsOnline = false;
                    _LastContactData.AddOrUpdateEx(x.FriendID, x);
                }
                foreach (var i in onlines)
                {
                    if (i.UserID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    LastContactData lastContactData = _LastContactData.TryGetValueEx(i.UserID);
                    if (lastContactData.FriendID == null)
                    {
                        continue;
                    }
                    lastContactData.IsOnline = true;
                    _LastContactData.AddOrUpdateEx(i.UserID, lastContactData);
                }
                // The three lists are redrawn only after all passes, so each one reads the
                // finished state.
                if (List.Singleton != null && !List.Singleton.IsDisposed)
                {
                    List.Singleton.GenerateClientService();
                    List.Singleton.GenerateUserList();

                    List.Singleton.GenerateLastContact();
                }
            };
            #endregion
        }

        /// <summary>
        /// Adds a recent contact once per id. It numbers the entry with _lastContactIdx, copies
        /// name and online state from _UserData, then redraws the contact and history lists. An id
        /// already present returns without a redraw. Needs Init to have run, since _LastContactData
        /// is null before that.
        /// </summary>
        public static void TryAddLastContact(string id)
        {
            if (_LastContactData.ContainsKey(id)) return;
            var t = _UserData.TryGetValueEx(id);
            _LastContactData.AddOrUpdateEx(id, new LastContactData
            {
                IndexNum = _lastContactIdx++,
                FriendID = id,
                UserName = t.Note,
                IsOnline = t.IsOnline,
            });
            if (List.Singleton != null && !List.Singleton.IsDisposed)
                List.Singleton.GenerateLastContact();
            if (ChatHistory.Singleton != null && !ChatHistory.Singleton.IsDisposed)
                ChatHistory.Singleton.GenerateHistoryList();
        }

        /// <summary>
        /// Init runs first so the callbacks and empty caches exist before any data arrives; then
        /// GetChatBasicDataAsync is started through RunAsync. Progress reports "3%" before the
        /// request and "9%" on success. openMain is called whether the request fails or succeeds.
        /// On failure SetChatBatchInfo gets nulls: it installs the default stranger setting and
        /// leaves the user and contact caches empty.
        /// </summary>
        public static void LoadChatBatchInfo(Action openMain, Action<string> backProgress)
        {
            Init();
            if (backProgress != null) backProgress("3%");
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetChatBasicDataCompleted += (o, e) =>
                {
                    bool got = e.Error != null;
                    if (got)
                    {
                        SetChatBatchInfo(null, null, null, null, null);
                        ifError(false);
                        openMain();
                    }
                    else
                    {
                        if (backProgress != null) backProgress("9%");
                        SetChatBatchInfo(e.Result, e.userSetting,
                                             e.historyGroupList,
                                            e.clientService, e.useLog);
                        ifError(false);
                        openMain();
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act,
                                  x => x.GetChatBasicDataAsync(Connect2WCF.Connect2WCF.User)
                                  , 5);
        }

        /// <summary>
        /// Loads the basic data returned for the current user into the caches; each array may be
        /// null, and a null pChatInfo leaves users and contacts untouched.
        /// </summary>
        private static void SetChatBatchInfo(P_Chat_Info[] pChatInfo, Chat_Setting myChatSetting,
            HistoryGroupInfo[] historyGroupList,
            ClientServiceInfo[] clientServiceInfo, Tuple<int, int, int> useLog)
        {

            _IsRegnowUser = BIsRegnowFromID(Connect2WCF.Connect2WCF.User.Code1);
            _StrangerSetting = myChatSetting == null ? new Chat_Setting
            {
                User_ID = Connect2WCF.Connect2WCF.User.Code1,
                Star_Level = 1,
                Stranger_Message = true,
                Stranger_Request = 1,
            } : myChatSetting;
            _HistoryGroupList.Clear();
            if (historyGroupList != null)
            {
                foreach (var item in historyGroupList)
                    _HistoryGroupList.AddOrUpdateEx(item.ID, item);
            }
            if (pChatInfo != null)
            {
                _UserData.Clear();
                _LastContactData.Clear();
                // Example: with three rows flagged IsContact, contactIndex starts at 3, so
                // contacts stored in array order get IndexNum 3, 2 and 1. _lastContactIdx then
                // continues from 3 for contacts added later by TryAddLastContact.
                int count = pChatInfo.Where(t => (bool)t.IsContact).Select(t => t.User_ID).Count();
                _lastContactIdx = count;
                var contactIndex = count;
                foreach (var item in pChatInfo)
                {
                    if (item.User_ID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        continue;
                    }
                    // A user is cached when online or when holding any relation; offline users
                    // without a relation are left out.
                    if ((bool)item.IsOnline || item.Relation != null)
                    {
                        FriendRelation fr = new FriendRelation
                        {
                            FriendID = item.User_ID,
                            IsOnline = (bool)item.IsOnline,
                            Note = item.User_Name,
                            Relation = item.Relation,
                        };
                        _UserData.AddOrUpdateEx(item.User_ID, fr);
                    }
                    // Contacts stop at _lastContactItemMax (20) and duplicate ids are skipped; the
                    // count above still includes rows skipped this way.
                    if ((bool)item.IsContact)
                    {
                        if (_LastContactData.Count >= _lastContactItemMax)
                        {
                            continue;
                        }
                        if (_LastContactData.ContainsKey(item.User_ID))
                        {
                            continue;
                        }
                        _LastContactData.AddOrUpdateEx(item.User_ID, new LastContactData
                        {
                            IndexNum = contactIndex--,
                            FriendID = item.User_ID,
                            UserName = item.User_Name,
                            IsOnline = (bool)item.IsOnline,
                        });
                    }
                }
            }
            // The staff list is rebuilt. The current user's own row sets _IsClientService and,
            // when its Sign begins with "[a]" or "[s,a]", also _IsAdmin. The own row is stored as
            // well, unlike in the user caches.
            _ClientServiceInfo.Clear();
            _IsClientService = false;
            _IsAdmin = false;
            if (clientServiceInfo != null)
            {
                foreach (var i in clientServiceInfo)
                {
                    if (i.User_ID == Connect2WCF.Connect2WCF.User.Code1)
                    {
                        _IsClientService = true;
                        if (i.Sign != null && (i.Sign.IndexOf("[a]") == 0 || i.Sign.IndexOf("[s,a]") == 0))
                            _IsAdmin = true;
                    }
                    _ClientServiceInfo.AddOrUpdateEx(i.User_ID, i);
                }
            }
        }

        /// <summary>
        /// True when the id begins with '@'; an empty id gives false and a null id throws
        /// NullReferenceException.
        /// </summary>
        public static bool BIsRegnowFromID(string userID)
        {
            return userID.IndexOf('@') == 0;
        }
        /// <summary>
        /// 更新好友关系和备注
        /// </summary>
        public static void UpdateUserData(string friendID, string relation, string note)
        {
            // For a known user the relation is always replaced, but the note only when a non-blank
            // one is given. An offline user left with an empty relation is then dropped from the
            // cache. An unknown user is added without setting IsOnline. Both lists are redrawn
            // afterwards.
            if (_UserData.ContainsKey(friendID))
            {
                FriendRelation fr = _UserData.TryGetValueEx(friendID);
                fr.Relation = relation;
                fr.Note = String.IsNullOrWhiteSpace(note) ? fr.Note : note;
                _UserData.AddOrUpdateEx(friendID, fr);
                if (!fr.IsOnline && string.IsNullOrEmpty(relation))
                    _UserData.TryRemoveEx(friendID);
            }
            else
            {
                FriendRelation fr = new FriendRelation
                {
                    FriendID = friendID,
                    Note = note,
                    Relation = relation,
                };
                _UserData.AddOrUpdateEx(friendID, fr);
            }
            if (List.Singleton != null && !List.Singleton.IsDisposed)
                List.Singleton.GenerateUserList();
            if (ChatHistory.Singleton != null && !ChatHistory.Singleton.IsDisposed)
                ChatHistory.Singleton.GenerateHistoryList();
        }

        /// <summary>
        /// Asks the service to delete one chat box record; serial numbers below 1 are ignored
        /// without a call. On OK the record is removed from the sender's cached list, the open
        /// dialog for that sender rebuilds its box list, and freshClientBox runs. FAIL and NO_EXIST
        /// only show a message. A transport error shows the error and passes true to ifError; every
        /// answered call passes false.
        /// </summary>
        public static void DeleteChatBox(string boxFrom, int serialNo, string picName, Action freshClientBox = null)
        {
            if (serialNo < 1) return;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.DeleteChatBoxDataCompleted += (o, e) =>
                {
                    bool got = e.Error != null;
                    if (got)
                    {
                        MessageBox.Show(MultiLanguage.Chat.OperationFail + e.Error.Message);
                        ifError(true);
                    }
                    else
                    {
                        switch (e.Result)
                        {
                            case NMessagge.FAIL:
                            case NMessagge.NO_EXIST:
                                MessageBox.Show(MultiLanguage.Chat.OperationFail);
                                break;
                            case NMessagge.OK:
                                {
                                    var t = _CacheChatBoxData.TryGetValueEx(boxFrom);
                                    if (t != null && t.Count >= 1)
                                    {
                                        // SingleOrDefault throws if two cached records share the
                                        // serial number, and the list is written back only when
                                        // Remove succeeds.
                                        var x = t.SingleOrDefault(x_ => x_.SerialNo == serialNo);
                                        if (t.Remove(x))
                                        {
                                            _CacheChatBoxData.AddOrUpdateEx(boxFrom, t);
                                            var sd = _SingleDialogs.TryGetValueEx(boxFrom);
                                            if (sd != null && !string.IsNullOrWhiteSpace(sd.Name))
                                                sd.GenerateChatBoxList();
                                        }
                                    }
                                    if (freshClientBox != null) freshClientBox();
                                    break;
                                }
                        }
                        ifError(false);
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act,
                               x => x.DeleteChatBoxDataAsync(Connect2WCF.Connect2WCF.User, boxFrom, serialNo, picName), 1);
        }

        /// <summary>
        /// Reads the record's picture name and creation time from the cache. It builds a callback
        /// that passes that time to Setting.RefalshClientChatBox after a successful delete. With no
        /// cached list for boxFrom, the picture name stays empty and no callback is passed.
        /// </summary>
        public static void DeleteChatBox(string boxFrom, int serialNo)
        {
            string picname = "";
            var t = _CacheChatBoxData.TryGetValueEx(boxFrom);
            Action ac = null;
            if (t != null && t.Count >= 1)
            {
                if (t.Any(x_ => x_.SerialNo == serialNo))
                    picname = t.Find(x_ => x_.SerialNo == serialNo).PicName;
                var x = t.SingleOrDefault(x_ => x_.SerialNo == serialNo);
                DateTime da = x.CreateTime;
                ac = () =>
                {
                    if (Setting.RefalshClientChatBox != null)
                        Setting.RefalshClientChatBox(da);
                };
            }
            DeleteChatBox(boxFrom, serialNo, picname, ac);
        }


        /// <summary>
        /// 弹出搜索窗口并且 根据UserID
        /// </summary>
        public static void SearchUserResByUserID(string userID)
        {
            // Blank ids are ignored, and ids beginning with '@' are refused with a message.
            // Otherwise one equality condition on the [User_ID] column of the user table is sent.
            // On success the result form, with its two back buttons disabled, is filled and shown
            // modally.
            if (string.IsNullOrWhiteSpace(userID)) return;
            if (BIsRegnowFromID(userID))
            {
                MessageBox.Show(MultiLanguage.Chat.RegnowAlertCannot);
                return;
            }
            var condition = new[] { new UserSearchCondition { 
                FilterStyle = (int)EnumFilialConditonType.Equal,
                TableNum = (int)EnumTableNum.UserTable, 
                t_Column = @"[User_ID]",
                Condition = userID } };
            var form = new SearchUserRes();
            form.btnReturnToSear.Enabled = false;
            form.btnBack.Enabled = false;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetUserSearchResCompleted += (m, n) =>
                {
                    bool got = n.Error != null;
                    if (got)
                    {
                        MessageBox.Show(MultiLanguage.Chat.SearchFailed);
                        ifError(true);
                    }
                    else
                    {
                        // The form is shown only if it was not disposed before the answer arrived.
                        if (!form.IsDisposed)
                        {
                            form.TotalRows = n.totalCount;
                            form.RefreshSearchRes(n.Result.ToList(), true);
                            form.ShowDialog();
                        }
                        ifError(false);
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act,
                                      sc => sc.GetUserSearchResAsync(Connect2WCF.Connect2WCF.User, true, condition, 0, 30)
                                      , 1);
        }
        #endregion

        /// <summary>
        /// 获得当前活动
        /// </summary>
        public static void GetCurrentPromotion(Action<List<Sales_Promotion>> doAfterGet)
        {
            // Once _currentPromotions is set, doAfterGet runs synchronously with the cached list
            // and no call is made.
            if (_currentPromotions != null)
            {
                doAfterGet(_currentPromotions);
                return;
            }
            // idx is captured outside act, so it counts errors across every run of act for this
            // request; the console line is written on the fifth error only.
            int idx = 0;
            Action<WcfServiceClient, Action<bool>> act = (sc, ifError) =>
            {
                sc.GetSalesPromotionsCompleted += (o, e) =>
                {
                    bool got = e.Error != null;
                    if (got)
                    {
                        if (++idx == 5)
                            Console.WriteLine("--> 获取当前的活跃度相关活动失败");
                        // On an error an empty list is cached and passed to doAfterGet, so later
                        // calls get that empty list without asking again.
                        _currentPromotions = new List<Sales_Promotion>();
                        doAfterGet(_currentPromotions);
                        ifError(true);
                    }
                    else
                    {

                        // FAIL shows the offline message, leaves the cache unset and does not call
                        // doAfterGet. OK caches the data, or an empty list when it is null, and
                        // passes it on. Any other result does neither.
                        if (e.Result == NMessagge.FAIL)
                            MessageBox.Show(failOperation);
                        else if (e.Result == NMessagge.OK)
                        {
                            if (e.data == null)
                                _currentPromotions = new List<Sales_Promotion>();
                            else
                                _currentPromotions = e.data.ToList();
                            doAfterGet(_currentPromotions);
                        }
                        ifError(false);
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(act,
                                  sc => sc.GetSalesPromotionsAsync(Connect2WCF.Connect2WCF.User)
                                  , 3);
        }
    }
}
