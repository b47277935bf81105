/*
 * Snaps the pointer to the nearest drawing feature once the mouse has rested, and registers the
 * result as a target point. One pass over _partsList measures each part's distance to _mouseP in
 * zoomed coordinates. The keys of all parts within _band go into a shared list, and a deferred
 * action is kept only for the closest candidate. That action runs after the scan ends, so the list
 * it hands to ListIn holds every part caught, not only those seen before the winner. For arcs the
 * action searches further, for intersections with other parts and for the arc's end and middle
 * points. Errors are written to the console and swallowed.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Threading;
using Belvotra.PackMage.Common;
using Belvotra.PackMage.Show3D;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design;
using Belvotra.PackMage.MathFunc;






namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {
        /// <summary>
        /// movP is the pointer position given by the caller, and pband is the radius within which
        /// two positions count as the same. _band, Band and _zBand set the catch distances used in
        /// the scan itself.
        /// </summary>
        private void CatchTargetPoint_MouseMove(PointF movP, float pband)
        {
            try
            {
                // Blocks the calling thread for 550 ms, so that the checks below see where the
                // pointer is after the pause rather than at the moment of the move.
                Thread.Sleep(550);
                // After the pause, if _mouseP is no longer within pband of movP, the pointer has
                // moved on and this call is dropped.
                if (!MouseControls.CatchPoint(movP, _mouseP, pband))
                    return;
                // _cmovP is the last position already handled; if the pointer is still within
                // pband of it, the same resting spot would be scanned twice, so nothing is done.
                if (MouseControls.CatchPoint(_cmovP, _mouseP, pband))
                    return;
                // Recording movP before the scan means a resting spot is handled once, even when
                // the scan throws.
                _cmovP = movP;
                // Keys of every part whose outline lies within _band of the pointer. The closures
                // below capture this list and read it only when they run after the loop.
                List<int> lines = new List<int>();
                // Best point distance found inside the arc action. It starts at Band, so an
                // intersection or end point must come closer than that to be chosen.
                float dist = Band;
                float tdist = 0f;
                // Holds the action for the closest candidate so far. Each closer hit replaces it,
                // and it stays null when nothing is caught.
                Action isCollinear = null;
                // Smallest catch distance seen across all parts. Because it starts at Band, a part
                // must be closer than Band as well as _band to become the winner.
                float tband = Band;
                float catchdist = 0f;
                foreach (var l in _partsList)
                {
                    // While _isMove is set, parts in _pickedList are left out of the scan
                    // entirely, so none of them can be caught or listed.
                    if (_isMove)
                        if (_pickedList.Contains(l.Key))
                            continue;
                    // Each kind measures its distance to the pointer and adds its key to lines
                    // when within _band. Only a hit closer than tband replaces the pending action.
                    switch (l.Value.PartsKind)
                    {
                        case Kind.Line:
                            // Distance from the pointer to the segment between the zoomed start
                            // and end points; the assignment inside the condition keeps it in
                            // catchdist for the comparison below.
                            if (_band > (catchdist = MouseControls.CatchLineDist(ZoomPoint(l.Value.Stp), ZoomPoint(l.Value.Edp), _mouseP, _band)))
                            {
                                lines.Add(l.Key);
                                // Ties keep the earlier part, since only a strictly smaller
                                // distance replaces the pending action.
                                if (tband > catchdist)
                                {
                                    tband = catchdist;
                                    // Copying the key into a local gives the closure a fixed value
                                    // to pass to ListIn with the lines list; a line hit registers
                                    // a target point without coordinates of its own.
                                    int numtemp = l.Key;
                                    isCollinear = () =>
                                    {
                                        // _name++ hands out the current name and then advances it,
                                        // so each registered target point gets a new one.
                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, numtemp)));
                                    };
                                }
                            }
                            break;
                        // An arc can be caught by its curve, which queues the deeper search below,
                        // or by its centre point, which is tested afterwards against the same
                        // tband.
                        case Kind.Arc:
                            // The end point is passed before the start point, and the radius is
                            // scaled by _zoom and PZoom so the curve is tested at the same scale
                            // as the zoomed points.
                            if (_band > (catchdist = MouseControls.CatchSLArcDist(ZoomPoint(l.Value.Edp), ZoomPoint(l.Value.Stp), ZoomPoint(l.Value.Ctp), _mouseP, l.Value.IsLagArc, l.Value.R*_zoom*PZoom, _band)))
                            {
                                lines.Add(l.Key);
                                if (tband > catchdist)
                                {
                                    tband = catchdist;
                                    int numtemp = l.Key;
                                    // Instead of snapping to the arc as a whole, the action looks
                                    // for a specific point near the pointer. Candidates are
                                    // intersections with other parts, then the arc's start, end
                                    // and middle points, and the nearest one wins.
                                    isCollinear = () =>
                                    {
                                        // Pending registration of the nearest point found. A
                                        // candidate that is not closer than dist leaves it
                                        // unchanged.
                                        Action bIsTarg = null;
                                        foreach (var p in _partsList)
                                        {
                                            // The arc's own entry is skipped, so it is only paired
                                            // with other parts.
                                            if (numtemp.Equals(p.Key))
                                                continue;
                                            switch (p.Value.PartsKind)
                                            {
                                                case Kind.Line:
                                                    // The other part must also pass under the pointer,
                                                    // tested in unzoomed coordinates with _zBand, so
                                                    // crossings are only computed for parts near the
                                                    // pointer.
                                                    if (MouseControls.CatchLine(p.Value.Stp, p.Value.Edp, NotZoomPoint(_mouseP), _zBand))
                                                    {
                                                        // Line,Arc
                                                        PointF[] points = UiMath.LineIntersectArcPoint(p.Value.Stp, p.Value.Edp, _partsList[numtemp].Ctp, _partsList[numtemp].R, 0.1);
                                                        // With no intersection, the switch is left for this
                                                        // part without a candidate.
                                                        if (points == null)
                                                            break;
                                                        for (int i = 0; i < points.Length; i++)
                                                        {
                                                            // Each crossing is zoomed back, then must lie within
                                                            // _band of the pointer and be closer than any point
                                                            // kept so far.
                                                            if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(points[i]), _mouseP)))
                                                            {
                                                                if (tdist < dist)
                                                                {
                                                                    dist = tdist;
                                                                    // Copied to a local so the closure registers this
                                                                    // point, not whatever the loop holds when the
                                                                    // closure finally runs.
                                                                    PointF pt = points[i];
                                                                    bIsTarg = () =>
                                                                    {
                                                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                                    };
                                                                }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                case Kind.Arc:
                                                    // The intersection uses only the two centres and
                                                    // radii, so both arcs are taken as circles; the
                                                    // hover test on the other arc limits this to arcs
                                                    // near the pointer.
                                                    if (MouseControls.CatchSLArc(p.Value.Edp, p.Value.Stp, p.Value.Ctp, NotZoomPoint(_mouseP), p.Value.IsLagArc, p.Value.R, _zBand))
                                                    {
                                                        // Arc,Arc
                                                        PointF[] points = UiMath.ArcIntersectPoint(_partsList[numtemp].Ctp, _partsList[numtemp].R, p.Value.Ctp, p.Value.R);
                                                        if (points == null)
                                                            break;
                                                        for (int i = 0; i < points.Length; i++)
                                                        {
                                                            if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(points[i]), _mouseP)))
                                                            {
                                                                if (tdist < dist)
                                                                {
                                                                    dist = tdist;
                                                                    PointF pt = points[i];
                                                                    bIsTarg = () =>
                                                                    {
                                                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                                    };
                                                                }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // A polyline is tested segment by segment, with each
                                                // pair of consecutive points treated as a line
                                                // crossing the arc.
                                                case Kind.Polyline:
                                                    PointF[] pFs = p.Value.Points;
                                                    for (int i = 1; i < pFs.Length; i++)
                                                    {
                                                        if (MouseControls.CatchLine(pFs[i - 1], pFs[i], NotZoomPoint(_mouseP), _zBand))
                                                        {
                                                            // Line,Arc
                                                            PointF[] spoints = UiMath.LineIntersectArcPoint(pFs[i - 1], pFs[i], _partsList[numtemp].Ctp, _partsList[numtemp].R, 0.1);
                                                            // Unlike the single line case, a missing
                                                            // intersection moves on to the next segment instead
                                                            // of leaving the part.
                                                            if (spoints == null)
                                                                continue;
                                                            for (int j = 0; j < spoints.Length; j++)
                                                            {
                                                                if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(spoints[j]), _mouseP)))
                                                                {
                                                                    if (tdist < dist)
                                                                    {
                                                                        dist = tdist;
                                                                        PointF pt = spoints[j];
                                                                        bIsTarg = () =>
                                                                        {
                                                                            this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                                        };
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    break;
                                                // An ellipse's Points are walked as segments, in the
                                                // same way as a polyline.
                                                case Kind.Ellipse:
                                                    PointF[] pFss = p.Value.Points;
                                                    for (int i = 1; i < pFss.Length; i++)
                                                    {
                                                        if (MouseControls.CatchLine(pFss[i - 1], pFss[i], NotZoomPoint(_mouseP), _zBand))
                                                        {
                                                            // Line,Arc
                                                            PointF[] spoints = UiMath.LineIntersectArcPoint(pFss[i - 1], pFss[i], _partsList[numtemp].Ctp, _partsList[numtemp].R, 0.1);
                                                            if (spoints == null)
                                                                continue;
                                                            for (int j = 0; j < spoints.Length; j++)
                                                            {
                                                                if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(spoints[j]), _mouseP)))
                                                                {
                                                                    if (tdist < dist)
                                                                    {
                                                                        dist = tdist;
                                                                        PointF pt = spoints[j];
                                                                        bIsTarg = () =>
                                                                        {
                                                                            this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                                        };
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                    break;
                                            }
                                        }
                                        // The arc's own start point competes with the
                                        // intersections under the same dist rule.
                                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[numtemp].Stp), _mouseP)))
                                        {
                                            if (tdist < dist)
                                            {
                                                dist = tdist;
                                                PointF pt = _partsList[numtemp].Stp;
                                                bIsTarg = () =>
                                                {
                                                    this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                };
                                            }
                                        }
                                        // The end point is tested next; on an equal distance the
                                        // earlier candidate keeps its place.
                                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[numtemp].Edp), _mouseP)))
                                        {
                                            if (tdist < dist)
                                            {
                                                dist = tdist;
                                                PointF pt = _partsList[numtemp].Edp;
                                                bIsTarg = () =>
                                                {
                                                    this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                };
                                            }
                                        }
                                        // The arc's middle point, derived from centre, ends,
                                        // radius and IsLagArc, is the last candidate. It is
                                        // computed again below to get the value the closure keeps.
                                        if (_band > (tdist = MouseControls.CatchPointDist(ZoomPoint(UiMath.CenterArcPoint(_partsList[numtemp].Ctp, _partsList[numtemp].Stp, _partsList[numtemp].Edp, _partsList[numtemp].R, _partsList[numtemp].IsLagArc)), _mouseP)))
                                        {
                                            if (tdist < dist)
                                            {
                                                dist = tdist;
                                                PointF pt = UiMath.CenterArcPoint(_partsList[numtemp].Ctp, _partsList[numtemp].Stp, _partsList[numtemp].Edp, _partsList[numtemp].R, _partsList[numtemp].IsLagArc);
                                                bIsTarg = () =>
                                                {
                                                    this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                                };
                                            }
                                        }
                                        // At most one point is registered, and none when every
                                        // candidate failed, so an arc hit can add nothing at all.
                                        if (bIsTarg != null)
                                            bIsTarg();
                                    };
                                }
                            }
                            // The arc's centre is tested even when its curve is not near the
                            // pointer. A closer centre replaces the curve action, but the centre
                            // alone does not put the arc into lines.
                            if (_band > (catchdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[l.Key].Ctp), _mouseP)))
                            {
                                if (catchdist < tband)
                                {
                                    tband = catchdist;
                                    PointF pt = _partsList[l.Key].Ctp;
                                    isCollinear = () =>
                                    {
                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                    };
                                }
                            }
                            break;
                        case Kind.Polyline:
                            // Every segment is tested, and each closer segment can still lower
                            // tband and replace the action.
                            for (int i = 1; i < l.Value.Points.Length; i++)
                            {
                                if (_band > (catchdist = MouseControls.CatchLineDist(ZoomPoint(l.Value.Points[i - 1]), ZoomPoint(l.Value.Points[i]), _mouseP, _band)))
                                {
                                    // A polyline near the pointer on several segments would
                                    // otherwise be listed several times.
                                    if (!lines.Contains(l.Key))
                                        lines.Add(l.Key);
                                    if (tband > catchdist)
                                    {
                                        tband = catchdist;
                                        int numtemp = l.Key;
                                        isCollinear = () =>
                                        {
                                            this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, numtemp)));
                                        };
                                    }
                                }
                            }
                            break;
                        case Kind.Polygon:
                            // A polygon is measured as one shape, through its whole zoomed point
                            // array.
                            if (_band > (catchdist = MouseControls.CatchPolyLineDist(ZoomPoint(l.Value.Points), _mouseP, _band)))
                            {
                                lines.Add(l.Key);
                                if (tband > catchdist)
                                {
                                    tband = catchdist;
                                    int numtemp = l.Key;
                                    isCollinear = () =>
                                    {
                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, numtemp)));
                                    };
                                }
                            }
                            break;
                        case Kind.Ellipse:
                            // The ellipse centre is tried first, so a hit on the curve must then
                            // be strictly closer to take over.
                            if (_band > (catchdist = MouseControls.CatchPointDist(ZoomPoint(l.Value.Ctp), _mouseP)))
                            {
                                if (catchdist < tband)
                                {
                                    tband = catchdist;
                                    PointF pt = l.Value.Ctp;
                                    isCollinear = () =>
                                    {
                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                    };
                                }
                            }
                            // The ellipse curve is measured in unzoomed coordinates, with the band
                            // divided by Zoom. The result is multiplied by Zoom so it compares
                            // with _band at the same scale: at Zoom 2, a model distance of 1.5
                            // becomes 3.
                            if (_band > (catchdist = MouseControls.CatchEllipseDist(l.Value.Stp, l.Value.Edp, l.Value.Ctp, l.Value.C1, l.Value.R, NotZoomPoint(_mouseP), _band / Zoom) * Zoom))
                            {
                                // Only the curve hit, not the centre hit, adds the ellipse to
                                // lines.
                                lines.Add(l.Key);
                                if (tband > catchdist)
                                {
                                    tband = catchdist;
                                    int numtemp = l.Key;
                                    isCollinear = () =>
                                    {
                                        this.AddTargetPoint(new TargetPoint(_name++, ListIn(lines, numtemp)));
                                    };
                                }
                            }
                            break;
                    }
                }
                // Runs the winning action after the scan, when lines holds every caught part. If
                // no part came within range, nothing is registered.
                if (isCollinear != null)
                    isCollinear();
            }
            catch (Exception er)
            {
                // Any exception ends this attempt with a console message. _cmovP stays set, so the
                // same resting spot is not retried.
                Console.WriteLine("--> CatchTargetPoint_MouseMove:" + er.Message);
            }
        }
    }
}
