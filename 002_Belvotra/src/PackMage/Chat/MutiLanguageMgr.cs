/*
 * Runs an MDI window for managing the multi-language setup. On Load it fetches every known
 * language and the configured entries from the WCF service into _lanList and _lanM, then fills the
 * list view and three owner-drawn combo boxes from those two lists. The first tab edits one
 * configured entry (double-click loads it, Save sends it) and reorders entries by drag and drop,
 * saved as a 1-based rank. The second tab copies one language into another on each listed server,
 * and lists, creates, restores and deletes per-language backups, which are cached in
 * _mapLangBackup. Each image list stays index-aligned with the items of the control it draws.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.MultiLanguage;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Belvotra.PackMage.Chat {
    public partial class MutiLanguageMgr : Form {
        /// <summary>
        /// Every known language. Filled from the service on Load and only read afterwards; it is
        /// the source of names, short names and descriptions.
        /// </summary>
        List<Multi_Language_List> _lanList;
        /// <summary>
        /// Configured entries, kept ordered by Sort (null counts as 0). A language counts as
        /// configured when its Chinese name appears here, which decides colour, draggability and
        /// whether saving inserts or updates.
        /// </summary>
        List<Multi_Language_M> _lanM;
        /// <summary>
        /// Backup lists cached per Chinese language name, mapping backup time to item count. Filled
        /// lazily by GetBackupByLang; the create and delete handlers edit the cached dictionary in
        /// place so the grid can be redrawn without another server call.
        /// </summary>
        Dictionary<string, Dictionary<DateTime, int>> _mapLangBackup;

        /// <summary>
        /// Falls back to a blank 22x16 bitmap, the same size as the image lists, so callers always
        /// get a Bitmap they can add, gray out or cast without a null check.
        /// </summary>
        private Image GetPicFromName(string picName)
        {
            Image img = ExMulLanguage.ExImage(picName);
            if (img == null) img = new Bitmap(22, 16);
            return img;
        }
        #region ListView排序

        /// <summary>
        /// Compares items by their current Index, so when the list view sorts it keeps the order on
        /// screen. Example: items at positions 3 and 5 give 3 - 5 = -2, so the item at 3 stays
        /// first.
        /// </summary>
        class ListViewIndexComparer : System.Collections.IComparer {
            public int Compare(object x, object y) {
                return ((ListViewItem)x).Index - ((ListViewItem)y).Index;
            }
        }

        #endregion
        #region 构造函数、单列模式

        /// <summary>
        /// Holds the one open instance; ShowSingleTon replaces it only once it is null or disposed.
        /// </summary>
        static MutiLanguageMgr SingleTon;       //单例模式
        private IContainer components = null;
        private PictureBox pictureBox1;
        private Label label2;
        private ImageList imgLstThumbnail;
        private TabPage tabEx;
        private TabPage tabM;
        private Panel panel3;
        private Label label7;
        private PictureBox picThumbnail;
        private Button btnSave;
        private CheckBox chkActive;
        private CheckBox chkTranslate;
        private TextBox txtLanManager;
        private TextBox txtDesc;
        private TextBox txtEnName;
        private TextBox txtChName;
        private TextBox txtShortName;
        private Label label6;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label1;
        private Panel panel1;
        private ListView lvwLanguage;
        private ColumnHeader col_Lang;
        private ColumnHeader col_ShortName;
        private ColumnHeader col_Admin;
        private ColumnHeader col_Translate;
        private ColumnHeader col_Flag;
        private ColumnHeader col_Sort;
        private Panel panel2;
        private Button btnSaveSort;
        private Button btnSearchByName;
        private DescribeTextBox txtSearchName;
        private TabControl tabControl1;
        private GroupBox gpbConvertLang;
        private ComboBox cboOriginLang;
        private Button btnCastLang;
        private Label label10;
        private Label label9;
        private Label label8;
        private ComboBox cboTargetLang;
        private ImageList imgLstOrigin;
        private ImageList imgLstTarget;
        private GroupBox gpbBackUp;
        private ComboBox cboBackupLang;
        private DataGridView dgvLangBackUp;
        private LinkLabel lkbBackupLang;
        private Label label11;
        private ImageList imgLstBackup;
        private CheckBox chkOnlyFlag;
        private DataGridViewTextBoxColumn col_VersionTime;
        private DataGridViewLinkColumn col_Recovery;
        private DataGridViewLinkColumn col_Delete;
        private DataGridViewTextBoxColumn col_VersionLength;
        private RadioButton rdoTranToSym;
        private RadioButton rdoSymToTran;
        private RadioButton rdoNone;
        private Label label12;
        private Label label13;
        private Label label14;
        /// <summary>
        /// Set by FillDetail from whether the chosen language has an entry in _lanM; btnSave_Click
        /// uses it to pick insert or update and to decide the sort number.
        /// </summary>
        private bool _isNew = true;                                //正在增加一个语言，是否首次编辑和保存该语言

        /// <summary>
        /// Only wires events here. Data arrives later through the Load handler, so handlers that
        /// read _lanM must cope with it still being null, as FillBackupCbo does.
        /// </summary>
        public MutiLanguageMgr() {
            InitializeComponent();

            _mapLangBackup = new Dictionary<string, Dictionary<DateTime, int>>();
            pictureBox1.SizeMode = PictureBoxSizeMode.StretchImage;

            // These handlers are attached once here; EnableForm later detaches and reattaches only
            // the double-click handler.
            lvwLanguage.MouseDoubleClick += lvwLanguage_MouseDoubleClick;
            btnSave.Click += btnSave_Click;
            btnSaveSort.Click += btnSaveSort_Click;

            btnSearchByName.Click += btnSearchByName_Click;
            cboOriginLang.DrawItem += Event_CboDrawItem;
            cboTargetLang.DrawItem += Event_CboDrawItem;
            cboBackupLang.DrawItem += Event_CboDrawItem;
            btnCastLang.Click += btnCastLang_Click;
            // Re-filling the backup combo also clears the backup grid, so toggling the checkbox
            // drops the current selection.
            chkOnlyFlag.Click += (a, b) => FillBackupCbo();
            cboBackupLang.SelectedIndexChanged += cboBackupLang_SelectedIndexChanged;
            lkbBackupLang.LinkClicked += lkbBackupLang_LinkClicked;
            dgvLangBackUp.CellMouseClick += dgvLangBackUp_CellMouseClick;
            // The download runs asynchronously; the list view and combos stay empty until its
            // completion handler runs.
            Load += (a, b) => DownLoadDataFromSvr();
            // Disposes the images held in all four image lists when the window closes.
            FormClosing += (a, b) => {
                DisposeImageCollection(imgLstBackup);
                DisposeImageCollection(imgLstOrigin);
                DisposeImageCollection(imgLstTarget);
                DisposeImageCollection(imgLstThumbnail);
            };
        }

        /// <summary>
        /// Each call re-maximizes the window and reattaches it to the given MDI parent before
        /// showing it, whether the instance is new or reused.
        /// </summary>
        public static void ShowSingleTon(Form mdi) {
            if (SingleTon == null || SingleTon.IsDisposed) SingleTon = new MutiLanguageMgr() { Tag = "btnMutiLangMgr" };    //tag的特殊标记在Connect里面的多语言预览用到
            SingleTon.WindowState = FormWindowState.Maximized;
            SingleTon.MdiParent = mdi;
            SingleTon.Show();
        }

        #endregion
        #region UI函数
        /// <summary>
        /// Calls the service once per Chinese name and caches the result. On a failed call the
        /// error is reported and an empty list is cached, so that language shows no backups and is
        /// not queried again while this window lives. The returned dictionary is the cached
        /// instance, so changes by callers persist.
        /// </summary>
        Dictionary<DateTime, int> GetBackupByLang(string chiName) {
            if (!_mapLangBackup.ContainsKey(chiName)) {
                Dictionary<DateTime, int> dic = null;
                NMessagge msg = NMessagge.SUCCESS;
                // RunSync assigns msg and dic from inside the lambda; both are read only after it
                // returns.
                Connect2WCF.Connect2WCF.RunSync(sc => msg = sc.GetLangBackupList(out dic, Connect2WCF.Connect2WCF.User, chiName));
                if (msg != NMessagge.SUCCESS) {
                    ChatEx.DealWithMsgFromServer(msg, "");
                    _mapLangBackup.Add(chiName, new Dictionary<DateTime, int>());
                }
                else _mapLangBackup.Add(chiName, dic ?? new Dictionary<DateTime, int>());
            }
            return _mapLangBackup[chiName];
        }

        /// <summary>
        /// Removing the handler first and adding it back only when enabled keeps at most one
        /// subscription, since removing a handler that is not attached does nothing.
        /// </summary>
        void EnableForm(bool enabled) {
            btnSave.Enabled = enabled;
            btnSaveSort.Enabled = enabled;
            btnSearchByName.Enabled = enabled;
            lvwLanguage.AllowDrop = enabled;
            lvwLanguage.MouseDoubleClick -= lvwLanguage_MouseDoubleClick;
            if (enabled) lvwLanguage.MouseDoubleClick += lvwLanguage_MouseDoubleClick;
        }

        /// <summary>
        /// Subscribes a completion handler and starts the async fetch through Connect2WCF.RunAsync.
        /// On success it stores both lists and fills the UI; on a transport error it shows the
        /// message; on a non-success result it only reports it and leaves the lists untouched.
        /// </summary>
        void DownLoadDataFromSvr() {
            Action<WcfServiceClient, Action<bool>> funcGetLang = (sc, ifError) => {
                sc.GetMultiLangListAndMCompleted += (a, b) => {
                    if (b.Error != null) {
                        MessageBox.Show("获取多语言配置失败。错误明细：\r\n" + b.Error.Message);
                        ifError(true);
                    }
                    else {
                        if (b.Result != NMessagge.SUCCESS) {
                            ChatEx.DealWithMsgFromServer(b.Result, "");
                        }
                        else {
                            _lanList = b.lanList.ToList();
                            // Re-sorted here so that every later index-based use of _lanM sees
                            // ascending Sort, with null treated as 0.
                            _lanM = b.lanM.OrderBy(x => x.Sort.GetValueOrDefault()).ToList();//排序号是按顺序复合的，但还是全部重新排序一次

                            StaticMethods.InvokeRun(() => {
                                FillListView();
                                // The source combo offers only configured languages, since only
                                // they have data to copy.
                                FillCbo(cboOriginLang, imgLstOrigin, _lanList.Where(x => _lanM.Exists(y => y.Chinese_Name == x.Chinese_Name)).Select(x => x.Chinese_Name));
                                // The target combo offers every language, configured ones first:
                                // OrderByDescending on a bool puts true before false and keeps the
                                // original order within each group.
                                FillCbo(cboTargetLang, imgLstTarget, _lanList.OrderByDescending(x => _lanM.Exists(y => y.Chinese_Name == x.Chinese_Name)).Select(x => x.Chinese_Name));
                                FillBackupCbo();
                            }, this);
                            // ifError(false) is called only on full success; a non-success result
                            // from the server leaves it uncalled.
                            ifError(false);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(funcGetLang, sc => sc.GetMultiLangListAndMAsync(Connect2WCF.Connect2WCF.User));
        }

        /// <summary>
        /// Disposes each image but leaves the collection itself; callers clear it afterwards when
        /// they refill.
        /// </summary>
        void DisposeImageCollection(ImageList img) {
            if (img.Images == null || !(img.Images.Count > 0)) return;
            foreach (Image item in img.Images) item.Dispose();
        }

        /// <summary>
        /// Looks up a stored code for the current user under the CopyLangCode key. When none is
        /// stored, noXml is set and the user is prompted; otherwise the stored content is passed
        /// through ChatEx.SimpleEncrypt with 31, the same call SaveCopyLangCode3 applies before
        /// writing. An empty prompt result comes back as an empty string, which the caller rejects.
        /// </summary>
        string GetCopyLangCode3(out bool noXml) {
            string str = "";
            XmlCommon.LoadOne("CopyLangCode", Connect2WCF.Connect2WCF.User.Code1, "Content", ref str);
            noXml = string.IsNullOrWhiteSpace(str);
            if (noXml) str = Microsoft.VisualBasic.Interaction.InputBox("请输入复制语言的操作密码(提示：中为管理员)：", "输入密码");
            else str = ChatEx.SimpleEncrypt(str, 31);
            return str;
        }

        /// <summary>
        /// Stores the code in the same form GetCopyLangCode3 reads; passing an empty string makes
        /// the next read find nothing and prompt again.
        /// </summary>
        void SaveCopyLangCode3(string code3) {
            XmlCommon.SaveOne("CopyLangCode", Connect2WCF.Connect2WCF.User.Code1, "Content", ChatEx.SimpleEncrypt(code3, 31));
        }

        /// <summary>
        /// Rebuilds the list view from _lanList. A null filter means the full list, which also
        /// turns drag reordering and the sort-save button on; any filter turns them off, so ranks
        /// are only edited and saved over the whole list. Configured languages come first in Sort
        /// order with six columns; the rest follow in gray with only name and short name.
        /// </summary>
        void FillListView(Func<Multi_Language_List, bool> filter = null) {
            InitializeListView(filter == null);
            if (filter == null) filter = x => true;
            // Old thumbnails are disposed and cleared before new ones are added, so each image
            // index matches the position of its item as both are rebuilt together.
            DisposeImageCollection(imgLstThumbnail);
            imgLstThumbnail.Images.Clear();
            lvwLanguage.Items.Clear();
            // Matching here uses the Like extension, while the double-click and save handlers
            // compare Chinese names with ==.
            IEnumerable<Multi_Language_List> exists = _lanList.Where(filter).Where(x => _lanM.Exists(y => y.Chinese_Name.Like(x.Chinese_Name)));
            List<Multi_Language_List> except = _lanList.Where(filter).Except(exists).ToList();
            // Example: configured entries with Sort 3, null and 1 list as null (0), 1, 3.
            List<Multi_Language_List> inM = exists.OrderBy(x => _lanM.First(y => y.Chinese_Name.Like(x.Chinese_Name)).Sort.GetValueOrDefault()).ToList();

            foreach (Multi_Language_List item in inM) {
                Multi_Language_M oneM = _lanM.First(x => x.Chinese_Name.Like(item.Chinese_Name));
                try {
                    Image _pic = GetPicFromName(item.Short_Name);
                    // The image is added just before its item, so Images.Count - 1 is that item's
                    // image index.
                    imgLstThumbnail.Images.Add(_pic);
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); return; }
                ListViewItem lvi = new ListViewItem(item.Chinese_Name, imgLstThumbnail.Images.Count - 1);
                // The Tag carries the Chinese name, the key used by the double-click, drag and
                // sort-save handlers.
                lvi.Tag = item.Chinese_Name;
                lvi.SubItems.Add(item.Short_Name);
                lvi.SubItems.Add(oneM.Who_Admin);
                // Needed for the per-cell red and green backgrounds below to show.
                lvi.UseItemStyleForSubItems = false;
                ListViewItem.ListViewSubItem subItemTran = new ListViewItem.ListViewSubItem(lvi, oneM.Allow_Translate.GetValueOrDefault() ? "是" : "否");
                // Languages that may not be translated get a red cell; live (Flag) ones get a
                // green cell.
                if (!oneM.Allow_Translate.GetValueOrDefault()) subItemTran.BackColor = Color.Red;
                ListViewItem.ListViewSubItem subItemFlag = new ListViewItem.ListViewSubItem(lvi, oneM.Flag.GetValueOrDefault() ? "是" : "否");
                if (oneM.Flag.GetValueOrDefault()) subItemFlag.BackColor = Color.Green;
                lvi.SubItems.Add(subItemTran);
                lvi.SubItems.Add(subItemFlag);
                // An entry with no Sort value shows a placeholder text instead of a number.
                lvi.SubItems.Add(oneM.Sort.HasValue ? oneM.Sort.ToString() : "空");
                lvwLanguage.Items.Add(lvi);
            }
            // Unconfigured languages get grayed thumbnails and only two cells; with fewer than six
            // sub-items they cannot be dragged.
            foreach (Multi_Language_List item in except) {
                try {
                    Image _pic = GetPicFromName(item.Short_Name);
                    ((Bitmap)_pic).GrayByPixels();
                    imgLstThumbnail.Images.Add(_pic);
                }
                catch (Exception ex) { MessageBox.Show(ex.Message); return; }
                ListViewItem lvi = new ListViewItem(item.Chinese_Name, imgLstThumbnail.Images.Count - 1);
                lvi.Tag = item.Chinese_Name;
                lvi.ForeColor = Color.Gray;
                lvi.SubItems.Add(item.Short_Name, Color.Gray, lvi.BackColor, lvi.Font);
                lvwLanguage.Items.Add(lvi);
            }
        }

        /// <summary>
        /// Fills a combo box and its image list in step: each name found in _lanList adds one image
        /// and one item, a name not found adds neither, so image index equals item index for
        /// Event_CboDrawItem. Images for names with no _lanM entry are grayed. Items are
        /// KeyValuePair values whose key and value are both the Chinese name; handlers read the
        /// Key.
        /// </summary>
        void FillCbo(ComboBox cbo, ImageList img, IEnumerable<string> chineseNameLst) {
            DisposeImageCollection(img);
            img.Images.Clear();
            cbo.Items.Clear();

            Action<string> funcFillDR = chineseName => {
                Multi_Language_List item = _lanList.FirstOrDefault(x => x.Chinese_Name.Like(chineseName));
                if (item == null) return;
                Multi_Language_M oneM = _lanM.FirstOrDefault(x => x.Chinese_Name.Like(chineseName));
                Image pic = GetPicFromName(item.Short_Name);
                if (oneM == null) ((Bitmap)pic).GrayByPixels();
                img.Images.Add(pic);
                cbo.Items.Add(new KeyValuePair<string, string>(item.Chinese_Name, item.Chinese_Name));
            };
            List<string> lst = chineseNameLst.ToList();
            foreach (string s in lst) {
                funcFillDR(s);
            }
        }

        /// <summary>
        /// Does nothing before the first download has set _lanM. With chkOnlyFlag checked only
        /// entries whose Flag is true are listed, in _lanM order (ascending Sort).
        /// </summary>
        void FillBackupCbo() {
            if (_lanM == null) return;
            bool onlyFlag = chkOnlyFlag.Checked;
            List<string> lst = new List<string>();
            foreach (Multi_Language_M item in _lanM) {
                if (onlyFlag && !item.Flag.GetValueOrDefault()) continue;
                lst.Add(item.Chinese_Name);
            }
            FillCbo(cboBackupLang, imgLstBackup, lst);
            // The combo was rebuilt with no selection, so the old backup rows no longer match it.
            dgvLangBackUp.Rows.Clear();
        }

        /// <summary>
        /// Name fields always come from the list entry. With no configured entry (fM null) the
        /// editable fields are blanked and _isNew is set. btnSave.Tag keeps the list entry so Save
        /// knows which language it is saving.
        /// </summary>
        void FillDetail(Multi_Language_List fLst, Multi_Language_M fM) {
            txtShortName.Text = fLst.Short_Name;
            txtChName.Text = fLst.Chinese_Name;
            txtEnName.Text = fLst.English_Name;
            txtDesc.Text = fLst.Description;
            picThumbnail.Image = GetPicFromName(fLst.Short_Name);

            _isNew = fM == null;
            txtLanManager.Text = _isNew ? "" : fM.Who_Admin;
            chkTranslate.Checked = !_isNew && fM.Allow_Translate.GetValueOrDefault();
            chkActive.Checked = !_isNew && fM.Flag.GetValueOrDefault();
            btnSave.Tag = fLst;
        }

        /// <summary>
        /// Rows are added newest first, as (backup time, item count); the time cell keeps its
        /// DateTime value, which the restore and delete handlers read back.
        /// </summary>
        void FillDGV(string chiName) {
            var tempDic = GetBackupByLang(chiName).OrderByDescending(x => x.Key);
            dgvLangBackUp.Rows.Clear();
            foreach (var item in tempDic) dgvLangBackUp.Rows.Add(new object[] { item.Key, item.Value });
        }

        #endregion
        #region 权限及排序管理 panel1、panel2
        /// <summary>
        /// Matches short names case-insensitively by substring. Example: input "zh" keeps short
        /// names that contain "ZH" in any case. Empty input shows the full list and re-enables
        /// reordering.
        /// </summary>
        void btnSearchByName_Click(object sender, EventArgs e) {
            string shortName = txtSearchName.Text.Trim();
            if (string.IsNullOrWhiteSpace(shortName)) FillListView();
            else FillListView(x => x.Short_Name.IndexOf(shortName, StringComparison.CurrentCultureIgnoreCase) != -1);
        }

        /// <summary>
        /// Uses only the first selected row. Unconfigured rows also open, with empty editable
        /// fields, so a new entry can be created.
        /// </summary>
        void lvwLanguage_MouseDoubleClick(object sender, MouseEventArgs e) {
            if (lvwLanguage.SelectedItems.Count < 1) return;
            ListViewItem lvi = lvwLanguage.SelectedItems[0];
            string chiName = lvi.Tag as string;
            if (string.IsNullOrWhiteSpace(chiName)) return;

            Multi_Language_List lstItem = _lanList.FirstOrDefault(x => x.Chinese_Name == chiName);
            Multi_Language_M m_item = _lanM.FirstOrDefault(x => x.Chinese_Name == chiName);
            if (lstItem == null) return;
            FillDetail(lstItem, m_item);
        }

        /// <summary>
        /// Saves the language held in btnSave.Tag. An update keeps its existing Sort; a new entry
        /// goes after the current maximum. After a successful server save, _lanM is updated,
        /// re-sorted and the list view rebuilt.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e) {
            #region 1、UI数据准备和验证
            // Only updates ask for confirmation; the first save of a new entry goes straight
            // through.
            if (!_isNew)
                if (MessageBox.Show("确定保存当前语言的修改？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;

            if (string.IsNullOrWhiteSpace(txtLanManager.Text)) {
                MessageBox.Show("保存失败！语言管理员不能为空。");
                return;
            }
            Multi_Language_List lstItem = btnSave.Tag as Multi_Language_List;
            if (lstItem == null) return;
            // Name fields are copied from the list entry; only admin, translate and active flags
            // come from the form.
            Multi_Language_M oneM = new Multi_Language_M {
                Short_Name = lstItem.Short_Name,
                Chinese_Name = lstItem.Chinese_Name,
                English_Name = lstItem.English_Name,
                Description = lstItem.Description,
                Who_Admin = txtLanManager.Text,
                Allow_Translate = chkTranslate.Checked,
                Flag = chkActive.Checked,
                Create_Date = DateTime.Now
            };
            // The -1 is always replaced in one of the branches below before use.
            double? sort = -1;

            if (!_isNew) {
                //修改
                Multi_Language_M m_item = _lanM.FirstOrDefault(x => x.Chinese_Name == lstItem.Chinese_Name);
                // Happens when _isNew is false but the Chinese name is not in _lanM.
                if (m_item == null) { MessageBox.Show("保存失败！找不到排序号。"); return; }
                //没有修改数据，不需要保存
                if (oneM.Who_Admin == m_item.Who_Admin && oneM.Allow_Translate == m_item.Allow_Translate && oneM.Flag == m_item.Flag)
                    return;

                // Only Who_Admin, Allow_Translate and Flag are compared above; if none changed the
                // method returns without a message.
                sort = m_item.Sort;
            }
            else {
                //新增，统一在最末位添加
                sort = _lanM.Select(x => x.Sort).Max().GetValueOrDefault() + 1;
            }

            oneM.Sort = sort;
            #endregion

            #region 2、保存到服务端
            NMessagge msg = NMessagge.SUCCESS;
            Connect2WCF.Connect2WCF.RunSync(sc => msg = sc.SaveMultiLangM(Connect2WCF.Connect2WCF.User, this._isNew, oneM));
            if (msg != NMessagge.SUCCESS) {
                ChatEx.DealWithMsgFromServer(msg, "");
            }
            else {
                #region 3、更新本地数据
                // For an update the old entry is removed first, so the new object replaces it and
                // no duplicate remains.
                if (!_isNew) _lanM.RemoveAll(x => x.Chinese_Name == lstItem.Chinese_Name);
                _lanM.Add(oneM);
                _lanM = _lanM.OrderBy(x => x.Sort.GetValueOrDefault()).ToList();

                FillListView();
                // After the first save, further Saves of the same language are treated as updates.
                if (_isNew) _isNew = false;
                #endregion
            }
            #endregion

        }

        /// <summary>
        /// Ranks configured languages 1, 2, 3… in the order currently shown and sends them
        /// asynchronously. Example: rows A (configured), B (configured), C (not configured) give
        /// A=1, B=2 and C is skipped. The form stays disabled until a reply arrives; on success the
        /// new ranks are copied into _lanM and the list rebuilt.
        /// </summary>
        void btnSaveSort_Click(object sender, EventArgs e) {
            //sort,<Chinese_Name>
            Dictionary<string, int> sortDic = new Dictionary<string, int>();
            int curSort = 1;

            // Iterates in display order, which after a drag is the new order.
            foreach (ListViewItem item in lvwLanguage.Items) {
                string chineseName = item.Tag as string;
                if (string.IsNullOrWhiteSpace(chineseName)) continue;
                bool exists = _lanM.Exists(x => x.Chinese_Name == chineseName);
                if (!exists) continue;
                sortDic.Add(chineseName, curSort++);
            }

            if (!(sortDic.Count > 0)) return;
            // Disabling also blocks dragging and double-click so the order cannot change while the
            // save is in flight.
            EnableForm(false);

            Action<WcfServiceClient, Action<bool>> funcGetLang = (sc, ifError) => {
                sc.SaveMultiLangMsSortCompleted += (a, b) => {
                    if (b.Error != null) {
                        Console.WriteLine("修改多语言排序失败。错误明细：\r\n" + b.Error.Message);
                        ifError(true);
                    }
                    else {
                        // Runs on any reply that has no transport error, whether or not the server
                        // reported success.
                        StaticMethods.InvokeRun(() => EnableForm(true), this);
                        if (b.Result != NMessagge.SUCCESS) {
                            ChatEx.DealWithMsgFromServer(b.Result, "");
                        }
                        else {
                            ifError(false);
                            StaticMethods.InvokeRun(() => {
                                foreach (KeyValuePair<string, int> item in sortDic) {
                                    Multi_Language_M i = _lanM.FirstOrDefault(x => x.Chinese_Name == item.Key);
                                    // A missing entry stops the local update partway; ranks
                                    // already applied stay.
                                    if (i == null) { MessageBox.Show("排序后保存本地数据出错。找不到[" + item.Key + "]的配置。"); return; }
                                    i.Sort = item.Value;
                                }
                                MessageBox.Show("多语言排序保存成功！");
                                FillListView();
                            }, this);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(funcGetLang, sc => sc.SaveMultiLangMsSortAsync(Connect2WCF.Connect2WCF.User, sortDic));
        }
        #endregion
        #region 高级 gpbConvertLang

        /// <summary>
        /// Owner-draw handler shared by the three combo boxes. It picks the image list matching the
        /// sender and draws the image at e.Index, which relies on FillCbo keeping images and items
        /// aligned, then the item text right of the image.
        /// </summary>
        void Event_CboDrawItem(object sender, DrawItemEventArgs e) {
            if (e.Index < 0) return;
            ComboBox cbo = sender as ComboBox;
            if (cbo == null) return;
            Graphics g = e.Graphics;
            Rectangle r = e.Bounds;

            ImageList imgLst = null;
            if (cbo == cboOriginLang) imgLst = imgLstOrigin;
            else if (cbo == cboTargetLang) imgLst = imgLstTarget;
            else if (cbo == cboBackupLang) imgLst = imgLstBackup;
            if (imgLst == null) { MessageBox.Show("Event_CboDrawItem函数里面的imgLst出错."); return; }

            var item = (KeyValuePair<string, string>)cbo.Items[e.Index];
            // Only the exact state NoAccelerator plus NoFocusRect counts as not highlighted and
            // gets white; any other combination, such as selected or focused, gets light blue.
            Color color = (e.State == (DrawItemState.NoAccelerator | DrawItemState.NoFocusRect)) ?
                Color.White : Color.LightBlue;
            using (SolidBrush brush = new SolidBrush(color)) {
                e.Graphics.FillRectangle(brush, r);
                imgLst.Draw(e.Graphics, r.Left, r.Top, e.Index);
                // The text starts 22 pixels in, the image list width, so it sits next to the flag.
                e.Graphics.DrawString(item.Value, cbo.Font, Brushes.Black,
                    r.Left + imgLst.ImageSize.Width, r.Top);
                e.DrawFocusRectangle();
            }
        }

        /// <summary>
        /// Copies originLang into targetLang on every server in the current server list at once.
        /// copyOption is 0 with no adjustment, 2 when rdoSymToTran is checked and 1 when
        /// rdoTranToSym is checked. The same language as source and target is allowed only with a
        /// non-zero option, converting it in place.
        /// </summary>
        void btnCastLang_Click(object sender, EventArgs e) {
            if (!(cboOriginLang.SelectedItem is KeyValuePair<string, string>) ||
                !(cboTargetLang.SelectedItem is KeyValuePair<string, string>)) return;

            string originLang = ((KeyValuePair<string, string>)(cboOriginLang.SelectedItem)).Key;
            string targetLang = ((KeyValuePair<string, string>)(cboTargetLang.SelectedItem)).Key;
            int copyOption = 0;
            if (rdoSymToTran.Checked) copyOption = 2;
            else if (rdoTranToSym.Checked) copyOption = 1;
            // Example: source and target both the same language with rdoNone checked gives
            // copyOption 0, so there is nothing to do and no request is sent.
            if (originLang == targetLang && copyOption == 0) { MessageBox.Show("操作无任何影响！"); return; }

            string confirmText = "";
            if (originLang == targetLang)
                confirmText = string.Format("将对语言【{0}】执行操作：{1}。", originLang, rdoSymToTran.Checked ? "简转繁" : "繁转简");
            else
                confirmText = string.Format("确定由【{0}】复制生成【{1}】语言？\r\n注意：此操作会替换[{1}]下的旧数据。{2}", originLang, targetLang, copyOption == 0 ? "" : "\r\n复制调整为：" + (rdoSymToTran.Checked ? "简转繁" : "繁转简"));

            #region 1、安全验证
            DialogResult dr = MessageBox.Show(confirmText, "提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel) return;

            if (Setting.GetCurrentServerList == null) { MessageBox.Show("获取不到服务器列表，操作失败！"); return; }
            bool noXML = false;
            // noXML records that the code was just typed rather than read from storage, so it is
            // saved only after a server accepts it.
            string c3 = GetCopyLangCode3(out noXML);
            if (string.IsNullOrWhiteSpace(c3)) { MessageBox.Show("密码无效。操作失败！"); return; }
            #endregion

            #region 2、执行操作
            int serverCount = 0;
            int serverDoneCount = 0;

            // One handler per server request. serverDoneCount rises only on replies without a
            // transport error; when it reaches serverCount the button is enabled again. Example:
            // with three servers that all reply, the button returns after the third reply.
            Action<WcfServiceClient, Action<bool>> func = (sc, ifError) => {
                sc.CopyLangFromAnotherCompleted += (a, b) => {
                    if (b.Error != null) {
                        MessageBox.Show(sc.Endpoint.Address.Uri + " 多语言复制失败。错误明细：\r\n" + b.Error.Message);
                        ifError(true);
                    }
                    else {
                        serverDoneCount++;
                        if (serverDoneCount == serverCount) {
                            StaticMethods.InvokeRun(() => btnCastLang.Enabled = true, this);
                        }
                        if (b.Result != NMessagge.SUCCESS) {
                            ChatEx.DealWithMsgFromServer(b.Result, sc.Endpoint.Address.Uri + "\r\n");
                            // A password error clears the stored code so the next attempt prompts
                            // for it again.
                            if (b.Result == NMessagge.SVR_PASSWORD_ERROR) this.SaveCopyLangCode3("");
                        }
                        else {
                            // The wait notice and the saving of a newly typed code happen only
                            // once, on the first counted reply when it is a success.
                            if (serverDoneCount == 1) {
                                MessageBox.Show("WCF正在处理多语言复制" + (copyOption != 0 ? "，时间可能需要几分钟" : "") + "。请稍候查看数据。");
                                if (noXML) this.SaveCopyLangCode3(c3);
                            }
                            ifError(false);
                        }
                    }
                };
            };

            // Disabled before any request starts so the copy cannot be triggered twice while
            // replies are pending.
            btnCastLang.Enabled = false;
            List<string> servers = Setting.GetCurrentServerList();
            // serverCount is set before any request starts, so every reply compares against the
            // final total.
            serverCount = servers.Count();
            foreach (string s in servers) {
                //并发
                Connect2WCF.Connect2WCF.RunAsync(func, sc => sc.CopyLangFromAnotherAsync(Connect2WCF.Connect2WCF.User, originLang, targetLang, c3, copyOption), 1, s);
            }
            #endregion
        }
        #endregion
        #region 对多语言中的版本备份 gpbBackUp

        /// <summary>
        /// Selecting a language loads its backup list, calling the service only the first time that
        /// language is seen.
        /// </summary>
        void cboBackupLang_SelectedIndexChanged(object sender, EventArgs e) {
            if (!(cboBackupLang.SelectedItem is KeyValuePair<string, string>)) return;
            string chiName = ((KeyValuePair<string, string>)(cboBackupLang.SelectedItem)).Key;
            FillDGV(chiName);
        }

        /// <summary>
        /// Asks the server to back up the selected language. On success the returned backup time
        /// and item count are added to the cached list and the grid is redrawn; a COUNT_IS_ZORE
        /// result means there was nothing to back up.
        /// </summary>
        void lkbBackupLang_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            if (!(cboBackupLang.SelectedItem is KeyValuePair<string, string>)) return;
            string bakLang = ((KeyValuePair<string, string>)(cboBackupLang.SelectedItem)).Key;
            DialogResult dr = MessageBox.Show("确定备份选中语言【" + bakLang + "】？", "提示", MessageBoxButtons.OKCancel);
            if (dr == DialogResult.Cancel) return;

            Action<WcfServiceClient, Action<bool>> func = (sc, ifError) => {
                sc.CreateLanguageBakCompleted += (a, b) => {
                    if (b.Error != null) {
                        MessageBox.Show("备份语言[" + bakLang + "]失败。错误明细：\r\n" + b.Error.Message);
                        ifError(true);
                    }
                    else {
                        ifError(false);
                        if (b.Result == NMessagge.COUNT_IS_ZORE)
                            MessageBox.Show("备份失败，当前语言没有配置数据。");
                        else if (b.Result != NMessagge.SUCCESS) {
                            ChatEx.DealWithMsgFromServer(b.Result, "");
                        }
                        else {
                            Dictionary<DateTime, int> dic = GetBackupByLang(bakLang);
                            dic.Add(b.bakDate, b.bakLength);
                            MessageBox.Show("备份成功！");
                            FillDGV(bakLang);
                        }
                    }
                };
            };
            Connect2WCF.Connect2WCF.RunAsync(func, sc => sc.CreateLanguageBakAsync(Connect2WCF.Connect2WCF.User, bakLang));
        }

        /// <summary>
        /// Handles clicks on the two link columns of the backup grid. Both read the backup time
        /// from col_VersionTime of the clicked row and ask for confirmation. Restore runs
        /// synchronously and leaves the cached list as it is; delete runs asynchronously and, on
        /// success, removes that time from the cached list and redraws.
        /// </summary>
        void dgvLangBackUp_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e) {
            if (!(cboBackupLang.SelectedItem is KeyValuePair<string, string>)) return;
            string bakLang = ((KeyValuePair<string, string>)(cboBackupLang.SelectedItem)).Key;
            // Header clicks give index -1 and are ignored.
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;

            if (dgvLangBackUp.Columns[e.ColumnIndex].Name == "col_Recovery") {
                object oTime = dgvLangBackUp["col_VersionTime", e.RowIndex].Value;
                if (!(oTime is DateTime)) return;
                DateTime langVersion = (DateTime)oTime;
                DialogResult dr = MessageBox.Show(string.Format("确定恢复语种【{0}】的备份文件【{1}】", bakLang, langVersion), "确认信息", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel) return;

                NMessagge msg = NMessagge.SUCCESS;
                Connect2WCF.Connect2WCF.RunSync(sc => msg = sc.RecoveryLanguageBak(Connect2WCF.Connect2WCF.User, bakLang, langVersion));
                // COUNT_IS_ZORE here means the server found no data for that backup.
                if (msg == NMessagge.COUNT_IS_ZORE)
                    MessageBox.Show("恢复备份失败。找不到该备份的相关数据。");
                else if (msg != NMessagge.SUCCESS) {
                    ChatEx.DealWithMsgFromServer(msg, "");
                }
                else
                    MessageBox.Show(string.Format("成功恢复语言[{0}]的[{1}]备份", bakLang, langVersion.ToString()));
            }

            else if (dgvLangBackUp.Columns[e.ColumnIndex].Name == "col_Delete") {
                object oTime = dgvLangBackUp["col_VersionTime", e.RowIndex].Value;
                if (!(oTime is DateTime)) return;
                DateTime langVersion = (DateTime)oTime;
                DialogResult dr = MessageBox.Show(string.Format("确定删除语种【{0}】的备份文件【{1}】", bakLang, langVersion), "确认信息", MessageBoxButtons.OKCancel);
                if (dr == DialogResult.Cancel) return;

                Action<WcfServiceClient, Action<bool>> func = (sc, ifError) => {
                    sc.DeleteLanguageBakCompleted += (a, b) => {
                        if (b.Error != null) {
                            MessageBox.Show("备份语言[" + bakLang + "]失败。错误明细：\r\n" + b.Error.Message);
                            ifError(true);
                        }
                        else {
                            ifError(false);
                            if (b.Result != NMessagge.SUCCESS) {
                                ChatEx.DealWithMsgFromServer(b.Result, "");
                            }
                            else {
                                Dictionary<DateTime, int> dic = GetBackupByLang(bakLang);
                                // Removes the entry by the same DateTime key that FillDGV put in
                                // the row.
                                dic.Remove(langVersion);

                                MessageBox.Show("删除备份数据成功！");
                                FillDGV(bakLang);
                            }
                        }
                    };
                };
                Connect2WCF.Connect2WCF.RunAsync(func, sc => sc.DeleteLanguageBakAsync(Connect2WCF.Connect2WCF.User, bakLang, langVersion));
            }
        }
        #endregion
        #region 拖拽操作上下排序
        /// <summary>
        /// 初始化listview
        /// </summary>
        void InitializeListView(bool canDrop) {
            // Drag reordering and saving the order are turned on together, and only for the
            // unfiltered list.
            btnSaveSort.Enabled = canDrop;
            lvwLanguage.AllowDrop = canDrop;
            // Keeps on-screen order whenever the list view sorts.
            lvwLanguage.ListViewItemSorter = new ListViewIndexComparer();
            lvwLanguage.InsertionMark.Color = Color.DarkGray;

            ///事件，先清空，再赋值
            lvwLanguage.ItemDrag -= lvwLanguage_ItemDrag;
            // All five drag handlers are detached before any are attached again, so repeated calls
            // never leave duplicate subscriptions.
            lvwLanguage.DragEnter -= lvwLanguage_DragEnter;
            lvwLanguage.DragOver -= lvwLanguage_DragOver;
            lvwLanguage.DragLeave -= lvwLanguage_DragLeave;
            lvwLanguage.DragDrop -= lvwLanguage_DragDrop;
            if (canDrop) {
                lvwLanguage.ItemDrag += lvwLanguage_ItemDrag;
                lvwLanguage.DragEnter += lvwLanguage_DragEnter;
                lvwLanguage.DragOver += lvwLanguage_DragOver;
                lvwLanguage.DragLeave += lvwLanguage_DragLeave;
                lvwLanguage.DragDrop += lvwLanguage_DragDrop;
            }
        }

        /// <summary>
        /// 拖拽开始的数据
        /// </summary>
        void lvwLanguage_ItemDrag(object sender, ItemDragEventArgs e) {

            // Only rows with at least six sub-items are dragged. Sub-item 0 is the item itself, so
            // configured rows have 1 + 5 = 6 and unconfigured rows have 2. Each dragged item is
            // stored with its index at drag start.
            Dictionary<ListViewItem, int> selectedItems = new Dictionary<ListViewItem, int>();
            foreach (ListViewItem item in lvwLanguage.SelectedItems) {
                if ((item.SubItems == null) || (item.SubItems.Count < 6)) continue;
                selectedItems.Add(item, item.Index);
            }
            if (selectedItems.Count > 0) lvwLanguage.DoDragDrop(selectedItems, DragDropEffects.Move);
        }

        void lvwLanguage_DragEnter(object sender, DragEventArgs e) {
            // Accepts whatever effect the source allows, which here is Move.
            e.Effect = e.AllowedEffect;
        }

        void lvwLanguage_DragOver(object sender, DragEventArgs e) {
            // Drag coordinates are in screen space and must be converted before hit-testing the
            // list view.
            Point point = lvwLanguage.PointToClient(new Point(e.X, e.Y));

            int index = lvwLanguage.InsertionMark.NearestIndex(point);
            if (index > -1) {
                Rectangle itemBounds = lvwLanguage.GetItemRect(index);
                // Example: an item 200 pixels wide starting at x=0 puts the mark after it once the
                // cursor passes x=100.
                if (point.X > itemBounds.Left + (itemBounds.Width / 2)) {
                    lvwLanguage.InsertionMark.AppearsAfterItem = true;
                }
                else {
                    lvwLanguage.InsertionMark.AppearsAfterItem = false;
                }
            }
            // Set even when no item is near (-1), which hides the mark and makes a drop do
            // nothing.
            lvwLanguage.InsertionMark.Index = index;
        }

        /// <summary>
        /// 拖拽结束后，没有落到区域内的数据被清空
        /// </summary>
        void lvwLanguage_DragLeave(object sender, EventArgs e) {
            // Clearing the mark makes a later DragDrop return early.
            lvwLanguage.InsertionMark.Index = -1;
        }

        /// <summary>
        /// Inserts a clone of each dragged item at the mark and removes the original. The moved
        /// row's Sort cell turns red until the order is saved. Example: rows A,B,C,D; drop D before
        /// B gives index 1, insert gives A,D',B,C,D, removing D leaves A,D',B,C; D's old index 3 is
        /// not below 1, so index becomes 2 for the next item.
        /// </summary>
        void lvwLanguage_DragDrop(object sender, DragEventArgs e) {
            int index = lvwLanguage.InsertionMark.Index;
            if (index == -1) return;
            if (lvwLanguage.InsertionMark.AppearsAfterItem) {
                // A mark after the item means inserting at the next position.
                index++;
            }

            Dictionary<ListViewItem, int> selected = (Dictionary<ListViewItem, int>)e.Data.GetData(typeof(Dictionary<ListViewItem, int>));
            foreach (KeyValuePair<ListViewItem, int> item in selected) {
                ListViewItem lvi = (ListViewItem)item.Key.Clone();
                lvi.UseItemStyleForSubItems = false;
                // Sub-item 5 is the Sort column; the red text marks rows moved since the last
                // save.
                lvi.SubItems[5].ForeColor = Color.Red;
                lvwLanguage.Items.Insert(index, lvi);
                lvwLanguage.Items.Remove(item.Key);
                // When the original sat at or after the insert point, the insert pushed things
                // along, so the next dragged item goes one place further and stays after this one.
                if (item.Value >= index) index++;
            }
        }

        #endregion

    }
}
