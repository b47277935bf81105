/*
 * Shows a set of polylines in a pannable, zoomable picture box and lets the user mark each line as
 * kept or removed, then export the expressions or indices of the kept lines. The `LineBox` struct
 * holds the lines as a list of `PointsExp` entries, with world coordinates and an `IsExist` flag.
 * `AdjustLineExpControl` projects those coordinates to the screen through a shared zoom, pan
 * offset and canvas centre. Pan with the middle button and reset with the right button are always
 * wired. Left-button behaviour comes from one of three exclusive modes: rectangle capture,
 * hover-and-click single select, or rectangle zoom. A caller switches modes by calling
 * `CatchAddEvent`, `SelectAddEvent` or `ZoomAddEvent`, and reads the result with `OutPutExp` or
 * `OutputIdxList` after assigning `_npBox`.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;
using Belvotra.PackMage.Common;
using Form = System.Windows.Forms.Form;
using System.Linq;

namespace Belvotra.PackMage.Client
{
    /// <summary>
    /// Every handler maps world to screen as screen = _zoom * (world + _mMouseMove - _centerP) +
    /// _centerP, and maps back with world = (screen - _centerP) / _zoom + _centerP - _mMouseMove.
    /// Because of this, a world point at _centerP - _mMouseMove stays on the canvas centre whatever
    /// the zoom.
    /// </summary>
    public class AdjustLineExpControl : PictureBox
    {
        [Description("容差"), Category("New")]
        public float Band
        {
            set
            {
                _band = value;
            }
            get
            {
                return _band;
            }
        }

        [Description("放大比值"), Category("New")]
        public float Zoom
        {
            set
            {
                // Values are clamped into [0.01, 1000], so 5000 becomes 1000 and 0 becomes 0.01,
                // which keeps the later divisions by _zoom away from zero.
                if (value >= 1000)
                    _zoom = 1000;
                else if (value <= 0.01f)
                    _zoom = 0.01f;
                else
                    _zoom = value;
            }
            get
            {
                return _zoom;
            }
        }

        [Description("作图笔的笔宽"), Category("New")]
        public float PenW
        {
            set
            {
                _PenW = value;
            }
            get
            {
                return _PenW;
            }
        }

        //容差
        private float _band = 10;

        //放大比例
        private float _zoom = 1;

        //画三点划线的笔宽
        private float _PenW = 0.01f;

        //画布中心点
        private PointF _centerP = new PointF(0, 0);

        //显示比例-整数
        public int _zoomer = 100;

        /// <summary>
        /// Until a caller assigns this, it is a default struct with null BoxExp and ListPointsExp,
        /// so painting, resizing and hover selection check BoxExp first.
        /// </summary>
        public LineBox _npBox;

        //放大的起始点
        private PointF _mStartPos = PointF.Empty;
        //放大的结束点
        private PointF _mEndPos = PointF.Empty;
        //标记起始点
        private PointF _startPos = PointF.Empty;
        //标记结束点
        private PointF _endPos = PointF.Empty;
        //控件生成图形上的平移量
        private PointF _mMouseMove = new PointF(0, 0);
        //控件生成图形上的平移量的暂存值
        private PointF _tempXF = new PointF(0, 0);

        #region 选中线段

        //选中线段序号
        private int _selectIndex = -1;

        #endregion 选中线段

        #region 前期的捕捉线段


        //捕捉到的线段序号
        private List<int> _catchIndex = new List<int>();

        #endregion 前期的捕捉线段

        private IContainer components = null;

        public AdjustLineExpControl()
        {
            // These general handlers stay attached for the control's lifetime and run alongside
            // whichever mode handlers are attached.
            InitializeComponent();
            // The control starts in rectangle-capture mode.
            CatchAddEvent();
        }

        #region 平移功能

        private void AdjustLineExpControl_MouseDown(Object sender, MouseEventArgs e)
        {
            // Any press takes focus, so keyboard input is routed to this control.
            this.Focus();

            switch (e.Button)
            {
                case MouseButtons.Left:
                    break;
                case MouseButtons.Middle:
                    // Start and end are both set to the press point, so the first move computes
                    // its drag from a zero offset.
                    _mStartPos = _mEndPos = e.Location;
                    break;
                case MouseButtons.Right:
                    // A right click drops all pan and zoom, back to zoom 1 and offset (0, 0).
                    Reset();
                    break;
                default:
                    break;
            }
        }

        private void AdjustLineExpControl_MouseUp(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left:
                    break;
                case MouseButtons.Middle:
                    // Commits the pan reached in this drag, so the next drag adds to it instead of
                    // restarting from the old base.
                    _tempXF = _mMouseMove;
                    _mStartPos = _mEndPos = PointF.Empty;
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
            Invalidate();
        }

        private void AdjustLineExpControl_MouseMove(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:

                    break;
                case MouseButtons.Left:
                    break;
                case MouseButtons.Middle:
                    // PointF.IsEmpty is true only at (0, 0), so this also ignores a drag whose
                    // press landed exactly on that pixel.
                    if (_mStartPos.IsEmpty) return;
                    _mEndPos = e.Location;
                    // The screen drag is divided by the zoom because the projection multiplies the
                    // offset by _zoom; at zoom 2 a 100 px drag adds 50 to the offset and moves the
                    // picture 100 px.
                    _mMouseMove.X = _tempXF.X + (_mEndPos.X - _mStartPos.X) / _zoom;
                    _mMouseMove.Y = _tempXF.Y + (_mEndPos.Y - _mStartPos.Y) / _zoom;
                    Invalidate();
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }
        #endregion 平移功能

        #region 捕捉功能


        private void Catch_MouseDown(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // Anchors the capture rectangle in screen pixels.
                    _startPos = _endPos = e.Location;
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Catch_MouseUp(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // Flips each captured line, so a rectangle over kept lines removes them and
                    // over removed lines restores them.
                    for (int i = 0; i < _catchIndex.Count; i++)
                    {
                        PointsExp p = _npBox.ListPointsExp[_catchIndex[i]];
                        p.IsExist = !p.IsExist;
                        _npBox.ListPointsExp[_catchIndex[i]] = p;
                    }
                    // Clearing the list and the corners ends the capture, so nothing stays
                    // highlighted or framed.
                    _catchIndex.Clear();
                    _startPos = _endPos = PointF.Empty;
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Catch_MouseMove(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    if (_startPos.IsEmpty) return;
                    _endPos = e.Location;
                    // Both rectangle corners are mapped back to world coordinates, so the
                    // intersection test runs against the stored line points without projecting
                    // every line.
                    PointF sp = new PointF((_startPos.X - _centerP.X) / _zoom + _centerP.X - _mMouseMove.X, (_startPos.Y - _centerP.Y) / _zoom + _centerP.Y - _mMouseMove.Y);
                    PointF ep = new PointF((_endPos.X - _centerP.X) / _zoom + _centerP.X - _mMouseMove.X, (_endPos.Y - _centerP.Y) / _zoom + _centerP.Y - _mMouseMove.Y);
                    for (int i = 0; _npBox.ListPointsExp != null && i < _npBox.ListPointsExp.Count; i++)
                    {
                        // _catchIndex tracks the lines crossed by the current rectangle, without
                        // duplicates: indices are added when a line starts to intersect and
                        // removed when the rectangle shrinks away from it.
                        if (MouseCatch.IntersectLine(_npBox.ListPointsExp[i].Line, sp, ep))
                        {
                            if (_catchIndex.Contains(i)) 
                                continue;
                            else
                                _catchIndex.Add(i);
                        }
                        else
                        {
                            if (_catchIndex.Contains(i)) _catchIndex.Remove(i);
                        }
                    }
                    Invalidate();
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Catch_Paint(Object sender, PaintEventArgs e)
        {
            for (int i = 0; i < _catchIndex.Count; i++)
            {
                // Captured lines are projected with the same formula as the main drawing and
                // traced in red over it.
                var temp = new PointF[_npBox.ListPointsExp[_catchIndex[i]].Line.Length];

                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = _zoom * (_npBox.ListPointsExp[_catchIndex[i]].Line[j].X + _mMouseMove.X - _centerP.X) + _centerP.X;
                    temp[j].Y = _zoom * (_npBox.ListPointsExp[_catchIndex[i]].Line[j].Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                }
                e.Graphics.DrawLines(Pens.Red, temp);
            }

            Pen p = new Pen(Color.Red);
            p.DashStyle = DashStyle.Dot;
            // These four dotted edges outline the rectangle; between drags both corners are (0,
            // 0), so they collapse to a point.
            e.Graphics.DrawLine(p, _startPos.X, _startPos.Y, _endPos.X, _startPos.Y);
            e.Graphics.DrawLine(p, _startPos.X, _startPos.Y, _startPos.X, _endPos.Y);
            e.Graphics.DrawLine(p, _endPos.X, _startPos.Y, _endPos.X, _endPos.Y);
            e.Graphics.DrawLine(p, _startPos.X, _endPos.Y, _endPos.X, _endPos.Y);
            p.Dispose();
        }

        #endregion 捕捉功能

        #region 单选功能

        private void Select_MouseDown(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // Toggles the line under the cursor; the copy is written back so the list
                    // holds the new flag.
                    if (_selectIndex > -1)
                    {
                        PointsExp p = _npBox.ListPointsExp[_selectIndex];
                        p.IsExist = !p.IsExist;
                        _npBox.ListPointsExp[_selectIndex] = p;
                    }
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }
        private void Select_MouseUp(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Select_MouseMove(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    // Hover selection runs only while no button is held, and needs a loaded box.
                    if (_npBox.BoxExp == null) return;
                    bool isSelect = false;
                    var sp = PointF.Empty;
                    var ep = PointF.Empty;
                    for (int i = 0; i < _npBox.ListPointsExp.Count; i++)
                    {
                        for (int j = 1; j < _npBox.ListPointsExp[i].Line.Length; j++)
                        {
                            // Here segments are tested in screen space, the reverse of capture
                            // mode, so the 2 passed to CatchLine is measured in pixels whatever
                            // the zoom.
                            sp.X = _zoom * (_npBox.ListPointsExp[i].Line[j - 1].X + _mMouseMove.X - _centerP.X) + _centerP.X;
                            sp.Y = _zoom * (_npBox.ListPointsExp[i].Line[j - 1].Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                            ep.X = _zoom * (_npBox.ListPointsExp[i].Line[j].X + _mMouseMove.X - _centerP.X) + _centerP.X;
                            ep.Y = _zoom * (_npBox.ListPointsExp[i].Line[j].Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                            isSelect = MouseCatch.CatchLine(sp, ep, e.Location, 2f);
                            if (isSelect)
                            {
                                _selectIndex = i;
                                // Setting i to Count ends the outer loop after the inner break, so
                                // the first polyline found in list order wins.
                                i = _npBox.ListPointsExp.Count;
                                break;
                            }
                        }
                    }
                    // With no hit the highlight is cleared, so moving off a line unselects it.
                    if (!isSelect)
                        _selectIndex = -1;
                    else
                        isSelect = false;
                    Invalidate();
                    break;
                case MouseButtons.Left:
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Select_Paint(Object sender, PaintEventArgs e)
        {
            if (_selectIndex > -1)
            {
                // Only the hovered polyline is redrawn in red; nothing is drawn when _selectIndex
                // is -1.
                var bulidPoint = new PointF[_npBox.ListPointsExp[_selectIndex].Line.Length];

                for (int i = 0; i < bulidPoint.Length; i++)
                {
                    bulidPoint[i].X = _zoom * (_npBox.ListPointsExp[_selectIndex].Line[i].X + _mMouseMove.X - _centerP.X) + _centerP.X;
                    bulidPoint[i].Y = _zoom * (_npBox.ListPointsExp[_selectIndex].Line[i].Y + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                }

                e.Graphics.DrawLines(Pens.Red, bulidPoint);
            }
        }

        #endregion



        #region 放大功能

        private void Zoom_MouseDown(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // Anchors the zoom rectangle in screen pixels.
                    _startPos = _endPos = e.Location;
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Zoom_MouseUp(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // A rectangle under 1 px on either side would give an infinite or huge scale,
                    // so it is ignored.
                    if (Math.Abs(_startPos.X - _endPos.X) < 1 || Math.Abs(_startPos.Y - _endPos.Y) < 1) return;
                    var tempXF = new PointF((_startPos.X + _endPos.X) / 2, (_startPos.Y + _endPos.Y) / 2);
                    // The pan is first shifted so the rectangle's midpoint lands on the canvas
                    // centre, using the current zoom. The later rescale keeps the centre fixed, so
                    // the midpoint stays there.
                    _mMouseMove.X = _tempXF.X + (_centerP.X - tempXF.X) / _zoom;
                    _mMouseMove.Y = _tempXF.Y + (_centerP.Y - tempXF.Y) / _zoom;
                    _tempXF = _mMouseMove;

                    // The smaller ratio makes the whole rectangle fit: on an 800x600 control a
                    // 200x100 rectangle gives 4 and 6, so zoom is multiplied by 4.
                    float XZoom = Width / Math.Abs(_startPos.X - _endPos.X);
                    float YZoom = Height / Math.Abs(_startPos.Y - _endPos.Y);
                    Zoom *= (XZoom < YZoom) ? XZoom : YZoom;
                    // Keeps the wheel counter in step with the new zoom as 100 times its cube
                    // root, so zoom 8 gives _zoomer 200 and later wheel steps continue from there.
                    _zoomer = (int)(Math.Pow(Zoom, 1d / 3) * 100);

                    _startPos = _endPos = PointF.Empty;
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Zoom_MouseMove(Object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.None:
                    break;
                case MouseButtons.Left:
                    // The rectangle follows the cursor only after a recorded press.
                    if (_startPos.IsEmpty) return;
                    _endPos = e.Location;
                    Invalidate();
                    break;
                case MouseButtons.Middle:
                    break;
                case MouseButtons.Right:
                    break;
                default:
                    break;
            }
        }

        private void Zoom_Paint(Object sender, PaintEventArgs e)
        {
            Pen p = new Pen(Color.Red);
            p.DashStyle = DashStyle.Dot;
            // Same dotted frame as capture mode, drawn from the current drag corners.
            e.Graphics.DrawLine(p, _startPos.X, _startPos.Y, _endPos.X, _startPos.Y);
            e.Graphics.DrawLine(p, _startPos.X, _startPos.Y, _startPos.X, _endPos.Y);
            e.Graphics.DrawLine(p, _endPos.X, _startPos.Y, _endPos.X, _endPos.Y);
            e.Graphics.DrawLine(p, _startPos.X, _endPos.Y, _endPos.X, _endPos.Y);
            p.Dispose();
        }

        #endregion 放大功能

        #region 生成工作
        //公用

        private void AdjustLineExpControl_Paint(Object sender, PaintEventArgs e)
        {
            if (_npBox.BoxExp != null)
            {
                // All lines are drawn with the shared zoom, pan and centre, before any mode's
                // Paint handler adds highlights.
                _npBox.DrowBox(e.Graphics, _zoom, _mMouseMove, _centerP);
            }
        }
        #endregion

        private void AdjustLineExpControl_SizeChanged(Object sender, EventArgs e)
        {
            // Integer division puts the centre on a whole pixel, for example 401 wide gives 200.
            _centerP = new PointF(this.Width / 2, this.Height / 2);
            if (_npBox.BoxExp != null)
            {
                // Reset first forces zoom 1 and zero pan, so the formula below reduces to centring
                // the box: x = (Width - box width) / 2.
                Reset();
                float x = _zoom * ((Width - _npBox.Width) / 2 + _mMouseMove.X - _centerP.X) + _centerP.X;
                float y = _zoom * ((Height - _npBox.Height) / 2 + _mMouseMove.Y - _centerP.Y) + _centerP.Y;
                PointF endPos = new PointF(x, y);
                // The stored lines are shifted from the old top-left to the new one, and Pt is
                // updated so the next resize moves from the right origin.
                _npBox.Move(_npBox.Pt, endPos, _zoom);
                _npBox.Pt = endPos;
            }
            Invalidate();
        }

        public void ZoomAddEvent()
        {
            // Detaching every mode first keeps exactly one mode's handlers attached, and calling
            // the same Add method twice does not double-attach.
            SubEvent();
            this.MouseDown += new MouseEventHandler(Zoom_MouseDown);
            this.MouseUp += new MouseEventHandler(Zoom_MouseUp);
            this.MouseMove += new MouseEventHandler(Zoom_MouseMove);
            this.Paint += new PaintEventHandler(Zoom_Paint);
            // The cross cursor marks zoom mode; SubEvent restores the default cursor for the other
            // modes.
            this.Cursor = Cursors.Cross;
        }

        public void CatchAddEvent()
        {
            SubEvent();
            this.MouseDown += new MouseEventHandler(Catch_MouseDown);
            this.MouseUp += new MouseEventHandler(Catch_MouseUp);
            this.MouseMove += new MouseEventHandler(Catch_MouseMove);
            this.Paint += new PaintEventHandler(Catch_Paint);
        }

        public void SelectAddEvent()
        {
            SubEvent();
            this.MouseDown += new MouseEventHandler(Select_MouseDown);
            this.MouseUp += new MouseEventHandler(Select_MouseUp);
            this.MouseMove += new MouseEventHandler(Select_MouseMove);
            this.Paint += new PaintEventHandler(Select_Paint);
        }

        private void SubEvent()
        {
            // Removing a handler that is not attached does nothing, and a new delegate for the
            // same method matches the attached one, so this is valid from any mode.
            this.Paint -= new PaintEventHandler(Zoom_Paint);
            this.Paint -= new PaintEventHandler(Select_Paint);
            this.Paint -= new PaintEventHandler(Catch_Paint);

            this.MouseDown -= new MouseEventHandler(Select_MouseDown);
            this.MouseUp -= new MouseEventHandler(Select_MouseUp);
            this.MouseMove -= new MouseEventHandler(Select_MouseMove);

            this.MouseDown -= new MouseEventHandler(Catch_MouseDown);
            this.MouseUp -= new MouseEventHandler(Catch_MouseUp);
            this.MouseMove -= new MouseEventHandler(Catch_MouseMove);

            this.MouseDown -= new MouseEventHandler(Zoom_MouseDown);
            this.MouseUp -= new MouseEventHandler(Zoom_MouseUp);
            this.MouseMove -= new MouseEventHandler(Zoom_MouseMove);
            this.Cursor = Cursors.Default;
        }

        #region 公共功能

        public void ZoomChange(int delta)
        {
            //将滚轮滚动对缩放的影响去除
            _zoomer += delta > 0 ? 3 : -3;
            // The step is undone if the counter would drop to 0 or below, give a zoom under 0.01,
            // or exceed 1003. For example 22 gives about 0.0106 and is kept, while 19 gives about
            // 0.0069 and is reverted.
            if (!(_zoomer > 0 && !(_zoomer / 100f * (_zoomer / 100f) * (_zoomer / 100f) < 0.01f)) || _zoomer > 1003) _zoomer -= delta > 0 ? 3 : -3;

            // Zoom is the cube of _zoomer / 100, so steps are finer near 1: 100 to 103 gives about
            // 1.093. The setter still caps 1003, about 1009, at 1000.
            Zoom = _zoomer / 100f * (_zoomer / 100f) * (_zoomer / 100f);
            Invalidate();
        }

        public void Reset()
        {
            // Both the live offset and the committed base are cleared, so the next middle drag
            // starts from zero.
            _tempXF = _mMouseMove = new PointF(0, 0); ;
            _zoomer = 100;
            Zoom = 1;
            Invalidate();
        }

        public void ResetLineCatch()
        {
            // Marks every line as kept again; each copy is written back so the list changes.
            for (int i = 0; i < _npBox.ListPointsExp.Count; i++)
            {
                PointsExp p = _npBox.ListPointsExp[i];
                p.IsExist = true;
                _npBox.ListPointsExp[i] = p;
            }
            Invalidate();
        }

        public string OutPutExp()
        {
            StringBuilder sb = new StringBuilder();

            for (int i = 0; i < _npBox.ListPointsExp.Count; i++)
            {
                // Each kept line's expression is followed by ";", so two kept lines give "a;b;"
                // and none gives an empty string.
                if (_npBox.ListPointsExp[i].IsExist)
                {
                    sb.Append(_npBox.ListPointsExp[i].Exp);
                    sb.Append(";");
                }
            }
            return sb.ToString();
        }

        public List<int> OutputIdxList()
        {
            List<int> idx = new List<int>();

            for (int i = 0; i < _npBox.ListPointsExp.Count; i++)
            {
                if (_npBox.ListPointsExp[i].IsExist)
                {
                    // Returns each line's own Index field, not its list position, for the kept
                    // lines in list order.
                    idx.Add(_npBox.ListPointsExp[i].Index);
                }
            }
            return idx; 
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            // The standard dispose pattern: owned components are released only on an explicit
            // dispose, then the base control.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Wires the mode-independent handlers for pan, reset, box painting and resize.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.BackColor = Color.White;
            this.MouseMove += new MouseEventHandler(AdjustLineExpControl_MouseMove);
            this.MouseDown += new MouseEventHandler(AdjustLineExpControl_MouseDown);
            this.Paint += new PaintEventHandler(AdjustLineExpControl_Paint);
            this.MouseUp += new MouseEventHandler(AdjustLineExpControl_MouseUp);
            this.SizeChanged += new EventHandler(AdjustLineExpControl_SizeChanged);
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }

    }

    /// <summary>
    /// Holds one drawing: its source expression, top-left position Pt, size, and per-line points
    /// with kept flags. _drawExp holds the geometry it was built from and moves in step with it.
    /// </summary>
    public struct LineBox
    {
        public string BoxExp;

        public PointF Pt;
        public float Width;
        public float Height;
        public List<PointsExp> ListPointsExp;

        private DrawExp _drawExp;
        private Pen bPen;
        private Pen gPen;

        public LineBox(string exp)
        {
            // Shared system pens are used, so LineBox owns no pen it must dispose.
            bPen = Pens.Blue;
            gPen = Pens.LightGray;
            _drawExp = new DrawExp(exp, true);
            BoxExp = exp;
            Pt = new PointF(50, 50);
            // Size comes from the bounding extremes before the move, so it stays valid after the
            // drawing is shifted.
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            // Shifts the drawing at scale 1 so its minimum corner sits on Pt.
            _drawExp.Move(_drawExp.minPoint, Pt, 1f);
            ListPointsExp = _drawExp.listPointsExp.ToList<PointsExp>();
        }

        public LineBox(string exp, float picW, float picH)
        {
            bPen = Pens.Blue;
            gPen = Pens.LightGray;
            _drawExp = new DrawExp(exp, true);
            BoxExp = exp;
            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            // Centres the drawing in the given area: an 800 wide area and a 200 wide drawing give
            // Pt.X 300.
            Pt = new PointF((picW - Width) / 2, (picH - Height) / 2);
            _drawExp.Move(_drawExp.minPoint, Pt, 1f);
            ListPointsExp = _drawExp.listPointsExp.ToList<PointsExp>();
        }

        public LineBox(Dictionary<int, string> lineList, float picW, float picH)
        {
            bPen = Pens.Blue;
            gPen = Pens.LightGray;

            _drawExp = new DrawExp(lineList);

            StringBuilder sb = new StringBuilder();
            // The values are joined in dictionary enumeration order with no separator.
            foreach (KeyValuePair<int, string> kvp in lineList)
            {
                sb.Append(kvp.Value);
            }
            BoxExp = sb.ToString();

            Width = _drawExp.maxPoint.X - _drawExp.minPoint.X;
            Height = _drawExp.maxPoint.Y - _drawExp.minPoint.Y;
            Pt = new PointF((picW - Width) / 2, (picH - Height) / 2);
            _drawExp.Move(_drawExp.minPoint, Pt, 1f);
            ListPointsExp = _drawExp.listPointsExp.ToList<PointsExp>();
        }


        public void Move(PointF startPos, PointF endPos, float zoom)
        {
            // After moving the geometry, only each Line is copied back, so IsExist flags chosen by
            // the user survive a move or resize.
            _drawExp.Move(startPos, endPos, zoom);
            for (int i = 0; i < _drawExp.listPointsExp.Count; i++)
            {
                // The loop indexes both lists by the same position, so they must keep equal counts
                // and order, as set up by the constructors.
                PointsExp p = ListPointsExp[i];
                p.Line = _drawExp.listPointsExp[i].Line;
                ListPointsExp[i] = p;
            }
        }

        public void DrowBox(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP)
        {
            for (int i = 0; i < ListPointsExp.Count; i++)
            {
                var temp = new PointF[ListPointsExp[i].Line.Length];

                for (int j = 0; j < temp.Length; j++)
                {
                    temp[j].X = zoom * (ListPointsExp[i].Line[j].X + mMouseMove.X - centerP.X) + centerP.X;
                    temp[j].Y = zoom * (ListPointsExp[i].Line[j].Y + mMouseMove.Y - centerP.Y) + centerP.Y;
                }
                // Kept lines draw blue and removed ones light gray, so removed lines stay visible
                // for re-selection.
                if (ListPointsExp[i].IsExist)
                    graphics.DrawLines(bPen, temp);
                else
                    graphics.DrawLines(gPen, temp);
            }
        }
        public void DrowRealBox(Graphics graphics, float zoom, PointF mMouseMove, PointF centerP,bool drawDash)
        {
            // The drawing is delegated to DrawExp with the same zoom, pan and centre plus the dash
            // flag.
            _drawExp.Draw(graphics, zoom, mMouseMove, centerP,drawDash,0.001f);
        }
    }
}
