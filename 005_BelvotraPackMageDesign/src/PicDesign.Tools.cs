/*
 * Runs the interactive tools of the drawing control: straight lines, arcs, picking parts with the
 * mouse or a box, text signs, and the Esc reset. The tools share screen-space state: _stp (start),
 * _ctp (centre or direction point) and _edp (current end), with _arcR as a radius or length in
 * screen units. Parts are converted to drawing units with NotZoomPoint before they go to AddParts.
 * Each tool moves through its steps by swapping handlers on MouseMove and Paint and by reassigning
 * the EnterLength and EnterAngle callbacks for typed values. The handlers are always removed
 * before they are added, so a handler is never attached twice. _isLine and _isArc work as the
 * length lock and the angle lock of the line tool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Design
{
    // 画线、画弧、文字标注、Esc 的处理照 021 PdfPicBox 的同名处理写成；选择(Ctrl)照 OutputDesign 写成，其捕捉点显示与框选相交直接用 OutputDesign 的同一份代码
    public partial class PicDesign
    {
        /// <summary>
        /// 有捕捉点时取捕捉点（屏幕坐标），否则取给定点
        /// </summary>
        private PointF Snap(PointF p) { return _attractP.IsEmpty ? p : ZoomPoint(_attractP); }

        /// <summary>
        /// F8 时终点锁到水平或竖直，取位移较大的那条轴（相等时竖直）。例：起点 (0,0)、鼠标 (10,3) 得 (10,0)
        /// </summary>
        private PointF F8Point(PointF from, PointF to)
        {
            if (!_isF8) return to;
            return Math.Abs(to.X - from.X) > Math.Abs(to.Y - from.Y) ? new PointF(to.X, from.Y) : new PointF(from.X, to.Y);
        }

        /// <summary>
        /// 提交一段直线（图纸坐标），经 AddParts 记入撤销；长度、角度的锁定随之解除
        /// </summary>
        private void AddLine(PointF st, PointF ed)
        {
            // Clearing both locks sends Line_MouseMove back to the branch that follows the mouse
            // freely for the next segment.
            _isLine = _isArc = false;
            AddParts(new Parts(0, st, ed), DateTime.Now.ToOADate());
        }

        /// <summary>
        /// 画线MouseDown
        /// </summary>
        private void Line_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            PointF point = Snap(e.Location);
            // The capture point counts for this click only. Snap must read it first; clearing it
            // earlier would drop the snap.
            _attractP.IsEmpty = true;
            // The first click only sets the start. Each later click commits the previewed segment
            // _stp→_edp, then continues from it.
            if (_isCreate) {
                PointF stp = NotZoomPoint(_stp);
                // If the previous part is a line whose end lies within 1 unit of this start, the
                // start is moved onto that exact end. Chained segments then share one point.
                Parts last;
                // _name - 1 is the key of the part added most recently, because each new part or
                // sign takes the next value of _name.
                if (_partsList.TryGetValue(_name - 1, out last) && last.PartsKind == Kind.Line && StaticClasses.Equals2(stp, last.Edp, 1))
                    stp = last.Edp;
                AddLine(stp, NotZoomPoint(_edp));
                // The next segment starts at the committed end, not at the clicked point, so the
                // segments stay chained even when the click lands elsewhere.
                point = _edp;
                if (TxtLength != null) TxtLength("", PointF.Empty);
                if (TxtAngle != null) TxtAngle("", PointF.Empty);
            }
            // _ctp is set as well, because the typed length and angle handlers and the
            // angle-locked branch of Line_MouseMove build on it.
            _ctp = _stp = _edp = point;
            // Drawing stays active after each segment; in this file only OnEscPart sets _isCreate
            // back to false.
            _isCreate = true;
        }

        /// <summary>
        /// 画线MouseMove
        /// </summary>
        private void Line_MouseMove(object sender, MouseEventArgs e) {
            ShowCatch samll;
            // The old pedal marker is removed on every move; it returns only when CatchTwo finds a
            // point on this move.
            _showCatch.TryRemove("LineCatch", out samll);
            // Hovering and left-dragging both update the preview; right and middle drags are
            // ignored.
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            PointF endP = Snap(_mouseP);
            if (_isLine) {
                // Once a length is typed, the mouse only sets the direction and the end is put at
                // length _arcR. Example: start (0,0), mouse (30,40), _arcR 100 gives end (60,80).
                _edp = UiMath.ExtensionRadiusPoint(_stp, F8Point(_stp, endP), _arcR);
            } else if (_isArc) {
                // With the angle locked, the end only slides along the ray _stp→_ctp. When
                // IsPositiveProjection rejects the mouse position, the previous end is kept.
                if (!UiMath.IsPositiveProjection(_stp, _ctp, endP)) return;
                _edp = UiMath.ExtensionLinePoint(_stp, _ctp, endP);
                PointF sample2PointF = PointF.Empty;
                if (CatchTwo(-1, NotZoomPoint(_stp), NotZoomPoint(_edp), out sample2PointF)) {
                    _edp = ZoomPoint(sample2PointF);
                    var sampleShowCatch = new ShowCatch(ShowCatchType.Pedal, sample2PointF, "");
                    _showCatch.AddOrUpdate("LineCatch", sampleShowCatch, (x, y) => sampleShowCatch);
                }
                _arcR = (float)UiMath.GetLong(_ctp, _edp);
            } else if (_isCreate) {//开始开
                // With neither value locked, the end follows the mouse, or the axis lock while F8
                // is on.
                _edp = F8Point(_stp, endP);
            }
        }

        /// <summary>
        /// 画线Paint
        /// </summary>
        private void Line_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) {//画完关闭
                return;
            }
            float slength = (float)UiMath.GetLong(NotZoomPoint(_stp), NotZoomPoint(_edp));//修正显示实际长度
            // While _isTargetPointInput is set, no labels are drawn; only the rubber-band line is.
            if (!_isTargetPointInput) {
                // Once a length is typed, its label is no longer shown. The angle label is hidden
                // while the angle is typed or F8 fixes it to an axis, and the angle box is then
                // emptied.
                if (!_isLine)
                    DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(slength, false), _stp, _edp, TxtLength, ColorString, ColorDrawSign);
                if (!_isArc && !_isF8)
                    DrawUI.UIEnterAngle(e.Graphics, _stp, _edp, TxtAngle, ColorString, ColorDrawSign);
                else if (TxtAngle != null) TxtAngle("", PointF.Empty);
            }
            e.Graphics.DrawLine(new Pen(ColorProcess), _stp, _edp);
        }

        /// <summary>
        /// 画线控制长度键盘输入画线方法
        /// </summary>
        private void LineEnterLength(float data) {
            // Typed values are in real units. They are scaled by _zoom to get screen
            // units.
            _arcR = data * _zoom;
            // The end keeps the current direction at the new length, and _ctp takes the same point
            // so that AddTypedLine can commit it. For example, typing 50 at zoom 2 gives _arcR
            // 100, so the end lands 100 px from _stp.
            _edp = _ctp = UiMath.ExtensionRadiusPoint(_stp, _edp, _arcR);
            // If the angle is already typed, or F8 fixes it, both values are known and the segment
            // is committed at once. Otherwise the length is locked and the mouse still picks the
            // direction.
            if (_isArc || _isF8) AddTypedLine();
            else _isLine = true;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 画线控制角度键盘输入画线方法
        /// </summary>
        private void LineEnterAngle(double data) {
            // The typed angle is read relative to the nearest axis of the current direction,
            // chosen by the octant of PointAngle. For example, a current angle of 100 with 20
            // typed gives 110, and 50 with 20 typed gives 70. Angles from 0 to 45 use the value as
            // typed.
            float tag = UiMath.PointAngle(_stp, _edp);
            if (tag > 45 && tag < 90) data = 90 - data;
            else if (tag >= 90 && tag < 135) data = 90 + data;
            else if (tag >= 135 && tag < 180) data = 180 - data;
            else if (tag >= 180 && tag < 225) data = 180 + data;
            else if (tag >= 225 && tag < 270) data = 270 - data;
            else if (tag >= 270 && tag < 315) data = 270 + data;
            else if (tag >= 315) data = 360 - data;
            // The current length is kept and only the direction is replaced.
            _edp = _ctp = UiMath.AnglePoint(_stp, (float)UiMath.GetLong(_stp, _edp), (float)data);
            // With the length already locked, the line is committed. Otherwise _isArc marks the
            // angle as locked for Line_MouseMove.
            if (_isLine) AddTypedLine();
            else _isArc = true;
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 键入的长度和角度都有了：提交 _stp→_ctp，下一段从它的终点接着画
        /// </summary>
        private void AddTypedLine() {
            // AddLine also clears both locks, so the next segment starts free from the new _stp.
            AddLine(NotZoomPoint(_stp), NotZoomPoint(_ctp));
            _stp = _ctp;
            // The preview end goes back to the mouse, so the next segment follows the mouse right
            // away.
            _edp = _mouseP;
        }

        /// <summary>
        /// 弧MouseDown
        /// </summary>
        private void Arc_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            // The first click sets the centre. The second fixes the start on the circle, at the
            // radius from the centre, and switches to choosing the end point.
            if (_isCreate) {
                // The radius is the distance from the centre to the previewed point that the mouse
                // chose.
                _arcR = (float)UiMath.GetLong(_ctp, _edp);
                ArcStart(_edp);
            } else {
                // The first click sets the centre. _edp starts on it, so the radius is 0 until the
                // mouse moves.
                _edp = _ctp = Snap(e.Location);
                _isCreate = true;
            }
        }

        /// <summary>
        /// 弧MouseMove
        /// </summary>
        private void Arc_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (!_isCreate) return;
            // The F8 axis lock is taken from the centre, so it gives a horizontal or vertical
            // radius line.
            _edp = F8Point(_ctp, Snap(e.Location));
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }

        /// <summary>
        /// 角度(画弧)MouseMove
        /// </summary>
        private void ArcAngle_MouseMove(object sender, MouseEventArgs e) {
            // Reuses the fixed-radius tracking, but only while an arc is being drawn.
            if (_isCreate) ArcChildEvent_MouseMove(sender, e);
        }

        /// <summary>
        /// 长度(画弧)MouseMove
        /// </summary>
        private void ArcLength_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (!_isCreate) return;
            PointF endP = Snap(e.Location);
            // With the start angle typed, the mouse only slides the start point along the ray from
            // the centre through _stp, and the radius follows it.
            if (!UiMath.IsPositiveProjection(_ctp, _stp, endP)) return;
            _edp = UiMath.ExtensionLinePoint(_ctp, _stp, endP);
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }

        /// <summary>
        /// 弧添加子圆及绘制数据字典MouseDown
        /// </summary>
        private void ArcChildEvent_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;//左键加点
            // A click with the end still on the start counts as a large arc. Otherwise
            // IsItLargeArc decides from the centre, start and end.
            AddArc(_stp == _edp || UiMath.IsItLargeArc(_ctp, _stp, _edp, false));
        }

        /// <summary>
        /// 弧添加子圆MouseMove
        /// </summary>
        private void ArcChildEvent_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            // The radius is fixed: the mouse is projected onto the circle of radius _arcR.
            _edp = UiMath.ExtensionRadiusPoint(_ctp, F8Point(_ctp, Snap(e.Location)), _arcR);
        }

        /// <summary>
        /// 提交 _stp→_edp 的弧（圆心 _ctp、半径 _arcR），再等下一个圆心
        /// </summary>
        private void AddArc(bool isLargeArc) {
            _isLargeArc = isLargeArc;
            // The radius is divided by the zoom into drawing units; for example, _arcR 200 at zoom
            // 4 is stored as 50.
            AddParts(new Parts(0, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / (_zoom), _isLargeArc), DateTime.Now.ToOADate());
            // The radius is reset to 1, as OnEscPart does, and the tool leaves create mode, so the
            // next click sets a new centre.
            _arcR = 1;
            _isCreate = false;
            ArcEvent();//子圆外重新绑定启始事件(每添加一个弧之后的启始事件)
        }

        /// <summary>
        /// 弧的起点定下（起点、终点先重合），改为选终点；键入的角度此后定终点
        /// </summary>
        private void ArcStart(PointF stp) {
            // The start and end coincide first, so the preview begins as an empty arc and grows as
            // the mouse moves.
            _edp = _stp = stp;
            ArcChildEvent();
            // From here on a typed angle sets the end and finishes the arc through ArcEnterAngle3.
            EnterAngle = ArcEnterAngle3;
            Invalidate();
        }

        /// <summary>
        /// 先键入半径或起点角度：不再随意改半径，换上该步的 MouseMove 与 Paint
        /// </summary>
        private void ArcFirstStep(MouseEventHandler move, PaintEventHandler paint) {
            // Removing Arc_MouseMove stops the radius from following the mouse. Removing move and
            // paint before adding them keeps each handler attached once, even if this step is
            // entered again.
            this.MouseMove -= Arc_MouseMove;
            this.MouseMove -= move;
            this.MouseMove += move;
            this.Paint -= Arc_Paint;
            this.Paint -= paint;
            this.Paint += paint;
            Invalidate();
        }

        /// <summary>
        /// 长度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterLength(float data) {
            // The radius is typed first here. The mouse only chooses the angle on that circle, and
            // the next typed angle sets the start point.
            _arcR = data * _zoom;
            // The preview point keeps its direction from the centre but moves onto the typed
            // radius.
            _edp = UiMath.ExtensionRadiusPoint(_ctp, _edp, _arcR);
            // A later typed angle goes to ArcEnterAngle2, which places the start on this fixed
            // radius.
            EnterAngle = ArcEnterAngle2;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            ArcFirstStep(ArcAngle_MouseMove, ArcAngle_Paint);
        }

        /// <summary>
        /// 角度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterAngle(double data) {
            // The angle is typed first here. It fixes the start on the current radius, and then
            // the mouse or a typed length finishes the start point.
            _edp = _stp = UiMath.AnglePoint(_ctp, UiMath.GetLong(_ctp, _edp), (float)data);
            // The radius here is the current distance to the mouse, and a later typed length goes
            // to ArcEnterLength2.
            EnterLength = ArcEnterLength2;
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            ArcFirstStep(ArcLength_MouseMove, ArcLength_Paint);
        }

        /// <summary>
        /// 长度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterLength2(float data) {
            _arcR = data * _zoom;
            // The start lies on the ray from the centre through the current point, at the typed
            // radius.
            ArcStart(UiMath.ExtensionRadiusPoint(_ctp, _edp, _arcR));
        }

        /// <summary>
        /// 角度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterAngle2(double data) {
            // _arcR is the radius typed earlier in ArcEnterLength, so only the angle is new.
            ArcStart(UiMath.AnglePoint(_ctp, _arcR, (float)data));
        }

        /// <summary>
        /// 键盘输入画弧方法3
        /// </summary>
        private void ArcEnterAngle3(double data) {
            // The end lies on the same circle as the start, so the arc closes with the radius
            // already fixed.
            _edp = UiMath.AnglePoint(_ctp, _arcR, (float)data);
            AddArc(UiMath.IsItLargeArc(_ctp, _stp, _edp, false));
            Invalidate();
        }

        /// <summary>
        /// Paint
        /// </summary>
        private void Arc_Paint(object sender, PaintEventArgs e) {
            // _stp.IsEmpty chooses the stage. While no start is set, the radius label and a full
            // circle are drawn; once it is set, only the angle label and the arc are drawn.
            if (_isCreate) ArcPreview(e.Graphics, _stp.IsEmpty, true, _stp.IsEmpty);
        }

        /// <summary>
        /// 角度(画弧)Paint
        /// </summary>
        private void ArcAngle_Paint(object sender, PaintEventArgs e) {
            // The radius was typed, so its label is left out.
            if (_isCreate) ArcPreview(e.Graphics, false, true, true);
        }

        /// <summary>
        /// 长度(画弧)Paint
        /// </summary>
        private void ArcLength_Paint(object sender, PaintEventArgs e) {
            // The start angle was typed, so only the radius label and a full circle are drawn.
            if (_isCreate) ArcPreview(e.Graphics, true, false, true);
        }

        /// <summary>
        /// 画弧过程的预览：半径（未缩放的实长）与角度标签，整圆或已定起点的弧，以及圆心到当前点的半径线
        /// </summary>
        private void ArcPreview(Graphics g, bool length, bool angle, bool circle) {
            if (!_isTargetPointInput) {
                // The label shows the length in drawing units, so it does not change with the
                // zoom.
                if (length) DrawUI.UIEnterLength(g, StaticUnits.FormatUnit((float)UiMath.GetLong(NotZoomPoint(_ctp), NotZoomPoint(_edp)), false), _ctp, _edp, TxtLength, ColorString, ColorDrawSign);
                // The angle is measured from a point one radius to the right of the centre, which
                // is the horizontal reference.
                if (angle) DrawUI.UIEnterAngle(g, new PointF(_ctp.X + _arcR, _ctp.Y), _edp, _ctp, _arcR, TxtAngle, ColorString, ColorDrawSign);
            }
            var pen = new Pen(ColorProcess);
            if (circle) g.DrawEllipse(pen, _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
            else DrawUI.DrawArc(g, pen, _stp, _edp, _ctp, _arcR, true);
            g.DrawLine(pen, _ctp, _edp);
        }

        //捕捉随机抓一条线段  线的选择处理部分
        private void Crtl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            PointF curP = e.Location;
            // The nearest part within the capture band (screen pixels) is picked. Polylines,
            // ellipses and curves are hit-tested by their point lists, one segment at a time.
            int? hit = null;
            // The search starts at the band, so only parts closer than the band count. Because of
            // the strict comparison, a tie keeps the part found first.
            float best = _band, zdist;
            foreach (var item in _partsList)
            {
                var p = item.Value;
                switch (p.PartsKind)
                {
                    case Kind.LineSLine:
                        zdist = MouseControls.CatchLineDist(ZoomPoint(p.Stp), ZoomPoint(p.Edp), curP, _band);
                        break;
                    case Kind.LineSArc:
                        zdist = MouseControls.CatchSLArcDist(ZoomPoint(p.Edp), ZoomPoint(p.Stp), ZoomPoint(p.Ctp), curP, p.IsLagArc, p.R * _zoom, _band);
                        break;
                    case Kind.LineMLine:
                    case Kind.LineEllipse:
                    case Kind.LineCurve:
                        // A point list with fewer than two points leaves the distance at the band,
                        // so such a part is never picked.
                        zdist = _band;
                        for (int i = 1; i < p.Points.Length; i++)
                            zdist = Math.Min(zdist, MouseControls.CatchLineDist(ZoomPoint(p.Points[i - 1]), ZoomPoint(p.Points[i]), curP, _band));
                        break;
                    // Kinds not listed here, such as Kind.Line, are skipped and cannot be picked.
                    default: continue;
                }
                if (zdist < best) { best = zdist; hit = item.Key; }
            }
            if (hit != null)
            {
                // Clicking an already picked part removes it only while Ctrl is held, otherwise it
                // stays picked.
                if (!_pickedList.Contains(hit.Value)) _pickedList.Add(hit.Value);
                else if (_isCtrl) _pickedList.Remove(hit.Value);
            }
            else//没有捕捉到线段的情况，就直接画选击框
            {
                // A miss starts a selection box: the markers are cleared and the hover handlers
                // give way to Intersect_MouseMove.
                _showCatch.Clear();
                this.MouseMove -= Ctrl_MouseMove;
                this.MouseMove -= Catch_MouseMove;
                this.MouseMove -= Intersect_MouseMove;
                this.MouseMove += Intersect_MouseMove;
                // The start and end coincide, so Ctrl_Paint draws no box until the mouse moves.
                _edp = _stp = curP;
            }
            // The edit buttons are refreshed after every click, whether or not a part was hit.
            SetEnableLA();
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
            EndCtrlBox(true);
        }

        /// <summary>
        /// 鼠标离开窗口范围
        /// </summary>
        private void Ctrl_MouseLeave(object sender, EventArgs e)
        {
            EndCtrlBox(false);
        }

        /// <summary>
        /// 结束框选：按住 Ctrl 时框中的逐个切换选中（松开时再更新编辑按钮），换回捕捉的 MouseMove，清掉框
        /// </summary>
        private void EndCtrlBox(bool mouseUp)
        {
            // Only with Ctrl held do the parts in the box toggle. A part that is already picked
            // and also in the box is removed from the picks.
            if (_isCtrl)
            {
                //把本次操作选择的全部放在选择队列中欲批量操作，关于线条选择始终固定下来
                foreach (var k in _tPickedList)
                {
                    if (!_pickedList.Contains(k)) _pickedList.Add(k);
                    else _pickedList.Remove(k);
                }
                // A mouse-leave ends the box without refreshing the buttons; only a mouse-up
                // refreshes them.
                if (mouseUp) SetEnableLA();
            }
            // Each handler is removed before the hover handlers are added back, so none is
            // attached twice.
            this.MouseMove -= Intersect_MouseMove;
            this.MouseMove -= Catch_MouseMove;
            this.MouseMove -= Ctrl_MouseMove;
            this.MouseMove += Catch_MouseMove;
            this.MouseMove += Ctrl_MouseMove;
            _showCatch.Clear();
            _tPickedList.Clear();
            // With the start and end both empty they compare equal, so Ctrl_Paint stops drawing
            // the box.
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;
            Invalidate();
        }

        /// <summary>
        /// 形状集合的绘制方式
        /// </summary>
        private void Ctrl_Paint(object sender, PaintEventArgs e)
        {
            // Picks are drawn in ColorSelect with arc centres marked; temporary Ctrl hits in the
            // second colour over them.
            DrawPicked(e.Graphics, _pickedList, ColorSelect, true);
            // Drawn after the picks, so the temporary hits appear on top in ColorSelect2.
            DrawPicked(e.Graphics, _tPickedList, ColorSelect2, false);
            if (!SpecialPointStaticClasses.IsEquals(_stp, _edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);//绘制选择框
        }

        /// <summary>
        /// 用 color 画出 keys 里的零件，markCentre 时标出弧的圆心
        /// </summary>
        private void DrawPicked(Graphics g, List<int> keys, Color color, bool markCentre)
        {
            foreach (var k in keys)
            {
                Parts p;
                //线段被切割了，对这种情况要考虑
                if (!_partsList.TryGetValue(k, out p)) continue;
                switch (p.PartsKind)
                {
                    case Kind.LineSLine: DrawParts.DrawLine(g, p, color, pt => ZoomPoint(pt)); break;
                    case Kind.LineSArc:
                        DrawParts.DrawArc(g, p, color, _zoom, pt => ZoomPoint(pt));
                        if (markCentre) Belvotra.IxveLin.Common.TestClass.DrawPoint(g, Pens.Yellow, ZoomPoint(p.Ctp));
                        break;
                    case Kind.LineMLine: DrawParts.DrawPolyline(g, p, color, pt => ZoomPoint(pt)); break;
                    case Kind.LineCurve: DrawParts.DrawBezier(g, p, color, pt => ZoomPoint(pt)); break;
                    case Kind.LineEllipse: DrawParts.DrawEllipse(g, p, color, pt => ZoomPoint(pt)); break;
                }
            }
        }

        /// <summary>
        /// 绘制交互部分
        /// </summary>
        private void CatchTargetPoint_Paint(object sender, PaintEventArgs e)
        {
            // Draws the markers in _showCatch, such as the Pedal point from Line_MouseMove.
            OutputDesign.PaintShowCatch(e, _showCatch, ColorAuxiliary, ColorCatchPt, _zoom, ZoomPoint);
        }

        /// <summary>
        /// 操作完成后，重置条件
        /// </summary>
        private void OnEscPart()
        {
            _cutList.Clear();

            _isCreate = false;
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;
            _arcR = 1;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);

            _tPickedList.Clear();
            _pickedList.Clear();
            // Every marked sign is unmarked, so no sign stays highlighted after Esc.
            for (int j = 0; j < _signList.Count; j++)
            {
                if (_signList[j].IsPacked)
                {
                    Signs var = _signList[j];
                    var.IsPacked = false;
                    _signList[j] = var;
                }
            }
            ResetEvent();

            Invalidate();

        }

        /// <summary>
        /// 按下鼠标左键判定起点，每次重新按下鼠标左键并不改变已有的点
        /// </summary>
        void SignTxt_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            Action act = null;
            PointF pf = _mouseP;//捕捉点
            if (e != null) pf = e.Location;
            // Only text signs are tested. The last one that contains the point is marked for
            // moving, and signs that do not contain it are unmarked.
            for (int i = 0; i < _signList.Count; i++)//是否能移动在已存在签名块上
            {
                if (_signList[i].SK != SignKind.Txt) continue;
                if (MouseControls.CatchBox(_signList[i].RectF.X, _signList[i].RectF.Y, _signList[i].RectF.Width, _signList[i].RectF.Height, pf))
                {
                    int j = i;
                    act = () =>
                           {
                               var p = _signList[j]; p.IsPacked = true; _signList[j] = p;//标记选中
                               _isMove = true;
                           };
                }
                else { var p = _signList[i]; p.IsPacked = false; _signList[i] = p; }
            }
            if (act != null)  //假如点击在签名块上set start ed
                act();
            else
                _isMove = false;
            // The start and end begin at the click, so the move offset or box size starts at zero.
            _stp = _edp = pf;   //假如点击在空白上set start end

        }

        /// <summary>
        /// 画一个矩形框试行修改_edp
        /// </summary>
        void SignTxt_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // During a left drag, _edp follows the mouse, either as the box corner or as the move
            // target.
            _edp = _mouseP;
            this.Invalidate();
        }

        /// <summary>
        /// 判定画签名块不是移动签名块
        /// </summary>
        void SignTxt_MouseUp(object sender, MouseEventArgs e)
        {
            #region 空白添加新签名
            if (e.Button != MouseButtons.Left) return;
            RectangleF rect = MouseCatch.TwoPointRect(_stp, _edp);//矩形框起始点走势
            // A plain click gives an empty rectangle, which becomes a 23×23 box at the click.
            if (rect.IsEmpty) rect = new RectangleF(_stp, new SizeF(23, 23));
            if (!_isMove && !rect.IsEmpty)
            {
                TextBox txtContent = new TextBox();
                txtContent.Location = new System.Drawing.Point((int)rect.Location.X, (int)rect.Location.Y);
                txtContent.Name = "txtContent";
                // Each side of the text box is at least 23 px.
                txtContent.Width = (int)(rect.Width > 23 ? rect.Width : 23);
                txtContent.Height = (int)(rect.Height > 23 ? rect.Height : 23);
                txtContent.Multiline = true;
                txtContent.BorderStyle = BorderStyle.FixedSingle;
                txtContent.ImeMode = ImeMode.NoControl;
                txtContent.Visible = true;
                bool isc = _isCtrl;
                // The text is committed when the box is validated. Empty text adds no sign, and
                // the box is removed either way.
                txtContent.Validating += (obj, ne) =>
                {
                    if (!string.IsNullOrEmpty(txtContent.Text))
                    {
                        // The sign takes the next value of _name, the same counter that
                        // Line_MouseDown reads as _name - 1.
                        int name = _name++;
                        PointF p = NotZoomPoint(rect.Location.X, rect.Location.Y);
                        _signList.Add(new Signs(name, txtContent.Text, SignKind.Txt, new PointF[] { p, p, new PointF(1f, 0), PointF.Empty, p }));
                    }
                    this.Controls.Remove(txtContent);
                    this.Focus();
                };
                this.Controls.Add(txtContent);
                txtContent.BringToFront();
                txtContent.Focus();
            }
            #endregion

            #region 移动上一个签名位置
            else if (_isMove)
            {
                for (int i = 0; i < _signList.Count; i++)
                {
                    if (!_signList[i].IsPacked) continue;
                    // Each marked sign moves by the drag offset from _stp to _edp, converted to
                    // drawing units.
                    _signList[i] = Signs.MoveSign(_signList[i], NotZoomPoint(_stp), NotZoomPoint(_edp));
                }
            }
            #endregion

            #region 只是为了选中框里的签名而已
            else
            {
                this.Focus();
            }
            #endregion
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            // The flags are cleared so the next press starts a fresh box or move.
            _isLine = _isMove = false;
            this.Invalidate();
        }

        void SignTxt_Paint(object sender, PaintEventArgs e)
        {
            Font font = new Font("Tahoma", SignFontSize);
            for (int i = 0; i < _signList.Count; i++)
            {
                if (!_signList[i].IsPacked) continue;

                Signs sg = _signList[i];
                if (_isMove)
                    sg.RectF = _signList[i].DrawSignMove(e.Graphics, ColorSelect, _zoom, _middleP, _centerP, font, _stp, _edp, 1f);
                else
                    sg.RectF = _signList[i].DrawSign(e.Graphics, ColorSelect, _zoom, _middleP, _centerP, font, 1.0f);
                // The rectangle that was drawn is stored back, so SignTxt_MouseDown hit-tests
                // against the latest drawn position.
                _signList[i] = sg;
            }
            // The box is drawn only while creating and only once the drag has a size.
            if (!_isMove && !_stp.IsEquals(_edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);
        }
    
        /// <summary>
        /// 相交选择方式
        /// </summary>
        private void Intersect_MouseMove(object sender, MouseEventArgs e)
        {
            // _edp goes by ref, so the shared helper can update the box corner from the mouse
            // position.
            OutputDesign.IntersectBox(ref _edp, _mouseP, _stp, _partsList, _isCtrl, _pickedList, _tPickedList, NotZoomPoint, SetEnableLA, Invalidate);
        }
    }
}
