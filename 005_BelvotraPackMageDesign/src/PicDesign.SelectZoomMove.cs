/*
 * Handles mouse and paint events for the PicDesign picture box in several modes: dynamic angle
 * annotation, picking parts by click or by dragging a box, drawing a fold line, rubber-band zoom,
 * and panning the whole drawing. The handlers share screen-space points (_stp, _edp, _ctp, _mStp,
 * _mEdp), the flags _isMove and _isCreate, and the pick lists _pickedList and _tPickedList. Part
 * geometry in _partsList is in drawing coordinates and goes through ZoomPoint or NotZoomPoint,
 * which depend on _zoom and _middleP. A box selection swaps MouseMove from Catch_MouseMove to
 * Contain_MouseMove and swaps it back on release or leave; zoom and pan copy _middleP into
 * _tMiddleP when a gesture ends.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Resolution;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        #region 事件方法

        /// <summary>
        ///标注——动态转圆弧角度
        /// </summary>
        private void SignAngle_MouseMove(object sender, MouseEventArgs e)
        {
            // Only an angle that is being created follows the mouse; otherwise the arc points stay
            // as they are.
            if (!_isCreate) return;

            var mousePoint = _mouseP;
            // The arc radius is the cursor's distance from the centre, so the arc grows and
            // shrinks as the mouse moves.
            _arcR = UiMath.GetLong(_ctp, mousePoint);

            // Both arc ends are recomputed from the centre with the new radius, so they stay on
            // the circle the cursor defines.
            _stp = UiMath.ExtensionRadiusPoint(_ctp, _stp, _arcR);
            _edp = UiMath.ExtensionRadiusPoint(_ctp, _edp, _arcR);

            // Which side of the arc the cursor lies on decides _isLargeArc, starting from whether
            // the current ends form a large arc; the paint handler uses it to choose the drawing
            // direction.
            _isLargeArc = MouseControls.CatchSLArcSide(_edp, _stp, _ctp, _mouseP,
                                                       UiMath.IsItLargeArc(_ctp, _stp, _edp), _arcR);
        }

        /// <summary>
        ///标注——动态显示转圆弧
        /// </summary>
        private void SignAngle_Paint(object sender, PaintEventArgs e)
        {
            //标注——动态显示转圆弧
            if (_isCreate)
            {
                // Leader lines join the stored points _tstp and _tedp to the current arc ends.
                e.Graphics.DrawLine(new Pen(ColorProcess), _tstp, _stp);
                e.Graphics.DrawLine(new Pen(ColorProcess), _tedp, _edp);
                // The end order is swapped between the two branches, so the arc, its arrow and the
                // angle text go round the other side of the centre.
                if (_isLargeArc)
                {
                    DrawUI.UIArrowArc(e.Graphics, new Pen(ColorProcess, 1f)
                                      , _stp, _edp, _ctp, _arcR);
                    // The angle is printed with two decimals and a degree sign at the point
                    // CenterArcPoint returns for the same end order.
                    e.Graphics.DrawString(
                        string.Format("{0:F2}°",
                                      UiMath.ArcAngle(_ctp, _stp, _edp, _isArc)),
                        new Font("Tahoma", SignFontSize),
                        new SolidBrush(ColorProcess)
                        , UiMath.CenterArcPoint(_ctp, _stp, _edp, _arcR, _isArc));
                }
                else
                {
                    DrawUI.UIArrowArc(e.Graphics, new Pen(ColorProcess, 1f)
                                      , _edp, _stp, _ctp, _arcR);
                    e.Graphics.DrawString(
                        string.Format("{0:F2}°",
                                      UiMath.ArcAngle(_ctp, _edp, _stp, _isArc)),
                        new Font("Tahoma", SignFontSize),
                        new SolidBrush(ColorProcess)
                        , UiMath.CenterArcPoint(_ctp, _edp, _stp, _arcR, _isArc));
                }
            }
            //動態缉取点
            else
            {
                // A first entry of -1 or lower means nothing is caught, and ContainsKey skips a
                // key whose part is gone; the catch cross is drawn only for parts that are not
                // arcs.
                if (_sac[0] > -1 && _partsList.ContainsKey(_sac[0]))
                {
                    if (_partsList[_sac[0]].PartsKind != Kind.Arc)
                    {
                        DrawUI.UILittleCross(e.Graphics, _stp, ColorCatchPt);
                    }
                }
            }
        }

        /// <summary>
        ///选中——点下左键-选中或取消
        /// </summary>
        private void Contain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            #region 双击-联系弹出菜单

            // ToOADate counts days, so 0.000005 is about 0.43 seconds; a second press that soon
            // and within 2 pixels of the last one counts as a double click.
            if (DateTime.Now.ToOADate() - _dct < 0.000005 &&
                MouseControls.CatchPoint(_mouseP, _dcp, 2f))
            {
                // A double click raises InputContain only when _ContainButton is set and no
                // attraction point is active, and it never toggles a part.
                if (!_ContainButton)
                    return;
                if (!_attractP.IsEmpty) return;

                if (StatusBarVisible != null) StatusBarVisible("");
                if (InputContain != null) InputContain();

                return;
            }
            #endregion

            // This press's time and place become the reference for the next double-click test.
            _dct = DateTime.Now.ToOADate();
            _dcp = _mouseP;

            // Only the toggle for the nearest part within range is kept, because each closer hit
            // replaces the action.
            var action = (Action)null;

            var npt = _mouseP;
            if (e != null) npt = e.Location;

            //滑近点
            var minL = Band;
            var tLong = 0f;
            foreach (var p1 in _partsList)
            {
                switch (p1.Value.PartsKind)
                {
                    //直线
                    case Kind.Line:
                        // The assignment inside the test stores the distance in tLong; lines and
                        // arcs are measured in screen pixels after zooming their points.
                        if (_band > (tLong = MouseControls.CatchLineDist(
                            ZoomPoint(p1.Value.Stp), ZoomPoint(p1.Value.Edp), npt, _band)))
                        {
                            if (tLong < minL)
                            {
                                minL = tLong;
                                var key = p1.Key;

                                // The key is copied to a local so the delegate toggles this part:
                                // a part not yet picked is added, and one already picked is
                                // removed.
                                action = () =>
                                              {
                                                  if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                                  else _pickedList.Remove(key);
                                              };
                            }
                        }
                        break;

                    //圆弧
                    case Kind.Arc:
                        // Edp is passed before Stp here, and the radius is scaled by _zoom to
                        // match the screen-space points.
                        if (_band > (tLong = MouseControls.CatchSLArcDist(
                            ZoomPoint(p1.Value.Edp), ZoomPoint(p1.Value.Stp), ZoomPoint(p1.Value.Ctp), npt,
                            p1.Value.IsLagArc, p1.Value.R * _zoom, _band)))
                        {
                            if (tLong < minL)
                            {
                                minL = tLong;
                                var key = p1.Key;

                                action = () =>
                                {
                                    if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                    else _pickedList.Remove(key);
                                };
                            }
                        }
                        break;

                    //折线
                    case Kind.PolyLine:
                    case Kind.Ellipse:
                    case Kind.Bezier:
                        // These kinds are measured in drawing units against the unzoomed cursor
                        // with _zBand, then multiplied by _zoom so they compare in pixels with
                        // lines and arcs; a distance of 2 units at zoom 3 counts as 6 pixels.
                        if (_band > (tLong = MouseControls.CatchPolyLineDist(
                            p1.Value.Points, NotZoomPoint(npt), _zBand) * _zoom))
                        {
                            if (tLong < minL)
                            {
                                minL = tLong;
                                var key = p1.Key;

                                action = () =>
                                         {
                                             if (!_pickedList.Contains(key)) _pickedList.Add(key);
                                             else _pickedList.Remove(key);
                                         };
                            }
                        }
                        break;
                }
            }

            // A click near a part toggles that one part; a click on empty space starts a box
            // selection instead.
            if (action != null)
                action();

            #region 要素选中描绘

            else
            {
                // Removing Contain_MouseMove before adding it keeps it subscribed once; both box
                // corners start at the press point.
                _isMove = true;
                MouseMove -= Catch_MouseMove;
                MouseMove -= Contain_MouseMove;
                MouseMove += Contain_MouseMove;
                _edp = _stp = npt;

            }

            #endregion
        }

        /// <summary>
        ///选中——拉范围选中
        /// </summary>
        private void Contain_MouseMove(object sender, MouseEventArgs e)
        {
            // Movement within the Equals2 tolerance of 3 from the start point does not change the
            // box.
            if (_stp.Equals2(_mouseP, 3)) return;

            _edp = _mouseP;

            // Each part's points are tested against the box, whose corners are converted to
            // drawing coordinates first.
            foreach (var k in _partsList)
            {
                var vs = k.Value.Points;

                if (MouseControls.IntersectLine(vs, NotZoomPoint(_stp), NotZoomPoint(_edp)))
                {
                    // The test is true when Ctrl, delete or add mode is on: then hits go into
                    // _tPickedList and are merged on release; in plain mode they go straight into
                    // _pickedList.
                    if ((!(!_isCtrl && !_isDelete) || _isAdd))
                    {
                        if (!_tPickedList.Contains(k.Key))
                            _tPickedList.Add(k.Key);
                    }
                    else
                    {
                        if (!_pickedList.Contains(k.Key) && !_isDelete)
                            _pickedList.Add(k.Key);
                    }
                    continue;
                }

                // Parts the box no longer touches leave the list they were put in, so shrinking
                // the box drops them again.
                if ((!(!_isCtrl && !_isDelete) || _isAdd))
                {
                    if (_tPickedList.Contains(k.Key)) _tPickedList.Remove(k.Key);
                }
                else
                {
                    if (_pickedList.Contains(k.Key) && !_isAdd && !_isDelete) _pickedList.Remove(k.Key);
                }
            }
            // Repainting shows the box and the parts it currently touches.
            Invalidate();
        }

        /// <summary>
        ///选中——拉范围选中
        /// </summary>
        private void Contain_MouseUp(object sender, MouseEventArgs e)
        {
            // The merge runs only in Ctrl, add or delete mode. Each touched part not yet picked is
            // added unless deleting; otherwise it is removed unless adding. With Ctrl alone this
            // toggles each part, and with delete alone it removes each one.
            if (!(!_isCtrl && !_isAdd) || _isDelete)
            {
                for (var i = 0; i < _tPickedList.Count; i++)
                {
                    if (!_pickedList.Contains(_tPickedList[i]) && !_isDelete) _pickedList.Add(_tPickedList[i]);
                    else if (!_isAdd) _pickedList.Remove(_tPickedList[i]);
                }
            }

            // Catch_MouseMove is restored, subscribed once, and the box points are cleared, so
            // Contain_Paint draws no rectangle.
            MouseMove -= Contain_MouseMove;
            MouseMove -= Catch_MouseMove;
            MouseMove += Catch_MouseMove;
            _tPickedList.Clear();
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;

            // Only a drag started on empty space needs the final repaint.
            if (!_isMove) return;
            _isMove = false;
            Invalidate();
        }

        /// <summary>
        ///选中——鼠标出界退出
        /// </summary>
        private void Contain_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control ends the box selection exactly as releasing the button does.
            if (!(!_isCtrl && !_isAdd) || _isDelete)
            {
                for (var i = 0; i < _tPickedList.Count; i++)
                {
                    if (!_pickedList.Contains(_tPickedList[i]) && !_isDelete) _pickedList.Add(_tPickedList[i]);
                    else if (!_isAdd) _pickedList.Remove(_tPickedList[i]);
                }
            }
            MouseMove -= Contain_MouseMove;
            MouseMove -= Catch_MouseMove;
            MouseMove += Catch_MouseMove;
            _tPickedList.Clear();
            _stp.IsEmpty = true;
            _edp.IsEmpty = true;
            _ctp.IsEmpty = true;

            if (!_isMove) return;
            _isMove = false;
            Invalidate();
        }

        /// <summary>
        ///选择——选中图层
        /// </summary>
        private void Contain_Paint(object sender, PaintEventArgs e)
        {
            // During a drag in Ctrl, add or delete mode, the touched parts are drawn in
            // ColorSelect2, and keys whose part is gone are skipped.
            for (var i = 0; i < _tPickedList.Count; i++)
            {
                if (!_partsList.ContainsKey(_tPickedList[i])) continue;

                switch (_partsList[_tPickedList[i]].PartsKind)
                {
                    case Kind.Line:
                        DrawParts.DrawLine(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2
                                           , pt => ZoomPoint(pt));
                        break;

                    case Kind.Arc:
                        DrawParts.DrawArc(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2
                                          , _zoom, pt => ZoomPoint(pt));
                        break;

                    case Kind.PolyLine:
                        DrawParts.DrawPolyline(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2
                                               , pt => ZoomPoint(pt));
                        break;

                    case Kind.Bezier:
                        DrawParts.DrawBezier(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2,
                                             pt => ZoomPoint(pt));
                        break;

                    case Kind.Ellipse:
                        DrawParts.DrawEllipse(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2,
                                             pt => ZoomPoint(pt));
                        break;
                }

            }
            // Coinciding corners, as after a press with no movement, draw no rectangle.
            if (_stp.IsEquals(_edp)) return;

            DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);
        }

        /// <summary>
        ///绘制底线--点击
        /// </summary>
        private void FoldLine_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            #region 线，双击确定线-联系弹出菜单

            // After the second click the line is held; a double click by the same time and
            // distance test confirms it and passes its ends in drawing coordinates to
            // InputFoldLine, while a single click only records time and place.
            if (_isLine)
            {
                if (DateTime.Now.ToOADate() - _dct < 0.000005 &&
                    MouseControls.CatchPoint(_mouseP, _dcp, 2f))
                {
                    _isLine = false;

                    if (StatusBarVisible != null) StatusBarVisible("");
                    if (InputFoldLine != null) InputFoldLine(NotZoomPoint(_stp), NotZoomPoint(_edp));
                }
                else
                {
                    _dct = DateTime.Now.ToOADate();
                    _dcp = _mouseP;
                }
                return;
            }

            #endregion

            var npt = _mouseP;
            if (e != null) npt = e.Location;

            // An active attraction point replaces the cursor, converted to screen coordinates.
            if (!_attractP.IsEmpty) npt = ZoomPoint(_attractP);

            // The first click puts all three points at the start; the second fixes the line and
            // waits for the confirming double click.
            if (_isCreate)
            {
                _isCreate = false;
                _isLine = true;
                if (StatusBarVisible != null) StatusBarVisible(msg20);
            }
            else
            {
                _ctp = _stp = _edp = npt;
                _isCreate = true;
                if (StatusBarVisible != null) StatusBarVisible(msg19);
            }
        }

        /// <summary>
        ///绘制底线--跟踪
        /// </summary>
        private void FoldLine_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isCreate) return;
            if (_stp.Equals2(_mouseP, 3)) return;

            // _ctp holds the raw or snapped cursor, and _edp is the end that is drawn.
            _ctp = _mouseP;
            if (!_attractP.IsEmpty) _ctp = ZoomPoint(_attractP);

            // In F8 mode the longer axis wins: start (10,10) and cursor (50,20) give dx 40 > dy
            // 10, so the end is (50,10), a horizontal line; equal offsets give a vertical line.
            if (_isF8)
            {
                _edp.X = Math.Abs(_ctp.X - _stp.X) > Math.Abs(_ctp.Y - _stp.Y) ? _ctp.X : _stp.X;
                _edp.Y = Math.Abs(_ctp.X - _stp.X) > Math.Abs(_ctp.Y - _stp.Y) ? _stp.Y : _ctp.Y;
            }
            else
                _edp = _ctp;
        }

        /// <summary>
        ///绘制底线--跟踪
        /// </summary>
        private void FoldLine_Paint(object sender, PaintEventArgs e)
        {
            DrawUI.UIRightHandHelix(e.Graphics, _stp, _edp, ColorRightHandHelix, 1f);
        }

        /// <summary>
        ///缩放--点击开始左键
        /// </summary>
        private void Zoom_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // A second press during a zoom drag does not restart the box.
            if (_isMove) return;
            _isMove = true;

            _mEdp = _mStp = _mouseP;
            if (e != null) _mEdp = _mStp = e.Location;
        }

        /// <summary>
        ///缩放--移动矩形
        /// </summary>
        private void Zoom_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isMove) return;
            _mEdp = _mouseP;
            Invalidate();
        }

        /// <summary>
        ///缩放--点击鼠标左键
        /// </summary>
        private void Zoom_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            // A box under 1 pixel wide or high is ignored before the divisions below, and the drag
            // state is left as it is.
            if (Math.Abs(_mStp.X - _mEdp.X) < 1 || Math.Abs(_mStp.Y - _mEdp.Y) < 1) return;

            var hafP = new PointF((_mStp.X + _mEdp.X) / 2, (_mStp.Y + _mEdp.Y) / 2);
            // The pan moves the box centre to _centerP, in drawing units: centre (400,300), box
            // centre (500,300) and zoom 2 lower _middleP.X by 50.
            _middleP.X += (_centerP.X - (hafP.X)) / _zoom;
            _middleP.Y += (_centerP.Y - hafP.Y) / _zoom;

            // The smaller factor lets the whole box fit: an 800×600 control and a 200×100 box give
            // 4 and 6, so the zoom is multiplied by 4.
            var fX = Width / Math.Abs(_mStp.X - _mEdp.X);
            var fY = Height / Math.Abs(_mStp.Y - _mEdp.Y);

            Zoom = Zoom * (fX < fY ? fX : fY);
            // _zoomer is the cube root of _zoom times 100, truncated to an integer, so zoom 1
            // gives 100.
            _zoomer = (int)(Math.Pow(_zoom, 1d / 3) * 100);

            // The new centre becomes the base that the next pan measures from.
            _tMiddleP = _middleP;
            _mEdp = _mStp = PointF.Empty;
            _isMove = false;
            Invalidate();
        }

        /// <summary>
        ///移动缩放--鼠标出界退出
        /// </summary>
        private void Zoom_MouseLeave(object sender, EventArgs e)
        {
            // Leaving mid-drag applies the zoom as on release, including the repaint and the copy
            // of _middleP into _tMiddleP.
            if (!_isMove) return;
            if (Math.Abs(_mStp.X - _mEdp.X) < 1 || Math.Abs(_mStp.Y - _mEdp.Y) < 1) return;

            var hafP = new PointF((_mStp.X + _mEdp.X) / 2, (_mStp.Y + _mEdp.Y) / 2);
            _middleP.X += (_centerP.X - (hafP.X)) / _zoom;
            _middleP.Y += (_centerP.Y - hafP.Y) / _zoom;

            var fX = Width / Math.Abs(_mStp.X - _mEdp.X);
            var fY = Height / Math.Abs(_mStp.Y - _mEdp.Y);

            Zoom = Zoom * (fX < fY ? fX : fY);
            _zoomer = (int)(Math.Pow(_zoom, 1d / 3) * 100);

            _tMiddleP = _middleP;
            _mEdp = _mStp = PointF.Empty;
            _isMove = false;
            Invalidate();
        }

        /// <summary>
        ///缩放--画框线
        /// </summary>
        private void Zoom_Paint(object sender, PaintEventArgs e)
        {
            // The zoom box is drawn only while its corners differ.
            if (_mStp.IsEquals(_mEdp)) return;

            DrawUI.UIRedRectangle(e.Graphics, _mStp, _mEdp);
        }

        /// <summary>
        ///移动主图--左键开始移动
        /// </summary>
        private void AllMove_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;
            if (_isMove) return;
            _isMove = true;

            _mEdp = _mStp = e.Location;
        }

        /// <summary>
        ///移动主图--移动位置
        /// </summary>
        private void AllMove_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isMove) return;

            // Overlay points are turned into drawing coordinates before the centre moves and back
            // after it, so markers in progress stay on the drawing; empty points stay empty.
            var tstp = PointF.Empty;
            var tctp = PointF.Empty;
            var tedp = PointF.Empty;
            var tTstp = PointF.Empty;
            var tTedp = PointF.Empty;
            if (!_stp.IsEmpty) tstp = NotZoomPoint(_stp);
            if (!_ctp.IsEmpty) tctp = NotZoomPoint(_ctp);
            if (!_edp.IsEmpty) tedp = NotZoomPoint(_edp);
            if (!_tstp.IsEmpty) tTstp = NotZoomPoint(_tstp);
            if (!_tedp.IsEmpty) tTedp = NotZoomPoint(_tedp);

            _mEdp = e.Location;
            // The offset is the whole drag from its start, added to _tMiddleP rather than
            // accumulated per move: dragging 40 pixels right at zoom 2 sets _middleP.X to
            // _tMiddleP.X + 20.
            _middleP.X = _tMiddleP.X + (_mEdp.X - _mStp.X) / _zoom;
            _middleP.Y = _tMiddleP.Y + (_mEdp.Y - _mStp.Y) / _zoom;

            if (!_stp.IsEmpty) _stp = ZoomPoint(tstp);
            if (!_ctp.IsEmpty) _ctp = ZoomPoint(tctp);
            if (!_edp.IsEmpty) _edp = ZoomPoint(tedp);
            if (!_tstp.IsEmpty) _tstp = ZoomPoint(tTstp);
            if (!_tedp.IsEmpty) _tedp = ZoomPoint(tTedp);
            Invalidate();
        }

        /// <summary>
        ///移动主图--左键退出
        /// </summary>
        private void AllMove_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left) return;

            // Releasing only ends the pan; no repaint is requested here.
            AllMoveEnter();
        }


        /// <summary>
        ///移动主图--出界退出
        /// </summary>
        private void AllMove_MouseLeave(object sender, EventArgs e)
        {
            AllMoveEnter();
        }

        /// <summary>
        /// Shared by release and leave: the current centre becomes the new pan base and the drag
        /// points are cleared.
        /// </summary>
        private void AllMoveEnter()
        {
            if (!_isMove) return;
            _tMiddleP = _middleP;
            _mStp = _mEdp = PointF.Empty;
            _isMove = false;
        }

        #endregion
    }
}
