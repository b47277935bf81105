/*
 * The main box design form, which links the drawing board (picDesign) to the status bar, the
 * floating length and angle boxes and a set of tool windows, and exposes host-supplied delegates
 * for pb, DXF and 3D work. The constructor runs InitializeComponent, registers the instance as the
 * singleton and assigns the board callbacks, then calls InitTools to build the tool panel with the
 * face list, the parts list and the palette. Surface definitions live in _surfaceList, keyed by
 * surface ID. The face list, the surface-defining form and the board's BelongTo callback all read
 * or change that dictionary. The SurfaceForm getter creates the defining form lazily and assigns
 * the board's InputContain and InputFoldLine callbacks, which return picked lines and fold points
 * to that form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 盒型设计主窗体：控件字段、构造、与画板及工具窗的连接
    /// </summary>
    public partial class PackMageDesign : Form
    {
        #region 控件
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem mNew;
        private System.Windows.Forms.ToolStripMenuItem mReload;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem mPbLibrary;
        private System.Windows.Forms.ToolStripMenuItem mOpen;
        private System.Windows.Forms.ToolStripMenuItem mLoadin;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem mPbIsOnly;
        private System.Windows.Forms.ToolStripMenuItem mSave;
        private System.Windows.Forms.ToolStripMenuItem mSaveAndBack;
        private System.Windows.Forms.ToolStripMenuItem mOutput;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem mPaint;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem mNewSurface;
        private System.Windows.Forms.ToolStripMenuItem mViewName;
        private System.Windows.Forms.ToolStripMenuItem mSelectAll;
        private System.Windows.Forms.ToolStripMenuItem mCut;
        private System.Windows.Forms.ToolStripMenuItem mCopy;
        private System.Windows.Forms.ToolStripMenuItem mPaste;
        private System.Windows.Forms.ToolStripMenuItem mDelete;
        private System.Windows.Forms.ToolStripMenuItem mUndo;
        private System.Windows.Forms.ToolStripMenuItem mRedo;
        private System.Windows.Forms.ToolStripMenuItem mReset;
        private System.Windows.Forms.ToolStripMenuItem mOrthogonal;
        private System.Windows.Forms.ToolStripMenuItem menuTool;
        private System.Windows.Forms.ToolStripMenuItem mRuler;
        private System.Windows.Forms.ToolStripMenuItem mSelect;
        private System.Windows.Forms.ToolStripMenuItem mAllMove;
        private System.Windows.Forms.ToolStripMenuItem mZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem mLine;
        private System.Windows.Forms.ToolStripMenuItem mCircle;
        private System.Windows.Forms.ToolStripMenuItem mArc;
        private System.Windows.Forms.ToolStripMenuItem mArcTwo;
        private System.Windows.Forms.ToolStripMenuItem mArcThree;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem mModify;
        private System.Windows.Forms.ToolStripMenuItem mExtend;
        private System.Windows.Forms.ToolStripMenuItem mCutT;
        private System.Windows.Forms.ToolStripMenuItem mMakeArc;
        private System.Windows.Forms.ToolStripMenuItem mMirror;
        private System.Windows.Forms.ToolStripMenuItem mRotation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem mSign;
        private System.Windows.Forms.ToolStripMenuItem mAngleSign;
        private System.Windows.Forms.ToolStripMenuItem mSignTxt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem mBleed;
        private System.Windows.Forms.ToolStripMenuItem menuSetting;
        private System.Windows.Forms.ToolStripMenuItem mBackgroundColor;
        private System.Windows.Forms.ToolStripMenuItem mEdit;
        private System.Windows.Forms.ToolStripMenuItem menuLineAttribute;
        private System.Windows.Forms.ToolStripMenuItem mSolid;
        private System.Windows.Forms.ToolStripMenuItem mDash;
        private System.Windows.Forms.ToolStripMenuItem mExA;
        private System.Windows.Forms.ToolStripMenuItem mExAA;
        private System.Windows.Forms.ToolStripMenuItem mExB;
        private System.Windows.Forms.ToolStripMenuItem mExC;
        private System.Windows.Forms.ToolStripComboBox mcbBoxMaterial;
        private System.Windows.Forms.ToolStripMenuItem menu97;
        private System.Windows.Forms.ToolStripMenuItem mT3DData;
        private System.Windows.Forms.ToolStripMenuItem mTArrow;
        private System.Windows.Forms.ToolStripMenuItem mLineExp;
        private System.Windows.Forms.ToolStripMenuItem mZwBoxOrg;
        private System.Windows.Forms.ToolStripMenuItem mPlaneTriangle;
        private System.Windows.Forms.ToolStripMenuItem mTestBleed;
        private System.Windows.Forms.ToolStripMenuItem mTestExLine;
        private System.Windows.Forms.ToolStripMenuItem mSelectMSolid;
        private System.Windows.Forms.ToolStripMenuItem mTest2;
        private System.Windows.Forms.ToolStripMenuItem menuGap;
        private System.Windows.Forms.ToolStripMenuItem mTestDoubleLine;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel txtPoint;
        private System.Windows.Forms.ToolStripStatusLabel txtDescription;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton btnNewSurface;
        private System.Windows.Forms.ToolStripButton btnFindGap;
        private System.Windows.Forms.ToolStripButton btnPickFace;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private System.Windows.Forms.ToolStripButton btnFaceAngle;
        private System.Windows.Forms.ToolStripLabel toolStripLabel2;
        private System.Windows.Forms.ToolStripButton btn3D;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton btnRuler;
        private System.Windows.Forms.ToolStripButton btnSelect;
        private System.Windows.Forms.ToolStripButton btnAllMove;
        private System.Windows.Forms.ToolStripButton btnZoom;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton btnLine;
        private System.Windows.Forms.ToolStripButton btnCircle;
        private System.Windows.Forms.ToolStripButton btnArc;
        private System.Windows.Forms.ToolStripButton btnArcTwo;
        private System.Windows.Forms.ToolStripButton btnArcThree;
        private System.Windows.Forms.ToolStripButton btnBezier;
        private System.Windows.Forms.ToolStripButton btnRect;
        private System.Windows.Forms.ToolStripButton btnHalfRect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton btnModify;
        private System.Windows.Forms.ToolStripButton btnExtend;
        private System.Windows.Forms.ToolStripButton btnCut;
        private System.Windows.Forms.ToolStripButton btnMakeArc;
        private System.Windows.Forms.ToolStripButton btnMirror;
        private System.Windows.Forms.ToolStripButton btnRotation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton btnSign;
        private System.Windows.Forms.ToolStripButton btnAngleSign;
        private System.Windows.Forms.ToolStripButton btnSignTxt;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripButton btnBleed;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        /// <summary>
        /// Both floating input boxes are placed, filled and hidden only through ShowTxt, driven by
        /// the board's TxtLength and TxtAngle callbacks.
        /// </summary>
        private System.Windows.Forms.TextBox txtAngle;
        private System.Windows.Forms.TextBox txtLength;
        /// <summary>
        /// The drawing board that every callback in the constructor and InitTools is attached to.
        /// </summary>
        private Belvotra.PackMage.Design.PicDesign picDesign;
        private System.Windows.Forms.ToolStrip toolStripEdit;
        private System.Windows.Forms.ToolStripLabel lblFontSize;
        private System.Windows.Forms.ToolStripComboBox comboxFontSize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripLabel lblUnit;
        private System.Windows.Forms.ToolStripComboBox comboxUnit;
        private System.Windows.Forms.ToolStripComboBox comboxFormat;
        private System.Windows.Forms.PictureBox picClose;
        private global::GraphObject.LoadingCircle loadingCircle1;
        private System.Windows.Forms.PictureBox picSaveAndBack;
        #endregion

        #region 单例与外部接口
        /// <summary>
        /// Backing field for Singleton. The constructor also writes it, so creating a form directly
        /// replaces the instance that Singleton returns.
        /// </summary>
        private static PackMageDesign _Singleton;
        /// <summary>
        /// 当前的设计窗体；关闭后再取会新建一个
        /// </summary>
        public static PackMageDesign Singleton
        {
            get
            {
                // A closed form is disposed, so the next read builds a fresh form instead of
                // returning the dead one.
                if (_Singleton == null || _Singleton.IsDisposed)
                    _Singleton = new PackMageDesign();
                return _Singleton;
            }
        }

        /// <summary>
        /// pb 内容的解读；默认只取出 pb 头（版本、用户、是否仅本人），宿主可换成自己的
        /// </summary>
        public Func<string, string> Decryption = PbBody.GetPbBody;
        /// <summary>
        /// 读取 zwBox 文件（由宿主提供）
        /// </summary>
        public Func<string, BoxLibStruct> ReadNBox = null;
        /// <summary>
        /// 保存并返回：盒名、pb 内容、文件路径
        /// </summary>
        public Action<string, string, string> SaveBoxBack = null;
        /// <summary>
        /// 输出 DXF：文件名、盒名、pb 内容
        /// </summary>
        public Action<string, string, string> OutDxf = null;
        public Action<string, string> Show3D = null;
        /// <summary>
        /// Called with the current box name and the GetPb() result. The returned text is shown in
        /// the parts list window.
        /// </summary>
        public Func<string, string, string> Test3DData = null;
        public Func<string, string, List<PointF>> TestGap = null;
        public Func<string, string, BoxLibStruct> GetBoxLib = null;
        /// <summary>
        /// 贴图 3D：盒型、是否 3D、最大折叠角、贴图
        /// </summary>
        public Action<NBox, bool, float, Bitmap> Texture3D = null;
        #endregion

        #region 字段
        /// <summary>
        /// 折叠定义时的最大角度与起始角度
        /// </summary>
        private float angleMax = 90f;
        private float checkMin = 0f;
        /// <summary>
        /// 当前盒名与文件
        /// </summary>
        private string _boxName = "";
        private string _filePath = "";
        /// <summary>
        /// Surface definitions keyed by ID. The face list handlers, the defining form's OK callback
        /// and BelongTo all work on this same instance.
        /// </summary>
        private Dictionary<string, SurfaceDefine> _surfaceList = new Dictionary<string, SurfaceDefine>();
        private Dictionary<string, SurfaceDefine> _exfaceList = new Dictionary<string, SurfaceDefine>();
        private ToolPanel _tp;
        private FaceList faceList;
        private PartsListForm partsListForm;
        private Palette palette;
        private SurfaceDefining surfaceDefining;
        #endregion

        /// <summary>
        /// Wires the board to the status bar and input boxes before InitTools, then hooks the menu,
        /// unit and keyboard events.
        /// </summary>
        public PackMageDesign()
        {
            InitializeComponent();
            _Singleton = this;
            // Shows the board coordinate in the current unit as "(x, y)", using
            // StaticUnits.FormatUnit for each axis.
            picDesign.ShowPoint = p => txtPoint.Text = string.Format("({0}, {1})", StaticUnits.FormatUnit(p.X), StaticUnits.FormatUnit(p.Y));
            // An empty or null message falls back to the ready text, so the status label is never
            // left blank.
            picDesign.StatusBarVisible = s => txtDescription.Text = string.IsNullOrEmpty(s) ? "就绪" : s;
            // Passes the board's editing flag so that ShowTxt leaves a box alone while the user is
            // typing in it.
            picDesign.TxtLength = (s, p) => ShowTxt(txtLength, picDesign.TxtLengthEditIng, s, p);
            picDesign.TxtAngle = (s, p) => ShowTxt(txtAngle, picDesign.TxtAngleEditIng, s, p);
            // TxtAngleL reuses the TxtAngle delegate, so both calls drive the same txtAngle box.
            picDesign.TxtAngleL = picDesign.TxtAngle;
            // Reads the typed text back through StaticUnits.FormatUnit2mm, which converts the
            // display unit to the board's unit.
            picDesign.GetTxtLength = () => StaticUnits.FormatUnit2mm(txtLength.Text);
            picDesign.GetTxtAngle = () => StaticUnits.FormatUnit2mm(txtAngle.Text);
            picDesign.EnableLA = b => menuLineAttribute.Enabled = b;
            picDesign.BelongTo = idx => string.Join(",", _surfaceList.Values.Where(f => f.Contain.Any(c => c.Contains(idx))).Select(f => f.Name));
            InitTools();
            // 97 测试区：3D 数据以文本输出，缺口以点显示
            mT3DData.Click += (a, e) =>
            {
                // The menu item does nothing unless the host supplied Test3DData. Otherwise the
                // result goes into the parts list window, which is then shown.
                if (Test3DData == null) return;
                partsListForm.PartContent(Test3DData(_boxName, GetPb()));
                _tp.ShowForm(partsListForm.Name);
            };
            // The menu item and the toolbar button share one handler, so both start the same gap
            // search.
            menuGap.Click += btnFindGap_Click;
            // 单位（设置-杂项）：从程序当前的单位开始
            comboxUnit.SelectedIndexChanged += (a, e) => SetUnits();
            comboxFormat.SelectedIndexChanged += (a, e) => SetUnits();
            comboxUnit.SelectedIndex = Units.UnitIndex;
            comboxFormat.SelectedIndex = 0;
            // 盒型材质：登录时从服务器取得的材质表
            Load += (a, e) =>
            {
                // Materials are only added when the static material list is non-null. Otherwise
                // the combo box stays empty.
                if (Connect2WCF.Connect2WCF.BoxMaterials != null)
                    mcbBoxMaterial.Items.AddRange(Connect2WCF.Connect2WCF.BoxMaterials.Select(m => (object)m.Material_Name).ToArray());
            };
            KeyDown += PackMageDesign_KeyDown;
            KeyUp += PackMageDesign_KeyUp;
            // The raw wheel delta goes straight to the board's ZoomChange.
            MouseWheel += (a, e) => picDesign.ZoomChange(e.Delta);
        }

        /// <summary>
        /// 工具窗：面列表、线条列表、颜色
        /// </summary>
        private void InitTools()
        {
            // The ToolPanel is created with this form and hosts the face list, the parts list and
            // the palette.
            _tp = new ToolPanel(this);
            faceList = new FaceList();
            // Both handlers ignore IDs that are no longer in _surfaceList, so a stale list entry
            // cannot throw.
            faceList.SufaceSelection = id => { if (_surfaceList.ContainsKey(id)) picDesign.SelectSurface(_surfaceList[id]); };
            faceList.SufaceModify = id => { if (_surfaceList.ContainsKey(id)) OpenSurfaceDefining(_surfaceList[id]); };
            // Removing an absent key is a no-op in Dictionary, and the board is redrawn either
            // way.
            faceList.SufaceDelete = id => { _surfaceList.Remove(id); picDesign.Invalidate(); };
            faceList.ClearFoldLine = () => picDesign.ClearFoldLine();
            faceList.NewFace = () => OpenSurfaceDefining(null);
            // Clicks the View Name menu item so that both entry points run the same handler.
            faceList.ViewFaceName = () => mViewName.PerformClick();
            // 面列表的折叠按钮：左键同“折叠定义”，右键选最大角度
            faceList.SetAngel = b =>
            {
                // True runs the left-click fold definition. False builds a synthetic right-button
                // MouseEventArgs so the mouse-down handler opens its maximum-angle choice.
                if (b) btnFaceAngle_Click(faceList, EventArgs.Empty);
                else btnFaceAngle_MouseDown(faceList, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0));
            };
            // Selection is switched off again once a base is chosen. The name is written into the
            // defining form's base field and that form is shown again. SelectBase in SurfaceForm
            // switches selection on.
            faceList.InputBase = name =>
            {
                faceList.IsCanSelect = false;
                SurfaceForm.TxtBase(name);
                SurfaceForm.Show(this);
            };
            // Docked at the panel's left edge, just below the height reported by _tp.PicH.
            _tp.AddTool(faceList, new Point(0, _tp.PicH));

            partsListForm = new PartsListForm();
            partsListForm.ShowSelectPart = idx => picDesign.ShowPartContent(idx);
            partsListForm.DeleteSelectPart = idx => picDesign.DeleteOneLine(idx);
            // Right-aligned: x is the form width minus the tool width. For example, 1200 - 250
            // puts it at x 950.
            _tp.AddTool(partsListForm, new Point(Width - partsListForm.Width, _tp.PicH));
            // The parts list starts hidden until ShowForm is called, for example by the 3D data
            // menu item.
            _tp.NotVisibleForm(partsListForm.Name);
            picDesign.OutputPartContent = s => partsListForm.PartContent(s);
            picDesign.OutputPartSelectList = (l, d) => partsListForm.PartsSelectList(l, d);

            // Clears the dictionary and the face list together so that they stay consistent.
            picDesign.FaceClear = () =>
            {
                _surfaceList.Clear();
                faceList.ClearItems();
            };
            picDesign.InputFace = f => AddSurface(f);
            picDesign.FacelistOn = () => _tp.ShowForm(faceList.Name);
            picDesign.ViewFaceName = () => picDesign.Invalidate();
            picDesign.InputBase = name => faceList.InputBase(name);

            // Each entry pairs a starting color with a setter. PaletteOf adds saving and
            // redrawing.
            palette = new Palette(new PaletteStruct[] {
                PaletteOf("BackColor", "背景", picDesign.BackColor, c => picDesign.BackColor = c),
                PaletteOf("ColorSolid", "实线", LineAttributeToString.ColorSolid, c => LineAttributeToString.ColorSolid = c),
                PaletteOf("ColorDash", "虚线", LineAttributeToString.ColorDash, c => LineAttributeToString.ColorDash = c),
                PaletteOf("ColorA", "线形A", LineAttributeToString.ColorA, c => LineAttributeToString.ColorA = c),
                PaletteOf("ColorSelect", "选中", picDesign.ColorSelect, c => picDesign.ColorSelect = c),
                PaletteOf("ColorDrawSign", "标注", picDesign.ColorDrawSign, c => picDesign.ColorDrawSign = c),
            });
            // Links the palette's visibility to the background color menu item.
            _tp.BindSwitchEvent(palette, mBackgroundColor);
            _tp.AddTool(palette, new Point(Width - palette.Width, _tp.PicH));
            _tp.NotVisibleForm(palette.Name);
        }

        /// <summary>
        /// Wraps a setter so that a color picked in the palette is applied, stored with
        /// XmlCommon.SaveOne under "Color" with the entry ID, and redrawn. Color.Red, for example,
        /// is stored as its ARGB integer "-65536".
        /// </summary>
        private PaletteStruct PaletteOf(string id, string name, Color color, Action<Color> set)
        {
            return new PaletteStruct
            {
                ID = id,
                Name = name,
                TheColor = color,
                ColorSetBack = c =>
                {
                    set(c);
                    XmlCommon.SaveOne("Color", id, c.ToArgb().ToString());
                    picDesign.Invalidate();
                }
            };
        }

        /// <summary>
        /// 定义面窗体（非模态，选线时隐藏）
        /// </summary>
        private SurfaceDefining SurfaceForm
        {
            get
            {
                // The existing form is reused while it is alive. A closed form is rebuilt, and
                // every callback below is assigned again.
                if (surfaceDefining != null && !surfaceDefining.IsDisposed)
                    return surfaceDefining;
                surfaceDefining = new SurfaceDefining();
                // Hands out the live dictionary, so the defining form sees the same entries as the
                // face list.
                SurfaceDefining.GetSurfacelist = () => _surfaceList;
                SurfaceDefining.StatusBarVisible = s => txtDescription.Text = s;
                SurfaceDefining.StatusBarCollapsed = () => txtDescription.Text = "就绪";
                // Cancel ends the board's contain-picking mode.
                SurfaceDefining.Cancelbtn = () => picDesign.ContainButton = false;
                SurfaceDefining.OKbtn = f =>
                {
                    // When an edit changed the ID, the entry under the old ID is removed from both
                    // the dictionary and the face list before the new one is stored.
                    if (surfaceDefining.IsModify && surfaceDefining._ModifyID != f.ID && _surfaceList.ContainsKey(surfaceDefining._ModifyID))
                    {
                        _surfaceList.Remove(surfaceDefining._ModifyID);
                        faceList.DeleteOutside(surfaceDefining._ModifyID);
                    }
                    // An existing ID is overwritten, and its face list item is deleted and
                    // re-added so that the shown name updates.
                    if (_surfaceList.ContainsKey(f.ID))
                    {
                        _surfaceList[f.ID] = f;
                        faceList.DeleteOutside(f.ID);
                        faceList.AddItem(f.ID, f.Name);
                    }
                    else AddSurface(f);
                    // Leaves contain-picking mode and reports success to the form.
                    picDesign.ContainButton = false;
                    return true;
                };
                // Makes the face list selectable and visible so the user can click a base face.
                // InputBase turns this off again.
                SurfaceDefining.SelectBase = () =>
                {
                    faceList.IsCanSelect = true;
                    _tp.ShowForm(faceList.Name);
                    return true;
                };
                // Puts the board into contain-picking mode and preselects the lines already
                // listed.
                SurfaceDefining.SelectContain = list =>
                {
                    picDesign.ContainButton = true;
                    picDesign.SelectSome(list);
                };
                // The flag argument is not read. Any call turns fold-line picking on.
                SurfaceDefining.SelcetFoldLine = b => picDesign.FoldLineButton = true;
                picDesign.InputContain = () =>
                {
                    // The picked line IDs become one group in the "a,b;" format, for example 3,5,9
                    // becomes "3,5,9;", matching what OpenSurfaceDefining writes.
                    var ids = string.Join(",", picDesign.Face()) + ";";
                    var f = surfaceDefining;
                    // IsCover selects the cover field or the contain field. IsAddCo appends the
                    // group or replaces the field's text.
                    if (f.IsCover)
                    {
                        if (f.IsAddCo) f.AddCover(ids); else f.TxtCover(ids);
                    }
                    else
                    {
                        if (f.IsAddCo) f.AddContain(ids); else f.TxtContain(ids);
                    }
                    // Picking ends and the hidden defining form is shown again.
                    picDesign.ContainButton = false;
                    f.Show(this);
                };
                picDesign.InputFoldLine = (p1, p2) =>
                {
                    // The two fold points are written as "x1;y1;x2;y2", the same layout
                    // OpenSurfaceDefining uses.
                    surfaceDefining.TxtFoldLine(string.Format("{0};{1};{2};{3}", p1.X, p1.Y, p2.X, p2.Y));
                    picDesign.FoldLineButton = false;
                    surfaceDefining.Show(this);
                };
                return surfaceDefining;
            }
        }

        /// <summary>
        /// A null argument opens an empty form for a new surface. A value fills the form for
        /// editing under its existing ID.
        /// </summary>
        private void OpenSurfaceDefining(SurfaceDefine? modify)
        {
            var f = SurfaceForm;
            // NewForm runs first, so fields left over from an earlier surface are cleared before
            // any are filled.
            f.NewForm();
            if (modify.HasValue)
            {
                var m = modify.Value;
                f.IsModify = true;
                f.ModifyID = m.ID;
                // Each inner list is comma-joined and ends with ";". For example, [[1,2],[5]]
                // gives "1,2;5;", and a null list gives an empty string.
                Func<List<List<int>>, string> lines = l => l == null ? "" : string.Concat(l.Select(x => string.Join(",", x) + ";"));
                f.TxtName(m.Name);
                f.TxtBase(m.Base);
                f.TxtContain(lines(m.Contain));
                f.TxtCover(lines(m.Cover));
                // A fold line is written only when there are at least two points, and only the
                // first two are used.
                if (m.FoldLine != null && m.FoldLine.Length > 1)
                    f.TxtFoldLine(string.Format("{0};{1};{2};{3}", m.FoldLine[0].X, m.FoldLine[0].Y, m.FoldLine[1].X, m.FoldLine[1].Y));
                f.TxtAngle(m.Angle);
                f.TxtAngleEquation(m.AngleEquation);
                f.MinfaceID = m.MinfaceID;
            }
            else f.IsModify = false;
            // Shown non-modally with this form as owner. Activate brings it forward if it was
            // already open.
            f.Show(this);
            f.Activate();
        }

        /// <summary>
        /// The dictionary indexer overwrites any entry with the same ID. The face list item is
        /// added on every call.
        /// </summary>
        private void AddSurface(SurfaceDefine f)
        {
            _surfaceList[f.ID] = f;
            faceList.AddItem(f.ID, f.Name);
        }

        /// <summary>
        /// 长度/角度输入框跟随画板：空文字和空点表示收起；编辑中的框不被画板覆盖
        /// </summary>
        private void ShowTxt(TextBox box, bool editing, string text, PointF p)
        {
            // An empty text together with an empty point is the board's signal to hide the box.
            if (string.IsNullOrEmpty(text) && p.IsEmpty)
            {
                box.Visible = false;
                return;
            }
            // A box the user is editing keeps its text and position.
            if (editing && box.Visible) return;
            box.Text = text;
            // Vertically centered on the point. For example, p = (100.7, 50) with a box height of
            // 20 places the box at (100, 40).
            box.Location = new Point((int)p.X, (int)p.Y - box.Height / 2);
            box.Visible = true;
        }
    }
}
