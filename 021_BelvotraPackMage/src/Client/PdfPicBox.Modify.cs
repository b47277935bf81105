/*
 * Edits existing drawing parts on the picture box with the mouse. With nothing selected, a left
 * click hit-tests every part and selects the nearest one within the band. A second click grabs a
 * target point on the selected part through DrawBego and enters create mode. Mouse moves then drag
 * that point, and the next click rebuilds the part, records its before and after states on the
 * undo list and clears redo. The flags _isLine and _isCreate carry this cycle between the two
 * handlers, while _stp, _edp, _ctp, _tstp, _tedp, _arcR and _isLargeArc hold the pending geometry
 * between moves and the final click.
 */
using Belvotra.PackMage.DynamicLogic;
using Belvotra.PackMage.MathFunc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Design;

namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// Left clicks advance the edit cycle: commit a pending drag, otherwise grab a point on the
        /// current selection, otherwise select a part; other buttons are ignored.
        /// </summary>
        private void Modify_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Commit step: each kind replaces the dictionary entry under the same key and
                // pushes two undo records sharing one OA-date timestamp, first a copy of the old
                // part tagged Default and then the new part tagged Union, so both belong to one
                // step; any new edit empties the redo list.
                if (_isCreate)
                {
                    switch (_tgp.LineKind)
                    {
                        case Kind.Straight:
                            double time = DateTime.Now.ToOADate();
                            // The snapshot is taken with NewParts before the entry is removed, so
                            // the undo record keeps the geometry the part had before this drag.
                            _undo.Add(new OpsCAD(EOperationCAD.Default, _partsList[_tgp.LineName].NewParts(), time));
                            LineAttribute attr1 = _partsList[_tgp.LineName].Attribute;
                            float thk1 = _partsList[_tgp.LineName].Thick;
                            PointF[] ppt1 = new PointF[2];
                            // Only the grabbed end is replaced by the dragged _edp; the other end
                            // is read from the stored part.
                            switch (_tgp.PosKind)
                            {
                                case PointPosKind.Stp:
                                    ppt1[0] = _edp;
                                    ppt1[1] = _partsList[_tgp.LineName].Edp;
                                    break;
                                case PointPosKind.Edp:
                                    ppt1[0] = _partsList[_tgp.LineName].Stp;
                                    ppt1[1] = _edp;
                                    break;
                            }
                            _partsList.Remove(_tgp.LineName);
                            Parts ss = new Parts(_tgp.LineName, ppt1, attr1, thk1);
                            _partsList.Add(_tgp.LineName, ss);
                            _undo.Add(new OpsCAD(EOperationCAD.Union, ss, time));
                            _redo.Clear();
                            break;
                        case Kind.Arc:
                            double time1 = DateTime.Now.ToOADate();
                            _undo.Add(new OpsCAD(EOperationCAD.Default, _partsList[_tgp.LineName].NewParts(), time1));
                            LineAttribute attr2 = _partsList[_tgp.LineName].Attribute;
                            float thk2 = _partsList[_tgp.LineName].Thick;
                            _partsList.Remove(_tgp.LineName);
                            // The arc is rebuilt entirely from the drag state, so _stp, _edp,
                            // _ctp, _arcR and _isLargeArc must all describe the edited arc,
                            // including whatever the drag did not move.
                            Parts ss1 = new Parts(_tgp.LineName, _stp, _edp, _ctp, _arcR, _isLargeArc, attr2, thk2);
                            _partsList.Add(_tgp.LineName, ss1);
                            _undo.Add(new OpsCAD(EOperationCAD.Union, ss1, time1));
                            _redo.Clear();
                            break;
                        case Kind.Polyline:
                            // Without a grabbed vertex index the click returns early, before the
                            // reset below, so create mode stays active.
                            if (_plkIdx < 0) return;
                            double time3 = DateTime.Now.ToOADate();
                            LineAttribute attr3 = _partsList[_tgp.LineName].Attribute;
                            float thk3 = _partsList[_tgp.LineName].Thick;
                            PointF[] ppt4 = _partsList[_tgp.LineName].Points;
                            // The snapshot is taken before the vertex write below, so the Default
                            // record is built from the points as they were before the edit.
                            _undo.Add(new OpsCAD(EOperationCAD.Default, _partsList[_tgp.LineName].NewParts(), time3));
                            _partsList.Remove(_tgp.LineName);
                            // Only the grabbed vertex is replaced; all other vertices keep their
                            // positions.
                            ppt4[_plkIdx] = _edp;
                            Parts ss3 = new Parts(_tgp.LineName, ppt4, Kind.Polyline, attr3, thk3);
                            _partsList.Add(_tgp.LineName, ss3);
                            _undo.Add(new OpsCAD(EOperationCAD.Union, ss3, time3));
                            _redo.Clear();
                            break;
                        case Kind.BrezierCurve:
                            double time4 = DateTime.Now.ToOADate();
                            // Bézier edits overwrite the dictionary entry by name instead of
                            // removing and re-adding it. Each overwrite records the old and new
                            // part under time4, like the other kinds.
                            Action<Parts> act = (link) =>
                            {
                                int name = link.Name;
                                _undo.Add(new OpsCAD(EOperationCAD.Default, _partsList[name].NewParts(), time4));
                                _partsList[name] = link;
                                _undo.Add(new OpsCAD(EOperationCAD.Union, link, time4));
                            };
                            // Holding Ctrl also drags the joined neighbour curves recorded at
                            // selection: _pickedList[1] is the previous curve ending at this Stp
                            // and _pickedList[2] the next curve starting at this Edp. Neighbours
                            // are written first because their offsets read this curve's old Stp,
                            // C1, C2 or Edp from the dictionary, which the final act call
                            // overwrites.
                            switch (_tgp.PosKind)
                            {
                                case PointPosKind.Stp:
                                    // The ContainsKey test also rejects the -1 filler that
                                    // selection puts in slot 1 when there is no previous
                                    // neighbour, as long as no part uses that key.
                                    if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                                    {
                                        // The previous curve's C2 and Edp shift by the offset the
                                        // start moved (new _stp minus old Stp), keeping the join
                                        // closed; e.g. Stp moved from (10,10) to (12,11) shifts
                                        // its Edp (10,10) to (12,11) and its C2 (8,10) to (10,11).
                                        PointF pf2 = new PointF(_partsList[_pickedList[1]].C2.X + _stp.X - _partsList[_tgp.LineName].Stp.X, _partsList[_pickedList[1]].C2.Y + _stp.Y - _partsList[_tgp.LineName].Stp.Y);
                                        PointF pf3 = new PointF(_partsList[_pickedList[1]].Edp.X + _stp.X - _partsList[_tgp.LineName].Stp.X, _partsList[_pickedList[1]].Edp.Y + _stp.Y - _partsList[_tgp.LineName].Stp.Y);
                                        // Stp Edp C1 C2
                                        act(new Parts(_pickedList[1], _partsList[_pickedList[1]].Stp, pf3, _partsList[_pickedList[1]].C1, pf2, _partsList[_pickedList[1]].Attribute, _partsList[_pickedList[1]].Thick));
                                    }
                                    break;
                                case PointPosKind.EqualC1:
                                    if (_isCtrl && _pickedList.Count > 1 && _partsList.ContainsKey(_pickedList[1]))
                                    {
                                        // RotationPoint gets this curve's Stp, its old C1, the new
                                        // C1 in _tstp and the neighbour's C2; its result replaces
                                        // only that C2, while the neighbour's ends and C1 stay
                                        // put.
                                        PointF pf = UiMath.RotationPoint(_partsList[_tgp.LineName].Stp, _partsList[_tgp.LineName].C1, _tstp, _partsList[_pickedList[1]].C2);
                                        // Stp Edp C1 C2
                                        act(new Parts(_pickedList[1], _partsList[_pickedList[1]].Stp, _partsList[_pickedList[1]].Edp, _partsList[_pickedList[1]].C1, pf, _partsList[_pickedList[1]].Attribute, _partsList[_pickedList[1]].Thick));
                                    }
                                    break;
                                case PointPosKind.EqualC2:
                                    if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                                    {
                                        // Mirror of the EqualC1 case at the other end: the next
                                        // curve's C1 is derived from this curve's Edp, its old C2,
                                        // the new C2 in _tedp and that C1.
                                        PointF pf = UiMath.RotationPoint(_partsList[_tgp.LineName].Edp, _partsList[_tgp.LineName].C2, _tedp, _partsList[_pickedList[2]].C1);
                                        // Stp Edp C1 C2
                                        act(new Parts(_pickedList[2], _partsList[_pickedList[2]].Stp, _partsList[_pickedList[2]].Edp, pf, _partsList[_pickedList[2]].C2, _partsList[_pickedList[2]].Attribute, _partsList[_pickedList[2]].Thick));
                                    }
                                    break;
                                case PointPosKind.Edp:
                                    if (_isCtrl && _pickedList.Count > 2 && _partsList.ContainsKey(_pickedList[2]))
                                    {
                                        // The variable named edp becomes the next curve's Stp and
                                        // the one named stp becomes its C1; both are shifted by
                                        // the offset the end point moved, so the join stays
                                        // closed.
                                        PointF stp = new PointF(_partsList[_pickedList[2]].C1.X + _edp.X - _partsList[_tgp.LineName].Edp.X, _partsList[_pickedList[2]].C1.Y + _edp.Y - _partsList[_tgp.LineName].Edp.Y);
                                        PointF edp = new PointF(_partsList[_pickedList[2]].Stp.X + _edp.X - _partsList[_tgp.LineName].Edp.X, _partsList[_pickedList[2]].Stp.Y + _edp.Y - _partsList[_tgp.LineName].Edp.Y);
                                        // Stp Edp C1 C2
                                        act(new Parts(_pickedList[2], edp, _partsList[_pickedList[2]].Edp, stp, _partsList[_pickedList[2]].C2, _partsList[_pickedList[2]].Attribute, _partsList[_pickedList[2]].Thick));
                                    }
                                    break;
                            }
                            // The edited curve is written last from all four drag fields, so any
                            // field the drag did not touch must already hold the curve's current
                            // value.
                            act(new Parts(_tgp.LineName, _stp, _edp, _tstp, _tedp, _partsList[_tgp.LineName].Attribute, _partsList[_tgp.LineName].Thick));
                            _redo.Clear();
                            break;
                    }
                    // The reset clears the grabbed point and pending geometry but sets _isLine,
                    // keeping the selection so the next click can grab another point on the same
                    // part.
                    _tgp = new TargetPoint();
                    _stp.IsEmpty = true;
                    _edp.IsEmpty = true;
                    _ctp.IsEmpty = true;
                    _plkIdx = -1;
                    _isCreate = false;
                    _isLine = true;
                }
                else if (_isLine)
                {
                    // Point grab: DrawBego receives the first selected part, the snap point and
                    // ref slots for the action and distances, starting from Band and 0; a non-null
                    // action afterwards means a point was grabbed, and running it enters create
                    // mode.
                    Action act = null;
                    float dist = Band;
                    float tdist = 0.0f;
                    _tgp = new TargetPoint();
                    PointF atp = _attractP;
                    Action<Parts> pick = (link) => DrawBego(link, ref act, ref dist, ref tdist, atp);
                    // With an empty selection nothing is tried, and the click leaves the state
                    // unchanged apart from the cleared target point.
                    if (_pickedList.Count > 0)
                        pick(_partsList[_pickedList[0]]);
                    if (act != null)
                    {
                        act();
                        _isCreate = true;
                        _isLine = false;
                    }
                }
                else
                {
                    // Selection: every part is hit-tested and the pick is deferred in act, so only
                    // the nearest hit below Band is applied after the loop; equal distances keep
                    // the part found first.
                    Action act = null;
                    float min = Band, length;
                    foreach (KeyValuePair<int, Parts> kvp in _partsList)
                    {
                        switch (kvp.Value.PartsKind)
                        {
                            case Kind.Straight:
                                // Lines compare zoomed end points with the raw mouse position, so
                                // length is in screen units and comparable to _band.
                                if (_band > (length = MouseControls.CatchLineDist(ZoomPoint(kvp.Value.Stp), ZoomPoint(kvp.Value.Edp), _mouseP, _band)))
                                {
                                    if (length < min)
                                    {
                                        min = length;
                                        int name = kvp.Key;
                                        act = () =>
                                        {
                                            _pickedList.Clear();
                                            _pickedList.Add(name);
                                        };
                                    }
                                }
                                break;
                            case Kind.Arc:
                                // The arc radius is scaled by _zoom * PZoom to match the zoomed
                                // centre and ends; Edp is passed before Stp here.
                                if (_band > (length = MouseControls.CatchSLArcDist(ZoomPoint(kvp.Value.Edp), ZoomPoint(kvp.Value.Stp), ZoomPoint(kvp.Value.Ctp), _mouseP, kvp.Value.IsLagArc, kvp.Value.R * _zoom * PZoom, _band)))
                                {
                                    if (length < min)
                                    {
                                        min = length;
                                        int name = kvp.Key;
                                        act = () =>
                                        {
                                            _pickedList.Clear();
                                            _pickedList.Add(name);
                                        };
                                    }
                                }
                                break;
                            case Kind.Polyline:
                            case Kind.BrezierCurve:
                                // Polylines and Bézier curves are measured in model space against
                                // the unzoomed mouse with _zBand, then multiplied by _zoom * PZoom
                                // so the result is in the same screen units as the other kinds.
                                if (_band > (length = (MouseControls.CatchPolyLineDist(kvp.Value.Points, NotZoomPoint(_mouseP), _zBand) * _zoom * PZoom)))
                                {
                                    if (length < min)
                                    {
                                        min = length;
                                        int name = kvp.Key;
                                        act = () =>
                                        {
                                            _pickedList.Clear();
                                            _pickedList.Add(name);
                                            if (_partsList[name].PartsKind == Kind.BrezierCurve)
                                            {
                                                // The four target points registered are both ends
                                                // and both control points of the curve.
                                                AddTargetPoint(new TargetPoint(_partsList[name].Stp));
                                                AddTargetPoint(new TargetPoint(_partsList[name].C1));
                                                AddTargetPoint(new TargetPoint(_partsList[name].C2));
                                                AddTargetPoint(new TargetPoint(_partsList[name].Edp));
                                                // Only the nearest existing key below the picked one
                                                // is examined, since the loop breaks at the first
                                                // key found whatever its kind; it is added as the
                                                // previous neighbour only if it is a Bézier curve
                                                // whose Edp equals this Stp.
                                                for (int i = 1; name - i > -1; i++)
                                                {
                                                    if (_partsList.ContainsKey(name - i))
                                                    {
                                                        if (_partsList[name - i].PartsKind == Kind.BrezierCurve)
                                                            if (StaticMethods.IsEquals(_partsList[name].Stp, _partsList[name - i].Edp))
                                                                _pickedList.Add(name - i);
                                                        break;
                                                    }
                                                }
                                                // The upward scan stops below _name and likewise
                                                // checks only the first existing higher key. When no
                                                // previous neighbour was added, -1 fills slot 1 so
                                                // the next neighbour always sits at index 2; e.g.
                                                // joined curves 3, 5 and 6 give [5, 3, 6] when 5 is
                                                // picked, or [5, -1, 6] if 3 is not joined.
                                                for (int i = 1; name + i < _name; i++)
                                                {
                                                    if (_partsList.ContainsKey(name + i))
                                                    {
                                                        if (_partsList[name + i].PartsKind == Kind.BrezierCurve)
                                                            if (StaticMethods.IsEquals(_partsList[name].Edp, _partsList[name + i].Stp))
                                                                if (_pickedList.Count > 1)
                                                                    _pickedList.Add(name + i);
                                                                else
                                                                {
                                                                    _pickedList.Add(-1);
                                                                    _pickedList.Add(name + i);
                                                                }
                                                        break;
                                                    }
                                                }
                                            }
                                        };
                                    }
                                }
                                break;
                        }
                    }
                    if (act != null)
                    {
                        act();
                        // After a selection _isLine is set, so the next left click tries to grab a
                        // point on it.
                        _isLine = true;
                    }
                }
            }
        }
        /// <summary>
        /// In create mode, each move updates the pending geometry for the grabbed point from the
        /// mouse converted to model space, or from the snap point _attractP when it is set;
        /// MouseDown later commits these fields.
        /// </summary>
        private void Modify_MouseMove(object sender, MouseEventArgs e)
        {
            if (!_isCreate) return;
            PointF mousePoint = NotZoomPoint(_mouseP);
            if (!_attractP.IsEmpty)
                mousePoint = _attractP;
            switch (_tgp.LineKind)
            {
                case Kind.Straight:
                    _edp = new PointF();
                    // With F8 the end snaps to the horizontal or vertical through _stp, whichever
                    // axis the mouse moved further along; e.g. _stp (0,0) and mouse (10,3) give
                    // (10,0), and a tie such as (3,3) gives the vertical (0,3).
                    if (_isF8)
                    {
                        _edp.X = Math.Abs(mousePoint.X - _stp.X) > Math.Abs(mousePoint.Y - _stp.Y) ? mousePoint.X : _stp.X;
                        _edp.Y = Math.Abs(mousePoint.X - _stp.X) > Math.Abs(mousePoint.Y - _stp.Y) ? _stp.Y : mousePoint.Y;
                    }
                    else
                    {
                        _edp = mousePoint;
                    }
                    break;
                case Kind.Arc:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Stp:
                            if (_isF8)
                            {
                                _stp.X = Math.Abs(mousePoint.X - _ctp.X) > Math.Abs(mousePoint.Y - _ctp.Y) ? mousePoint.X : _ctp.X;
                                _stp.Y = Math.Abs(mousePoint.X - _ctp.X) > Math.Abs(mousePoint.Y - _ctp.Y) ? _ctp.Y : mousePoint.Y;
                            }
                            else
                            {
                                _stp = mousePoint;
                            }
                            // The candidate start is projected onto the circle of radius _arcR
                            // around _ctp by scaling its offset; e.g. centre (0,0), radius 5 and
                            // mouse (6,8) at distance 10 give scale 0.5 and start (3,4).
                            float stc = (float)Math.Sqrt(Math.Pow(_stp.X - _ctp.X, 2) + Math.Pow(_stp.Y - _ctp.Y, 2));
                            // A point on the centre has no direction, so the move returns with
                            // _stp left at the centre and _isLargeArc unchanged.
                            if (stc == 0f) return;
                            float istc = _arcR / stc;
                            _stp.X = istc * (_stp.X - _ctp.X) + _ctp.X;
                            _stp.Y = istc * (_stp.Y - _ctp.Y) + _ctp.Y;
                            // The large-arc flag is recomputed because moving one end can swing
                            // the arc past half a circle.
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp);
                            break;
                        case PointPosKind.Edp:
                            if (_isF8)
                            {
                                _edp.X = Math.Abs(mousePoint.X - _ctp.X) > Math.Abs(mousePoint.Y - _ctp.Y) ? mousePoint.X : _ctp.X;
                                _edp.Y = Math.Abs(mousePoint.X - _ctp.X) > Math.Abs(mousePoint.Y - _ctp.Y) ? _ctp.Y : mousePoint.Y;
                            }
                            else
                            {
                                _edp = mousePoint;
                            }
                            // Same projection as for the start point, keeping the radius fixed
                            // while the end slides around the centre.
                            float edc = (float)Math.Sqrt(Math.Pow(_edp.X - _ctp.X, 2) + Math.Pow(_edp.Y - _ctp.Y, 2));
                            if (edc == 0f) return;
                            float iedc = _arcR / edc;
                            _edp.X = iedc * (_edp.X - _ctp.X) + _ctp.X;
                            _edp.Y = iedc * (_edp.Y - _ctp.Y) + _ctp.Y;
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp);
                            break;
                        case PointPosKind.MCA:
                            // Moving the centre: when the ends coincide there is no chord, so the
                            // centre moves along the line through _stp and the stored centre;
                            // otherwise any centre equidistant from both ends lies on the chord's
                            // perpendicular bisector, which is why the chord midpoint is passed.
                            if (_stp == _edp)
                                _ctp = UiMath.ExtensionLinePoint(_stp, _partsList[_tgp.LineName].Ctp, mousePoint);
                            else
                                _ctp = UiMath.PerpendicularPoint(_stp, _edp, new PointF((_stp.X + _edp.X) / 2f, (_stp.Y + _edp.Y) / 2f), mousePoint);
                            // The radius follows the new centre, measured from _stp, so both ends
                            // stay on the arc.
                            _arcR = (float)UiMath.GetLong(_stp, _ctp);
                            _isLargeArc = UiMath.IsItLargeArc(_ctp, _stp, _edp);
                            break;
                    }
                    break;
                case Kind.Polyline:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Stp:
                        case PointPosKind.Edp:
                            // Vertex moves use the same F8 orthogonal snap as straight lines,
                            // relative to _stp; the MCA case below follows the mouse without it.
                            if (_isF8)
                            {
                                _edp.X = Math.Abs(mousePoint.X - _stp.X) > Math.Abs(mousePoint.Y - _stp.Y) ? mousePoint.X : _stp.X;
                                _edp.Y = Math.Abs(mousePoint.X - _stp.X) > Math.Abs(mousePoint.Y - _stp.Y) ? _stp.Y : mousePoint.Y;
                            }
                            else
                            {
                                _edp = mousePoint;
                            }
                            break;
                        case PointPosKind.MCA:
                            _edp = mousePoint;
                            break;
                    }
                    break;
                case Kind.BrezierCurve:
                    switch (_tgp.PosKind)
                    {
                        case PointPosKind.Stp:
                            _stp = mousePoint;
                            // Dragging the start carries C1 along by the same offset from the
                            // grabbed point _tgp.Pt; e.g. grabbed at (10,10) with C1 at (15,10), a
                            // mouse at (12,11) puts _tstp at (17,11).
                            _tstp = new PointF(_partsList[_tgp.LineName].C1.X + _stp.X - _tgp.Pt.X, _partsList[_tgp.LineName].C1.Y + _stp.Y - _tgp.Pt.Y);
                            break;
                        case PointPosKind.EqualC1:
                            // Control points follow the mouse directly; the Ctrl adjustment of
                            // neighbours happens only on commit.
                            _tstp = mousePoint;
                            break;
                        case PointPosKind.EqualC2:
                            _tedp = mousePoint;
                            break;
                        case PointPosKind.Edp:
                            _edp = mousePoint;
                            // Dragging the end carries C2 along by the offset from the grabbed
                            // point, as for the start.
                            _tedp = new PointF(_partsList[_tgp.LineName].C2.X + _edp.X - _tgp.Pt.X, _partsList[_tgp.LineName].C2.Y + _edp.Y - _tgp.Pt.Y);
                            break;
                    }
                    break;
            }
        }
    }
}
