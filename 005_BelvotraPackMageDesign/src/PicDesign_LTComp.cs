/*
 * Finds, among all parts in _partsList, the one endpoint, center, vertex or control point nearest
 * to the mouse position _mouseP that lies inside the catch band _band. It returns a deferred
 * action that loads that point's editing state. Each candidate point goes through ZoomPoint before
 * its distance to _mouseP is measured. The scan only keeps the best distance and replaces the
 * pending closure whenever a nearer point turns up, and _plkIdx is the only field it writes. When
 * the caller runs the action, it sets _tgp and copies the part's geometry into the shared fields
 * _stp, _edp, _ctp, _arcR, _tstp and _tedp, depending on the part kind.
 */
using System;
using Belvotra.PackMage.BaseForDraw;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// 控制捕捉到图形对象的动作
        /// </summary>
        private Action Action_CatchedParts(PointF atp)
        {
            // dist starts at float.MaxValue, so the first point inside the band always becomes the
            // best one; after that only strictly nearer points replace it. With _band 5, a start
            // point at distance 3 and an end point at 2, the end point wins, and a later point at
            // exactly 2 does not replace it.
            float dist = float.MaxValue;
            float tdist;
            // act stays null when the list is empty or when no point lies strictly inside _band,
            // and the method then returns null. A point exactly at distance _band is not caught.
            Action act = null;
            // Every part is visited even after an earlier hit, so the result is the nearest point
            // across all parts rather than the first one caught.
            foreach (Parts ptl in _partsList.Values)
            {
                switch (ptl.PartsKind)
                {
                    case Kind.Line:
                        // tdist is assigned inside the condition and reused by the inner
                        // comparison.
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Stp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                // ln copies the ID so the closure keeps this part's ID. The
                                // closure looks the part up again in _partsList when it runs, so
                                // it reads the part's values as they are at that time.
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    // For a caught line start point, Edp goes into _stp and Stp
                                    // into _edp, so _edp holds the caught end and _stp the
                                    // opposite end. The end-point branch below keeps the natural
                                    // order, which gives the same arrangement.
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.StartPoint, Kind.Line);
                                    _stp = (AttractPoint)_partsList[ln].Edp;
                                    _edp = (AttractPoint)_partsList[ln].Stp;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Edp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.EndPoint, Kind.Line);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                };
                            }
                        }
                        break;
                    // The arc branch tests the start, end and center in that order, and a later
                    // point wins only if it is strictly nearer. Each closure also copies the
                    // center into _ctp and the radius into _arcR, and only the PointPosKind
                    // differs between them. Unlike the line case, _stp and _edp are not swapped
                    // for the start point.
                    case Kind.Arc:
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Stp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.StartPoint, Kind.Arc);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _ctp = (AttractPoint)_partsList[ln].Ctp;
                                    _arcR = _partsList[ln].R;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Edp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.EndPoint, Kind.Arc);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _ctp = (AttractPoint)_partsList[ln].Ctp;
                                    _arcR = _partsList[ln].R;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Ctp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.CneterPoint, Kind.Arc);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _ctp = (AttractPoint)_partsList[ln].Ctp;
                                    _arcR = _partsList[ln].R;
                                };
                            }
                        }
                        break;
                    case Kind.Polyline:
                        // pt refers to the part's point array, and the closures below capture it,
                        // so they read its elements when they run.
                        PointF[] pt = ptl.Points;
                        for (int i = 0; i < pt.Length; i++)
                        {
                            if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(pt[i]), _mouseP)))
                            {
                                if (tdist < dist)
                                {
                                    dist = tdist;
                                    int ln = ptl.ID;
                                    // _plkIdx is written at once during the scan, not inside a
                                    // closure. The end and interior closures read it only when
                                    // invoked, so they use the index of the last vertex that
                                    // became the nearest.
                                    _plkIdx = i;
                                    // The start vertex uses pt[1] as its neighbour, so this branch
                                    // expects at least two points. For a one-point polyline, i ==
                                    // 0 and i == pt.Length - 1 both hold, and the first test takes
                                    // it.
                                    if (i == 0)
                                        act = () =>
                                        {
                                            _tgp = new TargetPoint(0, ln, atp, PointPosKind.StartPoint, Kind.Polyline);
                                            _stp = (AttractPoint)pt[1];
                                            _edp = (AttractPoint)pt[0];
                                        };
                                    else if (i == pt.Length - 1)
                                        act = () =>
                                        {
                                            _tgp = new TargetPoint(0, ln, atp, PointPosKind.EndPoint, Kind.Polyline);
                                            // At the end vertex, _stp is the previous vertex and
                                            // _edp the end vertex, which matches the line case
                                            // where the caught point is in _edp.
                                            _stp = (AttractPoint)pt[_plkIdx - 1];
                                            _edp = (AttractPoint)pt[_plkIdx];
                                        };
                                    else
                                        act = () =>
                                        {
                                            // For an interior vertex, TargetPoint carries the
                                            // vertex index instead of 0 and uses the CneterPoint
                                            // kind. Only _edp is set, so _stp keeps whatever value
                                            // it had before.
                                            _tgp = new TargetPoint(_plkIdx, ln, atp, PointPosKind.CneterPoint, Kind.Polyline);
                                            _edp = (AttractPoint)pt[_plkIdx];
                                        };
                                }
                            }
                        }
                        break;
                    // The Bezier branch tests the start, the end and then the control points C1
                    // and C2. Every closure copies all four points into _stp, _edp, _tstp and
                    // _tedp, so only the PointPosKind tells them apart.
                    case Kind.Beiz:
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Stp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.StartPoint, Kind.Beiz);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _tstp = (AttractPoint)_partsList[ln].C1;
                                    _tedp = (AttractPoint)_partsList[ln].C2;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.Edp), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.EndPoint, Kind.Beiz);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _tstp = (AttractPoint)_partsList[ln].C1;
                                    _tedp = (AttractPoint)_partsList[ln].C2;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.C1), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.C1Point, Kind.Beiz);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _tstp = (AttractPoint)_partsList[ln].C1;
                                    _tedp = (AttractPoint)_partsList[ln].C2;
                                };
                            }
                        }
                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(ptl.C2), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                int ln = ptl.ID;
                                act = () =>
                                {
                                    _tgp = new TargetPoint(0, ln, atp, PointPosKind.C2Point, Kind.Beiz);
                                    _stp = (AttractPoint)_partsList[ln].Stp;
                                    _edp = (AttractPoint)_partsList[ln].Edp;
                                    _tstp = (AttractPoint)_partsList[ln].C1;
                                    _tedp = (AttractPoint)_partsList[ln].C2;
                                };
                            }
                        }
                        break;
                }
            }
            // The action is returned without being run, so the caller decides when to apply it.
            // Part kinds other than the four handled cases have no branch and are skipped.
            return act;
        }

    }
}
