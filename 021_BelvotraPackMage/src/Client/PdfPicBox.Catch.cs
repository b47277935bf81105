/*
 * Snaps the drawing cursor of PdfPicBox to nearby geometry as the mouse moves, and finds where a
 * given segment crosses guides near the cursor. Catch_MouseMove clears the previous markers from
 * _showCatch. It then scans the target points, the parts in _partsList, the creation start point
 * _stp and four fixed positions. For every candidate within _band that beats the best so far, it
 * stores a closure, keeping point snaps and line-like snaps in separate rankings. At the end at
 * most one closure runs: it writes markers into _showCatch, rewrites _mouseP and moves the cursor,
 * and then the control is invalidated. CatchTwo scans the same shared fields in the same way but
 * only returns the nearest crossing with the segment sp–ep, without moving anything.
 */
using System;
using System.Collections.Concurrent;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.CommonPdf;
using Belvotra.PackMage.Design;
using Point = System.Drawing.Point;

namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// Handles a mouse move by choosing at most one snap. On entry, _mouseP is compared against
        /// zoomed positions. Each test that passes stores a closure instead of acting at once, so
        /// the marker, _mouseP and cursor updates happen only for the winner. The closures capture
        /// e so they can call UiMath.MoveToPoint with e.Location when they finally run.
        /// </summary>
        private void Catch_MouseMove(object sender, MouseEventArgs e)
        {
            ShowCatch reShowCatch;
            // Markers from the previous move are removed first, so the count-based choice between
            // a primary and a secondary key inside each closure starts from a cleared set. Keys
            // other than these five, such as "line", are left in place and still take part in some
            // of those counts.
            _showCatch.TryRemove("catch", out reShowCatch);
            _showCatch.TryRemove("catch2", out reShowCatch);
            _showCatch.TryRemove("mouseP", out reShowCatch);
            _showCatch.TryRemove("pot", out reShowCatch);
            _showCatch.TryRemove("pot2", out reShowCatch);
            // dist and act track the best line-like snap (alignment, extension, perpendicular,
            // curve and the fixed positions); pdist and pact track the best point snap. Both bests
            // start at Band, and every test also requires the value to be under _band, so a
            // candidate has to pass both limits.
            float dist = Band;
            float tdist = 0;
            float pdist = Band;
            float tpdist = 0;
            // Point distances are reduced by this amount before they are ranked, which widens the
            // point catch zone. Example with _band 10: pdiagonal is 4.14, so a target 12 units
            // from the cursor scores 7.86 and is caught, and a cursor sitting exactly on a point
            // scores -4.14.
            float pdiagonal = _band * 0.414f;
            // Only the last closure stored in each variable ever runs; null means nothing of that
            // kind was in range.
            Action act = null;
            Action pact = null;
            // Offers a fixed position, the page corners below, as a line-like candidate. It
            // measures the zoomed position against the cursor into tdist. It does
            // nothing once dist has reached 0.
            void MouseCatch(PointF p)
            {
                if (dist == 0)
                    return;
                // No pdiagonal reduction applies here. The position is zoomed because _mouseP is
                // measured in zoomed space, while the closure keeps the unzoomed p.
                tdist = MouseControls.CatchPointDist(ZoomPoint(p), _mouseP);
                if (tdist < dist)
                {
                    dist = tdist;
                    act = () =>
                    {
                        // The slot depends on how many markers other than "mouseP" exist when the
                        // closure runs. None gives "catch". One gives "catch2", unless "catch"
                        // already carries this icon. Two or more record nothing. This count
                        // includes any "line" entry.
                        switch (_showCatch.Count(c => c.Key != "mouseP"))
                        {
                            case 0:
                                _showCatch["catch"] = new ShowCatch { Pt = p, Icon = "HorizontalAndVertical" };
                                break;
                            case 1:
                                if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "HorizontalAndVertical"))
                                    _showCatch["catch2"] = new ShowCatch { Pt = p, Icon = "HorizontalAndVertical" };
                                break;
                        }

                        // When p already sits in "catch" and a "catch2" also exists, the cursor
                        // goes to the point held in "catch2", both entries are removed, and the
                        // closure returns without writing "mouseP".
                        if (_showCatch.ContainsKey("catch")
                            && _showCatch["catch"].Pt.Equals(p)
                            && _showCatch["catch"].Icon == "HorizontalAndVertical")
                        {
                            if (_showCatch.ContainsKey("catch2"))
                            {
                                _mouseP = _showCatch["catch2"].Pt;
                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                _showCatch.TryRemove("catch", out reShowCatch);
                                _showCatch.TryRemove("catch2", out reShowCatch);
                                return;
                            }
                        }
                        // Mirror case: p sits in "catch2", so the cursor goes to the point held in
                        // "catch" and both entries are removed.
                        if (_showCatch.ContainsKey("catch2")
                            && _showCatch["catch2"].Pt.Equals(p)
                            && _showCatch["catch2"].Icon == "HorizontalAndVertical")
                        {
                            if (_showCatch.ContainsKey("catch"))
                            {
                                _mouseP = _showCatch["catch"].Pt;
                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                _showCatch.TryRemove("catch", out reShowCatch);
                                _showCatch.TryRemove("catch2", out reShowCatch);
                                return;
                            }
                        }
                        // Plain snap: _mouseP takes the unzoomed p, and every later use wraps it
                        // in ZoomPoint.
                        _mouseP = p;

                        // The "mouseP" marker is written only while no mouse button is pressed. It
                        // stores the zoomed position, whereas the "catch" entries keep the
                        // unzoomed one.
                        if (e.Button == MouseButtons.None)
                        {
                            _showCatch["mouseP"] = new ShowCatch { Pt = ZoomPoint(_mouseP), Icon = "HorizontalAndVertical" };
                        }
                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                    };
                }
            }

            // Each target point can offer five kinds of snap: the point itself, horizontal and
            // vertical alignment through it, and guides from the parts named in its Lines.
            // Horizontal, vertical and part guides all compete through the shared dist, and the
            // point itself competes through pdist.
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                var tp = ZoomPoint(_targetPoints[i].Pt);

                // The assignment inside the condition stores the reduced distance in tpdist. The
                // strict < below keeps the first of several equally near points.
                if (_band > ( tpdist = MouseControls.CatchPointDist(tp, _mouseP) - pdiagonal))
                {
                    if (tpdist < pdist)
                    {
                        // p is declared inside the loop body, so each closure keeps its own target
                        // position even though the loop moves on.
                        var p = _targetPoints[i].Pt;
                        pdist = tpdist;
                        pact = () =>
                        {
                            // Same slot rule as the fixed-position closure, but with the "pot" and
                            // "pot2" keys and the "Point" icon. Counting likewise excludes only
                            // "mouseP".
                            switch (_showCatch.Count(c => c.Key != "mouseP"))
                            {
                                case 0:
                                    _showCatch["pot"] = new ShowCatch { Pt = p, Icon = "Point" };
                                    break;

                                case 1:
                                    if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "Point"))
                                        _showCatch["pot2"] = new ShowCatch { Pt = p, Icon = "Point" };
                                    break;
                            }

                            // If p is already in one point slot while the other slot is filled,
                            // the cursor moves to the other slot's point and all four catch and
                            // pot entries are cleared before returning.
                            if (_showCatch.ContainsKey("pot")
                                && _showCatch["pot"].Pt.Equals(p)
                                && _showCatch["pot"].Icon == "Point")
                            {
                                if (_showCatch.ContainsKey("pot2"))
                                {
                                    _mouseP = _showCatch["pot2"].Pt;
                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    _showCatch.TryRemove("catch", out reShowCatch);
                                    _showCatch.TryRemove("catch2", out reShowCatch);
                                    _showCatch.TryRemove("pot", out reShowCatch);
                                    _showCatch.TryRemove("pot2", out reShowCatch);
                                    return;
                                }
                            }
                            if (_showCatch.ContainsKey("pot2")
                                && _showCatch["pot2"].Pt.Equals(p)
                                && _showCatch["pot2"].Icon == "Point")
                            {
                                if (_showCatch.ContainsKey("pot"))
                                {
                                    _mouseP = _showCatch["pot"].Pt;
                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    _showCatch.TryRemove("catch", out reShowCatch);
                                    _showCatch.TryRemove("catch2", out reShowCatch);
                                    _showCatch.TryRemove("pot", out reShowCatch);
                                    _showCatch.TryRemove("pot2", out reShowCatch);
                                    return;
                                }
                            }
                            // Plain point snap: _mouseP becomes the target's unzoomed position,
                            // and the cursor is moved to its zoomed form.
                            _mouseP = p;

                            if (e.Button == MouseButtons.None)
                            {
                                _showCatch["mouseP"] = new ShowCatch { Pt = ZoomPoint(_mouseP), Icon = "Point" };
                            }
                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                        };
                    }
                }

                // Horizontal alignment with the target. It passes only when under _band and
                // strictly closer than the current line-like best, so an earlier test at the same
                // distance keeps its place.
                if (_band > (tdist = MouseControls.CatchHorizontalLineDist(tp, _mouseP)))
                {
                    if (tdist < dist)
                    {
                        // ti copies i because a for loop has a single variable for all iterations.
                        // A closure reading i when it runs would see _targetPoints.Count and index
                        // past the end of the list.
                        var ti = i;
                        dist = tdist;
                        act = () =>
                        {
                            // This count leaves out both "mouseP" and "line", so an existing
                            // "line" entry does not push the marker into "catch2".
                            switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                            {
                                case 0:
                                    _showCatch["catch"] = new ShowCatch
                                    {
                                        Pt = _targetPoints[ti].Pt,
                                        Icon = "RedHorizontal",
                                        LineName = _targetPoints[ti].LineName
                                    };
                                    break;

                                case 1:
                                    // "catch2" is written only when "catch" does not already hold
                                    // the same icon for the same line name, so the same alignment
                                    // is not recorded twice.
                                    if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedHorizontal" && _showCatch["catch"].LineName == _targetPoints[ti].LineName))
                                        _showCatch["catch2"] = new ShowCatch
                                        {
                                            Pt = _targetPoints[ti].Pt,
                                            Icon = "RedHorizontal",
                                            LineName = _targetPoints[ti].LineName
                                        };

                                    break;
                            }
                            // UiMath.Horizontal adjusts _mouseP in place through ref against the
                            // zoomed target. The cursor then moves to ZoomPoint of the adjusted
                            // value.
                            UiMath.Horizontal(ref _mouseP, ZoomPoint(_targetPoints[ti].Pt));
                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                        };
                    }
                }

                // Vertical alignment test, ranked against dist the same way as the horizontal one.
                if (_band > (tdist = MouseControls.CatchVerticalLineDist(tp, _mouseP)))
                {
                    if (tdist < dist)
                    {
                        var ti = i;
                        dist = tdist;
                        act = () =>
                        {
                            // This count excludes only "mouseP". Example: with one "line" entry
                            // present, a horizontal snap counts 0 and writes "catch", while this
                            // vertical snap counts 1 and, since "catch" was cleared at the start,
                            // writes "catch2".
                            switch (_showCatch.Count(c => c.Key != "mouseP"))
                            {
                                case 0:
                                    _showCatch["catch"] = new ShowCatch
                                    {
                                        Pt = _targetPoints[ti].Pt,
                                        Icon = "RedVertical",
                                        LineName = _targetPoints[ti].LineName
                                    };
                                    break;

                                case 1:
                                    if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedVertical" && _showCatch["catch"].LineName == _targetPoints[ti].LineName))
                                        _showCatch["catch2"] = new ShowCatch
                                        {
                                            Pt = _targetPoints[ti].Pt,
                                            Icon = "RedVertical",
                                            LineName = _targetPoints[ti].LineName
                                        };

                                    break;
                            }
                            UiMath.Vertical(ref _mouseP, ZoomPoint(_targetPoints[ti].Pt));
                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                        };
                    }
                }

                // Each line name linked to the target is looked up in _partsList. Names without a
                // part are skipped, and the part's kind decides which guides it offers.
                for (int j = 0; j < _targetPoints[i].Lines.Count; j++)
                {
                    var ln = _targetPoints[i].Lines[j];
                    if (!_partsList.ContainsKey(ln))
                        continue;
                    switch (_partsList[ln].PartsKind)
                    {
                        case Kind.Line:
                            var st = _partsList[ln].Stp;
                            var ed = _partsList[ln].Edp;
                            // Extension test: CatchExtensionLineDist measures the cursor against
                            // the zoomed line through the part's start and end, and receives _band
                            // and true as extra arguments.
                            if (_band > (tdist = MouseControls.CatchExtensionLineDist(ZoomPoint(st), ZoomPoint(ed), _mouseP, _band, true)))
                            {
                                if (tdist < dist)
                                {
                                    // ti is captured for the same shared-loop-variable reason as
                                    // above. ln needs no copy, because it is declared inside the
                                    // inner loop body.
                                    var ti = i;
                                    dist = tdist;
                                    act = () =>
                                    {
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["catch"] = new ShowCatch
                                                {
                                                    Pt = _targetPoints[ti].Pt,
                                                    Icon = "RedRotate",
                                                    LineName = ln
                                                };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedRotate" && _showCatch["catch"].LineName == ln))
                                                    _showCatch["catch2"] = new ShowCatch
                                                    {
                                                        Pt = _targetPoints[ti].Pt,
                                                        Icon = "RedRotate",
                                                        LineName = ln
                                                    };
                                                break;
                                        }

                                        // The projection is done with zoomed endpoints and the
                                        // still unchanged _mouseP. NotZoomPoint then converts the
                                        // result back before it is stored.
                                        var p1 = ZoomPoint(st);
                                        var p2 = ZoomPoint(ed);
                                        var lp = UiMath.ExtensionLinePoint(p1, p2, _mouseP);
                                        _mouseP = NotZoomPoint(lp);

                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }

                            // Perpendicular test: CatchPerpendicularDist measures the cursor
                            // against the guide formed from the zoomed part line and the zoomed
                            // target tp.
                            if (_band > (tdist = MouseControls.CatchPerpendicularDist(ZoomPoint(st), ZoomPoint(ed), tp, _mouseP)))
                            {
                                if (tdist < dist)
                                {
                                    var ti = i;
                                    dist = tdist;
                                    act = () =>
                                    {
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["catch"] = new ShowCatch
                                                {
                                                    Pt = _targetPoints[ti].Pt,
                                                    Icon = "RedRotate",
                                                    LineName = ln
                                                };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedRotate" && _showCatch["catch"].LineName == ln))
                                                    _showCatch["catch2"] = new ShowCatch
                                                    {
                                                        Pt = _targetPoints[ti].Pt,
                                                        Icon = "RedRotate",
                                                        LineName = ln
                                                    };
                                                break;
                                        }

                                        var p1 = ZoomPoint(st);
                                        var p2 = ZoomPoint(ed);
                                        // UiMath.PerpendicularPoint derives the snapped point from
                                        // the zoomed part, the zoomed target and the cursor. The
                                        // result is converted with NotZoomPoint like the extension
                                        // case.
                                        var lp = UiMath.PerpendicularPoint(p1, p2, ZoomPoint(_targetPoints[ti].Pt), _mouseP);
                                        _mouseP = NotZoomPoint(lp);

                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }
                            break;

                        // Arc parts offer a radial guide through the target and the arc centre.
                        // When the target coincides with one of the arc's ends, they also offer a
                        // snap along the arc curve.
                        case Kind.Arc:
                            var ast = _partsList[ln].Stp;
                            var aed = _partsList[ln].Edp;
                            var ct = _partsList[ln].Ctp;

                            // The first two arguments are the target and the zoomed centre, so the
                            // guide is the line through both. The target also serves as the
                            // reference point, as it does for the same call inside the closure.
                            if (_band > (tdist = MouseControls.CatchPerpendicularDist(tp, ZoomPoint(ct), tp, _mouseP)))
                            {
                                if (tdist < dist)
                                {
                                    var ti = i;
                                    dist = tdist;
                                    act = () =>
                                    {
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["catch"] = new ShowCatch
                                                {
                                                    Pt = _targetPoints[ti].Pt,
                                                    Icon = "RedCircleLine",
                                                    LineName = ln
                                                };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedCircleLine" && _showCatch["catch"].LineName == ln))
                                                    _showCatch["catch2"] = new ShowCatch
                                                    {
                                                        Pt = _targetPoints[ti].Pt,
                                                        Icon = "RedCircleLine",
                                                        LineName = ln
                                                    };
                                                break;
                                        }

                                        var lp = UiMath.PerpendicularPoint(tp, ZoomPoint(ct), tp, _mouseP);
                                        _mouseP = NotZoomPoint(lp);
                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }
                            // The target counts as the arc's end only when the zoomed positions
                            // match within 0.0001. The curve distance is then measured with start
                            // before end, IsLagArc negated, and the radius multiplied by _zoom and
                            // PZoom, as every radius passed alongside zoomed points in this file
                            // is.
                            if (MouseControls.CatchPoint(ZoomPoint(aed),tp,0.0001f))
                            {
                                if ( _band > ( tdist = MouseControls.CatchSLArcDist(ZoomPoint(ast), ZoomPoint(aed), ZoomPoint(ct), _mouseP, !_partsList[ln].IsLagArc,_partsList[ln].R*_zoom*PZoom, _band)))
                                {
                                    if (tdist < dist)
                                    {
                                        // The part itself is captured as pc so the closure can
                                        // read its Name, Ctp and R when it runs.
                                        var pc = _partsList[ln];
                                        var ti = i;
                                        dist = tdist;
                                        act = () =>
                                        {
                                            switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                            {
                                                case 0:
                                                    _showCatch["catch"] = new ShowCatch
                                                    {
                                                        Pt = _targetPoints[ti].Pt,
                                                        Icon = "RedCircleCircle",
                                                        LineName = ln
                                                    };
                                                    break;

                                                case 1:
                                                    if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedCircleCircle" && _showCatch["catch"].LineName == ln))
                                                        _showCatch["catch2"] = new ShowCatch
                                                        {
                                                            Pt = _targetPoints[ti].Pt,
                                                            Icon = "RedCircleCircle",
                                                            LineName = ln
                                                        };
                                                    break;
                                            }

                                            // When this arc is the target's own line, the closure
                                            // stops after recording the marker. _mouseP and the
                                            // cursor are left unchanged.
                                            if (pc.Name == _targetPoints[ti].LineName) return;
                                            var p1 = _targetPoints[ti].Pt;
                                            var p2 = pc.Ctp;
                                            // ArcIntersectPoint receives the target, its
                                            // NotZoomPoint form, the centre and the radius.
                                            // UiMath.Arc then combines that result with the arc's
                                            // start and end to give the new _mouseP.
                                            var lpop = UiMath.ArcIntersectPoint(p1, NotZoomPoint(p1), p2, pc.R);

                                            _mouseP = UiMath.Arc(new[] { ast, aed }, lpop);

                                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                        };
                                    }
                                }
                            }

                            // Same curve snap when the target matches the arc's start instead of
                            // its end. Both checks can pass for one arc, and the strict < keeps
                            // the first.
                            if (MouseControls.CatchPoint(ZoomPoint(ast),tp,0.0001f))
                            {
                                if (_band > ( tdist = MouseControls.CatchSLArcDist(ZoomPoint(ast), ZoomPoint(aed), ZoomPoint(ct), _mouseP, !_partsList[ln].IsLagArc, _partsList[ln].R * _zoom * PZoom, _band)))
                                {
                                    if (tdist < dist)
                                    {
                                        var pc = _partsList[ln];
                                        var ti = i;
                                        dist = tdist;
                                        act = () =>
                                        {
                                            switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                            {
                                                case 0:
                                                    _showCatch["catch"] = new ShowCatch
                                                    {
                                                        Pt = _targetPoints[ti].Pt,
                                                        Icon = "RedCircleCircle",
                                                        LineName = ln
                                                    };
                                                    break;

                                                case 1:
                                                    if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedCircleCircle" && _showCatch["catch"].LineName == ln))
                                                        _showCatch["catch2"] = new ShowCatch
                                                        {
                                                            Pt = _targetPoints[ti].Pt,
                                                            Icon = "RedCircleCircle",
                                                            LineName = ln
                                                        };
                                                    break;
                                            }

                                            if (pc.Name == _targetPoints[ti].LineName) return;
                                            var p1 = _targetPoints[ti].Pt;
                                            var p2 = pc.Ctp;
                                            var lpop = UiMath.ArcIntersectPoint(p1, NotZoomPoint(p1), p2, pc.R);

                                            _mouseP = UiMath.Arc(new[] { ast, aed }, lpop);

                                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                        };
                                    }
                                }
                            }

                            break;
                    }
                }
            }

            // Second pass over every part, independent of the target points. It offers the nearest
            // point on a line segment, an arc centre as a point snap, and a point on an arc curve.
            foreach (var e1 in _partsList)
            {
                // While a move is in progress, parts in _pickedList are skipped, so geometry being
                // moved offers no snap to itself.
                if (_isMove && _pickedList.Contains(e1.Key)) continue;
                switch (e1.Value.PartsKind)
                {
                    case Kind.Line:
                        var p1 = e1.Value.Stp;
                        var p2 = e1.Value.Edp;
                        // Segment test: CatchLineDist measures the cursor against the zoomed
                        // endpoints with _band.
                        if (_band > (tdist = MouseControls.CatchLineDist(ZoomPoint(p1), ZoomPoint(p2), _mouseP, _band)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                // e1 is the foreach variable, and C# gives a fresh one per
                                // iteration, so each closure keeps its own part without a copy.
                                act = () =>
                                {
                                    switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                    {
                                        case 0:
                                            // The marker records the cursor position before
                                            // snapping, not the snapped point.
                                            _showCatch["catch"] = new ShowCatch
                                            {
                                                Pt = _mouseP,
                                                Icon = "RedPoint",
                                                LineName = e1.Key
                                            };
                                            break;

                                        case 1:
                                            if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedPoint" && _showCatch["catch"].LineName == e1.Key))
                                                _showCatch["catch2"] = new ShowCatch
                                                {
                                                    Pt = _mouseP,
                                                    Icon = "RedPoint",
                                                    LineName = e1.Key
                                                };

                                            break;
                                    }
                                    var pt = ZoomPoint(_mouseP);

                                    // Clamps the snap to the segment. If the shortest distance
                                    // reported equals the distance to an endpoint, the cursor goes
                                    // to that endpoint; otherwise it goes to the perpendicular
                                    // foot on the line. The checks use exact equality between the
                                    // two UiMath results.
                                    var sd = UiMath.GetShortDist(ZoomPoint(p1), ZoomPoint(p2), pt);
                                    if (sd == UiMath.GetLong(ZoomPoint(p1), pt))
                                    {
                                        pt = ZoomPoint(p1);
                                    }
                                    else if (sd == UiMath.GetLong(ZoomPoint(p2), pt))
                                    {
                                        pt = ZoomPoint(p2);
                                    }

                                    else
                                    {
                                        var rp = UiMath.PerpendicularPoint(ZoomPoint(p1), ZoomPoint(p2), pt,
                                            pt);
                                        pt = rp;
                                    }

                                    // The chosen zoomed point is converted back with NotZoomPoint,
                                    // so _mouseP ends up in the same space as the other snaps.
                                    _mouseP = NotZoomPoint(pt);

                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                };
                            }
                        }
                        break;

                    case Kind.Arc:

                        // Arc centre as a point snap, with the same pdiagonal reduction as target
                        // points, so it competes in the point ranking.
                        if (_band > (tpdist = MouseControls.CatchPointDist(ZoomPoint(e1.Value.Ctp), _mouseP) - pdiagonal))
                        {
                            if (tpdist < pdist)
                            {
                                var p = e1.Value.Ctp;
                                pdist = tpdist;
                                pact = () =>
                                {
                                    switch (_showCatch.Count(c => c.Key != "mouseP"))
                                    {
                                        case 0:
                                            _showCatch["pot"] = new ShowCatch { Pt = p, Icon = "Point" };
                                            break;

                                        case 1:
                                            if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "Point"))
                                                _showCatch["pot2"] = new ShowCatch { Pt = p, Icon = "Point" };
                                            break;
                                    }

                                    if (_showCatch.ContainsKey("pot")
                                        && _showCatch["pot"].Pt.Equals(p)
                                        && _showCatch["pot"].Icon == "Point")
                                    {
                                        if (_showCatch.ContainsKey("pot2"))
                                        {
                                            _mouseP = _showCatch["pot2"].Pt;
                                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                            _showCatch.TryRemove("catch", out reShowCatch);
                                            _showCatch.TryRemove("catch2", out reShowCatch);
                                            _showCatch.TryRemove("pot", out reShowCatch);
                                            _showCatch.TryRemove("pot2", out reShowCatch);
                                            return;
                                        }
                                    }

                                    if (_showCatch.ContainsKey("pot2")
                                        && _showCatch["pot2"].Pt.Equals(p)
                                        && _showCatch["pot2"].Icon == "Point")
                                    {
                                        if (_showCatch.ContainsKey("pot"))
                                        {
                                            _mouseP = _showCatch["pot"].Pt;
                                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                            _showCatch.TryRemove("catch", out reShowCatch);
                                            _showCatch.TryRemove("catch2", out reShowCatch);
                                            _showCatch.TryRemove("pot", out reShowCatch);
                                            _showCatch.TryRemove("pot2", out reShowCatch);
                                            return;
                                        }
                                    }

                                    _mouseP = p;

                                    if (e.Button == MouseButtons.None)
                                    {
                                        _showCatch["mouseP"] = new ShowCatch { Pt = ZoomPoint(_mouseP), Icon = "Point" };
                                    }
                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                };
                            }
                        }

                        // Curve test against the arc itself. This passes end before start with
                        // IsLagArc unchanged, the reverse of the ordering used for arcs reached
                        // through target points.
                        if (_band > (tdist = MouseControls.CatchSLArcDist(
                                ZoomPoint(e1.Value.Edp), ZoomPoint(e1.Value.Stp),
                                ZoomPoint(e1.Value.Ctp), _mouseP, e1.Value.IsLagArc,
                                e1.Value.R*_zoom*PZoom, _band)))
                        {
                            if (tdist < dist)
                            {
                                // The part's values are copied into locals, so the closure works
                                // from exactly what was measured here.
                                var ps = e1.Value.Stp;
                                var pe = e1.Value.Edp;
                                var pc = e1.Value.Ctp;
                                var r = e1.Value.R;
                                var islag = e1.Value.IsLagArc;
                                dist = tdist;
                                act = () =>
                                {
                                    switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                    {
                                        case 0:
                                            _showCatch["catch"] = new ShowCatch
                                            {
                                                Pt = _mouseP,
                                                Icon = "RedCircle",
                                                LineName = e1.Key
                                            };
                                            break;

                                        case 1:
                                            if (!(_showCatch.ContainsKey("catch") && _showCatch["catch"].Icon == "RedCircle" && _showCatch["catch"].LineName == e1.Key))
                                                _showCatch["catch2"] = new ShowCatch
                                                {
                                                    Pt = _mouseP,
                                                    Icon = "RedCircle",
                                                    LineName = e1.Key
                                                };

                                            break;
                                    }
                                    // UiMath.Arc, given the arc ends, the centre and the cursor,
                                    // produces an intermediate value. ArcPoint turns that into the
                                    // snapped point, with the radius going through the float
                                    // overload of NotZoomPoint.
                                    var ppc = UiMath.Arc(new[] { ps, pe }, pc, _mouseP);
                                    _mouseP = UiMath.ArcPoint(ppc, pc, NotZoomPoint(r), islag);

                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                };
                            }
                        }
                        break;
                }
            }

            // While an arc is being created, the creation start _stp is offered as a point snap.
            // No pdiagonal reduction applies here, and _stp is used without ZoomPoint.
            if (_ArcButton && _isCreate)
            {
                if (_band > (tpdist = MouseControls.CatchPointDist((PointF)_stp, _mouseP)))
                {
                    if (tpdist < pdist)
                    {
                        // p holds _stp cast to PointF, so the closure and the marker use that
                        // value directly.
                        var p = (PointF)_stp;
                        pdist = tpdist;
                        pact = () =>
                        {
                            switch (_showCatch.Count(c => c.Key != "mouseP"))
                            {
                                case 0:
                                    _showCatch["pot"] = new ShowCatch { Pt = p, Icon = "Point" };
                                    break;

                                case 1:
                                    if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "Point"))
                                        _showCatch["pot2"] = new ShowCatch { Pt = p, Icon = "Point" };
                                    break;
                            }

                            if (_showCatch.ContainsKey("pot")
                                && _showCatch["pot"].Pt.Equals(p)
                                && _showCatch["pot"].Icon == "Point")
                            {
                                if (_showCatch.ContainsKey("pot2"))
                                {
                                    _mouseP = _showCatch["pot2"].Pt;
                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    _showCatch.TryRemove("catch", out reShowCatch);
                                    _showCatch.TryRemove("catch2", out reShowCatch);
                                    _showCatch.TryRemove("pot", out reShowCatch);
                                    _showCatch.TryRemove("pot2", out reShowCatch);
                                    return;
                                }
                            }

                            if (_showCatch.ContainsKey("pot2")
                                && _showCatch["pot2"].Pt.Equals(p)
                                && _showCatch["pot2"].Icon == "Point")
                            {
                                if (_showCatch.ContainsKey("pot"))
                                {
                                    _mouseP = _showCatch["pot"].Pt;
                                    UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    _showCatch.TryRemove("catch", out reShowCatch);
                                    _showCatch.TryRemove("catch2", out reShowCatch);
                                    _showCatch.TryRemove("pot", out reShowCatch);
                                    _showCatch.TryRemove("pot2", out reShowCatch);
                                    return;
                                }
                            }

                            // Plain snap to the creation start; the marker and cursor handling
                            // match the target-point closure.
                            _mouseP = p;

                            if (e.Button == MouseButtons.None)
                            {
                                _showCatch["mouseP"] = new ShowCatch { Pt = ZoomPoint(_mouseP), Icon = "Point" };
                            }
                            UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                        };
                    }
                }
            }

            // While a line is being created, parts near the cursor offer points derived from _stp.
            // For a line part this is the point from ExtensionLinePoint; for an arc part it is up
            // to two tangent points. These enter the point ranking without the pdiagonal
            // reduction.
            if (_LineButton && _isCreate)
            {
                foreach (var e1 in _partsList)
                {
                    switch (e1.Value.PartsKind)
                    {
                        case Kind.Line:
                            // Proximity is checked first in unzoomed space against _zBand. A part
                            // too far from the cursor is skipped before any zoomed work is done.
                            if (!MouseControls.CatchLine(e1.Value.Stp, e1.Value.Edp, NotZoomPoint(_mouseP), _zBand))
                                break;
                            // The candidate is derived from the zoomed part line and _stp. The
                            // distance to the cursor then decides whether it beats pdist.
                            var p = UiMath.ExtensionLinePoint(ZoomPoint(e1.Value.Stp), ZoomPoint(e1.Value.Edp),
                                (PointF)_stp);
                            if (_band > (tpdist = MouseControls.CatchPointDist(p, _mouseP)))
                            {
                                if (tpdist < pdist)
                                {
                                    pdist = tpdist;
                                    pact = () =>
                                    {
                                        // This count also excludes "line", and the slot rule uses
                                        // the "RedPoint" icon, so an existing point-icon "pot"
                                        // does not block "pot2".
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["pot"] = new ShowCatch { Pt = p, Icon = "RedPoint" };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "RedPoint"))
                                                    _showCatch["pot2"] = new ShowCatch
                                                    { Pt = p, Icon = "RedPoint" };
                                                break;
                                        }

                                        if (_showCatch.ContainsKey("pot")
                                            && _showCatch["pot"].Pt.Equals(p)
                                            && _showCatch["pot"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot2"))
                                            {
                                                _mouseP = _showCatch["pot2"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }

                                        if (_showCatch.ContainsKey("pot2")
                                            && _showCatch["pot2"].Pt.Equals(p)
                                            && _showCatch["pot2"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot"))
                                            {
                                                _mouseP = _showCatch["pot"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }
                                        _mouseP = p;

                                        if (e.Button == MouseButtons.None)
                                        {
                                            _showCatch["mouseP"] = new ShowCatch
                                            { Pt = ZoomPoint(_mouseP), Icon = "RedPoint" };
                                        }
                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }

                            break;

                        case Kind.Arc:

                            if (!MouseControls.CatchSLArc(e1.Value.Edp, e1.Value.Stp, e1.Value.Ctp, NotZoomPoint(_mouseP),
                                 e1.Value.IsLagArc, e1.Value.R, _zBand))
                                break;
                            // x is the tangent length from _stp to the arc's circle, by Pythagoras
                            // sqrt(d² − R²) with d the distance from the centre, then multiplied
                            // by _zoom and PZoom. Example: d 5 and R 3 give 4 before scaling.
                            var x = (float) (Math.Sqrt(Math.Pow(UiMath.GetLong(e1.Value.Ctp, NotZoomPoint((PointF)_stp)),2) - e1.Value.R*e1.Value.R)*_zoom*PZoom);
                            // Intersecting the zoomed circle with a circle of radius x around _stp
                            // yields the tangent points, since each lies R from the centre and x
                            // from _stp.
                            var psp = UiMath.ArcIntersectPoint(ZoomPoint(e1.Value.Ctp),e1.Value.R*_zoom*PZoom, (PointF)_stp,x);
                            // No intersection: break leaves the switch, so this part offers
                            // nothing.
                            if (psp==null)break;
                            // The first tangent point is ranked like any other point candidate.
                            if (_band > (tpdist = MouseControls.CatchPointDist(psp[0], _mouseP)))
                            {
                                if (tpdist < pdist)
                                {
                                    pdist = tpdist;
                                    pact = () =>
                                    {
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["pot"] = new ShowCatch { Pt = psp[0], Icon = "RedPoint" };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "RedPoint"))
                                                    _showCatch["pot2"] = new ShowCatch
                                                    { Pt = psp[0], Icon = "RedPoint" };
                                                break;
                                        }

                                        if (_showCatch.ContainsKey("pot")
                                            && _showCatch["pot"].Pt.Equals(psp[0])
                                            && _showCatch["pot"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot2"))
                                            {
                                                _mouseP = _showCatch["pot2"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }

                                        if (_showCatch.ContainsKey("pot2")
                                            && _showCatch["pot2"].Pt.Equals(psp[0])
                                            && _showCatch["pot2"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot"))
                                            {
                                                _mouseP = _showCatch["pot"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }
                                        _mouseP = psp[0];

                                        if (e.Button == MouseButtons.None)
                                        {
                                            _showCatch["mouseP"] = new ShowCatch
                                            { Pt = ZoomPoint(_mouseP), Icon = "RedPoint" };
                                        }
                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }

                            // With a single intersection, the second candidate is skipped.
                            if (psp.Length<2)break;

                            // The second tangent point competes with the first through pdist, so
                            // only the nearer one can win.
                            if (_band > (tpdist = MouseControls.CatchPointDist(psp[1], _mouseP)))
                            {
                                if (tpdist < pdist)
                                {
                                    pdist = tpdist;
                                    pact = () =>
                                    {
                                        switch (_showCatch.Count(c => c.Key != "mouseP" && c.Key != "line"))
                                        {
                                            case 0:
                                                _showCatch["pot"] = new ShowCatch { Pt = psp[1], Icon = "RedPoint" };
                                                break;

                                            case 1:
                                                if (!(_showCatch.ContainsKey("pot") && _showCatch["pot"].Icon == "RedPoint"))
                                                    _showCatch["pot2"] = new ShowCatch
                                                    { Pt = psp[1], Icon = "RedPoint" };
                                                break;
                                        }

                                        if (_showCatch.ContainsKey("pot")
                                            && _showCatch["pot"].Pt.Equals(psp[1])
                                            && _showCatch["pot"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot2"))
                                            {
                                                _mouseP = _showCatch["pot2"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }

                                        if (_showCatch.ContainsKey("pot2")
                                            && _showCatch["pot2"].Pt.Equals(psp[1])
                                            && _showCatch["pot2"].Icon == "RedPoint")
                                        {
                                            if (_showCatch.ContainsKey("pot"))
                                            {
                                                _mouseP = _showCatch["pot"].Pt;
                                                UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                                _showCatch.TryRemove("catch", out reShowCatch);
                                                _showCatch.TryRemove("catch2", out reShowCatch);
                                                _showCatch.TryRemove("pot", out reShowCatch);
                                                _showCatch.TryRemove("pot2", out reShowCatch);
                                                return;
                                            }
                                        }
                                        _mouseP = psp[1];

                                        if (e.Button == MouseButtons.None)
                                        {
                                            _showCatch["mouseP"] = new ShowCatch
                                            { Pt = ZoomPoint(_mouseP), Icon = "RedPoint" };
                                        }
                                        UiMath.MoveToPoint(e.Location, ZoomPoint(_mouseP));
                                    };
                                }
                            }
                            break;

                    }
                }
            }

            // The four fixed positions are built from Width and Height less 2, with L, T, R and B
            // multiplied by PZoom. They are converted with NotZoomPoint because MouseCatch zooms
            // them again. They are offered last, so a position wins only when strictly nearer than
            // every line-like candidate found so far.
            var panW = Width - 2;
            var panH = Height - 2;
            MouseCatch(NotZoomPoint(L * PZoom, T * PZoom));
            MouseCatch(NotZoomPoint(panW - R * PZoom, T * PZoom));
            MouseCatch(NotZoomPoint(panW - R * PZoom, panH - B * PZoom));
            MouseCatch(NotZoomPoint(L * PZoom, panH - B * PZoom));

            // A point closure always wins when one exists, even if a line-like candidate is
            // nearer. With neither, _attractP is marked empty. At most one closure runs per move.
            if (pact != null) pact();
            else if (act != null) act();
            else _attractP.IsEmpty = true;

            // Invalidate asks WinForms to repaint the control. This happens on every move,
            // including when no snap was found.
            Invalidate();
        }

        /// <summary>
        /// Finds where the line through sp and ep, given in the unzoomed space of the target
        /// points, crosses a guide near the cursor. It returns the nearest crossing whose zoomed
        /// position is within _band of _mouseP. On success res holds the unzoomed crossing and the
        /// result is true; otherwise res stays at (0,0) and the result is false. _mouseP,
        /// _showCatch and the cursor are not changed.
        /// </summary>
        private bool CatchTwo(int idx, PointF sp, PointF ep, out PointF res)
        {
            res = new PointF();
            var dist = Band;
            float tdist =0;
            // The Func<PointF> holds the current best crossing. Strict < means the first of
            // equally near crossings is kept.
            Func<PointF> act = null;
            for (int i = 0; i < _targetPoints.Count; i++)
            {
                // The target at idx offers no guides, so a segment never crosses its own starting
                // target.
                if (i == idx)
                    continue;
                var tpPt =  ZoomPoint(_targetPoints[i].Pt);
                // Horizontal guide: when the cursor is near the target's horizontal, the crossing
                // is computed in unzoomed space. It uses the target, a point on that horizontal
                // derived from the unzoomed cursor, and sp–ep, and is then zoomed to measure
                // against _mouseP.
                if (MouseControls.CatchHorizontalLine(tpPt, _mouseP,_band))
                {
                    var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                        UiMath.HorizontalLinePoint(_targetPoints[i].Pt, NotZoomPoint(_mouseP)),
                        sp, ep);

                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                    {
                        if (tdist < dist)
                        {
                            dist = tdist;
                            act = () => ip;
                        }
                    }
                }

                // Vertical guide, computed the same way from a point on the target's vertical.
                if (MouseControls.CatchVerticalLine(tpPt, _mouseP, _band))
                {
                    var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                        UiMath.VerticalLinePoint(_targetPoints[i].Pt, NotZoomPoint(_mouseP)),
                        sp, ep);
                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                    {
                        if (tdist < dist)
                        {
                            dist = tdist;
                            act = () => ip;
                        }
                    }
                }
                for (int j = 0; j < _targetPoints[i].Lines.Count; j++)
                {
                    var ln = _targetPoints[i].Lines[j];
                    if (!_partsList.ContainsKey(ln))
                        continue;
                    switch (_partsList[ln].PartsKind)
                    {
                        case Kind.Line:
                            var lst = _partsList[ln].Stp;
                            var led =  _partsList[ln].Edp;
                            // If the cursor lies near the part's extended line, the candidate is
                            // the crossing of that full line with sp–ep.
                            if (MouseControls.CatchExtensionLine(ZoomPoint(lst), ZoomPoint(led), _mouseP, _band, true))
                            {
                                var ip = UiMath.LineIntersectPoint(lst,led,sp, ep);

                                if( _band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        act = () => ip;
                                    }
                                }
                            }

                            // Perpendicular guide: the candidate is the crossing of sp–ep with the
                            // line from the target to its perpendicular point, built from the part
                            // line and the unzoomed cursor.
                            if (MouseControls.CatchPerpendicular(ZoomPoint(lst), ZoomPoint(led), tpPt,
                                _mouseP, _band ))
                            {
                                var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                                    UiMath.PerpendicularPoint(lst, led, _targetPoints[i].Pt,
                                        NotZoomPoint(_mouseP)), sp, ep);
                                if( _band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        act = () => ip;
                                    }
                                }
                            }
                            break;

                        case Kind.Arc:
                            var ast = _partsList[ln].Stp;
                            var aed = _partsList[ln].Edp;
                            var ct = _partsList[ln].Ctp;
                            // Radial guide of an arc: the line through the target and the centre,
                            // intersected with sp–ep.
                            if (MouseControls.CatchPerpendicular(tpPt, ZoomPoint(ct), tpPt,
                                _mouseP, _band ))
                            {
                                var ip = UiMath.LineIntersectPoint(_targetPoints[i].Pt,
                                    UiMath.PerpendicularPoint(_targetPoints[i].Pt, ct,
                                        _targetPoints[i].Pt, NotZoomPoint(_mouseP)), sp, ep);
                                if( _band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        act = () => ip;
                                    }
                                }
                            }

                            // The target must match the arc's end within 0.0001 and the cursor
                            // must be near the curve. LineIntersectArcPoint, with tolerance 0.1,
                            // returns null or one or two points.
                            if (MouseControls.CatchPoint(ZoomPoint(aed),tpPt,0.0001f))
                            {
                                if (MouseControls.CatchSLArc(ZoomPoint(ast), ZoomPoint(aed), ZoomPoint(ct),
                                    _mouseP, !_partsList[ln].IsLagArc, _partsList[ln].R*_zoom*PZoom, _band))
                                {
                                    var ip = UiMath.LineIntersectArcPoint(sp,ep, ct, _partsList[ln].R, 0.1);
                                    // break leaves the switch, so a null here also skips the
                                    // start-point check for this arc.
                                    if (ip==null)break;
                                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                                    {
                                        if (tdist < dist)
                                        {
                                            dist = tdist;
                                            var pcR = _partsList[ln].R;
                                            act = () => ip[0];
                                        }
                                    }

                                    // A single intersection likewise leaves the switch after the
                                    // first point is ranked.
                                    if (ip.Length<2)break;
                                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                                    {
                                        if (tdist < dist)
                                        {
                                            dist = tdist;
                                            var pcR = _partsList[ln].R;
                                            act = () => ip[1];
                                        }
                                    }
                                }
                            }

                            // Same crossing search when the target matches the arc's start.
                            if (MouseControls.CatchPoint(ZoomPoint(ast), tpPt, 0.0001f))
                            {
                                if (MouseControls.CatchSLArc(ZoomPoint(ast), ZoomPoint(aed), ZoomPoint(ct),
                                    _mouseP, !_partsList[ln].IsLagArc,_partsList[ln].R*_zoom*PZoom, _band ))
                                {
                                    var ip = UiMath.LineIntersectArcPoint(sp, ep, ct, _partsList[ln].R, 0.1);
                                    if (ip==null)break;
                                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                                    {
                                        if (tdist < dist)
                                        {
                                            dist = tdist;
                                            var pcR = _partsList[ln].R;
                                            act = () => ip[0];
                                        }
                                    }
                                    if (ip.Length<2)break;
                                    if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                                    {
                                        if (tdist < dist)
                                        {
                                            dist = tdist;
                                            var pcR = _partsList[ln].R;
                                            act = () => ip[1];
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
            }


            // Second pass over every part, independent of the target points, looking for direct
            // crossings of sp–ep with lines and arcs near the cursor.
            foreach (var e1 in _partsList)
            {
                if (_isMove && _pickedList.Contains(e1.Key)) continue;
                // For a positive idx, the part whose key equals that target's LineName is also
                // left out.
                if (idx > 0)if (_targetPoints[idx].LineName == e1.Key) continue;
                switch (e1.Value.PartsKind)
                {
                    case Kind.Line:
                        // Line parts need the unzoomed cursor within _zBand. The candidate is the
                        // crossing of the part's line with sp–ep.
                        if (!MouseControls.CatchLine(e1.Value.Stp,e1.Value.Edp,NotZoomPoint(_mouseP),_zBand))
                            break;
                        var ip0 = UiMath.LineIntersectPoint(e1.Value.Stp, e1.Value.Edp,sp, ep);
                        if( _band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip0), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                act = () => ip0;
                            }
                        }
                        break;
                    case Kind.Arc:
                        // Arc parts are checked with end before start and IsLagArc unchanged. Up
                        // to two crossings of sp–ep with the full circle then compete.
                        if (!MouseControls.CatchSLArc(e1.Value.Edp,e1.Value.Stp,e1.Value.Ctp,NotZoomPoint(_mouseP),e1.Value.IsLagArc,e1.Value.R,_zBand))
                            break;
                        var ip = UiMath.LineIntersectArcPoint(sp, ep, e1.Value.Ctp, e1.Value.R, 0.1);
                        if (ip==null)break;
                        if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[0]), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                act = () => ip[0];
                            }
                        }

                        if (ip.Length < 2)break;
                        if (_band > ( tdist = MouseControls.CatchPointDist(ZoomPoint(ip[1]), _mouseP)))
                        {
                            if (tdist < dist)
                            {
                                dist = tdist;
                                act = () => ip[1];
                            }
                        }
                        break;
                }
            }

            // Running the stored closure returns the best crossing found by either pass.
            if (act!=null)
            {
                res = act();
                return true;
            }

            return false;
        }
    }
}
