/*
 * Holds the box library window's shared state and handlers. The form is one reused instance; on
 * load it fills the kind tree and reads purchase orders on a worker to set the licence controls.
 * The list view draws each preview through DrawBoxImage and keeps the box id in each item's Tag,
 * which the selection, open, folder and 3D handlers read back. Custom folders live in _libClient,
 * a map from DIY-prefixed keys to comma-joined box ids, saved through XmlFile after each change.
 * Service failures are swallowed or logged.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.PackMage.Connect2WCF.ServiceReference;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.Resolution;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// The box library's state, its start and the handlers its designer wires.
    /// </summary>
    public partial class BoxLibrary
    {
        #region 多语言
        /// <summary>
        /// Texts of the window, each a Field made from a Chinese string. msgNewType.Text is the
        /// base name of a new custom folder, and msgError.Text is shown when an update gets no
        /// list.
        /// </summary>
        Field msgAll = "全部盒型";
        Field msgHistory = "最近使用";
        Field msgType2 = "自定义分类";
        Field msgFolder = "我的工作夹";
        Field msgTemplates = "我的模板";
        Field msgSent = "我发出的";
        Field msgReceived = "我收到的";
        Field msgForbid = "该节点不允许修改！";
        Field msgHad = "命名已存在！";
        Field msgError = "获取数据失败，请重试！";
        Field msgSameLicense = "请选择相同授权的盒型！";
        Field Msg_RenewSBox = "盒型已存在，是否覆盖？";
        Field msgNewType = "新分类";
        #endregion

        // Tags of the tree's fixed nodes; a custom folder's tag is DIY followed by its name.
        const string ALL = "ALL";
        const string HISTORY = "HIS";
        const string CANUSED = "USE";
        /// <summary>
        /// GetBoxes strips this prefix for a node's text and takes only keys longer than it. The
        /// bare DIY key therefore never becomes a child node.
        /// </summary>
        const string DIY = "DIY";
        const string MY = "MY_";
        const string MYLIB = "MYL";
        const string MYSEND = "MYS";
        const string MYREC = "MYR";

        static BoxLibrary _Singleton;

        /// <summary>The one box library window; rebuilt when it was closed.</summary>
        public static BoxLibrary Singleton
        {
            get
            {
                // A closed form is disposed, so a new one is built instead of handing back the
                // disposed window.
                if (_Singleton == null || _Singleton.IsDisposed)
                    _Singleton = new BoxLibrary();
                return _Singleton;
            }
        }

        /// <summary>Which library the folder tree reads: "1" the system library, "0" my library.</summary>
        public static string FolderPath = "0";

        /// <summary>Opens a box (its id) in the box editor; set by the main form.</summary>
        public Action<string> OpenBox;

        /// <summary>The level the administrator removes boxes from; cleared on each selection.</summary>
        public string SysRemoveFromType;

        BoxTypeForm btForm = new BoxTypeForm();
        TreeNode _myNode;
        TreeNode nodeAll;
        /// <summary>
        /// Maps a folder key (DIY plus name) to its box ids joined by commas. GetBoxes replaces it
        /// with the saved map, and every change is saved at once.
        /// </summary>
        Dictionary<string, string> _libClient = new Dictionary<string, string>();
        Dictionary<string, BoxItemPath> _boxFileList = new Dictionary<string, BoxItemPath>();
        List<DataItem> _listViewData = new List<DataItem>();
        ListViewCtrl _lvc;
        Thread _getBoxList;
        /// <summary>
        /// Tag of the selected tree node. RefalshLevelNO relists it, and the remove menu checks
        /// that it is a custom folder.
        /// </summary>
        string _levelNO;
        /// <summary>
        /// Previews are 96 by 96 pixels in 32-bit colour, the size DrawBoxImage draws.
        /// </summary>
        ImageList ImageList_Previews = new ImageList() { ImageSize = new Size(96, 96), ColorDepth = ColorDepth.Depth32Bit };

        /// <summary>The tree of box kinds, shown on the left of the list.</summary>
        public class BoxTypeForm : Panel
        {
            /// <summary>
            /// Labels can be edited in place, which the rename and new-folder handlers rely on.
            /// HideSelection false keeps the selected node marked while the list has focus.
            /// </summary>
            public TreeView tvBoxType = new TreeView() { Name = "tvBoxType", Dock = DockStyle.Fill, LabelEdit = true, HideSelection = false };
            public BoxTypeForm()
            {
                Dock = DockStyle.Left;
                Width = 200;
                Controls.Add(tvBoxType);
            }
        }

        /// <summary>Message boxes of the library.</summary>
        static class util
        {
            public static void ShowWarning(string msg)
            {
                MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            public static bool Ask(string msg)
            {
                return MessageBox.Show(msg, "", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes;
            }
        }

        public BoxLibrary()
        {
            InitializeComponent();
            this.pClient.Controls.Add(btForm);
            // SendToBack puts the tree panel first in docking order, so it takes the left edge
            // before the other docked controls fill the rest.
            btForm.SendToBack();
            this.lvBoxList.View = View.LargeIcon;
            this.lvBoxList.LargeImageList = ImageList_Previews;
            this._lvc = new ListViewCtrl()
            {
                Instance = this.lvBoxList,
                Loading = new Bitmap(96, 96),
                DrawImg = DrawBoxImage,
                ModifyItem = item =>
                {
                    // The id goes into Tag because every handler reads the box id back as item.Tag
                    // as string.
                    item.Tag = item.Name;
                    // 选定盒型 reads each box's licence, its pay type, at sub-item 8.
                    BoxDataItem data;
                    while (item.SubItems.Count < 9) item.SubItems.Add("");
                    // Items are padded to nine sub-items first so index 8 exists. A box with no
                    // entry in _boxDataItem gets an empty text there.
                    item.SubItems[8].Text = Boxes2WCF._boxDataItem.TryGetValue(item.Name, out data) ? data.PayType.ToString() : "";
                },
            };
            btForm.tvBoxType.AfterSelect += this.tvBoxType_AfterSelect;
            btForm.tvBoxType.AfterLabelEdit += this.tvBoxType_AfterLabelEdit;
            this.lvBoxList.SelectedIndexChanged += (s, e) => ShowDetail();
            this.lvBoxList.DoubleClick += this.btnOpen_Click;
            this.Load += (s, e) =>
            {
                // The tree is built only once the form loads. The licence check runs off the UI
                // thread, and SetSelectedBoxMenu writes its results back through InvokeRun.
                BindTree();
                StaticMethods.RunTask(SetSelectedBoxMenu);
            };
        }

        /// <summary>
        /// The picture of a box in the list: its line drawing when it is at hand, read as the box
        /// editor opens it.
        /// </summary>
        Image DrawBoxImage(DataItem item)
        {
            Bitmap bmp = new Bitmap(96, 96);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.Clear(Color.White);
                // The grey frame covers the outer pixel ring, because a 95 by 95 rectangle spans
                // 96 pixels.
                g.DrawRectangle(Pens.Gray, 0, 0, 95, 95);
                try
                {
                    BoxLibStruct? bls = EditBox.ReadLibraryBox(item.BoxID);
                    // A box not found in the library keeps the blank framed square. So does any
                    // error, which is logged.
                    if (bls == null) return bmp;
                    NBox nb = bls.Value.NBox;
                    // The box is rebuilt from its expression at its current parameter values. For
                    // the resolution below, a larger side of 254 gives 90*25.4/254 = 9. The cast
                    // truncates, and Max keeps the value at 1 once the larger side passes 2286.
                    var box = new BoxListStruct(item.BoxID, nb.FullExp(nb.ValueList(nb.CurrentParamList)), BoxComeWay.EnableEdit);
                    // The box at the resolution that fits it in the square, in the middle.
                    using (Bitmap lines = box.GetOutManualImage(0, Math.Max(1, (int)(90 * 25.4f / Math.Max(box.Width, box.Height))), true, 0, false))
                        g.DrawImage(lines, (96 - lines.Width) / 2, (96 - lines.Height) / 2, lines.Width, lines.Height);
                }
                catch (Exception ex) { FileWriteClass.AddError(ex, "DrawBoxImage"); }
            }
            return bmp;
        }

        /// <summary>Shows or hides the busy circle.</summary>
        void SetVisible(bool load)
        {
            // Goes through InvokeRun so that worker threads can call it.
            StaticMethods.InvokeRun(() =>
            {
                loadingCircle1.Active = load;
                loadingCircle1.Visible = load;
            }, this);
        }

        void LoadFinish()
        {
            SetVisible(false);
        }

        /// <summary>True while the service answers.</summary>
        bool NetWork()
        {
            // Any exception, such as no connection, counts as the service not answering. The
            // client is disposed either way.
            try
            {
                using (var sc = WcfClient.GetService())
                    return sc.Connect();
            }
            catch { return false; }
        }

        /// <summary>
        /// Loads the user's box templates from the service and the custom folders from the local
        /// library into the custom node.
        /// </summary>
        void GetBoxes()
        {
            try
            {
                ChatBox[] boxes = null;
                // Templates are keyed by their Description. Blank descriptions are skipped, and a
                // later template with the same description replaces the earlier one.
                Connect2WcfEx.RunSync(sc => boxes = sc.GetMyBoxTemplates(Program.Data.User), 5);
                if (boxes != null)
                    foreach (var cb in boxes.Where(t => !string.IsNullOrWhiteSpace(t.Description)))
                        Boxes2WCF.ChatBoxTemplates[cb.Description] = cb;
            }
            catch { }
            // The local folders load even when the call above failed, because its errors are
            // swallowed.
            _libClient = XmlFile.LoadLib();
            foreach (var item in _libClient.Where(t => t.Key.Length > DIY.Length))
            {
                // The node text is the key without its DIY prefix, and the tag keeps the whole key
                // for the folder menus to read back.
                TreeNode rNode = new TreeNode(item.Key.Substring(DIY.Length));
                rNode.Tag = item.Key;
                // Nodes are added through InvokeRun so this can run off the UI thread. _myNode
                // must already be set.
                StaticMethods.InvokeRun(() => _myNode.Nodes.Add(rNode), this);
            }
        }

        /// <summary>Reads the purchase orders and shows how many licences are left to give.</summary>
        void SetSelectedBoxMenu()
        {
            try
            {
                P_Get_Purchase_OrderResult[] orders = null;
                Connect2WcfEx.RunSync(sc => orders = sc.GetPurchaseOrder(Program.Data.User), 5);
                // On failure or no answer, the earlier PurchaseOrders list is kept.
                if (orders != null) Boxes2WCF.PurchaseOrders = orders.ToList();
            }
            catch { }
            // Licences left are summed over all orders: orders with 2 and 3 unused give 5.
            int count = Boxes2WCF.PurchaseOrders.Sum(t => t.Unused_Box_Qty);
            StaticMethods.InvokeRun(() =>
            {
                lblLicenseCount.Text = count.ToString();
                // The licence panel and the selected-box menu need at least one licence left. The
                // activation button shows as soon as any order exists.
                plLicense.Visible = count > 0;
                btnActivation.Visible = Boxes2WCF.PurchaseOrders.Count > 0;
                mSelectedBox.Enabled = count > 0;
            }, this);
        }

        /// <summary>Lists the selected node's boxes again.</summary>
        void RefalshLevelNO()
        {
            // Nothing is relisted before a node has been selected.
            if (_levelNO != null)
                GetBoxList(_levelNO, false);
        }

        void ClearDetail()
        {
            StaticMethods.InvokeRun(() =>
            {
                txtName.Text = "";
                txtStatus.Text = "";
                txtBoxDescribe.Text = "";
                pictboxImg1.Image = null;
                pictboxImg2.Image = null;
                pictboxImg3.Image = null;
                dgBoxProperty.Rows.Clear();
            }, this);
        }

        void ClearListView()
        {
            _listViewData = new List<DataItem>();
            StaticMethods.InvokeRun(() => lvBoxList.Items.Clear(), this);
        }

        /// <summary>Adds a box to the list data once; its file is the one in my library, when there.</summary>
        void InputListViewData(string boxID, ref List<DataItem> list)
        {
            // Blank ids and ids already in the list are skipped, so each box appears once.
            // FilePath stays null when the box's file is not on disk.
            if (string.IsNullOrWhiteSpace(boxID) || list.Any(t => t.BoxID == boxID)) return;
            string path = BoxFileRootPath(boxID);
            list.Add(new DataItem() { BoxID = boxID, FilePath = File.Exists(path) ? path : null });
        }

        /// <summary>The selected box's name, kind and licence in the right panel.</summary>
        void ShowDetail()
        {
            ClearDetail();
            // Only the first selected item is shown.
            var item = lvBoxList.SelectedItems.OfType<ListViewItem>().FirstOrDefault();
            if (item == null) return;
            string boxId = item.Tag as string;
            txtName.Text = boxId;
            txtBoxName.Text = boxId;
            pictboxImg2.Image = DrawBoxImage(new DataItem() { BoxID = boxId });
            ChatBox cb;
            // A template found under this id fills the description and the status. The text shown
            // as the description is the template's Box_ID.
            if (boxId != null && Boxes2WCF.ChatBoxTemplates.TryGetValue(boxId, out cb))
            {
                txtBoxDescribe.Text = cb.Box_ID;
                txtStatus.Text = cb.Box_From;
            }
            // Each system level holding this box adds one row, matched without regard to case. A
            // null level list adds none.
            foreach (var lv in Boxes2WCF.BoxLv ?? new Box_Level[0])
                if (lv.Box_ID.Equals(boxId, StringComparison.OrdinalIgnoreCase))
                    dgBoxProperty.Rows.Add(lv.Level_NO, lv.Box_ID);
        }

        private void btnOpen_Click(object sender, EventArgs e)
        {
            var item = lvBoxList.SelectedItems.OfType<ListViewItem>().FirstOrDefault();
            // With nothing selected, the id typed in the name box is used instead.
            string boxId = item != null ? item.Tag as string : txtBoxName.Text.Trim();
            if (string.IsNullOrWhiteSpace(boxId)) return;
            // Does nothing until the main form sets OpenBox.
            if (OpenBox != null) OpenBox(boxId);
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void picClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Lists the boxes whose id holds the text searched for.</summary>
        private void picFind_Click(object sender, EventArgs e)
        {
            string query = txtQuery.Text.Trim();
            // An empty query leaves the list as it is.
            if (string.IsNullOrEmpty(query)) return;
            ClearListView();
            // Candidates come from the system levels, the box data and the templates. They are
            // matched with ContainsStr and added upper-cased.
            var ids = (Boxes2WCF.BoxLv ?? new Box_Level[0]).Select(t => t.Box_ID).Concat(Boxes2WCF._boxDataItem.Keys).Concat(Boxes2WCF.ChatBoxTemplates.Keys);
            foreach (var id in ids.Where(t => t != null && t.ContainsStr(query)))
                InputListViewData(id.ToUpper());
            this._lvc.Data = _listViewData;
            this._lvc.GenerateImageItems();
        }

        private void btnExpand_Click(object sender, EventArgs e)
        {
            btForm.Visible = !btForm.Visible;
        }

        private void menuMdetail_Click(object sender, EventArgs e)
        {
            pRight.Visible = !pRight.Visible;
        }

        private void menuProperty_Click(object sender, EventArgs e)
        {
            // Unlike the toggle in menuMdetail_Click, this forces the panel open.
            pRight.Visible = true;
            ShowDetail();
        }

        private void mDelete_Click(object sender, EventArgs e)
        {
            // Deleting goes through the same handler as the order button.
            btnOrder_Click(sender, e);
        }

        private void menuSelectedBox_Click(object sender, EventArgs e)
        {
            // Goes through the same handler as the right button.
            btnRight_Click(sender, e);
        }

        /// <summary>One picture kind is shown at a time.</summary>
        private void menuImage_Click(object sender, EventArgs e)
        {
            // The clicked item is checked and the other three are cleared. A sender that is none
            // of the four clears them all.
            foreach (var m in new[] { mImage1, mImage2, mImage3, mImage4 })
                m.Checked = m == sender;
        }

        private void menuBoxList_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool any = lvBoxList.SelectedItems.Count > 0;
            mDelete.Enabled = any;
            mAddToType.Enabled = any;
            // Removing is offered only inside a custom folder: the tag starts with DIY and is not
            // the bare DIY node itself.
            mRemoveFromType.Enabled = any && _levelNO != null && _levelNO.StartsWith(DIY) && _levelNO != DIY;
            // The system menu shows only for a user whose Code2 is "1", the same test
            // ckbAdjustLineExp_Click uses.
            mSysAddToType.Visible = Program.Data.User != null && "1".Equals(Program.Data.User.Code2);
        }

        /// <summary>The custom folders to put the selected boxes in.</summary>
        private void menuAddToType_DropDownOpening(object sender, EventArgs e)
        {
            // The items are rebuilt on each opening, so new or renamed folders appear.
            mAddToType.DropDownItems.Clear();
            foreach (TreeNode node in _myNode.Nodes)
            {
                string key = node.Tag as string;
                // Only children whose tag is a DIY key are offered.
                if (key == null || !key.StartsWith(DIY)) continue;
                mAddToType.DropDownItems.Add(node.Text, null, (s, a) =>
                {
                    // The folder's ids are read fresh on the click. Selected ids not already there
                    // are appended and the map is saved: a folder holding "A,B" with B and C
                    // selected becomes "A,B,C".
                    string value = _libClient.ContainsKey(key) ? _libClient[key] : "";
                    var ids = value.Split(',').Where(t => t.Length > 0).ToList();
                    foreach (ListViewItem item in lvBoxList.SelectedItems)
                        if (item.Tag is string && !ids.Contains((string)item.Tag)) ids.Add((string)item.Tag);
                    _libClient[key] = string.Join(",", ids);
                    XmlFile.SaveLib(_libClient);
                });
            }
        }

        /// <summary>The system levels the administrator puts the selected boxes in.</summary>
        private void mSysAddToType_DropDownOpening(object sender, EventArgs e)
        {
            mSysAddToType.DropDownItems.Clear();
            // Only levels whose Is_Leaf is true are offered. Each item shows the level's Note when
            // it is set, else its name.
            foreach (var lv in (Boxes2WCF.LvData ?? new LevelData[0]).Where(t => t.Is_Leaf == true))
            {
                string levelNo = lv.Level_NO;
                mSysAddToType.DropDownItems.Add(lv.Note ?? lv.Level_Name, null, (s, a) =>
                {
                    // Each selected item with a string tag becomes one pair of the chosen level
                    // and its box id.
                    var list = lvBoxList.SelectedItems.OfType<ListViewItem>().Select(t => t.Tag as string).Where(t => t != null)
                        .Select(t => new BoxLevelDic() { Level_NO = levelNo, Box_ID = t }).ToArray();
                    bool ok = false;
                    Connect2WcfEx.RunSync(sc => ok = sc.SetSysBoxLevelLists(Program.Data.User, list), 5);
                    // On success the level data is fetched again. Either way, the result is shown.
                    if (ok) Boxes2WCF.GetLevel(false);
                    MessageBox.Show(ok ? MultiLanguage.PackMage.Success : MultiLanguage.PackMage.Failed);
                });
            }
        }

        private void menuRemoveFromType_Click(object sender, EventArgs e)
        {
            // Does nothing unless the selected node's tag is a folder key in the map.
            if (_levelNO == null || !_libClient.ContainsKey(_levelNO)) return;
            var remove = lvBoxList.SelectedItems.OfType<ListViewItem>().Select(t => t.Tag as string).ToList();
            // Empty entries and the selected ids are dropped: "A,B,C" with B selected becomes
            // "A,C".
            _libClient[_levelNO] = string.Join(",", _libClient[_levelNO].Split(',').Where(t => t.Length > 0 && !remove.Contains(t)));
            XmlFile.SaveLib(_libClient);
            RefalshLevelNO();
        }

        private void menuEditMyName_Click(object sender, EventArgs e)
        {
            // Only custom folders, the children of the custom node, can be renamed.
            if (btForm.tvBoxType.SelectedNode != null && btForm.tvBoxType.SelectedNode.Parent == _myNode)
                btForm.tvBoxType.SelectedNode.BeginEdit();
        }

        /// <summary>A new custom folder, named at once.</summary>
        private void btnAddMyType_Click(object sender, EventArgs e)
        {
            string name = msgNewType.Text;
            // If the base name is taken, 1, 2 and so on are appended until a name is free: base,
            // base1, base2.
            for (int i = 1; _libClient.ContainsKey(DIY + name); i++) name = msgNewType.Text + i;
            _libClient.Add(DIY + name, "");
            XmlFile.SaveLib(_libClient);
            TreeNode node = new TreeNode(name) { Tag = DIY + name };
            _myNode.Nodes.Add(node);
            _myNode.Expand();
            // The new node is selected and put into label editing, so the tree's label-edit
            // handler receives the name typed.
            btForm.tvBoxType.SelectedNode = node;
            node.BeginEdit();
        }

        private void btnDelMyType_Click(object sender, EventArgs e)
        {
            TreeNode node = btForm.tvBoxType.SelectedNode;
            // Only custom folders with a string tag are deleted. The map is saved before the node
            // is removed.
            if (node == null || node.Parent != _myNode || !(node.Tag is string)) return;
            _libClient.Remove((string)node.Tag);
            XmlFile.SaveLib(_libClient);
            node.Remove();
        }

        /// <summary>Only an administrator may view the line check.</summary>
        private void ckbAdjustLineExp_Click(object sender, EventArgs e)
        {
            // For anyone else, the box is unchecked again right after the click.
            if (Program.Data.User == null || !"1".Equals(Program.Data.User.Code2))
                ckbAdjustLineExp.Checked = false;
        }
            /// <summary>Shows a box (its id) in 3D; set by the main form.</summary>
        public Action<string> Show3DBox;

        Field msgUnpaid = "未完成购买，盒型未授权。";

        /// <summary>
        /// Buying goes through the seller's shop, which is not part of this program: the purchase
        /// stays unpaid and no right is given.
        /// </summary>
        public void BuyBox(string boxId)
        {
            MessageBox.Show(msgUnpaid.Text);
        }

        private void mBuyBox_Click(object sender, EventArgs e)
        {
            var item = lvBoxList.SelectedItems.OfType<ListViewItem>().FirstOrDefault();
            // Passes the selected box's id, or null when nothing is selected.
            BuyBox(item == null ? null : item.Tag as string);
        }

        /// <summary>
        /// Each of these purchase and register items calls BuyBox with no box.
        /// </summary>
        private void mBuy_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mPurchaseHelp_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnowTen_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnowMonthly_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnowYearly_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnow4_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnow5_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnow6_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mRegnowHelp_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mEnOTYL_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mEnOTCSYL_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mEnTenTYL_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mEnMFL_Click(object sender, EventArgs e) { BuyBox(null); }
        private void mEnYFL_Click(object sender, EventArgs e) { BuyBox(null); }
        private void lblShowUse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) { BuyBox(null); }

        /// <summary>Turns on the language set-up buttons of the screens.</summary>
        private void mLang_Click(object sender, EventArgs e)
        {
            // Each click flips the check and sets the shared language setting to match.
            mLang.Checked = !mLang.Checked;
            MultiLanguage.Setting.ShowConfigButton = mLang.Checked;
        }

        private void btn3D1_Click(object sender, EventArgs e) { Show3DSelected(); }
        private void btn3D2_Click(object sender, EventArgs e) { Show3DSelected(); }
        private void btnM3D_Click(object sender, EventArgs e) { Show3DSelected(); }

        void Show3DSelected()
        {
            var item = lvBoxList.SelectedItems.OfType<ListViewItem>().FirstOrDefault();
            // Nothing happens without a selection or before the main form sets Show3DBox.
            if (item != null && Show3DBox != null) Show3DBox(item.Tag as string);
        }

        /// <summary>Gives every box the right of the first purchase order with licences left.</summary>
        private void btnActivation_Click(object sender, EventArgs e)
        {
            // The first order with licences left is used.
            var order = Boxes2WCF.PurchaseOrders.FirstOrDefault(t => t.Unused_Box_Qty > 0);
            if (order.Unused_Box_Qty <= 0) { BuyBox(null); return; }
            Connect2WcfEx.RunSync(sc => sc.SetBoxAllRight(Program.Data.User, order.Serial_No), 5);
            // The licence panel is then refreshed off the UI thread.
            StaticMethods.RunTask(SetSelectedBoxMenu);
        }

        /// <summary>Fetches the files of the boxes changed on the server into the local library.</summary>
        private void btnUpdataBox_Click(object sender, EventArgs e)
        {
            // Every updated box is taken. A negative count means the service gave no list.
            int count = UpdateBoxes(t => true);
            if (count < 0) { MessageBox.Show(msgError.Text); return; }
            lblUpdataBox.Text = count.ToString();
            RefalshLevelNO();
        }

        /// <summary>The file of system box <paramref name="boxId"/> in the local library.</summary>
        public static string SysBoxFilePath(string boxId)
        {
            // The file is named after the box id with the .zwBox extension, inside the box library
            // folder.
            return string.Format("{0}\\{1}.zwBox", EprConfig.BoxLibDir, boxId);
        }

        /// <summary>
        /// Downloads the files of the boxes that the service lists as updated (those
        /// <paramref name="which"/> takes) into the local library, and keeps each one's date and
        /// address in the update list; returns how many came, -1 when the service gave no list.
        /// </summary>
        public static int UpdateBoxes(Func<string, bool> which)
        {
            System.Xml.Linq.XElement updates = null;
            Connect2WcfEx.RunSync(sc => updates = sc.GetUpdateBoxes(Program.Data.User, 0), 5);
            // -1 tells a missing answer apart from an answer that listed nothing, which gives 0.
            if (updates == null) return -1;
            int count = 0;
            // Each pair maps a box id to its update entry, and box.Value.Value is the address the
            // file is downloaded from.
            foreach (var box in XmlFile.LoadBoxUpdate(updates).Where(t => which(t.Key)))
                try
                {
                    using (var web = new System.Net.WebClient())
                        web.DownloadFile(box.Value.Value, SysBoxFilePath(box.Key));
                    // The record is saved only after its download succeeds. A box that fails is
                    // logged, left unrecorded and not counted, and the remaining boxes still go
                    // on.
                    XmlFile.SaveBoxUpdate(box, EprConfig.CfgDir + "\\BoxUpdateFile.xml");
                    count++;
                }
                catch (Exception ex) { FileWriteClass.AddError(ex, "UpdateBoxes"); }
            return count;
        }
    }
}
