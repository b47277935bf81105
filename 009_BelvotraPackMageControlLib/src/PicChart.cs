/*
 * Implements a PictureBox-based XY chart that maps data values to pixels, draws axes, ruler ticks,
 * the data series and several overlays, and lets the user pan and box-zoom. Data enters through
 * SetData, SetSeven, SetDot and SetTangent. Each value is converted once with ToP into unzoomed
 * pixel coordinates using the current MinX/MinY, _zoomx/_zoomy and margin, so the overlay setters
 * depend on the scale left by the latest SetData. At paint time each drawn point passes through
 * ZoomPoint, which applies the shared view state (_zoom, the pan offset _middleP and the pivot
 * _centerP). ToData runs both steps backwards for the crosshair readout. The mouse handlers only
 * change that view state and invalidate; AddEvent and the IsZoom property attach them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.IxveLin.Common;

namespace Belvotra.PackMage.ControlLib
{
    public class PicChart : PictureBox
    {
        /// <summary>
        /// Integer zoom step, roughly 100 times the cube root of _zoom; ZoomChange moves it by 3
        /// and cubes it back, and the box zoom resyncs it, e.g. _zoom 8 gives 200.
        /// </summary>
        public int _zoomer = 100;

        float _zoom = 1.0f;
        /// <summary>
        /// Clamped into 0.01..1000: setting 5000 stores 1000 and setting 0 stores 0.01, so the
        /// divisions by the zoom elsewhere never divide by zero.
        /// </summary>
        public float Zoom
        {
            get
            {
                return _zoom;
            }
            set
            {
                if (value >= 1000) _zoom = 1000.0f;
                else if (value <= 0.01f) _zoom = 0.01f;
                else _zoom = value;
            }
        }
        /// <summary>
        /// Pan offset in unzoomed pixels, added to each point before it is scaled about _centerP in
        /// ZoomPoint.
        /// </summary>
        PointF _middleP = new PointF();
        /// <summary>
        /// Pan offset committed when the last middle drag or box zoom ended; a running middle drag
        /// adds its delta to this value.
        /// </summary>
        PointF _tMiddleP = PointF.Empty;
        /// <summary>
        /// Pivot of the zoom, only updated by the SizeChanged handler to the control's centre.
        /// </summary>
        public PointF _centerP = new PointF();
        /// <summary>
        /// Last cursor position in control pixels, read by the crosshair and the zoom box.
        /// </summary>
        PointF _mouseP = PointF.Empty;

        /// <summary>
        /// Corners of the rubber-band zoom box in screen pixels, reset to PointF.Empty when a drag
        /// ends.
        /// </summary>
        PointF _stp = new PointF();
        PointF _edp = new PointF();

        /// <summary>
        /// Start and current cursor position of a middle-button pan drag.
        /// </summary>
        PointF _mStp = PointF.Empty;
        PointF _mEdp = PointF.Empty;

        /// <summary>
        /// True between a left-button press and its release while box zoom is attached.
        /// </summary>
        bool _isMove = false;

        /// <summary>
        /// Margin in pixels on every side of the plot area; axes, ruler ticks, clipping and the
        /// data mapping all measure from it.
        /// </summary>
        float _OrgP = 40;
        [Category("New"), Description("坐标起点偏移")]
        public float OrgP
        {
            get
            {
                return _OrgP;
            }
            set
            {
                _OrgP = value;
            }
        }
        /// <summary>
        /// Pixels by which the axis lines overshoot the plot area; SetData also pads the data range
        /// by this many pixels on each side.
        /// </summary>
        [Description("箭头前后小偏移")]
        [Category("New")]
        public float LongP = 12;

        [Category("New"), Description("是否显示十字线")]
        public bool CrosshairsON = false;

        [Category("New"), Description("7字线颜色")]
        public Color ColorSeventLine = Color.Red;

        [Category("New"), Description("切线颜色")]
        public Color ColorTangentLine = Color.Red;

        [Category("New"), Description("十字线颜色")]
        public Color ColorCrossLine = Color.Gray;

        [Category("New"), Description("线条颜色")]
        public Color ColorLine = Color.Blue;

        [Category("New"), Description("线条颜色2")]
        public Color ColorLine2 = Color.LightBlue;

        bool _IsZoom = false;
        [Category("New"), Description("是否启用放大镜")]
        public bool IsZoom
        {
            get
            {
                return _IsZoom;
            }
            set
            {
                _IsZoom = value;
                if (_IsZoom) ZoomEvent();
                else SubZoomEvent();
            }
        }
        /// <summary>
        /// Colour of the 4-pixel pen used for data points, curve end points and key dots.
        /// </summary>
        [Description("关键点颜色")]
        [Category("New")]
        public Color ColorDot = Color.Blue;
        /// <summary>
        /// Axis bounds in data units; a non-empty SetData overwrites all four with the padded data
        /// range, and ToP, ToData and the rulers read them.
        /// </summary>
        [Description("X轴最小值")]
        [Category("New")]
        public float MinX = 0;
        [Category("New"), Description("X轴最大值")]
        public float MaxX = 100;
        [Category("New"), Description("Y轴最小值")]
        public float MinY = 0;
        [Category("New"), Description("Y轴最大值")]
        public float MaxY = 100;

        /// <summary>
        /// Axis captions drawn next to the ends of the X and Y axes.
        /// </summary>
        public string StrX = "X";
        public string StrY = "Y";

        /// <summary>
        /// Optional hook that turns the pixel-space data points into point lists for Curve and
        /// LineCurve modes; being static, it is shared by every PicChart.
        /// </summary>
        public static Func<List<PointF>, List<List<PointF>>> GetCurvePs = null;
        /// <summary>
        /// _zoomx and _zoomy are pixels per data unit; _ptoY is the pixel row where MinY sits, the
        /// bottom edge of the plot area.
        /// </summary>
        float _zoomx = 1, _zoomy = 1, _ptoY = 0;
        /// <summary>
        /// Ruler tick indices per data unit, recomputed on every DrawRulers call.
        /// </summary>
        float _toOneTenX = 1, _toOneTenY = 1;

        /// <summary>
        /// Function and domain from the function overload of SetData, kept for NewFuncPt.
        /// </summary>
        Func<float, float> _func = null;
        float _fminX = 0, _fmaxX = 0;
        /// <summary>
        /// Number of intervals the function overload of SetData samples; it yields SplitN + 1
        /// points.
        /// </summary>
        public int SplitN = 100;

        /// <summary>
        /// Input points with the smallest X, largest X, smallest Y and largest Y from the last
        /// non-empty SetData, before padding; on ties the earliest point wins because the
        /// comparisons are strict.
        /// </summary>
        public PointF LeftPoint = new PointF();
        public PointF RightPoint = new PointF();
        public PointF BottomPoint = new PointF();
        public PointF TopPoint = new PointF();

        /// <summary>
        /// Set by ResetRect just before PaintCurve is called.
        /// </summary>
        RectangleF rect = new RectangleF();
        /// <summary>
        /// _dataList holds points in unzoomed pixels; _dataSaveList keeps the caller's data values
        /// so ResetData can convert them again.
        /// </summary>
        List<PointF> _dataList = new List<PointF>();
        List<PointF> _dataSaveList = new List<PointF>();
        /// <summary>
        /// Each overlay keeps converted entries (Data in data units, Pt in unzoomed pixels) plus
        /// the raw input that ResetData replays.
        /// </summary>
        List<SevenData> _sevenList = new List<SevenData>();
        List<PointF> _sevenSaveList = new List<PointF>();
        List<SevenData> _dotList = new List<SevenData>();
        List<PointF> _dotSaveList = new List<PointF>();
        List<TangentData> _tangentList = new List<TangentData>();
        List<TangentData> _tangentSaveList = new List<TangentData>();
        /// <summary>
        /// Point lists from GetCurvePs, drawn as splines in Curve and LineCurve modes.
        /// </summary>
        List<List<PointF>> _curveList = new List<List<PointF>>();
        /// <summary>
        /// Custom painter called after the series with the Graphics, a pen, rect's four values, the
        /// current zoom and a converter from data values to screen pixels.
        /// </summary>
        public Action<System.Drawing.Graphics, System.Drawing.Pen, float, float, float, float, float, Func<PointF, PointF>> PaintCurve = null;

        Mode _mode = Mode.Line;

        private IContainer components = null;

        public PicChart()
        {
            InitializeComponent();
            // LoadCompleted comes from PictureBox's asynchronous image loading; it recomputes the
            // baseline row from the current height.
            LoadCompleted += (a, b) =>
            {
                _ptoY = Height - _OrgP;
            };
            this.SizeChanged += new EventHandler(PicChart_SizeChanged);
            // Paint handlers run in subscription order: axes, rulers, values, then the zoom box
            // when IsZoom is on; Value_Paint leaves the Graphics clipped to the plot area, so the
            // zoom box is clipped too.
            this.Paint += new PaintEventHandler(PicChart_Paint);
            this.Paint += new PaintEventHandler(Ruler_Paint);
            this.Paint += new PaintEventHandler(Value_Paint);
        }

        void PicChart_SizeChanged(object sender, EventArgs e)
        {
            // Only the pivot follows the new size (integer halves, so width 401 gives 200);
            // _zoomx, _zoomy, _ptoY and the stored pixel points keep the size from the last
            // SetData until SetData or ResetData runs again.
            _centerP = new PointF(this.Width / 2, this.Height / 2);
            this.Invalidate();
        }
        private void PicChart_MouseMove(object sender, MouseEventArgs e)
        {
            // Every move redraws, so the crosshair follows the cursor even with no button held.
            _mouseP = e.Location;
            switch (e.Button)
            {
                case MouseButtons.Left: //移动
                    {
                        break;
                    }
                case MouseButtons.Middle:       //放大缩小
                    {
                        _mEdp = e.Location;
                        // Dividing the drag by the zoom makes content follow the cursor one to
                        // one: at zoom 2 a 20-pixel drag adds 10 to the offset, which ZoomPoint
                        // scales back to 20 pixels.
                        _middleP.X = _tMiddleP.X + (_mEdp.X - _mStp.X) / _zoom;
                        _middleP.Y = _tMiddleP.Y + (_mEdp.Y - _mStp.Y) / _zoom;
                        this.Invalidate();
                        break;
                    }
            }
            this.Invalidate();
        }
        private void PicChart_MouseDown(object sender, MouseEventArgs e)
        {
            switch (e.Button)
            {
                case MouseButtons.Left: //移动
                    {
                        break;
                    }
                case MouseButtons.Middle:       //放大缩小
                    {
                        // Records the pan start; the offset reached so far stays in _tMiddleP.
                        _mStp = _mEdp = e.Location;
                        break;
                    }
                case MouseButtons.Right:        //复位                
                    {
                        // Right click returns to zoom 1 with no pan.
                        ResetZoom();
                        break;
                    }
            }
        }
        private void PicChart_MouseUp(object sender, MouseEventArgs e)
        {
            this.Focus();
            switch (e.Button)
            {
                case MouseButtons.Left: //移动
                    {
                        break;
                    }
                case MouseButtons.Middle:       //放大缩小
                    {
                        // Commits the pan so the next middle drag starts from here.
                        _tMiddleP = _middleP;
                        _mStp = _mEdp = PointF.Empty;
                        break;
                    }
            }
        }
        private void PicChart_Paint(object sender, PaintEventArgs e)
        {
            //绘制坐标轴

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            //线条颜色
            Pen pen = new Pen(Color.Black, 0.1f);
            //绘制坐标轴4个方向上画一小段线条
            e.Graphics.DrawLine(pen, new PointF(_OrgP - LongP, Height - _OrgP), new PointF(Width - _OrgP + LongP, Height - _OrgP));
            // Y axis along column _OrgP, from LongP below the X axis row to LongP above the plot's
            // top edge.
            e.Graphics.DrawLine(pen, new PointF(_OrgP, Height - _OrgP + LongP), new PointF(_OrgP, _OrgP - LongP));
            //绘制字体
            Font font = new Font("Tahoma", 9);
            SizeF xa = e.Graphics.MeasureString(StrX, font);
            // StrX is right-aligned to the end of the X axis overshoot and sits on the bottom edge
            // of the control.
            e.Graphics.DrawString(StrX, font, Brushes.Black, new PointF(Width - _OrgP + LongP - xa.Width, Height - xa.Height));
            e.Graphics.DrawString(StrY, font, Brushes.Black, new PointF(_OrgP + LongP, _OrgP - LongP));
        }
        private void Zoom_MouseDown(object sender, MouseEventArgs e)
        {
            // Only the left button starts a box, and a second press during a drag is ignored.
            if (e.Button != MouseButtons.Left) return;
            if (_isMove) return;
            _isMove = true;
            _stp = _edp = _mouseP;
            if (e != null)
                _stp = _edp = e.Location;
        }
        private void Zoom_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isMove) return;
            // Reads _mouseP rather than e.Location, so it depends on PicChart_MouseMove updating
            // it first for this event; AddEvent attaches that handler before IsZoom attaches this
            // one.
            _edp = _mouseP;
            this.Invalidate();
        }
        private void Zoom_MouseUp(object sender, MouseEventArgs e)
        {
            // Any other button ends the drag and discards the box.
            if (e.Button != MouseButtons.Left)
            {
                _stp = _edp = _edp = PointF.Empty;
                _isMove = false;
                this.Invalidate();
                return;
            }

            // A box under 10 pixels in either direction counts as a click and changes nothing.
            if (Math.Abs(_stp.X - _edp.X) < 10 || Math.Abs(_stp.Y - _edp.Y) < 10)
            {
                _stp = _edp = _edp = PointF.Empty;
                _isMove = false;
                this.Invalidate();
                return;
            }

            // Shifts the pan so the box centre lands on _centerP: ZoomPoint maps p to
            // zoom*(p+m-c)+c, and solving that for the box centre s gives the new m = m + (c -
            // s)/zoom.
            PointF pStp = new PointF((_stp.X + _edp.X) / 2, (_stp.Y + _edp.Y) / 2);
            _middleP.X = _middleP.X + (_centerP.X - pStp.X) / Zoom;
            _middleP.Y = _middleP.Y + (_centerP.Y - pStp.Y) / Zoom;
            // The smaller ratio makes the whole box fit; for a 400x300 control and a 100x50 box, x
            // is 4 and y is 6, so the zoom is multiplied by 4 before the setter clamps it.
            float x = this.Width / Math.Abs(_stp.X - _edp.X);
            float y = this.Height / Math.Abs(_stp.Y - _edp.Y);
            Zoom = Zoom * (x < y ? x : y);
            // Keeps _zoomer in step so later ZoomChange calls continue from the new zoom.
            _zoomer = (int)(Math.Pow(_zoom, 1.0 / 3) * 100);
            // Commits the new pan so a middle drag starts from it.
            _tMiddleP = _middleP;
            _stp = _edp = _edp = PointF.Empty;
            _isMove = false;
            this.Invalidate();
        }
        private void Zoom_MouseLeave(object sender, EventArgs e)
        {
            // Applies the pending box when the cursor leaves mid-drag, with a 1-pixel threshold
            // instead of 10; with no drag both corners are empty and it returns. Unlike
            // Zoom_MouseUp it neither updates _tMiddleP nor invalidates.
            if (Math.Abs(_stp.X - _edp.X) < 1 || Math.Abs(_stp.Y - _edp.Y) < 1) return;
            PointF pStp = new PointF((_stp.X + _edp.X) / 2, (_stp.Y + _edp.Y) / 2);
            _middleP.X = _middleP.X + (_centerP.X - pStp.X) / Zoom;
            _middleP.Y = _middleP.Y + (_centerP.Y - pStp.Y) / Zoom;
            float x = this.Width / Math.Abs(_stp.X - _edp.X);
            float y = this.Height / Math.Abs(_stp.Y - _edp.Y);
            Zoom = Zoom * (x < y ? x : y);
            _zoomer = (int)(Math.Pow(_zoom, 1.0 / 3) * 100);
            _stp = _edp = _edp = PointF.Empty;
            _isMove = false;
        }
        /// <summary>
        /// 绘制消除残影
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Zoom_Paint(object sender, PaintEventArgs e)
        {
            if (!_isMove) return;
            // Nothing is drawn until the cursor has moved away from the press point.
            if (TestClass.IsEquals(_stp, _edp)) return;
            TestClass.UIRedRectangle(e.Graphics, _stp, _edp);
        }

        void Value_Paint(object sender, PaintEventArgs e)
        {
            // Skips all series and overlays when the margins leave no plot area.
            if (Width < OrgP + OrgP || Height < OrgP + OrgP) return;
            // Clipping to the plot area keeps zoomed or panned content off the rulers, and it
            // stays in force for later Paint handlers.
            Region r = new Region(new RectangleF(_OrgP, _OrgP, Width - _OrgP - _OrgP, Height - _OrgP - _OrgP));
            e.Graphics.Clip = r;
            Pen pen2 = new Pen(ColorDot, 4);
            // SD draws a polyline with a dot on every point; a lone point draws nothing, because
            // even the first dot needs at least two points.
            var SD = new Action<Pen>(pen =>
            {
                if (_dataList.Count > 1)
                    TestClass.DrawPoint(e.Graphics, pen2, ZoomPoint(_dataList[0]));
                for (int i = 1; i < _dataList.Count; i++)
                {
                    e.Graphics.DrawLine(pen, ZoomPoint(_dataList[i]), ZoomPoint(_dataList[i - 1]));
                    TestClass.DrawPoint(e.Graphics, pen2, ZoomPoint(_dataList[i]));
                }
            });
            // DF passes all points to DrawCurve, which draws a cardinal spline through them.
            var DF = new Action<Pen>(pen =>
            {
                e.Graphics.DrawCurve(pen, ZoomPoint(_dataList));
            });
            // DC draws each list as a spline, dotting the first point of the first list and the
            // last point of every list that has more than one point.
            var DC = new Action<Pen>(pen =>
            {
                if (_curveList.Count > 0 && _curveList[0].Count > 0)
                    TestClass.DrawPoint(e.Graphics, pen2, ZoomPoint(_curveList[0][0]));
                for (int i = 0; i < _curveList.Count; i++)
                {
                    if (_curveList[i].Count > 1)
                        TestClass.DrawPoint(e.Graphics, pen2, ZoomPoint(_curveList[i][_curveList[i].Count - 1]));
                    e.Graphics.DrawCurve(pen, ZoomPoint(_curveList[i]));
                }
            });
            // LineCurve draws the polyline in ColorLine2 first, so the curves in ColorLine end up
            // on top.
            if (_mode == Mode.Line) SD(new Pen(ColorLine, 0.1f));
            else if (_mode == Mode.Curve) DC(new Pen(ColorLine, 0.1f));
            else if (_mode == Mode.FuncLine) DF(new Pen(ColorLine, 0.1f));
            else if (_mode == Mode.LineCurve)
            {
                SD(new Pen(ColorLine2, 0.1f));
                DC(new Pen(ColorLine, 0.1f));
            }
            if (PaintCurve != null)
            {
                // rect starts at the data value under the control's top-left corner and spans the
                // control size divided by the zoom.
                ResetRect();
                // The converter runs ToP and then ZoomPoint, turning data values into screen
                // pixels.
                PaintCurve(e.Graphics, new Pen(ColorLine, 0.1f), rect.X, rect.Y, rect.Width, rect.Height, _zoom,
                    p => ZoomPoint(ToP(p)));
            }
            Pen penS = new Pen(ColorSeventLine, 0.01f);
            Pen penS2 = new Pen(ColorSeventLine, 4);
            penS.DashStyle = DashStyle.Dot;
            Font font = new Font("Tahoma", 8);
            //7字线
            for (int i = 0; i < _sevenList.Count; i++)
            {
                PointF pt = ZoomPoint(_sevenList[i].Pt);
                // Dotted lines go from the point left to the Y axis and down to the X axis,
                // forming the 7 shape, then a dot and the original data values as a label.
                e.Graphics.DrawLine(penS, pt.X, pt.Y, _OrgP, pt.Y);
                e.Graphics.DrawLine(penS, pt.X, pt.Y, pt.X, Height - _OrgP);
                TestClass.DrawPoint(e.Graphics, penS2, pt);
                e.Graphics.DrawString(string.Format("({0},{1})", _sevenList[i].Data.X, _sevenList[i].Data.Y),
                    font, Brushes.Black, pt.X, pt.Y);
            }
            penS.Dispose();
            penS2.Dispose();
            //关键点
            for (int i = 0; i < _dotList.Count; i++)
            {
                TestClass.DrawPoint(e.Graphics, pen2, ZoomPoint(_dotList[i].Pt));
            }
            //切线点
            Pen penT = new Pen(ColorTangentLine, 0.01f);
            Pen penT2 = new Pen(ColorTangentLine, 4);
            penT.DashStyle = DashStyle.Dot;
            for (int i = 0; i < _tangentList.Count; i++)
            {
                PointF pt = ZoomPoint(_tangentList[i].Pt);
                // DrawTangent gets the data value rather than the converted point, because the
                // line equation needs data units.
                DrawTangent(e.Graphics, penT, _tangentList[i].Data, _tangentList[i].K);
                TestClass.DrawPoint(e.Graphics, penT2, pt);
                e.Graphics.DrawString(string.Format("({0},{1})", _tangentList[i].Data.X, _tangentList[i].Data.Y),
                    font, Brushes.Black, pt.X, pt.Y);
            }
            penT.Dispose();
            penT2.Dispose();
            //十字线
            if (CrosshairsON)
            {
                Pen penC = new Pen(ColorCrossLine, 0.01f);
                penC.DashStyle = DashStyle.Dot;
                // The crosshair spans the plot area through the cursor and is labelled with ToData
                // values; the X label sits 14 pixels above the X axis.
                e.Graphics.DrawLine(penC, _OrgP, _mouseP.Y, Width - _OrgP, _mouseP.Y);
                e.Graphics.DrawLine(penC, _mouseP.X, _OrgP, _mouseP.X, Height - _OrgP);
                PointF pT = ToData(_mouseP);
                e.Graphics.DrawString(pT.Y.ToString(), font, Brushes.Black, _OrgP, _mouseP.Y);
                e.Graphics.DrawString(pT.X.ToString(), font, Brushes.Black, _mouseP.X, Height - _OrgP - 14);
                penC.Dispose();
            }
        }
        /// <summary>
        /// Draws the line y = kx + d through data point pt across the plot area; a k at or above
        /// float.MaxValue, such as positive infinity, is drawn as a vertical line.
        /// </summary>
        private void DrawTangent(Graphics g, Pen pen, PointF pt, float k)
        {
            PointF pTop = ToP(pt);
            PointF pZoom = ZoomPoint(pTop);
            if (k >= float.MaxValue)
            {
                //无斜率
                g.DrawLine(pen, pZoom.X, _OrgP, pZoom.X, Height - _OrgP);
            }
            else
            {
                //其他，分为斜率在-1～1和其他范围内来计算起始点
                float d = pt.Y - k * pt.X;//Y=kx+d
                // Shallow lines run from the left to the right edge of the plot area, and steeper
                // ones from the top to the bottom edge, so the steep branch divides by a slope of
                // at least 1 in data units.
                if (k > -1 && k < 1)
                {
                    // Any second point on the line is enough to get its pixel slope. Here it is
                    // the one at data x = pt.X + 1.
                    PointF pX = ToP(new PointF(pt.X + 1, k * (pt.X + 1) + d));
                    // Pixel slope from two unzoomed points; ZoomPoint scales both axes by the same
                    // factor, so this is also the slope on screen. For pt (2,3) and k 0.5 the
                    // second point is (3,3.5), and the slope is -0.5 * _zoomy / _zoomx, negative
                    // because pixel y grows downward.
                    float cos = (pTop.Y - pX.Y) / (pTop.X - pX.X);
                    // Intercept of the screen line through the zoomed point.
                    float b = pZoom.Y - cos * pZoom.X;
                    g.DrawLine(pen, _OrgP, cos * _OrgP + b, Width - _OrgP, cos * (Width - _OrgP) + b);
                }
                else
                {
                    // Second point one data unit higher in y, found by solving x = (y - d) / k.
                    PointF pY = ToP(new PointF((pt.Y + 1 - d) / k, pt.Y + 1));
                    float cos = (pTop.Y - pY.Y) / (pTop.X - pY.X);
                    float b = pZoom.Y - cos * pZoom.X;
                    g.DrawLine(pen, (_OrgP - b) / cos, _OrgP, (Height - _OrgP - b) / cos, Height - _OrgP);
                }
            }
        }

        void Ruler_Paint(object sender, PaintEventArgs e)
        {
            DrawRulers(e.Graphics, _zoom);
        }
        private void DrawRulers(Graphics g, float zoom)
        {
            float tplx = 0, tply = 0, xMax = Width - _OrgP, yMin = Height - _OrgP;
            float wide = 20;
            float scale = 100;//刻度小长线
            // Tick indices per data unit, rounded to a 1-2-5 step; f makes about 500 indices span
            // the plot, so about five labelled ticks. Plot width 400, _zoomx 4 and zoom 1 give f =
            // 5, which rounds to 5, so a labelled tick every 100 indices falls every 20 data
            // units, 80 pixels apart.
            _toOneTenX = ToOneTwoFiveOf(5 * scale * _zoomx * zoom / (Width - _OrgP - _OrgP));
            _toOneTenY = ToOneTwoFiveOf(5 * scale * _zoomy * zoom / (Height - _OrgP - _OrgP));
            tplx = 0; tply = 0;
            // pt is the screen position of data value (0,0), the ToP formula with zero inputs
            // followed by ZoomPoint; tick i sits at data value i / _toOneTenX.
            PointF pt = ZoomPoint(_OrgP - MinX * _zoomx, _ptoY + MinY * _zoomy);
            // Index of the tick at the left edge of the plot, truncated toward zero, so the first
            // few ticks may lie left of _OrgP and are skipped below.
            int i = (int)((_OrgP - pt.X) * _toOneTenX / (_zoomx * zoom));
            var nX = new Action<int, float>((ix, ttplx) =>
            {
                // Every 100th index gets a full tick and its data value as a label, every 50th a
                // half tick, every 10th a third and every 5th a sixth; other indices draw nothing.
                // A negative multiple has remainder zero, so ticks left of data zero follow the
                // same pattern.
                if (0 == ix % scale)
                {
                    g.DrawLine(Pens.Black, ttplx, yMin, ttplx, yMin + wide);
                    g.DrawString((ix / _toOneTenX).ToString(), new Font("Tahoma", 8), Brushes.Black, ttplx + 1, yMin + wide - 11);
                }
                else if (0 == ix % (scale / 2)) g.DrawLine(Pens.Black, ttplx, yMin, ttplx, yMin + (wide / 2));
                else if (0 == ix % (scale / 10)) g.DrawLine(Pens.Black, ttplx, yMin, ttplx, yMin + wide * 1 / 3);
                else if (0 == ix % (scale / 20)) g.DrawLine(Pens.Black, ttplx, yMin, ttplx, yMin + wide * 1 / 6);
            });
            while (true)
            {
                // Walks right one index at a time until the tick passes xMax.
                tplx = pt.X + i / _toOneTenX * (_zoomx) * zoom;
                if (tplx < _OrgP)
                {
                }
                else if (tplx > xMax) break;
                else nX(i, tplx);
                i++;
            }
            //y
            i = (int)((pt.Y - yMin) * _toOneTenY / (_zoomy * zoom));
            var nY = new Action<int, float>((ix, ttply) =>
            {
                if (0 == ix % scale)
                {
                    g.DrawLine(Pens.Black, _OrgP, ttply, _OrgP - wide, ttply);
                    // Y labels are drawn as vertical text just left of the ticks.
                    g.DrawString((ix / _toOneTenY).ToString(), new Font("Tahoma", 8), Brushes.Black,
                        _OrgP - wide - 2, ttply,
                        new StringFormat(StringFormatFlags.DirectionVertical));
                }
                else if (0 == ix % (scale / 2)) g.DrawLine(Pens.Black, _OrgP, ttply, _OrgP - wide / 2, ttply);
                else if (0 == ix % (scale / 10)) g.DrawLine(Pens.Black, _OrgP, ttply, _OrgP - wide * 1 / 3, ttply);
                else if (0 == ix % (scale / 20)) g.DrawLine(Pens.Black, _OrgP, ttply, _OrgP - wide * 1 / 6, ttply);
            });
            while (true)
            {
                tply = pt.Y - i / _toOneTenY * (_zoomy) * zoom;
                if (tply > yMin)
                {
                }
                else if (tply < _OrgP) break;
                else nY(i, tply);
                i++;
            }
        }
        /// <summary>
        /// Rounds a scale factor to a 1-2-5 value. From 2 upward it returns the largest 1, 2 or 5
        /// times a power of ten not above the integer part, so 37 gives 20 and 5 gives 5. From 1 to
        /// 2 it returns 1. Below 1 it returns the reciprocal of the next such value above the
        /// integer part of 1/f, so 0.03 gives 1/50. Zero, negative or NaN input gives 0.005.
        /// </summary>
        private float ToOneTwoFiveOf(float f)
        {
            int i;
            int exp;
            if (f > 0 && f < 1)
            {
                i = (int)(1 / f);
                for (exp = 0; ; exp++)
                {
                    if (i < Math.Pow(10, exp)) return (float)(1 / Math.Pow(10, exp));
                    else if (i < Math.Pow(10, exp) * 2) return (float)(1 / (Math.Pow(10, exp) * 2));
                    else if (i < Math.Pow(10, exp) * 5) return (float)(1 / (Math.Pow(10, exp) * 5));
                }
            }
            else if (f >= 1 && f < 2)
            {
                return 1;
            }
            else if (f >= 2 && f < 20)
            {
                i = (int)f;
                for (exp = 0; ; exp++)
                {
                    if (i < Math.Pow(10, exp)) return (float)(Math.Pow(10, exp - 1) * 5);
                    else if (i < Math.Pow(10, exp) * 2) return (float)(Math.Pow(10, exp));
                    else if (i < Math.Pow(10, exp) * 5) return (float)(Math.Pow(10, exp) * 2);
                }
            }
            else if (f >= 20)
            {
                i = (int)f;
                for (exp = 0; ; exp++)
                {
                    if (i < Math.Pow(10, exp)) return (float)(Math.Pow(10, exp - 1) * 5);
                    else if (i < Math.Pow(10, exp) * 2) return (float)(Math.Pow(10, exp));
                    else if (i < Math.Pow(10, exp) * 5) return (float)(Math.Pow(10, exp) * 2);
                }
            }
            else return 0.005f;
        }
        /// <summary>
        /// Below 50 gives 1, 50 to 100 gives 10, 500 to 1000 gives 20 and 1000 to 2000 gives 50;
        /// everything else, including 100 to 500 and non-positive values, gives 1.
        /// </summary>
        private float ToOneTen(float f)
        {
            if (f > 0 && f < 50) return 1;
            else if (f >= 50 && f < 100) return 10;
            else if (f >= 500 && f < 1000) return 20;
            else if (f >= 1000 && f < 2000) return 50;
            else return 1;
        }

        /// <summary>
        /// Removing a handler that is not attached does nothing, so AddEvent can call this first
        /// without ever attaching a handler twice.
        /// </summary>
        public void SubEvent()
        {
            this.MouseMove -= new MouseEventHandler(PicChart_MouseMove);
            this.MouseDown -= new MouseEventHandler(PicChart_MouseDown);
            this.MouseUp -= new MouseEventHandler(PicChart_MouseUp);
            this.MouseMove -= new MouseEventHandler(Zoom_MouseMove);
            this.MouseDown -= new MouseEventHandler(Zoom_MouseDown);
            this.MouseUp -= new MouseEventHandler(Zoom_MouseUp);
            this.MouseLeave -= new EventHandler(Zoom_MouseLeave);
            this.Paint -= new PaintEventHandler(Zoom_Paint);
        }
        public void AddEvent()
        {
            SubEvent();
            this.MouseMove += new MouseEventHandler(PicChart_MouseMove);
            this.MouseDown += new MouseEventHandler(PicChart_MouseDown);
            this.MouseUp += new MouseEventHandler(PicChart_MouseUp);

            // Setting IsZoom attaches the box-zoom handlers after the ones above, which
            // Zoom_MouseMove relies on for _mouseP.
            IsZoom = true;
            CrosshairsON = true;
        }
        private void SubZoomEvent()
        {
            this.MouseMove -= new MouseEventHandler(Zoom_MouseMove);
            this.MouseDown -= new MouseEventHandler(Zoom_MouseDown);
            this.MouseUp -= new MouseEventHandler(Zoom_MouseUp);
            this.MouseLeave -= new EventHandler(Zoom_MouseLeave);
            this.Paint -= new PaintEventHandler(Zoom_Paint);
        }
        private void ZoomEvent()
        {
            // Removing first keeps repeated IsZoom = true from attaching each handler twice.
            SubZoomEvent();
            this.MouseMove += new MouseEventHandler(Zoom_MouseMove);
            this.MouseDown += new MouseEventHandler(Zoom_MouseDown);
            this.MouseUp += new MouseEventHandler(Zoom_MouseUp);
            this.MouseLeave += new EventHandler(Zoom_MouseLeave);
            this.Paint += new PaintEventHandler(Zoom_Paint);
        }
        public void SetData(List<PointF> data, Mode mode = Mode.Line)
        {
            // Empty input clears the series and curves and resets the view, but leaves the axis
            // bounds, the overlays and their saved inputs as they were.
            if (data == null || data.Count == 0)
            {
                _dataSaveList.Clear();
                _dataList.Clear();
                _curveList.Clear();
                _mode = mode;
                ResetZoom();
            }
            else
            {
                TestLastTime t = new TestLastTime();

                // ToList copies the caller's list, so later changes to it do not affect ResetData.
                _dataSaveList = data.ToList();
                _mode = mode;
                _dataList.Clear();
                ResetZoom();
                // The first point seeds all four bounds and extreme points.
                bool bN = true;
                for (int i = 0; i < data.Count; i++)
                {
                    if (bN)
                    {
                        bN = false;
                        MinX = MaxX = data[i].X;
                        MinY = MaxY = data[i].Y;
                        LeftPoint = RightPoint = BottomPoint = TopPoint = data[i];
                    }
                    if (data[i].X < MinX)
                    {
                        MinX = data[i].X;
                        LeftPoint = data[i];
                    }
                    else if (data[i].X > MaxX)
                    {
                        MaxX = data[i].X;
                        RightPoint = data[i];
                    }
                    if (data[i].Y < MinY)
                    {
                        MinY = data[i].Y;
                        BottomPoint = data[i];
                    }
                    else if (data[i].Y > MaxY)
                    {
                        MaxY = data[i].Y;
                        TopPoint = data[i];
                    }
                }
                // Padding of LongP pixels expressed in data units: a 400-pixel plot, LongP 12 and
                // X from 0 to 100 give 3, so the axis runs from -3 to 103.
                PointF pt = new PointF(LongP / (Width - _OrgP - _OrgP) * (MaxX - MinX), LongP / (Height - _OrgP - _OrgP) * (MaxY - MinY));
                // A zero-width range is widened around its single value so the scale stays finite.
                if (MaxX == MinX) pt.X = Math.Max(1, Math.Abs(MinX));
                if (MaxY == MinY) pt.Y = Math.Max(1, Math.Abs(MinY));
                MinX -= pt.X;
                MaxX += pt.X;
                MinY -= pt.Y;
                MaxY += pt.Y;
                // Pixels per data unit; the example above gives 400 / 106, about 3.77.
                _zoomx = (Width - _OrgP - _OrgP) / (MaxX - MinX);
                _zoomy = (Height - _OrgP - _OrgP) / (MaxY - MinY);
                _ptoY = Height - _OrgP;
                // Points are stored in unzoomed pixels, so painting only needs ZoomPoint.
                for (int i = 0; i < data.Count; i++) _dataList.Add(ToP(data[i]));
                // GetCurvePs receives pixel points, not data values.
                if (GetCurvePs != null) _curveList = GetCurvePs(_dataList);
                Zoom = 1;
                this.Invalidate();
            }
        }
        public void SetData(Func<float, float> func, float minX, float maxX)
        {
            if (func == null || minX >= maxX)
            {
                _func = null;
                _fminX = _fmaxX = 0;
                SetData(null, Mode.Line);
            }
            else
            {
                // A function that throws yields x itself for that sample instead of aborting the
                // chart.
                _func = (x) =>
                {
                    try
                    {
                        return func(x);
                    }
                    catch
                    {
                        return x;
                    }
                };
                _fminX = minX;
                _fmaxX = maxX;
                List<PointF> pts = new List<PointF>();
                // From 0 to 10 with SplitN 100 the step is 0.1 and there are 101 points; the last
                // one uses _fmaxX directly, so rounding in i * per cannot miss the end.
                float per = (_fmaxX - _fminX) / SplitN;
                for (int i = 0; i < SplitN; i++) pts.Add(new PointF(_fminX + i * per, _func(_fminX + i * per)));
                pts.Add(new PointF(_fmaxX, _func(_fmaxX)));
                SetData(pts, Mode.FuncLine);
            }
        }
        public void SetDataCurve(Action<Graphics, Pen, float, float, float, float, float, Func<PointF, PointF>> paintCurve)
        {
            // Only stores the painter; it does not rescale, and Zoom = 1 leaves any pan offset in
            // place.
            PaintCurve = paintCurve;
            Zoom = 1;
            this.Invalidate();
        }

        public void SetSeven(IEnumerable<PointF> data)
        {
            // Null or empty input clears both lists, and null returns before invalidating; points
            // are converted with the current scale, so call this after SetData.
            if (data == null || data.Count() == 0) _sevenSaveList.Clear();
            _sevenList.Clear();
            if (data == null) return;
            _sevenSaveList = data.ToList();
            foreach (PointF pt in data) _sevenList.Add(new SevenData() { Data = pt, Pt = ToP(pt) });
            this.Invalidate();
        }
        public void SetTangent(IEnumerable<TangentData> data)
        {
            if (data == null || data.Count() == 0) _tangentSaveList.Clear();
            _tangentList.Clear();
            if (data == null) return;
            _tangentSaveList = data.ToList();
            // The input's Pt carries the data value; the stored copy moves it to Data and puts the
            // pixel position in Pt.
            foreach (TangentData pt in data) _tangentList.Add(new TangentData() { Data = pt.Pt, Pt = ToP(pt.Pt), K = pt.K });
            this.Invalidate();
        }
        public void SetDot(IEnumerable<PointF> data)
        {
            if (data == null || data.Count() == 0) _dotSaveList.Clear();
            _dotList.Clear();
            if (data == null) return;
            _dotSaveList = data.ToList();
            foreach (PointF pt in data) _dotList.Add(new SevenData() { Data = pt, Pt = ToP(pt) });
            this.Invalidate();
        }
        /// <summary>
        /// 此部分用于动态产生图表
        /// </summary>
        private void NewFuncPt()
        {
            if (_func == null || _fminX >= _fmaxX) return;
            // T maps a control x pixel to its data x through the view transform.
            Func<float, float> T = (pt) => ToData(new PointF(pt, 0)).X;
            float minX = T(_OrgP);
            float maxX = T(Width - _OrgP);
            // Clamps the visible range to the function's domain.
            minX = minX > _fminX ? minX : _fminX;
            maxX = maxX < _fmaxX ? maxX : _fmaxX;
            _dataList.Clear();
            float sper = (maxX - minX) / 100;
            for (int i = 0; i < 100; i++)
            {
                // Each of the 100 slices is sampled at the step GetPer finds at its left end; idm
                // is how many steps fit, so a step wider than the slice adds no samples there.
                float per = GetPer(minX + i * sper);
                int idm = (int)(sper / per);
                for (int j = 0; j < idm; j++)
                    _dataList.Add(ToP(new PointF(minX + i * sper + j * per, _func(minX + i * sper + j * per))));
            }
            _dataList.Add(ToP(new PointF(maxX, _func(maxX))));
        }
        private float GetPer(float minX)
        {
            // Starts at the data width of one screen pixel (zoom 2 and _zoomx 4 give 0.125) and
            // halves it until the function changes by under one screen pixel over one step, or the
            // step reaches 0.000001.
            float per = 1 / _zoom / _zoomx;
            while (per > 0.000001f)
            {
                if (Math.Abs(_zoom * (_zoomy * (_func(minX + per) - _func(minX)))) < 1)
                {
                    break;
                }
                per = per / 2;
            }
            return per;
        }
        private void ResetRect()
        {
            // Data value under the top-left corner of the control.
            PointF pt = ToData(new PointF(0, 0));
            rect = new RectangleF(pt.X, pt.Y, Width / _zoom, Height / _zoom);
        }
        public void ResetData()
        {
            // Replays all saved inputs so they are converted with the current size and range;
            // SetData runs first because the overlays depend on its scale.
            SetData(_dataSaveList, _mode);
            SetSeven(_sevenSaveList);
            SetDot(_dotSaveList);
            SetTangent(_tangentSaveList);
        }
        /// <summary>
        /// 将数据转成控件图形上的点
        /// </summary>
        /// <param name="d"></param>
        /// <returns></returns>
        private PointF ToP(PointF d)
        {
            // With _OrgP 40, _zoomx 4 and MinX -3, data x 0 maps to pixel 52; y is flipped, so
            // MinY lands on _ptoY and larger values go up.
            return new PointF(_OrgP + _zoomx * (d.X - MinX), _ptoY - _zoomy * (d.Y - MinY));
        }
        private PointF ToVLength(float x, float y)
        {
            // Reverses only the scale and offset, without the margin or the flipped Y that ToP
            // applies.
            return new PointF(x / _zoomx + MinX, y / _zoomy + MinY);
        }

        private PointF ToData(PointF d)
        {
            // Undoes the view transform first, then the ToP mapping.
            d = NotZoomPoint(d);
            d.X = (d.X - _OrgP) / _zoomx + MinX;
            d.Y = (_ptoY - d.Y) / _zoomy + MinY;
            return d;
        }
        /// <summary>
        /// 改变缩小放大比例
        /// </summary>
        /// <param name="delta">+放大-缩小</param>
        public void ZoomChange(int delta)
        {
            // Steps _zoomer by 3 and cubes it, so each step changes the zoom by a similar factor.
            // A step that leaves _zoomer non-positive, under a zoom of 0.01 or above 1003 is
            // undone: going down from 100 the last accepted value is 22 (zoom about 0.0106), since
            // 19 would give 0.0069, and 1003 gives about 1009, which the setter clamps to 1000.
            _zoomer += delta > 0 ? 3 : -3;
            if (_zoomer <= 0 || _zoomer / 100.0f * (_zoomer / 100.0f) * (_zoomer / 100.0f) < 0.01f || _zoomer > 1003)
                _zoomer -= delta > 0 ? 3 : -3;
            Zoom = _zoomer / 100.0f * (_zoomer / 100.0f) * (_zoomer / 100.0f);  //10倍变化
            this.Invalidate();
        }
        /// <summary>
        /// 重置图形
        /// </summary>
        public void ResetZoom()
        {
            // Clears both the live and the committed pan, so a later middle drag starts from no
            // offset.
            _tMiddleP = _middleP = PointF.Empty;
            _zoomer = 100;
            Zoom = 1;
            this.Invalidate();
        }
        /// <summary>
        /// 曲线太密集的时候减少点数，以提高速度
        /// </summary>
        /// <param name="idx">曲线下标</param>
        /// <returns>曲线需要的点数，1 超过_curveList.Count</returns>
        private int CurveZoom(int idx)
        {
            // Scans down from half the list length and returns the first index whose zoomed point
            // is under 5 by TestClass.GetLong from the first point, or 1 if none is.
            if (_curveList.Count < idx) return 1;
            int i = _curveList[idx].Count / 2;
            while (i > 1)
            {
                if (TestClass.GetLong(ZoomPoint(_curveList[idx][0]), ZoomPoint(_curveList[idx][i])) < 5)
                {
                    break;
                }
                i--;
            }
            return i;

        }

        private PointF ZoomPoint(PointF pt)
        {
            // Zoom 1 with no pan is the identity. Otherwise each point is shifted by _middleP and
            // scaled about _centerP: with centre (200,150), zoom 2 and no pan, (250,150) maps to
            // (300,150).
            if (_zoom == 1 && _middleP.IsEmpty) return pt;
            float x = _zoom * (pt.X + _middleP.X - _centerP.X) + _centerP.X;
            float y = _zoom * (pt.Y + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        private PointF[] ZoomPoint(List<PointF> pt)
        {
            // Returns a new array on every path, so callers never share the stored list.
            if (_zoom == 1 && _middleP.IsEmpty) return pt.ToArray();
            if (pt != null)
            {
                PointF[] ptz = new PointF[pt.Count];
                float x = 0, y = 0;
                for (int i = 0; i < pt.Count; i++)
                {
                    x = _zoom * (pt[i].X + _middleP.X - _centerP.X) + _centerP.X;
                    y = _zoom * (pt[i].Y + _middleP.Y - _centerP.Y) + _centerP.Y;
                    ptz[i] = new PointF(x, y);
                }
                return ptz;
            }
            else return new PointF[0];
        }
        /// <summary>
        /// Same transform for separate coordinates, used by the rulers to place the data origin.
        /// </summary>
        private PointF ZoomPoint(float tx, float ty)
        {
            if (_zoom == 1 && _middleP.IsEmpty) return new PointF(tx, ty);
            float x = _zoom * (tx + _middleP.X - _centerP.X) + _centerP.X;
            float y = _zoom * (ty + _middleP.Y - _centerP.Y) + _centerP.Y;
            return new PointF(x, y);
        }
        private PointF NotZoomPoint(PointF pt)
        {
            if (_zoom == 1 && _middleP.IsEmpty) return pt;
            // Inverse of ZoomPoint: (300,150) at zoom 2 about (200,150) comes back to (250,150).
            float x = (pt.X - _centerP.X) / _zoom - _middleP.X + _centerP.X;
            float y = (pt.Y - _centerP.Y) / _zoom - _middleP.Y + _centerP.Y;
            return new PointF(x, y);
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the component container when one exists, then the PictureBox's own
            // resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sets the white background inside the ISupportInitialize and layout-suspension pair.
        /// </summary>
        private void InitializeComponent()
        {
            ((ISupportInitialize)this).BeginInit();
            this.SuspendLayout();
            this.BackColor = Color.White;
            ((ISupportInitialize)this).EndInit();
            this.ResumeLayout(false);
        }
    }
}
