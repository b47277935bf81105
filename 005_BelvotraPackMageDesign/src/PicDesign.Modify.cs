/*
 * Handles the mouse side of editing parts already drawn: a left click picks the nearest part, a
 * click near the picked part enters edit mode, and the next click commits the change.
 * Modify_MouseDown moves through this cycle using the _isLine and _isCreate flags.
 * Modify_MouseMove acts only while _isCreate is set and keeps _stp, _edp, _ctp, _tstp, _tedp,
 * _arcR and _isLargeArc in step with the pointer. The commit reads those fields and rebuilds the
 * part under its existing key in _partsList, pushing the old and new part onto _undo and clearing
 * _redo. For Bezier parts, _pickedList also holds the connected previous and next segments, so a
 * Ctrl-drag can move them as well.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.MultiLanguage;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        #region 事件中的方法
        /// <summary>
        /// Runs one step of the pick/grab/commit cycle; _isCreate is tested first, then _isLine,
        /// and any button other than left is ignored.
        /// </summary>
        private void Modify_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            // Commit step: the target part is replaced by one built from the fields
            // Modify_MouseMove kept up to date.
            if (_isCreate)
            {
                switch (_tgp.LineKind)
                {
                    case Kind.Line:
                        // Both undo entries below carry this same timestamp dt; the first holds a
                        // copy of the unedited part, the second the replacement.
                        double dt = DateTime.Now.ToOADate();
                        _undo.Add(new OpsCAD(EOperationCAD.SelectSnap, _partsList[_tgp.LineName].NewParts(), dt));
                        LineAttribute la = _partsList[_tgp.LineName].Attribute;
                        float thick = _partsList[_tgp.LineName].Thick;
                        PointF[] pts = new PointF[2];
                        // Only the grabbed end takes _edp and the other end keeps its stored
                        // position; e.g. grabbing the start of a line from (0,0) to (10,0) and
                        // clicking at (2,5) gives a line from (2,5) to (10,0).
                        switch (_tgp.PosKind)
                        {
                            case PointPosKind.StartPoint:
                                pts[0] = _edp;
                                pts[1] = _partsList[_tgp.LineName].Edp;
                                break;
                            case PointPosKind.EndPoint:
                                pts[0] = _partsList[_tgp.LineName].Stp;
                                pts[1] = _edp;
                                break;
                        }

                        // Removing first lets Add reuse the same key, so the edited part takes the
                        // old one's place.
                        _partsList.Remove(_tgp.LineName);
                        Parts a = new Parts(_tgp.LineName, pts, la, thick);
                        _partsList.Add(_tgp.LineName, a);
                        _undo.Add(new OpsCAD(EOperationCAD.Paste, a, dt));
                        // A new edit discards the redo history.
                        _redo.Clear();
                        break;
                    case Kind.Arc:
                        double dt2 = DateTime.Now.ToOADate();
                        _undo.Add(new OpsCAD(EOperationCAD.SelectSnap, _partsList[_tgp.LineName].NewParts(), dt2));
                        LineAttribute la2 = _partsList[_tgp.LineName].Attribute;
                        float thick2 = _partsList[_tgp.LineName].Thick;
                        _partsList.Remove(_tgp.LineName);
                        // The arc is rebuilt wholly from the centre, radius and large-arc flag
                        // worked out during the drag, not from the stored arc.
                        Parts a2 = new Parts(_tgp.LineName, _stp, _edp, _ctp, _arcR, _isLargeArc, la2, thick2);
                        _partsList.Add(_tgp.LineName, a2);
                        _undo.Add(new OpsCAD(EOperationCAD.Paste, a2, dt2));
                        _redo.Clear();
                        break;
                    case Kind.PolyLine:
                        // With no grabbed vertex index there is nothing to move; returning here
                        // also leaves the drag state set, so the next click runs this commit
                        // again.
                        if (_plkIdx < 0)
                            return;
                        double dt3 = DateTime.Now.ToOADate();
                        LineAttribute la3 = _partsList[_tgp.LineName].Attribute;
                        float thick3 = _partsList[_tgp.LineName].Thick;
                        PointF[] pts3 = _partsList[_tgp.LineName].Points;

                        // The snapshot is taken before pts3 is written, so it is made from the
                        // unedited part.
                        _undo.Add(new OpsCAD(EOperationCAD.SelectSnap, _partsList[_tgp.LineName].NewParts(), dt3));
                        _partsList.Remove(_tgp.LineName);
                        // Only the grabbed vertex moves; all other vertices keep their positions.
                        pts3[_plkIdx] = _edp;
                        Parts a3 = new Parts(_tgp.LineName, pts3, Kind.PolyLine, la3, thick3);
                        _partsList.Add(_tgp.LineName, a3);
                        _undo.Add(new OpsCAD(EOperationCAD.Paste, a3, dt3));
                        _redo.Clear();
                        break;
                    case Kind.Bezier:
                        double dt4 = DateTime.Now.ToOADate();
                        // ndt4 puts a part into _partsList under its own name and records the
                        // old/new undo pair with the shared timestamp dt4; it serves both the
                        // Ctrl-adjusted neighbours and the edited segment.
                        Action<Parts> ndt4 = rt =>
                        {
                            _undo.Add(new OpsCAD(EOperationCAD.SelectSnap, _partsList[rt.Name].NewParts(), dt4));
                            _partsList.Remove(rt.Name);
                            _partsList.Add(rt.Name, rt);
                            _undo.Add(new OpsCAD(EOperationCAD.Paste, rt, dt4));
                        };
                        // With Ctrl held, a connected neighbour is changed too: _pickedList[1] is
                        // the previous segment and _pickedList[2] the next, as laid out when the
                        // Bezier was picked.
                        switch (_tgp.PosKind)
                        {
                            case PointPosKind.StartPoint:
                                // The ContainsKey test also skips the -1 placeholder put in slot 1
                                // when there is no previous segment.
                                if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                                {
                                    //当前节点第二点与前一节点第一点的平移距离一样
                                    PointF prePt = new PointF(_partsList[_pickedList[1]].C2.X + _stp.X - _partsList[_tgp.LineName].Stp.X, _partsList[_pickedList[1]].C2.Y + _stp.Y - _partsList[_tgp.LineName].Stp.Y);
                                    // The previous segment's end (the shared joint) and its C2
                                    // shift by the start point's offset; e.g. a start moved from
                                    // (10,10) to (13,8) gives an offset of (3,-2), so the
                                    // neighbour's end goes to (13,8) and a C2 at (6,12) goes to
                                    // (9,10).
                                    PointF ctPt = new PointF(_partsList[_pickedList[1]].Edp.X + _stp.X - _partsList[_tgp.LineName].Stp.X, _partsList[_pickedList[1]].Edp.Y + _stp.Y - _partsList[_tgp.LineName].Stp.Y);
                                    ndt4(new Parts(_pickedList[1], _partsList[_pickedList[1]].Stp, ctPt, _partsList[_pickedList[1]].C1, prePt, _partsList[_pickedList[1]].Attribute, _partsList[_pickedList[1]].Thick));
                                }
                                break;
                            case PointPosKind.C1Point:
                                if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                                {
                                    // The neighbour's C2 is passed to UiMath.RotationPoint with
                                    // the joint, the old C1 and the new C1 (_tstp), and the result
                                    // becomes its new C2; its ends and C1 are kept.
                                    PointF prePt = UiMath.RotationPoint(_partsList[_tgp.LineName].Stp, _partsList[_tgp.LineName].C1, _tstp, _partsList[_pickedList[1]].C2);
                                    ndt4(new Parts(_pickedList[1], _partsList[_pickedList[1]].Stp, _partsList[_pickedList[1]].Edp, _partsList[_pickedList[1]].C1, prePt, _partsList[_pickedList[1]].Attribute, _partsList[_pickedList[1]].Thick));
                                }
                                break;
                            case PointPosKind.C2Point:
                                if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                                {
                                    // Mirror of the C1 case: the next segment's C1 is recomputed
                                    // from the joint Edp, the old C2 and the new C2 (_tedp).
                                    PointF ctPt = UiMath.RotationPoint(_partsList[_tgp.LineName].Edp, _partsList[_tgp.LineName].C2, _tedp, _partsList[_pickedList[2]].C1);
                                    ndt4(new Parts(_pickedList[2], _partsList[_pickedList[2]].Stp, _partsList[_pickedList[2]].Edp, ctPt, _partsList[_pickedList[2]].C2, _partsList[_pickedList[2]].Attribute, _partsList[_pickedList[2]].Thick));
                                }
                                break;
                            case PointPosKind.EndPoint:
                                if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                                {
                                    //当前节点第二点与前一节点第一点的平移距离一样
                                    PointF nextPt = new PointF(_partsList[_pickedList[2]].C1.X + _edp.X - _partsList[_tgp.LineName].Edp.X, _partsList[_pickedList[2]].C1.Y + _edp.Y - _partsList[_tgp.LineName].Edp.Y);
                                    // The next segment's start (the joint) and its C1 shift by the
                                    // end point's offset, mirroring the StartPoint case.
                                    PointF ctPt = new PointF(_partsList[_pickedList[2]].Stp.X + _edp.X - _partsList[_tgp.LineName].Edp.X, _partsList[_pickedList[2]].Stp.Y + _edp.Y - _partsList[_tgp.LineName].Edp.Y);
                                    ndt4(new Parts(_pickedList[2], ctPt, _partsList[_pickedList[2]].Edp, nextPt, _partsList[_pickedList[2]].C2, _partsList[_pickedList[2]].Attribute, _partsList[_pickedList[2]].Thick));
                                }
                                break;
                        }
                        // The edited segment is written last because the neighbour updates above
                        // read its old Stp, Edp, C1 and C2 to measure offsets; its new points are
                        // start _stp, end _edp, C1 _tstp and C2 _tedp.
                        ndt4(new Parts(_tgp.LineName, _stp, _edp, _tstp, _tedp, _partsList[_tgp.LineName].Attribute, _partsList[_tgp.LineName].Thick));
                        _redo.Clear();
                        break;
                }
                // The drag state is reset but _isLine is set and _pickedList kept, so the same
                // part stays picked and the next click can grab one of its points again.
                _tgp = new TargetPoint();
                _stp.IsEmpty = _edp.IsEmpty = _ctp.IsEmpty = true;
                _plkIdx = -1;
                _isCreate = false;
                _isLine = true;
                if (StatusBarVisible != null)
                    StatusBarVisible(msg30);
            }
            else if (_isLine)
            {
                // Grab step: only the part in _pickedList[0] is tested, against the straight
                // segment between its Stp and Edp in screen coordinates.
                Action act = null;
                float nbd = Band, tdt = 0;
                _tgp = new TargetPoint();
                PointF atp = _attractP;
                // Near the segment but not within Band of either end, act only reselects the part;
                // near an end, nbd and the target point become that end, with Stp winning when
                // both ends are within Band.
                Action<Parts> f = rt =>
                {
                    if ((tdt = MouseControls.CatchLineDist(ZoomPoint(rt.Stp), ZoomPoint(rt.Edp), _mouseP, Band)) < Band)
                    {
                        // Through short-circuiting, tdt ends up as the start distance when the
                        // start is within Band, otherwise as the end distance.
                        if ((tdt = PointsDist(ZoomPoint(rt.Stp), _mouseP)) > Band && (tdt = PointsDist(ZoomPoint(rt.Edp), _mouseP)) > Band)
                        {
                            if (act != null)
                                return;
                            act = () =>
                                      {
                                          _pickedList.Clear();
                                          _pickedList.Add(rt.Name);
                                      };
                            return;
                        }
                        nbd = tdt;
                        act = () =>
                                  {
                                      if (_pickedList.Count == 0 || _pickedList[0] != rt.Name)
                                      {
                                          _pickedList.Clear();
                                          _pickedList.Add(rt.Name);
                                      }
                                  };
                        if(PointsDist(ZoomPoint(rt.Stp), _mouseP)<Band)
                        {
                            AddTargetPoint(new TargetPoint(rt.Stp));
                        }
                        else
                        {
                            AddTargetPoint(new TargetPoint(rt.Edp));
                        }
                    }
                };
                if (_pickedList.Count > 0)
                    f(_partsList[_pickedList[0]]);
                // act is non-null whenever the click fell within Band of the segment, so edit mode
                // begins even when neither end was hit.
                if (act != null)
                {
                    act();
                    _isCreate = true;
                    _isLine = false;
                    if (StatusBarVisible != null)
                        StatusBarVisible(msg7);
                }
            }
            else
            {
                // Pick step: every part is tested and the nearest one closer than Band is kept,
                // because old starts at Band and each hit lowers it.
                Action act = null;
                float old = Band, ndt = 0;
                foreach (KeyValuePair<int, Parts> item in _partsList)
                {
                    switch (item.Value.PartsKind)
                    {
                        case Kind.Line:
                            // Lines and arcs are measured in screen pixels against _band;
                            // ZoomPoint maps stored points to the screen and the radius is scaled
                            // by _zoom.
                            if (_band > (ndt = MouseControls.CatchLineDist(ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Edp), _mouseP, _band)))
                            {
                                if (ndt < old)
                                {
                                    old = ndt;
                                    int name = item.Key;
                                    // Selection is deferred into act, so only the nearest hit is
                                    // applied once the loop ends.
                                    act = () =>
                                              {
                                                  _pickedList.Clear();
                                                  _pickedList.Add(name);
                                              };
                                }
                            }
                            break;
                        case Kind.Arc:
                            if (_band > (ndt = MouseControls.CatchSLArcDist(ZoomPoint(item.Value.Edp), ZoomPoint(item.Value.Stp), ZoomPoint(item.Value.Ctp), _mouseP, item.Value.IsLagArc, item.Value.R * _zoom, _band)))
                            {
                                if (ndt < old)
                                {
                                    old = ndt;
                                    int name = item.Key;
                                    act = () =>
                                              {
                                                  _pickedList.Clear();
                                                  _pickedList.Add(name);
                                              };
                                }
                            }
                            break;
                        case Kind.PolyLine:
                        case Kind.Bezier:
                            // Polylines and Beziers are measured in model units with the unzoomed
                            // mouse point and _zBand, then multiplied by _zoom so they compare
                            // with the screen-pixel values.
                            if (_band > (ndt = MouseControls.CatchPolyLineDist(item.Value.Points, NotZoomPoint(_mouseP), _zBand) * _zoom))
                                if (ndt < old)
                                {
                                    old = ndt;
                                    int name = item.Key;
                                    act = () =>
                                              {
                                                  _pickedList.Clear();
                                                  _pickedList.Add(name);
                                                  // A picked Bezier adds its four points as targets;
                                                  // _pickedList then gains the previous Bezier whose
                                                  // end equals this start and the next one whose start
                                                  // equals this end.
                                                  if (_partsList[name].PartsKind == Kind.Bezier)
                                                  {
                                                      AddTargetPoint(new TargetPoint(_partsList[name].Stp));
                                                      AddTargetPoint(new TargetPoint(_partsList[name].C1));
                                                      AddTargetPoint(new TargetPoint(_partsList[name].C2));
                                                      AddTargetPoint(new TargetPoint(_partsList[name].Edp));
                                                      // Walks down to the nearest existing lower key and
                                                      // stops there whatever its kind; that part is linked
                                                      // only if it is a Bezier meeting this start.
                                                      for (int i = 1; name - i > -1; i++)//上一点
                                                      {
                                                          if (_partsList.ContainsKey(name - i))
                                                          {
                                                              if (_partsList[name - i].PartsKind == Kind.Bezier)
                                                                  if (StaticMethods.IsEquals(_partsList[name].Stp,
                                                                                             _partsList[name - i].Edp))
                                                                      _pickedList.Add(name - i);
                                                              break;
                                                          }
                                                      }
                                                      // Searches upward through keys below _name, again
                                                      // stopping at the first key that exists.
                                                      for (int i = 1; name + i < _name; i++)//下一点
                                                      {
                                                          if (_partsList.ContainsKey(name + i))
                                                          {
                                                              if (_partsList[name + i].PartsKind == Kind.Bezier)
                                                                  if (StaticMethods.IsEquals(_partsList[name].Edp,
                                                                                             _partsList[name + i].Stp))
                                                                  {
                                                                      // The -1 placeholder keeps the next segment at index
                                                                      // 2 when no previous one was linked; e.g. picking 5
                                                                      // with only 6 connected gives [5, -1, 6].
                                                                      if (_pickedList.Count > 1)
                                                                        _pickedList.Add(name + i);
                                                                      else
                                                                      {
                                                                          _pickedList.Add(-1);
                                                                          _pickedList.Add(name + i);
                                                                      }
                                                                  }
                                                              break;
                                                          }
                                                      }

                                                  }
                                              };
                                }
                            break;
                    }
                }
                // On a hit the cycle moves to the grab step with msg30 shown; on a miss nothing
                // changes.
                if (act != null)
                {
                    act();
                    if (StatusBarVisible != null)
                        StatusBarVisible(msg30);
                    _isLine = true;
                }
            }
        }

        /// <summary>
        /// Acts only while a point is grabbed, keeping the drag fields current for the commit
        /// click.
        /// </summary>
        private void Modify_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isCreate)
                return;
            // Works in unzoomed model coordinates; a non-empty attract point replaces the raw
            // mouse position.
            PointF mouse = NotZoomPoint(_mouseP);
            if (!_attractP.IsEmpty)
                mouse = _attractP;
            switch (_tgp.LineKind)
            {
                case Kind.Line:
                    _edp = new PointF();
                    // F8 locks the new end to the horizontal or vertical through _stp, whichever
                    // axis the mouse has moved further along; e.g. _stp (0,0) and mouse (10,3)
                    // give (10,0), mouse (3,10) gives (0,10), and a tie goes vertical.
                    if (_isF8)
                    {
                        _edp.X = Math.Abs(mouse.X - _stp.X) > Math.Abs(mouse.Y - _stp.Y) ? mouse.X : _stp.X;
                        _edp.Y = Math.Abs(mouse.X - _stp.X) > Math.Abs(mouse.Y - _stp.Y) ? _stp.Y : mouse.Y;
                    }
                    else
                    {
                        _edp = mouse;
                    }
                    return;
                case Kind.Arc:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.StartPoint:
                            if (_isF8)
                            {
                                _stp.X = Math.Abs(mouse.X - _ctp.X) > Math.Abs(mouse.Y - _ctp.Y) ? mouse.X : _ctp.X;
                                _stp.Y = Math.Abs(mouse.X - _ctp.X) > Math.Abs(mouse.Y - _ctp.Y) ? _ctp.Y : mouse.Y;
                            }
                            else
                            {
                                _stp = mouse;
                            }
                            // The point is then pushed onto the circle of radius _arcR about _ctp
                            // by scaling its offset; e.g. centre (0,0), radius 5 and mouse (6,8)
                            // give length 10, factor 0.5 and start (3,4).
                            float nLen = (float)Math.Sqrt(
                                Math.Pow(_stp.X - _ctp.X, 2) +
                                Math.Pow(_stp.Y - _ctp.Y, 2));
                            // At the centre the direction is undefined, so the point stays at the
                            // mouse and the large-arc flag is not updated.
                            if (nLen == 0)
                                return;
                            float nLe = _arcR / nLen;
                            _stp.X = nLe * (_stp.X - _ctp.X) + _ctp.X;
                            _stp.Y = nLe * (_stp.Y - _ctp.Y) + _ctp.Y;
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
                            break;
                        case PointPosKind.EndPoint:
                            if (_isF8)
                            {
                                _edp.X = Math.Abs(mouse.X - _ctp.X) > Math.Abs(mouse.Y - _ctp.Y) ? mouse.X : _ctp.X;
                                _edp.Y = Math.Abs(mouse.X - _ctp.X) > Math.Abs(mouse.Y - _ctp.Y) ? _ctp.Y : mouse.Y;
                            }
                            else
                            {
                                _edp = mouse;
                            }
                            float nLen2 = (float)Math.Sqrt(
                                Math.Pow(_edp.X - _ctp.X, 2) +
                                Math.Pow(_edp.Y - _ctp.Y, 2));
                            if (nLen2 == 0)
                                return;
                            // Same projection onto the circle as for the start point, applied to
                            // the end.
                            float nLe2 = _arcR / nLen2;
                            _edp.X = nLe2 * (_edp.X - _ctp.X) + _ctp.X;
                            _edp.Y = nLe2 * (_edp.Y - _ctp.Y) + _ctp.Y;
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
                            break;
                        case PointPosKind.CneterPoint:
                            // Moving the centre leaves both ends fixed: if they coincide the
                            // centre comes from UiMath.ExtensionLinePoint on the start and the
                            // stored centre, otherwise from UiMath.PerpendicularPoint on the chord
                            // and its midpoint.
                            if (_stp == _edp)
                                _ctp = UiMath.ExtensionLinePoint(_stp,
                                                                 _partsList[_tgp.LineName].Ctp, mouse);
                            else
                                _ctp = UiMath.PerpendicularPoint(_stp, _edp,
                                                                 new PointF((_stp.X + _edp.X) / 2, (_stp.Y + _edp.Y) / 2), mouse);
                            // The radius is re-measured from the start so the start lies on the
                            // new circle.
                            _arcR = (float)UiMath.GetLong(_stp, _ctp);
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp, false);
                            break;
                    }
                    break;
                case Kind.PolyLine:
                    switch (_tgp.PosKind)
                    {
                        // For a polyline, CneterPoint moves _edp freely, while the start and end
                        // cases allow the F8 lock relative to _stp; the commit writes _edp into
                        // the vertex at _plkIdx.
                        case PointPosKind.CneterPoint:
                            _edp = mouse;
                            break;
                        case PointPosKind.StartPoint:
                        case PointPosKind.EndPoint:
                            if (_isF8)
                            {
                                _edp.X = Math.Abs(mouse.X - _stp.X) > Math.Abs(mouse.Y - _stp.Y) ? mouse.X : _stp.X;
                                _edp.Y = Math.Abs(mouse.X - _stp.X) > Math.Abs(mouse.Y - _stp.Y) ? _stp.Y : mouse.Y;
                            }
                            else
                            {
                                _edp = mouse;
                            }
                            break;
                    }
                    break;
                case Kind.Bezier:
                    switch (_tgp.PosKind)
                    {
                        // Dragging the start carries C1 along: _tstp is the stored C1 shifted by
                        // how far the start has moved from the grabbed position _tgp.Pt; e.g.
                        // grabbed at (10,10), mouse at (12,10) and C1 (15,20) give (17,20).
                        case PointPosKind.StartPoint:
                            _stp = mouse;
                            _tstp = new PointF(_partsList[_tgp.LineName].C1.X + _stp.X - _tgp.Pt.X, _partsList[_tgp.LineName].C1.Y + _stp.Y - _tgp.Pt.Y);
                            break;
                        case PointPosKind.C1Point:
                            // Control points follow the mouse with no constraint.
                            _tstp = mouse;
                            break;
                        case PointPosKind.C2Point:
                            _tedp = mouse;
                            break;
                        case PointPosKind.EndPoint:
                            // The end carries C2 along in the same way the start carries C1.
                            _edp = mouse;
                            _tedp = new PointF(_partsList[_tgp.LineName].C2.X + _edp.X - _tgp.Pt.X, _partsList[_tgp.LineName].C2.Y + _edp.Y - _tgp.Pt.Y);
                            break;
                    }
                    break;
            }
        }
        #endregion
    }
}
