/*
 * Builds a form for editing translated text: it shows the origin language and the target language
 * side by side, and the target can also be edited at system level. The constructor decides which
 * items to list. In CurrentForm mode it lists a form's controls and fields, in Box mode the items
 * produced for a box id, and in AllForm and Worlds mode pages fetched from the WCF service. On
 * load, LoadLanguageM picks the two languages from DataCenter, remembers them in static fields
 * shared by every instance and counts pages. The Generate methods then turn each source into K/V/F
 * items, and the target language's Who_Admin list decides whether the system edits are enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MultiLanguage.ServiceReference;
using System.ServiceModel;

namespace Belvotra.PackMage.MultiLanguage
{
    public partial class LanguageConfig : Form
    {
        /// <summary>
        /// 分页控制
        /// </summary>
        const int PageSize = 12;
        const int KeyValueNum = 10;

        /// <summary>
        /// 默认用户
        /// </summary>
        const string DefaultUserID = "_default";

        /// <summary>
        /// 用户自定义语言
        /// </summary>
        static string cacheOrgT, cacheOrgV, cacheOrgIcon, cacheTarT, cacheTarV, cacheTarIcon;

        // The controls and components are declared in LanguageConfig.designer.cs.

        Color[] Colors = { Color.DarkSlateGray, Color.Chocolate };

        /// <summary>
        /// One-based page index sent to the paging service calls.
        /// </summary>
        int _pageNum = 1;
        /// <summary>
        /// Placeholder total; LoadLanguageM replaces it with the real page count in AllForm and
        /// Worlds mode.
        /// </summary>
        int _allNum = 50;

        string Modular = "CS.MultiLanguage.LanguageConfig";

        List<dynamic> _lstOrigion = new List<dynamic>();
        List<dynamic> _lstTarget = new List<dynamic>();

        /// <summary>
        /// 系统原始数据
        /// </summary>
        List<dynamic> _lstTargetSys = new List<dynamic>();

        /// <summary>
        /// 此数据包括原始语言和目标语言字典
        /// </summary>
        List<F_Language_KeyValue> _cacheKeywordsData = null;
        /// <summary>
        /// Set in LoadLanguageM from the chosen target language's Who_Admin list, then applied by
        /// SetSystemEnabled.
        /// </summary>
        bool whoAdmin = false;

        Action _SetRelation = null;
        bool captureGo = false;

        /// <summary>
        /// Marks a box red while its text differs from the CacheText held in its dynamic Tag, and
        /// restores the Tag's CacheColor once they match again, so every box this is attached to
        /// needs a Tag with both members.
        /// </summary>
        EventHandler Event_TextChange = (sender, e) =>
        {
            var box = sender as MultiLineComboBox;
            dynamic tag = box.Tag;
            if (tag.CacheText != box.Text)
                box.ForeColor = Color.Red;
            else
                box.ForeColor = tag.CacheColor;
        };

        /// <summary>
        /// Escape puts the cached text back, which drops the user's edit in that box.
        /// </summary>
        KeyEventHandler Event_KeyDown = (sender, e) =>
        {
            var box = sender as MultiLineComboBox;
            dynamic tag = box.Tag;
            if (e.KeyCode == Keys.Escape)
                box.Text = tag.CacheText;
        };

        bool isCancel = false;
        bool forceUpdate = false;
        string query = "";
        bool containBoxParams = true;
        string _QueryLanguage = null;

        /// <summary>
        /// Read through from Setting each time, so every form sees the same user.
        /// </summary>
        public string UserID { get { return Setting.UserID; } }

        public string TargetLanguage
        {
            // The chosen language name lives in the button's Tag and reads as null when the Tag
            // holds no string.
            get { return btnTarget.Tag as string; }
            set { btnTarget.Tag = value; }
        }

        public string OrigionLanguage
        {
            get { return btnOrigion.Tag as string; }
            set { btnOrigion.Tag = value; }
        }

        #region 构造函数
        /// <summary>
        /// 当前窗体生成
        /// </summary>
        /// <param name="form"></param>
        /// <param name="controls"></param>
        public LanguageConfig(Mode mode, Form form = null, List<object> controls = null, string boxID = null, Action setRelation = null)
        {
            InitializeComponent();
            _SetRelation = setRelation;
            SetTooltip();

            txtCurrent.BorderStyle = BorderStyle.FixedSingle;
            txtCurrent.AutoSize = false;
            txtCurrent.Height = 16;
            txtCurrent.ForeColor = Color.Chocolate;

            this.Mode = mode;
            this.FormBind = form;

            // Only these two modes fill LanguageControls and LanguageFields, which the Items
            // property reads.
            if (mode == Mode.CurrentForm || mode == Mode.Box)
            {
                // Set to the caller's list or an empty one, so Items never gets a null list in
                // these modes.
                LanguageControls = controls ?? new List<dynamic>();
                LanguageFields = new List<dynamic>();

                if (mode == Mode.CurrentForm && form != null)
                {
                    this.LanguageFields = Field.GetFields2(form);
                    this.Modular = ExMulLanguage.ExModular(form.GetType());
                }
                else if (mode == Mode.Box)
                {
                    // In Box mode the passed controls are replaced by the items built for the box
                    // id.
                    this.LanguageControls = GenerateBoxParams(boxID);
                    this.LanguageFields = new List<dynamic>();
                    this.Modular = "CS.Box." + boxID;
                }
                // The window title shows the module key under which the items are grouped.
                this.Text = this.Modular;
                menuCopyToSystem.Visible = true;

                picOrigion.Visible = true;
                picTarget.Visible = true;
            }
        }

        private List<dynamic> _Items = null;
        public List<dynamic> LanguageControls { get; set; }

        public List<dynamic> LanguageFields { get; set; }

        /// <summary>
        /// Joins the controls and then the fields once, on first read. Changes made later to either
        /// property do not reach the cached list.
        /// </summary>
        private List<dynamic> Items 
        {
            get 
            {
                if (_Items == null)
                {
                    _Items = new List<dynamic>();
                    _Items.AddRange(LanguageControls);
                    _Items.AddRange(LanguageFields);
                }
                return _Items;
            }
        }

        public Mode Mode { get; set; }

        public Form FormBind { get; set; }

        #endregion

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams paras = base.CreateParams;
                // Adds the Win32 composited extended style, so the window and its children paint
                // double-buffered and flicker less while many boxes are drawn.
                paras.ExStyle |= 0x02000000;
                return paras;
            }
        }
        #region Form 事件
        /// <summary>
        /// Form1加载事件。初始化所有控件，设置符合语言字典的值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void LanguageConfig_Load(object sender, EventArgs e)
        {
            // Adding fields and deleting dirty entries are offered only to admins working on a
            // single form.
            menuAddFields.Visible = Setting.IsAdmin && Mode == Mode.CurrentForm;
            menuDeleteDirty.Visible = Setting.IsAdmin && Mode == Mode.CurrentForm;

            // The ArgumentException from LoadLanguageM derives from SystemException, so a missing
            // language list ends here as a message box.
            try
            {
                //初始化验证，加载字典
                LoadLanguageM();
                //首先给控件分别分配语言字段

                if (Mode == Mode.AllForm || Mode == Mode.Worlds)
                {
                    // Paged modes show the paging panel and let SetPage load the current page. The
                    // other modes build their items straight away from Items.
                    panel1.Visible = true;
                    SetPage();
                }
                else
                    this.GenerateFromControls(Items);

                // The origin boxes load before the target and system boxes. The first target box
                // then takes focus so the user can type at once.
                this.LoadLanguage(_lstOrigion, OrigionLanguage, false);
                this.LoadTargetAndSystemLanguage();

                if (_lstTarget.Count >= 1)
                {
                    _lstTarget[0].Focus();
                }

                this.SetSystemEnabled(whoAdmin);
            }
            catch (SystemException ex)
            {
                MessageBox.Show(ex.Message);
            }
        }

        /// <summary>
        /// Turns the save-all-system button, the copy-to-system menu and every system box on or off
        /// together.
        /// </summary>
        private void SetSystemEnabled(bool enabled)
        {
            btnSaveSystemAll.Enabled = enabled;
            menuCopyToSystem.Enabled = enabled;
            foreach (var tag in _lstTargetSys)
            {
                tag.Enabled = enabled;
            }
        }
        #endregion

        #region Method
        /// <summary>
        /// 加载语言字典到从服务端查找对应的键值
        /// </summary>
        void LoadLanguageM()
        {
            var orgCollection = DataCenter.OriginMsLst;
            var tarCollection = DataCenter.TargetMsLst;
            // Both lists are needed, because the fallback branches below call First() on each of
            // them.
            if (orgCollection.Count == 0 || tarCollection.Count == 0) throw new ArgumentException("Not found any language!");

            // The static cache starts from the user's own language on the first form opened. After
            // that each new form reuses the last pair.
            if (string.IsNullOrWhiteSpace(cacheOrgT))
            {
                cacheOrgT = Setting.NameDetail;
                cacheOrgV = Setting.Name;
                cacheOrgIcon = Setting.Icon;
            }

            // If the cached language is no longer offered, the first entry in the list is used
            // instead.
            if (orgCollection.Exists(x => x.Chinese_Name == cacheOrgV))
            {
                this.btnOrigion.Text = cacheOrgT;
                OrigionLanguage = cacheOrgV;
                btnOrigion.Image = ExMulLanguage.ExImage(cacheOrgIcon);
            }
            else
            {
                this.btnOrigion.Text = orgCollection.First().Description;
                OrigionLanguage = orgCollection.First().Chinese_Name;
                btnOrigion.Image = ExMulLanguage.ExImage(orgCollection.First().Short_Name);
            }

            if (string.IsNullOrWhiteSpace(cacheTarT))
            {
                cacheTarT = Setting.NameDetail;
                cacheTarV = Setting.Name;
                cacheTarIcon = Setting.Icon;
            }

            var tarAny = tarCollection.Where(x => x.Chinese_Name == cacheTarV);
            if (tarAny.Count() >= 1)
            {
                this.btnTarget.Text = cacheTarT;
                TargetLanguage = cacheTarV;
                btnTarget.Image = ExMulLanguage.ExImage(cacheTarIcon);
                // Admin rights come from the target language's comma-separated Who_Admin list,
                // checked against the current user.
                this.whoAdmin = tarAny.First().Who_Admin.ExContains(UserID, ",");
            }
            else
            {
                this.btnTarget.Text = tarCollection.First().Description;
                TargetLanguage = tarCollection.First().Chinese_Name;
                btnTarget.Image = ExMulLanguage.ExImage(tarCollection.First().Short_Name);
                this.whoAdmin = tarCollection.First().Who_Admin.ExContains(UserID, ",");
            }

            if (Mode == Mode.AllForm)
            {
                int fieldsTotalCount = 0;
                Connect2WCF.RunSync(sc => { fieldsTotalCount = sc.GetFieldsTotalCount(Setting.UserID, QueryLanguage, query, containBoxParams); });
                // Page count rounds up. For example, 25 fields with PageSize 12 gives ceil(25 /
                // 12.0) = 3 pages, and 0 fields gives 0 pages.
                _allNum = (int)Math.Ceiling(fieldsTotalCount * 1.0 / PageSize);
                this.lblAllStep.Text = _allNum.ToString();
            }
            else if (Mode == Mode.Worlds)
            {
                // The service count is stored in _allNum and then overwritten on the next line by
                // its page count.
                Connect2WCF.RunSync(sc => _allNum = sc.CountWorlds(Setting.UserID, QueryLanguage, query, containBoxParams));
                _allNum = (int)Math.Ceiling(_allNum * 1.0 / PageSize);
                this.lblAllStep.Text = _allNum.ToString();
            }
        }

        /// <summary>
        /// 生成所有控件
        /// </summary>
        void GenerateFromControls(List<dynamic> controls)
        {
            if (controls == null) return;
            // Each control becomes an anonymous item: its name as K, its current text as V and the
            // module key as F.
            var lst = controls.Select(t => new { K = t.Name, V = t.Text, F = Modular }).ToList();

            GenerateItems(lst);
        }

        void GenerateFromDB()
        {
            List<ModularControlItem> data = null;
            Connect2WCF.RunSync(sc =>
            {
                // Fetches one page of items using the same filters that the page count used. A
                // null result leaves the boxes unchanged.
                data = sc.GetLanguageControlsByAll(Setting.UserID, _pageNum, PageSize, QueryLanguage, query, containBoxParams);
            });
            if (data != null)
                GenerateItems(data);
        }

        void GenerateFromWorlds()
        {
            List<string> data = null;
            Connect2WCF.RunSync(sc =>
            {
                data = sc.GetWorlds(Setting.UserID, QueryLanguage, _pageNum, PageSize, query, containBoxParams);
            });
            if (data != null)
                GenerateItems(data.ConvertAll(x => new { K = "--", V = "--", F = x }));    
        }

        private void LoadKeyValueData()
        {
        }

        /// <summary>
        /// 返回语言包中关键字的名称
        /// </summary>
        /// <param name="x"></param>
        /// <returns></returns>
        string GetKeywords(string x)
        {
            // Outside Box mode, or when the key has no dot, the whole key goes through ExKeyword.
            // In Box mode only the part before the first dot does, and the second part is appended
            // as is. For example, "a.b.c" gives ExKeyword("a") + ".b", and ".c" is dropped.
            if (Mode != Mode.Box || x.IndexOf(".") == -1) return x.ExKeyword();

            var spans = x.Split('.');
            return spans[0].ExKeyword() + "." + spans[1];
        }
        #endregion
    }
}
