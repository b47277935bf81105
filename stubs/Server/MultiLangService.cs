// Server.exe: the stand-in for the suite's language service IMultiLangSvc (see README.md).
// The operations the MultiLanguage library calls, in their sync form: the same contract name and
// namespace as the client's IMultiLangSvc, so the messages match. Languages, fields and texts are
// loaded from multilang.xml into memory; what is saved stays in memory while the server runs.
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Xml.Linq;

namespace Belvotra.PackMage.Server
{
    [ServiceContract(Name = "IMultiLangSvc", Namespace = "http://tempuri.org/")]
    public interface IMultiLangSvcHost
    {
        [OperationContract] List<Multi_Language_M> GetRelatedLangMsByUserID(string userID, int languageMode);
        [OperationContract] List<F_Language_KeyValue> GetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey);
        [OperationContract] List<F_Language_KeyValue> GetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey);
        [OperationContract] List<Multi_Language_D> GetLanguageDsForControls(string userID, string languageName, string modular);
        [OperationContract] int P_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin);
        [OperationContract] bool AddFieldsToDB(string userID, string modular, List<Multi_Language_Fields> newFields);
        [OperationContract] bool DeleteDirty(string userID, string modular);
        [OperationContract] bool CopyLanguage(string userID, string fromID, string toID, string languageName);
        [OperationContract] List<Multi_Language_D> GetOneLanguageDs(string userID, string languageName, string modular, DateTime? mdDate);
        [OperationContract] List<Box_Params> GetBoxParams(string userID, List<string> lstBoxID, int currPage, int pageLength);
        [OperationContract] int CountWorlds(string userID, string languageName, string query, bool containBoxParams);
        [OperationContract] List<string> GetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams);
        [OperationContract] int SubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams);
        [OperationContract] Dictionary<string, PName_Language> GetBoxPNameLanguage(string userID, string languageName, string boxNo);
        [OperationContract] List<ModularControlItem> GetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams);
        [OperationContract] List<Multi_Language_D> GetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams);
        [OperationContract] int GetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams);
        [OperationContract] Tuple<List<List<string>>, List<List<string>>> GetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple, UseSynchronizationContext = false)]
    public class MultiLangService : IMultiLangSvcHost
    {
        /// <summary>The user whose texts are the system language.</summary>
        const string System = "_default";
        const string BoxPrefix = "CS.Box.";

        /// <summary>The one instance Program.Start hosts; the workbench (WcfService) copies, backs up and restores its texts.</summary>
        public static readonly MultiLangService Hosted = new MultiLangService();

        readonly object _lock = new object();
        readonly List<Multi_Language_M> _languages = new List<Multi_Language_M>();
        readonly List<Multi_Language_Fields> _fields = new List<Multi_Language_Fields>();
        readonly List<Multi_Language_D> _texts = new List<Multi_Language_D>();
        readonly List<Box_Params> _boxParams = new List<Box_Params>();
        int _serial;

        public MultiLangService() : this(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "multilang.xml")) { }

        public MultiLangService(string dataFile)
        {
            var root = XElement.Load(dataFile);
            foreach (var x in root.Elements("language"))
                _languages.Add(new Multi_Language_M
                {
                    Serial_No = ++_serial,
                    English_Name = (string)x.Attribute("english"),
                    Chinese_Name = (string)x.Attribute("chinese"),
                    Short_Name = (string)x.Attribute("short"),
                    Description = (string)x.Attribute("description"),
                    Who_Admin = (string)x.Attribute("admin"),
                    Allow_Translate = (bool?)x.Attribute("translate") ?? false,
                    Flag = true,
                    Sort = _serial,
                    Create_Date = DateTime.Now
                });
            foreach (var x in root.Elements("text"))
                Submit((string)x.Attribute("user"), (string)x.Attribute("language"), (string)x.Attribute("modular"),
                    (string)x.Attribute("control"), (string)x.Attribute("keywords"), (string)x.Attribute("detail"));
            foreach (var x in root.Elements("param"))
                _boxParams.Add(new Box_Params
                {
                    BoxName = (string)x.Attribute("box"),
                    Key = (string)x.Attribute("key"),
                    Name = (string)x.Attribute("name")
                });
        }

        #region helpers
        static bool Same(string a, string b)
        {
            return string.Equals(a, b, StringComparison.OrdinalIgnoreCase);
        }

        static List<T> Page<T>(IEnumerable<T> items, int currPage, int pageLength)
        {
            return items.Skip(Math.Max(0, currPage - 1) * pageLength).Take(pageLength).ToList();
        }

        static Multi_Language_D Copy(Multi_Language_D d, string userID)
        {
            return new Multi_Language_D
            {
                User_ID = userID,
                Language_Name = d.Language_Name,
                Modular = d.Modular,
                Control_ID = d.Control_ID,
                Keywords = d.Keywords,
                Detail = d.Detail,
                Score = d.Score,
                Serial_No = d.Serial_No,
                Modify_Date = d.Modify_Date
            };
        }

        Multi_Language_Fields Field(string modular, string controlID)
        {
            var f = _fields.FirstOrDefault(x => x.Modular == modular && Same(x.ControlID, controlID));
            if (f == null) _fields.Add(f = new Multi_Language_Fields { Modular = modular, ControlID = controlID });
            return f;
        }

        /// <summary>Adds or replaces the text of one control for one user and language.</summary>
        int Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail)
        {
            Field(modular, ctrlId);
            var d = _texts.FirstOrDefault(x => x.User_ID == userID && x.Language_Name == languageName && x.Modular == modular && Same(x.Control_ID, ctrlId));
            if (d == null)
                _texts.Add(d = new Multi_Language_D { User_ID = userID, Language_Name = languageName, Modular = modular, Control_ID = ctrlId, Serial_No = ++_serial, Score = 1 });
            d.Keywords = keywords ?? ctrlId;
            d.Detail = detail;
            d.Modify_Date = DateTime.Now;
            return 1;
        }

        /// <summary>The system text of a field in a language, else the user's.</summary>
        string Detail(string userID, string languageName, Multi_Language_Fields f)
        {
            var rows = _texts.Where(x => x.Language_Name == languageName && x.Modular == f.Modular && Same(x.Control_ID, f.ControlID));
            var d = rows.FirstOrDefault(x => x.User_ID == System) ?? rows.FirstOrDefault(x => x.User_ID == userID);
            return d == null ? null : d.Detail;
        }

        string Keywords(Multi_Language_Fields f)
        {
            var d = _texts.FirstOrDefault(x => x.Modular == f.Modular && Same(x.Control_ID, f.ControlID) && x.Keywords != null);
            return d == null ? f.ControlID : d.Keywords;
        }

        /// <summary>
        /// The fields a query selects: the query matches the key, modular, id or text (in the
        /// query language); box fields only when asked for.
        /// </summary>
        List<Multi_Language_Fields> Fields(string userID, string languageName, string query, bool containBoxParams)
        {
            Func<string, bool> match = s => s != null && s.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0;
            return _fields
                .Where(f => containBoxParams || !f.Modular.StartsWith(BoxPrefix))
                .Where(f => string.IsNullOrEmpty(query) || match(f.Modular) || match(f.ControlID) || match(Keywords(f)) || match(Detail(userID, languageName, f)))
                .OrderBy(f => f.Modular).ThenBy(f => f.ControlID)
                .ToList();
        }

        List<string> Worlds(string userID, string languageName, string query, bool containBoxParams)
        {
            return Fields(userID, languageName, null, containBoxParams)
                .Select(f => Detail(userID, languageName, f))
                .Where(w => !string.IsNullOrEmpty(w) && (string.IsNullOrEmpty(query) || w.IndexOf(query, StringComparison.OrdinalIgnoreCase) >= 0))
                .Distinct().OrderBy(w => w).ToList();
        }

        List<F_Language_KeyValue> KeyValues(string languageName, IEnumerable<Multi_Language_Fields> fields, int countPerKey)
        {
            var keys = new HashSet<string>(fields.Select(Keywords));
            return _texts.Where(x => x.Language_Name == languageName && keys.Contains(x.Keywords) && !string.IsNullOrEmpty(x.Detail))
                .GroupBy(x => new { x.Keywords, x.Detail })
                .Select(g => new F_Language_KeyValue { Keywords = g.Key.Keywords, Detail = g.Key.Detail, Score = g.Count() })
                .GroupBy(x => x.Keywords)
                .SelectMany(g => g.OrderByDescending(x => x.Score).Take(countPerKey))
                .ToList();
        }
        #endregion

        public List<Multi_Language_M> GetRelatedLangMsByUserID(string userID, int languageMode)
        {
            lock (_lock) return _languages.OrderBy(x => x.Sort).ToList();
        }

        public List<F_Language_KeyValue> GetLanguageKeyValuesByModular(string userID, string languageName, string modular, int countPerKey)
        {
            lock (_lock) return KeyValues(languageName, _fields.Where(f => f.Modular == modular), countPerKey);
        }

        public List<F_Language_KeyValue> GetLanguageKeyValuesByAll(string userID, string languageName, int currPage, int pageLength, int countPerKey)
        {
            lock (_lock) return KeyValues(languageName, Page(Fields(userID, languageName, null, true), currPage, pageLength), countPerKey);
        }

        /// <summary>A box's texts come with those of the default box.</summary>
        public List<Multi_Language_D> GetLanguageDsForControls(string userID, string languageName, string modular)
        {
            lock (_lock)
                return _texts.Where(x => x.User_ID == userID && x.Language_Name == languageName
                        && (x.Modular == modular || (modular.StartsWith(BoxPrefix) && x.Modular == BoxPrefix + "DEFAULT")))
                    .Select(x => Copy(x, x.User_ID)).ToList();
        }

        public int P_Language_Submit(string userID, string languageName, string modular, string ctrlId, string keywords, string detail, bool isAdmin)
        {
            lock (_lock) return Submit(isAdmin ? System : userID, languageName, modular, ctrlId, keywords, detail);
        }

        public bool AddFieldsToDB(string userID, string modular, List<Multi_Language_Fields> newFields)
        {
            lock (_lock)
                foreach (var f in newFields ?? new List<Multi_Language_Fields>())
                    Field(f.Modular ?? modular, f.ControlID).Type = f.Type;
            return true;
        }

        /// <summary>Texts of the modular whose control is no longer one of its fields.</summary>
        public bool DeleteDirty(string userID, string modular)
        {
            lock (_lock)
                _texts.RemoveAll(x => x.Modular == modular && !_fields.Any(f => f.Modular == modular && Same(f.ControlID, x.Control_ID)));
            return true;
        }

        public bool CopyLanguage(string userID, string fromID, string toID, string languageName)
        {
            lock (_lock)
            {
                var from = _texts.Where(x => x.User_ID == fromID && x.Language_Name == languageName).ToList();
                _texts.RemoveAll(x => x.User_ID == toID && x.Language_Name == languageName);
                _texts.AddRange(from.Select(x => Copy(x, toID)));
            }
            return true;
        }

        /// <summary>For the workbench's language copy and backups (WcfService): the system texts of a language, as copies.</summary>
        public List<Multi_Language_D> LanguageTexts(string languageName)
        {
            lock (_lock) return _texts.Where(x => x.User_ID == System && x.Language_Name == languageName).Select(x => Copy(x, System)).ToList();
        }

        /// <summary>For the workbench: the system texts of a language replaced by copies of texts, changed now.</summary>
        public void ReplaceLanguage(string languageName, IEnumerable<Multi_Language_D> texts)
        {
            lock (_lock)
            {
                _texts.RemoveAll(x => x.User_ID == System && x.Language_Name == languageName);
                foreach (var d in texts.Select(x => Copy(x, System)).ToList())
                {
                    d.Language_Name = languageName;
                    d.Serial_No = ++_serial;
                    d.Modify_Date = DateTime.Now;
                    _texts.Add(d);
                }
            }
        }

        /// <summary>The system's and the user's texts of one modular (all when none) changed after mdDate.</summary>
        public List<Multi_Language_D> GetOneLanguageDs(string userID, string languageName, string modular, DateTime? mdDate)
        {
            lock (_lock)
                return _texts.Where(x => (x.User_ID == System || x.User_ID == userID) && x.Language_Name == languageName
                        && (string.IsNullOrEmpty(modular) || x.Modular == modular)
                        && (mdDate == null || x.Modify_Date > mdDate))
                    .Select(x => Copy(x, x.User_ID)).ToList();
        }

        public List<Box_Params> GetBoxParams(string userID, List<string> lstBoxID, int currPage, int pageLength)
        {
            lock (_lock) return Page(_boxParams.Where(x => lstBoxID.Contains(x.BoxName)), currPage, pageLength);
        }

        public int CountWorlds(string userID, string languageName, string query, bool containBoxParams)
        {
            lock (_lock) return Worlds(userID, languageName, query, containBoxParams).Count;
        }

        public List<string> GetWorlds(string userID, string languageName, int currPage, int pageLength, string query, bool containBoxParams)
        {
            lock (_lock) return Page(Worlds(userID, languageName, query, containBoxParams), currPage, pageLength);
        }

        /// <summary>Every field whose text is oldDetail gets newDetail in the new language.</summary>
        public int SubmitWorlds(string userID, string oldLanguageName, string oldDetail, string newLanguageName, string newDetail, bool isAdmin, bool containBoxParams)
        {
            lock (_lock)
            {
                var fields = Fields(userID, oldLanguageName, null, containBoxParams).Where(f => Detail(userID, oldLanguageName, f) == oldDetail).ToList();
                foreach (var f in fields)
                    Submit(isAdmin ? System : userID, newLanguageName, f.Modular, f.ControlID, Keywords(f), newDetail);
                return fields.Count;
            }
        }

        public Dictionary<string, PName_Language> GetBoxPNameLanguage(string userID, string languageName, string boxNo)
        {
            lock (_lock)
            {
                var res = new Dictionary<string, PName_Language>();
                foreach (var f in _fields.Where(x => x.Modular == BoxPrefix + boxNo))
                    res[f.ControlID] = new PName_Language { PType = f.ControlID, InterName = Detail(userID, languageName, f) };
                return res;
            }
        }

        public List<ModularControlItem> GetLanguageControlsByAll(string userID, int currPage, int pageLength, string languageName, string query, bool containBoxParams)
        {
            lock (_lock)
                return Page(Fields(userID, languageName, query, containBoxParams), currPage, pageLength)
                    .Select(f => new ModularControlItem { Modular = f.Modular, ControlID = f.ControlID, Keywords = Keywords(f), Detail = Detail(userID, languageName, f) })
                    .ToList();
        }

        /// <summary>The user's texts in the return language for the fields of one page of the query.</summary>
        public List<Multi_Language_D> GetLanguageByPage(string userID, string queryLanguageName, string returnLanguageName, int currPage, int pageLength, string query, bool containBoxParams)
        {
            lock (_lock)
            {
                var page = Page(Fields(userID, queryLanguageName, query, containBoxParams), currPage, pageLength);
                return _texts.Where(x => x.User_ID == userID && x.Language_Name == returnLanguageName
                        && page.Any(f => f.Modular == x.Modular && Same(f.ControlID, x.Control_ID)))
                    .Select(x => Copy(x, x.User_ID)).ToList();
            }
        }

        public int GetFieldsTotalCount(string userID, string languageName, string query, bool containBoxParams)
        {
            lock (_lock) return Fields(userID, languageName, query, containBoxParams).Count;
        }

        /// <summary>For each word of the page: the user's and the system's texts in the return language.</summary>
        public Tuple<List<List<string>>, List<List<string>>> GetTargetWorlds(string userID, string querylanguageName, string returnlanguageName, int currPage, int pageLength, string query, bool containBoxParams)
        {
            lock (_lock)
            {
                var fields = Fields(userID, querylanguageName, null, containBoxParams);
                Func<string, string, List<string>> texts = (word, user) => fields
                    .Where(f => Detail(userID, querylanguageName, f) == word)
                    .SelectMany(f => _texts.Where(x => x.User_ID == user && x.Language_Name == returnlanguageName && x.Modular == f.Modular && Same(x.Control_ID, f.ControlID)))
                    .Select(x => x.Detail).Where(x => !string.IsNullOrEmpty(x)).Distinct().ToList();
                var words = Page(Worlds(userID, querylanguageName, query, containBoxParams), currPage, pageLength);
                return Tuple.Create(words.Select(w => texts(w, userID)).ToList(), words.Select(w => texts(w, System)).ToList());
            }
        }
    }
}
