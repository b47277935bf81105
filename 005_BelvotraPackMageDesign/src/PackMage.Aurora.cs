/*
 * Builds the borderless design form's menus, toolbars and canvas; matching menu items and buttons
 * share click handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;


namespace Belvotra.PackMage.Design {
    public partial class PackMageDesign : Form {

        /// <summary>
        /// Layout stays suspended until all controls are added, then resumes once.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PackMageDesign));
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mNew = new System.Windows.Forms.ToolStripMenuItem();
            this.mReload = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.mPbLibrary = new System.Windows.Forms.ToolStripMenuItem();
            this.mOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mLoadin = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.mPbIsOnly = new System.Windows.Forms.ToolStripMenuItem();
            this.mSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mSaveAndBack = new System.Windows.Forms.ToolStripMenuItem();
            this.mOutput = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.mPaint = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.mNewSurface = new System.Windows.Forms.ToolStripMenuItem();
            this.mViewName = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.mCut = new System.Windows.Forms.ToolStripMenuItem();
            this.mCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.mPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.mDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.mUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.mRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.mReset = new System.Windows.Forms.ToolStripMenuItem();
            this.mOrthogonal = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTool = new System.Windows.Forms.ToolStripMenuItem();
            this.mRuler = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.mAllMove = new System.Windows.Forms.ToolStripMenuItem();
            this.mZoom = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.mLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.mArc = new System.Windows.Forms.ToolStripMenuItem();
            this.mArcTwo = new System.Windows.Forms.ToolStripMenuItem();
            this.mArcThree = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.mModify = new System.Windows.Forms.ToolStripMenuItem();
            this.mExtend = new System.Windows.Forms.ToolStripMenuItem();
            this.mCutT = new System.Windows.Forms.ToolStripMenuItem();
            this.mMakeArc = new System.Windows.Forms.ToolStripMenuItem();
            this.mMirror = new System.Windows.Forms.ToolStripMenuItem();
            this.mRotation = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.mSign = new System.Windows.Forms.ToolStripMenuItem();
            this.mAngleSign = new System.Windows.Forms.ToolStripMenuItem();
            this.mSignTxt = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.mBleed = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mBackgroundColor = new System.Windows.Forms.ToolStripMenuItem();
            this.mEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuLineAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.mSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.mDash = new System.Windows.Forms.ToolStripMenuItem();
            this.mExA = new System.Windows.Forms.ToolStripMenuItem();
            this.mExAA = new System.Windows.Forms.ToolStripMenuItem();
            this.mExB = new System.Windows.Forms.ToolStripMenuItem();
            this.mExC = new System.Windows.Forms.ToolStripMenuItem();
            this.mcbBoxMaterial = new System.Windows.Forms.ToolStripComboBox();
            this.menu97 = new System.Windows.Forms.ToolStripMenuItem();
            this.mT3DData = new System.Windows.Forms.ToolStripMenuItem();
            this.mTArrow = new System.Windows.Forms.ToolStripMenuItem();
            this.mLineExp = new System.Windows.Forms.ToolStripMenuItem();
            this.mZwBoxOrg = new System.Windows.Forms.ToolStripMenuItem();
            this.mPlaneTriangle = new System.Windows.Forms.ToolStripMenuItem();
            this.mTestBleed = new System.Windows.Forms.ToolStripMenuItem();
            this.mTestExLine = new System.Windows.Forms.ToolStripMenuItem();
            this.mSelectMSolid = new System.Windows.Forms.ToolStripMenuItem();
            this.mTest2 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuGap = new System.Windows.Forms.ToolStripMenuItem();
            this.mTestDoubleLine = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.txtPoint = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtDescription = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.btnNewSurface = new System.Windows.Forms.ToolStripButton();
            this.btnFindGap = new System.Windows.Forms.ToolStripButton();
            this.btnPickFace = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.btnFaceAngle = new System.Windows.Forms.ToolStripButton();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.btn3D = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.btnRuler = new System.Windows.Forms.ToolStripButton();
            this.btnSelect = new System.Windows.Forms.ToolStripButton();
            this.btnAllMove = new System.Windows.Forms.ToolStripButton();
            this.btnZoom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnLine = new System.Windows.Forms.ToolStripButton();
            this.btnCircle = new System.Windows.Forms.ToolStripButton();
            this.btnArc = new System.Windows.Forms.ToolStripButton();
            this.btnArcTwo = new System.Windows.Forms.ToolStripButton();
            this.btnArcThree = new System.Windows.Forms.ToolStripButton();
            this.btnBezier = new System.Windows.Forms.ToolStripButton();
            this.btnRect = new System.Windows.Forms.ToolStripButton();
            this.btnHalfRect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnModify = new System.Windows.Forms.ToolStripButton();
            this.btnExtend = new System.Windows.Forms.ToolStripButton();
            this.btnCut = new System.Windows.Forms.ToolStripButton();
            this.btnMakeArc = new System.Windows.Forms.ToolStripButton();
            this.btnMirror = new System.Windows.Forms.ToolStripButton();
            this.btnRotation = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnSign = new System.Windows.Forms.ToolStripButton();
            this.btnAngleSign = new System.Windows.Forms.ToolStripButton();
            this.btnSignTxt = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.btnBleed = new System.Windows.Forms.ToolStripButton();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.txtAngle = new System.Windows.Forms.TextBox();
            this.txtLength = new System.Windows.Forms.TextBox();
            this.picDesign = new Belvotra.PackMage.Design.PicDesign();
            this.toolStripEdit = new System.Windows.Forms.ToolStrip();
            this.lblFontSize = new System.Windows.Forms.ToolStripLabel();
            this.comboxFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.lblUnit = new System.Windows.Forms.ToolStripLabel();
            this.comboxUnit = new System.Windows.Forms.ToolStripComboBox();
            this.comboxFormat = new System.Windows.Forms.ToolStripComboBox();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.loadingCircle1 = new global::GraphObject.LoadingCircle();
            this.picSaveAndBack = new System.Windows.Forms.PictureBox();
            this.menuStrip.SuspendLayout();
            this.statusStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDesign)).BeginInit();
            this.toolStripEdit.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveAndBack)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuTool,
            this.menuSetting,
            this.menuLineAttribute,
            this.mcbBoxMaterial,
            this.menu97,
            this.mTest2});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(760, 29);
            this.menuStrip.TabIndex = 0;
            this.menuStrip.Text = "menuStrip";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNew,
            this.mReload,
            this.toolStripSeparator8,
            this.mPbLibrary,
            this.mOpen,
            this.mLoadin,
            this.toolStripSeparator12,
            this.mPbIsOnly,
            this.mSave,
            this.mSaveAndBack,
            this.mOutput,
            this.toolStripSeparator10,
            this.mPaint});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(58, 25);
            this.menuFile.Text = "文件(&F)";
            // 
            // mNew
            // 
            this.mNew.Image = ((System.Drawing.Image)(resources.GetObject("mNew.Image")));
            this.mNew.Name = "mNew";
            this.mNew.ShortcutKeyDisplayString = "Ctrl+N";
            this.mNew.Size = new System.Drawing.Size(200, 22);
            this.mNew.Text = "新建(&N)";
            this.mNew.Click += new System.EventHandler(this.mNew_Click);
            // 
            // mReload
            // 
            this.mReload.Name = "mReload";
            this.mReload.Size = new System.Drawing.Size(200, 22);
            this.mReload.Text = "重新加载盒型(&R)";
            this.mReload.Click += new System.EventHandler(this.mReload_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(197, 6);
            // 
            // mPbLibrary
            // 
            this.mPbLibrary.Name = "mPbLibrary";
            this.mPbLibrary.Size = new System.Drawing.Size(200, 22);
            this.mPbLibrary.Text = "pb文件管理器";
            this.mPbLibrary.Click += new System.EventHandler(this.mPbLibrary_Click);
            // 
            // mOpen
            // 
            this.mOpen.Image = ((System.Drawing.Image)(resources.GetObject("mOpen.Image")));
            this.mOpen.Name = "mOpen";
            this.mOpen.ShortcutKeyDisplayString = "Ctrl+O";
            this.mOpen.Size = new System.Drawing.Size(200, 22);
            this.mOpen.Text = "打开(&O)";
            this.mOpen.Click += new System.EventHandler(this.mOpen_Click);
            // 
            // mLoadin
            // 
            this.mLoadin.Name = "mLoadin";
            this.mLoadin.Size = new System.Drawing.Size(200, 22);
            this.mLoadin.Text = "置入(&L)";
            this.mLoadin.Click += new System.EventHandler(this.mLoadin_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(197, 6);
            // 
            // mPbIsOnly
            // 
            this.mPbIsOnly.CheckOnClick = true;
            this.mPbIsOnly.Name = "mPbIsOnly";
            this.mPbIsOnly.Size = new System.Drawing.Size(200, 22);
            this.mPbIsOnly.Text = "pb文件只允许本人打开";
            this.mPbIsOnly.Click += new System.EventHandler(this.mPbIsOnly_Click);
            // 
            // mSave
            // 
            this.mSave.Image = ((System.Drawing.Image)(resources.GetObject("mSave.Image")));
            this.mSave.Name = "mSave";
            this.mSave.ShortcutKeyDisplayString = "Ctrl+S";
            this.mSave.Size = new System.Drawing.Size(200, 22);
            this.mSave.Text = "保存(&S)";
            this.mSave.Click += new System.EventHandler(this.mSave_Click);
            // 
            // mSaveAndBack
            // 
            this.mSaveAndBack.Name = "mSaveAndBack";
            this.mSaveAndBack.Size = new System.Drawing.Size(200, 22);
            this.mSaveAndBack.Text = "保存并返回";
            this.mSaveAndBack.Click += new System.EventHandler(this.mSaveAndBack_Click);
            // 
            // mOutput
            // 
            this.mOutput.Name = "mOutput";
            this.mOutput.Size = new System.Drawing.Size(200, 22);
            this.mOutput.Text = "另存为(&V)";
            this.mOutput.Click += new System.EventHandler(this.mOutput_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(197, 6);
            // 
            // mPaint
            // 
            this.mPaint.Name = "mPaint";
            this.mPaint.ShortcutKeyDisplayString = "Ctrl+P";
            this.mPaint.Size = new System.Drawing.Size(200, 22);
            this.mPaint.Text = "打印 / PDF(&P)";
            this.mPaint.Click += new System.EventHandler(this.mPaint_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mNewSurface,
            this.mViewName,
            this.mSelectAll,
            this.mCut,
            this.mCopy,
            this.mPaste,
            this.mDelete,
            this.mUndo,
            this.mRedo,
            this.mReset,
            this.mOrthogonal});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(59, 25);
            this.menuEdit.Text = "编辑(&E)";
            // 
            // mNewSurface
            // 
            this.mNewSurface.Image = ((System.Drawing.Image)(resources.GetObject("mNewSurface.Image")));
            this.mNewSurface.Name = "mNewSurface";
            this.mNewSurface.ShortcutKeyDisplayString = "Shift+N";
            this.mNewSurface.Size = new System.Drawing.Size(206, 22);
            this.mNewSurface.Text = "新建定义面(&N)";
            this.mNewSurface.Click += new System.EventHandler(this.mNewSurface_Click);
            // 
            // mViewName
            // 
            this.mViewName.Name = "mViewName";
            this.mViewName.ShortcutKeyDisplayString = "Shift+V";
            this.mViewName.Size = new System.Drawing.Size(206, 22);
            this.mViewName.Text = "显示面名称";
            this.mViewName.Click += new System.EventHandler(this.mViewName_Click);
            // 
            // mSelectAll
            // 
            this.mSelectAll.Name = "mSelectAll";
            this.mSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            this.mSelectAll.Size = new System.Drawing.Size(206, 22);
            this.mSelectAll.Text = "全选(&A)";
            this.mSelectAll.Click += new System.EventHandler(this.mSelectAll_Click);
            // 
            // mCut
            // 
            this.mCut.Image = ((System.Drawing.Image)(resources.GetObject("mCut.Image")));
            this.mCut.Name = "mCut";
            this.mCut.ShortcutKeyDisplayString = "Ctrl+X";
            this.mCut.Size = new System.Drawing.Size(206, 22);
            this.mCut.Text = "剪切(&T)";
            this.mCut.Click += new System.EventHandler(this.mCut_Click);
            // 
            // mCopy
            // 
            this.mCopy.Image = ((System.Drawing.Image)(resources.GetObject("mCopy.Image")));
            this.mCopy.Name = "mCopy";
            this.mCopy.ShortcutKeyDisplayString = "Ctrl+C";
            this.mCopy.Size = new System.Drawing.Size(206, 22);
            this.mCopy.Text = "复制(&C)";
            this.mCopy.Click += new System.EventHandler(this.mCopy_Click);
            // 
            // mPaste
            // 
            this.mPaste.Image = ((System.Drawing.Image)(resources.GetObject("mPaste.Image")));
            this.mPaste.Name = "mPaste";
            this.mPaste.ShortcutKeyDisplayString = "Ctrl+V";
            this.mPaste.Size = new System.Drawing.Size(206, 22);
            this.mPaste.Text = "粘贴(&P)";
            this.mPaste.Click += new System.EventHandler(this.mPaste_Click);
            // 
            // mDelete
            // 
            this.mDelete.Image = ((System.Drawing.Image)(resources.GetObject("mDelete.Image")));
            this.mDelete.Name = "mDelete";
            this.mDelete.ShortcutKeyDisplayString = "Delete";
            this.mDelete.Size = new System.Drawing.Size(206, 22);
            this.mDelete.Text = "删除(&D)";
            this.mDelete.Click += new System.EventHandler(this.mDelete_Click);
            // 
            // mUndo
            // 
            this.mUndo.Image = ((System.Drawing.Image)(resources.GetObject("mUndo.Image")));
            this.mUndo.Name = "mUndo";
            this.mUndo.ShortcutKeyDisplayString = "Ctrl+Z";
            this.mUndo.Size = new System.Drawing.Size(206, 22);
            this.mUndo.Text = "撤销(&U)";
            this.mUndo.Click += new System.EventHandler(this.mUndo_Click);
            // 
            // mRedo
            // 
            this.mRedo.Image = ((System.Drawing.Image)(resources.GetObject("mRedo.Image")));
            this.mRedo.Name = "mRedo";
            this.mRedo.ShortcutKeyDisplayString = "Ctrl+Y";
            this.mRedo.Size = new System.Drawing.Size(206, 22);
            this.mRedo.Text = "重做(&R)";
            this.mRedo.Click += new System.EventHandler(this.mRedo_Click);
            // 
            // mReset
            // 
            this.mReset.Image = ((System.Drawing.Image)(resources.GetObject("mReset.Image")));
            this.mReset.Name = "mReset";
            this.mReset.ShortcutKeyDisplayString = "Ctrl+R";
            this.mReset.Size = new System.Drawing.Size(206, 22);
            this.mReset.Text = "还原缩放(&O)";
            this.mReset.Click += new System.EventHandler(this.mReset_Click);
            // 
            // mOrthogonal
            // 
            this.mOrthogonal.CheckOnClick = true;
            this.mOrthogonal.Name = "mOrthogonal";
            this.mOrthogonal.ShortcutKeyDisplayString = "F8";
            this.mOrthogonal.Size = new System.Drawing.Size(206, 22);
            this.mOrthogonal.Text = "正交";
            this.mOrthogonal.Click += new System.EventHandler(this.mOrthogonal_Click);
            // 
            // menuTool
            // 
            this.menuTool.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mRuler,
            this.mSelect,
            this.mAllMove,
            this.mZoom,
            this.toolStripSeparator5,
            this.mLine,
            this.mCircle,
            this.mArc,
            this.mArcTwo,
            this.mArcThree,
            this.toolStripSeparator6,
            this.mModify,
            this.mExtend,
            this.mCutT,
            this.mMakeArc,
            this.mMirror,
            this.mRotation,
            this.toolStripSeparator7,
            this.mSign,
            this.mAngleSign,
            this.mSignTxt,
            this.toolStripSeparator13,
            this.mBleed});
            this.menuTool.Name = "menuTool";
            this.menuTool.Size = new System.Drawing.Size(59, 25);
            this.menuTool.Text = "工具(&T)";
            // 
            // mRuler
            // 
            this.mRuler.Image = ((System.Drawing.Image)(resources.GetObject("mRuler.Image")));
            this.mRuler.Name = "mRuler";
            this.mRuler.Size = new System.Drawing.Size(178, 22);
            this.mRuler.Text = "辅助线";
            this.mRuler.Click += new System.EventHandler(this.btnRuler_Click);
            // 
            // mSelect
            // 
            this.mSelect.CheckOnClick = true;
            this.mSelect.Image = ((System.Drawing.Image)(resources.GetObject("mSelect.Image")));
            this.mSelect.Name = "mSelect";
            this.mSelect.ShortcutKeyDisplayString = "Space";
            this.mSelect.Size = new System.Drawing.Size(178, 22);
            this.mSelect.Text = "选择";
            this.mSelect.Click += new System.EventHandler(this.btnSelect_Click);
            // 
            // mAllMove
            // 
            this.mAllMove.CheckOnClick = true;
            this.mAllMove.Image = ((System.Drawing.Image)(resources.GetObject("mAllMove.Image")));
            this.mAllMove.Name = "mAllMove";
            this.mAllMove.ShortcutKeyDisplayString = "MMB";
            this.mAllMove.Size = new System.Drawing.Size(178, 22);
            this.mAllMove.Text = "抓手";
            this.mAllMove.Click += new System.EventHandler(this.btnAllMove_Click);
            // 
            // mZoom
            // 
            this.mZoom.CheckOnClick = true;
            this.mZoom.Image = ((System.Drawing.Image)(resources.GetObject("mZoom.Image")));
            this.mZoom.Name = "mZoom";
            this.mZoom.ShortcutKeyDisplayString = "Z";
            this.mZoom.Size = new System.Drawing.Size(178, 22);
            this.mZoom.Text = "放大镜";
            this.mZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(175, 6);
            // 
            // mLine
            // 
            this.mLine.CheckOnClick = true;
            this.mLine.Image = ((System.Drawing.Image)(resources.GetObject("mLine.Image")));
            this.mLine.Name = "mLine";
            this.mLine.ShortcutKeyDisplayString = "Shift+L";
            this.mLine.Size = new System.Drawing.Size(178, 22);
            this.mLine.Text = "直线";
            this.mLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // mCircle
            // 
            this.mCircle.CheckOnClick = true;
            this.mCircle.Image = ((System.Drawing.Image)(resources.GetObject("mCircle.Image")));
            this.mCircle.Name = "mCircle";
            this.mCircle.ShortcutKeyDisplayString = "Shift+C";
            this.mCircle.Size = new System.Drawing.Size(178, 22);
            this.mCircle.Text = "圆";
            this.mCircle.Click += new System.EventHandler(this.btnCircle_Click);
            // 
            // mArc
            // 
            this.mArc.CheckOnClick = true;
            this.mArc.Image = ((System.Drawing.Image)(resources.GetObject("mArc.Image")));
            this.mArc.Name = "mArc";
            this.mArc.ShortcutKeyDisplayString = "Shift+R";
            this.mArc.Size = new System.Drawing.Size(178, 22);
            this.mArc.Text = "圆/圆弧";
            this.mArc.Click += new System.EventHandler(this.btnArc_Click);
            // 
            // mArcTwo
            // 
            this.mArcTwo.CheckOnClick = true;
            this.mArcTwo.Image = ((System.Drawing.Image)(resources.GetObject("mArcTwo.Image")));
            this.mArcTwo.Name = "mArcTwo";
            this.mArcTwo.ShortcutKeyDisplayString = "Shift+A";
            this.mArcTwo.Size = new System.Drawing.Size(178, 22);
            this.mArcTwo.Text = "圆弧";
            this.mArcTwo.Click += new System.EventHandler(this.btnArcTwo_Click);
            // 
            // mArcThree
            // 
            this.mArcThree.CheckOnClick = true;
            this.mArcThree.Image = ((System.Drawing.Image)(resources.GetObject("mArcThree.Image")));
            this.mArcThree.Name = "mArcThree";
            this.mArcThree.ShortcutKeyDisplayString = "Shift+T";
            this.mArcThree.Size = new System.Drawing.Size(178, 22);
            this.mArcThree.Text = "三点弧";
            this.mArcThree.Click += new System.EventHandler(this.btnArcThree_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(175, 6);
            // 
            // mModify
            // 
            this.mModify.CheckOnClick = true;
            this.mModify.Image = ((System.Drawing.Image)(resources.GetObject("mModify.Image")));
            this.mModify.Name = "mModify";
            this.mModify.ShortcutKeyDisplayString = "Shift+O";
            this.mModify.Size = new System.Drawing.Size(178, 22);
            this.mModify.Text = "修改";
            this.mModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // mExtend
            // 
            this.mExtend.CheckOnClick = true;
            this.mExtend.Image = ((System.Drawing.Image)(resources.GetObject("mExtend.Image")));
            this.mExtend.Name = "mExtend";
            this.mExtend.ShortcutKeyDisplayString = "Shift+E";
            this.mExtend.Size = new System.Drawing.Size(178, 22);
            this.mExtend.Text = "延伸";
            this.mExtend.Click += new System.EventHandler(this.mExtend_Click);
            // 
            // mCutT
            // 
            this.mCutT.CheckOnClick = true;
            this.mCutT.Image = ((System.Drawing.Image)(resources.GetObject("mCutT.Image")));
            this.mCutT.Name = "mCutT";
            this.mCutT.ShortcutKeyDisplayString = "Shift+X";
            this.mCutT.Size = new System.Drawing.Size(178, 22);
            this.mCutT.Text = "裁剪线条";
            this.mCutT.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // mMakeArc
            // 
            this.mMakeArc.CheckOnClick = true;
            this.mMakeArc.Image = ((System.Drawing.Image)(resources.GetObject("mMakeArc.Image")));
            this.mMakeArc.Name = "mMakeArc";
            this.mMakeArc.ShortcutKeyDisplayString = "Shift+F";
            this.mMakeArc.Size = new System.Drawing.Size(178, 22);
            this.mMakeArc.Text = "圆角";
            this.mMakeArc.Click += new System.EventHandler(this.btnMakeArc_Click);
            // 
            // mMirror
            // 
            this.mMirror.CheckOnClick = true;
            this.mMirror.Image = ((System.Drawing.Image)(resources.GetObject("mMirror.Image")));
            this.mMirror.Name = "mMirror";
            this.mMirror.ShortcutKeyDisplayString = "Shift+M";
            this.mMirror.Size = new System.Drawing.Size(178, 22);
            this.mMirror.Text = "镜像";
            this.mMirror.Click += new System.EventHandler(this.btnMirror_Click);
            // 
            // mRotation
            // 
            this.mRotation.CheckOnClick = true;
            this.mRotation.Image = ((System.Drawing.Image)(resources.GetObject("mRotation.Image")));
            this.mRotation.Name = "mRotation";
            this.mRotation.ShortcutKeyDisplayString = "Shift+G";
            this.mRotation.Size = new System.Drawing.Size(178, 22);
            this.mRotation.Text = "旋转";
            this.mRotation.Click += new System.EventHandler(this.btnRotation_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(175, 6);
            // 
            // mSign
            // 
            this.mSign.CheckOnClick = true;
            this.mSign.Image = ((System.Drawing.Image)(resources.GetObject("mSign.Image")));
            this.mSign.Name = "mSign";
            this.mSign.ShortcutKeyDisplayString = "Shift+J";
            this.mSign.Size = new System.Drawing.Size(178, 22);
            this.mSign.Text = "长度标注";
            this.mSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // mAngleSign
            // 
            this.mAngleSign.CheckOnClick = true;
            this.mAngleSign.Image = ((System.Drawing.Image)(resources.GetObject("mAngleSign.Image")));
            this.mAngleSign.Name = "mAngleSign";
            this.mAngleSign.ShortcutKeyDisplayString = "Shift+K";
            this.mAngleSign.Size = new System.Drawing.Size(178, 22);
            this.mAngleSign.Text = "角度标注";
            this.mAngleSign.Click += new System.EventHandler(this.btnAngleSign_Click);
            // 
            // mSignTxt
            // 
            this.mSignTxt.CheckOnClick = true;
            this.mSignTxt.Image = ((System.Drawing.Image)(resources.GetObject("mSignTxt.Image")));
            this.mSignTxt.Name = "mSignTxt";
            this.mSignTxt.ShortcutKeyDisplayString = "Shift+W";
            this.mSignTxt.Size = new System.Drawing.Size(178, 22);
            this.mSignTxt.Text = "文字标注";
            this.mSignTxt.Click += new System.EventHandler(this.btnSignTxt_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(175, 6);
            // 
            // mBleed
            // 
            this.mBleed.Image = ((System.Drawing.Image)(resources.GetObject("mBleed.Image")));
            this.mBleed.Name = "mBleed";
            this.mBleed.ShortcutKeyDisplayString = "Shift+B";
            this.mBleed.Size = new System.Drawing.Size(178, 22);
            this.mBleed.Text = "出血";
            this.mBleed.Click += new System.EventHandler(this.btnBleed_Click);
            // 
            // menuSetting
            // 
            this.menuSetting.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mBackgroundColor,
            this.mEdit});
            this.menuSetting.Name = "menuSetting";
            this.menuSetting.Size = new System.Drawing.Size(59, 25);
            this.menuSetting.Text = "设置(&S)";
            // 
            // mBackgroundColor
            // 
            this.mBackgroundColor.Name = "mBackgroundColor";
            this.mBackgroundColor.Size = new System.Drawing.Size(116, 22);
            this.mBackgroundColor.Text = "颜色(&C)";
            // 
            // mEdit
            // 
            this.mEdit.CheckOnClick = true;
            this.mEdit.Name = "mEdit";
            this.mEdit.Size = new System.Drawing.Size(116, 22);
            this.mEdit.Text = "杂项";
            this.mEdit.Click += new System.EventHandler(this.mEdit_Click);
            // 
            // menuLineAttribute
            // 
            this.menuLineAttribute.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mSolid,
            this.mDash,
            this.mExA,
            this.mExAA,
            this.mExB,
            this.mExC});
            this.menuLineAttribute.Enabled = false;
            this.menuLineAttribute.Name = "menuLineAttribute";
            this.menuLineAttribute.Size = new System.Drawing.Size(82, 25);
            this.menuLineAttribute.Text = "线条属性(&L)";
            // 
            // mSolid
            // 
            this.mSolid.Name = "mSolid";
            this.mSolid.ShortcutKeyDisplayString = "Shift+S";
            this.mSolid.Size = new System.Drawing.Size(151, 22);
            this.mSolid.Text = "实线";
            this.mSolid.Click += new System.EventHandler(this.mSolid_Click);
            // 
            // mDash
            // 
            this.mDash.Name = "mDash";
            this.mDash.ShortcutKeyDisplayString = "Shift+D";
            this.mDash.Size = new System.Drawing.Size(151, 22);
            this.mDash.Text = "虚线";
            this.mDash.Click += new System.EventHandler(this.mDash_Click);
            // 
            // mExA
            // 
            this.mExA.Name = "mExA";
            this.mExA.Size = new System.Drawing.Size(151, 22);
            this.mExA.Text = "线形A";
            this.mExA.Click += new System.EventHandler(this.mExA_Click);
            // 
            // mExAA
            // 
            this.mExAA.Name = "mExAA";
            this.mExAA.Size = new System.Drawing.Size(151, 22);
            this.mExAA.Text = "线形AA";
            this.mExAA.Click += new System.EventHandler(this.mExAA_Click);
            // 
            // mExB
            // 
            this.mExB.Name = "mExB";
            this.mExB.Size = new System.Drawing.Size(151, 22);
            this.mExB.Text = "线形B";
            this.mExB.Visible = false;
            this.mExB.Click += new System.EventHandler(this.mExB_Click);
            // 
            // mExC
            // 
            this.mExC.Name = "mExC";
            this.mExC.Size = new System.Drawing.Size(151, 22);
            this.mExC.Text = "线形C";
            this.mExC.Visible = false;
            this.mExC.Click += new System.EventHandler(this.mExC_Click);
            // 
            // mcbBoxMaterial
            // 
            this.mcbBoxMaterial.MaxDropDownItems = 25;
            this.mcbBoxMaterial.Name = "mcbBoxMaterial";
            this.mcbBoxMaterial.Size = new System.Drawing.Size(170, 25);
            // 
            // menu97
            // 
            this.menu97.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mT3DData,
            this.mTArrow,
            this.mLineExp,
            this.mZwBoxOrg,
            this.mPlaneTriangle,
            this.mTestBleed,
            this.mTestExLine,
            this.mSelectMSolid});
            this.menu97.Enabled = false;
            this.menu97.Name = "menu97";
            this.menu97.Size = new System.Drawing.Size(118, 25);
            this.menu97.Text = "97大大专用测试区";
            this.menu97.Visible = false;
            // 
            // mT3DData
            // 
            this.mT3DData.Name = "mT3DData";
            this.mT3DData.Size = new System.Drawing.Size(164, 22);
            this.mT3DData.Text = "输出3D测试数据";
            // 
            // mTArrow
            // 
            this.mTArrow.CheckOnClick = true;
            this.mTArrow.Name = "mTArrow";
            this.mTArrow.Size = new System.Drawing.Size(164, 22);
            this.mTArrow.Text = "线条加箭头";
            this.mTArrow.Click += new System.EventHandler(this.mTArrow_Click);
            // 
            // mLineExp
            // 
            this.mLineExp.Name = "mLineExp";
            this.mLineExp.Size = new System.Drawing.Size(164, 22);
            this.mLineExp.Text = "读取线条表达式";
            this.mLineExp.Click += new System.EventHandler(this.mLineExp_Click);
            // 
            // mZwBoxOrg
            // 
            this.mZwBoxOrg.CheckOnClick = true;
            this.mZwBoxOrg.Name = "mZwBoxOrg";
            this.mZwBoxOrg.Size = new System.Drawing.Size(164, 22);
            this.mZwBoxOrg.Text = "zwbox坐标系";
            this.mZwBoxOrg.Click += new System.EventHandler(this.mZwBoxOrg_Click);
            // 
            // mPlaneTriangle
            // 
            this.mPlaneTriangle.Name = "mPlaneTriangle";
            this.mPlaneTriangle.Size = new System.Drawing.Size(164, 22);
            this.mPlaneTriangle.Text = "面三角型";
            this.mPlaneTriangle.Click += new System.EventHandler(this.mPlaneTriangle_Click);
            // 
            // mTestBleed
            // 
            this.mTestBleed.Name = "mTestBleed";
            this.mTestBleed.Size = new System.Drawing.Size(164, 22);
            this.mTestBleed.Text = "加出血外框";
            this.mTestBleed.Click += new System.EventHandler(this.mTestBleed_Click);
            // 
            // mTestExLine
            // 
            this.mTestExLine.Name = "mTestExLine";
            this.mTestExLine.Size = new System.Drawing.Size(164, 22);
            this.mTestExLine.Text = "测新线形";
            this.mTestExLine.Click += new System.EventHandler(this.mTestExLine_Click);
            // 
            // mSelectMSolid
            // 
            this.mSelectMSolid.Name = "mSelectMSolid";
            this.mSelectMSolid.Size = new System.Drawing.Size(164, 22);
            this.mSelectMSolid.Text = "选中非孔刀线";
            this.mSelectMSolid.Click += new System.EventHandler(this.mSelectMSolid_Click);
            // 
            // mTest2
            // 
            this.mTest2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuGap,
            this.mTestDoubleLine});
            this.mTest2.Enabled = false;
            this.mTest2.Name = "mTest2";
            this.mTest2.Size = new System.Drawing.Size(44, 25);
            this.mTest2.Text = "测试";
            this.mTest2.Visible = false;
            // 
            // menuGap
            // 
            this.menuGap.Name = "menuGap";
            this.menuGap.Size = new System.Drawing.Size(160, 22);
            this.menuGap.Text = "显示可能的缺口";
            // 
            // mTestDoubleLine
            // 
            this.mTestDoubleLine.Name = "mTestDoubleLine";
            this.mTestDoubleLine.Size = new System.Drawing.Size(160, 22);
            this.mTestDoubleLine.Text = "显示重合线";
            this.mTestDoubleLine.Click += new System.EventHandler(this.mTestDoubleLine_Click);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.txtPoint,
            this.txtDescription});
            this.statusStrip.Location = new System.Drawing.Point(0, 374);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new System.Drawing.Size(760, 22);
            this.statusStrip.TabIndex = 1;
            this.statusStrip.Text = "statusStrip";
            // 
            // txtPoint
            // 
            this.txtPoint.AutoSize = false;
            this.txtPoint.Name = "txtPoint";
            this.txtPoint.Size = new System.Drawing.Size(160, 17);
            this.txtPoint.Text = "(0, 0)";
            this.txtPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtDescription
            // 
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(32, 17);
            this.txtDescription.Text = "就绪";
            this.txtDescription.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnNewSurface,
            this.btnFindGap,
            this.btnPickFace,
            this.toolStripLabel1,
            this.btnFaceAngle,
            this.toolStripLabel2,
            this.btn3D,
            this.toolStripSeparator4,
            this.btnRuler,
            this.btnSelect,
            this.btnAllMove,
            this.btnZoom,
            this.toolStripSeparator3,
            this.btnLine,
            this.btnCircle,
            this.btnArc,
            this.btnArcTwo,
            this.btnArcThree,
            this.btnBezier,
            this.btnRect,
            this.btnHalfRect,
            this.toolStripSeparator2,
            this.btnModify,
            this.btnExtend,
            this.btnCut,
            this.btnMakeArc,
            this.btnMirror,
            this.btnRotation,
            this.toolStripSeparator1,
            this.btnSign,
            this.btnAngleSign,
            this.btnSignTxt,
            this.toolStripSeparator9,
            this.btnBleed});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(760, 40);
            this.toolStrip.Stretch = true;
            this.toolStrip.TabIndex = 2;
            this.toolStrip.Text = "toolStrip";
            // 
            // btnNewSurface
            // 
            this.btnNewSurface.Image = ((System.Drawing.Image)(resources.GetObject("btnNewSurface.Image")));
            this.btnNewSurface.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnNewSurface.Name = "btnNewSurface";
            this.btnNewSurface.Size = new System.Drawing.Size(48, 37);
            this.btnNewSurface.Text = "新建面";
            this.btnNewSurface.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnNewSurface.Click += new System.EventHandler(this.mNewSurface_Click);
            // 
            // btnFindGap
            // 
            this.btnFindGap.Image = ((System.Drawing.Image)(resources.GetObject("btnFindGap.Image")));
            this.btnFindGap.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFindGap.Name = "btnFindGap";
            this.btnFindGap.Size = new System.Drawing.Size(60, 37);
            this.btnFindGap.Text = "查找缺口";
            this.btnFindGap.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFindGap.Click += new System.EventHandler(this.btnFindGap_Click);
            // 
            // btnPickFace
            // 
            this.btnPickFace.CheckOnClick = true;
            this.btnPickFace.Image = ((System.Drawing.Image)(resources.GetObject("btnPickFace.Image")));
            this.btnPickFace.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnPickFace.Name = "btnPickFace";
            this.btnPickFace.Size = new System.Drawing.Size(76, 37);
            this.btnPickFace.Text = "一键3D定义";
            this.btnPickFace.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnPickFace.Click += new System.EventHandler(this.btnPickFace_Click);
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(17, 37);
            this.toolStripLabel1.Text = ">";
            // 
            // btnFaceAngle
            // 
            this.btnFaceAngle.Image = ((System.Drawing.Image)(resources.GetObject("btnFaceAngle.Image")));
            this.btnFaceAngle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnFaceAngle.Name = "btnFaceAngle";
            this.btnFaceAngle.Size = new System.Drawing.Size(60, 37);
            this.btnFaceAngle.Text = "折叠定义";
            this.btnFaceAngle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnFaceAngle.Click += new System.EventHandler(this.btnFaceAngle_Click);
            this.btnFaceAngle.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnFaceAngle_MouseDown);
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(17, 37);
            this.toolStripLabel2.Text = ">";
            // 
            // btn3D
            // 
            this.btn3D.Image = ((System.Drawing.Image)(resources.GetObject("btn3D.Image")));
            this.btn3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btn3D.Name = "btn3D";
            this.btn3D.Size = new System.Drawing.Size(28, 37);
            this.btn3D.Text = "3D";
            this.btn3D.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btn3D.Click += new System.EventHandler(this.btn3D_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 40);
            // 
            // btnRuler
            // 
            this.btnRuler.Image = ((System.Drawing.Image)(resources.GetObject("btnRuler.Image")));
            this.btnRuler.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRuler.Name = "btnRuler";
            this.btnRuler.Size = new System.Drawing.Size(48, 37);
            this.btnRuler.Text = "辅助线";
            this.btnRuler.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRuler.Click += new System.EventHandler(this.btnRuler_Click);
            // 
            // btnSelect
            // 
            this.btnSelect.CheckOnClick = true;
            this.btnSelect.Image = ((System.Drawing.Image)(resources.GetObject("btnSelect.Image")));
            this.btnSelect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSelect.Name = "btnSelect";
            this.btnSelect.Size = new System.Drawing.Size(36, 37);
            this.btnSelect.Text = "选择";
            this.btnSelect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
            this.btnSelect.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnSelect_MouseDown);
            // 
            // btnAllMove
            // 
            this.btnAllMove.CheckOnClick = true;
            this.btnAllMove.Image = ((System.Drawing.Image)(resources.GetObject("btnAllMove.Image")));
            this.btnAllMove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAllMove.Name = "btnAllMove";
            this.btnAllMove.Size = new System.Drawing.Size(36, 37);
            this.btnAllMove.Text = "抓手";
            this.btnAllMove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAllMove.Click += new System.EventHandler(this.btnAllMove_Click);
            // 
            // btnZoom
            // 
            this.btnZoom.CheckOnClick = true;
            this.btnZoom.Image = ((System.Drawing.Image)(resources.GetObject("btnZoom.Image")));
            this.btnZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnZoom.Name = "btnZoom";
            this.btnZoom.Size = new System.Drawing.Size(48, 37);
            this.btnZoom.Text = "放大镜";
            this.btnZoom.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnZoom.Click += new System.EventHandler(this.btnZoom_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 40);
            // 
            // btnLine
            // 
            this.btnLine.CheckOnClick = true;
            this.btnLine.Image = ((System.Drawing.Image)(resources.GetObject("btnLine.Image")));
            this.btnLine.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLine.Name = "btnLine";
            this.btnLine.Size = new System.Drawing.Size(36, 37);
            this.btnLine.Text = "直线";
            this.btnLine.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnLine.Click += new System.EventHandler(this.btnLine_Click);
            // 
            // btnCircle
            // 
            this.btnCircle.Image = ((System.Drawing.Image)(resources.GetObject("btnCircle.Image")));
            this.btnCircle.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCircle.Name = "btnCircle";
            this.btnCircle.Size = new System.Drawing.Size(24, 37);
            this.btnCircle.Text = "圆";
            this.btnCircle.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCircle.Click += new System.EventHandler(this.btnCircle_Click);
            // 
            // btnArc
            // 
            this.btnArc.CheckOnClick = true;
            this.btnArc.Image = ((System.Drawing.Image)(resources.GetObject("btnArc.Image")));
            this.btnArc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArc.Name = "btnArc";
            this.btnArc.Size = new System.Drawing.Size(53, 37);
            this.btnArc.Text = "圆/圆弧";
            this.btnArc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnArc.Click += new System.EventHandler(this.btnArc_Click);
            // 
            // btnArcTwo
            // 
            this.btnArcTwo.CheckOnClick = true;
            this.btnArcTwo.Image = ((System.Drawing.Image)(resources.GetObject("btnArcTwo.Image")));
            this.btnArcTwo.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArcTwo.Name = "btnArcTwo";
            this.btnArcTwo.Size = new System.Drawing.Size(36, 37);
            this.btnArcTwo.Text = "圆弧";
            this.btnArcTwo.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnArcTwo.Click += new System.EventHandler(this.btnArcTwo_Click);
            // 
            // btnArcThree
            // 
            this.btnArcThree.CheckOnClick = true;
            this.btnArcThree.Image = ((System.Drawing.Image)(resources.GetObject("btnArcThree.Image")));
            this.btnArcThree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnArcThree.Name = "btnArcThree";
            this.btnArcThree.Size = new System.Drawing.Size(48, 37);
            this.btnArcThree.Text = "三点弧";
            this.btnArcThree.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnArcThree.Click += new System.EventHandler(this.btnArcThree_Click);
            // 
            // btnBezier
            // 
            this.btnBezier.CheckOnClick = true;
            this.btnBezier.Image = ((System.Drawing.Image)(resources.GetObject("btnBezier.Image")));
            this.btnBezier.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBezier.Name = "btnBezier";
            this.btnBezier.Size = new System.Drawing.Size(72, 37);
            this.btnBezier.Text = "贝赛尔曲线";
            this.btnBezier.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBezier.Click += new System.EventHandler(this.btnBezier_Click);
            // 
            // btnRect
            // 
            this.btnRect.CheckOnClick = true;
            this.btnRect.Image = ((System.Drawing.Image)(resources.GetObject("btnRect.Image")));
            this.btnRect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRect.Name = "btnRect";
            this.btnRect.Size = new System.Drawing.Size(36, 37);
            this.btnRect.Text = "矩形";
            this.btnRect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRect.Click += new System.EventHandler(this.btnRect_Click);
            // 
            // btnHalfRect
            // 
            this.btnHalfRect.CheckOnClick = true;
            this.btnHalfRect.Image = ((System.Drawing.Image)(resources.GetObject("btnHalfRect.Image")));
            this.btnHalfRect.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnHalfRect.Name = "btnHalfRect";
            this.btnHalfRect.Size = new System.Drawing.Size(48, 37);
            this.btnHalfRect.Text = "三线框";
            this.btnHalfRect.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnHalfRect.Click += new System.EventHandler(this.btnHalfRect_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 40);
            // 
            // btnModify
            // 
            this.btnModify.CheckOnClick = true;
            this.btnModify.Image = ((System.Drawing.Image)(resources.GetObject("btnModify.Image")));
            this.btnModify.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnModify.Name = "btnModify";
            this.btnModify.Size = new System.Drawing.Size(36, 37);
            this.btnModify.Text = "修改";
            this.btnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
            // 
            // btnExtend
            // 
            this.btnExtend.CheckOnClick = true;
            this.btnExtend.Image = ((System.Drawing.Image)(resources.GetObject("btnExtend.Image")));
            this.btnExtend.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnExtend.Name = "btnExtend";
            this.btnExtend.Size = new System.Drawing.Size(36, 37);
            this.btnExtend.Text = "延伸";
            this.btnExtend.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnExtend.Click += new System.EventHandler(this.mExtend_Click);
            // 
            // btnCut
            // 
            this.btnCut.CheckOnClick = true;
            this.btnCut.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
            this.btnCut.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnCut.Name = "btnCut";
            this.btnCut.Size = new System.Drawing.Size(60, 37);
            this.btnCut.Text = "裁剪线条";
            this.btnCut.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
            // 
            // btnMakeArc
            // 
            this.btnMakeArc.CheckOnClick = true;
            this.btnMakeArc.Image = ((System.Drawing.Image)(resources.GetObject("btnMakeArc.Image")));
            this.btnMakeArc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMakeArc.Name = "btnMakeArc";
            this.btnMakeArc.Size = new System.Drawing.Size(36, 37);
            this.btnMakeArc.Text = "圆角";
            this.btnMakeArc.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMakeArc.Click += new System.EventHandler(this.btnMakeArc_Click);
            // 
            // btnMirror
            // 
            this.btnMirror.CheckOnClick = true;
            this.btnMirror.Image = ((System.Drawing.Image)(resources.GetObject("btnMirror.Image")));
            this.btnMirror.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnMirror.Name = "btnMirror";
            this.btnMirror.Size = new System.Drawing.Size(36, 37);
            this.btnMirror.Text = "镜像";
            this.btnMirror.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnMirror.Click += new System.EventHandler(this.btnMirror_Click);
            // 
            // btnRotation
            // 
            this.btnRotation.Image = ((System.Drawing.Image)(resources.GetObject("btnRotation.Image")));
            this.btnRotation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRotation.Name = "btnRotation";
            this.btnRotation.Size = new System.Drawing.Size(36, 37);
            this.btnRotation.Text = "旋转";
            this.btnRotation.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnRotation.Click += new System.EventHandler(this.btnRotation_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 35);
            // 
            // btnSign
            // 
            this.btnSign.CheckOnClick = true;
            this.btnSign.Image = ((System.Drawing.Image)(resources.GetObject("btnSign.Image")));
            this.btnSign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSign.Name = "btnSign";
            this.btnSign.Size = new System.Drawing.Size(60, 37);
            this.btnSign.Text = "长度标注";
            this.btnSign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
            // 
            // btnAngleSign
            // 
            this.btnAngleSign.CheckOnClick = true;
            this.btnAngleSign.Image = ((System.Drawing.Image)(resources.GetObject("btnAngleSign.Image")));
            this.btnAngleSign.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAngleSign.Name = "btnAngleSign";
            this.btnAngleSign.Size = new System.Drawing.Size(60, 37);
            this.btnAngleSign.Text = "角度标注";
            this.btnAngleSign.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnAngleSign.Click += new System.EventHandler(this.btnAngleSign_Click);
            // 
            // btnSignTxt
            // 
            this.btnSignTxt.CheckOnClick = true;
            this.btnSignTxt.Image = ((System.Drawing.Image)(resources.GetObject("btnSignTxt.Image")));
            this.btnSignTxt.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnSignTxt.Name = "btnSignTxt";
            this.btnSignTxt.Size = new System.Drawing.Size(60, 37);
            this.btnSignTxt.Text = "文字标注";
            this.btnSignTxt.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnSignTxt.Click += new System.EventHandler(this.btnSignTxt_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 35);
            // 
            // btnBleed
            // 
            this.btnBleed.Image = ((System.Drawing.Image)(resources.GetObject("btnBleed.Image")));
            this.btnBleed.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnBleed.Name = "btnBleed";
            this.btnBleed.Size = new System.Drawing.Size(36, 37);
            this.btnBleed.Text = "出血";
            this.btnBleed.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.btnBleed.Click += new System.EventHandler(this.btnBleed_Click);
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtAngle);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.txtLength);
            this.toolStripContainer1.ContentPanel.Controls.Add(this.picDesign);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(760, 305);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 29);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.Size = new System.Drawing.Size(760, 345);
            this.toolStripContainer1.TabIndex = 3;
            this.toolStripContainer1.TabStop = false;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStripEdit);
            // 
            // txtAngle
            // 
            this.txtAngle.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtAngle.ForeColor = System.Drawing.Color.Red;
            this.txtAngle.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtAngle.Location = new System.Drawing.Point(3, 30);
            this.txtAngle.Name = "txtAngle";
            this.txtAngle.Size = new System.Drawing.Size(58, 14);
            this.txtAngle.TabIndex = 2;
            this.txtAngle.Visible = false;
            this.txtAngle.Enter += new System.EventHandler(this.TxtEnter);
            this.txtAngle.Validating += new System.ComponentModel.CancelEventHandler(this.TxtValidating);
            // 
            // txtLength
            // 
            this.txtLength.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtLength.ForeColor = System.Drawing.Color.Blue;
            this.txtLength.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.txtLength.Location = new System.Drawing.Point(3, 3);
            this.txtLength.Name = "txtLength";
            this.txtLength.Size = new System.Drawing.Size(58, 14);
            this.txtLength.TabIndex = 1;
            this.txtLength.Visible = false;
            this.txtLength.Enter += new System.EventHandler(this.TxtEnter);
            this.txtLength.Validating += new System.ComponentModel.CancelEventHandler(this.TxtValidating);
            // 
            // picDesign
            // 
            this.picDesign.AllMoveButton = false;
            this.picDesign.ArcButton = false;
            this.picDesign.ArcThreeButton = false;
            this.picDesign.ArcTwoButton = false;
            this.picDesign.BackColor = System.Drawing.SystemColors.ControlText;
            this.picDesign.Band = 5F;
            this.picDesign.BezierButton = false;
            this.picDesign.CircleButton = false;
            this.picDesign.ContainButton = false;
            this.picDesign.CtrlButton = false;
            this.picDesign.CutButton = false;
            this.picDesign.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picDesign.ExtendButton = false;
            this.picDesign.FoldLineButton = false;
            this.picDesign.HalfRectButton = false;
            this.picDesign.IsAdd = false;
            this.picDesign.IsCtrl = false;
            this.picDesign.IsDelete = false;
            this.picDesign.IsF8 = false;
            this.picDesign.IsShift = false;
            this.picDesign.IsSpace = false;
            this.picDesign.LineButton = false;
            this.picDesign.Location = new System.Drawing.Point(0, 0);
            this.picDesign.MakeArcButton = false;
            this.picDesign.MirrorButton = false;
            this.picDesign.ModifyButton = false;
            this.picDesign.Name = "picDesign";
            this.picDesign.PickFaceButton = false;
            this.picDesign.RectButton = false;
            this.picDesign.RotationButton = false;
            this.picDesign.RulerButton = false;
            this.picDesign.SignAngleButton = false;
            this.picDesign.SignLongButton = false;
            this.picDesign.SignTxtButton = false;
            this.picDesign.Size = new System.Drawing.Size(760, 305);
            this.picDesign.TabIndex = 0;
            this.picDesign.TabStop = false;
            this.picDesign.Zoom = 1F;
            this.picDesign.ZoomButton = false;
            // 
            // toolStripEdit
            // 
            this.toolStripEdit.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.toolStripEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStripEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblFontSize,
            this.comboxFontSize,
            this.toolStripSeparator11,
            this.lblUnit,
            this.comboxUnit,
            this.comboxFormat});
            this.toolStripEdit.Location = new System.Drawing.Point(5, 35);
            this.toolStripEdit.Name = "toolStripEdit";
            this.toolStripEdit.Size = new System.Drawing.Size(313, 25);
            this.toolStripEdit.TabIndex = 43;
            this.toolStripEdit.Visible = false;
            // 
            // lblFontSize
            // 
            this.lblFontSize.Name = "lblFontSize";
            this.lblFontSize.Size = new System.Drawing.Size(32, 22);
            this.lblFontSize.Text = "字号";
            // 
            // comboxFontSize
            // 
            this.comboxFontSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxFontSize.Items.AddRange(new object[] {
            "8",
            "9",
            "10",
            "12",
            "14",
            "16",
            "18",
            "20",
            "24",
            "30",
            "32",
            "36",
            "40",
            "48",
            "72"});
            this.comboxFontSize.Name = "comboxFontSize";
            this.comboxFontSize.Size = new System.Drawing.Size(75, 25);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(6, 25);
            // 
            // lblUnit
            // 
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Size = new System.Drawing.Size(32, 22);
            this.lblUnit.Text = "单位";
            // 
            // comboxUnit
            // 
            this.comboxUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxUnit.Items.AddRange(new object[] {
            "Inch",
            "cm",
            "mm"});
            this.comboxUnit.Name = "comboxUnit";
            this.comboxUnit.Size = new System.Drawing.Size(75, 25);
            // 
            // comboxFormat
            // 
            this.comboxFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboxFormat.Items.AddRange(new object[] {
            "0.000#",
            "1/2",
            "1/4",
            "1/8",
            "1/16",
            "1/32",
            "1/64",
            "1/128"});
            this.comboxFormat.Name = "comboxFormat";
            this.comboxFormat.Size = new System.Drawing.Size(75, 25);
            // 
            // picClose
            // 
            this.picClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picClose.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.picClose.Image = ((System.Drawing.Image)(resources.GetObject("picClose.Image")));
            this.picClose.Location = new System.Drawing.Point(710, 3);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(19, 19);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 11;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            // 
            // loadingCircle1
            // 
            this.loadingCircle1.Active = false;
            this.loadingCircle1.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.loadingCircle1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.loadingCircle1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.loadingCircle1.Color = System.Drawing.Color.Green;
            this.loadingCircle1.InnerCircleRadius = 5;
            this.loadingCircle1.Location = new System.Drawing.Point(279, 173);
            this.loadingCircle1.Name = "loadingCircle1";
            this.loadingCircle1.NumberSpoke = 12;
            this.loadingCircle1.OuterCircleRadius = 11;
            this.loadingCircle1.RotationSpeed = 100;
            this.loadingCircle1.Size = new System.Drawing.Size(203, 51);
            this.loadingCircle1.SpokeThickness = 2;
            this.loadingCircle1.StylePreset = global::GraphObject.LoadingCircle.StylePresets.MacOSX;
            this.loadingCircle1.TabIndex = 41;
            this.loadingCircle1.Text = "loadingCircle1";
            this.loadingCircle1.UseWaitCursor = true;
            this.loadingCircle1.Visible = false;
            // 
            // picSaveAndBack
            // 
            this.picSaveAndBack.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.picSaveAndBack.BackColor = System.Drawing.SystemColors.GradientInactiveCaption;
            this.picSaveAndBack.Image = ((System.Drawing.Image)(resources.GetObject("picSaveAndBack.Image")));
            this.picSaveAndBack.Location = new System.Drawing.Point(688, 3);
            this.picSaveAndBack.Name = "picSaveAndBack";
            this.picSaveAndBack.Size = new System.Drawing.Size(19, 19);
            this.picSaveAndBack.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picSaveAndBack.TabIndex = 42;
            this.picSaveAndBack.TabStop = false;
            this.picSaveAndBack.Click += new System.EventHandler(this.mSaveAndBack_Click);
            // 
            // PackMageDesign
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(760, 396);
            this.Controls.Add(this.picSaveAndBack);
            this.Controls.Add(this.loadingCircle1);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.menuStrip);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "PackMageDesign";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "盒型设计";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.ContentPanel.PerformLayout();
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picDesign)).EndInit();
            this.toolStripEdit.ResumeLayout(false);
            this.toolStripEdit.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picSaveAndBack)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
