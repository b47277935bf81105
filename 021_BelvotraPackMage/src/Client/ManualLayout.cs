/*
 * Handles keyboard and mouse input for the manual layout canvas `_mainExpBox` and keeps the box
 * thumbnail list in step with the shared data in `MainForm.MainShare`. `ProcessDialogKey` maps
 * editing shortcuts and arrow keys onto the canvas, while `ManualLayout_KeyDown` and
 * `ManualLayout_KeyUp` together switch tools for as long as Space or Z is held. `MainShare` holds
 * the box dictionary (`BoxExpList`), the placement list (`LayoutResultList`) and the cardboard
 * settings. `RunShareClass`, `ResoluteShareClass` and `AddBoxResoluteShareClass` copy that state
 * into the canvas, and `RefreshListView` draws a thumbnail per box and starts a background
 * calculation. DXF import and `DeleteBoxes` change the shared lists or placed boxes first and then
 * call these refresh methods.
 */
namespace Belvotra.PackMage.Client
{
    using Belvotra.PackMage.Common;
    using Belvotra.PackMage.MultiLanguage;
    using Belvotra.PackMage.Resolution;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;

    public partial class ManualLayout : Form
    {
        /// <summary>
        /// Runs before normal key dispatch. While the canvas has focus, it sends editing shortcuts
        /// to the same handlers as the menu items, passing null sender and args. Arrow keys call
        /// `Offset` with a step of 1, or 10 with Shift, at the current zoom. The base method is
        /// still called for every key, so default dialog-key handling also happens.
        /// </summary>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (_mainExpBox.Focused)
            {
                // `keyData` holds the key plus its modifiers, so a combined value such as `Keys.X
                // | Keys.Control` only matches when exactly those modifiers are down. For example,
                // Ctrl+Shift+X matches no case here.
                switch (keyData)
                {
                    case (Keys.X | Keys.Control):
                        CutTToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.C | Keys.Control):
                        CopyCToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.V | Keys.Control):
                        PastePToolStripMenuItem_Click(null, null);
                        break;

                    case Keys.Delete:
                        DeleteDToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.A | Keys.Control):
                        SelectAllAToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.Z | Keys.Control):
                        UndoUToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.Y | Keys.Control):
                        RedoRToolStripMenuItem_Click(null, null);
                        break;

                    case (Keys.Left | Keys.Shift):
                        _mainExpBox.Offset(-10f, 0f, _mainExpBox.Zoom);
                        break;

                    case (Keys.Up | Keys.Shift):
                        _mainExpBox.Offset(0f, -10f, _mainExpBox.Zoom);
                        break;

                    case (Keys.Right | Keys.Shift):
                        _mainExpBox.Offset(10f, 0f, _mainExpBox.Zoom);
                        break;

                    case (Keys.Down | Keys.Shift):
                        _mainExpBox.Offset(0f, 10f, _mainExpBox.Zoom);
                        break;

                    case Keys.Left:
                        _mainExpBox.Offset(-1f, 0f, _mainExpBox.Zoom);
                        break;

                    case Keys.Up:
                        _mainExpBox.Offset(0f, -1f, _mainExpBox.Zoom);
                        break;

                    case Keys.Right:
                        _mainExpBox.Offset(1f, 0f, _mainExpBox.Zoom);
                        break;

                    case Keys.Down:
                        _mainExpBox.Offset(0f, 1f, _mainExpBox.Zoom);
                        break;

                    // Pressing Ctrl on its own arrives as `ControlKey` with the `Control`
                    // modifier. It sets the canvas's `bIsCtrlKey` flag, which
                    // `ManualLayout_KeyDown` checks for Z, and turns tips to the opposite of the
                    // toolbar button's state. `ManualLayout_KeyUp` undoes both when Ctrl is
                    // released.
                    case (Keys.ControlKey | Keys.Control):
                        _mainExpBox.bIsCtrlKey = true;
                        _mainExpBox.OpenTips = !this.OpenTipsToolStripButton.Checked;
                        break;

                    // Escape clears the selection first. If `CutT` is set, it is written false and
                    // then true again, so its setter runs twice.
                    case Keys.Escape:
                        _mainExpBox.BoxSelectNone();
                        if (_mainExpBox.CutT)
                        {
                            _mainExpBox.CutT = false;
                            _mainExpBox.CutT = true;
                        }
                        break;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// Ends the temporary states started in `ManualLayout_KeyDown`. Key values are Windows
        /// virtual-key codes: 0x10 Shift, 0x11 Control, 0x20 Space, 90 'Z', 0x77 F8. `OpenTips` is
        /// reset to the toolbar button state on every key release.
        /// </summary>
        private void ManualLayout_KeyUp(object sender, KeyEventArgs e)
        {
            _mainExpBox.OpenTips = this.OpenTipsToolStripButton.Checked;
            switch (e.KeyValue)
            {
                case 0x10:
                    this.expBox.HVTips = false;
                    // `ManualLayout_KeyDown` unsubscribes itself on its first press, so
                    // auto-repeat presses are ignored. Removing before adding here keeps exactly
                    // one subscription, because removing a delegate that is not attached does
                    // nothing.
                    base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    base.KeyDown += new KeyEventHandler(this.ManualLayout_KeyDown);
                    break;

                case 0x11:
                    _mainExpBox.bIsCtrlKey = false;
                    _mainExpBox.OpenTips = this.OpenTipsToolStripButton.Checked;
                    break;

                // Releasing Space restores the tool that was active before Space was pressed, by
                // clicking its button again. In Drag mode the hand tool was already active and was
                // never switched, so no case runs. In None mode the hand tool was switched on, so
                // it is clicked again only if still checked.
                case 0x20:
                    switch (_nowMouseMode)
                    {
                        case MouseMode.Zoom:
                            this.zoomToolStripButton_Click(null, null);
                            break;

                        case MouseMode.SizeSelect:
                            this.btnSizeSelect_Click(null, null);
                            break;

                        case MouseMode.Cut:
                            this.btnCut_Click(null, null);
                            break;

                        case MouseMode.None:
                            if (this.handToolsToolStripButton.Checked)
                            {
                                this.handToolsToolStripButton_Click(null, null);
                            }
                            break;
                    }
                    // The mode is cleared so a later release with no matching press restores
                    // nothing.
                    _nowMouseMode = MouseMode.None;
                    base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    base.KeyDown += new KeyEventHandler(this.ManualLayout_KeyDown);
                    break;

                // Releasing Z mirrors the Space case with the zoom tool. A `NoChange` mode, set
                // when Ctrl was held at press time, matches no case, so no tool is clicked.
                case 90:
                    switch (_nowMouseMode)
                    {
                        case MouseMode.Drag:
                            this.handToolsToolStripButton_Click(null, null);
                            break;

                        case MouseMode.SizeSelect:
                            this.btnSizeSelect_Click(null, null);
                            break;

                        case MouseMode.Cut:
                            this.btnCut_Click(null, null);
                            break;

                        case MouseMode.None:
                            if (this.zoomToolStripButton.Checked)
                            {
                                this.zoomToolStripButton_Click(null, null);
                            }
                            break;
                    }
                    _nowMouseMode = MouseMode.None;
                    base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    base.KeyDown += new KeyEventHandler(this.ManualLayout_KeyDown);
                    break;

                // F8 toggles `HVTips` on release. Pressing or releasing Shift also forces it on or
                // off.
                case 0x77:
                    this.expBox.HVTips = !this.expBox.HVTips;
                    break;
            }
        }

        /// <summary>
        /// Starts a hold-to-switch tool. Space switches to the hand tool and Z to the zoom tool,
        /// and `_nowMouseMode` records which tool was active so `ManualLayout_KeyUp` can switch
        /// back. Each branch ends by unsubscribing this handler until the key is released.
        /// </summary>
        private void ManualLayout_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyValue)
            {
                case 0x10:
                    this.expBox.HVTips = true;
                    base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    break;

                // If the hand tool is already checked, only the mode is recorded and no button is
                // clicked. Every other branch clicks the hand button to switch tools.
                case 0x20:
                    if (this.zoomToolStripButton.Checked)
                    {
                        _nowMouseMode = MouseMode.Zoom;
                        this.handToolsToolStripButton_Click(null, null);
                    }
                    else if (this.handToolsToolStripButton.Checked)
                    {
                        _nowMouseMode = MouseMode.Drag;
                    }
                    else if (this.btnSizeSelect.Checked)
                    {
                        _nowMouseMode = MouseMode.SizeSelect;
                        this.handToolsToolStripButton_Click(null, null);
                    }
                    else if (this.btnCut.Checked)
                    {
                        _nowMouseMode = MouseMode.Cut;
                        this.handToolsToolStripButton_Click(null, null);
                    }
                    else
                    {
                        _nowMouseMode = MouseMode.None;
                        this.handToolsToolStripButton_Click(null, null);
                    }
                    base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    break;

                case 90:
                    // Z while Ctrl is held is taken as part of the Ctrl+Z undo shortcut and must
                    // not switch to the zoom tool. Recording `NoChange` makes the matching key
                    // release do nothing.
                    if (_mainExpBox.bIsCtrlKey)
                    {
                        _nowMouseMode = MouseMode.NoChange;
                        base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    }
                    else
                    {
                        if (this.zoomToolStripButton.Checked)
                        {
                            _nowMouseMode = MouseMode.Zoom;
                        }
                        else if (this.handToolsToolStripButton.Checked)
                        {
                            _nowMouseMode = MouseMode.Drag;
                            this.zoomToolStripButton_Click(null, null);
                        }
                        else if (this.btnSizeSelect.Checked)
                        {
                            _nowMouseMode = MouseMode.SizeSelect;
                            this.zoomToolStripButton_Click(null, null);
                        }
                        else if (this.btnCut.Checked)
                        {
                            _nowMouseMode = MouseMode.Cut;
                            this.zoomToolStripButton_Click(null, null);
                        }
                        else
                        {
                            _nowMouseMode = MouseMode.None;
                            this.zoomToolStripButton_Click(null, null);
                        }
                        base.KeyDown -= new KeyEventHandler(this.ManualLayout_KeyDown);
                    }
                    break;
            }
        }

        /// <summary>
        /// Removes every placed copy of the named boxes from both the main canvas and the sort
        /// view. Each name in `list` is matched against `BoxNo` in `MainShare.BoxExpList`. The
        /// entries in `BoxExpList` itself stay, and both canvases are redrawn afterwards.
        /// </summary>
        public void DeleteBoxes(List<string> list)
        {
            IEnumerable<int> source = from t in MainForm.MainShare.BoxExpList
                                      where list.Contains(t.Value.Box.NBox.BoxNo)
                                      select t.Key;
            if (source != null)
            {
                List<int> keys = source.ToList<int>();
                List<int> mainIndexes = new List<int>();
                List<int> sortIndexes = new List<int>();
                // Each box key is handled separately, and the index lists are refilled for it.
                foreach (int key in keys)
                {
                    mainIndexes.Clear();
                    sortIndexes.Clear();
                    // Both scans run from the last index down, so each index list is in descending
                    // order. Removing in that order leaves the indexes still to be removed valid.
                    // For example, removing [5, 2] works, while removing 2 first would shift the
                    // old 5 to 4.
                    for (int i = this.expBox._npBox.Count - 1; i >= 0; i--)
                    {
                        if (this.expBox._npBox[i].BoxKey == key)
                        {
                            mainIndexes.Add(i);
                        }
                    }
                    for (int j = this.sortViewFrom.sortExpBox._npBox.Count - 1; j >= 0; j--)
                    {
                        if (this.sortViewFrom.sortExpBox._npBox[j].BoxKey == key)
                        {
                            sortIndexes.Add(j);
                        }
                    }
                    if ((mainIndexes.Count > 0) || (sortIndexes.Count > 0))
                    {
                        if (mainIndexes.Count > 0)
                        {
                            // Before any removal, cached state and both undo and redo histories
                            // are cleared, so no history entry can point at a box position that no
                            // longer exists.
                            this.expBox.ClearCatchs();
                            this.expBox._redo.Clear();
                            this.expBox._undo.Clear();
                            for (int k = 0; k < mainIndexes.Count; k++)
                            {
                                this.expBox._npBox.RemoveAt(mainIndexes[k]);
                                // A removed position equal to `_sortIndex` resets it to -1, the
                                // value `RefreshListView` treats as no highlighted box.
                                if (mainIndexes[k] == this.expBox._sortIndex)
                                {
                                    this.expBox._sortIndex = -1;
                                }
                            }
                        }
                        if (sortIndexes.Count > 0)
                        {
                            this.sortViewFrom.sortExpBox.ClearCatchs();
                            this.sortViewFrom.sortExpBox._redo.Clear();
                            this.sortViewFrom.sortExpBox._undo.Clear();
                            for (int m = 0; m < sortIndexes.Count; m++)
                            {
                                this.sortViewFrom.sortExpBox._npBox.RemoveAt(sortIndexes[m]);
                                if (sortIndexes[m] == this.sortViewFrom.sortExpBox._sortIndex)
                                {
                                    this.sortViewFrom.sortExpBox._sortIndex = -1;
                                }
                            }
                        }
                    }
                }
                this.RefreshListView();
                this.expBox.Invalidate();
                this.sortViewFrom.sortExpBox.Invalidate();
            }
        }

        /// <summary>
        /// Aborts any earlier background reloads so only the latest run continues. It then rebuilds
        /// the thumbnail list and reloads `EditBox` and `TextureSetting` from the box list on two
        /// new threads. The thread fields are kept only so the next call can abort them.
        /// </summary>
        private void RefreshAllListView()
        {
            if (_runThread1 != null)
            {
                _runThread1.Abort();
            }
            if (_runThread2 != null)
            {
                _runThread2.Abort();
            }
            this.RefreshListView();
            _runThread1 = StaticMethods.RunThread(delegate
            {
                EditBox.Singleton.LoadFromBoxList();
            });
            _runThread2 = StaticMethods.RunThread(delegate
            {
                TextureSetting.Singleton.RefreshThis();
            });
        }

        /// <summary>
        /// Takes the current box index from the shared state so the matching thumbnail is drawn
        /// highlighted.
        /// </summary>
        public void RefreshThis()
        {
            _mainExpBox._sortIndex = MainForm.MainShare.NowIndex;
            this.RefreshListView();
        }

        /// <summary>
        /// Rebuilds the thumbnail list from `_mainExpBox._boxesExp` in key order. UI controls are
        /// only touched inside `StaticMethods.InvokeRun` blocks, and drawing happens on the calling
        /// thread. Any exception ends the refresh with no message.
        /// </summary>
        private void RefreshListView()
        {
            try
            {
                StaticMethods.InvokeRun(delegate
                {
                    boxListFrom.listViewBox.Clear();
                    boxListFrom.imageListBox.Images.Clear();
                }, this);
                // Case-insensitive, and the unescaped dot matches any single character. Both
                // "a.pb" and "a.PB" match. Names that match are never grayed.
                string pattern = @"(?:.pb)$";
                Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);
                List<int> list = _mainExpBox._boxesExp.Keys.ToList<int>();
                for (int i = 0; i < list.Count; i++)
                {
                    BoxListStruct boxStruct = _mainExpBox._boxesExp[list[i]];
                    DrawExp exp = new DrawExp(boxStruct.BoxExp);
                    exp.penDash.Color = Color.Red;
                    exp.penSolid.Color = Color.Blue;
                    Match match = regex.Match(boxStruct.Box.NBox.BoxNo ?? string.Empty);
                    if (!match.Success)
                    {
                        if ((boxStruct.Box.NBox.BoxNo != null) && Boxes2WCF._boxDataItem.ContainsKey(boxStruct.Box.NBox.BoxNo))
                        {
                            BoxDataItem item = Boxes2WCF._boxDataItem[boxStruct.Box.NBox.BoxNo];
                            // A box is shown gray, and cannot stay selected, when it is not
                            // free (PayType.Free), has no Invalidation_Sort, and the language is not
                            // ZH-CN.
                            if (((item.PayType != PayType.Free) && !item.Invalidation_Sort.HasValue) && (Setting.Icon != "ZH-CN"))
                            {
                                if (list[i] == _mainExpBox._sortIndex)
                                {
                                    _mainExpBox._sortIndex = -1;
                                }
                                exp.penDash.Color = Color.Gray;
                                exp.penSolid.Color = Color.Gray;
                            }
                        }
                        else if (Boxes2WCF.BoxRg.Length > 0)
                        {
                            if (!Boxes2WCF.BoxRg[0].Box_ID.ContainsStr("INNER"))
                            {
                                if (list[i] == _mainExpBox._sortIndex)
                                {
                                    _mainExpBox._sortIndex = -1;
                                }
                                exp.penDash.Color = Color.Gray;
                                exp.penSolid.Color = Color.Gray;
                            }
                        }
                        else
                        {
                            if (list[i] == _mainExpBox._sortIndex)
                            {
                                _mainExpBox._sortIndex = -1;
                            }
                            exp.penDash.Color = Color.Gray;
                            exp.penSolid.Color = Color.Gray;
                        }
                    }
                    // The thumbnail is 120 by 120 pixels. `Move` shifts the shape so its minimum
                    // point lands at the center minus half its size, which centers it. `scale` is
                    // 116 divided by the longer side. For a 200 by 100 shape: width 202, height
                    // 102, scale 116/202 ≈ 0.574.
                    int dimension = 120;
                    int width = ((int) (exp.maxPoint.X - exp.minPoint.X)) + 2;
                    int height = ((int) (exp.maxPoint.Y - exp.minPoint.Y)) + 2;
                    PointF center = new PointF(dimension / 2f, dimension / 2f);
                    exp.Move(exp.minPoint, new PointF(center.X - (width / 2f), center.Y - (height / 2f)), 1f);
                    float scale = ((float) (dimension - 4)) / ((float) Math.Max(width, height));
                    Bitmap bmp = new Bitmap(dimension, dimension);
                    using (Graphics graphics = Graphics.FromImage(bmp))
                    {
                        // The highlighted box gets a yellow background. `_imageIndex` records the
                        // image count before this bitmap is added, which is the index the bitmap
                        // receives because images are added in loop order.
                        if (list[i] == _mainExpBox._sortIndex)
                        {
                            graphics.Clear(Color.Yellow);
                            _imageIndex = this.boxListFrom.imageListBox.Images.Count;
                        }
                        else
                        {
                            graphics.Clear(Color.White);
                        }
                        exp.Draw(graphics, scale, PointF.Empty, center, true, 0.001f);
                    }
                    StaticMethods.InvokeRun(delegate
                    {
                        boxListFrom.imageListBox.Images.Add(bmp);
                    }, this);
                }
                // Item j uses image j because both loops walk the same key list. `Tag` keeps the
                // box key, and `DisableEdit` boxes are shown checked.
                ListViewItem[] items = new ListViewItem[list.Count];
                for (int j = 0; j < list.Count; j++)
                {
                    BoxListStruct itemStruct = _mainExpBox._boxesExp[list[j]];
                    items[j] = new ListViewItem(itemStruct.BoxName, j);
                    items[j].Tag = list[j];
                    if (itemStruct.ComeWay == BoxComeWay.DisableEdit)
                    {
                        items[j].Checked = true;
                    }
                }
                StaticMethods.InvokeRun(delegate
                {
                    boxListFrom.listViewBox.Items.AddRange(items);
                }, this);
                // Any earlier calculation thread is aborted so only the newest result is stored.
                if (_calculateInfo != null)
                {
                    _calculateInfo.Abort();
                }
                _calculateInfo = StaticMethods.RunThread(delegate
                {
                    try
                    {
                        Dictionary<int, BoxCalculateInfo> dictionary = new Dictionary<int, BoxCalculateInfo>();
                        // Editable boxes are measured from their `NBox` data, and `DisableEdit`
                        // boxes from their expression string. Other `ComeWay` values get no entry.
                        // The field is replaced only when both delegates are set, so with either
                        // one null the previous dictionary stays.
                        if ((GetBoxCalculateInfo != null) && (GetBoxCalculateInfoWithString != null))
                        {
                            foreach (KeyValuePair<int, BoxListStruct> pair in _mainExpBox._boxesExp)
                            {
                                switch (pair.Value.ComeWay)
                                {
                                    case BoxComeWay.EnableEdit:
                                        dictionary.Add(pair.Key, GetBoxCalculateInfo(pair.Value.Box.NBox));
                                        break;

                                    case BoxComeWay.DisableEdit:
                                        dictionary.Add(pair.Key, GetBoxCalculateInfoWithString(pair.Value.BoxExp));
                                        break;
                                }
                            }
                            this._boxCalculateInfoDic = new Dictionary<int, BoxCalculateInfo>(dictionary);
                        }
                    }
                    catch
                    {
                    }
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Redraws one thumbnail with the same centering and scale as `RefreshListView`. Pens are
        /// chosen by `bcw`: red and blue for editable, light gray and gray for `DisableEdit`, and
        /// the `DrawExp` defaults otherwise. It replaces the image at `imageIndex`, which must
        /// already exist in the image list, then repaints the list view.
        /// </summary>
        private void ReDrawItem(string str, int imageIndex, Color color, BoxComeWay bcw)
        {
            DrawExp exp = new DrawExp(str);
            switch (bcw)
            {
                case BoxComeWay.EnableEdit:
                    exp.penDash.Color = Color.Red;
                    exp.penSolid.Color = Color.Blue;
                    break;

                case BoxComeWay.DisableEdit:
                    exp.penDash.Color = Color.LightGray;
                    exp.penSolid.Color = Color.Gray;
                    break;
            }
            int dimension = 120;
            int width = ((int) (exp.maxPoint.X - exp.minPoint.X)) + 2;
            int height = ((int) (exp.maxPoint.Y - exp.minPoint.Y)) + 2;
            PointF center = new PointF(dimension / 2f, dimension / 2f);
            exp.Move(exp.minPoint, new PointF(center.X - (width / 2f), center.Y - (height / 2f)), 1f);
            float scale = ((float) (dimension - 4)) / ((float) Math.Max(width, height));
            Bitmap bmp = new Bitmap(dimension, dimension);
            using (Graphics graphics = Graphics.FromImage(bmp))
            {
                graphics.Clear(color);
                exp.Draw(graphics, scale, PointF.Empty, center, true, 0.001f);
            }
            StaticMethods.InvokeRun(delegate
            {
                boxListFrom.imageListBox.Images[imageIndex] = bmp;
            }, this);
            StaticMethods.InvokeRun(delegate
            {
                boxListFrom.listViewBox.Invalidate();
            }, this);
        }

        /// <summary>
        /// Clears the canvas and appends one placement of box 0 at (10, 10) with transform "0".
        /// `ResoluteShareClass` then turns every entry of `LayoutResultList` into a placed box.
        /// Earlier entries in the list are not removed here.
        /// </summary>
        private void LoadSimple()
        {
            _mainExpBox.ClearForSort();
            _mainExpBox.Reset();
            MainForm.MainShare.GetTransformExp = new Func<string, string, string>(MainMakeUp.GetTransformExp);
            LayoutResult result = new LayoutResult {
                Position = new PointF(10f, 10f),
                TransformExp = "0",
                BoxIndex = 0
            };
            MainForm.MainShare.LayoutResultList.Add(result);
            this.ResoluteShareClass();
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Installs the transform delegates and, when a cardboard size is set, copies the size, T,
        /// L, B, R and box list into the canvas. It removes all placed boxes and selects
        /// `MainShare.NowIndex`. With an empty cardboard size, only the delegates change.
        /// </summary>
        private void RunShareClass()
        {
            BoxExpPicControl.GetTransformLineExp = (tBoxesExp, trExp) => ExpRotation.Rotation(tBoxesExp, trExp);
            BoxExpPicControl.GetTransformExp = new Func<string, string, string>(MainMakeUp.GetTransformExp);
            if (!MainForm.MainShare.CardboardSize.IsEmpty)
            {
                _mainExpBox.CardboardSize = MainForm.MainShare.CardboardSize;
                _mainExpBox.T = MainForm.MainShare.T;
                _mainExpBox.L = MainForm.MainShare.L;
                _mainExpBox.B = MainForm.MainShare.B;
                _mainExpBox.R = MainForm.MainShare.R;
                _mainExpBox._boxesExp = MainForm.MainShare.BoxExpList;
                _mainExpBox._npBox.Clear();
                if (EnterOutside != null)
                {
                    EnterOutside();
                }
                _mainExpBox._sortIndex = MainForm.MainShare.NowIndex;
            }
        }

        /// <summary>
        /// Like `RunShareClass`, but it uses the shared `GetTransformExp` delegate and rebuilds the
        /// placed boxes from `LayoutResultList`. Each result's `BoxIndex` and `TransformExp`
        /// produce the line expression, which is placed at `Position`. `_sortIndex` is left
        /// unchanged.
        /// </summary>
        private void ResoluteShareClass()
        {
            BoxExpPicControl.GetTransformLineExp = (tBoxesExp, trExp) => ExpRotation.Rotation(tBoxesExp, trExp);
            BoxExpPicControl.GetTransformExp = MainForm.MainShare.GetTransformExp;
            if (!MainForm.MainShare.CardboardSize.IsEmpty)
            {
                _mainExpBox.CardboardSize = MainForm.MainShare.CardboardSize;
                _mainExpBox.T = MainForm.MainShare.T;
                _mainExpBox.L = MainForm.MainShare.L;
                _mainExpBox.B = MainForm.MainShare.B;
                _mainExpBox.R = MainForm.MainShare.R;
                _mainExpBox._boxesExp = MainForm.MainShare.BoxExpList;
                _mainExpBox._npBox.Clear();
                for (int i = 0; i < MainForm.MainShare.LayoutResultList.Count; i++)
                {
                    NinePointBox box = new NinePointBox(_mainExpBox.GetLineExp(MainForm.MainShare.LayoutResultList[i].BoxIndex, MainForm.MainShare.LayoutResultList[i].TransformExp), MainForm.MainShare.LayoutResultList[i].Position, MainForm.MainShare.LayoutResultList[i].BoxIndex, MainForm.MainShare.LayoutResultList[i].TransformExp);
                    _mainExpBox.AddBox(box);
                }
                if (EnterOutside != null)
                {
                    EnterOutside();
                }
            }
        }

        /// <summary>
        /// Replaces all placed boxes with copies of the box at `_sortIndex`, after clearing undo
        /// and redo. Each key of `boxes` is a transform string and each point is one placement. Two
        /// transforms with three points each give six boxes.
        /// </summary>
        private void AddBoxList2View(Dictionary<string, List<PointF>> boxes)
        {
            _mainExpBox.ClearCatchs();
            _mainExpBox._npBox.Clear();
            _mainExpBox._undo.Clear();
            _mainExpBox._redo.Clear();
            foreach (string str in boxes.Keys)
            {
                for (int i = 0; i < boxes[str].Count; i++)
                {
                    _mainExpBox.AddBox(new NinePointBox(_mainExpBox.GetLineExp(_mainExpBox._sortIndex, str), boxes[str][i], str, _mainExpBox._sortIndex));
                }
            }
            _mainExpBox.Invalidate();
        }

        /// <summary>
        /// Updates the transform delegates and the canvas box list but, unlike
        /// `ResoluteShareClass`, keeps the boxes already placed. This lets new boxes become known
        /// without moving existing ones.
        /// </summary>
        private void AddBoxResoluteShareClass()
        {
            BoxExpPicControl.GetTransformLineExp = (tBoxesExp, trExp) => ExpRotation.Rotation(tBoxesExp, trExp);
            BoxExpPicControl.GetTransformExp = MainForm.MainShare.GetTransformExp;
            if (!MainForm.MainShare.CardboardSize.IsEmpty)
            {
                _mainExpBox._boxesExp = MainForm.MainShare.BoxExpList;
                if (EnterOutside != null)
                {
                    EnterOutside();
                }
            }
        }

        private void ManualLayout_MouseWheel(object sender, MouseEventArgs e)
        {
            // The raw wheel delta, usually ±120 per notch, is passed straight to `SetZoom`.
            _mainExpBox.SetZoom(e.Delta);
        }

        private void CutTToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Copy runs before delete so the boxes are in the copy buffer before they leave the
            // canvas.
            _mainExpBox.BoxCopy();
            _mainExpBox.BoxDelete();
        }

        private void CopyCToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.BoxCopy();
        }

        private void PastePToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.BoxPaste();
        }

        private void DeleteDToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.BoxDelete();
        }

        private void SelectAllAToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.BoxSelectAll();
        }

        private void SelectNoneNToolStripMenuItem_Click(object sender, EventArgs e)
        {
            _mainExpBox.BoxSelectNone();
        }

        /// <summary>
        /// Imports a DXF file as fixed, non-editable boxes. The combo's `SelectedIndexChanged`
        /// handler is detached for the whole import, so clearing its `DataSource` does not run
        /// `comboComposing_SelectedIndexChanged`. It is reattached at the end whether the dialog
        /// was cancelled, succeeded or failed.
        /// </summary>
        private void OpenFileOToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calculate.comboComposing.SelectedIndexChanged -= new EventHandler(this.comboComposing_SelectedIndexChanged);
            OpenFileDialog dialog = new OpenFileDialog {
                Filter = "*.dxf|*.dxf"
            };
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                calculate.comboComposing.DataSource = null;
                try
                {
                    List<FileGraph.DxfExp> dxfExps = new List<FileGraph.DxfExp>();
                    // Each block read at scale 1.0 may split into several parts, and every part
                    // becomes its own box.
                    foreach (string str in GetDxfStr.ReadDxfFileBlock(dialog.FileName, 1.0))
                    {
                        dxfExps.AddRange(FileGraph.DxfExp.PartExp(str));
                    }
                    // With more than one part, earlier placements are discarded and all placements
                    // are rebuilt by `ResoluteShareClass` further down. With a single part, the
                    // new placement is appended and the placed boxes are not rebuilt.
                    if (dxfExps.Count > 1)
                    {
                        MainForm.MainShare.LayoutResultList.Clear();
                    }
                    foreach (FileGraph.DxfExp exp in dxfExps)
                    {
                        // The DXF point is taken as the part's center, so half the rotated size is
                        // subtracted. A 40 by 20 part under `X_R90` at (100, 50) has true size 20
                        // by 40 and is placed at (90, 30).
                        LayoutResult result = new LayoutResult {
                            Position = new PointF(exp.Pt.X - (DxfTrueSize(exp.Width, exp.Height, FileGraph.DxfTrans.DxfTransformType(exp.Scale, exp.Rotation)).Width / 2f), exp.Pt.Y - (DxfTrueSize(exp.Width, exp.Height, FileGraph.DxfTrans.DxfTransformType(exp.Scale, exp.Rotation)).Height / 2f)),
                            TransformExp = StringEx.ToStringEx(FileGraph.DxfTrans.DxfTransformType(exp.Scale, exp.Rotation))
                        };
                        // All parts share the file name as name and `BoxNo`. `DisableEdit` makes
                        // the list show them checked and makes the calculation use the expression
                        // string.
                        BoxListStruct boxStruct = new BoxListStruct(dialog.SafeFileName, exp.Exp, BoxComeWay.DisableEdit) {
                            Box = {
                                NBox = {
                                    BoxNo = dialog.SafeFileName
                                }
                            }
                        };
                        // The dictionary count is used as the new key when free. Otherwise keys
                        // are tried upward from count + 1. With keys {0, 1, 3} the count 3 is
                        // taken, so 4 is used. `OrgBoxExpList` receives the same key, so both
                        // dictionaries stay aligned.
                        if (!MainForm.MainShare.BoxExpList.ContainsKey(MainForm.MainShare.BoxExpList.Count))
                        {
                            MainForm.MainShare.OrgBoxExpList.Add(MainForm.MainShare.BoxExpList.Count, exp.Exp);
                            MainForm.MainShare.BoxExpList.Add(MainForm.MainShare.BoxExpList.Count, boxStruct);
                            // Read after the add, count − 1 equals the key just used.
                            result.BoxIndex = MainForm.MainShare.BoxExpList.Count - 1;
                        }
                        else
                        {
                            int key = MainForm.MainShare.BoxExpList.Count + 1;
                            while (true)
                            {
                                if (!MainForm.MainShare.BoxExpList.ContainsKey(key))
                                {
                                    MainForm.MainShare.OrgBoxExpList.Add(key, exp.Exp);
                                    MainForm.MainShare.BoxExpList.Add(key, boxStruct);
                                    result.BoxIndex = key;
                                    break;
                                }
                                key++;
                            }
                        }
                        MainForm.MainShare.GetTransformExp = new Func<string, string, string>(MainMakeUp.GetTransformExp);
                        MainForm.MainShare.LayoutResultList.Add(result);
                    }
                    this.AddBoxResoluteShareClass();
                    this.RefreshAllListView();
                    if (dxfExps.Count > 1)
                    {
                        ResoluteShareClass();
                    }
                    _mainExpBox.Invalidate();
                }
                catch
                {
                    // Any failure during reading, parsing or registering shows the `msgWrong`
                    // text. Parts registered before the failure remain in the shared lists.
                    MessageBox.Show(this.msgWrong.Text);
                }
            }
            calculate.comboComposing.SelectedIndexChanged += new EventHandler(this.comboComposing_SelectedIndexChanged);
        }

        /// <summary>
        /// Gives the size of a part after its transform. Only the two 90° rotation types swap width
        /// and height, and every other type keeps the size unchanged.
        /// </summary>
        private SizeF DxfTrueSize(float w, float h, CaltaLor.TransformType tft)
        {
            switch (tft)
            {
                case CaltaLor.TransformType.X_R90:
                case CaltaLor.TransformType.Y_R90:
                    return new SizeF(h, w);
            }
            return new SizeF(w, h);
        }
    }
}
