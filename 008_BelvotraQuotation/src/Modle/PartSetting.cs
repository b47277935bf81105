/*
 * A single shared window for editing per-part settings of a chosen QuotCode set. The toolbar combo
 * lists the sets the user may read. Choosing a set reloads its data and rebuilds the tree of part
 * names. Selecting a tree node hosts that part's editor form in panel1. The toolbar buttons
 * forward to that hosted IPartModel. When a set belongs to another user, the window is read-only
 * and the edit buttons are hidden.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.ControlLib;
using Belvotra.Quotation.Modle.ProductModle;
using Belvotra.Quotation.Properties;
using Belvotra.Quotation.ServiceReference;

namespace Belvotra.Quotation.Modle
{
    public partial class PartSetting : Form
    {
        /// <summary>
        /// Null when the combo, its inner ComboBox or its selection is missing, for example before
        /// the data source is bound in Load.
        /// </summary>
        private QuotCode? _choseCount
        {
            get
            {
                if (comSetChooser == null || comSetChooser.ComboBox == null || comSetChooser.ComboBox.SelectedValue == null) { return null; }
                return (QuotCode)comSetChooser.ComboBox.SelectedValue;
            }
        }
        /// <summary>
        /// Private, so instances come only from ShowSingleTon; the Load handler reads the captured
        /// count.
        /// </summary>
        private PartSetting(QuotCode? count)
        {
            InitializeComponent();
            treeAll.BeforeSelect += treeAll_BeforeSelect;
            btnClose.Click += (a, b) => Close();
            Load += delegate
                        {
                            // Each entry pairs a QuotCode built from User_ID and Count_Set_ID with
                            // its description; the "Value"/"Key" members below bind those two
                            // parts.
                            var data = Models.Default.GetRightableCountList(CountSetRight.Read).Select(x => new KeyValuePair<QuotCode, string>(new QuotCode(x.User_ID, x.Count_Set_ID), Models.Default.GetCountDesc(x, false))).ToList();
                            comSetChooser.ComboBox.DisplayMember = "Value";
                            comSetChooser.ComboBox.ValueMember = "Key";
                            comSetChooser.ComboBox.DataSource = data;
                            // With no set given, the window closes itself and opens CountSetting
                            // modally instead.
                            if (!count.HasValue)
                            {
                                MessageBox.Show("请先定义账套数据");
                                Close();
                                new CountSetting().ShowDialog();
                            }
                            else
                            {
                                // The initial value is selected before SelectedIndexChanged is
                                // subscribed, so binding and preselecting do not run
                                // LoadAllDataAfterChangeSet; LoadForm is then called once
                                // directly.
                                comSetChooser.ComboBox.SelectedValue = count;
                                comSetChooser.SelectedIndexChanged += (x, y) =>
                                                                                            {

                                                                                                if (!_choseCount.HasValue) { return; }
                                                                                                // The set's data is reloaded before the tree is
                                                                                                // rebuilt, so editors created afterwards read the
                                                                                                // new set.
                                                                                                Models.Default.LoadAllDataAfterChangeSet(_choseCount.Value);
                                                                                                LoadForm();
                                                                                            };
                                                                LoadForm();
                                                                treeAll.Focus();
                            }
                        };
        }
        TreeNode _cacheNode;
        bool _readOnlyMode = false;
        void LoadForm()
        {
            LoadTree();
            // Read-only whenever no set is chosen or the set's UserID differs from
            // Models.OperateUserID.
            _readOnlyMode = (!_choseCount.HasValue || _choseCount.Value.UserID != Models.OperateUserID);
            btnSave.Visible = btnSave.Enabled = !_readOnlyMode;
            btnChooser.Visible = btnChooser.Enabled = !_readOnlyMode;
            btnOtherVisible.Visible = btnOtherVisible.Enabled = !_readOnlyMode;
        }
        /// <summary>
        /// Reselecting the cached node does nothing. Moving to another node may first ask whether
        /// to save the hosted editor's changes.
        /// </summary>
        void treeAll_BeforeSelect(object sender, TreeViewCancelEventArgs e)
        {
            Action doLoad = delegate
                                {
                                    FillPanel(e.Node.Text);
                                    _cacheNode = e.Node;
                                };
            // On the first selection, or in read-only mode, the panel is replaced without checking
            // for unsaved edits.
            if (_cacheNode == null || _readOnlyMode)
            { doLoad(); }
            else if (_cacheNode != null && _cacheNode != e.Node)
            {
                if (panel1.Controls.Count > 0)
                {
                    var ipart = panel1.Controls[0] as IPartModel;
                    if (ipart == null)
                    { return; }
                    if (ipart.IsEditting)
                    {
                        // Yes saves and then loads the new part; No loads it and drops the edits.
                        var check = MessageBox.Show("设置已更改，是否保存？ 是－保存，否－不保存，取消－继续编辑", "确定信息", MessageBoxButtons.YesNoCancel);
                        if (check == DialogResult.Cancel)
                        {
                            // Cancel keeps the tree on the current node, so the edited panel and
                            // its unsaved changes stay. After a set switch has rebuilt the tree
                            // the cached node is gone, so the new set's part is loaded instead.
                            if (_cacheNode.TreeView != null)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                        else if (check == DialogResult.Yes)
                        {
                            // btnSave_Click uses neither argument, so nulls are passed.
                            btnSave_Click(null, null);
                        }
                    }
                }
                // Also reached when the panel is empty or the hosted editor has no pending edits.
                doLoad();
            }

        }

        private static PartSetting _singleTon;
        /// <summary>
        /// Reuses the live instance or creates a new one, falling back to the user's default set
        /// when no count is passed. Because Show raises Load on first display, the later comparison
        /// mostly acts when the window already existed. Changing SelectedValue there fires the
        /// set-change handler, which reloads the data and the tree.
        /// </summary>
        public static void ShowSingleTon(FormWindowState windowState = FormWindowState.Maximized, Form parent = null, QuotCode? count = null)
        {
            if (count == null)
            { count = Models.Default.GetSelfDefaultCount(); }
            if (_singleTon == null || _singleTon.IsDisposed)
            {
                _singleTon = new PartSetting(count) { };
            }
            if (parent != null) _singleTon.MdiParent = parent;
            if (!_singleTon.WindowState.Equals(windowState)) _singleTon.WindowState = windowState;
            // The handle exists only after an earlier Show, so a new window is not brought to the
            // front here.
            if (Setting.SetFrontWindow != null && _singleTon.IsHandleCreated)
            { Setting.SetFrontWindow(_singleTon.Handle); }
            _singleTon.Show();
            if (count != null && count != _singleTon._choseCount)
            { _singleTon.comSetChooser.ComboBox.SelectedValue = count; }
        }
        /// <summary>
        /// Clearing the field makes the next ShowSingleTon build a new window.
        /// </summary>
        public static void DisposeSingleTon()
        {
            if (_singleTon != null)
            {
                _singleTon.Dispose();
            }
            _singleTon = null;
        }
        /// <summary>
        /// Nodes use image index 0, and 1 when selected. Selecting the first node raises
        /// BeforeSelect, which fills the panel.
        /// </summary>
        void LoadTree()
        {
            treeAll.Nodes.Clear();
            if (!_choseCount.HasValue) { return; }
            var all = PartCfg.Parts.Select(x => new TreeNode(x, 0, 1)).ToArray();
            treeAll.Nodes.AddRange(all);
            if (treeAll.Nodes.Count > 0)
                treeAll.SelectedNode = treeAll.Nodes[0];
        }
        void FillPanel(string part)
        {
            // Controls.Clear only removes controls, so hosted forms are closed before they are
            // dropped.
            foreach (Form hosted in panel1.Controls.OfType<Form>().ToList())
                hosted.Close();
            panel1.Controls.Clear();
            if (string.IsNullOrWhiteSpace(part)) { return; }
            if (!_choseCount.HasValue) { return; }
            // "彩盒" is the only part that uses PartModelForBox; every other name uses PartModel.
            if (part != "彩盒")
            {
                // TopLevel false lets the form sit inside panel1 as a child control.
                var a = new PartModel(part, _choseCount.Value) { TopLevel = false, IsSetMode = true, ChkAdmin = true };
                panel1.Controls.Add(a);
                a.SwitchMoreOption(false, true);
                a.Show();
            }
            else
            {
                var a = new PartModelForBox(_choseCount.Value, true) { TopLevel = false, IsSetMode = true, ChkAdmin = true };
                panel1.Controls.Add(a);
                a.SwitchMoreOption(false, true);
                a.Show();
            }
        }

        /// <summary>
        /// FillPanel leaves at most one hosted control, so index 0 is the current editor.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0)
            { return; }
            var par = panel1.Controls[0] as IPartModel;
            if (par != null)
                par.Save();
            treeAll.Focus();
        }



        private void btnReset_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0)
            { return; }
            var par = panel1.Controls[0] as IPartModel;
            if (par != null)
            {
                // SwitchMoreOption is reapplied with the same arguments FillPanel used, after the
                // defaults are read back.
                par.ReadDefault();
                par.SwitchMoreOption(false, true);
            }
        }

        private void btnOtherVisible_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0)
            { return; }
            var par = panel1.Controls[0] as IPartModel;
            if (par != null)
            {
                // Forwards to the hosted editor's own handler, passing the toolbar button as the
                // sender.
                par.btnOther_Click(btnOtherVisible, EventArgs.Empty);
            }
        }

        private void btnChooser_Click(object sender, EventArgs e)
        {
            if (panel1.Controls.Count == 0)
            { return; }
            var par = panel1.Controls[0] as IPartModel;
            if (par != null)
            {
                par.btnCommon_Click(btnChooser, EventArgs.Empty);
            }
        }
    }
}
