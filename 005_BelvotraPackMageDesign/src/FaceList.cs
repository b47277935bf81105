/*
 * Shows a borderless side panel whose list rows carry a face id in Tag and a display name in Text.
 * Clicks, double clicks, the Delete key and the buttons are passed to the owner only through the
 * public Action fields, and each call is skipped when its field is null. IsMouseIn is set and
 * cleared by mouse events and gates DeleteItem. The owner fills and empties the list with AddItem,
 * DeleteOutside and ClearItems, and reads ids back in row order with ListOrder.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.Design
{
    public partial class FaceList : Form
    {
        public FaceList()
        {
            InitializeComponent();
            // Language setup and column creation wait for Load, so the single headerless column is
            // sized from the list's laid-out width minus 18.
            Load += (a, b) =>
            {
                var ctlList = new List<object> { btnNew, btnDelete, btnViewName, btnAngle };
                ExMulLanguage.ExGenerateLangConfig(this, ctlList, 44, 77);
                ExMulLanguage.ExFillLang(this, ctlList);
                _sListBox.Columns.Add("", _sListBox.Width - 18);
            };
            MouseEnter += (obj, ne) => IsMouseIn = true;
            MouseLeave += (obj, ne) => IsMouseIn = false;
            // Leaving the list also clears IsMouseIn, so a Delete key pressed after the pointer
            // moves off does nothing in DeleteItem.
            _sListBox.MouseLeave += (obj, ne) => IsMouseIn = false;
            _sListBox.ItemSelectionChanged += _sListBox_ItemSelectionChanged;
            _sListBox.MouseDoubleClick += _sListBox_MouseDoubleClick;
            _sListBox.MouseDown += _sListBox_MouseDown;
            _sListBox.KeyUp += FaceList_KeyUp;

        }

        /// <summary>
        /// A click that leaves nothing selected clears fold lines and selection through SelectNone;
        /// otherwise the first selected row's id is reported again, even when the selection did not
        /// change.
        /// </summary>
        private void _sListBox_MouseDown(object sender, MouseEventArgs e)
        {
            IsMouseIn = true;
            _sListBox.Focus();
            if (_sListBox.SelectedItems == null || _sListBox.SelectedItems.Count < 1)
            {
                SelectNone();
            }
            else if (SufaceSelection != null) SufaceSelection(_sListBox.SelectedItems[0].Tag as string);
        }

        /// <summary>
        /// In IsCanSelect mode the row's display text goes to InputBase; otherwise the row's id
        /// goes to SufaceModify.
        /// </summary>
        private void _sListBox_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (_sListBox.SelectedItems == null || _sListBox.SelectedItems.Count < 1) return;
            if (IsCanSelect)
            {
                if (InputBase != null) InputBase(_sListBox.SelectedItems[0].Text);
            }
            else
            {
                if (SufaceModify != null) SufaceModify(_sListBox.SelectedItems[0].Tag as string);
            }
        }

        /// <summary>
        /// This event fires on deselection too; the guard skips the case where nothing remains
        /// selected.
        /// </summary>
        private void _sListBox_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (_sListBox.SelectedItems == null || _sListBox.SelectedItems.Count < 1) return;
            if (SufaceSelection != null) SufaceSelection(_sListBox.SelectedItems[0].Tag as string);
        }

        private void FaceList_KeyUp(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Delete:
                    DeleteItem();
                    break;
            }
        }

        /// <summary>
        /// 外部删除选中的项
        /// </summary>
        public void DeleteItem()
        {
            if (!IsMouseIn) return;
            if (_sListBox.SelectedItems == null || _sListBox.SelectedItems.Count < 1) return;
            // The owner hears of the deletion through SufaceDelete only after OK, and before the
            // row is removed from the list.
            if (MessageBox.Show(msgDelete1, msgDelete2, MessageBoxButtons.OKCancel) !=
                DialogResult.OK) return;
            var item = _sListBox.SelectedItems[0];
            if (SufaceDelete != null) SufaceDelete(item.Tag as string);
            _sListBox.Items.Remove(item);
        }

        /// <summary>
        /// 外部给删除listview的选项
        /// </summary>
        /// <param name="tag">id</param>
        public void DeleteOutside(string tag)
        {
            // If no row's Tag equals tag, item stays a new row that is not in the list, and
            // removing it changes nothing.
            var item = new ListViewItem();
            foreach (ListViewItem it in _sListBox.Items)
            {
                if ((it.Tag as string).Equals(tag))
                {
                    item = it;
                    break;
                }
            }
            _sListBox.Items.Remove(item);
        }

        /// <summary>
        /// 添加选项
        /// </summary>
        public void AddItem(string id, string v)
        {
            var lstItem = new ListViewItem(v) { Tag = id };
            _sListBox.Items.Add(lstItem);
        }

        /// <summary>
        /// 清除选项
        /// </summary>
        public void ClearItems()
        {
            // Clearing also resets IsCanSelect, so double clicks go to SufaceModify until the
            // owner sets it again.
            IsCanSelect = false;
            _sListBox.Items.Clear();
        }

        public void SelectNone()
        {
            if (ClearFoldLine != null) ClearFoldLine();
            if (_sListBox.SelectedItems != null)
            {
                // MultiSelect is false, so at most one row is selected; deselecting it empties
                // SelectedIndices and the loop ends.
                for (var i = 0; i < _sListBox.SelectedIndices.Count; i++)
                {
                    _sListBox.Items[_sListBox.SelectedIndices[i]].Selected = false;
                }
            }
        }

        /// <summary>
        /// btnViewName is left out, so face names can still be shown while the list is disabled.
        /// </summary>
        public void SetListEnable(bool enable)
        {
            btnNew.Enabled = enable;
            btnDelete.Enabled = enable;
            btnAngle.Enabled = enable;
            _sListBox.Enabled = enable;
        }

        public List<string> ListOrder()
        {
            var res = new List<string>();
            // Ids are gathered in current row order through StaticMethods.InvokeRun with this
            // form.
            StaticMethods.InvokeRun(() =>
                {
                    foreach (ListViewItem item in _sListBox.Items)
                    {
                        res.Add(item.Tag as string);
                    }
                }, this);
            return res;
        }
        Field msgDelete1 = "是要删除该项？";
        Field msgDelete2 = "删除项";
        public bool IsCanSelect = false;
        public bool IsMouseIn = false;
        public Action<String> InputBase = null;
        public Action<string> SufaceSelection = null;
        public Action<string> SufaceModify = null;
        public Action<string> SufaceDelete = null;
        public Action ClearFoldLine = null;
        public Action NewFace = null;
        public Action ViewFaceName = null;
        public Action<bool> SetAngel = null;

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Each button handler unhooks itself during its callback and rehooks afterwards, so a
            // click raised while the callback runs does not re-enter it.
            btnNew.Click -= btnNew_Click;
            if (NewFace != null) NewFace();
            btnNew.Click += btnNew_Click;
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            btnDelete.Click -= btnDelete_Click;
            // Setting IsMouseIn first lets a button click pass DeleteItem's mouse gate.
            IsMouseIn = true;
            DeleteItem();
            btnDelete.Click += btnDelete_Click;
        }

        private void btnViewName_Click(object sender, EventArgs e)
        {
            btnViewName.Click -= btnViewName_Click;
            if (ViewFaceName != null) ViewFaceName();
            btnViewName.Click += btnViewName_Click;
        }

        private void btnAngle_Click(object sender, EventArgs e)
        {
           
        }

        private void btnAngle_MouseDown(object sender, MouseEventArgs e)
        {
            btnAngle.MouseDown -= btnAngle_MouseDown;
            // A right click calls SetAngel(false); any other mouse button calls SetAngel(true).
            if (SetAngel != null)
                if (e.Button == MouseButtons.Right)
                    SetAngel(false);
                else SetAngel(true);
            btnAngle.MouseDown += btnAngle_MouseDown;
        }
    }


}
