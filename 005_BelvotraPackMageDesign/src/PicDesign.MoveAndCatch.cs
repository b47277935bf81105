/*
 * Moves or copies the picked parts from the keyboard, and works out snapping while the mouse
 * moves. CtrlWhenKeyDown either arms EnterLength with a closure over MoveEnter or CopyMoveEnter,
 * or moves the parts by one pixel at once. Both enter methods act only while _isLine is set and
 * clear it afterwards; they write undo entries into _undo and empty _redo. Catch_MouseMove tests
 * target points, picked sizes, every part and, during creation, points derived from the start
 * point against the mouse position in screen pixels. It keeps the nearest point snap and the
 * nearest line snap as closures, runs one of them to update _attractP, then repaints.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.ControlLib;
using Belvotra.PackMage.Connect2WCF;
using Belvotra.Packmage.Blood;

namespace Belvotra.PackMage.Design
{
    /// <summary>
    /// 用于示意图的picturebox
    /// </summary>
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Maps arrow keys to three behaviours on the picked parts. A plain arrow arms EnterLength
        /// with a move along that axis, Ctrl+arrow arms it with a copy-and-move, and Shift+arrow
        /// moves the parts immediately by 1 / _zoom. Up and Left use negative offsets, so Y grows
        /// downward as it does on screen. Any other key or modifier combination matches no case and
        /// changes nothing.
        /// </summary>
        private void CtrlWhenKeyDown(Keys keyData)
        {
            // With nothing picked there is nothing to move or copy, so no delegate is armed and
            // _isLine keeps its current value.
            if (_pickedList.Count < 1)
            {
                return;
            }
            switch (keyData)
            {
                case Keys.Left:
                    // The lambda fixes only the direction; the distance arrives later as the
                    // argument passed to EnterLength. For example, an argument of 25 becomes an
                    // offset of (-25, 0).
                    EnterLength = data => MoveEnter(new PointF(-data, 0));
                    // The armed delegate only does something while _isLine is set, because
                    // MoveEnter and CopyMoveEnter return at once when it is false.
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Control | Keys.Left:
                    EnterLength = data => CopyMoveEnter(new PointF(-data, 0));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Shift | Keys.Left:
                    _isLine = true;
                    // 1 / _zoom is one screen pixel in drawing units, so at _zoom 4 the parts
                    // shift by 0.25. _isLine is set just before the call because MoveEnter checks
                    // it, and MoveEnter clears it again.
                    MoveEnter(new PointF(-1 / _zoom, 0));
                    Invalidate();
                    break;
                case Keys.Up:
                    EnterLength = data => MoveEnter(new PointF(0, -data));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Control | Keys.Up:
                    EnterLength = data => CopyMoveEnter(new PointF(0, -data));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Shift | Keys.Up:
                    _isLine = true;
                    MoveEnter(new PointF(0, -1 / _zoom));
                    Invalidate();
                    break;
                case Keys.Right:
                    EnterLength = data => MoveEnter(new PointF(data, 0));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Control | Keys.Right:
                    EnterLength = data => CopyMoveEnter(new PointF(data, 0));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Shift | Keys.Right:
                    _isLine = true;
                    MoveEnter(new PointF(1 / _zoom, 0));
                    Invalidate();
                    break;
                case Keys.Down:
                    EnterLength = data => MoveEnter(new PointF(0, data));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Control | Keys.Down:
                    EnterLength = data => CopyMoveEnter(new PointF(0, data));
                    _isLine = true;
                    Invalidate();
                    break;
                case Keys.Shift | Keys.Down:
                    _isLine = true;
                    MoveEnter(new PointF(0, 1 / _zoom));
                    Invalidate();
                    break;
            }
        }

        /// <summary>
        /// Translates every picked part by edp in drawing units and records one undo entry per
        /// part. It returns without changing anything unless _isLine is set. As a result, a
        /// delegate armed by CtrlWhenKeyDown acts once, and a call after CancelMoveEnter or after a
        /// finished move has no effect.
        /// </summary>
        private void MoveEnter(PointF edp)
        {
            if (!_isLine)
            {
                return;
            }
            // The time is read once before the loop, so every undo entry written by this call
            // carries the same value.
            var infoTime = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                _undo.Add(new OpsCAD(_pickedList[i], PointF.Empty, edp, infoTime));
                // Any new edit discards the redo history. Clearing inside the loop has the same
                // result as clearing once.
                _redo.Clear();
                // MovePoint gets PointF.Empty as the start and edp as the end, so the part shifts
                // by exactly edp. The returned part replaces the entry under the same key.
                _partsList[_pickedList[i]] = Parts.MovePoint(_partsList[_pickedList[i]], PointF.Empty, edp);
            }
            // Disarms the pending length input and resets the length display through TxtLength.
            _isLine = false;
            TxtLength(@"0", PointF.Empty);
        }



        /// <summary>
        /// For each picked part, adds a copy under a new key and shifts that copy by edp. The
        /// originals stay where they were and remain picked. Each part gets two undo entries, in
        /// order: a Paste for the copy, then a move of the copy. Like MoveEnter, it does nothing
        /// unless _isLine is set.
        /// </summary>
        private void CopyMoveEnter(PointF edp)
        {
            if (!_isLine)
            {
                return;
            }
            var infoTime = DateTime.Now.ToOADate();
            for (int i = 0; i < _pickedList.Count; i++)
            {
                // This is a post-increment: the copy takes the current counter value and then
                // _name advances. With _name at 7, three picked parts get the keys 7, 8 and 9.
                var name = _name++;
                // The undo entry and the dictionary each receive the result of their own NewParts
                // call.
                _undo.Add(new OpsCAD(EOperationCAD.Paste, _partsList[_pickedList[i]].NewParts(name), infoTime));
                _partsList.Add(name, _partsList[_pickedList[i]].NewParts(name));
                // The move is recorded against the new key, so undoing it affects the copy and not
                // the source part.
                _undo.Add(new OpsCAD(name, PointF.Empty, edp, infoTime));
                _redo.Clear();
                _partsList[name] = Parts.MovePoint(_partsList[name], PointF.Empty, edp);
            }
            _isLine = false;
            TxtLength(@"0", PointF.Empty);
        }

        /// <summary>
        /// Disarms any delegate set by CtrlWhenKeyDown, so a later length entry moves nothing, and
        /// resets the length display.
        /// </summary>
        private void CancelMoveEnter()
        {

            _isLine = false;
            TxtLength(@"0", PointF.Empty);
        }

        /// <summary>
        /// 鼠标移动
        /// </summary>
        /// <param name="sender">picturebox</param>
        /// <param name="e">e</param>
        private void Catch_MouseMove(object sender, MouseEventArgs e)
        {
            // The snap point is worked out from the mouse position in drawing units.
            _attractP.MousePt = NotZoomPoint(_mouseP);
            // Clears the five display markers left by the previous move. TryRemove leaves the
            // dictionary unchanged for any key that is absent.
            _showCatch.TryRemove("catch", out ShowCatch temp);
            _showCatch.TryRemove("catch2", out temp);
            _showCatch.TryRemove("mouseP", out temp);
            _showCatch.TryRemove("pot", out temp);
            _showCatch.TryRemove("pot2", out temp);
            // Two separate contests run through this method: cutDown, tempDown and action for line
            // and curve snaps, and cutUp, tempUp and action2 for point snaps. Each starts at Band.
            // A candidate replaces the current winner only when it is strictly closer, so on equal
            // distances the first one found stays.
            var cutDown = Band;
            var tempDown = 0f;

            var cutUp = Band;
            var tempUp = 0f;
            // Point distances have pdiagonal subtracted, which widens their reach. With _band at
            // 10, pdiagonal is 4.14, so a point is accepted when it lies less than 14.14 pixels
            // from the mouse.
            var pdiagonal = _band * 0.414f;

            // The winners are kept as closures and only the chosen one runs at the end, so
            // _attractP is written once per mouse move rather than once per candidate.
            Action action = null;
            Action action2 = null;

            #region 点的捕捉
            //点的捕捉
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                // The snap tests compare screen pixels, so each target point is converted with
                // ZoomPoint; the closures keep the drawing-unit Pt.
                var pse = ZoomPoint(_targetPoints[i].Pt);
                // Ruler points never act as point snaps. Because && short-circuits, tempUp is not
                // reassigned for them.
                if (_targetPoints[i].LineKind != Kind.Ruler && _band > (tempUp = MouseControls.CatchPointDist(pse, _mouseP) - pdiagonal))
                {
                    if (tempUp < cutUp)
                    {
                        // tp is copied here, so the closure holds this point's value instead of
                        // reading the list again when it runs.
                        var tp = _targetPoints[i].Pt;
                        cutUp = tempUp;
                        // This is the shared point-snap body. From 占, the point becomes P1 and the
                        // state moves to 状态一. Otherwise the point becomes P2, IsEmpty is cleared,
                        // and 状态二 and 状态三 swap, while any other state stays as it is. The same
                        // body recurs for picked sizes, arc and ellipse centres, and the start
                        // point.
                        action2 = () =>
                        {
                            if (_attractP.Status == EAttractPoint.占)
                            {
                                _attractP.Status = EAttractPoint.状态一;
                                _attractP.P1 = tp;
                                _attractP.CatchPSpace();
                            }
                            else
                            {
                                _attractP.IsEmpty = false;
                                _attractP.P2 = tp;
                                _attractP.CatchPSpace();
                                switch (_attractP.Status)
                                {
                                    case EAttractPoint.状态二:
                                        _attractP.Status = EAttractPoint.状态三;
                                        break;
                                    case EAttractPoint.状态三:
                                        _attractP.Status = EAttractPoint.状态二;
                                        break;
                                }
                            }
                        };
                    }
                }
                // Horizontal alignment: any non-ruler point, or a ruler whose LineName is 2,
                // competes using its horizontal-line distance from the mouse.
                if (((_targetPoints[i].LineKind == Kind.Ruler && _targetPoints[i].LineName == 2) || _targetPoints[i].LineKind != Kind.Ruler)
                    && _band > (tempDown = MouseControls.CatchHorizontalLineDist(pse, _mouseP)))
                {
                    if (tempDown < cutDown)
                    {
                        // The for-loop variable i is a single variable shared by every closure.
                        // Without this copy, each closure would read i after the loop ends, when
                        // it equals _targetPoints.Count, and would index past the end of the list.
                        var ii = i;
                        var isRuler = _targetPoints[i].LineKind == Kind.Ruler;
                        cutDown = tempDown;
                        action = () =>
                        {
                            _attractP.Status = EAttractPoint.线一;
                            if (isRuler)
                            {
                                // For a ruler, the X of its point is stored in D1; for any other
                                // point, its Y goes to L1.
                                _attractP.D1 = _targetPoints[ii].Pt.X;
                            }
                            else
                            {
                                _attractP.L1 = _targetPoints[ii].Pt.Y;
                            }
                            _attractP.CatchPSpace();
                        };
                    }
                }
                // Vertical alignment follows the same rule with LineName 1. Both branches store
                // the point's X: in D2 for a ruler, in L2 otherwise.
                if (((_targetPoints[i].LineKind == Kind.Ruler && _targetPoints[i].LineName == 1) || _targetPoints[i].LineKind != Kind.Ruler)
                    && _band > (tempDown = MouseControls.CatchVerticalLineDist(pse, _mouseP)))
                {
                    if (tempDown < cutDown)
                    {
                        var ii = i;
                        var isRuler = _targetPoints[i].LineKind == Kind.Ruler;
                        cutDown = tempDown;
                        action = () =>
                        {
                            _attractP.Status = EAttractPoint.线二;
                            if (isRuler)
                            {
                                _attractP.D2 = _targetPoints[ii].Pt.X;
                            }
                            else
                            {
                                _attractP.L2 = _targetPoints[ii].Pt.X;
                            }
                            _attractP.CatchPSpace();
                        };
                    }
                }
                // Lines holds the keys of parts tied to this target point. Keys no longer present
                // in _partsList are skipped.
                for (int j = 0; j < _targetPoints[i].Lines.Count; j++)
                {
                    var id = _targetPoints[i].Lines[j];
                    if (!_partsList.ContainsKey(id))
                    {
                        continue;
                    }
                    switch (_partsList[id].PartsKind)
                    {
                        case Kind.Line:
                            var st = _partsList[id].Stp;
                            var ed = _partsList[id].Edp;
                            // For a line, the point can snap along the extension through the
                            // segment's endpoints (last argument true). A second test uses the
                            // perpendicular through the target point. Both feed the line contest.
                            if (_band > (tempDown = MouseControls.CatchExtensionLineDist(ZoomPoint(st), ZoomPoint(ed), _mouseP, _band, true)))
                            {
                                if (tempDown < cutDown)
                                {
                                    cutDown = tempDown;
                                    var ii = i;
                                    action = () =>
                                    {
                                        _attractP.Status = EAttractPoint.占;
                                        _attractP.Kind = Kind.Line;
                                        _attractP.CalPoint = _targetPoints[ii].Pt;
                                        _attractP.CatchPSpace(st, ed);
                                    };
                                }
                            }
                            if (_band > (tempDown = MouseControls.CatchPerpendicularDist(ZoomPoint(st), ZoomPoint(ed), pse, _mouseP)))
                            {
                                if (tempDown < cutDown)
                                {
                                    cutDown = tempDown;
                                    var ii = i;
                                    action = () =>
                                    {
                                        _attractP.Status = EAttractPoint.垂;
                                        _attractP.Kind = Kind.Line;
                                        _attractP.CalPoint = _targetPoints[ii].Pt;
                                        _attractP.CatchPSpace(st, ed);
                                    };
                                }
                            }
                            break;
                        case Kind.SLArc:
                            st = _partsList[id].Stp;
                            ed = _partsList[id].Edp;
                            var ct = _partsList[id].Ctp;
                            // For an arc, the perpendicular test uses the line from the target
                            // point to the arc centre as its line.
                            if (_band > (tempDown = MouseControls.CatchPerpendicularDist(pse, ZoomPoint(ct), pse, _mouseP)))
                            {
                                if (tempDown < cutDown)
                                {
                                    cutDown = tempDown;
                                    var ii = i;
                                    action = () =>
                                    {
                                        _attractP.Status = EAttractPoint.垂;
                                        _attractP.Kind = Kind.SLArc;
                                        _attractP.CalPoint = _targetPoints[ii].Pt;
                                        _attractP.CatchPSpace(st, ed, ct);
                                    };
                                }
                            }
                            // The tangent snap applies only when the target point is this arc's
                            // end point, matched within 0.0001 pixels. The arc test passes the
                            // inverted IsLagArc flag and the radius scaled to screen units.
                            if (MouseControls.CatchPoint(ZoomPoint(ed), pse, 0.0001f))
                            {
                                if (_band > (tempDown = MouseControls.CatchSLArcDist(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[id].IsLagArc, _partsList[id].R * _zoom, _band)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var pc = _partsList[id];
                                        var ii = i;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.切;
                                            _attractP.Kind = Kind.SLArc;
                                            _attractP.Id = pc.Id;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            // The arc's other endpoint is written as "X@Y" and
                                            // converted by ConvertNToF before being passed on. If
                                            // the target equals Edp, the start point is used;
                                            // otherwise the end point is used.
                                            var rr = pc.Edp == _targetPoints[ii].Pt
                                                    ? $@"{pc.Stp.X}@{pc.Stp.Y}"
                                                    : $@"{pc.Edp.X}@{pc.Edp.Y}";
                                            _attractP.CatchPSpace(ConvertHelp.ConvertNToF(rr));
                                        };
                                    }
                                }
                            }
                            // Mirror of the end-point case, for a target point sitting on the
                            // arc's start point.
                            if (MouseControls.CatchPoint(ZoomPoint(st), pse, 0.0001f))
                            {
                                if (_band > (tempDown = MouseControls.CatchSLArcDist(ZoomPoint(st), ZoomPoint(ed), ZoomPoint(ct), _mouseP, !_partsList[id].IsLagArc, _partsList[id].R * _zoom, _band)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var pc = _partsList[id];
                                        var ii = i;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.切;
                                            _attractP.Kind = Kind.SLArc;
                                            _attractP.Id = pc.Id;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            var rr = pc.Stp == _targetPoints[ii].Pt
                                                    ? $@"{pc.Edp.X}@{pc.Edp.Y}"
                                                    : $@"{pc.Stp.X}@{pc.Stp.Y}";
                                            _attractP.CatchPSpace(ConvertHelp.ConvertNToF(rr));
                                        };
                                    }
                                }
                            }
                            break;
                        case Kind.Polygon:
                            // Each consecutive pair of vertices is a segment, so a polygon with
                            // one point or none yields no segments. Segments whose line does not
                            // pass within _band of the target point are skipped before the
                            // extension and perpendicular tests.
                            for (int k = 1; k < _partsList[id].Points.Length; k++)
                            {
                                var pst = _partsList[id].Points[k - 1];
                                var ped = _partsList[id].Points[k];
                                if (!MouseControls.CatchLine(ZoomPoint(pst), ZoomPoint(ped), pse, _band))
                                {
                                    continue;
                                }
                                if (_band > (tempDown = MouseControls.CatchExtensionLineDist(ZoomPoint(pst), ZoomPoint(ped), _mouseP, _band, true)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var ii = i;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.占;
                                            _attractP.Kind = Kind.Polygon;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            _attractP.CatchPSpace(pst, ped);
                                        };
                                    }
                                }
                                if (_band > (tempDown = MouseControls.CatchPerpendicularDist(ZoomPoint(pst), ZoomPoint(ped), pse, _mouseP)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var ii = i;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.垂;
                                            _attractP.Kind = Kind.Polygon;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            _attractP.CatchPSpace(pst, ped);
                                        };
                                    }
                                }
                            }
                            break;
                        case Kind.DoubleArc:
                            // For a double arc, a target at the start point snaps along the line
                            // from Stp to C1. A target at the end point snaps along the line from
                            // C2 to Edp. Unlike lines, the extension test gets false here.
                            if (MouseControls.CatchPoint(ZoomPoint(_partsList[id].Stp), pse, 0.0001f))
                            {
                                if (_band > (tempDown = MouseControls.CatchExtensionLineDist(ZoomPoint(_partsList[id].Stp), ZoomPoint(_partsList[id].C1), _mouseP, _band, false)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var ii = i;
                                        var cst = _partsList[id].Stp;
                                        var ced = _partsList[id].C1;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.切;
                                            _attractP.Kind = Kind.DoubleArc;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            _attractP.CatchPSpace(cst, ced);
                                        };
                                    }
                                }
                            }
                            if (MouseControls.CatchPoint(ZoomPoint(_partsList[id].Edp), pse, 0.0001f))
                            {
                                if (_band > (tempDown = MouseControls.CatchExtensionLineDist(ZoomPoint(_partsList[id].C2), ZoomPoint(_partsList[id].Edp), _mouseP, _band, false)))
                                {
                                    if (tempDown < cutDown)
                                    {
                                        cutDown = tempDown;
                                        var ii = i;
                                        var cst = _partsList[id].C2;
                                        var ced = _partsList[id].Edp;
                                        action = () =>
                                        {
                                            _attractP.Status = EAttractPoint.切;
                                            _attractP.Kind = Kind.DoubleArc;
                                            _attractP.CalPoint = _targetPoints[ii].Pt;
                                            _attractP.CatchPSpace(cst, ced);
                                        };
                                    }
                                }
                            }
                            break;
                        // Ellipses tied to a target point add no candidates.
                        case Kind.Ellipse:

                            break;
                    }
                }
            }
            #endregion
            #region 长度的捕捉
            // Points in _pickedSize compete as point snaps with the same widened reach as target
            // points.
            foreach (var size in _pickedSize)
            {
                if (_band > (tempUp = MouseControls.CatchPointDist(ZoomPoint(size), _mouseP) - pdiagonal))
                {
                    if (tempUp < cutUp)
                    {
                        cutUp = tempUp;
                        action2 = () =>
                        {
                            if (_attractP.Status == EAttractPoint.占)
                            {
                                _attractP.Status = EAttractPoint.状态一;
                                _attractP.P1 = size;
                                _attractP.CatchPSpace();
                            }
                            else
                            {
                                _attractP.IsEmpty = false;
                                _attractP.P2 = size;
                                _attractP.CatchPSpace();
                                switch (_attractP.Status)
                                {
                                    case EAttractPoint.状态二:
                                        _attractP.Status = EAttractPoint.状态三;
                                        break;
                                    case EAttractPoint.状态三:
                                        _attractP.Status = EAttractPoint.状态二;
                                        break;
                                }
                            }
                        };
                    }
                }
            }
            #endregion
            #region 元素捕捉
            // Element snaps test every part directly against the mouse, independent of the target
            // points.
            foreach (var parts in _partsList)
            {
                // While moving, the picked parts are skipped so they cannot snap to themselves.
                if (_isMove && _pickedList.Contains(parts.Key))
                {
                    continue;
                }
                switch (parts.Value.PartsKind)
                {
                    case Kind.Line:
                        var p1 = parts.Value.Stp;
                        var p2 = parts.Value.Edp;
                        if (_band > (tempDown = MouseControls.CatchLineDist(ZoomPoint(p1), ZoomPoint(p2), _mouseP, _band)))
                        {
                            if (tempDown < cutDown)
                            {
                                cutDown = tempDown;
                                action = () =>
                                {
                                    _attractP.Status = EAttractPoint.占;
                                    _attractP.Kind = Kind.Line;
                                    _attractP.CatchPSpace(p1, p2);
                                };
                            }
                        }
                        break;
                    case Kind.SLArc:
                        // The arc centre competes as a point snap, while the arc itself competes
                        // in the line contest below.
                        if (_band > (tempUp = MouseControls.CatchPointDist(ZoomPoint(parts.Value.Ctp), _mouseP) - pdiagonal))
                        {
                            if (tempUp < cutUp)
                            {
                                var tempT = parts.Value.Ctp;
                                cutUp = tempUp;
                                action2 = () =>
                                {
                                    if (_attractP.Status == EAttractPoint.占)
                                    {
                                        _attractP.Status = EAttractPoint.状态一;
                                        _attractP.P1 = tempT;
                                        _attractP.CatchPSpace();
                                    }
                                    else
                                    {
                                        _attractP.IsEmpty = false;
                                        _attractP.P2 = tempT;
                                        _attractP.CatchPSpace();
                                        switch (_attractP.Status)
                                        {
                                            case EAttractPoint.状态二:
                                                _attractP.Status = EAttractPoint.状态三;
                                                break;
                                            case EAttractPoint.状态三:
                                                _attractP.Status = EAttractPoint.状态二;
                                                break;
                                        }
                                    }
                                };
                            }
                        }
                        // Here Edp comes before Stp and IsLagArc is passed unchanged, unlike in
                        // the tangent test on target points.
                        if (_band > (tempDown = MouseControls.CatchSLArcDist(ZoomPoint(parts.Value.Edp), ZoomPoint(parts.Value.Stp), ZoomPoint(parts.Value.Ctp), _mouseP, parts.Value.IsLagArc, parts.Value.R * _zoom, _band)))
                        {
                            if (tempDown < cutDown)
                            {
                                var ps = parts.Value.Stp;
                                var pe = parts.Value.Edp;
                                var pc = parts.Value.Ctp;
                                var rr = parts.Value.R;
                                var islag = parts.Value.IsLagArc;
                                cutDown = tempDown;
                                action = () =>
                                {
                                    _attractP.Status = EAttractPoint.占;
                                    _attractP.Kind = Kind.SLArc;
                                    _attractP.CatchPSpace(ps, pe, pc, rr, islag);
                                };
                            }
                        }
                        break;
                    case Kind.Polygon:
                        var points = parts.Value.Points;
                        for (int k = 1; k < points.Length; k++)
                        {
                            var p = points[k - 1];
                            var pe = points[k];
                            if (_band > (tempDown = MouseControls.CatchLineDist(ZoomPoint(p), ZoomPoint(pe), _mouseP, _band)))
                            {
                                if (tempDown < cutDown)
                                {
                                    cutDown = tempDown;
                                    action = () =>
                                    {
                                        _attractP.Status = EAttractPoint.占;
                                        _attractP.Kind = Kind.Polygon;
                                        _attractP.CatchPSpace(p, pe);
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.DoubleArc:
                        var sp = parts.Value.Stp;
                        var ep = parts.Value.Edp;
                        // A double arc is tested as the polyline through its Points. The chosen
                        // segment is passed together with the overall start and end points.
                        var curvePoints = parts.Value.Points;
                        for (int k = 1; k < curvePoints.Length; k++)
                        {
                            var p = curvePoints[k - 1];
                            var pe = curvePoints[k];
                            if (_band > (tempDown = MouseControls.CatchLineDist(ZoomPoint(p), ZoomPoint(pe), _mouseP, _band)))
                            {
                                if (tempDown < cutDown)
                                {
                                    cutDown = tempDown;
                                    action = () =>
                                    {
                                        _attractP.Status = EAttractPoint.占;
                                        _attractP.Kind = Kind.DoubleArc;
                                        _attractP.CatchPSpace(p, pe, sp, ep);
                                    };
                                }
                            }
                        }
                        break;
                    case Kind.Ellipse:
                        if (_band > (tempUp = MouseControls.CatchPointDist(ZoomPoint(parts.Value.Ctp), _mouseP) - pdiagonal))
                        {
                            if (tempUp < cutUp)
                            {
                                cutUp = tempUp;
                                var ctp = parts.Value.Ctp;
                                action2 = () =>
                                {
                                    if (_attractP.Status == EAttractPoint.占)
                                    {
                                        _attractP.Status = EAttractPoint.状态一;
                                        _attractP.P1 = ctp;
                                        _attractP.CatchPSpace();
                                    }
                                    else
                                    {
                                        _attractP.IsEmpty = false;
                                        _attractP.P2 = ctp;
                                        _attractP.CatchPSpace();
                                        switch (_attractP.Status)
                                        {
                                            case EAttractPoint.状态二:
                                                _attractP.Status = EAttractPoint.状态三;
                                                break;
                                            case EAttractPoint.状态三:
                                                _attractP.Status = EAttractPoint.状态二;
                                                break;
                                        }
                                    }
                                };
                            }
                        }
                        // This test runs in drawing units, using the unzoomed mouse and _band /
                        // Zoom as the tolerance. The result is multiplied by Zoom so it can be
                        // compared in pixels. At Zoom 2 and _band 10, a distance of 3 units
                        // becomes 6 pixels and is accepted.
                        if (_band > (tempDown = MouseControls.CatchEllipseDist(parts.Value.Stp, parts.Value.Edp, parts.Value.Ctp, parts.Value.C1, parts.Value.R, NotZoomPoint(_mouseP), _band / Zoom) * Zoom))
                        {
                            if (tempDown < cutDown)
                            {
                                var ps = parts.Value.Stp;
                                var pe = parts.Value.Edp;
                                var pc = parts.Value.Ctp;
                                var lp = parts.Value.C1;
                                var rr = parts.Value.R;
                                var islag = parts.Value.IsLagArc;
                                cutDown = tempDown;
                                action = () =>
                                {
                                    _attractP.Status = EAttractPoint.垂;
                                    _attractP.Kind = Kind.Ellipse;
                                    _attractP.CatchPSpace(ps, pe, pc, lp, rr);
                                };
                            }
                        }
                        break;
                }
            }
            #endregion
            #region 形体捕捉
            // While creating with the Bezier or Arc button, the start point _stp of the shape in
            // progress is a point snap, without the pdiagonal widening. _stp is compared with the
            // mouse directly, and only the stored copy is converted with NotZoomPoint.
            if ((_BezierButton || _ArcButton) && _isCreate)
            {
                if (_band > (tempUp = MouseControls.CatchPointDist(_stp, _mouseP)))
                {
                    if (tempUp < cutUp)
                    {
                        PointF stp = NotZoomPoint(_stp);
                        cutUp = tempUp;
                        action2 = () =>
                        {
                            if (_attractP.Status == EAttractPoint.占)
                            {
                                _attractP.Status = EAttractPoint.状态一;
                                _attractP.P1 = stp;
                                _attractP.CatchPSpace();
                            }
                            else
                            {
                                _attractP.IsEmpty = false;
                                _attractP.P2 = stp;
                                _attractP.CatchPSpace();
                                switch (_attractP.Status)
                                {
                                    case EAttractPoint.状态二:
                                        _attractP.Status = EAttractPoint.状态三;
                                        break;
                                    case EAttractPoint.状态三:
                                        _attractP.Status = EAttractPoint.状态二;
                                        break;
                                }
                            }
                        };
                    }
                }
            }
            // While creating with the Line, Modify or Bezier button, points on nearby parts that
            // are derived from _stp compete in the point contest. They are stored in Ppcp rather
            // than P1 or P2.
            if ((_LineButton || _ModifyButton || _BezierButton) && _isCreate)
            {
                foreach (var parts in _partsList)
                {
                    switch (parts.Value.PartsKind)
                    {
                        case Kind.Line:
                            // The proximity check here works in drawing units with _zBand. The
                            // continue that follows moves to the next part in the foreach, not
                            // just out of the switch.
                            if (!MouseControls.CatchLine(parts.Value.Stp, parts.Value.Edp, NotZoomPoint(_mouseP), _zBand))
                            {
                                continue;
                            }
                            // ExtensionLinePoint gets the line's zoomed endpoints and _stp; its
                            // result is the candidate that wins under status 线三.
                            var pp = UiMath.ExtensionLinePoint(ZoomPoint(parts.Value.Stp), ZoomPoint(parts.Value.Edp), _stp);
                            if (_band > (tempUp = MouseControls.CatchPointDist(pp, _mouseP)))
                            {
                                if (tempUp < cutUp)
                                {
                                    cutUp = tempUp;
                                    action2 = () =>
                                    {
                                        _attractP.Status = EAttractPoint.线三;
                                        _attractP.Ppcp = pp;
                                        _attractP.CatchPSpace();
                                    };
                                }
                            }
                            break;
                        case Kind.SLArc:
                            if (!MouseControls.CatchSLArc(parts.Value.Edp, parts.Value.Stp, parts.Value.Ctp, NotZoomPoint(_mouseP), parts.Value.IsLagArc, parts.Value.R, _zBand))
                            {
                                continue;
                            }
                            {
                                // rt is the tangent length from _stp to the circle: for centre
                                // distance d and radius R it is the square root of d² − R², scaled
                                // to pixels. A centre at (0,0), R of 3 and a start at (5,0) at
                                // zoom 1 give rt = 4.
                                var rt = (float)(Math.Sqrt(Math.Pow(UiMath.GetLong(parts.Value.Ctp, NotZoomPoint(_stp)), 2) - parts.Value.R * parts.Value.R) * _zoom);
                                // Intersecting the arc's circle with a circle of radius rt around
                                // _stp gives the candidate points. A null result skips this part.
                                var pps = UiMath.ArcIntersectPoint(ZoomPoint(parts.Value.Ctp), parts.Value.R * _zoom, _stp, rt);
                                if (pps == null)
                                {
                                    continue;
                                }
                                // The first intersection point snaps as 线一; if a second one
                                // exists, it competes as 线二.
                                if (_band > (tempUp = MouseControls.CatchPointDist(pps[0], _mouseP)))
                                {
                                    if (tempUp < cutUp)
                                    {
                                        cutUp = tempUp;
                                        action2 = () =>
                                        {
                                            _attractP.Status = EAttractPoint.线一;
                                            _attractP.Ppcp = pps[0];
                                            _attractP.CatchPSpace();
                                        };
                                    }
                                }
                                if (pps.Length < 2)
                                {
                                    continue;
                                }
                                if (_band > (tempUp = MouseControls.CatchPointDist(pps[1], _mouseP)))
                                {
                                    if (tempUp < cutUp)
                                    {
                                        cutUp = tempUp;
                                        action2 = () =>
                                        {
                                            _attractP.Status = EAttractPoint.线二;
                                            _attractP.Ppcp = pps[1];
                                            _attractP.CatchPSpace();
                                        };
                                    }
                                }
                            }
                            break;
                        case Kind.Polygon:
                            for (int j = 1; j < parts.Value.Points.Length; j++)
                            {
                                // Polygon segments are tested in screen units against _band here,
                                // then handled like lines under 线三.
                                var st = ZoomPoint(parts.Value.Points[j - 1]);
                                var ed = ZoomPoint(parts.Value.Points[j]);
                                if (!MouseControls.CatchLine(st, ed, _mouseP, _band))
                                {
                                    continue;
                                }
                                var pt = UiMath.ExtensionLinePoint(st, ed, _stp);
                                if (_band > (tempUp = MouseControls.CatchPointDist(pt, _mouseP)))
                                {
                                    if (tempUp < cutUp)
                                    {
                                        cutUp = tempUp;
                                        action2 = () =>
                                        {
                                            _attractP.Status = EAttractPoint.线三;
                                            _attractP.Ppcp = pt;
                                            _attractP.CatchPSpace();
                                        };
                                    }
                                }
                            }
                            break;
                    }
                }
            }
            #endregion
            // A point snap wins over a line snap whenever one exists, whatever the distances. With
            // neither, IsEmpty marks that no snap was found.
            if (action2 != null)
            {
                action2();
            }
            else if (action != null)
            {
                action();
            }
            else
            {
                _attractP.IsEmpty = true;
            }
            // Repaints so the updated snap state and markers are drawn.
            Invalidate();
        }
    }
}
