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
    // 画线、画弧、文字标注、Esc 的处理照 021 PdfPicBox 的同名处理写成；选择(Ctrl)、捕捉点显示照 OutputDesign 写成
    public partial class PicDesign
    {
        /// <summary>
        /// 画线MouseDown
        /// </summary>
        private void Line_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            System.Drawing.PointF point = _mouseP;
            if (e != null) point = e.Location;
            // A pending snap point takes priority over the raw click. It is consumed here, so it
            // applies to one click only.
            if (!_attractP.IsEmpty) {
                point = ZoomPoint(_attractP);
                _attractP.IsEmpty = true;
            }
            // While a segment is in progress, this click commits it before starting the next one.
            if (_isCreate) {
                _isLine = false;
                _isArc = false;
                int name = _name++;
                PointF stp = NotZoomPoint(_stp);
                // If the previous part is a line whose end lies within 1 unit of this start, the
                // start is moved onto that exact end. Chained segments then share one point, not
                // two nearly equal ones.
                if (_partsList.ContainsKey(name - 1))//如果是在上一个点的子连续上.
                    if (_partsList[name - 1].PartsKind == Kind.Line)
                        if (StaticClasses.Equals2(stp, _partsList[name - 1].Edp, 1))
                            stp = _partsList[name - 1].Edp;
                // Parts are stored unzoomed, so they stay valid when the zoom changes.
                Parts parts = new Parts(name, stp, NotZoomPoint(_edp));
                _partsList.Add(name, parts);
                // Every added part gets an OLE Automation timestamp in the undo list. Any new part
                // clears redo, because the redo history no longer follows from it.
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.Paste, parts, time));
                _redo.Clear();
                // The next segment starts where the committed one ended, not at the click.
                point = _edp;
                if (TxtLength != null) TxtLength("", PointF.Empty);
                if (TxtAngle != null) TxtAngle("", PointF.Empty);
                _isCreate = false;
            }
            // Start, control and end points all collapse onto the click, so the new segment begins
            // with zero length.
            _ctp = _stp = _edp = point;
            _isCreate = true;
        }

        /// <summary>
        /// 画线MouseMove
        /// </summary>
        private void Line_MouseMove(object sender, MouseEventArgs e) {
            ShowCatch samll;
            // The perpendicular-foot marker is removed on every move. It reappears only if this
            // move finds one again.
            _showCatch.TryRemove("LineCatch", out samll);
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (_isLine) {
                PointF endP = _mouseP;
                if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
                // With F8 the line locks to its dominant axis. Example: start (0,0) and mouse
                // (10,3) give end (10,0).
                if (_isF8) {
                    _edp.X = Math.Abs(endP.X - _stp.X) > Math.Abs(endP.Y - _stp.Y) ? endP.X : _stp.X;
                    _edp.Y = Math.Abs(endP.X - _stp.X) > Math.Abs(endP.Y - _stp.Y) ? _stp.Y : endP.Y;
                } else _edp = endP;
                float tLen = (float)UiMath.GetLong(_stp, _edp);
                // A zero-length direction cannot be scaled, so the end point is left unchanged.
                if (0 == tLen) return;
                // Once a length is typed, the mouse only sets the direction and the end is
                // rescaled to length _arcR. Example: start (0,0), mouse (30,40), length 50, _arcR
                // 100 gives ratio 2 and end (60,80).
                float bili = _arcR / tLen;
                _edp.X = bili * (_edp.X - _stp.X) + _stp.X;
                _edp.Y = bili * (_edp.Y - _stp.Y) + _stp.Y;
            } else if (_isArc) {
                PointF endP = _mouseP;
                if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
                // Once an angle is fixed, the end slides only along that direction. Positions
                // behind the start are ignored.
                if (!UiMath.IsPositiveProjection(_stp, _ctp, endP)) return;
                _edp = UiMath.ExtensionLinePoint(_stp, _ctp, endP);
                PointF sample2PointF = PointF.Empty;
                // Snaps the end to a perpendicular foot when one is found, and records a marker
                // for painting.
                if (CatchTwo(-1, NotZoomPoint(_stp), NotZoomPoint(_edp), out sample2PointF)) {
                    _edp = ZoomPoint(sample2PointF);
                    var sampleShowCatch = new ShowCatch(ShowCatchType.Pedal, sample2PointF, "");
                    _showCatch.AddOrUpdate("LineCatch", sampleShowCatch, (x, y) => sampleShowCatch);
                }
                // The chosen length is kept in _arcR so a later length step can reuse it.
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

        /// <summary>
        /// 画线Paint
        /// </summary>
        private void Line_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) {//画完关闭
                return;
            }
            // The label shows the unzoomed, real length and not screen pixels.
            float slength = (float)UiMath.GetLong(NotZoomPoint(_stp), NotZoomPoint(_edp));//修正显示实际长度
            if (!_isTargetPointInput) {
                // No length label once the length is fixed, and no angle label once the angle is
                // fixed or F8 locks it.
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
            _edp = _ctp = UiMath.ExtensionRadiusPoint(_stp, _edp, data * _zoom);
            // If the direction is already fixed by a typed angle or by F8, the length completes
            // the segment. Otherwise only the length is locked and the mouse still picks the
            // direction.
            if (_isArc || _isF8) {
                _isLine = false;
                _isArc = false;
                int name = _name++;
                Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_ctp));
                _partsList.Add(name, parts);
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.Paste, parts, time));
                _redo.Clear();
                // The next segment is chained from the committed end.
                _stp = _ctp;
                _edp = _mouseP;
            } else {
                _isLine = true;
            }
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 画线控制角度键盘输入画线方法
        /// </summary>
        private void LineEnterAngle(double data) {
            double tLen = UiMath.GetLong(_stp, _edp);
            float tag = UiMath.PointAngle(_stp, _edp);
            // The typed angle is taken relative to the nearest axis of the current direction and
            // mapped to an absolute angle. Example: a current direction of 100 degrees with 20
            // typed gives 110.
            if (tag > 45 && tag < 90) data = 90 - data;
            else if (tag >= 90 && tag < 135) data = 90 + data;
            else if (tag >= 135 && tag < 180) data = 180 - data;
            else if (tag >= 180 && tag < 225) data = 180 + data;
            else if (tag >= 225 && tag < 270) data = 270 - data;
            else if (tag >= 270 && tag < 315) data = 270 + data;
            else if (tag >= 315) data = 360 - data;
            _edp = _ctp = UiMath.AnglePoint(_stp, (float)tLen, (float)data);
            // If a length was typed earlier, the angle completes the segment. Otherwise the angle
            // is locked and the length is still to come.
            if (_isLine) {
                _isLine = false;
                _isArc = false;
                int name = _name++;
                Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_ctp));
                _partsList.Add(name, parts);
                double time = System.DateTime.Now.ToOADate();
                _undo.Add(new OpsCAD(EOperationCAD.Paste, parts, time));
                _redo.Clear();
                _stp = _ctp;
                _edp = _mouseP;
            } else {
                _isArc = true;
            }
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 弧MouseDown
        /// </summary>
        private void Arc_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;
            System.Drawing.PointF point = _mouseP;
            if (e != null) point = e.Location;
            // A pending snap point overrides the click position.
            if (!_attractP.IsEmpty) point = ZoomPoint(_attractP);
            // The first click sets the centre. The second fixes the start on the circle and
            // switches to choosing the end point.
            if (_isCreate) {
                _stp = _edp;
                // The radius is fixed from the centre to the start.
                _arcR = (float)UiMath.GetLong(_ctp, _stp);
                ArcChildEvent();
                // A typed angle now sets the arc's end, not its start.
                EnterAngle = ArcEnterAngle3;
            } else {
                _edp = _ctp = point;
                _isCreate = true;
            }
        }

        /// <summary>
        /// 弧MouseMove
        /// </summary>
        private void Arc_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            // Nothing to preview until a centre exists.
            if (!_isCreate) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            if (_isF8) {
                _edp.X = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? endP.X : _ctp.X;
                _edp.Y = Math.Abs(endP.X - _ctp.X) > Math.Abs(endP.Y - _ctp.Y) ? _ctp.Y : endP.Y;
            } else _edp = endP;
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }

        /// <summary>
        /// 角度(画弧)MouseMove
        /// </summary>
        private void ArcAngle_MouseMove(object sender, MouseEventArgs e) {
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
            // Projects the mouse onto the fixed-radius circle around the centre. Same scaling as
            // for lines.
            float bili = _arcR / tLen;
            _edp.X = bili * (_edp.X - _ctp.X) + _ctp.X;
            _edp.Y = bili * (_edp.Y - _ctp.Y) + _ctp.Y;
        }

        /// <summary>
        /// 长度(画弧)MouseMove
        /// </summary>
        private void ArcLength_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.None && e.Button != MouseButtons.Left) return;
            if (!_isCreate) return;
            System.Drawing.PointF endP = e.Location;
            if (!_attractP.IsEmpty) endP = ZoomPoint(_attractP);
            // The start angle is fixed, so the mouse changes only the radius along that ray.
            // Positions behind the centre are ignored.
            if (!UiMath.IsPositiveProjection(_ctp, _stp, endP)) return;
            _edp = UiMath.ExtensionLinePoint(_ctp, _stp, endP);
            _arcR = (float)UiMath.GetLong(_ctp, _edp);
        }

        /// <summary>
        /// 弧添加子圆及绘制数据字典MouseDown
        /// </summary>
        private void ArcChildEvent_MouseDown(object sender, MouseEventArgs e) {
            if (e.Button != MouseButtons.Left) return;//左键加点
            // Start equal to end means a full circle, which is stored as a large arc.
            if (_stp == _edp) _isLargeArc = true;
            else _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
            int name = _name++;//添加的图的编号默认
            // The radius is divided by the same zoom factor used for the points, so it is stored
            // in real units like them.
            Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / (_zoom), _isLargeArc);
            _partsList.Add(name, parts);
            double time = System.DateTime.Now.ToOADate();
            _undo.Add(new OpsCAD(EOperationCAD.Paste, parts, time));
            _redo.Clear();
            // The radius resets to 1 for the next arc, and ArcEvent rebinds the handlers that wait
            // for a new centre.
            _arcR = 1;
            _isCreate = false;
            ArcEvent();//子圆外重新绑定启始事件(每添加一个弧之后的启始事件)
        }

        /// <summary>
        /// 弧添加子圆MouseMove
        /// </summary>
        private void ArcChildEvent_MouseMove(object sender, MouseEventArgs e) {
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

        /// <summary>
        /// 长度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterLength(float data) {
    // The radius is typed first here. The free-radius preview is dropped, and the mouse only
    // chooses the angle on that circle.
    this.MouseMove -= Arc_MouseMove;
            _edp = UiMath.ExtensionRadiusPoint(_ctp, _edp, data * _zoom);
            _arcR = data * _zoom;
    this.MouseMove -= ArcAngle_MouseMove;
    this.MouseMove += ArcAngle_MouseMove;
    this.Paint -= Arc_Paint;
    this.Paint -= ArcAngle_Paint;
            this.Paint += ArcAngle_Paint;
            // The next typed angle sets the start point.
            EnterAngle = ArcEnterAngle2;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 角度(画弧)键盘输入画弧方法
        /// </summary>
        private void ArcEnterAngle(double data) {
            this.MouseMove -= Arc_MouseMove;
            // The angle is typed first here. It fixes the start on the current radius, and then
            // the mouse or a typed value sets the length.
            _edp = _stp = UiMath.AnglePoint(_ctp, UiMath.GetLong(_ctp, _edp), (float)data);
            this.MouseMove -= ArcLength_MouseMove;
            this.MouseMove += ArcLength_MouseMove;
            this.Paint -= Arc_Paint;
            this.Paint -= ArcLength_Paint;
            this.Paint += ArcLength_Paint;
            // A typed length then finishes the start point and moves on to choosing the end.
            EnterLength = ArcEnterLength2;
            if (TxtAngle != null) TxtAngle("", PointF.Empty);
            Invalidate();
        }

        /// <summary>
        /// 长度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterLength2(float data) {
            // Start and end coincide until the end angle is chosen.
            _edp = _stp = UiMath.ExtensionRadiusPoint(_ctp, _edp, data * _zoom);
            _arcR = data * _zoom;
            ArcChildEvent();
            EnterAngle = ArcEnterAngle3;
            Invalidate();
        }

        /// <summary>
        /// 角度(画弧)键盘输入画弧方法2
        /// </summary>
        private void ArcEnterAngle2(double data) {
            _edp = _stp = UiMath.AnglePoint(_ctp, _arcR, (float)data);
            ArcChildEvent();
            EnterAngle = ArcEnterAngle3;
            Invalidate();
        }

        /// <summary>
        /// 键盘输入画弧方法3
        /// </summary>
        private void ArcEnterAngle3(double data) {
            // The final typed angle sets the end point and commits the arc right away.
            _edp = UiMath.AnglePoint(_ctp, _arcR, (float)data);
            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
            int name = _name++;
            Parts parts = new Parts(name, NotZoomPoint(_stp), NotZoomPoint(_edp), NotZoomPoint(_ctp), _arcR / (_zoom), _isLargeArc);
            _partsList.Add(name, parts);
            double time = System.DateTime.Now.ToOADate();
            _undo.Add(new OpsCAD(EOperationCAD.Paste, parts, time));
            _redo.Clear();
            _arcR = 1;
            _isCreate = false;
            ArcEvent();
            Invalidate();
        }

        /// <summary>
        /// Paint
        /// </summary>
        private void Arc_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            // The label shows the unzoomed radius.
            float radius = (float)UiMath.GetLong(NotZoomPoint(_ctp), NotZoomPoint(_edp));
            // With no start point yet, the full circle is previewed with radius and angle labels.
            // Afterwards only the arc is drawn.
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
            // The radius line from the centre to the current end is drawn in every state.
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
        }

        /// <summary>
        /// 角度(画弧)Paint
        /// </summary>
        private void ArcAngle_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            if (!_isTargetPointInput) DrawUI.UIEnterAngle(e.Graphics, new PointF(_ctp.X + _arcR, _ctp.Y), _edp, _ctp, _arcR, TxtAngle, ColorString, ColorDrawSign);
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
            e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
        }

        /// <summary>
        /// 长度(画弧)Paint
        /// </summary>
        private void ArcLength_Paint(object sender, PaintEventArgs e) {
            if (!_isCreate) return;
            if (!_isTargetPointInput) {
                float radius = (float)UiMath.GetLong(NotZoomPoint(_ctp), NotZoomPoint(_edp));
                DrawUI.UIEnterLength(e.Graphics, StaticUnits.FormatUnit(radius, false), _ctp, _edp, TxtLength, ColorString, ColorDrawSign);
            }
            e.Graphics.DrawLine(new Pen(ColorProcess), _ctp, _edp);
            e.Graphics.DrawEllipse(new Pen(ColorProcess), _ctp.X - _arcR, _ctp.Y - _arcR, _arcR * 2, _arcR * 2);
        }

        private void Crtl_MouseDown(object sender, MouseEventArgs e)
        {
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
                                // The toggle runs only for the final nearest hit. Clicking an
                                // already picked part removes it only while Ctrl is held,
                                // otherwise it stays picked.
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
                        // Polylines, ellipses and curves are hit-tested by their point lists, one
                        // segment at a time.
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
            if (fup != null)
            {
                fup();
                SetEnableLA();
            }
            else//没有捕捉到线段的情况，就直接画选击框  //如果没有选中的线就触发画选择框
            {
                #region 没有捕捉到线段的情况，就直接画选击框

                // A click with no hit starts a box select. Snap and idle move handlers are swapped
                // for the box handler until mouse-up or mouse-leave puts them back.
                _showCatch.Clear();
                this.MouseMove -= Ctrl_MouseMove;
                this.MouseMove -= Catch_MouseMove;
                this.MouseMove -= Intersect_MouseMove;
                this.MouseMove += Intersect_MouseMove;
                // Both box corners start at the click, so the box is empty until the mouse moves.
                _edp = _stp = curP;
                SetEnableLA();
                #endregion
            }
        }

        /// <summary>
        /// 不按下鼠标按键也触发此事件
        /// </summary>
        private void Ctrl_MouseMove(object sender, MouseEventArgs e)
        {

        }

        private void Crtl_MouseUp(object sender, MouseEventArgs e)
        {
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
            // Remove before add, so Catch and Ctrl move handlers are attached once each.
            this.MouseMove -= Intersect_MouseMove;
            this.MouseMove -= Catch_MouseMove;
            this.MouseMove -= Ctrl_MouseMove;
            this.MouseMove += Catch_MouseMove;
            this.MouseMove += Ctrl_MouseMove;

            _showCatch.Clear();
            _tPickedList.Clear();
            // Clearing the markers makes Ctrl_Paint stop drawing the box.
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
            // Leaving the control ends the box in the same way as mouse-up, so the box handler
            // never stays attached.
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
            // Temporary Ctrl hits are drawn in the second colour over the normal picks.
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
            // The box is drawn only when its corners differ, so a plain click draws nothing.
            if (!SpecialPointStaticClasses.IsEquals(_stp, _edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);//绘制选择框
        }

        /// <summary>
        /// 绘制交互部分
        /// </summary>
        private void CatchTargetPoint_Paint(object sender, PaintEventArgs e)
        {
            // One pen is reused, so the dash style set for one entry carries over to later
            // entries.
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
                    case ShowCatchType.DrawPoint:
                        DrawUI.UILittleX(e.Graphics,ZoomPoint(item.Value.Stp), ColorCatchPt);//绘制捕捉点
                       TestClass.DrawString(e.Graphics,item.Value.Name+ StaticClasses.ToStringP(item.Value.Stp, "", 0, 0), ZoomPoint(item.Value.Stp));//绘-制坐标点
                        break;

                }
            }
        }

        /// <summary>
        /// 操作完成后，重置条件
        /// </summary>
        private void OnEscPart()
        {
            // This clears all pending picks, anchors and the typed-length labels, and unpacks
            // signs. It then restores the event wiring of the active toolbar button.
            _cutList.Clear();

            _isCreate = false;
            _stp.IsEmpty = true;
            _ctp.IsEmpty = true;
            _edp.IsEmpty = true;
            // The radius is reset to 1, not 0.
            _arcR = 1;
            if (TxtLength != null) TxtLength("", PointF.Empty);
            if (TxtAngle != null) TxtAngle("", PointF.Empty);

            _tPickedList.Clear();
            _pickedList.Clear();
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
            // Every text sign is checked. Signs not under the cursor are unselected. When boxes
            // overlap, the last matching sign wins, because act is overwritten.
            for (int i = 0; i < _signList.Count; i++)//是否能移动在已存在签名块上
            {
                if (_signList[i].SK != SignKind.Txt) continue;
                if (MouseControls.CatchBox(_signList[i].RectF.X, _signList[i].RectF.Y, _signList[i].RectF.Width, _signList[i].RectF.Height, pf))
                {
                    int j = i;
                    act = () =>
                           {
                               // The item is copied out, changed and written back, so the change
                               // lands in the list.
                               var p = _signList[j]; p.IsPacked = true; _signList[j] = p;//标记选中
                               _isMove = true;
                           };
                }
                else { var p = _signList[i]; p.IsPacked = false; _signList[i] = p; }
            }
            // The selection is applied only after the loop. Otherwise a later non-matching box
            // would clear it again.
            if (act != null)  //假如点击在签名块上set start ed
                act();
            else
                _isMove = false;
            // A drag starts at the click point in both cases. For a move, _stp to _edp becomes the
            // offset.
            _stp = _edp = pf;   //假如点击在空白上set start end

        }

        /// <summary>
        /// 画一个矩形框试行修改_edp
        /// </summary>
        void SignTxt_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // _edp follows the snapped mouse position, not e.Location.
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
            // A plain click with no drag still gives a 23×23 box at the click point.
            if (rect.IsEmpty) rect = new RectangleF(_stp, new SizeF(23, 23));
            if (!_isMove && !rect.IsEmpty)
            {
                TextBox txtContent = new TextBox();
                txtContent.Location = new System.Drawing.Point((int)rect.Location.X, (int)rect.Location.Y);
                txtContent.Name = "txtContent";
                // The text box is never smaller than 23×23 pixels.
                txtContent.Width = (int)(rect.Width > 23 ? rect.Width : 23);
                txtContent.Height = (int)(rect.Height > 23 ? rect.Height : 23);
                txtContent.Multiline = true;
                txtContent.BorderStyle = BorderStyle.FixedSingle;
                txtContent.ImeMode = ImeMode.NoControl;
                txtContent.Visible = true;
                // isc is captured here, but the Validating handler does not read it.
                bool isc = _isCtrl;
                txtContent.Validating += (obj, ne) =>
                {
                    // Empty text creates no sign. The box is removed either way once it loses
                    // focus and validates.
                    if (!string.IsNullOrEmpty(txtContent.Text))
                    {
                        int name = _name++;
                        // The box location is on screen, so it is stored unzoomed. All five sign
                        // points start at this location, with (1,0) in the third slot.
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
                    // Each selected sign is shifted by the model-space offset from _stp to _edp.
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
            // The drag points are cleared and the move ends, so the next paint shows neither the
            // preview rectangle nor a pending move.
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _isLine = _isMove = false;
            this.Invalidate();
        }

        void SignTxt_Paint(object sender, PaintEventArgs e)
        {
            // The font size follows PZoom, so text scales with the view.
            Font font = new Font("Tahoma", SignFontSize);
            for (int i = 0; i < _signList.Count; i++)
            {
                // Only selected signs are drawn here.
                if (!_signList[i].IsPacked) continue;

                Signs sg = _signList[i];
                // During a drag, the sign is drawn offset by _stp to _edp before it is committed.
                if (_isMove)
                    sg.RectF = _signList[i].DrawSignMove(e.Graphics, ColorSelect, _zoom, _middleP, _centerP, font, _stp, _edp, 1f);
                else
                    sg.RectF = _signList[i].DrawSign(e.Graphics, ColorSelect, _zoom, _middleP, _centerP, font, 1.0f);
                // The drawn rectangle is stored back so MouseDown can hit-test the sign where it
                // appears on screen.
                _signList[i] = sg;
            }
            // The rubber-band rectangle appears only while drawing a new box, not while moving.
            if (!_isMove && !_stp.IsEquals(_edp))
                DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);
        }
    
        /// <summary>
        /// 相交选择方式
        /// </summary>
        private void Intersect_MouseMove(object sender, MouseEventArgs e)
        {
            _edp = _mouseP;
            //检测线段和选择框是否相交，相交就作为选中
            try
            {
                foreach (var item in _partsList)
                {
                    PointF[] tpf = item.Value.Points;

                    // Box corners are screen points, taken to model space before being tested
                    // against part points. Hits only ever add: with Ctrl they go to the temporary
                    // list, otherwise straight to the picks.
                    if (MouseControls.IntersectLine(tpf, 
                        NotZoomPoint(_stp), NotZoomPoint(_edp)))
                    {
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
                Console.WriteLine("-->Intersect_MouseMove 线条:" + ex.Message);

            }
            SetEnableLA();
            Invalidate();

        }

}
}
