/*
 * Shows a set of drawing parts (straight lines, arcs, polylines, Bezier curves and ellipses) in a
 * PictureBox with pan and zoom, and lets the user pick parts and file the picks under colour tags.
 * Part geometry stays in model coordinates. ZoomPoint maps it to the screen through _zoom, the pan
 * offset _middleP and the control centre _centerP, and NotZoomPoint maps mouse positions back. The
 * constructor attaches base handlers for panning, zoom reset and plain drawing. Turning CtrlButton
 * on adds a second group for click picking, box selection and snap markers kept in _showCatch.
 * Picks collect in _pickedList, and SaveSelect commits them to DicLine under the current TagColor.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// Selection state is shared by two handler sets: the base set the constructor attaches, and
    /// the selection-mode set that CtrlEvent attaches and SubEvent removes.
    /// </summary>
    public class OutputDesign : PictureBox
    {
        #region 变量
        /// <summary>
        /// These working points hold screen (zoomed) positions, not model coordinates:
        /// Crtl_MouseDown sets _stp and _edp straight from the mouse location. Panning and
        /// ZoomChange turn each non-empty one into model space and back, so it stays over the same
        /// geometry. IsEmpty marks an unset point.
        /// </summary>
        AttractPoint _ctp = new AttractPoint { IsEmpty = true }; //记录下圆心点
        AttractPoint _stp = new AttractPoint { IsEmpty = true }; //起始点
        AttractPoint _edp = new AttractPoint { IsEmpty = true }; //终点
        /// <summary>
        /// ZoomChange and ResetZoom multiply and divide this by _zoom alongside the working points,
        /// so it follows the view scale. SubEvent and OnEscPart put it back to 1.
        /// </summary>
        private float _arcR = 1F; //半径

        private bool _isLargeArc = false; //是否大圆弧 给判断圆弧类型用的

        /// <summary>
        /// Like _stp and _edp these are screen positions that are converted on pan and zoom. In the
        /// code here they are only converted and cleared.
        /// </summary>
        private AttractPoint _tstp = new AttractPoint { IsEmpty = true }; //保存全选的起始点
        private AttractPoint _tedp = new AttractPoint { IsEmpty = true }; //保存全选的终点
        /// <summary>
        /// Where the current middle-button drag began and where it is now, both in screen pixels.
        /// PicDesign_MouseUp resets both to empty.
        /// </summary>
        private PointF _mStp = PointF.Empty; //平移控制 起始点
        private PointF _mEdp = PointF.Empty; //平移控制 终点

        /// <summary>
        /// Pick and snap tolerance in screen pixels. Distance tests compare against it after
        /// mapping geometry to the screen, so the tolerance on screen does not change with zoom.
        /// </summary>
        private float _band = 5;
        /// <summary>
        /// Zoom step counter. ZoomChange moves it by 3 and sets _zoom to the cube of _zoomer/100,
        /// so 100 means scale 1.
        /// </summary>
        public int _zoomer = 100; //记录缩放级别
        private float _zoom = 1; //缩放级别后的倍速
        /// <summary>
        /// Pan offset in model units, added to a point before scaling around _centerP. _tMiddleP
        /// keeps the offset as it stood when the last middle drag ended, so each drag adds its
        /// movement to that base rather than to the running value.
        /// </summary>
        private PointF _middleP = PointF.Empty; //全局平移量
        private PointF _tMiddleP = PointF.Empty; //临时全局平移量，用于缩放中转
        //设计绘制上的一些变量

        public PointF _centerP = PointF.Empty; //中心点绘制定位线用
        /// <summary>
        /// Last mouse position in screen pixels. PicDesign_MouseMove refreshes it on every move,
        /// and the snap and box-selection handlers read it.
        /// </summary>
        private PointF _mouseP = PointF.Empty;
        #region 基础工具状态控制

        /// <summary>
        /// Set from outside through IsCtrl. While true, clicking a part that is already picked
        /// removes it, and box selection gathers hits into _tPickedList to be toggled on release.
        /// While false, a click only adds.
        /// </summary>
        private bool _isCtrl = false; //真为Ctrl按下，可以选择多条，假为Ctrl抬起，选择替换的方式
        private bool _CtrlButton = false; //选择模式开关
        private PointF _tmovP = PointF.Empty;
        private PointF _cmovP = PointF.Empty;
        private IContainer components = null;
        public float Band
        {
            get { return _band; }
            set { _band = value; }
        }
        /// <summary>
        /// Band converted to model units; for example, Band 5 at zoom 2 gives 2.5.
        /// </summary>
        private float _zBand
        {
            get
            {
                return Band/_zoom;
            }
        }
        /// <summary>
        /// Scale factor from model to screen. The setter clamps it to the range 0.01 to 1000, so
        /// 2000 is stored as 1000 and 0.001 as 0.01.
        /// </summary>
        public float Zoom
        {
            get { return _zoom; }
            set
            {
                if (value >= 1000)
                {
                    _zoom = 1000; 
                }
                else if (value <= 0.01)
                {
                    _zoom = 0.01F;
                }
                else
                {
                    _zoom = value;
                }
            }
        }

        private DesignTool tool = DesignTool.None;
        /// <summary>
        /// Current tool as DesignTool flags. ZoomChange, ResetZoom and panning test it with HasFlag
        /// to decide whether to rescale the working points and _arcR.
        /// </summary>
        private DesignTool _tool
        {
            get { return tool; }
            set
            {
                tool = value;
            }
        }

        /// <summary>
        /// 选择模式开关，打开进入选择状态，关闭退出
        /// </summary>
        public bool CtrlButton
        {
            get { return _CtrlButton; }
            set
            {
                // Returning early on an unchanged value stops a repeated assignment from clearing
                // the picks and re-subscribing handlers.
                if (_CtrlButton == value) return;
                _CtrlButton = value;
                // _CtrlButton is assigned before OnEscPart so that its ResetEvent call sees
                // selection mode and runs CtrlEvent. Turning the mode off instead detaches the
                // selection handlers through SubEvent and leaves _pickedList as it was.
                if (_CtrlButton)
                {
                    _tool = DesignTool.Control;
                    OnEscPart();
                }
                else
                {
                    _tool = DesignTool.None;
                    SubEvent();
                }
            }
        }

        /// <summary>
        /// Ctrl键是否按下
        /// </summary>
        public bool IsCtrl
        {
            get { return _isCtrl; }
            set
            {
                _isCtrl = value;
                Invalidate();
            }
        }

        /// <summary>
        /// 中心点
        /// </summary>
        public PointF CenterP
        {
            get { return _centerP; }
        }

        //Part 控制部分
        private AttractPoint _attractP = new AttractPoint { IsEmpty = true }; //记录下抓取点，

        //要区分开来，一个是画面点，一个是坐标点
        private Dictionary<int, Parts> _partsList = new Dictionary<int, Parts>(); //控制部分
        /// <summary>
        /// Keys of the parts currently picked, in pick order, which Ctrl_Paint draws in
        /// ColorSelect. Keys that are not in _partsList are skipped when drawing.
        /// </summary>
        private List<int> _pickedList = new List<int>(); //临时选择了的零件
        /// <summary>
        /// Hits from a Ctrl box drag, held apart from _pickedList until the button is released or
        /// the mouse leaves, then toggled into it.
        /// </summary>
        private List<int> _tPickedList = new List<int>(); //临时选择了的零件

        #endregion 绘制部分零件的控制状态
        //存储抓取显示的线条
        private ConcurrentDictionary<string, ShowCatch> _showCatch =
            new ConcurrentDictionary<string, ShowCatch>();

        #endregion

        #region 颜色控制

        private string _TagColor = ""; //选择那个颜色
        public string TagColor
        {
            get
            {
                return _TagColor;
            }
            set
            {
                // Switching the tag loads a copy of that tag's saved key list into _pickedList, so
                // later pick edits do not change DicLine until SaveSelect runs. An unknown tag
                // clears the current list object instead, and that object is the caller's own list
                // if SelectSome supplied it.
                _TagColor = value;
                //加载区域选择
                if (DicLine.ContainsKey(_TagColor))
                {
                    _pickedList = DicLine[_TagColor].ToList();
                }
                else
                {
                    _pickedList.Clear();
                }
                //赋值显示的颜色
                if (DicColor.ContainsKey(_TagColor))
                {
                    // The selection colour follows the tag's DicColor entry, or yellow when the
                    // tag has none.
                    ColorSelect = DicColor[_TagColor];
                }
                else
                {
                    ColorSelect = Color.Yellow;
                }
                //刷新
                Invalidate();
            }
        }//选中的形状颜色，可以转成某种标识
        //----起始点、终点点
        public Dictionary<string, Color> DicColor = new Dictionary<string, Color>(); //单件颜色设置
        /// <summary>
        /// Maps each tag to the part keys saved under it. SaveSelect removes the keys it saves from
        /// every other tag. DicColor gives each tag its drawing colour.
        /// </summary>
        public Dictionary<string, List<int>> DicLine = new Dictionary<string, List<int>>(); //单件形状设置

        //颜色默认设置
        public Color ColorCoordinate = Color.White;
        public Color ColorDrawSign = Color.Green;
        public Color ColorSelect = Color.Yellow;
        public Color ColorCover = Color.Purple;
        public Color ColorRightHandHelix = Color.Yellow;
        public Brush ColorString = Brushes.Yellow;
        /// <summary>
        /// Colour for temporary Ctrl box hits; Ctrl_Paint draws these after the normal picks.
        /// </summary>
        public Color ColorSelect2 = Color.White; //选择形状的二次标记颜色
        public Color ColorProcess = Color.LightBlue; //特殊工艺
        public Color ColorCatchPt = Color.Yellow; //抓取点颜色
        public Color ColorAuxiliary = Color.Blue; //非形状绘制用的辅助颜色
        public Color ColorDef = Color.LightGray; //非形状绘制用的辅助颜色

        #endregion

        #region Ctrl 图形处理部分
        public OutputDesign()
        {
            InitializeComponent();
            // Because these handlers are subscribed before any selection-mode handler, they run
            // first on each event. PicDesign_MouseMove refreshes _mouseP before the catch and box
            // handlers read it, and PicDesign_Paint draws before Ctrl_Paint and
            // CatchTargetPoint_Paint paint over it.
            SizeChanged += PicDesign_SizeChanged; //控件大小变更触发的计算
            MouseMove += PicDesign_MouseMove; //控件范围内的鼠标移动
            MouseDown += PicDesign_MouseDown; //鼠标按下处理事件
            MouseUp += PicDesign_MouseUp; //鼠标松开事件
            Paint += PicDesign_Paint; //描画控制
        }
        #region 辅助工具
        /// <summary>
        /// 按编号返回颜色
        /// </summary>
        /// <returns></returns>
        Color lineColor(string key)
        {
     
            // While a tag is being edited (TagColor not blank) every key gets ColorDef. Otherwise
            // the tag's colour is looked up directly by key.
            if (!string.IsNullOrWhiteSpace(_TagColor))
            {
                return ColorDef;
            }
            return DicColor.ContainsKey(key) ? DicColor[key] : ColorDef;
        }
        /// <summary>
        /// 按形状查询颜色
        /// </summary>
        /// <returns></returns>
        Color lineColor2(int idx)
        {
            // While a tag is being edited, every unpicked part is drawn in ColorDef, so only the
            // picks, painted in ColorSelect by Ctrl_Paint, stand out.
            if (!string.IsNullOrWhiteSpace(_TagColor))
            {
                return ColorDef;
            }
            // Scans the tags in dictionary enumeration order and uses the first one whose list
            // holds idx. A part under no tag, or under a tag with no colour, falls back to
            // ColorDef.
            foreach (var item in DicLine)
            {
                if (item.Value.Contains(idx))
                {
                    return DicColor.ContainsKey(item.Key) ? DicColor[item.Key] : ColorDef;
                }
            }
            return ColorDef;
        }
 
        /// <summary>
        /// 设置左右键的状态
        /// </summary>
        void SetEnableLA()
        {
        }
        /// <summary>
        /// 保存选择的区域
        /// </summary>
        public void SaveSelect()
        {
            // Stores a copy of the picks under the current tag, replacing any earlier list for
            // that tag.
            if (DicLine.ContainsKey(_TagColor))
                DicLine[_TagColor] = _pickedList.ToList();
            else
                DicLine.Add(_TagColor, _pickedList.ToList());
            //2018/07/08 [单个零件多种颜色问题]  
            //注意颜色不能变更，变更了就是颜色三变了，只要是单件名称重复就认为是同一个零件
            var names = DicLine.Keys.ToList();
            // The same keys are then removed from every other tag, so each saved part keeps only
            // this tag. Example: with DicLine {A:[1,2], B:[3]}, TagColor B and picks [2,3], the
            // result is B:[2,3] and A:[1]. The HashSet makes each membership check constant time.
            var setB = new HashSet<int>(_pickedList); // 查找性能优化O(N^2) ->O(N)

            for (int i = 0; i < names.Count; i++)
            {
                if (names[i] == _TagColor) continue;
                DicLine[names[i]].RemoveAll(x => setB.Contains(x));
            }
            // Clearing the picks afterwards makes HadSaved report true until something new is
            // picked.
            _pickedList.Clear();

        }
        /// <summary>
        /// 是否保存选择图形.没保存为false
        /// </summary>
        public bool HadSaved()
        {
            // True when there are no pending picks. This holds right after SaveSelect, and also
            // when nothing has been picked at all.
            return _pickedList.Count == 0;
        }
        /// <summary>
        /// 选实线
        /// </summary>
        public void SelectSolid()
        {
            // Replaces the current picks with every part whose Attribute is Solid, in _partsList
            // order.
            _pickedList.Clear();
            foreach (var item in _partsList)
            {
                if (item.Value.Attribute == LineAttribute.Solid)
                    _pickedList.Add(item.Key);
            }
            Invalidate();
        }
        /// <summary>
        /// 选中虚线
        /// </summary>
        public void SelectDash()
        {
            // Same as SelectSolid, but for parts whose Attribute is Dash.
            _pickedList.Clear();
            foreach (var item in _partsList)
            {
                if (item.Value.Attribute == LineAttribute.Dash)
                    _pickedList.Add(item.Key);
            }
            Invalidate();
        }
        #endregion
        #region 基本操作
        ///<summary>
        /// 当空间大小改变触发的重算机制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PicDesign_SizeChanged(object sender, EventArgs e)
            //当空间大小改变时，触发的重计算机制
        {
            // Integer division: a width of 301 puts the centre at 150. ZoomPoint scales around
            // this centre, so resizing shifts zoomed content. At _zoom 1 the centre cancels out
            // and has no effect.
            _centerP = new PointF(Width / 2, Height / 2); //中心点
            Invalidate();
        }

        /// <summary>
        /// 移动鼠标
        /// </summary>
        private void PicDesign_MouseMove(object sender, MouseEventArgs e)
        {
            // This runs before the selection-mode move handlers, which are attached later, so they
            // read the current position.
            _mouseP = e.Location;
            switch (e.Button)
            {
                case MouseButtons.Middle: //中间键查阅全图的
                    //大幅度降低绘图的开销 2017/08/08  优点：开销小，缺点：绘图时，应该模拟到当前缩放比例中去，基于大小缩放点的变革
                    //测量绘图前的中间点
                    var gtp = PointF.Empty;
                    var gtp1 = PointF.Empty;
                    var gtp2 = PointF.Empty;
                    var gtp3 = PointF.Empty;
                    var gtp4 = PointF.Empty;
                    // Before the pan offset changes, each non-empty working point is turned into
                    // model coordinates so it can be mapped back afterwards. This step is skipped
                    // when _tool's flags all lie within ArcStep2, ArcStep3 and ArcStep4.
                    if (! ((DesignTool.ArcStep2 | DesignTool.ArcStep3 | DesignTool.ArcStep4)
                                    .HasFlag(_tool)))
                    {
                        if (!_stp.IsEmpty)
                            gtp = NotZoomPoint(_stp);
                        if (!_ctp.IsEmpty)
                            gtp1 = NotZoomPoint(_ctp);
                        if (!_edp.IsEmpty)
                            gtp2 = NotZoomPoint(_edp);
                        if (!_tstp.IsEmpty)
                            gtp3 = NotZoomPoint(_tstp);
                        if (!_tedp.IsEmpty)
                            gtp4 = NotZoomPoint(_tedp);
                    }
                    _mEdp = e.Location;
                    // The drag distance is divided by _zoom because _middleP is in model units and
                    // is scaled again on display. Example: at zoom 2, a 40 px drag adds 20 to
                    // _middleP.X, and ZoomPoint turns that back into 40 px, so the drawing follows
                    // the cursor exactly.
                    _middleP.X = _tMiddleP.X + (_mEdp.X - _mStp.X) / _zoom;
                    _middleP.Y = _tMiddleP.Y + (_mEdp.Y - _mStp.Y) / _zoom;
                    // Maps the saved model positions back to the screen under the new offset.
                    if (!((DesignTool.ArcStep2 | DesignTool.ArcStep3 | DesignTool.ArcStep4)
                                    .HasFlag(_tool)))
                    {
                        if (!_stp.IsEmpty)
                            _stp = ZoomPoint(gtp);
                        if (!_ctp.IsEmpty)
                            _ctp = ZoomPoint(gtp1);
                        if (!_edp.IsEmpty)
                            _edp = ZoomPoint(gtp2);
                        if (!_tstp.IsEmpty)
                            _tstp = ZoomPoint(gtp3);
                        if (!_tedp.IsEmpty)
                            _tedp = ZoomPoint(gtp4);
                    }
                    Invalidate();
                    break;
            }
        }
        /// <summary>
        /// 按下鼠标
        /// 缩放控制
        /// </summary>
        private void PicDesign_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Middle: //中间键查阅全图的

                    // Start and current position both begin at the press point, so the first move
                    // makes no jump. The snap handlers are detached for the length of the pan.
                    _mStp = _mEdp = e.Location;
                    SubCatchTargetPointEvent();
                    break;

                case MouseButtons.Right:
                    //右键重置缩放
                    ResetZoom();
                    break;
            }
        }
        private void PicDesign_MouseUp(object sender, MouseEventArgs e)
        {
            Focus();
            switch (e.Button)
            {
                case MouseButtons.Left:

                    break;

                case MouseButtons.Middle: //中间键查阅全图的
                    // The finished offset becomes the base for the next drag.
                    _tMiddleP = _middleP; //记录下平移量
                    _mStp = _mEdp = PointF.Empty;
                    // In selection mode, this re-attaches the snap handlers that were detached on
                    // the middle press.
                    switch (_tool)
                    {
                        case DesignTool.Control:
                            CatchTargetPointEvent();
                            break;

                    }
                    break;

            }
        }
        private void PicDesign_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                e.Graphics.CompositingQuality = CompositingQuality.HighSpeed;

                foreach (var item in _partsList)
                {

                    // In selection mode picked parts are skipped here and drawn in the selection
                    // colour by Ctrl_Paint, which is attached after this handler and so paints over it.
                    if (_CtrlButton && _pickedList.Contains(item.Key)) continue;
                    // Each part kind has its own DrawParts routine. Every routine gets ZoomPoint
                    // to map model points to the screen, and arcs also get _zoom to scale their
                    // radius. Parts of any other kind are not drawn.
                    switch (item.Value.PartsKind)
                    {
                        case Kind.LineSLine:
                            DrawParts.DrawLine(e.Graphics, item.Value, lineColor2(item.Key), (pt => ZoomPoint(pt)));
                            break;

                        case Kind.LineSArc:
                            DrawParts.DrawArc(e.Graphics, item.Value, lineColor2(item.Key), _zoom, (pt => ZoomPoint(pt)));
                            break;

                        case Kind.LineMLine:
                            DrawParts.DrawPolyline(e.Graphics, item.Value, lineColor2(item.Key), (pt => ZoomPoint(pt)));
                            break;

                        case Kind.LineCurve:
                            DrawParts.DrawBezier(e.Graphics, item.Value, lineColor2(item.Key), (pt => ZoomPoint(pt)));
                            break;
                        case Kind.LineEllipse:
                            DrawParts.DrawEllipse(e.Graphics, item.Value, lineColor2(item.Key), (pt => ZoomPoint(pt)));
                            break;


                    }
                }
            }
            catch
            {
            }

        }

        #endregion

        #region 绘制编辑形状的GDI画面工具

        /// <summary>
        /// 外部用的Ctrl或非Ctrl模式
        /// </summary>
        private void SubEvent()
        {

            // Clears selection mode's interactive state: it empties all working points, resets
            // _arcR, then detaches the selection handlers. Removing a handler that is not
            // subscribed has no effect, so this can run in any state.
            Cursor = Cursors.Default;
            _tedp.IsEmpty = true;
            _tstp.IsEmpty = true;
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;
            _arcR = 1;
            Invalidate();
            SubCatchTargetPointEvent();
            MouseDown -= Crtl_MouseDown;
            MouseMove -= Ctrl_MouseMove;
            MouseUp -= Crtl_MouseUp;
            MouseLeave -= Ctrl_MouseLeave;
            Paint -= Ctrl_Paint;
        }
        private void SubCatchTargetPointEvent()
        {
            // Detaches snap tracking and marker painting. Markers already in _showCatch stay
            // stored but are not painted.
            MouseMove -= Catch_MouseMove;
            Paint -= CatchTargetPoint_Paint;
        }
        /// <summary>
        /// 进入绘制模式
        /// </summary>
        private void CtrlEvent()
        {
            // SubEvent removes any existing subscriptions first, so the additions below never
            // subscribe a handler twice. Ctrl_Paint is added before CatchTargetPoint_Paint, so
            // snap markers paint above the picks.
            _tool = DesignTool.Control;
            SubEvent();
            MouseDown += Crtl_MouseDown;
            MouseMove += Ctrl_MouseMove;
            MouseUp += Crtl_MouseUp;
            MouseLeave += Ctrl_MouseLeave;
            Paint += Ctrl_Paint;
            CatchTargetPointEvent();
        }
        /// <summary>
        /// 捕捉事件
        /// </summary>
        private void CatchTargetPointEvent()
        {
            // Removing before adding means repeated calls do not stack duplicate subscriptions.
            SubCatchTargetPointEvent();
            //竞争性被遮挡的画面
            MouseMove += Catch_MouseMove;
            Paint += CatchTargetPoint_Paint;
        }
 
        /// <summary>
        /// 用于在外面指令控件状态重定义
        /// </summary>
        public void CatchTargetPointPaintEvent()
        {
            // Removing and re-adding moves the handler to the end of the Paint invocation list.
            // Snap markers then paint after, and over, any Paint handler attached since.
            Paint -= CatchTargetPoint_Paint;
            Paint += CatchTargetPoint_Paint;
        }
          //捕捉随机抓一条线段  线的选择处理部分
        private void Crtl_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button picks.
            if (e.Button != MouseButtons.Left) return;
            Action fup = null;
            //选择线的距离判断
            var curP = _mouseP;
            if (e != null)
                curP = e.Location;
            //以zoom来控制抓取范围
            float zearth = (_band * 0.414f);
            float zearth1 = _band;
            float zdist = 0;
            //用相对距离判断单选的线 取最近那个
            foreach (var item in _partsList)
            {
                switch (item.Value.PartsKind)
                {
                    case Kind.LineSLine:
                        if (_band > (zdist = MouseControls.CatchLineDist(
                             ZoomPoint(item.Value.Stp),ZoomPoint(item.Value.Edp), curP, _band)))
                        {
                            if (zdist < zearth1)
                            {
                                zearth1 = zdist;
                                int tkey = item.Key;
                                // The pick is wrapped in a delegate and runs only after the loop,
                                // once the nearest part is known. An unpicked part is added. A
                                // picked part is removed only while Ctrl is held; without Ctrl,
                                // clicking it again leaves it picked.
                                fup = delegate
                                {

                                    if (!_pickedList.Contains(tkey))
                                        _pickedList.Add(tkey);
                                    else
                                    {
                                        if (_isCtrl)
                                            _pickedList.Remove(tkey);
                                    }

                                };

                            }
                        }
                        break;
                    case Kind.LineSArc:

                        // The arc radius is multiplied by _zoom to match the zoomed centre and end
                        // points passed alongside it.
                        if (_band > (zdist = MouseControls.CatchSLArcDist(
                            ZoomPoint(item.Value.Edp), ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Ctp), curP, item.Value.IsLagArc, item.Value.R * _zoom, _band)))
                        {
                            if (zdist < zearth1)
                            {
                                zearth1 = zdist;
                                int tkey = item.Key;

                                fup = delegate
                                {
                                    if (!_pickedList.Contains(tkey))
                                        _pickedList.Add(tkey);
                                    else
                                    {
                                        if (_isCtrl)
                                            _pickedList.Remove(tkey);
                                    }

                                };
                            }
                        }
                        break;
                    case Kind.LineMLine:
                    case Kind.LineEllipse:
                    case Kind.LineCurve:
                        // Polylines, ellipses and curves are tested segment by segment along their
                        // Points. A part with fewer than two points has no segment and cannot be
                        // hit here.
                        var al = item.Value.Points.ToList();
                        for (int i = 1; i < al.Count; i++)
                        {

                            #region 线段控制


                            if (_band > (zdist = MouseControls.CatchLineDist(
                                ZoomPoint(al[i - 1]), ZoomPoint(al[i]), curP, _band)))
                            {
                                if (zdist < zearth1)
                                {
                                    zearth1 = zdist;
                                    int tkey = item.Key;
                                    var tp1 = al[i - 1];
                                    var tp2 = al[i];
                                    fup = delegate
                                    {

                                        if (!_pickedList.Contains(tkey))
                                        {
                                            _pickedList.Add(tkey);
                                        }
                                        else
                                        {
                                            if (_isCtrl)
                                                _pickedList.Remove(tkey);
                                        }

                                    };

                                }
                            }
                            #endregion

                        }
                        break;

                }
            }
            // A part was hit: apply the pick chosen for the nearest one.
            if (fup != null)
            {
                fup();
                SetEnableLA();
            }
            else//没有捕捉到线段的情况，就直接画选击框  //如果没有选中的线就触发画选择框
            {
                #region 没有捕捉到线段的情况，就直接画选击框

                // No part under the cursor starts a box selection. Snap markers are cleared and
                // snap tracking is detached while dragging. Both box corners start at the click
                // position, in screen pixels.
                _showCatch.Clear();
                this.MouseMove -= Ctrl_MouseMove;
                this.MouseMove -= Catch_MouseMove;
                this.MouseMove -= Intersect_MouseMove;
                this.MouseMove += Intersect_MouseMove;
                _edp = _stp = curP;
                SetEnableLA();
                #endregion
            }
        }

        /// <summary>
        /// 相交选择方式
        /// </summary>
        private void Intersect_MouseMove(object sender, MouseEventArgs e)
        { IntersectBox(ref _edp, _mouseP, _stp, _partsList, _isCtrl, _pickedList, _tPickedList, NotZoomPoint, SetEnableLA, Invalidate); }
        // 也供 PicDesign 使用：参数沿用字段名
        internal static void IntersectBox(ref AttractPoint _edp, PointF _mouseP, AttractPoint _stp, Dictionary<int, Parts> _partsList, bool _isCtrl, List<int> _pickedList, List<int> _tPickedList, Func<PointF, PointF> NotZoomPoint, Action SetEnableLA, Action Invalidate)
        {
            // _edp is passed by ref, so the moving corner written here updates the caller's field;
            // the corner follows the mouse.
            _edp = _mouseP;
            //检测线段和选择框是否相交，相交就作为选中
            try
            {
                foreach (var item in _partsList)
                {
                    PointF[] tpf = item.Value.Points;

                    // The box corners are mapped to model coordinates because part Points are
                    // stored unzoomed. Once a part is hit during a drag it stays in its list, even
                    // if the box later shrinks away from it.
                    if (MouseControls.IntersectLine(tpf, 
                        NotZoomPoint(_stp), NotZoomPoint(_edp)))
                    {
                        // With Ctrl held, hits go to _tPickedList, which is drawn in ColorSelect2
                        // and toggled into the picks on release. Without Ctrl, hits join
                        // _pickedList at once.
                        if (_isCtrl)
                        {
                            if (!_tPickedList.Contains(item.Key))
                                _tPickedList.Add(item.Key);
                        }
                        else
                        {
                            if (!_pickedList.Contains(item.Key))
                                _pickedList.Add(item.Key);
                        }

                    }


                }
            }
            catch (Exception ex)
            {
                // An exception ends the scan for this move, but the method still goes on to
                // repaint.
                Console.WriteLine("-->Intersect_MouseMove 线条:" + ex.Message);

            }
            SetEnableLA();
            Invalidate();

        }
        /// <summary>
        /// 不按下鼠标按键也触发此事件
        /// </summary>
        private void Ctrl_MouseMove(object sender, MouseEventArgs e)
        {

        }
        //Ctrl键模式下可选择多条线段
        private void Crtl_MouseUp(object sender, MouseEventArgs e)
        {
            // Each Ctrl box hit toggles: a part not yet picked is added, and a picked one is
            // removed. Example: picks [1,2] and box hits [2,3] give [1,3].
            if (_isCtrl)
            {
                //把本次操作选择的全部放在选择队列中欲批量操作，关于线条选择始终固定下来
                for (int i = 0; i < _tPickedList.Count; i++)
                {
                    if (!_pickedList.Contains(_tPickedList[i]))
                        _pickedList.Add(_tPickedList[i]);
                    else
                        _pickedList.Remove(_tPickedList[i]);
                }
                SetEnableLA();//考虑堆栈以后的处理优化,可能是连续交换
            }
            // Restores the selection-mode move handlers: the box handler is dropped, and the snap
            // and Ctrl handlers are removed before being re-added so neither is doubled.
            this.MouseMove -= Intersect_MouseMove;
            this.MouseMove -= Catch_MouseMove;
            this.MouseMove -= Ctrl_MouseMove;
            this.MouseMove += Catch_MouseMove;
            this.MouseMove += Ctrl_MouseMove;

            // Emptying _stp and _edp ends the box. The temporary hits are dropped once they have
            // been merged.
            _showCatch.Clear();
            _tPickedList.Clear();
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;
            Invalidate();
        }
        /// <summary>
        /// 鼠标离开窗口范围
        /// </summary>
        private void Ctrl_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control during a box drag finishes the drag the same way as releasing
            // the button, including the Ctrl toggle.
            if (_isCtrl)
            {
                //把本次操作选择的全部放在选择队列中欲批量操作，关于线条选择始终固定下来
                for (int i = 0; i < _tPickedList.Count; i++)
                {
                    if (!_pickedList.Contains(_tPickedList[i]))
                        _pickedList.Add(_tPickedList[i]);
                    else
                        _pickedList.Remove(_tPickedList[i]);
                }

            }
            this.MouseMove -= Intersect_MouseMove;
            this.MouseMove -= Catch_MouseMove;
            this.MouseMove -= Ctrl_MouseMove;
            this.MouseMove += Catch_MouseMove;
            this.MouseMove += Ctrl_MouseMove;


            _showCatch.Clear();
            _tPickedList.Clear();
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;
            Invalidate();
        }
        /// <summary>
        /// 形状集合的绘制方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Ctrl_Paint(object sender, PaintEventArgs e)
        {

 
            // These draw over PicDesign_Paint, which skipped the picked parts. A key no longer in
            // _partsList is skipped rather than looked up.
            for (int i = 0; i < _pickedList.Count; i++)
            {
                //线段被切割了，对这种情况要考虑

                if (!_partsList.ContainsKey(_pickedList[i])) continue;

                switch (_partsList[_pickedList[i]].PartsKind)
                {
                    case Kind.LineSLine:
                        
                        DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                        break;

                    case Kind.LineSArc:
                        DrawParts.DrawArc(e.Graphics, _partsList[_pickedList[i]], ColorSelect, _zoom, pt => ZoomPoint(pt));
                        // Picked arcs also get a yellow marker at their centre.
                        Belvotra.IxveLin.Common.TestClass.DrawPoint(e.Graphics,Pens.Yellow, ZoomPoint(_partsList[_pickedList[i]].Ctp));
                            break;

                    case Kind.LineMLine:
                        DrawParts.DrawPolyline(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            break;

                    case Kind.LineCurve:
                        DrawParts.DrawBezier(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            break;
                    case Kind.LineEllipse:
                        DrawParts.DrawEllipse(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                        break;

                }
            }
            // Temporary box hits are drawn after the picks, so a part in both lists shows in
            // ColorSelect2.
            for (int i = 0; i < _tPickedList.Count; i++)
            {
                //线段被切割了，对这种情况要考虑

                if (!_partsList.ContainsKey(_tPickedList[i])) continue;

                switch (_partsList[_tPickedList[i]].PartsKind)
                {
                    case Kind.LineSLine:
                        DrawParts.DrawLine(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, pt => ZoomPoint(pt));
                        break;

                    case Kind.LineSArc:
                        DrawParts.DrawArc(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, _zoom, pt => ZoomPoint(pt));
                            break;

                    case Kind.LineMLine:
                        DrawParts.DrawPolyline(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2,pt=> ZoomPoint(pt));
                            break;

                    case Kind.LineCurve:
                        DrawParts.DrawBezier(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, pt => ZoomPoint(pt));
                        break;
                    case Kind.LineEllipse:
                        DrawParts.DrawEllipse(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, pt => ZoomPoint(pt));
                        break;

                }
            }
            // The red selection box is drawn between the two screen corners only while IsEquals
            // reports them as different.
            if (!SpecialPointStaticClasses.IsEquals(_stp, _edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);//绘制选择框
        }
        #endregion

        #region 绘制交互部分
        private void Catch_MouseMove(object sender, MouseEventArgs e)
        {
            //catch的事件控制
            ShowCatch tcp;
            // Removes the previous move's markers, so a marker disappears as soon as nothing is
            // under the cursor.
            _showCatch.TryRemove("catch", out tcp);
            _showCatch.TryRemove("catch2", out tcp);
            _showCatch.TryRemove("mouseP", out tcp);
            _showCatch.TryRemove("pot", out tcp);
            _showCatch.TryRemove("pot2", out tcp);
            // Two separate minimums are kept: z for centre points and cn for curves. Both start at
            // Band, so only candidates within the band count.
            float cn = Band;//记录最小值
            float cn1 = 0;
            float z = Band;//记录最小值
            float z1 = 0;

            //以zoom来控制抓取范围
            var pdiagonal = (_band * 0.414f);
            Action fup = null;
            Action fpoint = null;
            //优先捕捉点，次坐标屯，再然后是捕捉弧线相关，然后才是线段问题  这样的捕捉效果最好
            foreach (var item in _partsList)
            {
                switch (item.Value.PartsKind)
                {
                    case Kind.LineSLine:
                        PointF pStart = item.Value.Stp;
                        PointF pEnd = item.Value.Edp;
                        if (_band > (cn1 = MouseControls.CatchLineDist(
                           ZoomPoint(pStart), ZoomPoint(pEnd), _mouseP, _band)))
                        {
                            if (cn1 < cn)
                            {
                                cn = cn1;
                                fup = () => CatchLine(pStart, pEnd, pStart, pEnd, true);
                            }
                        }
                        break;
                    case Kind.LineSArc:
                        PointF arcCtp = item.Value.Ctp;
                        // Arc and ellipse centres compete as points, while their outlines compete
                        // as curves.
                        if (_band > (z1 = MouseControls.CatchPointDist(
                            ZoomPoint(arcCtp), _mouseP) - pdiagonal))
                        {
                            if (z1 < z)
                            {
                                z = z1;
                                fpoint = () => CatchPoint(arcCtp);
                            }
                        }

                        if (_band > (cn1 = MouseControls.CatchSLArcDist(
                           ZoomPoint(item.Value.Edp), ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Ctp), _mouseP,item.Value.IsLagArc, item.Value.R * _zoom, _band)))
                        {
                            if (cn1 < cn)
                            {
                                cn = cn1;
                                PointF aps = item.Value.Stp;
                                PointF ape = item.Value.Edp;
                                PointF apc = item.Value.Ctp;
                                float ar = item.Value.R;
                                bool alag = item.Value.IsLagArc;
                                fup = () => CatchArc(aps, ape, apc, ar, alag);
                            }
                        }
                        break;
                    case Kind.LineMLine:
                        PointF[] tt = item.Value.Points;
                        int i = 1;

                        //直线的
                        while (i < tt.Length)
                        {
                            PointF pot = tt[i - 1];
                            PointF po1 = tt[i];

                            if (_band > (cn1 = MouseControls.CatchLineDist(
                           ZoomPoint(pot), ZoomPoint(po1), _mouseP, _band)))
                            {
                                if (cn1 < cn)
                                {
                                    cn = cn1;
                                    fup = () => CatchLine(pot, po1, pot, po1, true);
                                }
                            }
                            i++;
                        }
                        break;
                    case Kind.LineCurve:
                        //bezier的抓取捕捉特别处理，只抓取首尾点
                        PointF csp = item.Value.Stp;
                        PointF cep = item.Value.Edp;
                        PointF[] ct = item.Value.Points;
                        int k = 1;
                        while (k < ct.Length)
                        {
                            PointF cp1 = ct[k - 1];
                            PointF cp2 = ct[k];
                            if (_band > (cn1 = MouseControls.CatchLineDist(
                           ZoomPoint(cp1), ZoomPoint(cp2), _mouseP, _band)))
                            {
                                if (cn1 < cn)
                                {
                                    cn = cn1;
                                    fup = () => CatchLine(cp1, cp2, csp, cep, false);
                                }
                            }
                            k++;
                        }
                        break;
                    case Kind.LineEllipse:
                        //中心点 
                        PointF eCtp = item.Value.Ctp;
                        if (_band > (z1 = MouseControls.CatchPointDist(
                                        ZoomPoint(eCtp), _mouseP) - pdiagonal))
                        {
                            if (z1 < z)
                            {
                                z = z1;
                                fpoint = () => CatchPoint(eCtp);
                            }
                        }
                        // The ellipse test works in model units: the mouse goes through
                        // NotZoomPoint, the band is divided by Zoom, and the result is multiplied
                        // by Zoom to give pixels. Example: Zoom 4 and Band 5 give a model
                        // tolerance of 1.25, and a model distance of 0.5 scores 2 px.
                        if (_band > (cn1 = MouseControls.CatchEllipseDist(
                             item.Value.Stp,item.Value.Edp,item.Value.Ctp, item.Value.C1,item.Value.R, NotZoomPoint(_mouseP), _band/Zoom)*Zoom))
                        {
                            if (cn1 < cn)
                            {
                                cn = cn1;
                                PointF eps = item.Value.Stp;
                                PointF epe = item.Value.Edp;
                                PointF epc = item.Value.Ctp;
                                PointF elp = item.Value.C1;
                                float er = item.Value.R;
                                fup = () => CatchEllipse(eps, epe, epc, elp, er);
                            }
                        }
                        break;
                }
            }

            // A caught centre point wins over any curve, however close the curve is. When nothing
            // is caught, _attractP is marked empty.
            if (fpoint != null)
            {
                fpoint();
            }
            else if (fup != null)
            {
                fup();
            }
            else _attractP.IsEmpty = true;

            Invalidate();
        }

        /// <summary>
        /// 抓取到点，显示方块
        /// </summary>
        private void CatchPoint(PointF p)
        {
            // _attractP holds the snap result in model coordinates. The square marker under key
            // "pot" replaces any earlier one.
            _attractP = p;
            ShowCatch tsc = new ShowCatch(ShowCatchType.PointSquare, p, "");
            _showCatch.AddOrUpdate("pot", tsc, (x, y) => tsc);
        }

        /// <summary>
        /// 在候选点中抓取最近的点，没有抓到返回false
        /// </summary>
        private bool CatchNearPoint(params PointF[] pts)
        {
            // Uses the same test as the centre points in Catch_MouseMove. z starts one above Band,
            // so any candidate that passes the band check can win, and the nearest is kept.
            var pdiagonal = (_band * 0.414f);
            float z = Band + 1;//记录最小值
            float z1 = 0;
            bool found = false;
            PointF near = PointF.Empty;
            foreach (var pt in pts)
            {
                // Candidates are model points mapped to the screen. On a tie the first candidate
                // is kept.
                if (_band > (z1 = MouseControls.CatchPointDist(ZoomPoint(pt), _mouseP) - pdiagonal))
                {
                    if (z1 < z)
                    {
                        z = z1;
                        near = pt;
                        found = true;
                    }
                }
            }
            if (found)
                CatchPoint(near);
            // When nothing is close enough, it returns false without touching _attractP or
            // _showCatch.
            return found;
        }

        /// <summary>
        /// 线段的抓取：端点(和中点)优先，否则落在线上
        /// </summary>
        private void CatchLine(PointF p1, PointF p2, PointF sp, PointF ep, bool middle)
        {
            // For polylines sp and ep are the segment ends, so every vertex and every segment
            // midpoint snaps. Curves pass their overall ends with middle set to false.
            var pts = middle
                ? new[] { sp, ep, new PointF((p1.X + p2.X) / 2, (p1.Y + p2.Y) / 2) }
                : new[] { sp, ep };
            if (CatchNearPoint(pts)) return;
            // With no end or midpoint in range, _attractP becomes the point
            // UiMath.ExtensionLinePoint gives for this segment and the mouse in model coordinates.
            // It is marked with an hourglass under "mouseP".
            _attractP = UiMath.ExtensionLinePoint(p1, p2, NotZoomPoint(_mouseP));
            ShowCatch tsc = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc, (x, y) => tsc);
        }

        /// <summary>
        /// 圆弧的抓取：端点和弧中点优先，否则落在弧上并显示圆心
        /// </summary>
        private void CatchArc(PointF ps, PointF pe, PointF pc, float r, bool islag)
        {
            // The arc's end points, and the point UiMath.CenterArcPoint gives, are tried first.
            if (CatchNearPoint(ps, pe, UiMath.CenterArcPoint(pc, ps, pe, r, islag))) return;
            // Otherwise the result comes from UiMath.ArcPoint for radius r about pc. The centre is
            // shown as a square under "pot".
            _attractP = UiMath.ArcPoint(pc, NotZoomPoint(_mouseP), r);
            ShowCatch tsc = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc, (x, y) => tsc);
            ShowCatch tcp = new ShowCatch(ShowCatchType.PointSquare, pc, "");
            _showCatch.AddOrUpdate("pot", tcp, (x, y) => tcp);
        }

        /// <summary>
        /// 椭圆的抓取：端点优先，否则落在椭圆上并显示中心点
        /// </summary>
        private void CatchEllipse(PointF ps, PointF pe, PointF pc, PointF lp, float r)
        {
            // Only the two ends are snap candidates. Otherwise the point from UiMath.EllipsePoint
            // is taken and the centre is shown.
            if (CatchNearPoint(ps, pe)) return;
            _attractP = UiMath.EllipsePoint(pc, lp, r, NotZoomPoint(_mouseP));
            ShowCatch tsc = new ShowCatch(ShowCatchType.OnLineHourglass, _attractP, "");
            _showCatch.AddOrUpdate("mouseP", tsc, (x, y) => tsc);
            ShowCatch tcp = new ShowCatch(ShowCatchType.PointSquare, pc, "");
            _showCatch.AddOrUpdate("pot", tcp, (x, y) => tcp);
        }

        /// <summary>
        /// 绘制交互部分
        /// </summary>
        private void CatchTargetPoint_Paint(object sender, PaintEventArgs e)
        { PaintShowCatch(e, _showCatch, ColorAuxiliary, ColorCatchPt, _zoom, ZoomPoint); }
        // 也供 PicDesign 使用：参数沿用字段名
        internal static void PaintShowCatch(PaintEventArgs e, ConcurrentDictionary<string, ShowCatch> _showCatch, Color ColorAuxiliary, Color ColorCatchPt, float _zoom, Func<PointF, PointF> ZoomPoint)
        {
            // All stored points are model coordinates and go through ZoomPoint here. A new pen is
            // created on each call.
            Pen tsc = new Pen(ColorAuxiliary,1);//辅助背景线条 背景工具主要用于寻找特殊部位时导航用
            foreach (var item in _showCatch)
            {
                switch (item.Value.Type)
                {
                    case ShowCatchType.DashLine:
                        tsc.DashStyle = DashStyle.Dash;
                        e.Graphics.DrawLine(tsc, ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Edp));
                        break;
                    case ShowCatchType.DashArc:
                        tsc.DashStyle = DashStyle.Dash;
                        DrawUI.DrawArc(e.Graphics,tsc, ZoomPoint(item.Value.Stp),
                            ZoomPoint(item.Value.Edp),ZoomPoint(item.Value.Ctp),
                            item.Value.R*_zoom,true);
                        break;
                    case ShowCatchType.LittleX:
                        DrawUI.UILittleX(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.LittleCross:
                        DrawUI.UILittleCross(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.PointSquare:
                        DrawUI.UIPointSquare(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.OnLineHourglass:
                         DrawUI.UIOnLineHourglass(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.BigX:
                        DrawUI.UIBigX(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    case ShowCatchType.Pedal:
                        DrawUI.UIPedal(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);
                        break;
                    // A DrawPoint entry shows an X, plus the entry's Name followed by its
                    // coordinates from StaticClasses.ToStringP.
                    case ShowCatchType.DrawPoint:
                        DrawUI.UILittleX(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);//绘制捕捉点
                       TestClass.DrawString(e.Graphics,item.Value.Name+ StaticClasses.ToStringP(item.Value.Stp, "", 0, 0), ZoomPoint(item.Value.Stp));//绘-制坐标点
                        break;

                }
            }
        }

        #endregion

        #region 设计工具的外部控制部分
        /// <summary>
        /// 清空交互工具
        /// </summary>
        public void ClearTool()
        {
            // Writes the field directly instead of the CtrlButton property, so OnEscPart does not
            // run and the picks survive. SubEvent still clears the working points and detaches the
            // selection handlers.
            _CtrlButton = false;
            _tool = DesignTool.None;
            SubEvent();
            Invalidate();
        }
        /// <summary>
        /// 绘制操作的副属性的变更清空工作列表 (还有各种中断操作终止，以及线段的一次性复制操作也在这里终止)，进行命令下的取消控制
        /// </summary>
        private void OnEscPart()
        {
            // Cancels the current operation: working points, _arcR and both pick lists are reset.
            // ResetEvent then re-attaches the handlers that match the mode.
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;

            _arcR = 1;
            _tPickedList.Clear();
            _pickedList.Clear();
            ResetEvent();
            Invalidate();
        }
        /// <summary>
        /// 撤销所有指令的效果，回到默认状态
        /// </summary>
        public void OnEsc()
        {
            OnEscPart();
        }
        /// <summary>
        /// 重置属性方式
        /// </summary>
        public void ResetEvent()
        {
            // In selection mode CtrlEvent rebuilds the full handler set; otherwise SubEvent only
            // removes it.
            if (_CtrlButton) CtrlEvent();
            else SubEvent();
        }
        #endregion
        #region 公共方法
        #region 缩放控制
        /// <summary>
        /// 最大可以看到的比例为原比例的1000倍；
        /// 最小可以看到的比例为原比例的0.01倍
        /// </summary>
        /// <param name="delta"></param>
        public void ZoomChange(int delta)
        {
            var gtp = PointF.Empty;
            var gtp1 = PointF.Empty;
            var gtp2 = PointF.Empty;
            var gtp3 = PointF.Empty;
            var gtp4 = PointF.Empty;
            // Saves and restores the working points the same way panning does. _arcR is divided by
            // the old scale unless _tool's flags lie within Sign.
            if (!((DesignTool.ArcStep2 | DesignTool.ArcStep3 | DesignTool.ArcStep4)
                            .HasFlag(_tool)))
            {
                if (!_stp.IsEmpty)
                    gtp = NotZoomPoint(_stp);
                if (!_ctp.IsEmpty)
                    gtp1 = NotZoomPoint(_ctp);
                if (!_edp.IsEmpty)
                    gtp2 = NotZoomPoint(_edp);
                if (!_tstp.IsEmpty)
                    gtp3 = NotZoomPoint(_tstp);
                if (!_tedp.IsEmpty)
                    gtp4 = NotZoomPoint(_tedp);
                if (!DesignTool.Sign.HasFlag(_tool))
                    _arcR /=_zoom;
            }
            // One call moves _zoomer by 3 in the direction of delta; a delta of zero counts as a
            // step down.
            _zoomer += (delta > 0) ? 3 : -3;

            // A step is undone if it takes _zoomer to zero or below, to a cube under 0.01, or
            // above 1003. From 100 the lowest reachable value is 22 (0.22 cubed is about 0.0106,
            // while 19 gives 0.0069), and the highest is 1003.
            if ((_zoomer <= 0 || ((float)_zoomer / 100 * ((float)_zoomer / 100) * ((float)_zoomer / 100) < 0.01F))|| _zoomer > 1003) _zoomer -= (delta > 0) ? 3 : -3;
            // The scale is the cube of _zoomer/100. 103 gives about 1.093, and 1003 gives about
            // 1009, which the Zoom setter clamps to 1000.
            Zoom = ((float)_zoomer / 100) * ((float)_zoomer / 100) * ((float)_zoomer / 100);
            if (!((DesignTool.ArcStep2 | DesignTool.ArcStep3 | DesignTool.ArcStep4)
                            .HasFlag(_tool)))
            {
                if (!_stp.IsEmpty)
                    _stp = ZoomPoint(gtp);
                if (!_ctp.IsEmpty)
                    _ctp = ZoomPoint(gtp1);
                if (!_edp.IsEmpty)
                    _edp = ZoomPoint(gtp2);
                if (!_tstp.IsEmpty)
                    _tstp = ZoomPoint(gtp3);
                if (!_tedp.IsEmpty)
                    _tedp = ZoomPoint(gtp4);
                // _arcR is multiplied by the new scale, so overall it is scaled by new over old.
                if (!DesignTool.Sign.HasFlag(_tool))
                    _arcR *=_zoom;
            }
            Invalidate();
        }

        /// <summary>
        /// 缩放重置
        /// </summary>
        public void ResetZoom()
        {
            // Working points are turned into model coordinates. These equal screen coordinates
            // once zoom is 1 with no pan, so the points stay on their geometry.
            if (!((DesignTool.ArcStep2 | DesignTool.ArcStep3 | DesignTool.ArcStep4)
                            .HasFlag(_tool)))
            {
                //测量绘图前的中间点
                if (!_stp.IsEmpty)
                    _stp = NotZoomPoint(_stp);
                if (!_ctp.IsEmpty)
                    _ctp = NotZoomPoint(_ctp);
                if (!_edp.IsEmpty)
                    _edp = NotZoomPoint(_edp);
                if (!_tstp.IsEmpty)
                    _tstp = NotZoomPoint(_tstp);
                if (!_tedp.IsEmpty)
                    _tedp = NotZoomPoint(_tedp);
                _arcR /= _zoom;
            }
            // Both pan offsets are cleared, so the next middle drag starts from no offset.
            _tMiddleP = _middleP = PointF.Empty;
            _zoomer = 100;
            Zoom = 1;
            Invalidate();
        }
        #endregion
        /// <summary>
        /// 全选，如果ctrl是关闭状态，就没有动作
        /// </summary>
        public void SelectAll()
        {

            // Does nothing outside selection mode. Otherwise unpicked parts are appended in
            // _partsList order.
            if (!_CtrlButton) return;
            foreach (var item in _partsList)
            {
                if (_pickedList.Contains(item.Key)) continue;
                _pickedList.Add(item.Key);
            }
            Invalidate();
        }
        /// <summary>
        /// 强行添加线段
        /// </summary>
        public void SelectSome(List<int> pick)
        {
            // Keeps the caller's list object itself, so later changes on either side show in both.
            // No repaint is requested.
            _pickedList = pick;
        }
        /// <summary>
        /// 添加零件机制
        /// </summary>
        public void AddParts(Parts ps)
        {
            // Parts are keyed by ID, and Dictionary.Add throws on an ID that is already present.
            _partsList.Add(ps.ID,ps);

        }
        /// <summary>
        /// 输出零件集合
        /// </summary>
        public List<Parts> OutputParts()
        {
            // Returns a new list, so adding to it or removing from it does not change the
            // control's part collection.
            return _partsList.Values.ToList();
        }
        #endregion
        #region 坐标缩放函数部分
        /// <summary>
        /// 插入1点，计算显示点   
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF ZoomPoint(PointF pt)
        {
            // With scale 1 and no pan the mapping is the identity, and the point is returned
            // unchanged.
            if (_zoom == 1 &&  _middleP.IsEmpty) return pt;
            // Screen = zoom × (model + pan − centre) + centre. Example: centre (200,150), zoom 2,
            // pan (10,0) and model (100,100) give (2×(−90)+200, 2×(−50)+150) = (20,50).
            float x = _zoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X; //放大 让这些点 都靠近中心点
            float y = _zoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x,y);
        }
        /// <summary>
        /// 插入1点，计算显示点   
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF ZoomPoint(PointF pt, float dx, float dy)
        {
            // dx and dy are screen-pixel offsets added after the mapping.
            if (_zoom == 1 && _middleP.IsEmpty) return new PointF(pt.X + dx, pt.Y + dy);
            float x = _zoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X; //放大 让这些点 都靠近中心点
            float y = _zoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x+dx, y+dy);
        }
        /// <summary>
        /// 插入数组点，计算显示点   
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF[] ZoomPoint(PointF[] pt)
        {
            // In the identity case the same array instance is returned, not a copy, so changing
            // the result changes the source.
            if (_zoom == 1 && _middleP.IsEmpty) return pt;

            if (pt != null)
            {
                var arry = new PointF[pt.Length];
                float x = 0;
                float y = 0; //算好为要的点，不能依赖于外部的条件，用变量储存起来。

                for (int i = 0; i < pt.Length; i++)
                {
                    x = _zoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                    y = _zoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                    arry[i] = new PointF(x, y);
                }
                return arry;
            }
            else return null;
        }
        /// <summary>
        /// 插入数组点，计算显示点   
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF[] ZoomPoint(PointF[] pt,float dx,float dy)
        {

            // Unlike the overload without offsets, this one builds a new array whenever pt is not
            // null.
            if (pt != null)
            {
                var arry = new PointF[pt.Length];
                float x = 0;
                float y = 0; //算好为要的点，不能依赖于外部的条件，用变量储存起来。
                if (_zoom == 1 && _middleP.IsEmpty)
                {
                    for (int i = 0; i < pt.Length; i++)
                        arry[i] = new PointF (pt[i].X + dx, pt[i].Y + dy);
                }
                else
                {
                    for (int i = 0; i < pt.Length; i++)
                    {
                        x = _zoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                        y = _zoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                        arry[i] = new PointF(x + dx, y + dy);
                    }
                }
                return arry;
            }
            else return null;
        }
        /// <summary>
        /// 插入2值，计算显示点   ,计算显示后的点
        /// </summary>
        /// <param name="tx"></param>
        /// <param name="ty"></param>
        /// <returns></returns>
        private PointF ZoomPoint(float tx, float ty)
        {
            if (_zoom == 1 && _middleP.IsEmpty) return new PointF(tx,ty);
            float x = _zoom * (tx + _middleP.X - _centerP.X) + _centerP.X; //放大 让这些点 都靠近中心点
            float y = _zoom * (ty + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }

        /// <summary>
        /// 插入1点，计算不还原到对未缩放的点  
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF NotZoomPoint(PointF pt)
        {
            if (_zoom == 1 && _middleP.IsEmpty) return pt;
            // Inverse of ZoomPoint: model = (screen − centre) / zoom − pan + centre. With the
            // example above, (20,50) maps back to (−180/2 − 10 + 200, −100/2 + 150) = (100,100).
            float x = (pt.X - _centerP.X)/_zoom - _middleP.X + _centerP.X; //放大 让这些点 都靠近中心点
            float y = (pt.Y - _centerP.Y)/_zoom - _middleP.Y + _centerP.Y;
            return new PointF(x, y);
        }

        /// <summary>
        /// 插入数组点，计算不还原到对未缩放的点  
        /// </summary>
        /// <param name="pt"></param>
        /// <returns></returns>
        private PointF[] NotZoomPoint(PointF[] pt)
        {
            // In the identity case the input array itself is returned.
            if (_zoom == 1 && _middleP.IsEmpty) return pt;
            if (pt != null)
            {
                var arry = new PointF[pt.Length];
                float x = 0;
                float y = 0; //算好为要的点，不能依赖于外部的条件，用变量储存起来。

                for (int i = 0; i < pt.Length; i++)
                {
                    x = (pt[i].X - _centerP.X) / _zoom - _middleP.X + _centerP.X;
                    y = (pt[i].Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y;
                    arry[i] = new PointF(x, y);
                }
                return arry;
            }
            else return null;
        }
        /// <summary>
        /// 插入2值，计算不还原到对未缩放的点   
        /// </summary>
        /// <param name="tx"></param>
        /// <param name="ty"></param>
        /// <returns></returns>
        private PointF NotZoomPoint(float tx, float ty)
        {
            //保证显示图像不会到处飞
            if (_zoom == 1 && _middleP.IsEmpty) return new PointF(tx, ty);
            // Same inverse mapping as the PointF overload, for separate coordinates.
            float x = (tx - _centerP.X)/_zoom - _middleP.X + _centerP.X; //放大 让这些点 都靠近中心点
            float y = (ty - _centerP.Y)/_zoom - _middleP.Y + _centerP.Y;
            return new PointF(x, y);
        }
        #endregion
 
        #endregion

        #region 组件设计器生成的代码
        protected override void Dispose(bool disposing)
        {
            // Disposes the component container when there is one, then the PictureBox itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the background to the system ControlText colour.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.BackColor = SystemColors.ControlText;
            this.Name = "PicDesign";
            this.ResumeLayout(false);
        }
        #endregion
    }

}
