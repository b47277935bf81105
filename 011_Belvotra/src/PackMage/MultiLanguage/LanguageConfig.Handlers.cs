/*
 * Runs a translation editor grid. GenerateItems lays out one row per item in panItems and fills
 * three parallel lists, _lstOrigion, _lstTarget and _lstTargetSys, and every later handler reaches
 * a row through that shared index. Focus on a mine or system box sets _current through SelectRow,
 * which also moves the shared row buttons beside that row. Moving the mouse onto the panel sets
 * _current back to -1, so the per-row buttons act only after a row is focused again. SaveItem
 * checks the parameters, submits through Connect2WCF.RunSync and, on success, stores the text in
 * the box's ItemTag as the baseline that SaveAll compares against. Paging, language and menu
 * handlers change form fields and pass control to SetPage, DoQuery, LoadLanguage or
 * LoadTargetAndSystemLanguage.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MultiLanguage.ServiceReference;

namespace Belvotra.PackMage.MultiLanguage
{
    /// <summary>
    /// The rows, paging, language choice and save handlers that the designer wires.
    /// </summary>
    public partial class LanguageConfig : Form
    {
        /// <summary>
        /// Vertical pitch of a row. Row i starts at 4 + i * 28, so row 2 starts at 60, and the
        /// panel is 8 + count * 28 high.
        /// </summary>
        const int RowHeight = 28;

        /// <summary>
        /// What a row's boxes carry in Tag: the control id and modular they translate, and the text
        /// and colour they were loaded with.
        /// </summary>
        class ItemTag
        {
            public string Name { get; set; }
            public string Modular { get; set; }
            /// <summary>
            /// Baseline text, written by SetCache after a successful save. While it is null, any
            /// Text, even an empty one, differs from it, so SaveAll counts the row as changed.
            /// </summary>
            public string CacheText { get; set; }
            public Color CacheColor { get; set; }
        }

        /// <summary>
        /// Index of the selected row in the three box lists, or -1 when no row is selected. The
        /// save and copy handlers return when it is negative.
        /// </summary>
        int _current = -1;

        /// <summary>
        /// The language the query and the listing are made in: the origin language at the time of
        /// the last query.
        /// </summary>
        string QueryLanguage
        {
            // Null until btnQuery_Click first sets _QueryLanguage, so until then this follows
            // OrigionLanguage. After a query it stays fixed even if the origin language changes.
            get { return _QueryLanguage ?? OrigionLanguage; }
        }

        void SetTooltip()
        {
            toolTip1.SetToolTip(btnLeftAll, "System -> mine (all)");
            toolTip1.SetToolTip(btnRightAll, "Mine -> system (all)");
            toolTip1.SetToolTip(picOrigion, "Reload");
            toolTip1.SetToolTip(picTarget, "Reload");
        }

        /// <summary>
        /// Accepts any control whose Tag is an ItemTag. Because ctrl is dynamic, the casts give
        /// typed values to store. SaveItem calls this after a save, so SaveAll then sees the row as
        /// unchanged.
        /// </summary>
        void SetCache(dynamic ctrl)
        {
            ctrl.Tag.CacheText = (string)ctrl.Text;
            ctrl.Tag.CacheColor = (Color)ctrl.ForeColor;
        }

        /// <summary>
        /// Requests page 1 with int.MaxValue as the page size so that every parameter of the box
        /// comes back. Each parameter becomes a Field of its Key and Name, and the method returns
        /// an empty list when data is still null after the call.
        /// </summary>
        List<dynamic> GenerateBoxParams(string boxID)
        {
            List<Box_Params> data = null;
            Connect2WCF.RunSync(sc => data = sc.GetBoxParams(UserID, new List<string> { boxID }, 1, int.MaxValue));
            if (data == null) return new List<dynamic>();
            return data.Select(x => (dynamic)new Field(x.Key, x.Name)).ToList();
        }

        /// <summary>
        /// Reshapes each item to the K, V, F form that the generic overload reads through dynamic.
        /// </summary>
        void GenerateItems(List<ModularControlItem> data)
        {
            GenerateItems(data.Select(x => new { K = x.ControlID, V = x.Detail, F = x.Modular }).ToList());
        }

        /// <summary>
        /// One row per item (K: control id, V: text, F: modular): key, id, origin, mine and system.
        /// </summary>
        void GenerateItems<T>(List<T> items)
        {
            // The panel rows and the three lists must stay in step because they share indices.
            // _current is cleared because an old index may no longer exist.
            panItems.Controls.Clear();
            _lstOrigion.Clear();
            _lstTarget.Clear();
            _lstTargetSys.Clear();
            _current = -1;
            for (int i = 0; i < items.Count; i++)
            {
                dynamic item = items[i];
                string k = item.K, v = item.V, f = item.F;
                // The labels sit 4 px below the boxes. For i = 3, the box top is 88 and the label
                // top is 92.
                int top = 4 + i * RowHeight;
                // The colours cycle through the rows: with four colours, row 5 takes Colors[1].
                Color color = Colors[i % Colors.Length];
                var lblK = new Label { Text = GetKeywords(k), Left = 25, Top = top + 4, Width = 80, ForeColor = color };
                var lblI = new Label { Text = k, Left = 106, Top = top + 4, Width = 130, ForeColor = color };
                toolTip1.SetToolTip(lblK, f);
                toolTip1.SetToolTip(lblI, f);
                // A factory, so each of the three boxes gets its own ItemTag. CacheText starts
                // unset.
                Func<MultiLineComboBox> newBox = () => new MultiLineComboBox
                {
                    Name = k,
                    Top = top,
                    Width = 240,
                    ForeColor = color,
                    Tag = new ItemTag { Name = k, Modular = f, CacheColor = color }
                };
                var org = newBox();
                org.Left = 240;
                // In Worlds mode the origin box shows the modular; in other modes it shows the
                // detail text.
                org.Text = Mode == Mode.Worlds ? f : v;
                var tar = newBox();
                tar.Left = 493;
                var sys = newBox();
                sys.Left = 880;
                // The loop variable i is one variable for the whole for loop. Handlers that
                // captured it would all see items.Count, so each row captures its own copy.
                int idx = i;
                tar.Enter += (a, b) => SelectRow(idx);
                sys.Enter += (a, b) => SelectRow(idx);
                // Suggestions are filled when the list drops down, not when the row is built.
                tar.DropDown += (a, b) => FillKeyValues(tar);
                panItems.Controls.AddRange(new Control[] { lblK, lblI, org, tar, sys });
                _lstOrigion.Add(org);
                _lstTarget.Add(tar);
                _lstTargetSys.Add(sys);
            }
            panItems.Height = 8 + items.Count * RowHeight;
        }

        /// <summary>
        /// Offers the texts already given for the row's keyword in the target language.
        /// </summary>
        void FillKeyValues(MultiLineComboBox box)
        {
            // Returns when there is no keyword cache or when the box is data-bound, because a
            // bound ComboBox's Items cannot be edited.
            if (_cacheKeywordsData == null || box.DataSource != null) return;
            string key = GetKeywords(((ItemTag)box.Tag).Name);
            // Keeps details with the same keyword and non-empty text, highest Score first, with
            // duplicates removed.
            var details = _cacheKeywordsData.Where(x => x.Keywords == key && !string.IsNullOrEmpty(x.Detail))
                .OrderByDescending(x => x.Score).Select(x => x.Detail).Distinct().ToArray();
            box.Items.Clear();
            box.Items.AddRange(details);
        }

        /// <summary>
        /// Puts the row buttons beside the row that has the focus.
        /// </summary>
        void SelectRow(int idx)
        {
            _current = idx;
            // The buttons are placed outside the panel, so the row's Top inside panItems is added
            // to the panel's own Top.
            int top = panItems.Top + _lstTarget[idx].Top;
            foreach (var btn in new[] { btnLeft, btnSave, btnRight, btnSaveSystem })
            {
                btn.Top = top;
                btn.Visible = true;
                btn.BringToFront();
            }
            // whoAdmin comes from the target language chooser. Only admins can save or copy to the
            // system column.
            btnSaveSystem.Enabled = whoAdmin;
            btnRight.Enabled = whoAdmin;
            SetBack();
        }

        /// <summary>
        /// Saves one row, mine or system. The text must keep the {n} parameters of the origin.
        /// </summary>
        bool SaveItem(int idx, bool isSystem, bool showError)
        {
            // The box is dynamic, so Tag and Text are read without casts. isSystem picks the
            // system list or the mine list.
            dynamic box = (isSystem ? _lstTargetSys : _lstTarget)[idx];
            ItemTag tag = box.Tag;
            string detail = box.Text;
            string origion = _lstOrigion[idx].Text;
            // Both parameter lists are sorted and then compared item by item, so their order in
            // the text may change but their entries may not. If GetParamsRule yields {0},{1} for
            // the origin and {1},{0} for the text, the save goes on. A missing or extra entry
            // stops it.
            if (!GetParamsRule(origion).OrderBy(x => x).SequenceEqual(GetParamsRule(detail).OrderBy(x => x)))
            {
                // SaveAll passes false, so a bulk save only counts failures.
                if (showError) MessageBox.Show("The parameters " + string.Join(" ", GetParamsRule(origion)) + " must stay.");
                return false;
            }
            int res = 0;
            // Worlds mode submits by query language and modular, with containBoxParams. Other
            // modes submit by control id and keyword. Any result of 0 or below counts as a
            // failure.
            if (Mode == Mode.Worlds)
                Connect2WCF.RunSync(sc => res = sc.SubmitWorlds(UserID, QueryLanguage, tag.Modular, TargetLanguage, detail, isSystem, containBoxParams));
            else
                Connect2WCF.RunSync(sc => res = sc.P_Language_Submit(UserID, TargetLanguage, tag.Modular, tag.Name, GetKeywords(tag.Name), detail, isSystem));
            if (res <= 0) return false;
            // Only after a successful submit: the baseline is updated, the box returns to its row
            // colour, and the keyword and new text go to UpdateKeyValueData.
            SetCache(box);
            box.ForeColor = tag.CacheColor;
            UpdateKeyValueData(GetKeywords(tag.Name), detail);
            return true;
        }

        /// <summary>
        /// After a save in the current form's mode the form shows the new texts of its language.
        /// </summary>
        void RefreshFormBind()
        {
            // Rebinds only in CurrentForm mode, with a bound form, and when the target language
            // equals Setting.Name.
            if (Mode != Mode.CurrentForm || FormBind == null || TargetLanguage != Setting.Name) return;
            FormBind.ExFillLang(LanguageControls, FormBind.ExRefreshLang(), _SetRelation);
        }

        void SaveAll(bool isSystem)
        {
            var lst = isSystem ? _lstTargetSys : _lstTarget;
            panProgress.Visible = true;
            panProgress.BringToFront();
            // At least 1, so an empty list still gives a valid bar.
            progressBar1.Maximum = Math.Max(1, lst.Count);
            progressBar1.Value = 0;
            int failed = 0;
            // Stops between rows once isCancel is set. Application.DoEvents lets the Cancel click
            // and repaints happen during the loop.
            for (int i = 0; i < lst.Count && !isCancel; i++)
            {
                // Saves only rows whose text differs from the baseline, unless forceUpdate is set.
                // Both mismatched parameters and failed submits count as failed.
                if (forceUpdate || lst[i].Text != lst[i].Tag.CacheText)
                    if (!SaveItem(i, isSystem, false)) failed++;
                progressBar1.Value = i + 1;
                Application.DoEvents();
            }
            panProgress.Visible = false;
            // Both flags are reset, so a cancel or a forced save does not carry over into the next
            // call.
            isCancel = false;
            forceUpdate = false;
            RefreshFormBind();
            if (failed > 0) MessageBox.Show("Not saved: " + failed);
        }

        void Event_ButtonClick_Save(object sender, EventArgs e)
        {
            if (_current < 0) return;
            bool isSystem = sender == btnSaveSystem;
            // On failure this button turns red; on success SetBack runs and the form is refreshed.
            Button btn = sender as Button;
            if (SaveItem(_current, isSystem, true))
            {
                SetBack();
                RefreshFormBind();
            }
            else
            {
                btn.ForeColor = Color.Red;
            }
        }

        /// <summary>
        /// The copy handlers change only box texts. The changed Text is what later makes SaveAll
        /// pick those rows up.
        /// </summary>
        void btnLeft_Click(object sender, EventArgs e)
        {
            if (_current >= 0) _lstTarget[_current].Text = _lstTargetSys[_current].Text;
        }

        void btnRight_Click(object sender, EventArgs e)
        {
            // No admin check here; this relies on SelectRow having disabled btnRight for
            // non-admins.
            if (_current >= 0) _lstTargetSys[_current].Text = _lstTarget[_current].Text;
        }

        void btnLeftAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _lstTarget.Count; i++) _lstTarget[i].Text = _lstTargetSys[i].Text;
        }

        void btnRightAll_Click(object sender, EventArgs e)
        {
            if (!whoAdmin) return;
            for (int i = 0; i < _lstTarget.Count; i++) _lstTargetSys[i].Text = _lstTarget[i].Text;
        }

        void btnSaveAll_Click(object sender, EventArgs e)
        {
            SaveAll(false);
        }

        void btnSaveSystemAll_Click(object sender, EventArgs e)
        {
            SaveAll(true);
        }

        /// <summary>
        /// The right button saves every row, changed or not.
        /// </summary>
        void btnSaveAll_MouseDown(object sender, MouseEventArgs e)
        {
            // forceUpdate makes SaveAll save every row, and SaveAll clears it when it ends.
            if (e.Button != MouseButtons.Right) return;
            forceUpdate = true;
            SaveAll(false);
        }

        void btnSaveSystemAll_MouseDown(object sender, MouseEventArgs e)
        {
            // Also requires btnSaveSystemAll to be enabled.
            if (e.Button != MouseButtons.Right || !btnSaveSystemAll.Enabled) return;
            forceUpdate = true;
            SaveAll(true);
        }

        void btnCancel_Click(object sender, EventArgs e)
        {
            // Read by the SaveAll loop between rows; the click is handled during its DoEvents
            // call.
            isCancel = true;
        }

        #region 分页
        /// <summary>
        /// First goes to 1, End to _allNum, and Pre and Next move by one; SetPage then shows that
        /// page.
        /// </summary>
        void lblGoFirst_Click(object sender, EventArgs e)
        {
            _pageNum = 1;
            SetPage();
        }

        void lblGoEnd_Click(object sender, EventArgs e)
        {
            _pageNum = _allNum;
            SetPage();
        }

        void btnPre_Click(object sender, EventArgs e)
        {
            _pageNum--;
            SetPage();
        }

        void btnNext_Click(object sender, EventArgs e)
        {
            _pageNum++;
            SetPage();
        }

        void btnGoPage_Click(object sender, EventArgs e)
        {
            int page;
            // If the text does not parse, _pageNum is left as it is, but SetPage still runs.
            if (int.TryParse(txtCurrent.Text.Trim(), out page)) _pageNum = page;
            SetPage();
        }

        void txtCurrent_Enter(object sender, EventArgs e)
        {
            btnGoPage.Visible = true;
        }

        void txtCurrent_Leave(object sender, EventArgs e)
        {
            // Hides Go only if the box still shows the current page and captureGo is not set.
            if (!captureGo && txtCurrent.Text == _pageNum.ToString()) btnGoPage.Visible = false;
        }

        void btnGoPage_Enter(object sender, EventArgs e)
        {
            // captureGo is true while btnGoPage has focus.
            captureGo = true;
        }

        void btnGoPage_Leave(object sender, EventArgs e)
        {
            captureGo = false;
            btnGoPage.Visible = false;
        }

        void btnQuery_Click(object sender, EventArgs e)
        {
            query = txtQuery.Text.Trim();
            // Fixes the query language to the current origin language and shows its icon beside
            // the query.
            _QueryLanguage = OrigionLanguage;
            picQueryLanguage.Image = btnOrigion.Image;
            DoQuery();
        }
        #endregion

        void panItems_MouseEnter(object sender, EventArgs e)
        {
            // Clears the selection and hides the row buttons.
            _current = -1;
            foreach (var btn in new[] { btnLeft, btnSave, btnRight, btnSaveSystem }) btn.Visible = false;
        }

        #region 语言
        void btnOrigion_Click(object sender, EventArgs e)
        {
            var choose = new ChooseLanguage(LanguageMode.Origion);
            // The chooser calls back with value, text, admin list and icon. These are stored and
            // the origin boxes reload in the new language.
            choose.GetLanguage = (v, t, who, icon) =>
            {
                cacheOrgT = t;
                cacheOrgV = v;
                cacheOrgIcon = icon;
                btnOrigion.Text = t;
                OrigionLanguage = v;
                btnOrigion.Image = ExMulLanguage.ExImage(icon);
                LoadLanguage(_lstOrigion, OrigionLanguage, false);
            };
            choose.ShowDialog(this);
        }

        void btnTarget_Click(object sender, EventArgs e)
        {
            var choose = new ChooseLanguage(LanguageMode.Target);
            choose.GetLanguage = (v, t, who, icon) =>
            {
                cacheTarT = t;
                cacheTarV = v;
                cacheTarIcon = icon;
                btnTarget.Text = t;
                TargetLanguage = v;
                btnTarget.Image = ExMulLanguage.ExImage(icon);
                // Set from who.ExContains(UserID, ","), then read by SelectRow and the admin-only
                // handlers.
                whoAdmin = who.ExContains(UserID, ",");
                LoadTargetAndSystemLanguage();
            };
            choose.ShowDialog(this);
        }

        void picOrigion_Click(object sender, EventArgs e)
        {
            LoadLanguage(_lstOrigion, OrigionLanguage, false);
        }

        void picTarget_Click(object sender, EventArgs e)
        {
            LoadTargetAndSystemLanguage();
        }
        #endregion

        #region 菜单
        /// <summary>
        /// Registers the form's controls and fields as the modular's fields.
        /// </summary>
        void menuAddFields_Click(object sender, EventArgs e)
        {
            // The first LanguageControls.Count items get Type 0 and the rest Type 1. With 3
            // controls and 5 Items, indices 0–2 are 0 and 3–4 are 1. When LanguageControls is
            // null, every item gets Type 1.
            int controls = LanguageControls == null ? 0 : LanguageControls.Count;
            var fields = Items.Select((x, i) => new Multi_Language_Fields { Modular = Modular, ControlID = (string)x.Name, Type = i < controls ? 0 : 1 }).ToList();
            bool done = false;
            Connect2WCF.RunSync(sc => done = sc.AddFieldsToDB(UserID, Modular, fields));
            MessageBox.Show(done ? "OK！" : "Faild！");
        }

        /// <summary>
        /// My texts of the target language are replaced by the system's.
        /// </summary>
        void menuSetBack_Click(object sender, EventArgs e)
        {
            CopyLanguage(DefaultUserID, UserID);
        }

        /// <summary>
        /// The system's texts of the target language are replaced by mine.
        /// </summary>
        void menuCopyToSystem_Click(object sender, EventArgs e)
        {
            if (whoAdmin) CopyLanguage(UserID, DefaultUserID);
        }

        void CopyLanguage(string fromID, string toID)
        {
            // Asks for confirmation first; on success the target and system boxes reload.
            if (MessageBox.Show(fromID + " -> " + toID + " ?", "", MessageBoxButtons.YesNo) == DialogResult.No) return;
            bool done = false;
            Connect2WCF.RunSync(sc => done = sc.CopyLanguage(UserID, fromID, toID, TargetLanguage));
            if (done) LoadTargetAndSystemLanguage();
            else MessageBox.Show("Faild！");
        }
        #endregion
    }
}
