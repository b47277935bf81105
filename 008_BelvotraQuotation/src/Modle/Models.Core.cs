using ProcessParams = Belvotra.PackMage.DynamicLogic.MEProcessParam;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    /// <summary>Which count sets a user may use: read them, or also change them.</summary>
    public enum CountSetRight { Read, Write }

    /// <summary>
    /// The core of the program's data: who is signed in, the main window, the service calls and
    /// the caches of count sets, settings, papers, processes and parts (the other pieces of this
    /// partial class build on them).
    /// </summary>
    public partial class Models : IDisposable
    {
        #region who and where
        private static Models _default;
        /// <summary>The one instance of the program.</summary>
        public static Models Default { get { return _default ?? (_default = new Models()); } }

        /// <summary>The user the service calls are made for (set by the main program through Setting.InitUserInfo, or at start).</summary>
        public static UserCode UserCode;
        public static string UserName;
        /// <summary>The user whose data the screens edit.</summary>
        public static string OperateUserID { get { return UserCode.UserID; } }
        /// <summary>The user that holds the system's own data.</summary>
        public static string SystemID = "system";
        public static bool IsAdmin { get { return Default._isAdmin; } }
        /// <summary>Traces of the calculation are shown (set for a support session).</summary>
        public static bool IsTrack = false;
        /// <summary>Whether the box quotation's progress notice is shown.</summary>
        public static bool ShowBoxQuotNotice = true;
        /// <summary>The start of the messages "please tell support, code ...".</summary>
        public const string MsgShow0 = "程序出错，请联系客服！错误代码：";
        /// <summary>Set by the main window: makes its message button blink.</summary>
        public static Action<object> DoMsgFlash;

        /// <summary>The main window; the screens open inside it.</summary>
        public MainForm MDIParentForm { get; set; }
        /// <summary>The count set the quotations are worked out with.</summary>
        public QuotCode QuotCount { get; private set; }

        private bool _isAdmin;

        /// <summary>The user ID as the titles show it ("系统" for the system's data).</summary>
        public static string FormatUserID(string userID)
        {
            return userID == SystemID ? "系统" : userID;
        }
        #endregion

        #region service calls
        /// <summary>The message shown when a service call does not succeed.</summary>
        public static string WcfFaildMsg(NMessagge msg, string head = "")
        {
            string why;
            switch (msg)
            {
                case NMessagge.Offline: why = "您已离线，请重新登录！"; break;
                case NMessagge.NoRight: why = "您没有此操作的权限！"; break;
                case NMessagge.RightChanged: why = "您的权限已变更，请重新登录！"; break;
                case NMessagge.NotExist: why = "数据不存在！"; break;
                case NMessagge.WrongData: why = "数据有误！"; break;
                default: why = "服务器连接失败，请稍后再试！"; break;
            }
            return string.IsNullOrEmpty(head) ? why : head + "\r\n" + why;
        }

        /// <summary>
        /// Runs a service call and gives its answer: msg is the service's message, or ServiceError
        /// when the call failed.
        /// </summary>
        public static T LongWaitHandle<T>(Func<T> func, out NMessagge msg)
        {
            try
            {
                msg = NMessagge.Success;
                return func();
            }
            catch (System.ServiceModel.FaultException<NMessagge> ex)
            {
                msg = ex.Detail;
            }
            catch (Exception)
            {
                msg = NMessagge.ServiceError;
            }
            return default(T);
        }

        public static T LongWaitHandle<T>(Func<T> func)
        {
            NMessagge msg;
            return LongWaitHandle(func, out msg);
        }

        /// <summary>
        /// Starts an asynchronous call (an XxxAsync of the client) and hands its completed
        /// arguments to done on the caller's thread; on a failed call the user is told.
        /// </summary>
        public static void AsyncCall(Action<QuotSvcClient> start, Action<dynamic> done)
        {
            Connect2WCF.RunAsync((sc, close) =>
            {
                foreach (var ev in typeof(QuotSvcClient).GetEvents().Where(x => x.Name.EndsWith("Completed")))
                {
                    var argsType = ev.EventHandlerType.GetGenericArguments().FirstOrDefault() ?? typeof(AsyncCompletedEventArgs);
                    var handler = typeof(Models).GetMethod("CompletedHandler", BindingFlags.NonPublic | BindingFlags.Static)
                        .MakeGenericMethod(argsType).Invoke(null, new object[] { done, close });
                    ev.AddEventHandler(sc, (Delegate)handler);
                }
            }, start, 1, () => MessageBox.Show(WcfFaildMsg(NMessagge.ServiceError)));
        }

        private static EventHandler<T> CompletedHandler<T>(Action<dynamic> done, Action<bool> close) where T : AsyncCompletedEventArgs
        {
            return (s, e) =>
            {
                close(e.Error != null);
                if (e.Error != null) MessageBox.Show(WcfFaildMsg(NMessagge.ServiceError));
                else if (done != null) done(e);
            };
        }
        #endregion

        #region caches (filled on first use, emptied by LoadAllDataAfterChangeSet)
        private static Dictionary<string, string> _processClassMapID;
        private static Dictionary<string, List<ProcessParams>> _processParamsManager;
        private static Dictionary<string, List<ProductSize>> _productSizeManager;
        private static Dictionary<string, ProcessMaterialCfg> _processMaterialCfg;
        private Dictionary<string, Quot_Accessory_M> _allAccessoryMDic;
        private Dictionary<string, List<Quot_Accessory_D>> _allAccessoryInfosDic;
        private ConcurrentDictionary<string, List<Quot_Instruction_D>> _instructionDsDict;
        private List<Quot_Instruction_M> _instructionMsLst;
        private InstructionType _instructionType;
        private bool? _instructionShowOn;
        private string _quotFlowProgramLink;
        private List<PaperType> _systemPaperInfo;
        private List<Quot_Count_Set> _countSets;
        private string _defaultCount;
        private readonly Dictionary<string, UserSetting> _userSettings = new Dictionary<string, UserSetting>();
        private readonly Dictionary<string, List<Quot_Paper_D>> _paperInfos = new Dictionary<string, List<Quot_Paper_D>>();
        private readonly Dictionary<string, Quot_Paper_M> _paperMs = new Dictionary<string, Quot_Paper_M>();
        private readonly Dictionary<QuotCode, List<CountAndCacheList>> _countLists = new Dictionary<QuotCode, List<CountAndCacheList>>();
        private Dictionary<string, string> _pcsNames;
        private Dictionary<string, List<string>> _processCatalog;

        /// <summary>Makes count as the working count set and drops what was read for the one before.</summary>
        public void LoadAllDataAfterChangeSet(QuotCode count)
        {
            QuotCount = count;
            InitData_Accessory();
            InitData_Other();
            _countSets = null;
            _systemPaperInfo = null;
            _userSettings.Clear();
            _paperInfos.Clear();
            _paperMs.Clear();
            _pcsNames = null;
            _processCatalog = null;
        }

        public void Dispose()
        {
            LoadAllDataAfterChangeSet(default(QuotCode));
            _default = null;
        }
        #endregion

        #region count sets
        /// <summary>The count sets the signed-in user may see (own, shared and the system's).</summary>
        private List<Quot_Count_Set> CountSets
        {
            get
            {
                if (_countSets == null)
                {
                    List<CountAndCacheList> data = null;
                    NMessagge msg = NMessagge.Success;
                    Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetCountAndCacheList(out msg, UserCode, OperateUserID)));
                    if (msg != NMessagge.Success) MessageBox.Show(WcfFaildMsg(msg, "获取核价方案失败！"));
                    _countSets = (data ?? new List<CountAndCacheList>()).Select(x => x.ToCountSet()).ToList();
                    string defaultID = null;
                    bool isAdmin = false;
                    Connect2WCF.RunSync(sc => sc.GetCurrUserSetting(out defaultID, out isAdmin, UserCode, OperateUserID));
                    _defaultCount = defaultID;
                    _isAdmin = isAdmin;
                }
                return _countSets;
            }
        }

        /// <summary>The count sets the user may read, or may change (own ones).</summary>
        public List<Quot_Count_Set> GetRightableCountList(CountSetRight right)
        {
            return CountSets.Where(x => right == CountSetRight.Read || x.User_ID == OperateUserID || _isAdmin).ToList();
        }

        /// <summary>The user's default count set, else the first one the user may read; null when there is none.</summary>
        public QuotCode? GetSelfDefaultCount()
        {
            var sets = CountSets;
            var match = sets.FirstOrDefault(x => x.User_ID + "_" + x.Count_Set_ID == _defaultCount)
                ?? sets.FirstOrDefault(x => x.User_ID == OperateUserID && x.IsDefault == true)
                ?? sets.FirstOrDefault();
            return match == null ? (QuotCode?)null : new QuotCode(match.User_ID, match.Count_Set_ID);
        }

        /// <summary>A count set as lists show it: its name, with its owner when another user's.</summary>
        public string GetCountDesc(Quot_Count_Set one, bool withID)
        {
            string desc = one.Count_Set_Name;
            if (one.User_ID != OperateUserID) desc += "[" + FormatUserID(one.User_ID) + "]";
            return withID ? one.Count_Set_ID + "." + desc : desc;
        }
        #endregion

        #region user settings
        /// <summary>The quotation settings of a user (formats, currency, rates).</summary>
        public UserSetting GetUserSettingByUserID(string userID)
        {
            UserSetting set;
            if (!_userSettings.TryGetValue(userID, out set))
            {
                Quot_Setting data = null;
                string defaultID = null;
                bool isAdmin = false;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetCurrUserSetting(out defaultID, out isAdmin, UserCode, userID)));
                set = new UserSetting(isAdmin, data);
                _userSettings[userID] = set;
            }
            return set;
        }
        #endregion

        #region papers
        /// <summary>The papers of a user.</summary>
        public List<Quot_Paper_D> GetPaperInfosByUserID(string userID)
        {
            List<Quot_Paper_D> data;
            if (!_paperInfos.TryGetValue(userID, out data) || data == null)
            {
                NMessagge msg = NMessagge.Success;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetUserPaperDetail(out msg, UserCode, userID)));
                if (msg != NMessagge.Success) MessageBox.Show(WcfFaildMsg(msg, "获取纸张数据失败！"));
                _paperInfos[userID] = data = data ?? new List<Quot_Paper_D>();
            }
            return data;
        }

        /// <summary>The paper main record of a user: brands, own paper types, groups switched off.</summary>
        public Quot_Paper_M GetPaperMByUserID(string userID)
        {
            Quot_Paper_M data;
            if (!_paperMs.TryGetValue(userID, out data) || data == null)
            {
                NMessagge msg = NMessagge.Success;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetUserPaperM(out msg, UserCode, userID)));
                if (data == null) data = new Quot_Paper_M { User_ID = userID, Brand = string.Empty, Custom_Type = string.Empty, Group_UnActived = string.Empty };
                _paperMs[userID] = data;
            }
            return data;
        }

        /// <summary>
        /// Saves the paper main record of the signed-in user; the papers of the brands and types it
        /// no longer has are removed with it.
        /// </summary>
        public void SaveUserPaperMain(Quot_Paper_M one, Action actAfterComplete = null)
        {
            var old = GetPaperMByUserID(one.User_ID);
            var delBrands = (old.Brand ?? "").ToListEx(",").Except((one.Brand ?? "").ToListEx(","));
            var delTypes = GetPaperTypeCustom(old.Custom_Type).Select(x => x.TypeName).Except(GetPaperTypeCustom(one.Custom_Type).Select(x => x.TypeName));
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.SaveUserPaperMain(UserCode, one, string.Join(",", delBrands), string.Join(",", delTypes))));
            if (msg != NMessagge.Success) { MessageBox.Show(WcfFaildMsg(msg, "保存失败！")); return; }
            _paperMs[one.User_ID] = one;
            _paperInfos.Remove(one.User_ID);
            if (actAfterComplete != null) actAfterComplete();
        }

        /// <summary>Whether a paper of the user is of this brand.</summary>
        public bool IsBrandUsing(string userID, string brand)
        {
            return GetPaperInfosByUserID(userID).Exists(x => x.Brand == brand);
        }

        /// <summary>The system's paper types (kept in the service's dictionary).</summary>
        public List<PaperType> SystemPaperInfo
        {
            get
            {
                if (_systemPaperInfo == null)
                {
                    List<Quot_Dictionary> data = null;
                    Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD(SystemPaperKey)));
                    _systemPaperInfo = (data ?? new List<Quot_Dictionary>()).Select(x => ParsePaperType(x.Name)).ToList();
                }
                return _systemPaperInfo;
            }
        }

        /// <summary>Saves the system's paper types; the ones left out are deleted.</summary>
        public void SaveSystemPaperType(List<PaperType> datas, Action actAfterComplete)
        {
            var del = SystemPaperInfo.Select(x => x.TypeName).Where(x => !datas.Exists(y => y.TypeName.Like(x))).ToList();
            SavePaperTypeToSys(datas, del, actAfterComplete);
        }

        /// <summary>Before a system paper type is deleted: 0 when a user's paper is of it, 1 when none is, -1 when the service cannot tell.</summary>
        public int VerifySystemTypeB4Del(string typeName)
        {
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.IsSystemPaperUsing(UserCode, typeName)));
            if (msg == NMessagge.Yes) return 0;
            if (msg == NMessagge.No) return 1;
            MessageBox.Show(WcfFaildMsg(msg));
            return -1;
        }

        /// <summary>A user's own paper types, saved as PaperType texts each led by '|'.</summary>
        public List<PaperType> GetPaperTypeCustom(string customType)
        {
            return (customType ?? "").ToListEx("|").Select(ParsePaperType).ToList();
        }

        /// <summary>The dictionary key of the system's paper types.</summary>
        public const string SystemPaperKey = "SystemPaperType";

        /// <summary>A PaperType from its text "name_allowSelfReverse(1/0)_ratio".</summary>
        private static PaperType ParsePaperType(string s)
        {
            var a = (s ?? "").Split('_');
            if (a.Length < 3) return new PaperType(s, false, 0);
            return new PaperType(string.Join("_", a.Take(a.Length - 2)), a[a.Length - 2] == "1", a[a.Length - 1].ToFloat());
        }

        /// <summary>The paper types a user quotes with: the system's ones not switched off, and the user's own.</summary>
        public List<PaperType> GetPaperTypeAvailable(string userID)
        {
            var m = GetPaperMByUserID(userID);
            var off = (m.Group_UnActived ?? "").ToListEx(",");
            return SystemPaperInfo.Where(x => !off.Contains(x.TypeName)).Concat(GetPaperTypeCustom(m.Custom_Type)).ToList();
        }
        #endregion

        #region accessories
        /// <summary>Puts changed accessory details into the cache of their users.</summary>
        public void SetAccessoryDInfos(params Quot_Accessory_D[] datas)
        {
            foreach (var d in datas)
            {
                var lst = GetAccessoryInfosByUserID(d.User_ID);
                lst.RemoveAll(x => x.Serial_No == d.Serial_No);
                lst.Add(d);
            }
        }
        #endregion

        #region processes and parts
        /// <summary>The processes a count set has, one state each: KeyA is the module ID, KeyB the name.</summary>
        public IEnumerable<XmlState> GetPcsLst(QuotCode count)
        {
            return CountList(count).SelectMany(x => (x.Pcs_List ?? "").ToListEx(",")).Select(x =>
            {
                var kv = x.Split(':');
                return new XmlState
                {
                    User_ID = count.UserID, Count_Set_ID = count.CountID, Module = "Pcs",
                    KeyA = kv[0], KeyB = kv.Length > 1 ? kv[1] : kv[0], Flag = kv.Length > 2 ? kv[2].ToBool() : true
                };
            });
        }

        private List<CountAndCacheList> CountList(QuotCode count)
        {
            List<CountAndCacheList> data;
            if (!_countLists.TryGetValue(count, out data) || data == null)
            {
                NMessagge msg = NMessagge.Success;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetCountAndCacheList(out msg, UserCode, count.UserID)));
                data = (data ?? new List<CountAndCacheList>()).Where(x => x.User_ID == count.UserID && x.Count_ID == count.CountID).ToList();
                _countLists[count] = data;
            }
            return data;
        }

        /// <summary>The module and the catalog of a process name of the working count set (Item1 the catalog, Item2 the module).</summary>
        public Tuple<string, string> GetPcsModularAndParent(string name)
        {
            var state = GetPcsLst(QuotCount).FirstOrDefault(x => x.KeyB == name || x.KeyA == name);
            string modular = state == null ? name : state.KeyA;
            return Tuple.Create(GetProcessCatalog(modular), modular);
        }

        /// <summary>The setting of a process of a count set: its main record, and its detail rows in d.</summary>
        public Quot_Process_M GetPcsModel(QuotCode count, string modular, string name, out List<Quot_Process_D> d)
        {
            List<Quot_Process_D> rows = null;
            Quot_Process_M m = null;
            NMessagge msg = NMessagge.Success;
            Connect2WCF.RunSync(sc => m = LongWaitHandle(() => sc.GetSingleProcessModel(out rows, out msg, UserCode, count, modular, name)));
            d = rows ?? new List<Quot_Process_D>();
            return m;
        }

        /// <summary>Saves a process of a count set with its detail rows.</summary>
        public bool SavePcsModel(Quot_Process_M one, bool isNew, List<Quot_Process_D> details)
        {
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.AddOrModifyPcs(UserCode, one, isNew, details)));
            if (msg != NMessagge.Success) { MessageBox.Show(WcfFaildMsg(msg, "保存工序失败！")); return false; }
            _countLists.Remove(new QuotCode(one.User_ID, one.Count_Set_ID));
            return true;
        }

        /// <summary>Deletes a process of a count set (inUse: the product models using it were shown to the user).</summary>
        public void DeleteProcessData(QuotCode count, string modular, string name, bool inUse)
        {
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.DeleteProcessData(UserCode, count, modular, name)));
            if (msg != NMessagge.Success) MessageBox.Show(WcfFaildMsg(msg, "删除工序失败！"));
            _countLists.Remove(count);
        }

        /// <summary>The setting of a part of a count set, null when there is none.</summary>
        public Quot_Part_Model GetPartModel(QuotCode count, string name)
        {
            Quot_Part_Model m = null;
            NMessagge msg = NMessagge.Success;
            Connect2WCF.RunSync(sc => m = LongWaitHandle(() => sc.GetSinglePartModel(out msg, UserCode, count, name)));
            return msg == NMessagge.Success ? m : null;
        }

        /// <summary>Saves the setting of a part; afterwards actAfterComplete runs.</summary>
        public void SavePartModel(Quot_Part_Model one, Action actAfterComplete = null)
        {
            NMessagge msg = NMessagge.ServiceError;
            Connect2WCF.RunSync(sc => msg = LongWaitHandle(() => sc.SavePartModel(UserCode, one)));
            if (msg != NMessagge.Success) { MessageBox.Show(WcfFaildMsg(msg, "保存部件失败！")); return; }
            _countLists.Remove(new QuotCode(one.User_ID, one.Count_Set_ID));
            if (actAfterComplete != null) actAfterComplete();
        }

        /// <summary>The print losses of a count set: Item1 the main setting, Item2 the detail; null when it has none.</summary>
        public Tuple<string, string> GetPrintLossEx(QuotCode count)
        {
            Quot_Print_LossEx m = null;
            NMessagge msg = NMessagge.Success;
            Connect2WCF.RunSync(sc => m = LongWaitHandle(() => sc.GetPrintLossEx(out msg, UserCode, count)));
            return m == null ? null : Tuple.Create(m.Print_Loss_M, m.Print_Loss_D);
        }

        /// <summary>The process catalogs (dictionary "ProcessCatalog", entries "catalog:module,module"), each with its modules.</summary>
        public Dictionary<string, List<string>> ProcessCatalog
        {
            get
            {
                if (_processCatalog == null)
                {
                    List<Quot_Dictionary> data = null;
                    Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD("ProcessCatalog")));
                    _processCatalog = new Dictionary<string, List<string>>(StringComparer.CurrentCultureIgnoreCase);
                    foreach (var item in data ?? new List<Quot_Dictionary>())
                    {
                        var kv = item.Name.Split(':');
                        _processCatalog[kv[0]] = kv.Length > 1 ? kv[1].ToListEx(",") : new List<string>();
                    }
                }
                return _processCatalog;
            }
        }

        /// <summary>The catalog a module belongs to (the module itself when it is in none).</summary>
        public string GetProcessCatalog(string modular)
        {
            var match = ProcessCatalog.FirstOrDefault(x => x.Value.Exists(y => y.Like(modular)));
            return match.Key ?? modular;
        }

        /// <summary>The system's name of a module or catalog ID (dictionary "ProcessName", entries "ID:name"); the ID when it has none.</summary>
        public string GetPcsNameFromSys(string id, bool withID)
        {
            if (_pcsNames == null)
            {
                List<Quot_Dictionary> data = null;
                Connect2WCF.RunSync(sc => data = LongWaitHandle(() => sc.GetDictionaryD("ProcessName")));
                _pcsNames = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
                foreach (var item in data ?? new List<Quot_Dictionary>())
                {
                    var kv = item.Name.Split(':');
                    if (kv.Length > 1) _pcsNames[kv[0]] = kv[1];
                }
            }
            string name;
            if (!_pcsNames.TryGetValue(id ?? "", out name)) return id;
            return name;
        }

        /// <summary>The name of a module or catalog ID as the user renamed it (setting Process_Rename "︙ID§name..."), else the system's.</summary>
        public string GetPcsName(string id, string userID, bool withID = false)
        {
            string name;
            if (GetUserSettingByUserID(userID).ProcessRename.ToDictionaryEx().TryGetValue(id ?? "", out name) && !string.IsNullOrEmpty(name)) return name;
            return GetPcsNameFromSys(id, withID);
        }
        #endregion
    }
}
