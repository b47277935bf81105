// Server.exe: the stand-in for the quotation service IQuotSvc (see README.md).
// The operations the Quotation program calls, in their sync form: the same contract name, namespace
// and parameter names as the client's IQuotSvc, so the messages match. Users, count sets, settings,
// papers, accessories, processes, parts, product models, print losses and the dictionary are loaded
// from quot.xml into memory (one element per record, its attributes are the record's members);
// what is saved stays in memory while the server runs. A user not in the file is answered Offline;
// a change to another user's count set is answered NoRight.
using Belvotra.Quotation.ServiceReference;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace Belvotra.PackMage.Server
{
    [ServiceContract(Name = "IQuotSvc", Namespace = "http://tempuri.org/")]
    public interface IQuotSvcHost
    {
        [OperationContract] List<CountAndCacheList> GetCountAndCacheList(out NMessagge msg, UserCode userCode, string operateID);
        [OperationContract] NMessagge AddNewCountSet(out DateTime dt, UserCode userCode, Quot_Count_Set newOne, QuotCode? count, int? copyOption);
        [OperationContract] NMessagge DeleteCountSet(UserCode userCode, QuotCode count);
        [OperationContract] NMessagge RenameCountSet(UserCode userCode, QuotCode count, string name);
        [OperationContract] NMessagge SetDefaultCountSet(UserCode userCode, QuotCode count);
        [OperationContract] Quot_Setting GetCurrUserSetting(out string defaultID, out bool isAdmin, UserCode userCode, string targetID);
        [OperationContract] NMessagge SaveUserSetting(UserCode userCode, Quot_Setting one);
        [OperationContract] Quot_Paper_M GetUserPaperM(out NMessagge msg, UserCode userCode, string operateID);
        [OperationContract] List<Quot_Paper_D> GetUserPaperDetail(out NMessagge msg, UserCode userCode, string operateID);
        [OperationContract] NMessagge AddOrModifyPaperD(out int serialNo, UserCode userCode, bool isNew, Quot_Paper_D d);
        [OperationContract] NMessagge DeletePaperDetail(UserCode userCode, List<Quot_Paper_D> dels);
        [OperationContract] NMessagge SaveUserPaperMain(UserCode userCode, Quot_Paper_M one, string delBrands, string delTypes);
        [OperationContract] NMessagge IsSystemPaperUsing(UserCode userCode, string typeName);
        [OperationContract] NMessagge SaveSystemPaperType(UserCode userCode, string delTypes, List<string> newDatas);
        [OperationContract] Quot_Accessory_M GetUserAccessoryM(out NMessagge msg, UserCode userCode, string operateID);
        [OperationContract] List<Quot_Accessory_D> GetUserAccessoryDetail(out NMessagge msg, UserCode userCode, string operateID);
        [OperationContract] NMessagge AddOrModifyAccessoryD(out int serialNo, UserCode userCode, bool isNew, Quot_Accessory_D d);
        [OperationContract] NMessagge SaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes);
        [OperationContract] NMessagge DeleteAccessoryDs(UserCode userCode, List<Quot_Accessory_D> dels);
        [OperationContract] Quot_Process_M GetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name);
        [OperationContract] NMessagge AddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, List<Quot_Process_D> details);
        [OperationContract] NMessagge DeleteProcessData(UserCode userCode, QuotCode count, string modular, string name);
        [OperationContract] Quot_Part_Model GetSinglePartModel(out NMessagge msg, UserCode userCode, QuotCode count, string name);
        [OperationContract] NMessagge SavePartModel(UserCode userCode, Quot_Part_Model one);
        [OperationContract] Quot_Product_Model_M GetSingleProductModel(out List<Quot_Product_Model_D1> d1, out List<Quot_Product_Model_D2> d2, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name);
        [OperationContract] NMessagge AddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, List<Quot_Product_Model_D1> d1, List<Quot_Product_Model_D2> d2);
        [OperationContract] NMessagge DeleteProductModel(UserCode userCode, QuotCode count, string modular, string name);
        [OperationContract] Quot_Print_LossEx GetPrintLossEx(out NMessagge msg, UserCode userCode, QuotCode count);
        [OperationContract] NMessagge AddOrModifyPrintLossEx(UserCode userCode, Quot_Print_LossEx one, bool isNew);
        [OperationContract] List<Quot_Dictionary> GetQuotDictionaryValue(UserCode userCode, string key);
        [OperationContract] NMessagge SetQuotDictionarys(UserCode userCode, string key, List<Quot_Dictionary> values);
        [OperationContract] List<Quot_Instruction_D> GetInstructionDsByModular(out NMessagge msg, UserCode userCode, string modular);
        [OperationContract] List<Quot_Instruction_M> GetInstructionMsPartA(out NMessagge msg, UserCode userCode);
        [OperationContract] void WriteOperateLog(UserCode userCode, string eventCode, string actName, string remark);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class QuotService : IQuotSvcHost
    {
        /// <summary>The dictionary key under which the system paper types are kept.</summary>
        public const string SystemPaperKey = "SystemPaperType";

        readonly object _lock = new object();
        readonly List<string> _users = new List<string>();
        readonly List<string> _admins = new List<string>();
        readonly List<Quot_Count_Set> _counts = new List<Quot_Count_Set>();
        readonly List<Quot_Setting> _settings = new List<Quot_Setting>();
        readonly List<Quot_Paper_M> _paperMs = new List<Quot_Paper_M>();
        readonly List<Quot_Paper_D> _papers = new List<Quot_Paper_D>();
        readonly List<Quot_Accessory_M> _accMs = new List<Quot_Accessory_M>();
        readonly List<Quot_Accessory_D> _accs = new List<Quot_Accessory_D>();
        readonly List<Quot_Process_M> _pcsMs = new List<Quot_Process_M>();
        readonly List<Quot_Process_D> _pcsDs = new List<Quot_Process_D>();
        readonly List<Quot_Part_Model> _parts = new List<Quot_Part_Model>();
        readonly List<Quot_Product_Model_M> _pdtMs = new List<Quot_Product_Model_M>();
        readonly List<Quot_Product_Model_D1> _pdtD1s = new List<Quot_Product_Model_D1>();
        readonly List<Quot_Product_Model_D2> _pdtD2s = new List<Quot_Product_Model_D2>();
        readonly List<Quot_Print_LossEx> _losses = new List<Quot_Print_LossEx>();
        /// <summary>The dictionary: key and entry.</summary>
        readonly List<KeyValuePair<string, Quot_Dictionary>> _dictionary = new List<KeyValuePair<string, Quot_Dictionary>>();
        /// <summary>Each user's default count set, as "user_count".</summary>
        readonly Dictionary<string, string> _defaultCounts = new Dictionary<string, string>();
        readonly List<Quot_Instruction_M> _instrMs = new List<Quot_Instruction_M>();
        readonly List<Quot_Instruction_D> _instrDs = new List<Quot_Instruction_D>();
        /// <summary>The operations written by WriteOperateLog: user, event, action, remark.</summary>
        public readonly List<string> Log = new List<string>();

        public QuotService() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "quot.xml")) { }

        public QuotService(string dataFile)
        {
            var root = XElement.Load(dataFile);
            foreach (var x in root.Elements("user"))
            {
                _users.Add((string)x.Attribute("id"));
                if ((bool?)x.Attribute("admin") == true) _admins.Add((string)x.Attribute("id"));
            }
            Load(root, _counts); Load(root, _settings); Load(root, _paperMs); Load(root, _papers);
            Load(root, _accMs); Load(root, _accs); Load(root, _pcsMs); Load(root, _pcsDs); Load(root, _parts);
            Load(root, _pdtMs); Load(root, _pdtD1s); Load(root, _pdtD2s); Load(root, _losses);
            Load(root, _instrMs); Load(root, _instrDs);
            foreach (var x in root.Elements("dictionary"))
                _dictionary.Add(new KeyValuePair<string, Quot_Dictionary>((string)x.Attribute("key"), new Quot_Dictionary { Name = (string)x.Attribute("Name") }));
            foreach (var x in root.Elements("defaultCount"))
                _defaultCounts[(string)x.Attribute("user")] = (string)x.Attribute("count");
        }

        #region helpers
        /// <summary>Each element named as T becomes one record; its attributes set the members of the same name.</summary>
        static void Load<T>(XElement root, List<T> list) where T : new()
        {
            foreach (var x in root.Elements(typeof(T).Name))
            {
                var one = new T();
                foreach (var a in x.Attributes())
                {
                    var p = typeof(T).GetProperty(a.Name.LocalName);
                    if (p == null) continue;
                    var t = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
                    p.SetValue(one, Convert.ChangeType(a.Value, t, CultureInfo.InvariantCulture), null);
                }
                list.Add(one);
            }
        }

        bool Known(UserCode userCode) { return _users.Contains(userCode.UserID); }

        /// <summary>A count set may be changed by its owner and by an administrator.</summary>
        bool MayWrite(UserCode userCode, string ownerID) { return userCode.UserID == ownerID || _admins.Contains(userCode.UserID); }

        NMessagge Check(UserCode userCode, string ownerID)
        {
            if (!Known(userCode)) return NMessagge.Offline;
            return MayWrite(userCode, ownerID) ? NMessagge.Success : NMessagge.NoRight;
        }

        static bool In(QuotCode count, string userID, int countID) { return count.UserID == userID && count.CountID == countID; }

        static List<string> Split(string s) { return (s ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).ToList(); }
        #endregion

        #region count sets
        public List<CountAndCacheList> GetCountAndCacheList(out NMessagge msg, UserCode userCode, string operateID)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                if (msg != NMessagge.Success) return null;
                // The user's own sets and those shared with the user (Share_Detail lists user IDs).
                return _counts.Where(c => c.User_ID == operateID || Split(c.Share_Detail).Contains(operateID) || c.SystemStatus == 1)
                    .Select(c => new CountAndCacheList
                    {
                        User_ID = c.User_ID, Count_ID = c.Count_Set_ID, Count_Name = c.Count_Set_Name, IsDefault = c.IsDefault,
                        SystemStatus = c.SystemStatus, Create_Date = c.Create_Date, Share_Detail = c.Share_Detail, Note = c.Note,
                        Part_List = string.Join(",", _parts.Where(p => p.User_ID == c.User_ID && p.Count_Set_ID == c.Count_Set_ID).Select(p => p.Part_Name)),
                        // Each process as "module:name:in use".
                        Pcs_List = string.Join(",", _pcsMs.Where(p => p.User_ID == c.User_ID && p.Count_Set_ID == c.Count_Set_ID).Select(p => p.Process_Modular + ":" + p.Process_Name + ":" + (p.Flag ?? false))),
                        // Each product model as "module:name".
                        Pdt_List = string.Join(",", _pdtMs.Where(p => p.User_ID == c.User_ID && p.Count_Set_ID == c.Count_Set_ID).Select(p => p.Product_Modular + ":" + p.Product_Name)),
                        PrintLoss_Date = _losses.Where(p => p.User_ID == c.User_ID && p.Count_Set_ID == c.Count_Set_ID).Select(p => p.Create_Date).FirstOrDefault()
                    }).ToList();
            }
        }

        /// <summary>Adds a count set for newOne.User_ID; with count given, its processes, parts, products and print loss are copied.</summary>
        public NMessagge AddNewCountSet(out DateTime dt, UserCode userCode, Quot_Count_Set newOne, QuotCode? count, int? copyOption)
        {
            dt = DateTime.Now;
            lock (_lock)
            {
                var m = Check(userCode, newOne.User_ID);
                if (m != NMessagge.Success) return m;
                newOne.Count_Set_ID = _counts.Where(c => c.User_ID == newOne.User_ID).Select(c => c.Count_Set_ID).DefaultIfEmpty(0).Max() + 1;
                newOne.Create_Date = dt;
                _counts.Add(newOne);
                if (count.HasValue)
                {
                    var s = count.Value; var u = newOne.User_ID; var id = newOne.Count_Set_ID;
                    _pcsMs.AddRange(_pcsMs.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _pcsDs.AddRange(_pcsDs.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _parts.AddRange(_parts.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _pdtMs.AddRange(_pdtMs.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _pdtD1s.AddRange(_pdtD1s.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _pdtD2s.AddRange(_pdtD2s.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                    _losses.AddRange(_losses.Where(x => In(s, x.User_ID, x.Count_Set_ID)).ToList().Select(x => { var c = Clone(x); c.User_ID = u; c.Count_Set_ID = id; return c; }));
                }
                return NMessagge.Success;
            }
        }

        static T Clone<T>(T one) where T : class
        {
            return (T)typeof(object).GetMethod("MemberwiseClone", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(one, null);
        }

        public NMessagge DeleteCountSet(UserCode userCode, QuotCode count)
        {
            lock (_lock)
            {
                var m = Check(userCode, count.UserID);
                if (m != NMessagge.Success) return m;
                if (_counts.RemoveAll(c => In(count, c.User_ID, c.Count_Set_ID)) == 0) return NMessagge.NotExist;
                _pcsMs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID)); _pcsDs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID));
                _parts.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID)); _losses.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID));
                _pdtMs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID)); _pdtD1s.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID));
                _pdtD2s.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID));
                return NMessagge.Success;
            }
        }

        public NMessagge RenameCountSet(UserCode userCode, QuotCode count, string name)
        {
            lock (_lock)
            {
                var m = Check(userCode, count.UserID);
                if (m != NMessagge.Success) return m;
                var c = _counts.FirstOrDefault(x => In(count, x.User_ID, x.Count_Set_ID));
                if (c == null) return NMessagge.NotExist;
                c.Count_Set_Name = name;
                return NMessagge.Success;
            }
        }

        public NMessagge SetDefaultCountSet(UserCode userCode, QuotCode count)
        {
            lock (_lock)
            {
                if (!Known(userCode)) return NMessagge.Offline;
                if (!_counts.Any(x => In(count, x.User_ID, x.Count_Set_ID))) return NMessagge.NotExist;
                _defaultCounts[userCode.UserID] = count.UserID + "_" + count.CountID;
                return NMessagge.Success;
            }
        }
        #endregion

        #region user setting
        Quot_Setting Setting(string userID)
        {
            var s = _settings.FirstOrDefault(x => x.User_ID == userID);
            if (s == null) _settings.Add(s = new Quot_Setting { User_ID = userID });
            return s;
        }

        /// <summary>The setting of targetID; defaultID is its default count set as "user_count".</summary>
        public Quot_Setting GetCurrUserSetting(out string defaultID, out bool isAdmin, UserCode userCode, string targetID)
        {
            lock (_lock)
            {
                isAdmin = _admins.Contains(userCode.UserID);
                defaultID = null;
                if (!Known(userCode)) return null;
                var s = Setting(targetID);
                _defaultCounts.TryGetValue(targetID, out defaultID);
                return s;
            }
        }

        public NMessagge SaveUserSetting(UserCode userCode, Quot_Setting one)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                _settings.RemoveAll(x => x.User_ID == one.User_ID);
                _settings.Add(one);
                return NMessagge.Success;
            }
        }
        #endregion

        #region papers
        public Quot_Paper_M GetUserPaperM(out NMessagge msg, UserCode userCode, string operateID)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _paperMs.FirstOrDefault(x => x.User_ID == operateID);
            }
        }

        public List<Quot_Paper_D> GetUserPaperDetail(out NMessagge msg, UserCode userCode, string operateID)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _papers.Where(x => x.User_ID == operateID).ToList();
            }
        }

        /// <summary>A new paper gets the next serial number; a changed one replaces the record of its serial number.</summary>
        public NMessagge AddOrModifyPaperD(out int serialNo, UserCode userCode, bool isNew, Quot_Paper_D d)
        {
            serialNo = d.Serial_No;
            lock (_lock)
            {
                var m = Check(userCode, d.User_ID);
                if (m != NMessagge.Success) return m;
                if (isNew) d.Serial_No = serialNo = _papers.Select(x => x.Serial_No).DefaultIfEmpty(0).Max() + 1;
                else if (_papers.RemoveAll(x => x.Serial_No == d.Serial_No) == 0) return NMessagge.NotExist;
                _papers.Add(d);
                return NMessagge.Success;
            }
        }

        public NMessagge DeletePaperDetail(UserCode userCode, List<Quot_Paper_D> dels)
        {
            lock (_lock)
            {
                foreach (var d in dels ?? new List<Quot_Paper_D>())
                {
                    var m = Check(userCode, d.User_ID);
                    if (m != NMessagge.Success) return m;
                    _papers.RemoveAll(x => x.Serial_No == d.Serial_No);
                }
                return NMessagge.Success;
            }
        }

        /// <summary>Saves the user's paper main record; the papers of the removed brands and types go with them.</summary>
        public NMessagge SaveUserPaperMain(UserCode userCode, Quot_Paper_M one, string delBrands, string delTypes)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                _paperMs.RemoveAll(x => x.User_ID == one.User_ID);
                _paperMs.Add(one);
                var brands = Split(delBrands); var types = Split(delTypes);
                _papers.RemoveAll(x => x.User_ID == one.User_ID && (brands.Contains(x.Brand) || types.Contains(x.Paper_Material)));
                return NMessagge.Success;
            }
        }

        /// <summary>Yes when some user's paper is of the system paper type typeName.</summary>
        public NMessagge IsSystemPaperUsing(UserCode userCode, string typeName)
        {
            lock (_lock)
            {
                if (!Known(userCode)) return NMessagge.Offline;
                return _papers.Any(x => x.Paper_Material == typeName) ? NMessagge.Yes : NMessagge.No;
            }
        }

        /// <summary>Replaces the system paper types (administrators only); they are kept in the dictionary.</summary>
        public NMessagge SaveSystemPaperType(UserCode userCode, string delTypes, List<string> newDatas)
        {
            lock (_lock)
            {
                if (!Known(userCode)) return NMessagge.Offline;
                if (!_admins.Contains(userCode.UserID)) return NMessagge.NoRight;
                _dictionary.RemoveAll(x => x.Key == SystemPaperKey);
                _dictionary.AddRange((newDatas ?? new List<string>()).Select(x => new KeyValuePair<string, Quot_Dictionary>(SystemPaperKey, new Quot_Dictionary { Name = x })));
                return NMessagge.Success;
            }
        }
        #endregion

        #region accessories
        public Quot_Accessory_M GetUserAccessoryM(out NMessagge msg, UserCode userCode, string operateID)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _accMs.FirstOrDefault(x => x.User_ID == operateID);
            }
        }

        public List<Quot_Accessory_D> GetUserAccessoryDetail(out NMessagge msg, UserCode userCode, string operateID)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _accs.Where(x => x.User_ID == operateID).ToList();
            }
        }

        public NMessagge AddOrModifyAccessoryD(out int serialNo, UserCode userCode, bool isNew, Quot_Accessory_D d)
        {
            serialNo = d.Serial_No;
            lock (_lock)
            {
                var m = Check(userCode, d.User_ID);
                if (m != NMessagge.Success) return m;
                if (isNew) d.Serial_No = serialNo = _accs.Select(x => x.Serial_No).DefaultIfEmpty(0).Max() + 1;
                else if (_accs.RemoveAll(x => x.Serial_No == d.Serial_No) == 0) return NMessagge.NotExist;
                _accs.Add(d);
                return NMessagge.Success;
            }
        }

        /// <summary>Saves the accessory main record; details priced by a removed type are priced "0".</summary>
        public NMessagge SaveAccessoryMain(UserCode userCode, Quot_Accessory_M one, string delTypes)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                _accMs.RemoveAll(x => x.User_ID == one.User_ID);
                _accMs.Add(one);
                var types = Split(delTypes);
                foreach (var d in _accs.Where(x => x.User_ID == one.User_ID && types.Contains(x.Price_Express))) d.Price_Express = "0";
                return NMessagge.Success;
            }
        }

        public NMessagge DeleteAccessoryDs(UserCode userCode, List<Quot_Accessory_D> dels)
        {
            lock (_lock)
            {
                foreach (var d in dels ?? new List<Quot_Accessory_D>())
                {
                    var m = Check(userCode, d.User_ID);
                    if (m != NMessagge.Success) return m;
                    _accs.RemoveAll(x => x.Serial_No == d.Serial_No);
                }
                return NMessagge.Success;
            }
        }
        #endregion

        #region processes, parts, products, print loss
        public Quot_Process_M GetSingleProcessModel(out List<Quot_Process_D> d, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name)
        {
            lock (_lock)
            {
                d = null;
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                if (msg != NMessagge.Success) return null;
                var m = _pcsMs.FirstOrDefault(x => In(count, x.User_ID, x.Count_Set_ID) && x.Process_Modular == modular && x.Process_Name == name);
                if (m == null) { msg = NMessagge.NotExist; return null; }
                d = _pcsDs.Where(x => In(count, x.User_ID, x.Count_Set_ID) && x.Process_Modular == modular && x.Process_Name == name).ToList();
                return m;
            }
        }

        /// <summary>Adds or replaces a process of a count set with its detail rows.</summary>
        public NMessagge AddOrModifyPcs(UserCode userCode, Quot_Process_M one, bool isNew, List<Quot_Process_D> details)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                Func<string, int, string, string, bool> same = (u, c, mo, n) => u == one.User_ID && c == one.Count_Set_ID && mo == one.Process_Modular && n == one.Process_Name;
                bool exists = _pcsMs.Any(x => same(x.User_ID, x.Count_Set_ID, x.Process_Modular, x.Process_Name));
                if (isNew && exists) return NMessagge.WrongData;
                if (!isNew && !exists) return NMessagge.NotExist;
                _pcsMs.RemoveAll(x => same(x.User_ID, x.Count_Set_ID, x.Process_Modular, x.Process_Name));
                _pcsDs.RemoveAll(x => same(x.User_ID, x.Count_Set_ID, x.Process_Modular, x.Process_Name));
                one.Create_Date = DateTime.Now;
                _pcsMs.Add(one);
                _pcsDs.AddRange(details ?? new List<Quot_Process_D>());
                return NMessagge.Success;
            }
        }

        public NMessagge DeleteProcessData(UserCode userCode, QuotCode count, string modular, string name)
        {
            lock (_lock)
            {
                var m = Check(userCode, count.UserID);
                if (m != NMessagge.Success) return m;
                if (_pcsMs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID) && x.Process_Modular == modular && x.Process_Name == name) == 0) return NMessagge.NotExist;
                _pcsDs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID) && x.Process_Modular == modular && x.Process_Name == name);
                return NMessagge.Success;
            }
        }

        public Quot_Part_Model GetSinglePartModel(out NMessagge msg, UserCode userCode, QuotCode count, string name)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                if (msg != NMessagge.Success) return null;
                var m = _parts.FirstOrDefault(x => In(count, x.User_ID, x.Count_Set_ID) && x.Part_Name == name);
                if (m == null) msg = NMessagge.NotExist;
                return m;
            }
        }

        public NMessagge SavePartModel(UserCode userCode, Quot_Part_Model one)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                _parts.RemoveAll(x => x.User_ID == one.User_ID && x.Count_Set_ID == one.Count_Set_ID && x.Part_Name == one.Part_Name);
                one.Create_Date = DateTime.Now;
                _parts.Add(one);
                return NMessagge.Success;
            }
        }

        public Quot_Product_Model_M GetSingleProductModel(out List<Quot_Product_Model_D1> d1, out List<Quot_Product_Model_D2> d2, out NMessagge msg, UserCode userCode, QuotCode count, string modular, string name)
        {
            lock (_lock)
            {
                d1 = null; d2 = null;
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                if (msg != NMessagge.Success) return null;
                var m = _pdtMs.FirstOrDefault(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name);
                if (m == null) { msg = NMessagge.NotExist; return null; }
                d1 = _pdtD1s.Where(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name).ToList();
                d2 = _pdtD2s.Where(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name).ToList();
                return m;
            }
        }

        public NMessagge AddOrModifyPdt(UserCode userCode, Quot_Product_Model_M one, bool isNew, List<Quot_Product_Model_D1> d1, List<Quot_Product_Model_D2> d2)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                Func<string, int, string, string, bool> same = (u, c, mo, n) => u == one.User_ID && c == one.Count_Set_ID && mo == one.Product_Modular && n == one.Product_Name;
                bool exists = _pdtMs.Any(x => same(x.User_ID, x.Count_Set_ID, x.Product_Modular, x.Product_Name));
                if (isNew && exists) return NMessagge.WrongData;
                if (!isNew && !exists) return NMessagge.NotExist;
                _pdtMs.RemoveAll(x => same(x.User_ID, x.Count_Set_ID, x.Product_Modular, x.Product_Name));
                _pdtD1s.RemoveAll(x => same(x.User_ID, x.Count_Set_ID, x.Product_Modular, x.Product_Name));
                _pdtD2s.RemoveAll(x => same(x.User_ID, x.Count_Set_ID, x.Product_Modular, x.Product_Name));
                one.Create_Date = DateTime.Now;
                _pdtMs.Add(one);
                _pdtD1s.AddRange(d1 ?? new List<Quot_Product_Model_D1>());
                _pdtD2s.AddRange(d2 ?? new List<Quot_Product_Model_D2>());
                return NMessagge.Success;
            }
        }

        public NMessagge DeleteProductModel(UserCode userCode, QuotCode count, string modular, string name)
        {
            lock (_lock)
            {
                var m = Check(userCode, count.UserID);
                if (m != NMessagge.Success) return m;
                if (_pdtMs.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name) == 0) return NMessagge.NotExist;
                _pdtD1s.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name);
                _pdtD2s.RemoveAll(x => In(count, x.User_ID, x.Count_Set_ID) && x.Product_Modular == modular && x.Product_Name == name);
                return NMessagge.Success;
            }
        }

        public Quot_Print_LossEx GetPrintLossEx(out NMessagge msg, UserCode userCode, QuotCode count)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                var m = _losses.FirstOrDefault(x => In(count, x.User_ID, x.Count_Set_ID));
                if (m == null && msg == NMessagge.Success) msg = NMessagge.NotExist;
                return m;
            }
        }

        public NMessagge AddOrModifyPrintLossEx(UserCode userCode, Quot_Print_LossEx one, bool isNew)
        {
            lock (_lock)
            {
                var m = Check(userCode, one.User_ID);
                if (m != NMessagge.Success) return m;
                _losses.RemoveAll(x => x.User_ID == one.User_ID && x.Count_Set_ID == one.Count_Set_ID);
                one.Create_Date = DateTime.Now;
                _losses.Add(one);
                return NMessagge.Success;
            }
        }
        #endregion

        #region dictionary, instructions, log
        public List<Quot_Dictionary> GetQuotDictionaryValue(UserCode userCode, string key)
        {
            lock (_lock) return _dictionary.Where(x => x.Key == key).Select(x => x.Value).ToList();
        }

        public NMessagge SetQuotDictionarys(UserCode userCode, string key, List<Quot_Dictionary> values)
        {
            lock (_lock)
            {
                if (!Known(userCode)) return NMessagge.Offline;
                if (!_admins.Contains(userCode.UserID)) return NMessagge.NoRight;
                _dictionary.RemoveAll(x => x.Key == key);
                _dictionary.AddRange((values ?? new List<Quot_Dictionary>()).Select(x => new KeyValuePair<string, Quot_Dictionary>(key, x)));
                return NMessagge.Success;
            }
        }

        public List<Quot_Instruction_D> GetInstructionDsByModular(out NMessagge msg, UserCode userCode, string modular)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _instrDs.Where(x => x.Modular == modular).ToList();
            }
        }

        public List<Quot_Instruction_M> GetInstructionMsPartA(out NMessagge msg, UserCode userCode)
        {
            lock (_lock)
            {
                msg = Known(userCode) ? NMessagge.Success : NMessagge.Offline;
                return _instrMs.ToList();
            }
        }

        public void WriteOperateLog(UserCode userCode, string eventCode, string actName, string remark)
        {
            lock (_lock) Log.Add(string.Join("|", userCode.UserID, eventCode, actName, remark));
        }
        #endregion
    }
}
