/*
 * Snaps mouse clicks and drags in the design picture box to nearby geometric points and records
 * each snap as a target point. On mouse down, picEdit_MouseDown treats the part stored under
 * `name` as a circle or arc and looks for where it crosses the other parts under the cursor. It
 * also considers that part's start, end and arc midpoint. While a line is being moved,
 * picEdit_MouseMove does the same for the segment from `_st` to `_ed`, also testing its ends and
 * midpoint. Both handlers rank candidates by screen distance to the cursor and add only the
 * nearest one through AddTargetPoint, taking a fresh `_name` number for it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.FsLib;
using System.IO;

namespace Belvotra.PackMage.Design {
    public partial class PicDesign : PictureBox {
    /// <summary>
    /// Collects snap candidates into one `ac` action and runs it once at the end, so a click adds
    /// at most one target point and consumes at most one `_name` value.
    /// </summary>
    void picEdit_MouseDown(object sender, MouseEventArgs e) {
            // Clicks are ignored unless `_click` is set, and then the mouse state below is left
            // untouched.
            if (!_click) return;
            _mouseDown = true;
            _zA = true;
            _mouseP = e.Location;
            var d = Zoom(_mouseP);
            // Starts far above any band width, so the first candidate inside `_band` always wins
            // this comparison.
            double dist = 10000000;
            double tdist;
            Action ac = null;
            // Keeps only lines whose base target point is one of the tracked names or the first
            // tracked name; these lines are what ListIn later tests the new point against.
            var ltp = _lines.Where(s => s.TargetBasePoint != null && (_targetPointName.Contains(s.TargetBasePoint.Name) || s.TargetBasePoint.Name == _targetPointName[0])).ToList();
            // Keys come from GetLine(zB.None). Two lines with the same key would make ToDictionary
            // throw.
            var lines = ltp.ToDictionary(s => s.GetLine(zB.None).Key, t => Tuple.Create(t.GetLine(zB.None).Value.firstPoint, t.GetLine(zB.None).Value.lastPoint));
            // Every other part is tested against the edited part `_partsList[name]`, which is used
            // as a circle or arc through its Ctp and R.
            _partsList.Where(s => s.Key != name).ForEach(s => {
                switch (s.Value.PartsKind) {
                    case Kind.Line:
                        // The hit test runs in model coordinates, un-zooming the cursor and using
                        // `_zBand`. The later distance test runs in screen coordinates with
                        // `_band`.
                        if (s.Value.Stp.CatchLine(s.Value.Edp, NotZoomPoint(_mouseP), _zBand)) {
                            // The edited part's circle is intersected with this line at a 0.1
                            // tolerance. A null result means no crossing, and the part is skipped.
                            var ps = s.Value.Stp.LineIntersectArcPoint(s.Value.Edp, _partsList[name].Ctp, _partsList[name].R, 0.1);
                            if (ps == null) break;
                            for (var i = 0; i < ps.Length; i++) {
                                // The point is declared inside the loop, so each lambda captures
                                // its own crossing rather than the last one.
                                var ps1 = ps[i];
                                // Example: with `_band` at 8, a crossing 5 pixels from the cursor
                                // qualifies. It replaces the current choice only if no earlier
                                // candidate was closer than 5.
                                if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps1), _mouseP))) {
                                    if (tdist < dist) {
                                        dist = tdist;
                                        // The action is stored rather than run, so `_name` is only
                                        // incremented for the winning candidate.
                                        ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps1), ps1));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.ArcByThreePt:
                        if (s.Value.Edp.CatchSLArc(s.Value.Stp, s.Value.Ctp, NotZoomPoint(_mouseP), s.Value.IsLagArc, s.Value.R, _zBand)) {
                            // Two circles, given by centre and radius, are intersected here. That
                            // can yield up to two points, each ranked separately.
                            var ps = _partsList[name].Ctp.ArcIntersectPoint(_partsList[name].R, s.Value.Ctp, s.Value.R);
                            if (ps == null) break;
                            for (var i = 0; i < ps.Length; i++) {
                                var ps1 = ps[i];
                                if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps1), _mouseP))) {
                                    if (tdist < dist) {
                                        dist = tdist;
                                        ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps1), ps1));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.Polygon:
                        var pol = s.Value.Points;
                        // Each pair of neighbouring vertices forms one segment. The polygon closes
                        // only if its last point repeats the first.
                        for (var i = 1; i < pol.Length; i++) {
                            if (pol[i - 1].CatchLine(pol[i], NotZoomPoint(_mouseP), _zBand)) {
                                var ps = pol[i - 1].LineIntersectArcPoint(pol[i], _partsList[name].Ctp, _partsList[name].R, 0.1);
                                // `continue` moves on to the next segment, unlike `break` in the
                                // line case, which ends this part.
                                if (ps == null) continue;
                                for (var k = 0; k < ps.Length; k++) {
                                    var ps1 = ps[k];

                                    if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps1), _mouseP))) {
                                        if (tdist < dist) {
                                            dist = tdist;
                                            ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps1), ps1));
                                        }
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.Ellipse:
                        var rect = s.Value.Points;
                        // Ellipses are snapped here through their Points as straight segments, not
                        // through the ellipse curve used in picEdit_MouseMove.
                        for (var i = 1; i < rect.Length; i++) {
                            if (rect[i - 1].CatchLine(rect[i], NotZoomPoint(_mouseP), _zBand)) {
                                var ps = rect[i - 1].LineIntersectArcPoint(rect[i], _partsList[name].Ctp, _partsList[name].R, 0.1);
                                if (ps == null) continue;
                                for (var k = 0; k < ps.Length; k++) {
                                    var ps1 = ps[k];
                                    if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps1), _mouseP))) {
                                        if (tdist < dist) {
                                            dist = tdist;
                                            ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps1), ps1));
                                        }
                                    }
                                }
                            }
                        }
                        break;
                }
            });
            // The edited part's own start, end and arc midpoint are tested after all crossings.
            // Because the comparison is strict, a tie keeps the earlier crossing.
            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(_partsList[name].Stp), _mouseP))) {
                if (tdist < dist) {
                    dist = tdist;
                    ac = () => {
                        var pt = _partsList[name].Stp;
                        AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                    };
                }
            }
            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(_partsList[name].Edp), _mouseP))) {
                if (tdist < dist) {
                    dist = tdist;
                    ac = () => {
                        var pt = _partsList[name].Edp;
                        AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                    };
                }
            }
            // CenterArcPoint gives the midpoint along the arc from Stp to Edp, and IsLagArc
            // selects which of the two possible arcs is meant.
            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(_partsList[name].Ctp.CenterArcPoint(_partsList[name].Stp, _partsList[name].Edp, _partsList[name].R, _partsList[name].IsLagArc)), _mouseP))) {
                if (tdist < dist) {
                    dist = tdist;
                    ac = () => {
                        var pt = _partsList[name].Ctp.CenterArcPoint(_partsList[name].Stp, _partsList[name].Edp, _partsList[name].R, _partsList[name].IsLagArc);
                        AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                    };
                }
            }
            // Runs the single nearest candidate, if any fell inside `_band`.
            if (ac != null) ac();
        }

        /// <summary>
        /// Snaps the moving line to nearby geometry. Unlike a click, this can add a target point on
        /// every move that lands in a new zoomed position.
        /// </summary>
        void picEdit_MouseMove(object sender, MouseEventArgs e) {
            // Repaints on every move once a mouse down has set `_zA`.
            if (_zA)
                Refresh();
            else {
                _zA = false;
            }
            // The zoomed position is compared with the previous one in `kk`. Moves that stay on
            // the same zoomed value are ignored, so snapping is not recomputed for each pixel.
            var k = Zoom(e.Location);
            if (kk == k) return;
            kk = k;
            _mouseP = e.Location;
            var n = 0;
            Dictionary<int, Tuple<PointF, PointF>> lines;
            double dist = 10000000;
            double tdist;
            Action ac = null;
            // Only the MoveLine state snaps; any other state just records the position.
            switch (_picState) {
                case PicState.MoveLine:
                    // Unlike the click handler, this filter has no fallback to the first tracked
                    // name.
                    var ltp = _lines.Where(s => s.TargetBasePoint != null && _targetPointName.Contains(s.TargetBasePoint.Name)).ToList();
                    lines = ltp.ToDictionary(s => s.GetLine(zB.None).Key, t => Tuple.Create(t.GetLine(zB.None).Value.firstPoint, t.GetLine(zB.None).Value.lastPoint));
                    _partsList.Where(s => s.Key != name).ForEach(
                        s => {
                            switch (s.Value.PartsKind) {
                                case Kind.Line:
                                    if (s.Value.Stp.CatchLine(s.Value.Edp, NotZoomPoint(_mouseP), _zBand)) {
                                        // Equal slopes mean the moved line and this line are
                                        // parallel and have no single crossing, so no candidate is
                                        // made.
                                        if (UiMath.LineK(_st, _ed) == UiMath.LineK(s.Value.Stp, s.Value.Edp)) break;
                                        // The crossing is taken between the moved segment
                                        // `_st`–`_ed` and this line, and then has to lie within
                                        // `_band` pixels of the cursor.
                                        var ps = UiMath.LineIntersectPoint(_st, _ed, s.Value.Stp, s.Value.Edp);
                                        if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps), _mouseP))) {
                                            if (tdist < dist) {
                                                dist = tdist;
                                                ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                            }
                                        }
                                    }
                                    break;
                                case Kind.ArcByThreePt:
                                    if (s.Value.Edp.CatchSLArc(s.Value.Stp, s.Value.Ctp, NotZoomPoint(_mouseP), s.Value.IsLagArc, s.Value.R, _zBand)) {
                                        // The moved segment is intersected with the circle of this
                                        // arc at a 0.1 tolerance. Null means they do not meet.
                                        var ps = _st.LineIntersectArcPoint(_ed, s.Value.Ctp, s.Value.R, 0.1);
                                        if (ps == null) break;
                                        for (var i = 0; i < ps.Length; i++) {
                                            var p = ps[i];
                                            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(p), _mouseP))) {
                                                if (tdist < dist) {
                                                    dist = tdist;
                                                    ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, p), p));
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case Kind.Polygon:
                                    var pol = s.Value.Points;
                                    for (var i = 1; i < pol.Length; i++) {
                                        // Polygon edges are hit-tested in screen space here,
                                        // zooming both ends and using `_band`, rather than in
                                        // model space with `_zBand`.
                                        if (MouseControls.CatchLine((PointF)ZoomPoint(pol[i - 1]), (PointF)ZoomPoint(pol[i]), _mouseP, _band)) {
                                            // A parallel edge is skipped with `continue`, so the
                                            // remaining edges of the polygon are still tested.
                                            if (UiMath.LineK(_st, _ed) == UiMath.LineK(pol[i - 1], pol[i])) continue;
                                            var ps = UiMath.LineIntersectPoint(_st, _ed, pol[i - 1], pol[i]);
                                            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(ps), _mouseP))) {
                                                if (tdist < dist) {
                                                    dist = tdist;
                                                    ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                                }
                                            }
                                        }
                                    }
                                    break;
                                case Kind.Ellipse:
                                    // Ellipses are tested as curves here, using centre Ctp, C1 and
                                    // R, with a much finer intersection tolerance of 0.0001.
                                    if (s.Value.Stp.CatchEllipse(s.Value.Edp, s.Value.Ctp, s.Value.C1, s.Value.R, NotZoomPoint(_mouseP), _zBand)) {
                                        var ps = _st.LineIntersectEllipse(_ed, s.Value.Ctp, s.Value.C1, s.Value.R, 0.0001);
                                        if (ps == null) break;
                                        for (var i = 0; i < ps.Length; i++) {
                                            var p = ps[i];
                                            if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(p), _mouseP))) {
                                                if (tdist < dist) {
                                                    dist = tdist;
                                                    ac = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, p), p));
                                                }
                                            }
                                        }
                                    }
                                    break;
                            }
                        });
                    // The start point `_st` is only offered when `name` is below 2, whereas the
                    // end point `_ed` is always offered.
                    if (name < 2) {
                        if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(_st), _mouseP))) {
                            if (tdist < dist) {
                                dist = tdist;
                                ac = () => {
                                    var pt = _st;
                                    AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                };
                            }
                        }
                    }
                    if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint(_ed), _mouseP))) {
                        if (tdist < dist) {
                            dist = tdist;
                            ac = () => {
                                var pt = _ed;
                                AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                            };
                        }
                    }
                    // Midpoint example: with `_st` at (0,0) and `_ed` at (10,4), the candidate is
                    // (5,2), and it is zoomed before measuring.
                    if (_band > (tdist = MouseControls.CatchPointDist((PointF)ZoomPoint((_st.X + _ed.X) / 2, (_st.Y + _ed.Y) / 2), _mouseP))) {
                        if (tdist < dist) {
                            dist = tdist;
                            ac = () => {
                                var pt = new PointF((_st.X + _ed.X) / 2, (_st.Y + _ed.Y) / 2);
                                AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                            };
                        }
                    }
                    // Adds at most one target point per handled move, at the nearest candidate
                    // found.
                    if (ac != null) ac();
                    break;
            }
        }
    }
}
