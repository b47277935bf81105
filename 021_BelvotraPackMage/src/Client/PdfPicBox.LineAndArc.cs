/*
 * Drives interactive drawing on the picture box. It swaps the mouse, paint and key handlers
 * attached for each tool and runs the click, move and paint cycle that builds straight segments
 * and circular arcs. The working points _stp, _ctp and _edp and the radius _arcR stay in screen
 * (zoomed) coordinates while drawing. On commit, the points pass through NotZoomPoint and the
 * radius is divided by _zoom * PZoom to build a Parts entry under the next _name key; an undo
 * record is added and redo is cleared. Typed lengths and angles arrive through the EnterLength and
 * EnterAngle delegates, which are re-pointed as each constraint becomes fixed.
 */
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Design;
using System;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using System.Collections.Concurrent;
using System.Drawing;
using Belvotra.PackMage.ExtendMethod;

namespace Belvotra.PackMage.Client {
    public partial class PdfPicBox : PictureBox {

        #region==继续绑定当前一加入弧========
        /// <summary>
        /// 继续绑定当前一加入弧
        /// </summary>
        private void ArcChildEvent() {
            // Blank both input boxes before the end-point step so that radius or angle text from
            // the previous step does not stay on screen.
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            // Every arc-step handler is detached, and the two child handlers are removed before
            // being added, so repeated calls never leave one attached twice; a doubled MouseDown
            // would commit two arcs per click.
            MouseDown -= Arc_MouseDown;
            MouseMove -= Arc_MouseMove;
            MouseMove -= ArcAngle_MouseMove;
            MouseMove -= ArcLength_MouseMove;
            MouseDown -= ArcChildEvent_MouseDown;
            MouseMove -= ArcChildEvent_MouseMove;
            MouseDown += ArcChildEvent_MouseDown;
            MouseMove += ArcChildEvent_MouseMove;
            // Only Arc_Paint stays for the preview, and with _stp set it draws the partial arc
            // rather than a full circle.
            Paint -= ArcAngle_Paint;
            Paint -= ArcLength_Paint;
            Paint -= Arc_Paint;
            Paint += Arc_Paint;
            // The snapping handlers are added after the child handlers, so within one event they
            // run after them (C# events invoke in subscription order).
            CatchTargetPointEvent();
        }
        #endregion

        #region==文字========
        /// <summary>
        /// 文字
        /// </summary>
        private void SignTxtEvent() {
            // Unlike the Ctrl and Modify modes, this method does not itself attach the snapping
            // handlers.
            SubEvent();
            MouseDown += SignTxt_MouseDown;
            MouseMove += SignTxt_MouseMove;
            MouseUp += SignTxt_MouseUp;
            Paint += SignTxt_Paint;
            AddTLBR();
        }
        #endregion
        #region==Ctrl========
        /// <summary>
        /// Ctrl模式
        /// </summary>
        private void CtrlEvent() {
            // Besides the mouse and paint handlers, Ctrl mode routes key presses to
            // CtrlWhenKeyDown by replacing the WhenKeyDown delegate.
            _tool = DesignTool.Ctrl;
            SubEvent();
            MouseDown += Crtl_MouseDown;
            MouseMove += Ctrl_MouseMove;
            MouseUp += Crtl_MouseUp;
            MouseLeave += Ctrl_MouseLeave;
            Paint += Ctrl_Paint;
            WhenKeyDown = CtrlWhenKeyDown;
            CatchTargetPointEvent();
        }
        #endregion
        #region==Modify========
        /// <summary>
        /// Modify
        /// </summary>
        private void ModifyEvent() {
            // Follows the Ctrl pattern but adds no MouseUp, MouseLeave or key handler of its own.
            _tool = DesignTool.Modify;
            SubEvent();
            MouseDown += Modify_MouseDown;
            MouseMove += Modify_MouseMove;
            Paint += Modify_Paint;
            CatchTargetPointEvent();
        }
        #endregion


        #region==自动计算吸附点及线段处理========
        /// <summary>
        /// 自动计算吸附点及线段处理
        /// </summary>
        private void CatchTargetPointEvent() {
            // Catch_MouseMove is subscribed before CatchTargetPoint_MouseMove, so on each move it
            // runs first.
            SubCatchTargetPointEvent();
            MouseMove += Catch_MouseMove;
            MouseMove += CatchTargetPoint_MouseMove;
            Paint += CatchTargetPoint_Paint;
            AddTLBR();
        }
        #endregion


        #region==缩放========
        /// <summary>
        /// 缩放
        /// </summary>
        public void ZoomEvent() {
        }
        #endregion
        #region 公共


        #region==取消文字输入框及取消左键在控件上键弹起时状态清空========
        /// <summary>
        /// 取消文字输入框及取消左键在控件上键弹起时状态清空
        /// </summary>
        private void Base_MouseUp(object sender, MouseEventArgs e) {
            // Focus is taken on any button release so the control receives the key presses used
            // for typed lengths and angles.
            Focus();
            switch (e.Button) {
                case MouseButtons.Left:
                    if (_isTargetPointInput) {//是属于用户用键盘绘图的,当检测到鼠标时,直接转为用鼠标绘图.
                        _isTargetPointInput = false;
                        if (TxtLength != null) TxtLength("", PointF.Empty);
                        if (TxtAngle != null) TxtAngle("", PointF.Empty);
                        // Typed input is handed back to the saved TEnterLength and TEnterAngle
                        // handlers.
                        EnterLength = TEnterLength;
                        EnterAngle = TEnterAngle;
                    }
                    break;
            }
        }
        #endregion
        #endregion
        #region 画线



        #region==画线MouseDown========
        /// <summary>
        /// 画线MouseDown
        /// </summary>
        private void Line_MouseDown(object sender, MouseEventArgs e) {
            // Only the left button places points.
            if (e.Button != MouseButtons.Left) return;
            System.Drawing.PointF point = _mouseP;
            if (e != null) point = e.Location;
            // A pending snap point overrides the click position after conversion with ZoomPoint,
            // and it is used up by marking it empty.
            if (!_attractP.IsEmpty) {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            // With a segment in progress this click commits it; the first click of a chain only
            // sets the start point.
            if (_isCreate) {
                _isLine = false;
                _isArc = false;
                // _name is post-incremented, so the new part takes the current value and name - 1
                // is the part committed just before it.
                int name = _name++;
                PointF stp = NotZoomPoint(_stp);
                // If the previous part is a Kind.连线 line and StaticClasses.Equals2 with argument 1
                // matches its end to this start, the start takes that exact end, so consecutive
                // segments share one point.
                if (_partsList.ContainsKey(name - 1))//如果是在上一个点的子连续上.
                    if (_partsList[name - 1].PartsKind == Kind.连线)
                        if (StaticClasses.Equals2(stp, _partsList[name - 1].Edp, 1))
                            stp = _partsList[name - 1].Edp;
                Parts parts = new Parts(name, stp, NotZoomPoint(_edp));
                _partsList.Add(name, parts);
                // The undo record is stamped with the current time as an OLE Automation date;
                // clearing _redo stops redo from replaying steps that no longer follow.
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.添加零件, parts, time));
                _redo.Clear();
                // The next segment starts at the committed end, not at the click; after committing
                // (0,0)-(100,0), the next rubber band starts at (100,0).
                point = _edp;
                if (TxtLength != null) TxtLength("", PointF.Empty);
                if (TxtAngle != null) TxtAngle("", PointF.Empty);
                _isCreate = false;
            }
            // All three points collapse onto the start; _ctp keeps this value until
            // LineEnterLength or LineEnterAngle moves it.
            _ctp = _stp = _edp = point;
            _isCreate = true;
        }
        #endregion
        #region==画线MouseMove========
        /// <summary>
        /// 画线MouseMove
        /// </summary>
        private void Line_MouseMove(object sender, MouseEventArgs e) {
            ShowCatch samll;
            // The perpendicular-foot marker is removed on every move and re-added only when the
            // angle-locked branch finds a snap, so it cannot outlive that condition.
            _showCatch.TryRemove("LineCatch", out samll);
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            // Length locked (_isLine, with the length in _arcR, both set by LineEnterLength): the
            // pointer only chooses the direction.
            if (_isLine) {
                PointF endP = _mouseP;
                if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
                // F8 forces a horizontal or vertical line by keeping the larger offset; a start of
                // (0,0) and pointer (10,3) give end (10,0).
                if (_isF8) {
                    _edp.X = Math.Abs(endP.X - _stp.X) > Math.Abs(endP.Y - _stp.Y) ? endP.X : _stp.X;
                    _edp.Y = Math.Abs(endP.X - _stp.X) > Math.Abs(endP.Y - _stp.Y) ? _stp.Y : endP.Y;
                } else _edp = endP;
                float tLen = (float)UiMath.GetLong(_stp, _edp);
                // A pointer exactly on the start gives zero length; returning avoids dividing by
                // zero and leaves _edp unscaled.
                if (0 == tLen) return;
                // The direction vector is rescaled to the locked length: start (0,0), pointer
                // (3,4) and _arcR 10 give ratio 2 and end (6,8).
                float bili = _arcR / tLen;
                _edp.X = bili * (_edp.X - _stp.X) + _stp.X;
                _edp.Y = bili * (_edp.Y - _stp.Y) + _stp.Y;
            } else if (_isArc) {
                PointF endP = _mouseP;
                if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
                if (!UiMath.IsPositiveProjection(_stp, _ctp, endP)) return;
                _edp = UiMath.ExtensionLinePoint(_stp, _ctp, endP);
                PointF sample2PointF = PointF.Empty;
                // CatchTwo works in model coordinates; a found point replaces the end and is
                // published under the "LineCatch" key.
                if (CatchTwo(-1, NotZoomPoint(_stp), NotZoomPoint(_edp), out sample2PointF)) {
                    _edp = ZoomPoint(sample2PointF);
                    var sampleShowCatch = new ShowCatch(ShowCatchType.垂直垂足, sample2PointF, "");
                    _showCatch.AddOrUpdate("LineCatch", sampleShowCatch, (x, y) => sampleShowCatch);
                }
                _arcR = (float)UiMath.GetLong(_ctp, _edp);
            } else if (_isCreate) {//开始开
                _edp = _mouseP;
                if (!_attractP.IsEmpty) _edp = ZoomPoint(_attractP);
                if (_isF8) {
                    _edp.X = Math.Abs(_edp.X - _stp.X) > Math.Abs(_edp.Y - _stp.Y) ? _edp.X : _stp.X;
                    _edp.Y = Math.Abs(_edp.X - _stp.X) > Math.Abs(_edp.Y - _stp.Y) ? _stp.Y : _edp.Y;
                }
            }
        }
        #endregion
        #region==画线Paint========
        /// <summary>
        /// 画线Paint
        /// </summary>
        private void Line_Paint(object sender, PaintEventArgs e) {
            // Nothing is drawn until a start point exists.
            if (!_isCreate) {//画完关闭
                return;
            }
            // Length is measured in model coordinates, so the label shows the real length at any
            // zoom.
            float slength = (float)UiMath.GetLong(NotZoomPoint(_stp), NotZoomPoint(_edp));//修正显示实际长度
            // During keyboard entry the prompts are skipped and only the preview line is drawn.
            if (!_isTargetPointInput) {
                // A locked length gets no length prompt; when the angle is locked or fixed by F8,
                // the angle box is cleared instead.
                if (!_isLine)
                    DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(slength, false), _stp, _edp, TxtLength, ColorString, ColorDrawSign);
                if (!_isArc && !_isF8)
                    DrawUI.UIEnterAngle(e.Graphics, _stp, _edp, TxtAngle, ColorString, ColorDrawSign);
                else if (TxtAngle != null) TxtAngle("", PointF.Empty);
            }
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _edp);
        }
        #endregion
        #region==画线控制长度键盘输入画线方法========
        /// <summary>
        /// 画线控制长度键盘输入画线方法
        /// </summary>
        private void LineEnterLength(float data) {
            // The typed length is in model units and is scaled into screen units; 50 at _zoom 2
            // and PZoom 1 becomes 100.
            _arcR = data * _zoom * PZoom;
            _edp = _ctp = UiMath.ExtensionRadiusPoint(_stp, _edp, data * _zoom * PZoom);
            // If the angle is already fixed, by typing or by F8, both constraints are known: the
            // segment is committed and the next one starts at its end, with the end reset to the
            // pointer.
            if (_isArc || _isF8) {
                _isLine = false;
                _isArc = false;
                int name = _name++;
                Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_ctp));
                _partsList.Add(name, parts);
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.添加零件, parts, time));
                _redo.Clear();
                _stp = _ctp;
                _edp = _mouseP;
            } else {
                // Otherwise the length is locked, and Line_MouseMove lets the pointer choose only
                // the direction.
                _isLine = true;
            }
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }
        #endregion
        #region==画线控制角度键盘输入画线方法========
        /// <summary>
        /// 画线控制角度键盘输入画线方法
        /// </summary>
        private void LineEnterAngle(double data) {
            double tLen = UiMath.GetLong(_stp, _edp);
            float tag = UiMath.PointAngle(_stp, _edp);
            // The typed value is read relative to the current direction tag, measured from the
            // axis that bounds its 45-degree band; tag 100 with input 30 gives 120, tag 300 gives
            // 300, and a tag of 45 or less keeps 30.
            if (tag > 45 && tag < 90) data = 90 - data;
            else if (tag >= 90 && tag < 135) data = 90 + data;
            else if (tag >= 135 && tag < 180) data = 180 - data;
            else if (tag >= 180 && tag < 225) data = 180 + data;
            else if (tag >= 225 && tag < 270) data = 270 - data;
            else if (tag >= 270 && tag < 315) data = 270 + data;
            else if (tag >= 315) data = 360 - data;
            // The current length is kept and only the direction changes.
            _edp = _ctp = UiMath.AnglePoint(_stp, tLen, data);
            // If the length was locked earlier, this completes the segment; otherwise the angle
            // becomes locked.
            if (_isLine) {
                _isLine = false;
                _isArc = false;
                int name = _name++;
                Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_ctp));
                _partsList.Add(name, parts);
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.添加零件, parts, time));
                _redo.Clear();
                _stp = _ctp;
                _edp = _mouseP;
            } else {
                _isArc = true;
            }
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            Invalidate();
        }
        #endregion



        #endregion
        #region 画弧


        #region==弧MouseDown========
        /// <summary>
        /// 弧MouseDown
        /// </summary>
        private void Arc_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            System.Drawing.PointF point = _mouseP;
            if (e != null) point = e.Location;
            // A snap point overrides the click position.
            if (!_attractP.IsEmpty) point = ZoomPoint(_attractP);
            // Second click: the radius point under the pointer becomes the arc start and fixes
            // _arcR. Handlers switch to choosing the end, and a typed angle now means the end
            // angle.
            if (_isCreate) {
                _stp = _edp;
                _arcR = (float)UiMath.GetLong(_ctp, _stp);
                ArcChildEvent();
                EnterAngle = ArcEnterAngle3;
            } else {
                // First click: sets the center, with the end on top of it.
                _edp = _ctp = point;
                _isCreate = true;
            }
        }
        #endregion
        #region==弧MouseMove========
        /// <summary>
        /// 弧MouseMove
        /// </summary>
        private void Arc_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            // Until a center exists there is nothing to preview.
            if (!_isCreate) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            // F8 aligns the end horizontally or vertically with the center rather than with a
            // start point.
            if (_isF8) {
                _edp.X = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? endP.X : _ctp.X;
                _edp.Y = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? _ctp.Y : endP.Y;
            } else _edp = endP;
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }
        #endregion
        #region==角度(画弧)MouseMove========
        /// <summary>
        /// 角度(画弧)MouseMove
        /// </summary>
        private void ArcAngle_MouseMove(object sender, MouseEventArgs e) {
            // Attached once a radius is typed; the end is scaled onto the fixed radius, so the
            // pointer picks only the start direction.
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (!_isCreate) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            if (_isF8) {
                _edp.X = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? endP.X : _ctp.X;
                _edp.Y = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? _ctp.Y : endP.Y;
            } else _edp = endP;
            float tLen = (float)UiMath.GetLong(_ctp, _edp);
            if (0 == tLen) return;
            float bili = _arcR / tLen;
            _edp.X = bili * (_edp.X - _ctp.X) + _ctp.X;
            _edp.Y = bili * (_edp.Y - _ctp.Y) + _ctp.Y;
        }
        #endregion
        #region==长度(画弧)MouseMove========
        /// <summary>
        /// 长度(画弧)MouseMove
        /// </summary>
        private void ArcLength_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (!_isCreate) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            // Attached once a start angle is typed; the pointer is projected onto the ray from the
            // center through _stp, and positions behind the center are ignored.
            if (!UiMath.IsPositiveProjection(_ctp, _stp, endP)) return;
            _edp = UiMath.ExtensionLinePoint(_ctp, _stp, endP);
            // The distance along that ray becomes the radius.
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }
        #endregion
        #region==弧添加子圆及绘制数据字典MouseDown========
        /// <summary>
        /// 弧添加子圆及绘制数据字典MouseDown
        /// </summary>
        private void ArcChildEvent_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;//左键加点
            // A start equal to the end sets the large-arc flag directly, without calling
            // IsItLargeArc.
            if (_stp == _edp) _isLargeArc = true;
            else _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
            int name = _name++;//添加的图的编号默认
            // The radius is stored in model units by dividing by _zoom * PZoom, matching the
            // NotZoomPoint points.
            Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / (_zoom * PZoom), _isLargeArc);
            _partsList.Add(name, parts);
            double time = System.DateTime.Now.ToOADate();
            _undo.Add(new OpsCAD(EOperationCAD.添加零件, parts, time));
            _redo.Clear();
            // Resetting _arcR and _isCreate before ArcEvent makes the next arc begin from its
            // first step.
            _arcR = 1;
            _isCreate = false;
            ArcEvent();//子圆外重新绑定启始事件(每添加一个弧之后的启始事件)
        }
        #endregion
        #region==弧添加子圆MouseMove========
        /// <summary>
        /// 弧添加子圆MouseMove
        /// </summary>
        private void ArcChildEvent_MouseMove(object sender, MouseEventArgs e) {
            // The end is held on the circle of radius _arcR around _ctp. Unlike the other arc move
            // handlers, this one does not check _isCreate.
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            if (_isF8) {
                _edp.X = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? endP.X : _ctp.X;
                _edp.Y = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? _ctp.Y : endP.Y;
            } else _edp = endP;
            float tLen = (float)UiMath.GetLong(_ctp, _edp);
            if (0 == tLen) return;
            float bili = _arcR / tLen;
            _edp.X = bili * (_edp.X - _ctp.X) + _ctp.X;
            _edp.Y = bili * (_edp.Y - _ctp.Y) + _ctp.Y;
        }
        #endregion
        #region==长度(画弧)键盘输入画弧方法========
        /// <summary>
        /// 长度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterLength(float data) {
    // Radius typed before any start point: the free radius handler is dropped and the end is
    // pushed out to the typed radius along its current direction.
    this.MouseMove -= Arc_MouseMove;
            _edp = UiMath.ExtensionRadiusPoint(_ctp, _edp, data * _zoom * PZoom);
            _arcR = data * _zoom * PZoom;
    // The angle-step handlers replace the free ones; removing each before adding keeps it attached
    // only once.
    this.MouseMove -= ArcAngle_MouseMove;
    this.MouseMove += ArcAngle_MouseMove;
    this.Paint -= Arc_Paint;
    this.Paint -= ArcAngle_Paint;
            this.Paint += ArcAngle_Paint;
            // The next typed angle goes to ArcEnterAngle2, which places the start on this radius.
            EnterAngle = ArcEnterAngle2;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }
        #endregion
        #region==角度(画弧)键盘输入画弧方法========
        /// <summary>
        /// 角度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterAngle(double data) {
            this.MouseMove -= Arc_MouseMove;
            // The start angle is typed first: the point at the current pointer distance on that
            // angle becomes both start and end, and the pointer then picks only the radius along
            // that ray.
            _edp = _stp = UiMath.AnglePoint(_ctp, UiMath.GetLong(_ctp, _edp), data);
            this.MouseMove -= ArcLength_MouseMove;
            this.MouseMove += ArcLength_MouseMove;
            this.Paint -= Arc_Paint;
            this.Paint -= ArcLength_Paint;
            this.Paint += ArcLength_Paint;
            // The next typed length goes to ArcEnterLength2.
            EnterLength = ArcEnterLength2;
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            Invalidate();
        }
        #endregion
        #region==长度(画弧)键盘输入画弧方法2========
        /// <summary>
        /// 长度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterLength2(float data) {
            // With the start direction fixed, start and end move along it to the typed radius, and
            // the end-point step follows.
            _edp = _stp = UiMath.ExtensionRadiusPoint(_ctp, _edp, data * _zoom * PZoom);
            _arcR = data * _zoom * PZoom;
            ArcChildEvent();
            EnterAngle = ArcEnterAngle3;
            Invalidate();
        }
        #endregion
        #region==角度(画弧)键盘输入画弧方法2========
        /// <summary>
        /// 角度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterAngle2(double data) {
            // With the radius fixed, the start is placed at the typed angle on the circle.
            _edp = _stp = UiMath.AnglePoint(_ctp, _arcR, data);
            ArcChildEvent();
            EnterAngle = ArcEnterAngle3;
            Invalidate();
        }
        #endregion
        #region==键盘输入画弧方法3========
        /// <summary>
        /// 键盘输入画弧方法3
        /// </summary>
        private void ArcEnterAngle3(double data) {
            // The end is placed at the typed angle on the circle. The large-arc test has no
            // start-equals-end shortcut here, but the commit otherwise matches
            // ArcChildEvent_MouseDown.
            _edp = UiMath.AnglePoint(_ctp, _arcR, data);
            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
            int name = _name++;
            Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / (_zoom * PZoom), _isLargeArc);
            _partsList.Add(name, parts);
            double time = System.DateTime.Now.ToOADate();
            _undo.Add(new OpsCAD(EOperationCAD.添加零件, parts, time));
            _redo.Clear();
            _arcR = 1;
            _isCreate = false;
            ArcEvent();
            Invalidate();
        }
        #endregion
        #region==Paint========
        /// <summary>
        /// Paint
        /// </summary>
        private void Arc_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            // The radius label uses model units.
            float radius = (float)UiMath.GetLong(NotZoomPoint(_ctp), NotZoomPoint(_edp));
            // PointF.IsEmpty is true when both coordinates are zero. In that case a full circle is
            // shown with radius and angle prompts, and the angle is measured from the circle's
            // rightmost point (_ctp.X + _arcR, _ctp.Y); otherwise the arc from _stp to _edp is
            // drawn.
            if (_stp.IsEmpty) {
                if (!_isTargetPointInput) {
                    DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(radius, false), _ctp, _edp, TxtLength, ColorString, ColorDrawSign);
                    DrawUI.UIEnterAngle(e.Graphics, new PointF(_ctp.X + _arcR, _ctp.Y), _edp, _ctp, _arcR, TxtAngle, ColorString, ColorDrawSign);
                }
                e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
            } else {
                if (!_isTargetPointInput) DrawUI.UIEnterAngle(e.Graphics, new PointF(_ctp.X + _arcR, _ctp.Y), _edp, _ctp, _arcR, TxtAngle, ColorString, ColorDrawSign);
                DrawUI.DrawArc(e.Graphics, new Pen(ColorProcess), _stp, _edp, _ctp, _arcR, true);
            }
            // The radius line from center to end is drawn in both cases.
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
        }
        #endregion


        #region==角度(画弧)Paint========
        /// <summary>
        /// 角度(画弧)Paint
        /// </summary>
        private void ArcAngle_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            // With the radius fixed, only the angle prompt is shown, together with the full
            // circle.
            if (!_isTargetPointInput) DrawUI.UIEnterAngle(e.Graphics, new PointF(_ctp.X + _arcR, _ctp.Y), _edp, _ctp, _arcR, TxtAngle, ColorString, ColorDrawSign);
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
            e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
        }
        #endregion
        #region==长度(画弧)Paint========
        /// <summary>
        /// 长度(画弧)Paint
        /// </summary>
        private void ArcLength_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            // With the start angle fixed, only the length prompt is shown, in model units.
            if (!_isTargetPointInput) {
                float radius = (float)UiMath.GetLong(NotZoomPoint(_ctp), NotZoomPoint(_edp));
                DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(radius, false), _ctp, _edp, TxtLength, ColorString, ColorDrawSign);
            }
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
            e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
        }
        #endregion

        #endregion
    }
}
