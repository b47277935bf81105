/*
 * Hosts ordinary Forms as movable tool panels inside a main control. AddTool strips a form's
 * border, nests it in a framed panel with a 20-pixel title bar, hands dragging to a DragControl,
 * and registers per-form callbacks in collections keyed by the form's Name. A panel pushed past
 * the left or right edge is docked as a 22-pixel tab stacked below _picH; hovering the tab slides
 * the panel back in, and leaving it arms _leave, which slides it out again on the next mouse entry
 * into the main control. Switch, ShowForm and the hide methods toggle or dock panels and save
 * visibility and position through XmlCommon under "ToolPanel". During startup AddTool restores
 * saved state and records the form in _loadList, so the first later Switch, NotVisibleForm or hide
 * request for it only consumes that record, until LoadComplete clears the list.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace Belvotra.PackMage.Common
{
    public class ToolPanel
    {
        /// <summary>
        /// Mutable pair that keeps a form name next to its outer panel or its bound menu object in
        /// the lists below.
        /// </summary>
        private class Tupe<T, K>
        {
            public T One;
            public K Two;
            public Tupe(T t, K k)
            {
                this.One = t;
                this.Two = k;
            }
        }

        /// <summary>
        /// Both images are read only inside AddTool, so they must be set before adding the panels
        /// that should use them.
        /// </summary>
        public Image ButtonCloseBgImage = null;
        public Image PanelToolHeadBgImage = null;
        /// <summary>
        /// A value of -1 leaves a bound unset; the saved-state restore in AddTool only tests MinX
        /// and MaxX when they are zero or greater.
        /// </summary>
        private int _MinX = -1;
        public int MinX
        {
            get { return _MinX; }
            set
            {
                // A changed value is pushed to every DragControl already registered; panels added
                // later copy the current values when they are created.
                if (this._MinX != value)
                {
                    this._MinX = value;
                    foreach (KeyValuePair<string, DragControl> k in _dragClassList)
                        k.Value.MinX = value;
                }
            }
        }
        private int _MinY = -1;
        public int MinY
        {
            get { return _MinY; }
            set
            {
                if (this._MinY != value)
                {
                    this._MinY = value;
                    foreach (KeyValuePair<string, DragControl> k in _dragClassList)
                        k.Value.MinY = value;
                }
            }
        }
        private int _MaxX = -1;
        public int MaxX
        {
            get { return _MaxX; }
            set
            {
                if (this._MaxX != value)
                {
                    this._MaxX = value;
                    foreach (KeyValuePair<string, DragControl> k in _dragClassList)
                        k.Value.MaxX = value;
                }
            }
        }
        private int _MaxY = -1;
        public int MaxY
        {
            get { return _MaxY; }
            set
            {
                if (this._MaxY != value)
                {
                    this._MaxY = value;
                    foreach (KeyValuePair<string, DragControl> k in _dragClassList)
                        k.Value.MaxY = value;
                }
            }
        }

        /// <summary>
        /// One DragControl per form name. Add in AddTool throws if the name is already present, so
        /// a name can be registered once until CloseForm removes it.
        /// </summary>
        private Dictionary<string, DragControl> _dragClassList = new Dictionary<string, DragControl>();
        /// <summary>
        /// Form name paired with its outer panel (the one named DragControlName_formName); lookups
        /// scan in order and take the first match.
        /// </summary>
        private List<Tupe<string, Panel>> _panelList = new List<Tupe<string, Panel>>();
        /// <summary>
        /// Objects bound with BindRewriteForm; several may share a form name, and the rewrite
        /// action is called for each of them.
        /// </summary>
        private List<Tupe<string, object>> _menuList = new List<Tupe<string, object>>();
        /// <summary>
        /// Per-form callback taking a side (0 left, 1 right) that docks the panel through its
        /// DragControl and saves its state; FireHiddForm invokes it.
        /// </summary>
        private Dictionary<string, Action<int>> restore = new Dictionary<string, Action<int>>();
        /// <summary>
        /// Docked forms: the point's X is the side (0 left, 1 right) and its Y is the top of the
        /// form's 22-pixel tab. The handlers test presence here to decide whether a panel counts as
        /// docked.
        /// </summary>
        private Dictionary<string, Point> _hideList = new Dictionary<string, Point>();
        /// <summary>
        /// Forms whose saved state AddTool restored, with the restored visibility. An entry makes
        /// the next Switch, NotVisibleForm or FireHiddForm call consume it instead of acting, and
        /// makes LoadForm return early.
        /// </summary>
        private Dictionary<string, bool> _loadList = new Dictionary<string, bool>();
        /// <summary>
        /// Cleanup per form, run once by CloseForm: detaches the main resize handler and the
        /// restack handler, and removes the tab from the main control.
        /// </summary>
        private Dictionary<string, Action> _closeList = new Dictionary<string, Action>();

        /// <summary>
        /// Width of a collapsed panel (its height is 22); Switch also uses half of it to align a
        /// slid-in panel with its tab.
        /// </summary>
        private int _minWide = 100;
        /// <summary>
        /// Number of steps the third constructor climbs toward an enclosing Form to choose the
        /// control that panels are added to.
        /// </summary>
        private int _parentFormLevel = 0;

        private Control _mainForm;
        /// <summary>
        /// Top edge for tab stacking and slid-in panels. It is taken from the first
        /// ToolStripContainer's top strip, or set by SetPanelToolHideOrgY.
        /// </summary>
        private int _picH = 0;
        public int PicH
        {
            get { return _picH; }
        }

        /// <summary>
        /// Prefix of every outer panel's name; CloseForm finds a panel again by this prefix plus
        /// "_" plus the form name.
        /// </summary>
        public static string DragControlName = "__dragToolBar";
        /// <summary>
        /// Pending slide-out for the last docked panel the mouse left. It runs and is cleared when
        /// the mouse enters the main control or another form's tab.
        /// </summary>
        private Action _leave = null;
        /// <summary>
        /// Multicast restack: each docked form adds a handler that recomputes its tab's Y from its
        /// position among the tabs on its side. It is raised after a tab is removed, so the
        /// remaining tabs close the gap.
        /// </summary>
        private event Action _rept = null;
        /// <summary>
        /// Built by SetRewriteAction and null until then, which is why every call site checks it.
        /// </summary>
        private Action<string, bool> _rewriteMenuStatus;

        /// <summary>
        /// Name of the form whose slide-out is stored in _leave, so entering that same form's tab
        /// does not run it.
        /// </summary>
        private string _formName = "";
        /// <summary>
        /// Right-edge inset used for tabs and snapped panels, set in AddTool from the main
        /// control's name.
        /// </summary>
        private int _spLong = 0;
        /// <summary>
        /// Uses the default collapsed width of 100.
        /// </summary>
        public ToolPanel(Control mainForm)
        {
            Init(mainForm);
        }

        /// <summary>
        /// Caches the main control and _picH, keeps the default range tracking the main size, and
        /// binds the slide-out trigger to the main control and its current children.
        /// </summary>
        private void Init(Control mainForm)
        {
            _mainForm = mainForm;
            foreach (Control c in _mainForm.Controls)
            {
                if (c is ToolStripContainer)
                {
                    // Example: a container at Y 24 whose top strip panel ends at 25 gives a _picH
                    // of 49.
                    _picH = (c as ToolStripContainer).Location.Y + ((ToolStripContainer)c).TopToolStripPanel.Bottom;
                    break;
                }
            }

            //设置默认移动范围
            _mainForm.SizeChanged += delegate(object obj, EventArgs ne)
            {
                // These lines write the backing fields directly, so DragControls already
                // registered are not updated here. Each panel's own resize handler sets its
                // DragControl's bounds to the main size instead.
                _MaxX = _mainForm.Width + 8;
                _MaxY = _mainForm.Height;
            };

            //绑定鼠标事件
            SetOutsideControls(_mainForm);
        }
        /// <summary>
        /// Entering the given control, or any child it has at the time of the call, runs and clears
        /// the pending slide-out. Controls added afterwards are not covered, so call this again for
        /// them.
        /// </summary>
        public void SetOutsideControls(Control outsideControls)
        {
            BindMainFormMouseEnterEventToChild(outsideControls, () =>
            {
                if (_leave != null)
                {
                    _leave(); _leave = null;
                }
            });
        }
        /// <summary>
        /// Same as the first constructor, but with a custom collapsed panel width.
        /// </summary>
        public ToolPanel(int minWide, Control mainForm)
        {
            _minWide = minWide;
            Init(mainForm);
        }
        /// <summary>
        /// Unlike the other constructors, this one does not call Init. There is no default range
        /// tracking, and the slide-out trigger is bound to the given control before _mainForm is
        /// replaced by an ancestor.
        /// </summary>
        public ToolPanel(Control mainForm, int parentFormLevel)
        {
            _parentFormLevel = parentFormLevel;
            _mainForm = mainForm;
            foreach (Control c in _mainForm.Controls)
            {
                if (c is ToolStripContainer)
                {
                    _picH = (c as ToolStripContainer).Location.Y + ((ToolStripContainer)c).TopToolStripPanel.Bottom;
                    break;
                }
            }

            BindMainFormMouseEnterEventToChild(_mainForm, () =>
            {
                if (_leave != null)
                {
                    _leave(); _leave = null;
                }
            });

            // Each pass climbs from the current _mainForm until the parent is a Form and takes
            // that Form as the new _mainForm. With level 2, the second search starts from the
            // first Form found. An exception ends the loop silently and leaves _mainForm at its
            // last assigned value.
            if (_parentFormLevel > 0)
            {
                try
                {
                    for (int i = 0; i < _parentFormLevel; i++)
                    {
                        Control control = _mainForm;
                        while (!(control.Parent is Form))
                        {
                            if (control.Parent == null)
                            {
                                break;
                            }
                            control = control.Parent;
                        }
                        _mainForm = control.Parent;
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Toggles a tool panel. A visible panel lying fully between 0 and MaxX is hidden and
        /// undocked. A visible panel sticking past an edge is treated as docked and slid in beside
        /// its tab. A hidden panel is shown and, if it crosses an edge, docked and slid in. A
        /// pending _loadList entry is consumed with no other effect and no save; otherwise the new
        /// state is saved. Unknown names do nothing.
        /// </summary>
        public void Switch(string formName)
        {
            foreach (Tupe<string, Panel> tu in _panelList)
            {
                if (tu.One != formName) continue;
                if (_loadList.ContainsKey(formName))
                {
                    _loadList.Remove(formName);
                    break;
                }
                if (tu.Two.Visible)
                {
                    if (tu.Two.Location.X >= 0 && tu.Two.Location.X + tu.Two.Width <= MaxX)
                    {
                        tu.Two.Visible = false;
                        if (_hideList.ContainsKey(formName))
                        {
                            _hideList.Remove(formName);
                            // Removing this tab leaves a gap, so every remaining docked form
                            // restacks its tab.
                            _rept();
                            _leave = null;
                        }
                        tu.Two.Enabled = false;
                        if (_rewriteMenuStatus != null)
                            _rewriteMenuStatus(formName, false);
                    }
                    else
                    {
                        if (!_hideList.ContainsKey(formName))
                        {
                            // The side is chosen by which edge is crossed: a negative X docks left
                            // (0), anything else docks right (1).
                            int p = tu.Two.Location.X < 0 ? 0 : 1;
                            FireHiddForm(formName, p);
                        }
                        if (_hideList.ContainsKey(formName))
                        {
                            // Slide-in top starts at _picH. If the panel would end above the tab's
                            // Y plus half of _minWide, its bottom is aligned there. Example: _picH
                            // 50, height 200, tab Y 300, _minWide 100 gives 250 < 350, so top is
                            // 150. Otherwise a panel that fits in the main height less 26 but
                            // would overflow it is centered in that height, and a taller panel
                            // goes to 0.
                            int top = _picH;
                            if (_picH + tu.Two.Height < _hideList[formName].Y + _minWide / 2)
                                top = _hideList[formName].Y + _minWide / 2 - tu.Two.Height;
                            else if (_picH + tu.Two.Height > _mainForm.Height - 26 && tu.Two.Height < _mainForm.Height - 26)
                                top = (_mainForm.Height - 26 - tu.Two.Height) / 2;
                            else if (tu.Two.Height > _mainForm.Height - 26)
                                top = 0;
                            // On the right side, X is the main width - 22 - _spLong - the panel
                            // width, so the panel ends at the tab. On the left side, X is 22, just
                            // right of the tab.
                            tu.Two.Location = new Point(_hideList[formName].X > 0 ? _mainForm.Width - 22 - _spLong - tu.Two.Width : 22, top);
                            tu.Two.BringToFront();
                        }
                    }
                }
                else
                {
                    // Showing raises and enables the panel before any docking, so the menu state
                    // reflects it even if it is docked next.
                    tu.Two.Visible = true;
                    tu.Two.BringToFront();
                    tu.Two.Enabled = true;
                    if (_rewriteMenuStatus != null)
                        _rewriteMenuStatus(formName, true);
                    // A newly shown panel whose position crosses an edge is docked to that side
                    // before placement.
                    if (tu.Two.Location.X < 0 || tu.Two.Location.X + tu.Two.Width > MaxX)
                    {
                        int p = tu.Two.Location.X < 0 ? 0 : 1;
                        FireHiddForm(formName, p);
                    }
                    if (_hideList.ContainsKey(formName))
                    {
                        int top = _picH;
                        if (_picH + tu.Two.Height < _hideList[formName].Y + _minWide / 2)
                            top = _hideList[formName].Y + _minWide / 2 - tu.Two.Height;
                        else if (_picH + tu.Two.Height > _mainForm.Height - 26 && tu.Two.Height < _mainForm.Height - 26)
                            top = (_mainForm.Height - 26 - tu.Two.Height) / 2;
                        else if (tu.Two.Height > _mainForm.Height - 26)
                            top = 0;
                        tu.Two.Location = new Point(_hideList[formName].X > 0 ? _mainForm.Width - 22 - _spLong - tu.Two.Width : 22, top);
                    }

                }
                // The saved values are visibility as "1" or "0", then the panel's X and Y, in the
                // same order AddTool reads them back.
                XmlCommon.SaveMany("ToolPanel", tu.One, tu.Two.Visible ? "1" : "0", tu.Two.Location.X.ToString(), tu.Two.Location.Y.ToString());
                break;
            }
        }
        /// <summary>
        /// With open, a hidden panel is shown, and a visible panel lying completely outside 0..MaxX
        /// is slid in; a visible on-screen panel stays where it is. Without open, only a panel
        /// fully inside, with its right edge strictly below MaxX, is hidden. Only the open path
        /// consumes a _loadList entry. Both paths save the state when the name is found.
        /// </summary>
        public void Switch(string formName, bool open)
        {
            if (open)
            {
                foreach (Tupe<string, Panel> tu in _panelList)
                {
                    if (tu.One != formName) continue;
                    if (_loadList.ContainsKey(formName))
                    {
                        _loadList.Remove(formName);
                        break;
                    }
                    if (tu.Two.Visible)
                    {
                        // Unlike Switch, this tests for a panel lying entirely beyond an edge,
                        // which is where a docked panel is parked after sliding out.
                        if (tu.Two.Location.X + tu.Two.Width < 0 || tu.Two.Location.X > MaxX)
                        {
                            if (!_hideList.ContainsKey(formName))
                            {
                                int p = tu.Two.Location.X < 0 ? 0 : 1;
                                FireHiddForm(formName, p);
                            }
                            if (_hideList.ContainsKey(formName))
                            {
                                int top = _picH;
                                if (_picH + tu.Two.Height < _hideList[formName].Y + _minWide / 2)
                                    top = _hideList[formName].Y + _minWide / 2 - tu.Two.Height;
                                else if (_picH + tu.Two.Height > _mainForm.Height - 26 && tu.Two.Height < _mainForm.Height - 26)
                                    top = (_mainForm.Height - 26 - tu.Two.Height) / 2;
                                else if (tu.Two.Height > _mainForm.Height - 26)
                                    top = 0;
                                tu.Two.Location = new Point(_hideList[formName].X > 0 ? _mainForm.Width - 22 - _spLong - tu.Two.Width : 22, top);
                                tu.Two.BringToFront();
                            }
                        }
                    }
                    else
                    {
                        tu.Two.Visible = true;
                        tu.Two.BringToFront();
                        tu.Two.Enabled = true;
                        if (_rewriteMenuStatus != null)
                            _rewriteMenuStatus(formName, true);
                        if (tu.Two.Location.X < 0 || tu.Two.Location.X + tu.Two.Width > MaxX)
                        {
                            int p = tu.Two.Location.X < 0 ? 0 : 1;
                            FireHiddForm(formName, p);
                        }
                        if (_hideList.ContainsKey(formName))
                        {
                            int top = _picH;
                            if (_picH + tu.Two.Height < _hideList[formName].Y + _minWide / 2)
                                top = _hideList[formName].Y + _minWide / 2 - tu.Two.Height;
                            else if (_picH + tu.Two.Height > _mainForm.Height - 26 && tu.Two.Height < _mainForm.Height - 26)
                                top = (_mainForm.Height - 26 - tu.Two.Height) / 2;
                            else if (tu.Two.Height > _mainForm.Height - 26)
                                top = 0;
                            tu.Two.Location = new Point(_hideList[formName].X > 0 ? _mainForm.Width - 22 - _spLong - tu.Two.Width : 22, top);
                        }
                    }

                    XmlCommon.SaveMany("ToolPanel", tu.One, tu.Two.Visible ? "1" : "0", tu.Two.Location.X.ToString(), tu.Two.Location.Y.ToString());
                    break;
                }
            }
            else
            {
                foreach (Tupe<string, Panel> tu in _panelList)
                {
                    if (tu.One != formName) continue;
                    // A visible panel that crosses an edge is left visible; only its current state
                    // is saved.
                    if (tu.Two.Visible)
                    {
                        if (tu.Two.Location.X >= 0 && tu.Two.Location.X + tu.Two.Width < MaxX)
                        {
                            tu.Two.Visible = false;
                            if (_hideList.ContainsKey(formName))
                            {
                                _hideList.Remove(formName);
                                _rept();
                                _leave = null;
                            }
                            tu.Two.Enabled = false;
                            if (_rewriteMenuStatus != null)
                                _rewriteMenuStatus(formName, false);
                        }
                    }
                    XmlCommon.SaveMany("ToolPanel", tu.One, tu.Two.Visible ? "1" : "0", tu.Two.Location.X.ToString(), tu.Two.Location.Y.ToString());
                    break;
                }
            }
        }
        /// <summary>
        /// Makes a hidden panel visible and enabled without moving or saving it. It does nothing
        /// while the form still has a _loadList entry, and unlike Switch it does not consume that
        /// entry.
        /// </summary>
        public void LoadForm(string formName)
        {
            if (_loadList.ContainsKey(formName)) return;
            foreach (Tupe<string, Panel> tu in _panelList)
            {
                if (tu.One != formName) continue;
                if (!tu.Two.Visible)
                {
                    tu.Two.Visible = true;
                    tu.Two.Enabled = true;
                    if (_rewriteMenuStatus != null)
                        _rewriteMenuStatus(formName, true);
                }
                break;
            }
        }
        /// <summary>
        /// Hides and disables a visible panel without touching docking or saving; a pending
        /// _loadList entry is consumed instead.
        /// </summary>
        public void NotVisibleForm(string formName)
        {
            foreach (Tupe<string, Panel> tu in _panelList)
            {
                if (tu.One != formName) continue;
                if (_loadList.ContainsKey(formName))
                {
                    _loadList.Remove(formName);
                    break;
                }
                if (tu.Two.Visible)
                {
                    tu.Two.Visible = false;
                    tu.Two.Enabled = false;
                    if (_rewriteMenuStatus != null)
                        _rewriteMenuStatus(formName, false);
                }
                break;
            }
        }
        /// <summary>
        /// Ends the startup window. After this, show and hide calls act even for forms whose state
        /// AddTool restored.
        /// </summary>
        public void LoadComplete()
        {
            _loadList.Clear();
        }

        /// <summary>
        /// Tears down the per-form records. It runs and drops the cleanup action, then removes the
        /// form from the dock, restore, first matching menu, drag and panel collections. Finally it
        /// removes the outer panel from the main control by its generated name. Remaining tabs are
        /// not restacked here.
        /// </summary>
        private void CloseForm(string formName)
        {
            Panel pl = new Panel();
            foreach (Tupe<string, Panel> tu in _panelList)
            {
                if (tu.One == formName)
                {
                    pl = tu.Two;
                    break;
                }
            }

            if (_closeList.ContainsKey(formName))
            {
                _closeList[formName]();
                _closeList.Remove(formName);
            }
            if (_hideList.ContainsKey(formName)) _hideList.Remove(formName);
            if (restore.ContainsKey(formName)) restore.Remove(formName);
            int findIndex = -1;
            for (int i = 0; i < _menuList.Count; i++)
                if (_menuList[i].One == formName)
                {
                    findIndex = i;
                    break;
                }
            if (findIndex != -1)
            {
                _menuList.RemoveAt(findIndex);
                findIndex = -1;
            }
            if (_dragClassList.ContainsKey(formName)) _dragClassList.Remove(formName);
            for (int i = 0; i < _panelList.Count; i++)
                if (_panelList[i].One == formName)
                {
                    findIndex = i;
                    break;
                }
            if (findIndex != -1)
            {
                _panelList.RemoveAt(findIndex);
                findIndex = -1;
            }
            // Find searches all descendants, but Remove acts on the main control's direct
            // children, which is where AddTool placed the panel.
            Control[] contralls = _mainForm.Controls.Find(DragControlName + "_" + formName, true);
            if (contralls != null) _mainForm.Controls.Remove(contralls.First() as Panel);
        }


        /// <summary>
        /// Moves the panel without docking checks or saving; unknown names are ignored.
        /// </summary>
        public void SetLocation(string formName, Point pt)
        {
            foreach (Tupe<string, Panel> item in _panelList)
            {
                if (item.One == formName)
                {
                    item.Two.Location = pt;
                    break;
                }
            }
        }
        /// <summary>
        /// Returns Point(0,0) for an unknown name, which cannot be told apart from a panel at the
        /// origin.
        /// </summary>
        public Point GetLocation(string formName)
        {
            foreach (Tupe<string, Panel> item in _panelList)
            {
                if (item.One == formName)
                {
                    return item.Two.Location;
                }
            }

            return new Point();
        }

        /// <summary>
        /// Returns the outer panel, or null when no panel has that name.
        /// </summary>
        public Panel FinePanel(string formName)
        {

            Tupe<string, Panel> tp = _panelList.Find(p => p.One == formName);
            if (tp != null)
                return tp.Two;
            return null;
        }
        /// <summary>
        /// Same as Switch(formName, true).
        /// </summary>
        public void ShowForm(string formName)
        {
            Switch(formName, true);
        }
        /// <summary>
        /// Docks a form to side p (0 left, 1 right) through its restore callback. While the form
        /// has a _loadList entry, the call only consumes that entry. A name with no callback is
        /// ignored.
        /// </summary>
        private void FireHiddForm(string formName, int p)
        {
            if (_loadList.ContainsKey(formName))
            {
                foreach (Tupe<string, Panel> tu in _panelList)
                {
                    if (tu.One == formName)
                    {
                        break;
                    }
                }
                _loadList.Remove(formName);
            }
            else if (restore.ContainsKey(formName))
            {
                if (restore[formName] != null)
                    restore[formName](p);
            }
        }
        /// <summary>
        /// Docks to the left edge.
        /// </summary>
        public void HiddToLeft(string formName)
        {
            FireHiddForm(formName, 0);
        }
        /// <summary>
        /// Docks to the right edge.
        /// </summary>
        public void HiddToRight(string formName)
        {
            FireHiddForm(formName, 1);
        }

        /// <summary>
        /// Defaults: no icon, and a close button that toggles visibility because canClose is false.
        /// Collapsing and docking are enabled.
        /// </summary>
        public void AddTool(Form form, Point startPt)
        {
            AddTool(form, startPt, null, true);
        }
        public void AddTool(Form form, Point startPt, Image toolImage)
        {
            AddTool(form, startPt, toolImage, true);
        }
        public void AddTool(Form form, Point startPt, Image toolImage, bool hasBtnCLose)
        {
            AddTool(form, startPt, toolImage, hasBtnCLose, false, true);
        }
        /// <summary>
        /// No close button and no icon; canHide decides whether header double-click collapse and
        /// edge docking are wired.
        /// </summary>
        public void AddTool(Form form, Point startPt, bool canHide)
        {
            AddTool(form, startPt, null, false, false, canHide);
        }
        /// <summary>
        /// Builds the panel tree for one form, wires its handlers, registers it in the per-name
        /// collections, then restores saved visibility and position. With canClose, the close
        /// button removes everything through CloseForm and closes the form; otherwise it toggles
        /// through Switch. canHide enables header double-click collapse and lets the DragControl
        /// dock the panel. The form's Name is the key everywhere, so each name can be added once.
        /// </summary>
        public void AddTool(Form form, Point startPt, Image toolImage, bool hasBtnCLose, bool canClose, bool canHide)
        {
            //工具窗体背景
            Panel panelToolForm = new Panel();
            //工具窗体标题面板
            Panel panelToolHead = new Panel();
            //工具窗体面板
            Panel panelTool = new Panel();
            //隐藏工具窗体面板
            Panel panelToolHide = new Panel();
            //窗体关闭按钮
            Button btnClose = new Button();
            //窗体隐藏按钮
            Button btnHide = new Button();

            // Captured by every handler below, so renaming the form later does not change its key.
            string formName = form.Name;

            //工具窗体面板 外面背景,即工具窗体父面板
            panelTool.BackColor = Color.FromArgb(110, 110, 110);
            panelTool.Visible = false;
            // CloseForm locates the panel again by this exact name.
            panelTool.Name = DragControlName + "_" + formName;

            //工具窗体标题面板
            panelToolHead.Height = 20;

            //隐藏工具窗体面板
            panelToolHide.BackColor = Color.FromArgb(234, 234, 234);
            panelToolHide.BorderStyle = BorderStyle.FixedSingle;
            panelToolHide.Visible = false;
            // Start position just left of startPt; docking moves the tab before it is ever shown.
            panelToolHide.Location = new Point(startPt.X - 22, startPt.Y);
            panelToolHide.Width = 22;
            panelToolHide.Height = 22;
            panelToolHide.Name = "panelToolHide";

            //窗体关闭按钮
            btnClose.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnClose.ImageAlign = ContentAlignment.BottomRight;
            btnClose.Size = new Size(15, 15);
            btnClose.UseVisualStyleBackColor = false;
            btnClose.BackColor = SystemColors.Control;

            //窗体隐藏按钮
            btnHide.Cursor = System.Windows.Forms.Cursors.Arrow;
            btnHide.ImageAlign = ContentAlignment.BottomRight;
            btnHide.Size = new Size(15, 15);
            btnHide.UseVisualStyleBackColor = false;
            btnHide.BackColor = SystemColors.Control;
            btnHide.Text = "↔";
            btnHide.Padding = new Padding(0);
            if (ButtonCloseBgImage != null) btnClose.Image = ButtonCloseBgImage;
            if (PanelToolHeadBgImage != null) panelToolHead.BackgroundImage = PanelToolHeadBgImage;

            // Layout: a 1-pixel frame, the header at (1,1) and 20 high, and the form area at
            // (1,22).
            panelTool.Location = startPt;
            panelToolHead.Location = new Point(1, 1);
            panelToolForm.Location = new Point(1, 22);

            // A Form can only be placed inside another control once it is no longer top-level.
            form.TopLevel = false;
            form.Parent = panelToolForm;
            panelToolForm.Parent = panelTool;
            panelTool.Parent = _mainForm;
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackColor = System.Drawing.Color.FromArgb(234, 234, 245);
            form.Show();
            panelToolForm.Width = form.Width;
            panelToolForm.Height = form.Height;
            panelToolHead.Width = form.Width;
            // The frame is 2 wider and 23 taller than the form. Example: a 200×300 form gives a
            // 202×323 panel, with the close button at X 183 and the hide button at X 166.
            panelTool.Width = panelToolForm.Width + 2;
            panelTool.Height = panelToolForm.Height + panelToolForm.Top + 1;
            btnClose.Location = new Point(panelToolHead.Width - btnClose.Width - 2, 2);
            btnHide.Location = new Point(panelToolHead.Width - btnClose.Width * 2 - 4, 2);
            if (hasBtnCLose)
                panelToolHead.Controls.Add(btnClose);
            // The hide button is added whatever hasBtnCLose says.
            panelToolHead.Controls.Add(btnHide);
            panelTool.Controls.Add(panelToolHead);
            panelTool.Controls.Add(panelToolForm);
            _mainForm.Controls.Add(panelTool);
            // The tab is a child of the main control, not of the panel, so it stays at the edge
            // while the panel slides out of view.
            _mainForm.Controls.Add(panelToolHide);
            panelTool.BringToFront();

            // Collapsed and expanded sizes captured by the collapse handlers; the form's resize
            // handler refreshes both.
            Size minSize = new Size(_minWide, 22);
            Size standardSize = new Size(panelTool.Width, panelTool.Height);
            // Recomputed on each AddTool and shared by all panels, since it depends only on the
            // main control's name.
            _spLong = (_mainForm.Name == "MainForm" ? 16 : 0) + (_mainForm.Name == "Box3D" ? 7 : 0);
            //绑定尺寸大小变更事件
            form.SizeChanged += delegate(object sender, EventArgs e)
            {
                panelToolForm.Width = form.Width;
                panelToolForm.Height = form.Height;
                panelToolHead.Width = form.Width;
                panelTool.Width = panelToolForm.Width + 2;
                panelTool.Height = panelToolForm.Height + panelToolForm.Top + 1;
                minSize = new Size(_minWide, 22);
                standardSize = new Size(panelToolForm.Width + 2, panelToolForm.Height + panelToolForm.Top + 1);
            };


            // A left-button move over the header of a docked panel undocks it. The tab is hidden
            // and removed, the others restack, and no slide-out stays pending. This handler is
            // attached only while the mouse is inside a slid-in docked panel.
            MouseEventHandler LeaveEvent = (object obj, MouseEventArgs ne) =>
            {
                if (_hideList.ContainsKey(formName))
                {
                    switch (ne.Button)
                    {
                        case MouseButtons.Left:
                            _hideList.Remove(formName);
                            panelToolHide.Visible = false;
                            _rept();
                            _leave = null;
                            break;
                    }
                }
            };

            //绑定可显示性变更事件
            panelToolHide.VisibleChanged += delegate(object obj, EventArgs ne)
            {
                // Whenever the tab appears or disappears, the header stops treating drags as
                // undock requests until the mouse enters the panel again.
                panelToolHead.MouseMove -= LeaveEvent;
            };

            //绑定窗体头部双击事件
            if (canHide)
                panelToolHead.MouseDoubleClick += delegate(object sender, MouseEventArgs e)
                {
                    // Collapse toggles only the form area; the outer size switches between
                    // _minWide×22 and the full frame.
                    panelToolForm.Visible = !panelToolForm.Visible;
                    if (panelToolForm.Visible)
                        panelTool.Size = standardSize;
                    else
                        panelTool.Size = minSize;
                };

            //绑定窗体尺寸发生变化事件
            panelTool.SizeChanged += delegate(object sender, EventArgs e)
            {
                // Keeps the header and close button tracking the frame, including after a
                // collapse.
                panelToolHead.Width = panelTool.Width - 2;
                btnClose.Location = new Point(panelToolHead.Width - btnClose.Width - 2, 2);
            };

            //绑定窗体关闭事件
            if (canClose)

                btnClose.Click += delegate(object sender, EventArgs e)
                {
                    // All records are removed before the form itself is closed.
                    panelToolHead.Focus();
                    CloseForm(formName);
                    form.Close();
                };
            else
                btnClose.Click += delegate(object sender, EventArgs e)
                {
                    panelToolHead.Focus();
                    Switch(formName);
                };

            //绑定头部按下事件
            panelToolHead.MouseDown += delegate(object sender, MouseEventArgs e)
            {
                panelTool.BringToFront();
            };

            // Pressing anywhere in the form, including its current child controls, raises the
            // panel above other tool panels.
            BindMouseDownEventToChild(form, () => panelTool.BringToFront());

            //设置标题面板图标
            if (toolImage != null)
            {
                PictureBox pb = new PictureBox();
                pb = new PictureBox();
                pb.SizeMode = PictureBoxSizeMode.CenterImage;
                pb.Size = new Size(20, 20);
                // The icon box is 20×20 unless the image is narrower, in which case it takes the
                // image's size. Example: a 16×16 image gives a 16×16 box at Y 2.
                if (toolImage.Width < pb.Size.Width)
                    pb.Size = toolImage.Size;
                pb.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
                pb.Image = toolImage;
                pb.Location = new System.Drawing.Point(2, (20 - pb.Size.Height) / 2);
                pb.Cursor = Cursors.Hand;
                panelToolHead.Controls.Add(pb);
                // Pressing the icon raises the panel and collapses or expands it, even when
                // canHide is false.
                pb.MouseDown += delegate(object sender, MouseEventArgs e)
                {
                    panelTool.BringToFront();
                    panelToolForm.Visible = !panelToolForm.Visible;
                    if (panelToolForm.Visible)
                        panelTool.Size = standardSize;
                    else
                        panelTool.Size = minSize;
                };
            }
            if (toolImage != null)
            {
                PictureBox pbHide = new PictureBox();
                pbHide = new PictureBox();
                pbHide.SizeMode = PictureBoxSizeMode.CenterImage;
                pbHide.Size = new Size(20, 20);
                if (toolImage.Width < pbHide.Size.Width)
                    pbHide.Size = toolImage.Size;
                pbHide.BackColor = System.Drawing.Color.FromArgb(234, 234, 234);
                pbHide.Image = toolImage;
                // Centered horizontally in the 22-pixel tab.
                pbHide.Location = new System.Drawing.Point((20 - pbHide.Size.Width) / 2, 2);
                panelToolHide.Controls.Add(pbHide);
            }

            // The DragControl moves panelTool when the header is dragged and starts with the
            // current range, where -1 means no bound.
            DragControl ctrl = new DragControl(panelToolHead, panelTool);
            ctrl.MinX = MinX;
            ctrl.MinY = MinY;
            ctrl.MaxX = MaxX;
            ctrl.MaxY = MaxY;
            if (canHide)
                ctrl.HidingEvent = new Action<int>((p) =>
                {
                    if (p == -1)
                    {
                        if (_hideList.ContainsKey(formName))
                        {
                            _hideList.Remove(formName);
                            panelToolHide.Visible = false;
                            _rept();
                        }
                    }
                    else
                    {
                        if (!_hideList.ContainsKey(formName))
                        {
                            // New tabs stack below those already on that side. Example: main width
                            // 800, _spLong 16, right side with two tabs already, _picH 50 gives X
                            // = (800-22-16)×1 = 762 and Y = 50+22×2 = 94. An already docked form
                            // keeps its recorded Y.
                            IEnumerable<KeyValuePair<string, Point>> tempKVList = _hideList.Where(t => t.Value.X == p);
                            int tempCount = tempKVList.Count();
                            panelToolHide.Location = new Point((_mainForm.Width - panelToolHide.Width - _spLong) * p, _picH + panelToolHide.Height * tempCount);
                            _hideList.Add(formName, new Point(p, panelToolHide.Location.Y));
                        }
                        else
                            panelToolHide.Location = new Point((_mainForm.Width - panelToolHide.Width - _spLong) * p, _hideList[formName].Y);
                        // A hidden panel can be docked without showing its tab; the VisibleChanged
                        // handler shows the tab later.
                        if (panelTool.Visible)
                        {
                            panelToolHide.Visible = true;
                        }
                        panelToolHide.BringToFront();
                    }
                });
            // Added once per name; CloseForm removes it so a later AddTool of that name registers
            // a new one.
            if (!restore.ContainsKey(formName))
            {
                restore.Add(formName, (p) =>
                {
                    ctrl.FireHiddEvent(p);
                    XmlCommon.SaveMany("ToolPanel", formName, panelTool.Visible ? "1" : "0", panelTool.Location.X.ToString(), panelTool.Location.Y.ToString());
                });
            }

            // Undocks the panel and snaps it to the nearer side at _picH by comparing the panel's
            // center with the main control's center. Example: main width 800, panel X 500, width
            // 200: the center is 600, which is not below 400, so X = 800-200-_spLong.
            btnHide.Click += delegate(object sender, EventArgs e)
            {
                _hideList.Remove(formName);
                panelToolHide.Visible = false;
                _rept();
                _leave = null;
                if (panelTool.Location.X + panelTool.Width / 2 < _mainForm.Width / 2)
                    panelTool.Location = new Point(0, _picH);
                else
                    panelTool.Location = new Point(_mainForm.Width - panelTool.Width - _spLong, _picH);
                XmlCommon.SaveMany("ToolPanel", formName, panelTool.Visible ? "1" : "0", panelTool.Location.X.ToString(), panelTool.Location.Y.ToString());
                panelTool.BringToFront();
            };

            this._dragClassList.Add(formName, ctrl);
            // While the panel is docked, the tab's visibility follows the panel's.
            panelTool.VisibleChanged += delegate(object obj, EventArgs ne)
            {
                if (this._hideList.ContainsKey(formName))
                    panelToolHide.Visible = panelTool.Visible;
            };
            this._panelList.Add(new Tupe<string, Panel>(formName, panelTool));
            // On every main resize, the drag bounds become the main size. Above 160 pixels wide, a
            // docked tab is re-anchored to its edge at its recorded Y, and the panel is parked 52
            // pixels beyond it out of view. A visible panel crossing an edge is then docked to
            // that side.
            EventHandler mainSizeChanged = delegate(object obj, EventArgs ne)
            {
                ctrl.MaxX = _mainForm.Width;
                ctrl.MaxY = _mainForm.Height;
                if (_mainForm.Width > 160)
                {
                    if (_hideList.ContainsKey(formName))
                    {
                        IEnumerable<KeyValuePair<string, Point>> temp = _hideList.Where(t => t.Key == formName);
                        panelToolHide.Location = new Point(panelToolHide.Location.X > 0 ? _mainForm.Width - panelToolHide.Width - _spLong : 0, temp.First().Value.Y);
                        panelTool.Location = new Point(panelToolHide.Location.X > 0 ? panelToolHide.Location.X + 52 : -panelTool.Width - 52, _picH);
                    }
                    if (panelTool.Visible)
                    {
                        if (panelTool.Location.X + panelTool.Width > _mainForm.Width)
                            ctrl.FireHiddEvent(1);
                        else if (panelTool.Location.X < 0)
                            ctrl.FireHiddEvent(0);
                    }
                }
            };
            _mainForm.SizeChanged += mainSizeChanged;
            //绑定鼠标事件
            BindMouseEnterEventToChild(panelToolHide, () =>
            {
                panelToolHide.BringToFront();
                if (_leave != null && _formName != formName)
                {
                    _leave(); _leave = null; _formName = "";
                }
                int top = _picH;
                if (_picH + panelTool.Height < panelToolHide.Location.Y + panelToolHide.Height)
                    top = panelToolHide.Location.Y + panelToolHide.Height - panelTool.Height;
                else if (_picH + panelTool.Height > _mainForm.Height - 26 && panelTool.Height < _mainForm.Height - 26)
                    top = (_mainForm.Height - 26 - panelTool.Height) / 2;
                else if (panelTool.Height > _mainForm.Height - 26)
                    top = 0;
                // On the right side the panel ends at the tab's left edge; on the left side it
                // starts at X 22.
                panelTool.Location = new Point(panelToolHide.Location.X > 0 ? panelToolHide.Location.X - panelTool.Width : 22, top);
                panelTool.BringToFront();
            });
            // Entering a slid-in docked panel cancels any pending slide-out and arms header
            // undocking. Removing the handler before adding it keeps a single LeaveEvent
            // subscription.
            BindMouseEnterEventToChild(panelTool, () =>
            {
                if (panelTool.Location.X + panelTool.Width < _mainForm.Width && _hideList.ContainsKey(formName))
                {
                    _leave = null;
                    panelToolHead.MouseMove -= LeaveEvent;
                    panelToolHead.MouseMove += LeaveEvent;
                }
            });
            // Leaving a docked panel disarms undocking and schedules the slide-out, which runs
            // when the mouse next enters the main control or another form's tab.
            BindMouseLeaveEventToChild(panelTool, () =>
            {
                panelToolHead.MouseMove -= LeaveEvent;
                if (_hideList.ContainsKey(formName))
                {
                    _leave = () => panelTool.Location = new Point(panelToolHide.Location.X > 0 ? panelToolHide.Location.X + 52 : -panelTool.Width - 52, _picH);
                    _formName = formName;
                }
            });
            // Leaving the tab without entering the panel also schedules the slide-out.
            BindMouseLeaveEventToChild(panelToolHide, () =>
            {
                _leave = () => panelTool.Location = new Point(panelToolHide.Location.X > 0 ? panelToolHide.Location.X + 52 : -panelTool.Width - 52, _picH);
                _formName = formName;
            });



            // Restack finds this form's position j among the docked forms on the same side, in the
            // dictionary's enumeration order, and sets the tab to _picH + 22×j. Example: with two
            // right tabs at j 0 and 1, removing the first makes the second j 0, so it moves up to
            // _picH.
            Action reptHandler = () =>
            {
                if (_hideList.ContainsKey(formName))
                {
                    int j = 0;
                    IEnumerable<KeyValuePair<string, Point>> enu = _hideList.Where(t => t.Value.X == _hideList[formName].X);
                    foreach (KeyValuePair<string, Point> k in enu)
                    {
                        if (k.Key == formName)
                        {
                            panelToolHide.Location = new Point((_mainForm.Width - panelToolHide.Width - _spLong) * k.Value.X, _picH + panelToolHide.Height * j);
                            _hideList[formName] = new Point(k.Value.X, panelToolHide.Location.Y);
                            break;
                        }
                        j++;
                    }
                }
            };
            _rept += reptHandler;
            // Run by CloseForm so the closed panel's handlers stop reacting to main resizes and
            // restacks.
            _closeList[formName] = () =>
            {
                _mainForm.SizeChanged -= mainSizeChanged;
                _rept -= reptHandler;
                panelToolHide.Visible = false;
                _mainForm.Controls.Remove(panelToolHide);
            };

            try
            {
                // The defaults are the current state. The array starts with four entries, so the
                // branch below runs only when LoadMany replaced it with three stored values.
                string[] values = new string[] { panelTool.Visible ? "1" : "0", panelTool.Location.X.ToString(), panelTool.Location.Y.ToString(), "默认值" };
                XmlCommon.LoadMany("ToolPanel", formName, ref values);
                if (values.Length == 3)
                {
                    // A form that cannot hide is always restored visible.
                    bool b = canHide ? (values[0] == "1") : true;
                    if (!b)
                    {
                        // A panel restored hidden is first placed below the move range and shown,
                        // then hidden once before its saved location is applied.
                        panelTool.Location = new Point(0, ctrl.MaxY + 10);
                        panelTool.Visible = true;
                        panelTool.Visible = false;
                    }
                    panelTool.Location = new Point(Convert.ToInt32(values[1]), Convert.ToInt32(values[2]));
                    // Saved positions past MaxX or before MinX dock the panel right or left;
                    // bounds of -1 skip these checks.
                    if (ctrl.MaxX >= 0 && panelTool.Location.X > ctrl.MaxX)
                    {
                        ctrl.FireHiddEvent(1);
                    }
                    if (ctrl.MinX >= 0 && panelTool.Location.X < ctrl.MinX)
                    {
                        ctrl.FireHiddEvent(0);
                    }
                    // Vertical clamp: a panel that fits in the main height less 26 but overflows
                    // it is bottom-aligned to that height. A panel with a negative Y, or one
                    // taller than that height, goes to Y 0.
                    if (panelTool.Location.Y + panelTool.Height > _mainForm.Height - 26 && panelTool.Height < _mainForm.Height - 26)
                        panelTool.Location = new Point(panelTool.Location.X, _mainForm.Height - 26 - panelTool.Height);
                    else if (panelTool.Location.Y < 0 || panelTool.Height > _mainForm.Height - 26)
                        panelTool.Location = new Point(panelTool.Location.X, 0);
                    panelTool.Visible = b;
                    panelTool.Enabled = b;
                    if (_rewriteMenuStatus != null)
                        _rewriteMenuStatus(formName, b);

                    // Records the restore so the first show or hide request from startup code does
                    // not undo it.
                    if (!_loadList.ContainsKey(formName))
                        _loadList.Add(formName, b);
                }
            }
            catch
            {
                // Any failure, such as a stored value that is not a number, drops the startup
                // record. The panel keeps whatever state was applied before the failure.
                if (_loadList.ContainsKey(formName))
                    _loadList.Remove(formName);
            }
        }

        /// <summary>
        /// 设置移动范围,提供ToolBar最大范围参数
        /// </summary>
        /// <param name="maxPt">最大范围的X、Y坐标</param>
        public void SetMoveRange(Point maxPt)
        {
            // Writes the backing fields directly, so DragControls already created keep their old
            // range; only panels added afterwards get 0..maxPt. The Init resize handler can later
            // overwrite MaxX and MaxY again.
            _MinX = 0;
            _MinY = 0;
            _MaxX = maxPt.X;
            _MaxY = maxPt.Y;
        }

        public void SetPanelToolHideOrgY(int y)
        {
            // Affects tabs and panels positioned after the call; existing tabs move on their next
            // restack or slide.
            _picH = y;
        }

        /// <summary>
        /// 绑定事件
        /// </summary>
        /// <param name="form">窗体</param>
        /// <param name="sender">事件发送者</param>
        public void BindSwitchEvent(Form form, object sender)
        {
            // Stores the form in the sender's Tag and makes its Click toggle the form through
            // Switch. ToolStrip items and controls are handled; other senders are ignored.
            if (sender is ToolStripItem)
            {
                (sender as ToolStripItem).Tag = form;
                (sender as ToolStripItem).Click -= delegate { Switch(form.Name); };
                (sender as ToolStripItem).Click += delegate { Switch(form.Name); };
            }
            else if (sender is ToolStripMenuItem)
            {
                (sender as ToolStripMenuItem).Tag = form;
                (sender as ToolStripMenuItem).Click -= delegate { Switch(form.Name); };
                (sender as ToolStripMenuItem).Click += delegate { Switch(form.Name); };
            }
            else if (sender is Control)
            {
                (sender as Control).Tag = form;
                (sender as Control).Click -= delegate { Switch(form.Name); };
                (sender as Control).Click += delegate { Switch(form.Name); };
            }
        }

        public void BindDoubleClickSwitchEvent(Form form, object sender)
        {
            // Same as BindSwitchEvent, but on DoubleClick.
            if (sender is ToolStripItem)
            {
                (sender as ToolStripItem).Tag = form;
                (sender as ToolStripItem).DoubleClick -= delegate { Switch(form.Name); };
                (sender as ToolStripItem).DoubleClick += delegate { Switch(form.Name); };
            }
            else if (sender is ToolStripMenuItem)
            {
                (sender as ToolStripMenuItem).Tag = form;
                (sender as ToolStripMenuItem).DoubleClick -= delegate { Switch(form.Name); };
                (sender as ToolStripMenuItem).DoubleClick += delegate { Switch(form.Name); };
            }
            else if (sender is Control)
            {
                (sender as Control).Tag = form;
                (sender as Control).DoubleClick -= delegate { Switch(form.Name); };
                (sender as Control).DoubleClick += delegate { Switch(form.Name); };
            }
        }

        public void SetRewriteAction(Action<object, bool> action)
        {
            // Replaces any earlier action. From then on, every show or hide reports the new state
            // to each object registered for that form name through BindRewriteForm.
            _rewriteMenuStatus = (string formName, bool b) =>
                {
                    foreach (Tupe<string, object> tu in _menuList)
                    {
                        if (tu.One == formName)
                            action(tu.Two, b);
                    }
                };
        }

        public void BindRewriteForm(string formName, object obj)
        {
            // Duplicates are kept, and CloseForm removes only the first entry for a name.
            _menuList.Add(new Tupe<string, object>(formName, obj));
        }

        private void BindMouseDownEventToChild(Control control, Action action)
        {
            // Binds to the control and, recursively, to every child it has at the time of the
            // call. An exception from one child is swallowed so the rest still bind.
            if (action != null)
            {
                control.MouseDown -= delegate { action(); };
                control.MouseDown += delegate { action(); };

                foreach (Control c in control.Controls)
                {
                    try { BindMouseDownEventToChild(c, action); }
                    catch { }
                }
            }
        }
        private void BindMouseMoveEventToChild(Control control, Action action)
        {
            // Same recursive pattern for MouseMove.
            if (action != null)
            {
                control.MouseMove -= delegate { action(); };
                control.MouseMove += delegate { action(); };

                foreach (Control c in control.Controls)
                {
                    try { BindMouseMoveEventToChild(c, action); }
                    catch { }
                }
            }
        }
        private void BindMouseEnterEventToChild(Control control, Action action)
        {
            // WinForms raises MouseEnter on the control under the pointer, so binding each child
            // lets the action run wherever the pointer comes in.
            if (action != null)
            {
                control.MouseEnter -= delegate { action(); };
                control.MouseEnter += delegate { action(); };

                foreach (Control c in control.Controls)
                {
                    try { BindMouseEnterEventToChild(c, action); }
                    catch { }
                }
            }
        }
        private void BindMainFormMouseEnterEventToChild(Control control, Action action)
        {
            if (action != null)
            {
                control.MouseEnter -= delegate { action(); };
                control.MouseEnter += delegate { action(); };
                // Recursion stops at controls with these names, so the action is bound to them but
                // not to their children; the tab AddTool creates carries the first name.
                if (control.Name == "panelToolHide" || control.Name == "panelTool")
                    return;
                foreach (Control c in control.Controls)
                {
                    try { BindMainFormMouseEnterEventToChild(c, action); }
                    catch { }
                }
            }
        }
        private void BindMouseLeaveEventToChild(Control control, Action action)
        {
            // Moving from a control onto one of its children counts as leaving the parent. In
            // AddTool, the enter handlers bound to the same children cancel what the leave action
            // scheduled.
            if (action != null)
            {
                control.MouseLeave -= delegate { action(); };
                control.MouseLeave += delegate { action(); };

                foreach (Control c in control.Controls)
                {
                    try { BindMouseLeaveEventToChild(c, action); }
                    catch { }
                }
            }
        }

        public void RegisterMouseEnter(Action action)
        {
            // Matches only a control whose name is DragControlName itself; AddTool's panels carry
            // a "_" and form-name suffix. When nothing matches, no handler is bound.
            Control[] contralls = _mainForm.Controls.Find(DragControlName, true);
            if (contralls.Count() > 0)
            {
                Control control = contralls.First();
                control.MouseEnter -= delegate { action(); };
                control.MouseEnter += delegate { action(); };
            }

        }
    }
}
