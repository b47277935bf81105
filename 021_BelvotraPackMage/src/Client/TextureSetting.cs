/*
 * A Windows Forms window, kept as one shared instance, that holds a vector drawing, a set of
 * bitmaps with their operations, a list of plane surfaces, and the zoom, drag and selection state
 * for them. The Singleton getter builds the window on demand and builds a new one once the old one
 * is disposed, passing the old window's shareTextureSetting on to it. The constructor connects
 * mouse and key handlers to the picture box and the form, and keeps the loading indicator centred
 * whenever the form is resized. init() puts the per-drawing collections and view state back to
 * their starting values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Drawing.Imaging;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;
namespace Belvotra.PackMage.Client
{
    public partial class TextureSetting : Form
    {
        private const float _minW = 20f;
        private const float _maxW = 10000f;
        //贴图窗体句柄
        private BmpControl _bmpControl;
        public Action<object> delegateSendControl;
        public static TextureSetting Singleton
        {
            get
            {
                // A new window is created on first use and again after the previous one has been
                // closed and disposed, so callers never get a disposed form back. The new one keeps
                // the box data the box editor handed to the first one.
                if (_Singleton == null || _Singleton.IsDisposed)
                {
                    // On the very first call _Singleton is null, so share is null. Only after a
                    // window has been disposed is there an old value to copy.
                    DrawData share = _Singleton == null ? null : _Singleton.shareTextureSetting;
                    _Singleton = new TextureSetting();
                    // This is set after the constructor has finished, so InitializeComponent and
                    // the constructor never see the shared data.
                    _Singleton.shareTextureSetting = share;
                }
                return TextureSetting._Singleton;
            }
        }
        /// <summary>
        /// Backing field; in this code only the Singleton getter reads or replaces it.
        /// </summary>
        private static TextureSetting _Singleton;
        //贴图设置
        public Common.DrawData shareTextureSetting;
        #region TextureSetting字段定义
        PointF _startPos = new PointF(0, 0);
        PointF _endPos = new PointF(0, 0);
        PointF _startZoomPos = new PointF(0, 0);
        PointF _endZoomPos = new PointF(0, 0);
        MyMetafile _metafile;
        List<MyBitmapOp> _bmpOp = new List<MyBitmapOp>();
        List<Bitmap> _bmps = new List<Bitmap>();
        public List<SPlane> _surface = new List<SPlane>();
        List<int> _plist = new List<int>();
        List<int> _bleedDrawList = new List<int>();
        List<int> _bleedIndexList = new List<int>();
        /// <summary>
        /// A value of -1 means no item is being dragged. init sets it back to -1.
        /// </summary>
        int _itemDragI = -1;
        /// <summary>
        /// A value of -1 means nothing is selected. It is reset the same way as _itemDragI.
        /// </summary>
        int _itemSelectI = -1;
        bool _isDrag = false;
        bool _seeName = false;
        /// <summary>
        /// Backing value for Zoom. init sets it to 1 while setting _zoomer to 100, so when
        /// resetting, keep the two in step.
        /// </summary>
        private float _zoom = 1;
        public int _zoomer = 100;
        PointF _centerP = new PointF(0, 0);
        PointF _mMouseMove = new PointF(0, 0);
        #endregion

        MouseMode _nowMouseMode = MouseMode.None;

        private float Zoom
        {
            get { return _zoom; }
            set
            {
                // Clamps to the range 0.01 to 30. For example, 45 becomes 30, 0 and -2 become
                // 0.01, and 2.5 is kept as is. A value of exactly 30 takes the first branch and
                // exactly 0.01 takes the second, giving the same result.
                if (value >= 30)
                    _zoom = 30;
                else if (value <= 0.01f)
                    _zoom = 0.01f;
                else
                    _zoom = value;
            }
        }//缩放

        private ToolPanel _tp;
        ShareSaveBox _shareSaveBox = new ShareSaveBox();
        // 多语言变量************************************************
        Field msgNoGraph = "缺少相应的矢量图信息！";
        Field msgTooSmall = "由于所加载图片最短边小于最小标准值，程序将自动作出调整";
        Field msgTooBig = "由于所加载图片最长边大于最大标准值，程序将自动作出调整";
        Field msgImport = "请导入图像！";
        Field msgChooseLayer = "请先选择图层。";
        Field msgNotExist = "盒型文件不存在，请检查存储路径。";
        Field msgNotExist2 = "图像文件不存在，请检查存储路径。";
        Field msgSelect = "请选择保存的项目：";
        Field msgSaveBox = "保存盒型文件";
        Field msgSavePicture = "保存贴图";
        Field msgFail = "读取失败！可能是配置文件无效或者相关的资源不存在/无权限！";
        Field msgDone = "贴图完成！";
        Field msgLower = "较差材质";
        Field msgNormal = "中等材质";
        Field msgHigh = "高清材质";
        Field msgBackground = "背景色";
            Field msgDefault = "线条颜色";
        Field msgSelected = "选中的颜色";
        Field msgHollow = "镂空线框颜色";
        Field msgBleed = "文字框颜色";
        Field msgCanLoad = "可导入";
        Field msgCanNotLoad = "不可导入";
        Field msgIsUsing = "文件被占用！";
        Field msgFaildPdf = "PDF读取出错！请关闭软件并“以管理员身份运行”本软件。";
        //*****************************************
        public Action ToEditBoxForm;
        public static Action ToManualLayout;
        Thread _runThread1;
        Thread _runThread2;
        Action Open3D;
        PointF _mStartPos = PointF.Empty;
        PointF _mEndPos = PointF.Empty;
        float _band = 5.00001f;
        float _penW = 0.001f;
        bool _bIsIsocon = false;
        PointF _startPosCorrect = PointF.Empty;
        bool _bModifyDrawList = true;
        bool _bCheckBoxCut = false;
        PointF _tempXF = new PointF(0, 0);

        
        public Color ColorLine = Color.Blue;
        public Color ColorSelect = Color.Red;
        public Color ColorHole = Color.Green;
        /// <summary>
        /// An alpha of 100 out of 255 makes this fill partly transparent, so whatever is drawn
        /// underneath stays visible.
        /// </summary>
        public Brush BrushBleedIn = new SolidBrush(Color.FromArgb(100, 200, 200, 255));

        int _imageIndex = -1;
        BoxList boxListFrom = new BoxList();
        SurfaceList surfaceList = new SurfaceList();
        PicList picList = new PicList();
        NewBleed _nb = new NewBleed();
        bool _runThread1ing = false;
        /// <summary>
        /// Kept as Func delegates rather than strings, so the text is built each time it is called
        /// and another function can be assigned to replace it.
        /// </summary>
        public Func<string> MsgNoPDF = () => "此盒型不支持PDF导出！请导出到其他格式。";
        public Func<string> MsgMustBuyEditbox = () => "需要购买调参权限使用完整功能！";
        int fileName = 0;
        int _errorCode = 0;

        private System.ComponentModel.IContainer components = null;
        private PictureBox picTextureSetting;
        private ImageList imageListPic;
        private ContextMenuStrip contextMenuLVPic;
        private ToolStripMenuItem ImportToolStripMenuItem;
        private ToolStripMenuItem DeleteToolStripMenuItem;
        private ToolStripMenuItem TopToolStripMenuItem;
        private ToolStripMenuItem BottomToolStripMenuItem;
        private ToolStripMenuItem UpToolStripMenuItem;
        private ToolStripMenuItem DownToolStripMenuItem;
        private ToolStrip toolStrip1;
        private ToolStripContainer toolStripContainer1;
        private ToolStripButton btnLoad;
        private ToolStripButton btnSave;
        private ToolStripButton btnRes;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton btnSurfaceList;
        private ToolStripButton btnPicList;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton btnZoomLikeBox;
        private ToolStripButton btnReset;
        private ToolStripButton btnCut;
        private ToolStripButton btnImport;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel labelState;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripButton btnTurnL;
        private ToolStripButton btnTurnR;
        private ToolStripButton btnX;
        private ToolStripButton btnY;
        private ToolStripButton btnBoxList;
        private ToolStripComboBox droTexturePX;
        private ToolStripButton btn3D;
        private ToolStripButton btnEditBox;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton btnManualLayout;
        private GraphObject.LoadingCircle loadingCircle1;
        private PictureBox picClose;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripLabel toolStripSeparator4;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripSeparator8;
        private ToolStripLabel toolStripSeparator7;
        private ToolStripButton mBackgroundColor;
        private ToolStripButton btnBleed;
        private ToolStripLabel toolStripLabel2;

        public TextureSetting()
        {
            InitializeComponent();
            // The picture box itself receives the mouse events. Key events are attached to the
            // form in the next lines.
            picTextureSetting.MouseDown += pic_MouseDown;
            picTextureSetting.MouseUp += pic_MouseUp;
            picTextureSetting.MouseMove += pic_MouseMove;
            this.KeyDown += TextureSetting_KeyDown;
            this.KeyUp += TextureSetting_KeyUp;
            this.SizeChanged += (a, b) =>
            {
                // Centres the indicator horizontally. For example, a form 800 wide and a circle
                // 100 wide give Left = 350.
                loadingCircle1.Left = (this.Width - loadingCircle1.Width) / 2;
                // Top is measured inside the parent control, so the parent's offset is subtracted
                // from the form-centred value. For example, height 600, circle 100 and parent Top
                // 25 give 250 - 25 = 225.
                loadingCircle1.Top = (this.Height - loadingCircle1.Height) / 2 - loadingCircle1.Parent.Top;
            };
            btnBleed.Click += btnBleed_Click;
        }

        /// <summary>
        /// Puts new list instances in place rather than emptying the old ones. Any reference taken
        /// earlier, such as one to the public _surface, still points to the old contents.
        /// </summary>
        private void init()
        {
            _metafile = new MyMetafile();
            _bmpOp = new List<MyBitmapOp>();
            _bmps = new List<Bitmap>();
            _surface = new List<SPlane>();
            _plist = new List<int>();
            _itemDragI = -1;
            _itemSelectI = -1;
            // Writes the backing field directly, skipping the Zoom setter. That is fine here
            // because 1 is inside the clamped range.
            _zoom = 1;
            _zoomer = 100;
            _mMouseMove = new PointF(0, 0);
            _tempXF = new PointF(0, 0);
            _bleedDrawList = new List<int>();
            _bleedIndexList = new List<int>();
            // _nb is kept and cleared in place, unlike the lists above, which are replaced.
            _nb.Clear();
        }
    }
}
