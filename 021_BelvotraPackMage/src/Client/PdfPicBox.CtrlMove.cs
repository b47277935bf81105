/*
 * Lets the user pick, box-select and drag drawing parts and markers on this zoomable picture box,
 * and nudge or copy picked parts with the arrow keys. A left press picks the single nearest part
 * or marker. If nothing is hit, it starts a rubber band, handled by Intersect_MouseMove. Mouse up
 * or leave either merges the rubber-band picks or applies the drag as undoable moves. While
 * dragging, Ctrl_MouseMove moves the end point and Ctrl_Paint draws a preview offset by the drag.
 * Screen points come from ZoomPoint and model points from NotZoomPoint, and the two must not be
 * mixed.
 */
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;

namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// 当MouseDown时
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Crtl_MouseDown(Object sender, MouseEventArgs e)
        {
            // Presses are ignored while a drag is already running, so a second button press cannot
            // restart it with new anchor points.
            if (e.Button != MouseButtons.Left) return;
            if (_isMove) return;
            Action xAction = null;
            // The last known mouse position is used as a fallback, but the event location replaces
            // it whenever an event is supplied.
            PointF CatchPoint = _mouseP;
            if (e != null) CatchPoint = e.Location;
            // band starts at the Band value and shrinks to each closer hit, so after the loop
            // xAction belongs to the nearest part. A hit must also lie within _band.
            float band = Band, tmp = 0;
            foreach (var pl in _partsList)
            {
                switch (pl.Value.PartsKind)
                {
                    case Kind.直线:
                        if (_band > (tmp = MouseControls.CatchLineDist(ZoomPoint(pl.Value.Stp), ZoomPoint(pl.Value.Edp), CatchPoint, _band)))
                        {
                            if (tmp < band)
                            {
                                band = tmp;
                                // The key is copied into a local so each lambda keeps its own key
                                // rather than sharing the loop variable.
                                int ptlKey = pl.Key;//这么写 多线程才不出问题
                                xAction = () =>
                                {
                                    // A first click adds the part. A Ctrl click on a picked part
                                    // removes it. A plain click on a picked part starts a drag
                                    // from the attract point, or else from the click projected
                                    // onto the line in model space.
                                    if (!_pickedList.Contains(ptlKey))
                                        _pickedList.Add(ptlKey);
                                    else if (_isCtrl)
                                        _pickedList.Remove(ptlKey);
                                    else
                                    {
                                        if (!_attractP.IsEmpty)
                                            _ctp = _stp = _edp = (AttractPoint)ZoomPoint(_attractP);
                                        else
                                            _ctp = _stp = _edp = (AttractPoint)ZoomPoint(UiMath.ExtensionLinePoint(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, NotZoomPoint(CatchPoint)));
                                        _isMove = true;
                                    }
                                };
                            }
                        }
                        break;
                    case Kind.平弧:
                        // Arcs are measured in screen space: the radius is scaled by _zoom * PZoom
                        // so it matches the zoomed end and centre points.
                        if (_band >
                            (tmp =
                             MouseControls.CatchSLArcDist(ZoomPoint(pl.Value.Edp), ZoomPoint(pl.Value.Stp),
                                                          ZoomPoint(pl.Value.Ctp), CatchPoint, pl.Value.IsLagArc,
                                                          pl.Value.R * _zoom * PZoom, _band)))
                        {
                            if (tmp < band)
                            {
                                band = tmp;
                                int ptlKey = pl.Key;
                                xAction = () =>
                                {

                                    if (!_pickedList.Contains(ptlKey))
                                        _pickedList.Add(ptlKey);
                                    else if (_isCtrl)
                                        _pickedList.Remove(ptlKey);
                                    else
                                    {
                                        // Without an attract point, the drag anchor is the click
                                        // mapped onto the arc circle around Ctp with radius R.
                                        // _isArc marks the drag as an arc drag.
                                        if (!_attractP.IsEmpty)
                                            _ctp = _stp = _edp = (AttractPoint)ZoomPoint(_attractP);
                                        else
                                            _ctp = _stp = _edp =
                                                   (AttractPoint)
                                                   ZoomPoint(UiMath.ArcPoint(_partsList[ptlKey].Ctp, NotZoomPoint(CatchPoint), _partsList[ptlKey].R));
                                        _isMove = _isArc = true;
                                    }
                                };
                            }
                        }
                        break;
                    case Kind.折线:
                    case Kind.多线:
                    case Kind.多弧:
                        // Multi-segment parts are tested segment by segment. The nearest segment's
                        // own end points are captured, so a drag projects onto that segment rather
                        // than onto the part's first and last points.
                        PointF[] pts = pl.Value.Points;
                        for (int i = 1; i < pts.Length; i++)
                        {
                            if (_band > (tmp = MouseControls.CatchLineDist(ZoomPoint(pts[i - 1]), ZoomPoint(pts[i]), CatchPoint, _band)))
                            {
                                if (tmp < band)
                                {
                                    band = tmp;
                                    int ptlKey = pl.Key;
                                    #region
                                    PointF stP = pts[i - 1], edP = pts[i];
                                    xAction = () =>
                                     {
                                         if (!_pickedList.Contains(ptlKey)) { _pickedList.Add(ptlKey); }
                                         else if (_isCtrl) { _pickedList.Remove(ptlKey); }
                                        else
                                         {
                                             if (!_attractP.IsEmpty)
                                                 _ctp = _stp = _edp = (AttractPoint)ZoomPoint(_attractP);
                                             else
                                                 _ctp = _stp = _edp = (AttractPoint)ZoomPoint(UiMath.ExtensionLinePoint(stP, edP, NotZoomPoint(CatchPoint)));
                                             _isMove = true;
                                         }
                                     };
                                    #endregion
                                }
                            }
                        }
                        break;
                }
            }
            // Markers are checked after the parts, so a marker hit replaces any part action found
            // above. Without Ctrl, markers that are already packed are skipped, so a plain click
            // can only pack one.
            for (int i = 0; i < _signList.Count; i++)
            {
                if (!_isCtrl && _signList[i].IsPacked) continue;
                if (MouseControls.CatchBox(_signList[i].RectF.X, _signList[i].RectF.Y, _signList[i].RectF.Width, _signList[i].RectF.Height, CatchPoint))
                {
                    int ptl = i;//这么写 多线程才不出问题
                    xAction = () =>
                    {
                        // A Ctrl click on a packed marker unpacks it, and any other hit packs it.
                        // The element is read, changed and stored back into the list.
                        if (_isCtrl && _signList[ptl].IsPacked)
                        {
                                var z = _signList[ptl];
                                z.IsPacked = false;
                                _signList[ptl] = z;
                        }
                        else
                        {
                                var w = _signList[ptl];
                                w.IsPacked = true;
                                _signList[ptl] = w;
                            
                        }
                    };
                }
            }
            // Only one action runs: the nearest part, or the last marker hit in list order.
            if (xAction != null) xAction();
            else
            {
                // When nothing is hit, a rubber band starts: highlights are cleared and the
                // snapping and drag handlers are detached until mouse up or leave puts them back.
                _showCatch.Clear(); //删除所有高亮
                this.MouseMove -= this.Ctrl_MouseMove;
                this.MouseMove -= this.Catch_MouseMove; //如果 按住左键时有 捕捉计算，去除
                this.MouseMove -= this.CatchTargetPoint_MouseMove;
                if (!_isSpace)                        //选择模拟多线
                {
                    // Removing the handler before adding it stops a second subscription, which
                    // would otherwise run the intersect test twice per move.
                    this.MouseMove -= this.Intersect_MouseMove;
                    this.MouseMove += this.Intersect_MouseMove;
                }
                // Both band ends start at the press point, so the band has zero length until the
                // mouse moves.
                _stp = _edp = (AttractPoint)CatchPoint;
            }
        }
        /// <summary>
        /// 碰交器
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Intersect_MouseMove(object sender, MouseEventArgs e)
        {
            // The band end follows the mouse. Parts are tested against the band in model
            // coordinates, while markers are tested against it with _stp and _edp as stored.
            _edp = (AttractPoint)_mouseP;

            try
            {
                foreach (var parts in _partsList)
                {
                    PointF[] pts = parts.Value.Points;
                    if (MouseControls.IntersectLine(pts, NotZoomPoint(_stp), NotZoomPoint(_edp)))
                    {
                        // In Ctrl, delete or add mode, hits go to the temporary list, which is
                        // resolved on release. Otherwise hits are added to, and misses removed
                        // from, _pickedList as the band moves.
                        if (_isCtrl || _isDelete || _isAdd)
                        {
                            if (!_tPickedList.Contains(parts.Key)) _tPickedList.Add(parts.Key);
                        }
                        else if (!_pickedList.Contains(parts.Key) && !_isDelete) _pickedList.Add(parts.Key);
                    }
                    else
                    {
                        if (_isCtrl || _isDelete || _isAdd)
                        {
                            if (_tPickedList.Contains(parts.Key)) _tPickedList.Remove(parts.Key);
                        }
                        else if (_pickedList.Contains(parts.Key) && !_isAdd && !_isDelete) _pickedList.Remove(parts.Key);
                    }
                }
            }
            catch (Exception xE)
            {
                // A failure in the part loop is written to the console and does not stop the
                // marker loop below.
                Console.WriteLine("-->Intersect_MouseMove 线条:" + xE.Message);
            }

            try
            {
                for (int i = 0; i < _signList.Count; i++)
                {
                    // Marker packing tracks the band live: a marker is packed while the band
                    // crosses its rectangle and unpacked once it no longer does.
                    if (MouseControls.IntersectRect(_signList[i].RectF.X, _signList[i].RectF.Y, _signList[i].RectF.Width, _signList[i].RectF.Height, _stp, _edp) )
                    {
                        if (!_signList[i].IsPacked)
                        {
                            var v = _signList[i];
                            v.IsPacked = true;
                            _signList[i] = v; 
                        }
                    }
                    else
                    {
                        if (_signList[i].IsPacked)
                        {
                            var u = _signList[i];
                            u.IsPacked = false;
                            _signList[i] = u;
                        }
                            
                    }
                }
            }
            catch (Exception xE)
            {
                Console.WriteLine("-->Intersect_MouseMove 标注:" + xE.Message);
            }
            this.Invalidate();
        }
        /// <summary>
        /// MouseMove
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Ctrl_MouseMove(object sender, MouseEventArgs e)
        {
            // This handler stays attached outside drags, so the flag limits it to drags started by
            // a press on a picked part.
            if (!_isMove) return;
            _edp = (AttractPoint)_mouseP;
            // An attract point wins over the raw mouse position, so a drop can snap. _ctp mirrors
            // _edp.
            if (!_attractP.IsEmpty) _edp = (AttractPoint)ZoomPoint(_attractP);
            
            _ctp = _edp;
        }
        /// <summary>
        /// MouseUp
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Crtl_MouseUp(object sender, MouseEventArgs e)
        {
            // A release discards any arrow-key length entry still waiting for input.
            CancelMoveEnter();
            if (_pasteTimes > 1) _pasteTimes = 1;
            if (!_isMove)
            {
                // Temporary picks are merged. A key not yet picked is added unless in delete mode.
                // A key already picked, or any key in delete mode, is removed unless in add mode.
                // For example, in Ctrl mode a picked key toggles off; in add mode it stays.
                if ((_isCtrl || _isAdd || _isDelete))
                {

                    for (var i = 0; i < _tPickedList.Count; i++)
                    {
                        if (!_pickedList.Contains(_tPickedList[i]) && !_isDelete) _pickedList.Add(_tPickedList[i]);
                        else if (!_isAdd) _pickedList.Remove(_tPickedList[i]);
                    }
                }
                // Every handler is removed before the three normal ones are added, so the order
                // stays fixed and nothing is subscribed twice.
                this.MouseMove -= this.Intersect_MouseMove;
                this.MouseMove -= this.Catch_MouseMove;
                this.MouseMove -= this.Ctrl_MouseMove;
                this.MouseMove -= this.CatchTargetPoint_MouseMove;
                this.MouseMove += this.Catch_MouseMove;
                this.MouseMove += this.CatchTargetPoint_MouseMove;
                this.MouseMove += this.Ctrl_MouseMove;
                _showCatch.Clear();
            }
            else
            {
                // One timestamp is shared by all moves of this drop, which ties the records for
                // the picked parts together in the undo list.
                var m = DateTime.Now.ToOADate();
                for (int i = 0; i < _pickedList.Count; i++)
                {
                    // The move is stored as model-space start and end points. For example, a
                    // screen drag from (100,50) to (130,40) at total zoom 2 records a 15-unit
                    // shift right and 5 up.
                    _undo.Add(new OpsCAD(_pickedList[i], NotZoomPoint(_stp), NotZoomPoint(_edp), m));
                    _redo.Clear();
                    _partsList[_pickedList[i]] = Parts.MovePoint(_partsList[_pickedList[i]], NotZoomPoint(_stp), NotZoomPoint(_edp));
                }
            }
            _tPickedList.Clear();
            _isArc = false;

            _isMove = false;
            // Clearing the three points ends the preview and the rubber band, and lets the length
            // prompt in Ctrl_Paint apply again.
            _stp.IsEmpty = _edp.IsEmpty = _ctp.IsEmpty = true;

            this.Invalidate();
        }
        /// <summary>
        /// Mouse移出控件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Ctrl_MouseLeave(object sender, EventArgs e)
        {
            // Leaving the control finishes a band or a drag just as a release does. Unlike a
            // release, it does not cancel a pending arrow-key length entry.
            if (_pasteTimes > 1) _pasteTimes = 1;
            if (!_isMove)
            {
                if ((_isCtrl || _isAdd || _isDelete))
                {
                    for (var i = 0; i < _tPickedList.Count; i++)
                    {
                        if (!_pickedList.Contains(_tPickedList[i]) && !_isDelete) _pickedList.Add(_tPickedList[i]);
                        else if (!_isAdd) _pickedList.Remove(_tPickedList[i]);
                    }
                }
                this.MouseMove -= this.Intersect_MouseMove;
                this.MouseMove -= this.Catch_MouseMove;
                this.MouseMove -= this.Ctrl_MouseMove;
                this.MouseMove -= this.CatchTargetPoint_MouseMove;
                this.MouseMove += this.Catch_MouseMove;
                this.MouseMove += this.CatchTargetPoint_MouseMove;
                this.MouseMove += this.Ctrl_MouseMove;
                _showCatch.Clear();
            }
            else
            {
                var m = DateTime.Now.ToOADate();
                for (int i = 0; i < _pickedList.Count; i++)
                {
                    _undo.Add(new OpsCAD(_pickedList[i], NotZoomPoint(_stp), NotZoomPoint(_edp), m));
                    _redo.Clear();
                    _partsList[_pickedList[i]] = Parts.MovePoint(_partsList[_pickedList[i]], NotZoomPoint(_stp), NotZoomPoint(_edp));
                }
            }
            _tPickedList.Clear();
            _isArc = false;
            _isMove = false;
            _stp.IsEmpty = _edp.IsEmpty = _ctp.IsEmpty = true;
            this.Invalidate();
        }
        /// <summary>
        /// 绘线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Ctrl_Paint(object sender, PaintEventArgs e)
        {
            if (_isMove)
            {
                // The preview offset is in screen pixels. For example, _stp (100,50) and _edp
                // (130,40) give dx 30 and dy -10, added after zooming each point. Only straight
                // lines and flat arcs get a preview.
                float dx = _edp.X - _stp.X; float dy = _edp.Y - _stp.Y;
                for (int i = 0; i < _pickedList.Count; i++)
                {
                    // Keys whose part is gone from the part list are skipped rather than looked
                    // up.
                    if (!_partsList.ContainsKey(_pickedList[i])) continue;
                    switch (_partsList[_pickedList[i]].PartsKind)
                    {
                        case Kind.直线:
                            DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt =>
                                {
                                    var d = ZoomPoint(pt);
                                    return new PointF(d.X + dx, d.Y + dy);
                                });
                            break;
                        case Kind.平弧:
                            DrawParts.DrawArc(e.Graphics, _partsList[_pickedList[i]], ColorSelect, _zoom * PZoom, pt =>
                                {
                                    var d = ZoomPoint(pt);
                                    return new PointF(d.X + dx, d.Y + dy);
                                });
                            break;
                    }
                }
            }
            else
            {
                for (int i = 0; i < _pickedList.Count; i++)
                {
                    if (!_partsList.ContainsKey(_pickedList[i])) continue;
                    switch (_partsList[_pickedList[i]].PartsKind)
                    {
                        case Kind.直线:
                            DrawParts.DrawLine(e.Graphics, _partsList[_pickedList[i]], ColorSelect, pt => ZoomPoint(pt));
                            break;
                        case Kind.平弧:
                            DrawParts.DrawArc(e.Graphics, _partsList[_pickedList[i]], ColorSelect, _zoom * PZoom, pt => ZoomPoint(pt));
                            // Picked arcs also show their centre as a yellow point.
                            Common.TestClass.DrawPoint(e.Graphics, Pens.Yellow, ZoomPoint(_partsList[_pickedList[i]].Ctp));
                            break;
                    }
                }
                // Temporary band picks are drawn in the second selection colour, so they stay
                // apart from confirmed picks until release.
                for (int i = 0; i < _tPickedList.Count; i++)
                {
                    if (!_partsList.ContainsKey(_tPickedList[i])) continue;
                    switch (_partsList[_tPickedList[i]].PartsKind)
                    {
                        case Kind.直线:
                            DrawParts.DrawLine(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, pt => ZoomPoint(pt));
                            break;
                        case Kind.平弧:
                            DrawParts.DrawArc(e.Graphics, _partsList[_tPickedList[i]], ColorSelect2, _zoom * PZoom, pt => ZoomPoint(pt));
                            break;
                    }
                }
                // The red band rectangle is drawn only when its two corners differ.
                if (!SpecialPointStaticClasses.IsEquals(_stp, _edp))
                    DrawUI.UIRedRectangle(e.Graphics, _stp, _edp);
            }
            // The length prompt appears near the cursor only while an arrow-key move is waiting
            // for a typed length and no band or drag is in progress.
            if (SpecialPointStaticClasses.IsEquals(_stp, _edp))
            {
                if (_isLine)
                {
                    Design.TestClass.DrawString(e.Graphics, "    L:", new PointF(_mouseP.X, _mouseP.Y - 7), ColorString);
                    TxtLength("0", new PointF(_mouseP.X + 80, _mouseP.Y));
                }
            }
        }
        /// <summary>
        /// Crtl_MouseMove方法中扩展的按键功能
        /// </summary>
        /// <param name="keyData"></param>
        private void CtrlWhenKeyDown(Keys keyData)
        {
            // Arrow keys do nothing with an empty selection.
            if (_pickedList.Count < 1) return;

            switch (keyData)
            {
                // A plain arrow arms EnterLength, so a typed length later moves the selection that
                // far. Left and Up use negative values, matching screen axes where Y grows
                // downward.
                case Keys.Left: EnterLength = data => MoveEnter(new PointF(-data, 0)); _isLine = true; this.Invalidate(); break;
                // Ctrl+Space with an arrow arms a copy: each picked part is copied and the copy is
                // moved by the typed length.
                case Keys.Left | Keys.Space | Keys.Control: EnterLength = data => CopyMoveEnter(new PointF(-data, 0)); _isLine = true; this.Invalidate(); break;
                // Shift+Space with an arrow nudges at once by one screen pixel in model units. For
                // example, _zoom 2 and PZoom 1.5 give 1/3 unit. _isLine is set first so
                // MoveEnter's guard passes.
                case Keys.Left | Keys.Space | Keys.Shift: _isLine = true; MoveEnter(new PointF(-1f / (_zoom * PZoom), 0)); this.Invalidate(); break;

                case Keys.Up: EnterLength = data => MoveEnter(new PointF(0, -data)); _isLine = true; this.Invalidate(); break;
                case Keys.Up | Keys.Space | Keys.Control: EnterLength = data => CopyMoveEnter(new PointF(0, -data)); _isLine = true; this.Invalidate(); break;
                case Keys.Up | Keys.Space | Keys.Shift: _isLine = true; MoveEnter(new PointF(0, -1f / (_zoom * PZoom))); this.Invalidate(); break;

                case Keys.Right: EnterLength = data => MoveEnter(new PointF(data, 0)); _isLine = true; this.Invalidate(); break;
                case Keys.Right | Keys.Space | Keys.Control: EnterLength = data => CopyMoveEnter(new PointF(data, 0)); _isLine = true; this.Invalidate(); break;
                case Keys.Right | Keys.Space | Keys.Shift: _isLine = true; MoveEnter(new PointF(1f / (_zoom * PZoom), 0)); this.Invalidate(); break;

                case Keys.Down: EnterLength = data => MoveEnter(new PointF(0, data)); _isLine = true; this.Invalidate(); break;
                case Keys.Down | Keys.Space | Keys.Control: EnterLength = data => CopyMoveEnter(new PointF(0, data)); _isLine = true; this.Invalidate(); break;
                case Keys.Down | Keys.Space | Keys.Shift: _isLine = true; MoveEnter(new PointF(0, 1f / (_zoom * PZoom))); this.Invalidate(); break;
            }
        }
        void MoveEnter(PointF edp)
        {
            // The guard makes a second call a no-op until the move is armed again. The move runs
            // from the origin to edp, so edp acts as the offset itself.
            if (!_isLine) return;
            var m = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                // All records from one entry share a timestamp, and each new record clears the
                // redo list.
                _undo.Add(new OpsCAD(_pickedList[i], new PointF(), edp, m));
                _redo.Clear();
                _partsList[_pickedList[i]] = Parts.MovePoint(_partsList[_pickedList[i]], new PointF(), edp);
            }
            _isLine = false;
            // Disarming and clearing the length text ends the entry, so a later key press must arm
            // it again.
            TxtLength("0", PointF.Empty);
        }
        void CopyMoveEnter(PointF edp)
        {
            if (!_isLine) return;
            var m = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                // Each copy gets a new key from the _name counter, which is incremented so later
                // copies do not reuse it.
                int n = _name++;
                // Two undo records are written for each copy, a copy record and then a move
                // record, with the same timestamp as the rest of this entry.
                _undo.Add(new OpsCAD(EOperationCAD.复制线, _partsList[_pickedList[i]].NewParts(n), m));
                _partsList.Add(n, _partsList[_pickedList[i]].NewParts(n));
                _undo.Add(new OpsCAD(n, new PointF(), edp, m));
                _redo.Clear();
                _partsList[n] = Parts.MovePoint(_partsList[n], new PointF(), edp);
            }
            _isLine = false;
            TxtLength("0", PointF.Empty);
        }
        void CancelMoveEnter()
        {
            // Disarming makes any pending EnterLength call return at the _isLine guard without
            // moving anything.
            _isLine = false;
            TxtLength("0", PointF.Empty);
        }
    }
}
