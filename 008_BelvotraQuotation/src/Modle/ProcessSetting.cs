/*
 * Maintains process templates for one account set at a time. A tree on the left lists process
 * groups, and each child node carries a status icon: enabled, disabled or undefined. Selecting a
 * child embeds a BaseProcess editor in panel1. The toolbar buttons then act on that embedded
 * editor through its delegates (save, read, test, import). Renames typed into the tree collect in
 * a pending dictionary, which a timer or form closing merges into the operator's user setting.
 * Read-only mode, derived from the chosen set's owner, gates editing. One instance is shared
 * through ShowSingleTon.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.ServiceReference;
using System.Text.RegularExpressions;
using Belvotra.Quotation.Modle.ProcessModle;
using System.Data;
using System.Drawing;

namespace Belvotra.Quotation.Modle {
    /// <summary>
    /// The constructor is private, so instances come only from ShowSingleTon, which reuses one live
    /// form.
    /// </summary>
    public class ProcessSetting : Form {
        /// <summary>
        /// Node whose editor is currently in panel1. BeforeSelect compares against it to decide
        /// whether to prompt about unsaved edits. It is reset to null after a delete and by btnNew,
        /// so the next tree click loads without a prompt.
        /// </summary>
        TreeNode _cacheNode = null;
        /// <summary>
        /// comFlag index recorded after each load, save or delete.
        /// </summary>
        int _cacheComFlag = 0;
        /// <summary>
        /// True when no set is chosen or the chosen set belongs to another user. LoadForm
        /// recomputes it.
        /// </summary>
        bool _readOnlyMode = false;
        /// <summary>
        /// Pending renames keyed by process ID (the node Tag). It stays null until the first valid
        /// rename, and entries are cleared only by the save callback in tmrSavePcsRename_Tick.
        /// </summary>
        Dictionary<string, string> _dicNameChange;

        /// <summary>
        /// count is the set shown first. When it is null, Load closes this form and opens
        /// CountSetting instead of loading a tree.
        /// </summary>
        private ProcessSetting(QuotCode? count) {
            InitializeComponent();
            comFlag.SelectedIndex = 0;
            // Pending renames are written 5000 ms after the timer is first enabled.
            tmrSavePcsRename.Interval = 5000;
            treeAll.BeforeSelect += treeAll_BeforeSelect;
            treeAll.NodeMouseClick += treeAll_NodeMouseClick;
            chkHideUnActived.Click += (s, args) => LoadTree();
            chkHideUnDefined.Click += (s, args) => LoadTree();
            btnClose.Click += (s, args) => Close();
            btnImport.DropDownOpening += btnImport_DropDownOpening;
            menuItemRename.Click += menuItemRename_Click;
            // Top-level group nodes fall through to the normal edit. Children of the gp01 group
            // always have their edit cancelled.
            treeAll.BeforeLabelEdit += (s, args) => {
                if (treeAll.SelectedNode.Parent == null)
                    return;
                string parentNodeTag = treeAll.SelectedNode.Parent.Tag as string;
                if (parentNodeTag.Like("gp01")) //印刷大菜单不允许重命名
                    args.CancelEdit = true;
            };
            treeAll.AfterLabelEdit += treeAll_AfterLabelEdit;
            tmrSavePcsRename.Tick += tmrSavePcsRename_Tick;
            Load += (s, args) => {
                // Fills the set chooser with every set the operator may read, as QuotCode key and
                // description pairs, so SelectedValue is a QuotCode.
                List<KeyValuePair<QuotCode, string>> counts = Models.Default.GetRightableCountList(CountSetRight.Read)
                    .Select(x => new KeyValuePair<QuotCode, string>(new QuotCode(x.User_ID, x.Count_Set_ID), Models.Default.GetCountDesc(x, false)))
                    .ToList();
                comSetChooser.ComboBox.DisplayMember = "Value";
                comSetChooser.ComboBox.ValueMember = "Key";
                comSetChooser.ComboBox.DataSource = counts;
                if (count == null) {
                    MessageBox.Show("请先定义账套数据");
                    Close();
                    new CountSetting().ShowDialog();
                } else {
                    // The initial set is selected before SelectedIndexChanged is subscribed, so
                    // this first selection does not call LoadAllDataAfterChangeSet. LoadForm is
                    // called directly instead.
                    comSetChooser.ComboBox.SelectedValue = count;
                    comSetChooser.SelectedIndexChanged += comSetChooser_SelectedIndexChanged;
                    LoadForm();
                    btnProcessGroup.Visible = Models.IsAdmin;
                    btnProcessGroup.Enabled = Models.IsAdmin;
                    Models.Default.SetInstructionControl(this);
                    Models.Default.SetManageInstructionBtn(this, new List<Control> { toolStrip1 }, 0, 0);
                }
            };
            // Flushes pending renames immediately on close rather than waiting for the timer.
            FormClosing += (s, args) => {
                tmrSavePcsRename_Tick(null, EventArgs.Empty);
            };
        }
        /// <summary>
        /// Reloads all cached data for the newly chosen set before rebuilding the tree and
        /// permissions.
        /// </summary>
        void comSetChooser_SelectedIndexChanged(object sender, EventArgs e) {
            if (_choseCount == null)
                return;
            Models.Default.LoadAllDataAfterChangeSet(_choseCount.Value);
            LoadForm();
        }
        #region 填充树图
        /// <summary>
        /// Rebuilds the tree from scratch. Hosted editors are closed before panel1 is cleared so
        /// none stay open off-screen. Each catalog group becomes a top node named "tn_" plus its
        /// key, with the key in Tag.
        /// </summary>
        void LoadTree() {
            treeAll.Nodes.Clear();
            foreach (Form hosted in panel1.Controls.OfType<Form>().ToList())
                hosted.Close();
            panel1.Controls.Clear();
            if (_choseCount == null) return;
            // Both flags are inverted from their checkboxes: isActive true means disabled items
            // are shown, and isDeleted true means undefined items are shown.
            bool isActive = !(chkHideUnActived.Checked); //是否显示禁用
            bool isDeleted = !(chkHideUnDefined.Checked); //是否显示未定义
            foreach (var group in Models.Default.ProcessCatalog) {
                TreeNode gpNode = new TreeNode(Models.Default.GetPcsName(group.Key, _choseCount.Value.UserID, true),0, 1);
                gpNode.Name = "tn_" + group.Key;
                gpNode.Tag = group.Key;
                // Children of gp01 come from the print properties dictionary, where Item1 is the
                // display name and Item2 the enabled flag. These entries are never undefined, so
                // the icon ends up 2 or 3 and the initial 4 is always overwritten.
                if (group.Key.Like("gp01")) { //主菜单，读印刷参数表
                    var singleItems = Models.Default.GetAllPrintProperties(_choseCount.Value);
                    foreach (var item in singleItems) {
                        if (!item.Value.Item2 && !isActive) //禁用的抛出
                            continue;
                        int imgIdx = 4;
                        if (item.Value.Item2) imgIdx = 2;
                        else imgIdx = 3;
                        TreeNode tnSon = GenerateSubNode(item.Value.Item1, imgIdx, imgIdx, item.Key);
                        gpNode.Nodes.Add(tnSon);
                    }
                    gpNode.Expand();
                }
                else {
                    // Other groups list their process codes and match each against stored states
                    // by KeyA. No match gives icon 4 (undefined); Flag true gives 2; Flag false or
                    // null gives 3. For example, a stored state with Flag null counts as disabled
                    // and is skipped when hide-disabled is checked.
                    List<XmlState> dbItems = Models.Default.GetPcsLst(_choseCount.Value).ToList();
                    foreach (var subItem in group.Value) {
                        XmlState oldValue = dbItems.FirstOrDefault(a => a.KeyA == subItem);
                        if (oldValue == null && !isDeleted)
                            continue;
                        if (oldValue != null && !(oldValue.Flag ?? false) && !isActive)
                            continue;
                        int imgIdx = oldValue != null ? (oldValue.Flag.GetValueOrDefault() ? 2 : 3) : 4;
                        string displayPcs = Models.Default.GetPcsName(subItem, _choseCount.Value.UserID, true);
                        TreeNode tnSon = GenerateSubNode(displayPcs, imgIdx, imgIdx, subItem);
                        gpNode.Nodes.Add(tnSon);
                    }
                }
                treeAll.Nodes.Add(gpNode);
            }
        }
        /// <summary>
        /// Name is "tnSon_" plus the tag so that save and delete can find the node with Nodes.Find.
        /// A blank tag leaves Tag null.
        /// </summary>
        TreeNode GenerateSubNode(string txt, int imageIdx, int selectedImageIdx, string tag) {
            TreeNode tnSon = new TreeNode(txt, imageIdx, selectedImageIdx);
            tnSon.Name = "tnSon_" + tag;//复写Name属性，搜索用
            if (!string.IsNullOrWhiteSpace(tag))
                tnSon.Tag = tag;
            return tnSon;
        }
        #endregion
        #region 树图点击
        /// <summary>
        /// Only child nodes, right button and editable mode reach the menu. Setting SelectedNode
        /// from code raises BeforeSelect with TreeViewAction.Unknown, which that handler ignores,
        /// so a right-click does not load an editor.
        /// </summary>
        private void treeAll_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e) {
            if (e.Node == null
                || e.Node.Parent == null
                || e.Button != MouseButtons.Right
                || _readOnlyMode)
                return;
            treeAll.SelectedNode = e.Node;
            // Delete reads the clicked node from menuRight.Tag rather than from the selection.
            menuRight.Tag = e.Node;
            string parentNodeTag = e.Node.Parent.Tag as string;
            if (!parentNodeTag.Like("gp01"))
                menuItemRename.Visible = true;
            else menuItemRename.Visible = false;
            // Without LabelEdit the rename item stays visible but shows a no-permission text.
            // menuItemRename_Click checks LabelEdit again.
            menuItemRename.Text = treeAll.LabelEdit ? "重命名" : "无重命名权限";
            menuItemRename.ForeColor = treeAll.LabelEdit ? SystemColors.ControlText : Color.Gray;
            // Delete is greyed for undefined nodes (icon 4), and menuDelProcess_Click also returns
            // for them.
            menuDelProcess.ForeColor = e.Node.ImageIndex != 4 ? SystemColors.ControlText : Color.Gray;
            // Clamps the menu inside the primary screen, keeping 40 pixels clear at the bottom. On
            // a 1920x1080 screen with a 137x48 menu, a click at (1900, 1070) shows the menu at
            // (1783, 992).
            Point p = MousePosition;
            int x = Screen.PrimaryScreen.Bounds.Width - menuRight.Width;
            int y = Screen.PrimaryScreen.Bounds.Height - 40 - menuRight.Height;
            Point p1 = new Point(Math.Min(p.X, x),Math.Min(p.Y,y));
            menuRight.Show(p1);
        }
        /// <summary>
        /// Group nodes and selections made from code pass through without loading. Expand and
        /// collapse actions are cancelled.
        /// </summary>
        private void treeAll_BeforeSelect(object sender, TreeViewCancelEventArgs e) {
            if (e.Node.Parent == null || e.Action == TreeViewAction.Unknown)//不允许选中大分类
                return;
            if (e.Action == TreeViewAction.Collapse
                || e.Action == TreeViewAction.Expand) {
                e.Cancel = true;
                return;
            }
            Action act = () => {
                string pcs = e.Node.Tag as string;
                string parent = e.Node.Parent.Tag as string;
                // Every child of gp01 is edited by the "gs0101" module with the node tag as name.
                // Other children use their own tag for both values.
                string pcsType = parent.Like("gp01") ? "gs0101" : pcs;
                // Icon 3 selects the disabled entry (index 1). Enabled and undefined nodes both
                // start as enabled.
                comFlag.SelectedIndex = e.Node.ImageIndex == 3 ? 1 : 0;
                FillPanel(pcsType, pcs, e.Node.ImageIndex == 4);
                _cacheNode = e.Node;
                _cacheComFlag = comFlag.SelectedIndex;
            };
            // When moving to a different node while the hosted editor has edits: Cancel keeps the
            // current selection, Yes saves first, and No discards. If panel1 holds something that
            // is not a BaseProcess, the selection goes ahead but nothing is loaded. Reselecting
            // the cached node outside read-only mode matches neither branch and reloads nothing.
            if (_cacheNode != null && !_readOnlyMode && _cacheNode != e.Node) {
                if (panel1.Controls.Count > 0) {
                    var form = panel1.Controls[0] as BaseProcess;
                    if (form == null)
                        return;
                    if (form.IsEditting) {
                        var choice = MessageBox.Show("设置已更改，是否保存？ 是－保存，否－不保存，取消－继续编辑", "确定信息", MessageBoxButtons.YesNoCancel);
                        if (choice == DialogResult.Cancel) {
                            e.Cancel = true;
                            return;
                        }
                        else if (choice == DialogResult.Yes)
                            btnSave_Click(null, null);
                    }
                }
                act();
            }
            else if (_cacheNode == null || _readOnlyMode) act();
        }
        #endregion
        /// <summary>
        /// The tree is rebuilt before the mode is computed. The mode compares the chosen set's
        /// owner with the operator; label editing is further withheld from the SystemID operator.
        /// </summary>
        void LoadForm() {
            LoadTree();
            _readOnlyMode = _choseCount == null || _choseCount.Value.UserID != Models.OperateUserID;
            btnSave.Visible = btnSave.Enabled = !_readOnlyMode;
            btnImport.Visible = btnDelete.Enabled = !_readOnlyMode;
            btnNew.Visible = btnNew.Enabled = !_readOnlyMode;
            btnDelete.Visible = btnDelete.Enabled = !_readOnlyMode;
            treeAll.LabelEdit = !_readOnlyMode && Models.OperateUserID != Models.SystemID;
            SetBtnPrintLossAloneTip();
        }
        /// <summary>
        /// Closes and clears any hosted form, then asks BaseProcess.GetForm for the editor matching
        /// the module's catalog. The editor is embedded as a borderless child filling the panel.
        /// The tree is disabled while the editor is created and shown.
        /// </summary>
        void FillPanel(string modular, string name, bool isNew) {
            if (panel1.Controls.Count > 0) {
                foreach (Control control in panel1.Controls) {
                    if (control is Form)
                        (control as Form).Close();
                }
            }
            panel1.Controls.Clear();
            if (string.IsNullOrWhiteSpace(modular) || string.IsNullOrWhiteSpace(name))
                return;
            if (_choseCount == null)
                return;
            treeAll.Enabled = false;
            string catalog = Models.Default.GetProcessCatalog(modular);
            BaseProcess form = BaseProcess.GetForm(catalog,
                                                   modular,
                                                   name,
                                                   _choseCount.Value);
            form.IsNew = isNew;
            form.TopLevel = false;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Dock = DockStyle.Fill;
            panel1.Controls.Add(form);
            form.Show();
            treeAll.Enabled = true;
            // Renames not yet saved are shown on the new editor. For example, if only the module
            // was renamed, its pending text is used and the catalog name comes from GetPcsName.
            if (_dicNameChange != null && _dicNameChange.Count > 0
                && (_dicNameChange.ContainsKey(catalog) || _dicNameChange.ContainsKey(modular))) {
                string catalogName = Models.Default.GetPcsName(catalog, _choseCount.Value.UserID, true);
                string modularName = Models.Default.GetPcsName(modular, _choseCount.Value.UserID, true);
                if (_dicNameChange.ContainsKey(catalog))
                    catalogName = _dicNameChange[catalog];
                if (_dicNameChange.ContainsKey(modular))
                    modularName = _dicNameChange[modular];
                form.ChangeDisplayNameTemp(catalogName, modularName);
            }
        }
        #region 新增、保存、删除、重置
        /// <summary>
        /// isNew and flag are captured now; flag is true when comFlag is on the enabled entry. The
        /// tree update in act is passed to the editor's ActSaveEvent and run on this form through
        /// ExpondFunc.InvokeRun.
        /// </summary>
        void btnSave_Click(object sender, EventArgs e) {
            if (panel1.Controls.Count == 0) return;
            if (_choseCount == null) return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form != null) {
                bool isNew = form.IsNew;
                bool flag = comFlag.SelectedIndex == 0;
                Action act = () => {
                    // The group node is looked up only at top level by "tn_" plus ProcessParent. A
                    // missing group throws.
                    TreeNode majorNode = treeAll.Nodes.Find("tn_" + form.ProcessParent, false).FirstOrDefault();
                    if (majorNode == null)
                        throw new ArgumentException("找不到父节点：" + form.ProcessModular);
                    // A newly saved print entry gets a node only if its name exists in the print
                    // properties. That node becomes the cached, selected node without reloading
                    // the editor.
                    if (isNew
                        && form.ProcessModular.Like("gs0101")) {
                        //增加工序可印刷大菜单
                        var dicItems = Models.Default.GetAllPrintProperties(_choseCount.Value);
                        if (!dicItems.ContainsKey(form.ProcessName))
                            return;
                        string displayName = dicItems[form.ProcessName].Item1;
                        int imageIdx = flag ? 2 : 3;
                        TreeNode tnSon = GenerateSubNode(displayName, imageIdx, imageIdx, form.ProcessName);
                        majorNode.Nodes.Add(tnSon);
                        _cacheNode = tnSon;
                        treeAll.SelectedNode = tnSon;
                        majorNode.Expand();
                    } else {
                        // Existing entries are updated in place: only print entries take the
                        // editor's DisplayName as text, and the icon follows the saved flag.
                        TreeNode tnSon = majorNode.Nodes.Find("tnSon_" + form.ProcessName, false).FirstOrDefault();
                        if (tnSon == null) throw new ArgumentException("囧，节点呢....");
                        if (form.ProcessModular.Like("gs0101"))
                            tnSon.Text = form.DisplayName;
                        tnSon.ImageIndex = tnSon.SelectedImageIndex = flag ? 2 : 3;
                    }
                    treeAll.Focus();
                    _cacheComFlag = comFlag.SelectedIndex;
                };
                // An editor without ActSaveEvent saves nothing and the tree is left unchanged.
                if (form.ActSaveEvent != null)
                    form.ActSaveEvent(flag, () => ExpondFunc.InvokeRun(act, this));
            }
        }
        /// <summary>
        /// Asks the hosted editor to reread its stored data, if it provides a handler.
        /// </summary>
        void btnReset_Click(object sender, EventArgs e) {
            if (panel1.Controls.Count == 0) return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form != null && form.ActReadEvent != null)
                form.ActReadEvent();
        }
        /// <summary>
        /// Runs the hosted editor's test handler, if any.
        /// </summary>
        void btnTest_Click(object sender, EventArgs e) {
            if (panel1.Controls.Count == 0) return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form != null && form.ActTestEvent != null)
                form.ActTestEvent();
        }
        /// <summary>
        /// Uses the same Yes/No/Cancel prompt as BeforeSelect. It then opens an empty print entry
        /// named "-1" marked new and enabled, with no tree node cached.
        /// </summary>
        void btnNew_Click(object sender, EventArgs e) {
            if (panel1.Controls.Count > 0) {
                var form = panel1.Controls[0] as BaseProcess;
                if (form != null && form.IsEditting) {
                    var choice = MessageBox.Show("设置已更改，是否保存？ 是－保存，否－不保存，取消－继续编辑", "确定信息", MessageBoxButtons.YesNoCancel);
                    if (choice == DialogResult.Yes)
                        btnSave_Click(null, null);
                    else if (choice == DialogResult.Cancel)
                        return;
                }
            }
            _cacheNode = null;
            comFlag.SelectedIndex = 0;
            FillPanel("gs0101", "-1", true);
        }
        /// <summary>
        /// The callback refreshes this button's state on this form's thread once the print loss
        /// window reports back.
        /// </summary>
        void btnPrintLossAlone_Click(object sender, EventArgs e) {
            if (_choseCount == null)
                return;
            Action act = () => ExpondFunc.InvokeRun(SetBtnPrintLossAloneTip, this);
            PrintLossEx.ShowSingleTon(_choseCount.Value, FormWindowState.Maximized, MdiParent, act);
        }
        /// <summary>
        /// No set disables the button. If no table exists and the set is another user's, the button
        /// is disabled with a "none" tip. If none exists and the set is the operator's, the tip
        /// offers to create one. An existing table gets an edit tip. Errors are shown, not thrown.
        /// </summary>
        void SetBtnPrintLossAloneTip() {
            if (_choseCount == null) {
                btnPrintLossAlone.Enabled = false;
                return;
            } else if (!btnPrintLossAlone.Enabled)
                btnPrintLossAlone.Enabled = true;
            try {
                var state = Models.Default.GetPrintLossEx(_choseCount.Value);
                if (state == null) {
                    if (_choseCount.Value.UserID != Models.OperateUserID) {
                        btnPrintLossAlone.Enabled = false;
                        btnPrintLossAlone.ToolTipText = "无-印刷损耗印色表";
                        return;
                    }
                    btnPrintLossAlone.ToolTipText = "新增-印刷损耗印色表";
                } else
                    btnPrintLossAlone.ToolTipText = "编辑-印刷损耗印色表";
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// The dropdown is rebuilt each time it opens, listing processes similar to the hosted
        /// editor's. Each item carries a (KeyA, KeyB) tuple for Event_ImportOtherData.
        /// </summary>
        void btnImport_DropDownOpening(object sender, EventArgs e) {
            btnImport.DropDownItems.Clear();
            if (panel1.Controls.Count == 0)
                return;
            if (_choseCount == null)
                return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form == null) return;
            // Items without a click handler are added disabled, as the "no data" placeholder is.
            Action<string, Tuple<string, string>, EventHandler> loadParam = (txt, tag, eventClick) => {
                ToolStripMenuItem item = new ToolStripMenuItem(txt);
                if (tag != null)
                    item.Tag = tag;
                if (eventClick != null)
                    item.Click += eventClick;
                else item.Enabled = false;
                btnImport.DropDownItems.Add(item);
            };
            string modular = form.ProcessModular;
            List<XmlState> items = Models.Default.GetSimilarProcess(_choseCount.Value, modular, form.ProcessName);
            if (items.Count <= 0) {
                loadParam("无可导入数据", null, null);
                return;
            }
            // Print entries take their label from the print properties and skip any KeyB missing
            // there. Other modules use GetPcsName.
            if (modular.Like("gs0101")) { //印刷单表格
                var Dic = Models.Default.GetAllPrintProperties(_choseCount.Value);
                foreach (var item in items) {
                    var state = item;
                    if (!Dic.ContainsKey(state.KeyB))
                        continue;
                    loadParam(Dic[state.KeyB].Item1, Tuple.Create(state.KeyA, state.KeyB), Event_ImportOtherData);
                }
            } else {
                foreach (var item in items) {
                    var state = item;
                    string dispName = Models.Default.GetPcsName(state.KeyB,_choseCount.Value.UserID, true);
                    loadParam(dispName, Tuple.Create(state.KeyA, state.KeyB), Event_ImportOtherData);
                }
            }
        }
        /// <summary>
        /// Passes the chosen item's two keys, in tuple order, to the hosted editor's import
        /// handler.
        /// </summary>
        void Event_ImportOtherData(object sender, EventArgs e) {
            if (_choseCount == null) //不限账套控制(只要当前有账套可写即可
                return;
            var item = sender as ToolStripMenuItem;
            if (item == null) return;
            var tag = item.Tag as Tuple<string, string>;//modular,name
            if (tag == null) return;
            if (panel1.Controls.Count == 0)
                return;
            if (_choseCount == null)
                return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form != null && form.ActImportEvent != null)
                form.ActImportEvent(tag.Item1, tag.Item2);
        }
        /// <summary>
        /// Opens the process group editor modally.
        /// </summary>
        void btnProcessGroup_Click(object sender, EventArgs e) {
            ProcessGroup pg = new ProcessGroup();
            pg.ShowDialog();
        }
        /// <summary>
        /// Before confirming, it lists every product template using the module, sorted by
        /// Product_Modular, as a warning. The in-use result is passed to DeleteProcessData.
        /// </summary>
        void DeleteNodeData(string modular, string name, string txt) {
            List<Quot_Product_Model_M> models;
            var state = Models.Default.CheckProcessInUsed(_choseCount.Value, modular, out models);
            string messageTitle = "";
            if (state) {
                messageTitle += "请注意：工序正在被以下产品模版调用："
                    + string.Join("，",
                                  models.OrderBy(x => x.Product_Modular)
                                        .Select(x => string.Format("【{0} -> {1}】", x.Product_Modular, x.Product_Name)))
                    + "\r\n确定删除后，以上产品模版中的工序数据会同时清除，同时可能导致历史报价单数据有误。\r\n\r\n";
            }
            var choice = MessageBox.Show(messageTitle + "确定删除当前账套下的工序模版【" + txt + "】的相关数据？", "提示", MessageBoxButtons.OKCancel);
            if (choice == DialogResult.Cancel)
                return;
            if (_choseCount == null)
                return;
            Models.Default.DeleteProcessData(_choseCount.Value, modular, name, state);
            // The node is searched for recursively by "tnSon_" plus name. Print entries lose their
            // node entirely, while other processes fall back to the undefined icon 4.
            TreeNode tn = treeAll.Nodes.Find("tnSon_" + name, true).FirstOrDefault();
            if (tn == null) throw new ArgumentException("找不到节点：" + modular);
            if (modular.Like("gs0101"))
                tn.Remove();
            else tn.ImageIndex = tn.SelectedImageIndex = 4;
            // Clears the editor and the selection so that the next click loads fresh with no
            // prompt.
            panel1.Controls.Clear();
            if (tn.Parent != null && !tn.Parent.IsExpanded)
                tn.Parent.Expand();
            treeAll.SelectedNode = null;
            _cacheNode = null;
            treeAll.Focus();
            _cacheComFlag = comFlag.SelectedIndex;
        }
        /// <summary>
        /// A new, unsaved editor has nothing stored, so it is ignored.
        /// </summary>
        void btnDelete_Click(object sender, EventArgs e) {
            if (panel1.Controls.Count == 0)
                return;
            var form = panel1.Controls[0] as BaseProcess;
            if (form != null) {
                if (form.IsNew) return;
                DeleteNodeData(form.ProcessModular, form.ProcessName, form.DisplayName);
            }
        }
        /// <summary>
        /// Derives the module from the parent: children of gp01 are "gs0101" entries, and others
        /// are their own module. The node text is used in the confirmation.
        /// </summary>
        void menuDelProcess_Click(object sender, EventArgs e) {
            TreeNode tn = menuRight.Tag as TreeNode;
            if (tn == null || tn.ImageIndex == 4)
                return;
            var parentCode = tn.Parent.Tag as string;
            string modular = parentCode;
            string name = tn.Tag as string;
            if (!parentCode.Like("gp01"))
                modular = name;
            else modular = "gs0101";
            DeleteNodeData(modular, name, tn.Text);
        }
        #endregion

        /// <summary>
        /// Only starts editing when LabelEdit is allowed; the tree's BeforeLabelEdit can still
        /// cancel it.
        /// </summary>
        void menuItemRename_Click(object sender, EventArgs e) {
            var tn = treeAll.SelectedNode;
            if (tn == null) return;
            if (treeAll.LabelEdit)
                tn.BeginEdit();
        }
        /// <summary>
        /// A null label means editing ended without a change. All validation messages are collected
        /// and shown together, and any error cancels the edit. For example, a label of 21
        /// characters or one containing "/" is rejected.
        /// </summary>
        void treeAll_AfterLabelEdit(object sender, NodeLabelEditEventArgs e) {
            string text = e.Label;
            string pcsID = e.Node.Tag as string;
            if (text == null) return;
            string exMsg = "";
            if (string.IsNullOrWhiteSpace(pcsID))
                exMsg += "\r\n获取工序ID失败。";
            if (string.IsNullOrWhiteSpace(text) || text.Length > _lenPcsNameLmt)
                exMsg += "\r\n" + string.Format("工序名称长度应在1~{0}内", _lenPcsNameLmt);
            if (!Regex.IsMatch(text, _patternPcsName))
                exMsg += "\r\n有特殊字符！汉字/字母/数字/()为合法字符";
            if (!string.IsNullOrWhiteSpace(exMsg)) {
                MessageBox.Show("工序重命名出错！" + exMsg);
                e.CancelEdit = true;
                return;
            }
            // A valid rename replaces any earlier pending name for the same ID and starts the
            // delayed save.
            _dicNameChange = _dicNameChange ?? new Dictionary<string, string>();
            if (_dicNameChange.ContainsKey(pcsID))
                _dicNameChange.Remove(pcsID);
            _dicNameChange.Add(pcsID, text);
            if (!tmrSavePcsRename.Enabled)
                tmrSavePcsRename.Enabled = true;
            // If the renamed node is the one being edited, the editor's titles are updated at
            // once, using the parent group's name and the new label.
            if (_cacheNode == e.Node && panel1.Controls.Count != 0) {
                BaseProcess process = panel1.Controls[0] as BaseProcess;
                if (process != null) {
                    string parentNodeTag = e.Node.Parent == null ? "" : e.Node.Parent.Tag as string;
                    if (string.IsNullOrWhiteSpace(parentNodeTag))
                        return;
                    process.ChangeDisplayNameTemp(Models.Default.GetPcsName(parentNodeTag, _choseCount.Value.UserID, true), e.Label);
                }
            }
        }
        /// <summary>
        /// One or more CJK ideographs, ASCII letters, digits, ASCII or full-width parentheses,
        /// underscores or hyphens.
        /// </summary>
        string _patternPcsName = @"^[\u4e00-\u9fa5a-zA-Z0-9\(\)（）_\-]+$";
        int _lenPcsNameLmt = 20;
        /// <summary>
        /// The timer is stopped first so that each batch is handled once. Pending names stay
        /// pending when the set is not the operator's or when nothing changed.
        /// </summary>
        void tmrSavePcsRename_Tick(object sender, EventArgs e) {
            tmrSavePcsRename.Stop();
            if (_dicNameChange == null || _dicNameChange.Count <= 0)
                return;
            if (_choseCount == null || _choseCount.Value.UserID != Models.OperateUserID)
                return;
            UserSetting set = Models.Default.GetUserSettingByUserID(Models.OperateUserID);
            // The operator's stored renames are parsed into a dictionary using '︙' and '§' as
            // separators.
            Dictionary<string, string> dbDicTemp = set.ProcessRename.ToDictionaryEx('︙', '§');
            bool changed = false;
            foreach (var kv in _dicNameChange) {
                string dbName = Models.Default.GetPcsNameFromSys(kv.Key, true);
                // A name equal to the system name removes the stored override. A differing name is
                // added or replaced unless it is already stored.
                if (dbName.Like(kv.Value)) { //改成和数据库一样的[（名称一致），除非调出来再改回去得到不一致的名称]
                    if (dbDicTemp.ContainsKey(kv.Key)) {
                        dbDicTemp.Remove(kv.Key);
                        if (!changed)
                            changed = true;
                    } else continue;
                } else {
                    if (dbDicTemp.ContainsKey(kv.Key) && dbDicTemp[kv.Key].Like(kv.Value)) {
                        continue;
                    }
                    if (!changed) changed = true;
                    dbDicTemp.Remove(kv.Key);
                    dbDicTemp.Add(kv.Key, kv.Value);
                }
            }
            if (!changed) return;
            // Rebuilds the string as '︙' + key + '§' + value for each entry. For example, stored
            // "︙A§X" with pending A→Y (system name Z) becomes "︙A§Y". Pending A→Z removes A and
            // yields an empty string.
            string fullStr = string.Join("", dbDicTemp.Select(x => "︙" + x.Key + "§" + x.Value));
            // Pending renames are cleared only through this callback given to
            // SaveProcessRenameOnly.
            Action act = () => {
                _dicNameChange.Clear();
            };
            Models.Default.SaveProcessRenameOnly(fullStr, act);
        }
        /// <summary>
        /// The one shared instance; it is replaced after disposal.
        /// </summary>
        static ProcessSetting _singleTon = null;
        /// <summary>
        /// With no set given, the operator's default set is used. A closed or never-created form is
        /// rebuilt. It is brought to the front only once its handle exists.
        /// </summary>
        public static void ShowSingleTon(FormWindowState windowState = FormWindowState.Maximized
            , Form parent = null
            , QuotCode? count = null) {
            if (count == null)
                count = Models.Default.GetSelfDefaultCount();
            if (_singleTon == null || _singleTon.IsDisposed)
                _singleTon = new ProcessSetting(count);
            if (parent != null)
                _singleTon.MdiParent = parent;
            if (_singleTon.WindowState != windowState)
                _singleTon.WindowState = windowState;
            if (Setting.SetFrontWindow != null && _singleTon.IsHandleCreated)
                Setting.SetFrontWindow(_singleTon.Handle);
            _singleTon.Show();
            // Switches an already open form to the requested set. Once Load has subscribed
            // SelectedIndexChanged, this assignment reloads the data.
            if (count != _singleTon._choseCount && count != null)
                _singleTon.comSetChooser.ComboBox.SelectedValue = count;
        }
        /// <summary>
        /// Disposes the shared instance, if any, and forgets it so that the next ShowSingleTon
        /// creates a new one.
        /// </summary>
        public static void DisposeSingleTon() {
            if (_singleTon != null)
                _singleTon.Dispose();
            _singleTon = null;
        }
        /// <summary>
        /// Read from the set chooser on every access, so it always reflects the current selection.
        /// It is null when nothing is selected. The cast holds because the DataSource is a list of
        /// QuotCode-keyed pairs with ValueMember "Key".
        /// </summary>
        QuotCode? _choseCount {
            get {
                if (comSetChooser == null || comSetChooser.ComboBox == null
                    || comSetChooser.ComboBox.SelectedValue == null)
                    return null;
                return (QuotCode)comSetChooser.ComboBox.SelectedValue;
            }
        }

        #region 窗体设计器生成的代码
        private System.ComponentModel.IContainer components = null;
        private Panel panel1;
        private PanelEx panelEx1;
        private TreeView treeAll;
        private Splitter splitter1;
        /// <summary>
        /// Indices 0 and 1 are the group folder icons. 2, 3 and 4 mark enabled, disabled and
        /// undefined processes, and the code reads a node's ImageIndex as its status.
        /// </summary>
        private ImageList imageList1;
        private ContextMenuStrip menuRight;
        private ToolStripMenuItem menuDelProcess;
        private ToolStrip toolStrip1;
        private ToolStripLabel toolStripLabel1;
        private ToolStripComboBox comSetChooser;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnNew;
        private ToolStripButton btnSave;
        private ToolStripButton btnReset;
        private ToolStripButton btnTest;
        private ToolStripButton btnDelete;
        private ToolStripButton btnProcessGroup;
        /// <summary>
        /// Index 0 is enabled and index 1 is disabled. Saves, the tree icons and the initial flag
        /// of each loaded editor all follow this mapping.
        /// </summary>
        private ToolStripComboBox comFlag;
        private ToolStripDropDownButton btnImport;
        private Panel panel2;
        private CheckBox chkHideUnActived;
        private CheckBox chkHideUnDefined;
        private ToolStripButton btnClose;
        private ToolStripButton btnPrintLossAlone;
        private ToolStripMenuItem menuItemRename;
        /// <summary>
        /// Drives the delayed rename save; its interval is set in the constructor.
        /// </summary>
        private Timer tmrSavePcsRename;

        /// <summary>
        /// Releases the designer components container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout: toolbar at top, the tree with its filter checkboxes docked left, a
        /// splitter, and panel1 filling the rest. Some buttons are wired here and others in the
        /// constructor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProcessSetting));
            this.panel1 = new Panel();
            this.imageList1 = new ImageList(this.components);
            this.splitter1 = new Splitter();
            this.menuRight = new ContextMenuStrip(this.components);
            this.menuDelProcess = new ToolStripMenuItem();
            this.menuItemRename = new ToolStripMenuItem();
            this.toolStrip1 = new ToolStrip();
            this.toolStripLabel1 = new ToolStripLabel();
            this.comSetChooser = new ToolStripComboBox();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this.comFlag = new ToolStripComboBox();
            this.btnNew = new ToolStripButton();
            this.btnSave = new ToolStripButton();
            this.btnReset = new ToolStripButton();
            this.btnTest = new ToolStripButton();
            this.btnDelete = new ToolStripButton();
            this.btnImport = new ToolStripDropDownButton();
            this.btnProcessGroup = new ToolStripButton();
            this.btnPrintLossAlone = new ToolStripButton();
            this.btnClose = new ToolStripButton();
            this.panelEx1 = new PanelEx();
            this.treeAll = new TreeView();
            this.panel2 = new Panel();
            this.chkHideUnDefined = new CheckBox();
            this.chkHideUnActived = new CheckBox();
            this.tmrSavePcsRename = new Timer(this.components);
            this.menuRight.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.panelEx1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.BorderStyle = BorderStyle.Fixed3D;
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(173, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(741, 508);
            this.panel1.TabIndex = 1;
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "FolderClose.png");
            this.imageList1.Images.SetKeyName(1, "FolderOpen.png");
            this.imageList1.Images.SetKeyName(2, "FlagActive.png");
            this.imageList1.Images.SetKeyName(3, "FlagDelete.png");
            this.imageList1.Images.SetKeyName(4, "FlagUndefine.png");
            // 
            // splitter1
            // 
            this.splitter1.Location = new Point(170, 25);
            this.splitter1.Name = "splitter1";
            this.splitter1.Size = new Size(3, 508);
            this.splitter1.TabIndex = 16;
            this.splitter1.TabStop = false;
            // 
            // menuRight
            // 
            this.menuRight.Items.AddRange(new ToolStripItem[] {
            this.menuDelProcess,
            this.menuItemRename});
            this.menuRight.Name = "menuRight";
            this.menuRight.Size = new Size(137, 48);
            // 
            // menuDelProcess
            // 
            this.menuDelProcess.Name = "menuDelProcess";
            this.menuDelProcess.Size = new Size(136, 22);
            this.menuDelProcess.Text = "删除模版";
            this.menuDelProcess.Click += new EventHandler(this.menuDelProcess_Click);
            // 
            // menuItemRename
            // 
            this.menuItemRename.Name = "menuItemRename";
            this.menuItemRename.Size = new Size(136, 22);
            this.menuItemRename.Text = "工序重命名";
            // 
            // toolStrip1
            // 
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.toolStripLabel1,
            this.comSetChooser,
            this.toolStripSeparator2,
            this.comFlag,
            this.btnNew,
            this.btnSave,
            this.btnReset,
            this.btnTest,
            this.btnDelete,
            this.btnImport,
            this.btnProcessGroup,
            this.btnPrintLossAlone,
            this.btnClose});
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(914, 25);
            this.toolStrip1.TabIndex = 2;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new Size(44, 22);
            this.toolStripLabel1.Text = "账套：";
            // 
            // comSetChooser
            // 
            this.comSetChooser.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comSetChooser.ForeColor = Color.FromArgb(255, 128, 0);
            this.comSetChooser.Name = "comSetChooser";
            this.comSetChooser.Size = new Size(150, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.AutoSize = false;
            this.toolStripSeparator2.ForeColor = SystemColors.ControlText;
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(15, 25);
            // 
            // comFlag
            // 
            this.comFlag.DropDownStyle = ComboBoxStyle.DropDownList;
            this.comFlag.Items.AddRange(new object[] {
            "启用",
            "禁用"});
            this.comFlag.Name = "comFlag";
            this.comFlag.Size = new Size(75, 25);
            // 
            // btnNew
            // 
            this.btnNew.Image = Properties.Resources.New;
            this.btnNew.ImageTransparentColor = Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(76, 22);
            this.btnNew.Text = "新建印刷";
            this.btnNew.Click += new EventHandler(this.btnNew_Click);
            // 
            // btnSave
            // 
            this.btnSave.Image = Properties.Resources.Save;
            this.btnSave.ImageTransparentColor = Color.Magenta;
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(52, 22);
            this.btnSave.Text = "保存";
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            // 
            // btnReset
            // 
            this.btnReset.Image = Properties.Resources.Reset;
            this.btnReset.ImageTransparentColor = Color.Magenta;
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new Size(52, 22);
            this.btnReset.Text = "重置";
            this.btnReset.Click += new EventHandler(this.btnReset_Click);
            // 
            // btnTest
            // 
            this.btnTest.Image = Properties.Resources.Test;
            this.btnTest.ImageTransparentColor = Color.Magenta;
            this.btnTest.Name = "btnTest";
            this.btnTest.Size = new Size(52, 22);
            this.btnTest.Text = "测试";
            this.btnTest.Click += new EventHandler(this.btnTest_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Image = Properties.Resources.Trash;
            this.btnDelete.ImageTransparentColor = Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(52, 22);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            // 
            // btnImport
            // 
            this.btnImport.Image = Properties.Resources.ImportSet;
            this.btnImport.ImageTransparentColor = Color.Magenta;
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new Size(61, 22);
            this.btnImport.Text = "导入";
            this.btnImport.ToolTipText = "导入其他账套数据";
            // 
            // btnProcessGroup
            // 
            this.btnProcessGroup.DisplayStyle = ToolStripItemDisplayStyle.Text;
            this.btnProcessGroup.ForeColor = Color.Red;
            this.btnProcessGroup.Image = ((Image)(resources.GetObject("btnProcessGroup.Image")));
            this.btnProcessGroup.ImageTransparentColor = Color.Magenta;
            this.btnProcessGroup.Name = "btnProcessGroup";
            this.btnProcessGroup.Size = new Size(60, 22);
            this.btnProcessGroup.Text = "工序分组";
            this.btnProcessGroup.Click += new EventHandler(this.btnProcessGroup_Click);
            // 
            // btnPrintLossAlone
            // 
            this.btnPrintLossAlone.ForeColor = Color.Blue;
            this.btnPrintLossAlone.Image = Properties.Resources.Setting;
            this.btnPrintLossAlone.ImageTransparentColor = Color.Magenta;
            this.btnPrintLossAlone.Name = "btnPrintLossAlone";
            this.btnPrintLossAlone.Size = new Size(112, 22);
            this.btnPrintLossAlone.Text = "印刷损耗印色表";
            this.btnPrintLossAlone.ToolTipText = "新增印刷损耗印色表";
            this.btnPrintLossAlone.Click += new EventHandler(this.btnPrintLossAlone_Click);
            // 
            // btnClose
            // 
            this.btnClose.Image = Properties.Resources.Close;
            this.btnClose.ImageTransparentColor = Color.Magenta;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(52, 22);
            this.btnClose.Text = "关闭";
            // 
            // panelEx1
            // 
            this.panelEx1.AssociatedSplitter = null;
            this.panelEx1.BackColor = Color.Transparent;
            this.panelEx1.CaptionFont = new Font("微软雅黑", 9F, FontStyle.Bold);
            this.panelEx1.ColorScheme = ColorScheme.Custom;
            this.panelEx1.Controls.Add(this.treeAll);
            this.panelEx1.Controls.Add(this.panel2);
            this.panelEx1.CustomColors.BorderColor = Color.FromArgb(184, 184, 184);
            this.panelEx1.CustomColors.CaptionCloseIcon = SystemColors.ControlText;
            this.panelEx1.CustomColors.CaptionExpandIcon = SystemColors.ControlText;
            this.panelEx1.CustomColors.CaptionGradientBegin = SystemColors.GradientInactiveCaption;
            this.panelEx1.CustomColors.CaptionGradientEnd = Color.White;
            this.panelEx1.CustomColors.CaptionGradientMiddle = Color.FromArgb(248, 248, 248);
            this.panelEx1.CustomColors.CaptionSelectedGradientBegin = Color.FromArgb(194, 224, 255);
            this.panelEx1.CustomColors.CaptionSelectedGradientEnd = Color.FromArgb(194, 224, 255);
            this.panelEx1.CustomColors.CaptionText = SystemColors.ControlText;
            this.panelEx1.CustomColors.CollapsedCaptionText = SystemColors.ControlText;
            this.panelEx1.CustomColors.ContentGradientBegin = SystemColors.ButtonFace;
            this.panelEx1.CustomColors.ContentGradientEnd = Color.FromArgb(252, 252, 252);
            this.panelEx1.CustomColors.InnerBorderColor = SystemColors.Window;
            this.panelEx1.Dock = DockStyle.Left;
            this.panelEx1.ForeColor = SystemColors.ControlText;
            this.panelEx1.Image = null;
            this.panelEx1.Location = new Point(0, 25);
            this.panelEx1.MinimumSize = new Size(20, 20);
            this.panelEx1.Name = "panelEx1";
            this.panelEx1.ShowExpandIcon = true;
            this.panelEx1.Size = new Size(170, 508);
            this.panelEx1.TabIndex = 0;
            this.panelEx1.Text = "工序列表";
            this.panelEx1.ToolTipTextCloseIcon = null;
            this.panelEx1.ToolTipTextExpandIconPanelCollapsed = null;
            this.panelEx1.ToolTipTextExpandIconPanelExpanded = null;
            // 
            // treeAll
            // 
            this.treeAll.BackColor = Color.White;
            this.treeAll.Dock = DockStyle.Fill;
            this.treeAll.FullRowSelect = true;
            this.treeAll.ImageIndex = 0;
            this.treeAll.ImageList = this.imageList1;
            this.treeAll.Indent = 15;
            this.treeAll.ItemHeight = 18;
            this.treeAll.Location = new Point(1, 21);
            this.treeAll.Name = "treeAll";
            this.treeAll.SelectedImageIndex = 0;
            this.treeAll.Size = new Size(168, 462);
            this.treeAll.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.White;
            this.panel2.Controls.Add(this.chkHideUnDefined);
            this.panel2.Controls.Add(this.chkHideUnActived);
            this.panel2.Dock = DockStyle.Bottom;
            this.panel2.Location = new Point(1, 483);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(168, 24);
            this.panel2.TabIndex = 1;
            // 
            // chkHideUnDefined
            // 
            this.chkHideUnDefined.AutoSize = true;
            this.chkHideUnDefined.ForeColor = Color.Blue;
            this.chkHideUnDefined.Location = new Point(86, 4);
            this.chkHideUnDefined.Name = "chkHideUnDefined";
            this.chkHideUnDefined.Size = new Size(84, 16);
            this.chkHideUnDefined.TabIndex = 0;
            this.chkHideUnDefined.Text = "隐藏未定义";
            this.chkHideUnDefined.UseVisualStyleBackColor = true;
            // 
            // chkHideUnActived
            // 
            this.chkHideUnActived.AutoSize = true;
            this.chkHideUnActived.ForeColor = Color.Blue;
            this.chkHideUnActived.Location = new Point(4, 4);
            this.chkHideUnActived.Name = "chkHideUnActived";
            this.chkHideUnActived.Size = new Size(72, 16);
            this.chkHideUnActived.TabIndex = 0;
            this.chkHideUnActived.Text = "隐藏禁用";
            this.chkHideUnActived.UseVisualStyleBackColor = true;
            // 
            // ProcessSetting
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(914, 533);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.panelEx1);
            this.Controls.Add(this.toolStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "ProcessSetting";
            this.Text = "工序设置";
            this.menuRight.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panelEx1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
