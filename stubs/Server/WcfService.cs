// Server.exe: the stand-in for the suite's WCF service IWcfService (see README.md).
// It keeps users, sessions, friends, messages, levels, materials and logs in memory, loaded from
// data.xml beside Server.exe; the workbench's languages and their texts are those of the language
// stand-in (MultiLangService.Hosted). Sign-in is plain (users and passwords from the data
// file). The rights answers (LoadDesign, GetRight*New) say "no right" unless a test's own call
// to Grant gives that right; purchase orders exist only when a test's own call to GrantOrder
// makes one, so SetBoxSingleRight/SetBoxAllRight buy nothing otherwise; the pay analysis and the
// order lookups answer from those orders. The licence buyers' sign-in (RegNowLogin) always
// refuses. No key is made for any licence check.
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Linq;
using System.ServiceModel;
using System.Text;
using System.Xml.Linq;
using LangText = Belvotra.PackMage.MultiLanguage.ServiceReference.Multi_Language_D;

namespace Belvotra.PackMage.Server
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class WcfService : IWcfService
    {
        class User { public string ID, Password, Name, Sign, Lang; public DateTime Registered, LastLogin; public DateTime? FirstLogin; public int Logins; }
        class Message { public string From, To, Type, Text; public DateTime Time; public bool Delivered; }
        class Log { public string UserID, Event, Act, Remark; public DateTime Time; }
        class Friend { public string Owner, FriendID, Relation, Note; }
        class Order { public string UserID; public int Serial_No, BoxQty; public DateTime Time; public Dictionary<string, DateTime> Boxes = new Dictionary<string, DateTime>(); }

        static readonly object _lock = new object();
        static readonly XElement _data = XElement.Load(Path.Combine(Path.GetDirectoryName(new Uri(typeof(WcfService).Assembly.CodeBase).LocalPath), "data.xml"));
        static readonly Dictionary<string, User> _users = _data.Elements("user").Select(x => new User { ID = (string)x.Attribute("id"), Password = (string)x.Attribute("password"), Name = (string)x.Attribute("name"), Sign = (string)x.Attribute("sign"), Registered = DateTime.Now })
            .ToDictionary(x => x.ID, StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, string> _sessions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        static readonly List<Friend> _friends = new List<Friend>();
        static readonly List<Message> _messages = new List<Message>();
        static readonly List<Log> _logs = new List<Log>();
        static readonly List<Log> _boxUse = new List<Log>();
        static readonly List<Log> _searches = new List<Log>();
        static readonly Dictionary<string, Chat_Setting> _settings = new Dictionary<string, Chat_Setting>();
        static readonly Dictionary<string, MailState> _mailStates = new Dictionary<string, MailState>();
        static readonly Dictionary<string, string> _designs = new Dictionary<string, string>();
        static readonly HashSet<string> _grants = new HashSet<string>();
        static readonly List<KeyValuePair<string, P_Get_Purchase_OrderResult>> _orders = new List<KeyValuePair<string, P_Get_Purchase_OrderResult>>();
        static readonly List<Order> _paid = new List<Order>();
        static readonly List<Box_Level> _boxLevels = _data.Elements("box").Select(x => new Box_Level { Box_ID = (string)x.Attribute("id"), Level_NO = (string)x.Attribute("level") }).ToList();
        static readonly List<KeyValuePair<string, Quot_Dictionary>> _dictionary = _data.Elements("dictionary").Select(x => new KeyValuePair<string, Quot_Dictionary>((string)x.Attribute("key"), new Quot_Dictionary { Dic_Key = (string)x.Attribute("dic_key"), Name = (string)x.Attribute("name") })).ToList();
        static readonly HashSet<string> _errorAsked = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        static readonly Dictionary<string, FreeBoxsConfig> _freeConfigs = _data.Elements("freeBoxs").ToDictionary(x => (string)x.Attribute("file") ?? "", x => new FreeBoxsConfig { Box_IDs = (string)x.Attribute("boxes") });
        static readonly Dictionary<string, Dictionary<string, string>> _freeHistory = new Dictionary<string, Dictionary<string, string>>();
        static readonly Dictionary<string, byte[]> _errorLogs = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        static readonly HashSet<string> _rightChanged = new HashSet<string>();
        static readonly Dictionary<string, int> _onlineSeen = new Dictionary<string, int>();
        static readonly List<Multi_Language_M> _langM = MultiLangService.Hosted.GetRelatedLangMsByUserID(null, 0).Select(m => new Multi_Language_M { Short_Name = m.Short_Name, Chinese_Name = m.Chinese_Name, English_Name = m.English_Name, Description = m.Description, Who_Admin = m.Who_Admin, Sort = m.Sort, Flag = m.Flag, Allow_Translate = m.Allow_Translate, Create_Date = m.Create_Date }).ToList();
        static readonly Dictionary<string, Dictionary<DateTime, List<LangText>>> _langBaks = new Dictionary<string, Dictionary<DateTime, List<LangText>>>();
        static string _demoID, _version = (string)_data.Attribute("version"), _toolVersion = (string)_data.Attribute("toolVersion");
        static int _onlineVersion;

        static WcfService()
        {
            foreach (var x in _data.Elements("friend"))
                AddFriend((string)x.Attribute("user"), (string)x.Attribute("friend"), (string)x.Attribute("relation"), (string)x.Attribute("note"));
        }

        /// <summary>
        /// For tests only: gives userID the right named by kind ("Editbox", "ManualLayout", "Design",
        /// "Texture" or "LoadDesign") for boxNo.
        /// </summary>
        public static void Grant(string userID, string kind, string boxNo)
        {
            lock (_lock) { _grants.Add(userID + "|" + kind + "|" + boxNo); _rightChanged.Add(userID); }
        }

        /// <summary>
        /// For tests only: a paid purchase order of userID for boxQty boxes; returns its serial number.
        /// </summary>
        public static int GrantOrder(string userID, int boxQty)
        {
            lock (_lock)
            {
                var order = new P_Get_Purchase_OrderResult { Serial_No = _orders.Count + 1, Unused_Box_Qty = boxQty };
                _orders.Add(new KeyValuePair<string, P_Get_Purchase_OrderResult>(userID, order));
                _paid.Add(new Order { UserID = userID, Serial_No = order.Serial_No, BoxQty = boxQty, Time = DateTime.Now });
                return order.Serial_No;
            }
        }

        static void AddFriend(string user, string friend, string relation, string note)
        {
            _friends.RemoveAll(f => f.Owner == user && f.FriendID == friend);
            _friends.Add(new Friend { Owner = user, FriendID = friend, Relation = relation, Note = note });
        }

        static bool Valid(UserCode u)
        {
            string token;
            return u != null && u.Code1 != null && _sessions.TryGetValue(u.Code1, out token) && token == u.Code2;
        }

        // An administrator is an agent whose sign begins with "[a]" or "[s,a]", as the chat program tells one.
        static bool IsAdmin(UserCode u) { return Valid(u) && new[] { "[a]", "[s,a]" }.Any((_users[u.Code1].Sign ?? "").StartsWith); }

        static string Right(UserCode u, string kind, string boxNo, string answer)
        {
            lock (_lock) return Valid(u) && _grants.Contains(u.Code1 + "|" + kind + "|" + boxNo) ? answer : "";
        }

        #region Sign-in
        public bool Connect() { return true; }

        public DateTime GetServerTime() { return DateTime.Now; }

        UserCode SignIn(out NMessagge msg, string id, string pw, bool force, string lang)
        {
            lock (_lock)
            {
                User user;
                if (id == null || !_users.TryGetValue(id, out user) || user.Password != pw)
                {
                    msg = NMessagge.UserOrPwdError;
                    return null;
                }
                if (!force && _sessions.ContainsKey(user.ID))
                {
                    msg = NMessagge.UserOnline;
                    return null;
                }
                _sessions[user.ID] = Guid.NewGuid().ToString("N");
                user.LastLogin = DateTime.Now;
                user.FirstLogin = user.FirstLogin ?? user.LastLogin;
                user.Lang = lang;
                user.Logins++;
                _onlineVersion++;
                msg = NMessagge.Success;
                return new UserCode { Code1 = user.ID, Code2 = _sessions[user.ID] };
            }
        }

        public UserCode UserRequestLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version) { return SignIn(out msg, name_ID_Email, pw, false, lang); }

        public UserCode UserLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version)
        {
            return SignIn(out msg, name_ID_Email, pw, true, lang) ?? new UserCode { Code1 = name_ID_Email };
        }

        // The sign-in of licence buyers (IDs beginning with '@'): a licence server's, which this stand-in always refuses.
        public UserCode RegNowLogin(out NMessagge msg, string name_ID_Email, string pw, string lang, string version)
        {
            msg = NMessagge.UserOrPwdError;
            return null;
        }

        public void Logout(UserCode userCode)
        {
            lock (_lock) if (Valid(userCode)) { _sessions.Remove(userCode.Code1); _onlineVersion++; }
        }

        public Send2Client SendPack(out NMessagge msg, UserCode userCode, DateTime singleChatTime)
        {
            lock (_lock)
            {
                if (!Valid(userCode))
                {
                    msg = NMessagge.Offline;
                    return new Send2Client { IsOnline = false, IsOtherUser = userCode != null && userCode.Code1 != null && _sessions.ContainsKey(userCode.Code1) };
                }
                int seen;
                _onlineSeen.TryGetValue(userCode.Code1, out seen);
                _onlineSeen[userCode.Code1] = _onlineVersion;
                var last = _messages.Where(m => m.To == userCode.Code1).Select(m => (DateTime?)m.Time).LastOrDefault();
                msg = NMessagge.Success;
                return new Send2Client { IsOnline = true, HasNewOnline = seen != _onlineVersion, SingleChatTime = last, HasRightChange = _rightChanged.Contains(userCode.Code1) };
            }
        }
        #endregion

        #region Chat
        public int SendMessage(out DateTime SendTime, UserCode userCode, string userList, string[] msg, string msgType)
        {
            SendTime = DateTime.Now;
            lock (_lock)
            {
                if (!Valid(userCode) || userList == null || msg == null) return 0;
                int n = 0;
                foreach (var to in userList.Split(new[] { ',', ';', '|' }, StringSplitOptions.RemoveEmptyEntries).Where(_users.ContainsKey))
                    foreach (var text in msg)
                    {
                        _messages.Add(new Message { From = userCode.Code1, To = to, Type = msgType, Text = text, Time = SendTime });
                        n++;
                    }
                return n;
            }
        }

        List<Message> Undelivered(UserCode userCode)
        {
            var list = _messages.Where(m => m.To == userCode.Code1 && !m.Delivered).ToList();
            list.ForEach(m => m.Delivered = true);
            return list;
        }

        public F_Get_Offline_MessageResult[] GetOfflineMessage(UserCode userCode)
        {
            lock (_lock)
                return Valid(userCode) ? Undelivered(userCode).Select(ToResult).ToArray() : new F_Get_Offline_MessageResult[0];
        }

        public ChatData[] GetMessage(out Chat_Box_Templates[] chatBoxData, UserCode userCode, DateTime groupTime)
        {
            chatBoxData = new Chat_Box_Templates[0];
            lock (_lock)
                return Valid(userCode) ? Undelivered(userCode).Select(m => new ChatData { Create_Time = m.Time, Msg_From = m.From, Msg_Type = m.Type, Message = m.Text }).ToArray() : new ChatData[0];
        }

        static F_Get_Offline_MessageResult ToResult(Message m)
        {
            return new F_Get_Offline_MessageResult { Msg_Time = m.Time, Msg_From = m.From, Msg_Type = m.Type, Message = m.Text };
        }

        List<Message> Conversation(UserCode userCode, string id, DateTime until)
        {
            return _messages.Where(m => m.Time <= until && (m.From == userCode.Code1 && m.To == id || m.From == id && m.To == userCode.Code1)).OrderByDescending(m => m.Time).ToList();
        }

        static int PageLength { get { return (int)_data.Attribute("pageLength"); } }

        public F_Get_Offline_MessageResult[] GetHistory(out DateTime searchTime, out int count, out int pageLength, UserCode userCode, string id, ChatType chatType, bool isFirstLink)
        {
            searchTime = DateTime.Now;
            pageLength = PageLength;
            lock (_lock)
            {
                var all = Valid(userCode) ? Conversation(userCode, id, searchTime) : new List<Message>();
                count = all.Count;
                return all.Take(pageLength).Reverse().Select(ToResult).ToArray();
            }
        }

        public F_Get_Offline_MessageResult[] GetHistoryByID(UserCode userCode, string id, ChatType chatType, DateTime searchTime, int pageID_Desc, bool isMulResult)
        {
            lock (_lock)
            {
                if (!Valid(userCode)) return new F_Get_Offline_MessageResult[0];
                var all = Conversation(userCode, id, searchTime);
                Func<int, IEnumerable<Message>> page = k => k < 0 ? new Message[0] : all.Skip(k * PageLength).Take(PageLength).Reverse();
                return page(pageID_Desc).Concat(isMulResult ? page(pageID_Desc - 1) : new Message[0]).Select(ToResult).ToArray();
            }
        }

        public NMessagge SendSystemMessage(UserCode userCode, string msg, string c3)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                foreach (var u in _users.Keys)
                    _messages.Add(new Message { From = userCode.Code1, To = u, Type = "System", Text = msg, Time = DateTime.Now });
                return NMessagge.SystemMsgSent;
            }
        }

        public NMessagge DeleteChatBoxData(UserCode userCode, string friendID, int serialNo, string imgName)
        {
            // No box is ever sent through this stand-in, so there is none to delete.
            lock (_lock) return Valid(userCode) ? NMessagge.NO_EXIST : NMessagge.FAIL;
        }

        public ChatOnline[] GetChatOnline(UserCode userCode)
        {
            lock (_lock)
                return Valid(userCode) ? _sessions.Keys.Where(k => k != userCode.Code1).Select(k => new ChatOnline { UserID = k, UserName = _users[k].Name }).ToArray() : new ChatOnline[0];
        }

        public FriendRelation[] GetFriendRelation(UserCode userCode)
        {
            lock (_lock)
            {
                if (!Valid(userCode)) return new FriendRelation[0];
                return _friends.Where(f => f.Owner == userCode.Code1).Select(f => new FriendRelation { FriendID = f.FriendID, Relation = f.Relation, Note = f.Note, IsOnline = _sessions.ContainsKey(f.FriendID) }).ToArray();
            }
        }

        public int FriendRequired(out DateTime SendTime, UserCode userCode, string friendID, string relation, string note, string identifyMsg)
        {
            SendTime = DateTime.Now;
            lock (_lock)
            {
                if (!Valid(userCode) || friendID == null || !_users.ContainsKey(friendID)) return 0;
                AddFriend(userCode.Code1, friendID, relation, note);
                _messages.Add(new Message { From = userCode.Code1, To = friendID, Type = "FR", Text = identifyMsg, Time = SendTime });
                return 1;
            }
        }

        public int DeleteFriend(UserCode userCode, string friendID)
        {
            lock (_lock) return Valid(userCode) ? _friends.RemoveAll(f => f.Owner == userCode.Code1 && f.FriendID == friendID) : 0;
        }

        public void SetChatOptions(UserCode userCode, bool on, int num)
        {
            lock (_lock)
                if (Valid(userCode)) _settings[userCode.Code1] = new Chat_Setting { User_ID = userCode.Code1, Star_Level = 1, Stranger_Message = on, Stranger_Request = num };
        }

        public P_Chat_Info[] GetChatBasicData(out Chat_Setting userSetting, out HistoryGroupInfo[] historyGroupList, out ClientServiceInfo[] clientService, out Tuple<int, int, int> useLog, UserCode userCode)
        {
            lock (_lock)
            {
                var ok = Valid(userCode);
                var id = ok ? userCode.Code1 : null;
                _settings.TryGetValue(id ?? "", out userSetting);
                historyGroupList = new HistoryGroupInfo[0];
                clientService = _users.Values.Where(u => u.Sign != null).Select(u => new ClientServiceInfo { User_ID = u.ID, True_Name = u.Name, Sign = u.Sign, IsOnline = _sessions.ContainsKey(u.ID) ? 1 : 0 }).ToArray();
                useLog = Tuple.Create(_logs.Count(l => l.UserID == id), _boxUse.Count(l => l.UserID == id), _searches.Count(l => l.UserID == id));
                if (!ok) return new P_Chat_Info[0];
                var friends = _friends.Where(f => f.Owner == id).ToList();
                return _users.Values.Where(u => u.ID != id && (_sessions.ContainsKey(u.ID) || friends.Any(f => f.FriendID == u.ID)))
                    .Select(u => new P_Chat_Info
                    {
                        User_ID = u.ID,
                        User_Name = u.Name,
                        IsOnline = _sessions.ContainsKey(u.ID),
                        Relation = friends.Where(f => f.FriendID == u.ID).Select(f => f.Relation).FirstOrDefault(),
                        IsContact = _messages.Any(m => m.From == id && m.To == u.ID || m.From == u.ID && m.To == id)
                    }).ToArray();
            }
        }

        public UserDetailInfo GetOnlineUserDetail(UserCode userCode, string friendID)
        {
            lock (_lock)
            {
                User u;
                if (!Valid(userCode) || friendID == null || !_users.TryGetValue(friendID, out u)) return new UserDetailInfo();
                return new UserDetailInfo { User_ID = u.ID, User_Name = u.Name, True_Name = u.Name, Login_Time = u.LastLogin, Register_Date = u.Registered, Right_Value = 0 };
            }
        }

        public SearchResultData[] GetUserSearchRes(out int totalCount, UserCode userCode, bool isExactSear, UserSearchCondition[] con, int skipNum, int takeNum)
        {
            lock (_lock)
            {
                IEnumerable<User> found = Valid(userCode) ? _users.Values : new User[0];
                foreach (var c in con ?? new UserSearchCondition[0])
                {
                    var value = c.Condition ?? "";
                    Func<User, string> field = c.t_Column != null && c.t_Column.Contains("Name") ? (Func<User, string>)(u => u.Name) : u => u.ID;
                    found = found.Where(u => isExactSear ? string.Equals(field(u), value, StringComparison.OrdinalIgnoreCase) : (field(u) ?? "").IndexOf(value, StringComparison.OrdinalIgnoreCase) >= 0);
                }
                var list = found.ToList();
                totalCount = list.Count;
                return list.Skip(skipNum).Take(takeNum).Select(u => new SearchResultData { User_ID = u.ID, User_Name = u.Name, True_Name = u.Name, Register_Date = u.Registered, Right_Value = 0 }).ToArray();
            }
        }

        public NMessagge UpdateMailState(UserCode userCode, string[] data, MailState state)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.FailToAuthority;
                foreach (var mail in data ?? new string[0]) _mailStates[mail] = state;
                return NMessagge.Success;
            }
        }

        public NMessagge GetSalesPromotions(out Sales_Promotion[] data, UserCode userCode)
        {
            data = _data.Elements("promotion").Select(x => new Sales_Promotion { ID = (int)x.Attribute("id"), Title = (string)x.Attribute("title"), Description = (string)x.Attribute("description"), Start_Date = (DateTime?)x.Attribute("start"), End_Date = (DateTime?)x.Attribute("end") })
                .Where(x => x.Start_Date <= DateTime.Now && DateTime.Now <= x.End_Date).ToArray();
            lock (_lock) return Valid(userCode) ? NMessagge.OK : NMessagge.FAIL;
        }
        #endregion

        #region Analysis (administrator)
        public RegAnalyseData[] GetRegAnalyseData(UserCode userCode, string sql)
        {
            // The SQL filter of the real service is not run: registrations (0) and sign-ins (10) are counted by day.
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return new RegAnalyseData[0];
                Func<int, IEnumerable<DateTime>, IEnumerable<RegAnalyseData>> byDay = (id, days) => days.GroupBy(d => d.Date)
                    .Select(g => new RegAnalyseData { ID = id, AnaStyle = string.Format("{0}.{1}({2})", g.Key.Month, g.Key.Day, g.Key.DayOfWeek), CountNum = g.Count() });
                return byDay(0, _users.Values.Select(u => u.Registered)).Concat(byDay(10, _users.Values.Where(u => u.Logins > 0).Select(u => u.LastLogin))).ToArray();
            }
        }

        public RegAnalyseData[] GetPayAnalyseData(UserCode userCode)
        {
            // The paid orders by day (50). The orders of this stand-in carry no fee: a day's figure is the boxes paid for.
            lock (_lock)
                return IsAdmin(userCode) ? _paid.GroupBy(o => o.Time.Date).Select(g => new RegAnalyseData { ID = 50, AnaStyle = string.Format("{0}.{1}({2})", g.Key.Month, g.Key.Day, g.Key.DayOfWeek), CountNum = g.Sum(o => o.BoxQty) }).ToArray() : new RegAnalyseData[0];
        }

        public RegAnalyseData[] GetRreqAnalyseDataByRegion(UserCode userCode, string sql, DateTime? dt) { return new RegAnalyseData[0]; }

        public FreqAnaData[] GetFreqAnalyseDataByTime(out int totalCount, UserCode userCode, DateTime? dateFrom, DateTime? dateTo, int skipNum, int takeNum)
        {
            lock (_lock)
            {
                var list = IsAdmin(userCode) ? _users.Values.Where(u => u.Logins > 0 && (dateFrom == null || u.LastLogin >= dateFrom) && (dateTo == null || u.LastLogin <= dateTo)).ToList() : new List<User>();
                totalCount = list.Count;
                return list.Skip(skipNum).Take(takeNum).Select(u => new FreqAnaData { User_ID = u.ID, User_Name = u.Name, True_Name = u.Name, Times = u.Logins, Last_Login = u.LastLogin, Register_Date = u.Registered }).ToArray();
            }
        }

        public F_Get_LoadBoxData_ByUserResult[] GetBoxUseDataByUser(UserCode userCode, DateTime lmtTime, string id)
        {
            lock (_lock)
                return IsAdmin(userCode) ? _boxUse.Where(l => l.UserID == id && l.Time >= lmtTime).GroupBy(l => l.Event)
                    .Select(g => new F_Get_LoadBoxData_ByUserResult { BoxID = g.Key, UseTimes = g.Count(), LastUseTime = g.Max(l => l.Time) }).ToArray() : new F_Get_LoadBoxData_ByUserResult[0];
        }

        public NMessagge SetDemoID(UserCode userCode, string demoID)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.UnAuthentication;
                if (demoID == null || !_users.ContainsKey(demoID)) return NMessagge.UserIDNotExist;
                _demoID = demoID;
                return NMessagge.Success;
            }
        }

        public NMessagge GetOrderUsersList(out int totalCount, out P_Get_Client_List[] data, UserCode userCode, bool? payOrNot, bool timeByOrderOrRegist, DateTime? dateFrom, DateTime? dateTo, int takeNum, int currPage, string langWhere)
        {
            // The users with orders, all of them paid here (so "unpaid" lists none), by the time of an order or of the
            // registration, and by the language of the last sign-in (langWhere "='zh'" or "<>'zh'"). The orders carry
            // no fee and the sign-ins between the first and the last are not kept: money and trial time stay empty.
            lock (_lock)
            {
                bool admin = IsAdmin(userCode);
                // By day, as the screen's date pickers give them (the end is a day with the time the picker was made).
                Func<DateTime, bool> inRange = t => !(t.Date < dateFrom?.Date) && !(t.Date > dateTo?.Date);
                var list = _paid.Where(o => admin && payOrNot != false && _users.ContainsKey(o.UserID)).GroupBy(o => _users[o.UserID])
                    .Where(g => (timeByOrderOrRegist ? g.Any(o => inRange(o.Time)) : inRange(g.Key.Registered))
                        && (langWhere == null || g.Key.Lang != null && (g.Key.Lang == langWhere.Trim('<', '>', '=', '\'')) != langWhere.StartsWith("<>"))).ToList();
                totalCount = list.Count;
                data = list.Skip((currPage - 1) * takeNum).Take(takeNum).Select(g => new P_Get_Client_List
                {
                    UserID = g.Key.ID, UserName = g.Key.Name, UserLang = g.Key.Lang, RegisterDate = g.Key.Registered, FirstLogin = g.Key.FirstLogin,
                    LastLogin = g.Key.Logins > 0 ? g.Key.LastLogin : (DateTime?)null, OrderNum = g.Count(), ActiveOrderNum = g.Count(), PurchaseBoxNum = g.Sum(o => o.Boxes.Count),
                    FirstPayDate = g.First().Time, LastActiveOrderTime = g.Last().Time, LastActiveOrder = g.Last().Serial_No.ToString(),
                    TestBoxCount = _boxUse.Where(l => l.UserID == g.Key.ID && l.Time < g.First().Time).Select(l => l.Event).Distinct().Count()
                }).ToArray();
                return admin ? NMessagge.Msg10 : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge GetUseTrackByUserID(out F_Get_UseTrackResult[] data, UserCode userCode, string targetUserID)
        {
            lock (_lock)
            {
                User u;
                data = new F_Get_UseTrackResult[0];
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                if (targetUserID == null || !_users.TryGetValue(targetUserID, out u)) return NMessagge.UserIDNotExist;
                var track = new List<F_Get_UseTrackResult> { new F_Get_UseTrackResult { code = 10, occurTime = u.Registered } };
                if (u.FirstLogin != null) track.Add(new F_Get_UseTrackResult { code = 20, occurTime = u.FirstLogin.Value });
                track.AddRange(_logs.Where(l => l.UserID == u.ID).Select(l => new F_Get_UseTrackResult { code = 30, occurTime = l.Time, note = l.Event + " " + l.Act }));
                data = track.ToArray();
                return NMessagge.Msg10;
            }
        }

        static IEnumerable<Order> PaidOrders(UserCode userCode, string targetUserID) { return IsAdmin(userCode) ? _paid.Where(o => o.UserID == targetUserID) : new Order[0]; }

        public NMessagge GetOrdersListByUserID(out F_Get_OrdersByUserIDResult[] data, UserCode userCode, string targetUserID)
        {
            // One plan an order, paid ("1"), for the rights a bought box gets (0 design, 1 layout, 2 3D); "0" while boxes are left.
            lock (_lock)
            {
                data = PaidOrders(userCode, targetUserID).Select(o => new { o, left = _orders.First(x => x.Value.Serial_No == o.Serial_No).Value.Unused_Box_Qty })
                    .Select(x => new F_Get_OrdersByUserIDResult { Order_ID = x.o.Serial_No.ToString(), Create_Date = x.o.Time, orderStatus = "1", Project_ID = x.o.Serial_No.ToString(), Purchase_Qty = x.o.BoxQty, Func_List = "0,1,2", Func_Box_Qty = x.left, projStatus = x.left > 0 ? "0" : "1" }).ToArray();
                return IsAdmin(userCode) ? NMessagge.Msg10 : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge GetPayedBoxesByUserID(out F_Get_PayedBoxesByUserIDResult[] data, out int totalCount, UserCode userCode, string targetUserID, int skipNum, int takeNum)
        {
            // A page of the boxes bought, each with its three rights, from when it was bought.
            lock (_lock)
            {
                var boxes = PaidOrders(userCode, targetUserID).SelectMany(o => o.Boxes.Select(b => new { o.Serial_No, Box = b.Key, From = b.Value })).ToList();
                totalCount = boxes.Count;
                data = boxes.Skip(skipNum).Take(takeNum).SelectMany(b => new[] { "0", "1", "2" }.Select(f => new F_Get_PayedBoxesByUserIDResult { Box_ID = b.Box, Func_ID = f, FromDate = b.From, Project_ID = b.Serial_No.ToString() })).ToArray();
                return IsAdmin(userCode) ? NMessagge.Msg10 : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge GetChargeBoxUseByUserID(out F_Get_ChargeBoxes_UseAnaResult[] data, UserCode userCode, string targetUserID)
        {
            // How often the user used each box bought.
            lock (_lock)
            {
                var boxes = new HashSet<string>(PaidOrders(userCode, targetUserID).SelectMany(o => o.Boxes.Keys));
                data = _boxUse.Where(l => l.UserID == targetUserID && boxes.Contains(l.Event)).GroupBy(l => l.Event)
                    .Select(g => new F_Get_ChargeBoxes_UseAnaResult { BoxID = g.Key, UseTimes = g.Count(), LastUseDate = g.Max(l => l.Time) }).ToArray();
                return IsAdmin(userCode) ? NMessagge.Msg10 : NMessagge.AUTH_FAIL;
            }
        }

        static bool Newer(string version, string than)
        {
            Version a, b;
            return Version.TryParse(version, out a) && (!Version.TryParse(than, out b) || a > b);
        }

        public bool CheckPublishVersion(UserCode userCode, string version) { lock (_lock) return Newer(version, _version); }

        public string GetUpdataToolVersion(UserCode userCode) { lock (_lock) return _toolVersion; }

        public NMessagge PublishProduct(UserCode userCode, string version)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.无发布权限;
                if (!Newer(version, _version)) return NMessagge.管理员发布失败;
                _version = version;
                return NMessagge.管理员发布成功;
            }
        }

        public NMessagge PublishUpdataProduct(UserCode userCode, string version)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.无发布权限;
                if (!Newer(version, _toolVersion)) return NMessagge.管理员发布失败;
                _toolVersion = version;
                return NMessagge.管理员发布成功;
            }
        }
        #endregion

        #region Languages (administrator)
        public NMessagge GetMultiLangListAndM(out Multi_Language_List[] lanList, out Multi_Language_M[] lanM, UserCode userCode)
        {
            lock (_lock)
            {
                lanList = _langM.Select(m => new Multi_Language_List { Chinese_Name = m.Chinese_Name, English_Name = m.English_Name, Short_Name = m.Short_Name, Description = m.Description }).ToArray();
                lanM = _langM.ToArray();
                return IsAdmin(userCode) ? NMessagge.SUCCESS : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge SaveMultiLangM(UserCode userCode, bool isNew, Multi_Language_M one)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                var i = _langM.FindIndex(m => m.Chinese_Name == one.Chinese_Name);
                if (isNew == (i >= 0)) return NMessagge.FAIL;
                if (isNew) _langM.Add(one); else _langM[i] = one;
                return NMessagge.SUCCESS;
            }
        }

        public NMessagge SaveMultiLangMsSort(UserCode userCode, Dictionary<string, int> sortDic)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                foreach (var m in _langM)
                    if (sortDic.ContainsKey(m.Chinese_Name)) m.Sort = sortDic[m.Chinese_Name];
                return NMessagge.SUCCESS;
            }
        }

        /// <summary>
        /// Texts converted by Debian's opencc with config (t2s.json traditional to simplified,
        /// s2t.json the other way); null when it cannot run.
        /// </summary>
        static string[] OpenCC(string config, IEnumerable<string> texts)
        {
            const char Separator = '\uE000';
            string input = Path.GetTempFileName(), output = Path.GetTempFileName();
            try
            {
                File.WriteAllText(input, string.Join(Separator.ToString(), texts), new UTF8Encoding(false));
                using (var p = Process.Start(new ProcessStartInfo("opencc", string.Format("-c {0} -i \"{1}\" -o \"{2}\"", config, input, output)) { UseShellExecute = false, CreateNoWindow = true }))
                {
                    p.WaitForExit();
                    return p.ExitCode == 0 ? File.ReadAllText(output, Encoding.UTF8).Split(Separator) : null;
                }
            }
            catch (System.ComponentModel.Win32Exception) { return null; }
            finally { File.Delete(input); File.Delete(output); }
        }

        public NMessagge CopyLangFromAnother(UserCode userCode, string originLang, string targetLang, string c3, int copyOption)
        {
            // The system texts of targetLang become those of originLang (the same language: converted in place); users' own texts stay.
            // c3 is the operation password: the administrator's own. copyOption: 0 a plain copy, 1 traditional to simplified, 2 simplified to traditional.
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                if (_users[userCode.Code1].Password != c3) return NMessagge.SVR_PASSWORD_ERROR;
                if (!_langM.Any(m => m.Chinese_Name == originLang) || !_langM.Any(m => m.Chinese_Name == targetLang)) return NMessagge.NO_EXIST;
                var texts = MultiLangService.Hosted.LanguageTexts(originLang);
                if (texts.Count == 0) return NMessagge.COUNT_IS_ZORE;
                if (copyOption != 0)
                {
                    var details = OpenCC(copyOption == 1 ? "t2s.json" : "s2t.json", texts.Select(t => t.Detail));
                    if (details == null) return NMessagge.ERR_SQ;
                    for (int i = 0; i < texts.Count; i++) texts[i].Detail = details[i];
                }
                MultiLangService.Hosted.ReplaceLanguage(targetLang, texts);
                return NMessagge.SUCCESS;
            }
        }

        Dictionary<DateTime, List<LangText>> Baks(string lang)
        {
            if (!_langBaks.ContainsKey(lang ?? "")) _langBaks[lang ?? ""] = new Dictionary<DateTime, List<LangText>>();
            return _langBaks[lang ?? ""];
        }

        public NMessagge GetLangBackupList(out Dictionary<DateTime, int> bakList, UserCode userCode, string langChineseName)
        {
            // A backup's size is the number of texts it holds.
            lock (_lock)
            {
                bakList = Baks(langChineseName).ToDictionary(b => b.Key, b => b.Value.Count);
                return IsAdmin(userCode) ? NMessagge.SUCCESS : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge CreateLanguageBak(out DateTime bakDate, out int bakLength, UserCode userCode, string langChineseName)
        {
            bakDate = DateTime.Now;
            bakLength = 0;
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                var texts = MultiLangService.Hosted.LanguageTexts(langChineseName);
                if (texts.Count == 0) return NMessagge.COUNT_IS_ZORE;
                Baks(langChineseName)[bakDate] = texts;
                bakLength = texts.Count;
                return NMessagge.SUCCESS;
            }
        }

        public NMessagge RecoveryLanguageBak(UserCode userCode, string langChineseName, DateTime bakVersion)
        {
            lock (_lock)
            {
                List<LangText> bak;
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                if (!Baks(langChineseName).TryGetValue(bakVersion, out bak)) return NMessagge.COUNT_IS_ZORE;
                MultiLangService.Hosted.ReplaceLanguage(langChineseName, bak);
                return NMessagge.SUCCESS;
            }
        }

        public NMessagge DeleteLanguageBak(UserCode userCode, string langChineseName, DateTime bakVersion)
        {
            lock (_lock)
                return !IsAdmin(userCode) ? NMessagge.AUTH_FAIL : Baks(langChineseName).Remove(bakVersion) ? NMessagge.SUCCESS : NMessagge.NO_EXIST;
        }
        #endregion

        #region Boxes, rights and logs
        public LevelData[] GetLevelList(UserCode userCode)
        {
            return _data.Elements("level").Select(x => new LevelData { Level_NO = (string)x.Attribute("no"), Parent_Level_NO = (string)x.Attribute("parent"), Level_Name = (string)x.Attribute("note"), Note = (string)x.Attribute("note"), Sort = (int?)x.Attribute("sort"), Is_Leaf = (bool?)x.Attribute("leaf") }).ToArray();
        }

        public Box_Level[] GetBoxLevel(UserCode userCode)
        {
            lock (_lock) return _boxLevels.ToArray();
        }

        /// <summary>
        /// Each box of the data file as this user may use it: its sort key, pay type and invalidation
        /// sort from the data file; usable when it is free or the user holds its edit right.
        /// </summary>
        public Box_Info[] GetBoxInfo(out DateTime serverTime, UserCode userCode)
        {
            serverTime = DateTime.Now;
            lock (_lock)
                return Valid(userCode) ? _data.Elements("box").Select(x => new Box_Info
                {
                    Box_ID = (string)x.Attribute("id"),
                    Sort_Str = (string)x.Attribute("sort"),
                    Pay_Type = (PayType)Enum.Parse(typeof(PayType), (string)x.Attribute("pay") ?? "Charge"),
                    Invalidation_Sort = (int?)x.Attribute("invalidation"),
                    Flag = (string)x.Attribute("pay") == "Free" || _grants.Contains(userCode.Code1 + "|Editbox|" + (string)x.Attribute("id")),
                }).ToArray() : new Box_Info[0];
        }

        public BoxRight[] GetBoxesHistory(UserCode userCode)
        {
            lock (_lock)
                return Valid(userCode) ? _boxUse.Where(l => l.UserID == userCode.Code1).OrderByDescending(l => l.Time).Select(l => l.Event).Distinct().Select(b => new BoxRight { Box_ID = b }).ToArray() : new BoxRight[0];
        }

        public Right_Change_Track[] GetRightChangeByID(UserCode userCode)
        {
            lock (_lock)
                return Valid(userCode) && _rightChanged.Remove(userCode.Code1) ? new[] { new Right_Change_Track() } : new Right_Change_Track[0];
        }

        public Box_Material[] GetBoxMaterial(out int maxMaterialNum, UserCode userCode)
        {
            maxMaterialNum = (int)_data.Attribute("maxMaterialNum");
            return _data.Elements("material").Select(x => new Box_Material { Material_Name = (string)x.Attribute("name"), Cal = (double?)x.Attribute("cal"), Lose = (double?)x.Attribute("lose"), Increase = (double?)x.Attribute("increase"), Price = (double?)x.Attribute("price") }).ToArray();
        }

        public Box_Material_Level[] GetBoxMaterialLevel(UserCode userCode) { return new Box_Material_Level[0]; }

        public Box_Material_Level_D[] GetBoxMaterialLevelD(UserCode userCode) { return new Box_Material_Level_D[0]; }

        public void StepAndRepeat(UserCode userCode, string boxNo, string actName)
        {
            lock (_lock) if (Valid(userCode)) _boxUse.Add(new Log { UserID = userCode.Code1, Event = boxNo, Act = actName, Time = DateTime.Now });
        }

        /// <summary>
        /// Sort solutions for a box given by its cut lines ("line:x1,y1,x2,y2;", lower corner at
        /// 0,0), '#'-separated, each "T|U|x1|y1|x2|y2" (方案): the plain grid, and the box beside
        /// ("y") or under ("x") a copy turned by 180°, moved as close as the two outlines allow
        /// (found from the outlines' profiles). Best use of the sheet first.
        /// </summary>
        public string GetSortSolution(UserCode userCode, string boxNo, string input)
        {
            var lines = (input ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(l => l.Substring(l.IndexOf(':') + 1).Split(',').Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToArray())
                .Where(v => v.Length == 4).ToList();
            lock (_lock) if (!Valid(userCode) || lines.Count == 0) return "";
            double w = lines.Max(v => Math.Max(v[0], v[2])), h = lines.Max(v => Math.Max(v[1], v[3]));
            var turned = lines.Select(v => new[] { w - v[0], h - v[1], w - v[2], h - v[3] }).ToList();
            // The edge of an outline met by the line across it at t: along y (a=0) the x values, along x (a=1) the y values.
            Func<List<double[]>, int, double, bool, double?> edge = (ls, a, t, far) =>
            {
                double? best = null;
                foreach (var v in ls)
                {
                    double t1 = v[1 - a], t2 = v[3 - a];
                    if (t < Math.Min(t1, t2) || t > Math.Max(t1, t2) || t1 == t2) continue;
                    double x = v[a] + (v[2 + a] - v[a]) * (t - t1) / (t2 - t1);
                    if (best == null || (far ? x > best : x < best)) best = x;
                }
                return best;
            };
            // How far the turned copy must stand from the box (beside it: a=0, under it: a=1).
            Func<int, double> gap = a =>
            {
                double size = a == 0 ? h : w, need = 0;
                for (int i = 0; i < 400; i++)
                {
                    double t = (i + 0.5) * size / 400;
                    double? far = edge(lines, a, t, true), near = edge(turned, a, t, false);
                    if (far != null && near != null) need = Math.Max(need, far.Value - near.Value);
                }
                return Math.Round(need, 1);
            };
            var all = new List<Client.方案>
            {
                new Client.方案 { T = "0", U = "y", x1 = w, y1 = h },
                new Client.方案 { T = "180", U = "y", x1 = gap(0), y1 = h },
                new Client.方案 { T = "180", U = "x", x1 = w, y1 = gap(1) },
            };
            return string.Join("#", all.OrderBy(s => s.OccupyRate(w, h)).Select(s => s.ToString()).Distinct());
        }

        public bool DeleteBox(UserCode userCode, string boxDescription)
        {
            lock (_lock) return Valid(userCode) && _designs.Remove(userCode.Code1 + "|" + boxDescription);
        }

        public void ReceiveDs(UserCode userCode, string boxName, string pb)
        {
            lock (_lock) if (Valid(userCode)) _designs[userCode.Code1 + "|" + boxName] = pb;
        }

        public string LoadDesign(UserCode userCode, string pb)
        {
            // pb names the box as the client sends it: the user and box, encoded.
            lock (_lock)
                return Valid(userCode) && _grants.Any(g => g.StartsWith(userCode.Code1 + "|LoadDesign|") && (userCode.Code1 + "_" + g.Split('|')[2]).ToBsae64() == pb) ? (userCode.Code2 + pb).ToBsae64() : "";
        }

        public string GetRightEditboxNew(UserCode userCode, string boxNo) { return userCode == null ? "" : Right(userCode, "Editbox", boxNo, (userCode.Code1 + "trUe" + boxNo + "Editbox").ToMD5()); }

        // The layout asks once for all its boxes ("A|B"): the right holds when each box has it.
        public string GetRightManualLayoutNew(UserCode userCode, string boxNo) { return userCode == null || boxNo == null || boxNo.Split('|').Any(b => Right(userCode, "ManualLayout", b, "1") == "") ? "" : (userCode.Code1 + "trUe" + boxNo + "ManualLayout").ToMD5(); }

        public string GetRightDesignNew(UserCode userCode) { return userCode == null ? "" : Right(userCode, "Design", "", (userCode.Code1 + "trUeDesign").ToMD5()); }

        public string GetRightTextureNew(UserCode userCode, string boxNo) { return userCode == null ? "" : Right(userCode, "Texture", boxNo, (userCode.Code1 + "trUe" + boxNo + "Texture").ToMD5()); }

        public void OperateLogDataIn(UserCode userCode, string eventCode, string actName, string remark)
        {
            lock (_lock) if (Valid(userCode)) _logs.Add(new Log { UserID = userCode.Code1, Event = eventCode, Act = actName, Remark = remark, Time = DateTime.Now });
        }

        public SearchTargets[] GetSearchWork(string uid, string lang, string log)
        {
            lock (_lock) _searches.Add(new Log { UserID = uid, Event = lang, Remark = log, Time = DateTime.Now });
            return new SearchTargets[0];
        }

        public void SubSearchLog(string uid, string log)
        {
            lock (_lock) _searches.Add(new Log { UserID = uid, Remark = log, Time = DateTime.Now });
        }
        #endregion

        #region Workbench (agents and administrator)
        static T[] Page<T>(IEnumerable<T> all, out int totalCount, int skipNum, int takeNum)
        {
            var list = all.ToList();
            totalCount = list.Count;
            return list.Skip(skipNum).Take(takeNum).ToArray();
        }

        public Chat_Box_Templates[] GetChatBoxData(out DateTime? loginTime, UserCode userCode, string friendID)
        {
            // No box is ever sent through this stand-in, so a friend has sent none.
            lock (_lock)
            {
                loginTime = Valid(userCode) ? _users[userCode.Code1].LastLogin : (DateTime?)null;
                return new Chat_Box_Templates[0];
            }
        }

        public Operate_Log[] GetUseLogBySearch(out int totalCount, UserCode userCode, OperateLogCondition con, int skipNum, int takeNum)
        {
            lock (_lock)
                return Page(IsAdmin(userCode) ? _logs.Where(l => (con.User_ID == null || l.UserID.Equals(con.User_ID, StringComparison.OrdinalIgnoreCase)) && !(l.Time < con.DateFrom) && !(l.Time > con.DateTo))
                    .OrderByDescending(l => l.Time).Select(l => new Operate_Log { User_ID = l.UserID, Event_Code = l.Event, Act_Name = l.Act, Remark = l.Remark, Operate_Time = l.Time }) : new Operate_Log[0], out totalCount, skipNum, takeNum);
        }

        public Chat_Message[] GetChatAnaData(out int totalCount, UserCode userCode, ChatHistoryCondition con, int skipNum, int takeNum)
        {
            lock (_lock)
                return Page(IsAdmin(userCode) ? _messages.Where(m => (con.Msg_From == null || m.From.Equals(con.Msg_From, StringComparison.OrdinalIgnoreCase)) && (con.Msg_To == null || m.To.Equals(con.Msg_To, StringComparison.OrdinalIgnoreCase)) && !(m.Time < con.DateFrom) && !(m.Time > con.DateTo))
                    .OrderByDescending(m => m.Time).Select(m => new Chat_Message { Msg_From = m.From, Msg_To = m.To, Msg_Type = m.Type, Message = m.Text, Create_Time = m.Time }) : new Chat_Message[0], out totalCount, skipNum, takeNum);
        }

        static Online[] Onlines() { return _sessions.Keys.Select(k => new Online { User_ID = k, User_Name = _users[k].Name, Login_Time = _users[k].LastLogin }).ToArray(); }

        public Online[] GetOnlineTab(UserCode userCode) { lock (_lock) return IsAdmin(userCode) ? Onlines() : new Online[0]; }

        public Online[] ForceLogout(out NMessagge msg, UserCode userCode, string targetID)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) { msg = NMessagge.AUTH_FAIL; return new Online[0]; }
                msg = targetID != null && _sessions.Remove(targetID) ? NMessagge.Success : NMessagge.UserIDNotExist;
                if (msg == NMessagge.Success) _onlineVersion++;
                return Onlines();
            }
        }

        public P_Get_LoadBox_AnaData[] GetBoxAnaDataByAll(out int totalCount, out DateTime lmtTimeOut, UserCode userCode, DateTime lmtTime, int orderKey, int skipNum, int takeNum)
        {
            // Nothing is paid through this stand-in, so the paid counts are 0. orderKey is the column sorted by.
            lmtTimeOut = lmtTime;
            lock (_lock)
            {
                var rows = IsAdmin(userCode) ? _boxUse.Where(l => l.Time >= lmtTime).GroupBy(l => l.Event)
                    .Select(g => new P_Get_LoadBox_AnaData { BoxID = g.Key, PersonNum = g.Select(l => l.UserID).Distinct().Count(), ChargePersons = 0, UseTimes = g.Count(), ChargeTimes = 0 }) : new P_Get_LoadBox_AnaData[0];
                Func<P_Get_LoadBox_AnaData, int?>[] keys = { x => x.PersonNum, x => x.ChargePersons, x => x.UseTimes, x => x.ChargeTimes };
                return Page(rows.OrderByDescending(keys[Math.Max(0, Math.Min(orderKey, keys.Length - 1))]), out totalCount, skipNum, takeNum);
            }
        }

        public void ToGetError(UserCode userCode, string targetID)
        {
            lock (_lock) if (IsAdmin(userCode) && targetID != null) _errorAsked.Add(targetID);
        }

        public void UpLoadError(UserCode userCode, byte[] error)
        {
            // A user's error log is taken only when an administrator asked for it.
            lock (_lock) if (Valid(userCode) && _errorAsked.Remove(userCode.Code1)) _errorLogs[userCode.Code1] = error;
        }

        public byte[] DownError(UserCode userCode, string ph)
        {
            byte[] log;
            lock (_lock) return IsAdmin(userCode) && ph != null && _errorLogs.TryGetValue(ph, out log) ? log : new byte[0];
        }

        public NMessagge GetFreeBoxsConfig(out FreeBoxsConfig config, out string otherData, UserCode userCode, string filePath)
        {
            lock (_lock)
            {
                config = null;
                otherData = "";
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                if (!_freeConfigs.TryGetValue(filePath ?? "", out config)) return NMessagge.NO_EXIST;
                otherData = filePath;
                return NMessagge.OK;
            }
        }

        public NMessagge SetFreeBoxsConfig(UserCode userCode, string filePath, FreeBoxsConfig config)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                _freeConfigs[filePath ?? ""] = config;
                if (!_freeHistory.ContainsKey(filePath ?? "")) _freeHistory[filePath ?? ""] = new Dictionary<string, string>();
                _freeHistory[filePath ?? ""][DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")] = userCode.Code1;
                return NMessagge.OK;
            }
        }

        public NMessagge GetFreeBoxsHistory(out Dictionary<string, string> history, UserCode userCode, string filePath)
        {
            lock (_lock)
            {
                history = IsAdmin(userCode) && _freeHistory.ContainsKey(filePath ?? "") ? new Dictionary<string, string>(_freeHistory[filePath ?? ""]) : new Dictionary<string, string>();
                return IsAdmin(userCode) ? NMessagge.OK : NMessagge.AUTH_FAIL;
            }
        }

        public NMessagge GetFreeErrorLogs(out Dictionary<string, string> errLogs, UserCode userCode, string filePath)
        {
            // Saving a configuration here cannot fail, so there is no error log.
            errLogs = new Dictionary<string, string>();
            lock (_lock) return IsAdmin(userCode) ? NMessagge.OK : NMessagge.AUTH_FAIL;
        }

        public Quot_Dictionary[] GetDictionaryValues(out NMessagge msg, UserCode userCode, string key)
        {
            lock (_lock)
            {
                msg = IsAdmin(userCode) ? NMessagge.Success : NMessagge.AUTH_FAIL;
                return msg == NMessagge.Success ? _dictionary.Where(d => d.Key == key).Select(d => new Quot_Dictionary { Dic_Key = d.Value.Dic_Key, Name = d.Value.Name }).ToArray() : new Quot_Dictionary[0];
            }
        }

        public NMessagge ChangeDictionaryValue(UserCode userCode, Quot_Dictionary[] data, bool isSync, string c3)
        {
            // c3 is the operation password: the administrator's own. There is one server, so isSync changes nothing more.
            lock (_lock)
            {
                if (!IsAdmin(userCode)) return NMessagge.AUTH_FAIL;
                if (_users[userCode.Code1].Password != c3) return NMessagge.SVR_PASSWORD_ERROR;
                foreach (var d in data ?? new Quot_Dictionary[0])
                    foreach (var e in _dictionary.Where(e => e.Value.Dic_Key == d.Dic_Key)) e.Value.Name = d.Name;
                return NMessagge.Success;
            }
        }
        #endregion

        #region Box library and box files
        public ChatBox[] GetMyBoxTemplates(UserCode userCode)
        {
            // The user's boxes are the designs ReceiveDs stored.
            lock (_lock)
                return Valid(userCode) ? _designs.Where(d => d.Key.StartsWith(userCode.Code1 + "|")).Select(d => d.Key.Substring(userCode.Code1.Length + 1))
                    .Select(b => new ChatBox { Box_ID = b, Description = b, Box_From = userCode.Code1, Box_To = userCode.Code1, Current_Params = _designs[userCode.Code1 + "|" + b] }).ToArray() : new ChatBox[0];
        }

        public P_Get_Purchase_OrderResult[] GetPurchaseOrder(UserCode userCode)
        {
            lock (_lock) return Valid(userCode) ? _orders.Where(o => o.Key == userCode.Code1).Select(o => o.Value).ToArray() : new P_Get_Purchase_OrderResult[0];
        }

        /// <summary>
        /// Spends boxes.Length boxes of a paid order of the user on the rights to those boxes.
        /// </summary>
        static bool Buy(UserCode userCode, IEnumerable<string> boxes, Func<P_Get_Purchase_OrderResult, bool> which)
        {
            var list = boxes.Distinct().ToList();
            var i = Valid(userCode) ? _orders.FindIndex(o => o.Key == userCode.Code1 && which(o.Value) && o.Value.Unused_Box_Qty >= list.Count) : -1;
            if (i < 0 || list.Count == 0) return false;
            var order = _orders[i].Value;
            order.Unused_Box_Qty -= list.Count;
            _orders[i] = new KeyValuePair<string, P_Get_Purchase_OrderResult>(userCode.Code1, order);
            list.ForEach(b => _paid.First(o => o.Serial_No == order.Serial_No).Boxes[b] = DateTime.Now);
            foreach (var b in list)
                foreach (var kind in new[] { "Editbox", "ManualLayout", "Texture" }) _grants.Add(userCode.Code1 + "|" + kind + "|" + b);
            _rightChanged.Add(userCode.Code1);
            return true;
        }

        public bool SetBoxSingleRight(UserCode userCode, string order)
        {
            // order holds the box ids joined with '@'; nothing is granted without a paid order.
            lock (_lock) return Buy(userCode, (order ?? "").Split(new[] { '@' }, StringSplitOptions.RemoveEmptyEntries), o => true);
        }

        public void SetBoxAllRight(UserCode userCode, int serialNo)
        {
            // The order serialNo pays for every box of the library the user has no rights to yet,
            // as far as it holds boxes.
            lock (_lock)
            {
                var order = _orders.FirstOrDefault(o => o.Key == userCode.Code1 && o.Value.Serial_No == serialNo).Value;
                Buy(userCode, _boxLevels.Select(b => b.Box_ID).Distinct().Where(b => !_grants.Contains(userCode.Code1 + "|Editbox|" + b)).Take(order.Unused_Box_Qty), o => o.Serial_No == serialNo);
            }
        }

        public System.Xml.Linq.XElement GetUpdateBoxes(UserCode userCode, int updateBoxCode)
        {
            // Every box of the library that has a file (BoxFiles): its id, the file's date and the
            // address it is served at, as the client's XmlFile.LoadBoxUpdate reads them. The files
            // do not change while the stand-in runs, so updateBoxCode (the client's last update)
            // changes nothing.
            var list = new XElement("BoxUpdate");
            lock (_lock)
                foreach (var file in _boxLevels.Select(b => new FileInfo(Path.Combine(BoxFiles.Dir, b.Box_ID + ".zwBox"))).Where(f => f.Exists))
                    if (list.Element("UPDATE" + Path.GetFileNameWithoutExtension(file.Name)) == null)
                        list.Add(new XElement("UPDATE" + Path.GetFileNameWithoutExtension(file.Name),
                            new XElement("BoxID", Path.GetFileNameWithoutExtension(file.Name)),
                            new XElement("DateTime", file.LastWriteTime.ToString()),
                            new XElement("Path", UrlDescClass.UrlDesc(BoxFiles.Prefix + file.Name, true))));
            return new XElement("Update", list);
        }

        public bool SetSysBoxLevelLists(UserCode userCode, BoxLevelDic[] bld)
        {
            lock (_lock)
            {
                if (!IsAdmin(userCode) || bld == null) return false;
                foreach (var d in bld.Where(d => !_boxLevels.Any(b => b.Box_ID == d.Box_ID && b.Level_NO == d.Level_NO)))
                    _boxLevels.Add(new Box_Level { Box_ID = d.Box_ID, Level_NO = d.Level_NO });
                return true;
            }
        }

        public string BuildHeaderDetail(UserCode userCode, string boxNo, long[] input)
        {
            // input: the lengths of the sections Bmp, BoxNo, BoxName, BoxMainParams (BuildFormatFile.IndexCode 1..4),
            // each placed after the one before; the rest (0) starts after them all. Starts count from the end of the header.
            var sb = new System.Text.StringBuilder();
            long start = 0;
            for (int i = 0; i < input.Length; start += input[i], i++)
                sb.AppendFormat("{0}{{{1},{2}}}", i + 1, start, input[i]);
            sb.AppendFormat("0{{{0}}}", start);
            var header = Resolution.PubSecurity.ToBsae64(sb.ToString());
            return header.Length.ToString("D8") + header;
        }

        public int[] GetHeaderKeys(UserCode userCode, string boxNo, string occupyDesc)
        {
            // occupyDesc: the first 8 characters of the file, the header's length.
            return new[] { int.Parse(occupyDesc), 0 };
        }
        #endregion
    }
}
