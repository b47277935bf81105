/*
 * Picks a snap point for a selected line part when the mouse is pressed and records it as a target
 * point. Each method walks candidate points in drawing coordinates, converts each to screen
 * coordinates with ZoomPoint, and measures its distance to _mouseP. A candidate counts only if
 * that distance is below _band and below the best distance so far. The best candidate is kept as a
 * deferred action, and only that action runs at the end, so each call adds at most one
 * TargetPoint. The ref parameter dist carries the best distance in and out, so a caller can chain
 * these methods and a later one only adds a point that beats the earlier ones.
 */
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Design;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
namespace Belvotra.PackMage.Client
{
    public partial class PdfPicBox : PictureBox
    {

        /// <summary> 鼠标按下判断
        ///  ★ 单线处理 ★
        /// </summary>
        /// <param name="ln"></param>
        /// <param name="lines"></param>
        /// <param name="tdist"></param>
        /// <param name="dist"></param>
        private void LineMouseDown(int ln, List<int> lines, ref float tdist, ref float dist)
        {
            // Screen-pixel radius around the mouse; candidates at or beyond this distance are
            // ignored.
            float sz = _band;
            // Holds only the current best candidate. Replacing it, instead of calling
            // AddTargetPoint right away, means _name is incremented once and one point is added,
            // even when several candidates pass the checks.
            Action linesAction = null;
            // Tests the line ln against every other part. Intersections are tried first and the
            // line's own start, end and midpoint afterwards, so those replace an intersection only
            // when strictly closer.
            foreach (var kv in _partsList)
            {
                // Skips the line itself, which would otherwise be intersected with its own
                // geometry.
                if (ln.Equals(kv.Key)) continue;
                switch (kv.Value.PartsKind)
                {
                    case Kind.line:
                        // The mouse is mapped back to drawing coordinates and tested against the
                        // other line with _zBand, so only parts under the cursor are intersected.
                        if (MouseControls.CatchLine(kv.Value.Stp, kv.Value.Edp, NotZoomPoint(_mouseP), _zBand))
                        {
                            // When LineK gives the same value for both segments, the pair is
                            // skipped and no intersection point is computed; continue here moves
                            // to the next part in the foreach.
                            if (UiMath.LineK(_partsList[ln].Stp, _partsList[ln].Edp) == UiMath.LineK(kv.Value.Stp, kv.Value.Edp))
                            {
                                continue;
                            }
                            // The intersection is computed in drawing coordinates from the end
                            // points of both lines.
                            PointF ps = UiMath.LineIntersectPoint(_partsList[ln].Stp, _partsList[ln].Edp, kv.Value.Stp, kv.Value.Edp);
                            // tdist is the screen distance from the intersection to the mouse. It
                            // is overwritten by every check, so after the call only dist, not
                            // tdist, holds the best value.
                            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP)))
                            {
                                // The comparison is strict, so on a tie the candidate found first
                                // is kept.
                                if (tdist < dist)
                                {
                                    dist = tdist;
                                    // The lambda captures ps, which is declared inside this
                                    // iteration, so it keeps this intersection while the loop goes
                                    // on; _name is read only when the action runs.
                                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                }
                            }
                        } break;
                    case Kind.arc:
                        // The arc is caught using its end points, centre Ctp, radius R and
                        // IsLagArc, again in drawing coordinates with _zBand.
                        if (MouseControls.CatchSLArc(kv.Value.Edp, kv.Value.Stp, kv.Value.Ctp, NotZoomPoint(_mouseP),
                          kv.Value.IsLagArc, kv.Value.R, _zBand))
                        {
                            // May return several intersection points, and each is checked on its
                            // own below.
                            PointF[] pp = UiMath.LineIntersectArcPoint(_partsList[ln].Stp, _partsList[ln].Edp, kv.Value.Ctp, kv.Value.R, 0.1);
                            // A null result means there is no point to test; continue goes on to
                            // the next part.
                            if (pp == null) continue;
                            for (int i = 0; i < pp.Length; i++)
                            {
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(pp[i]), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        PointF ps = pp[i];
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.spline:
                        // A spline is handled as a polyline: each pair of consecutive Points forms
                        // a straight segment, so with fewer than two points nothing is tested.
                        PointF[] pt = kv.Value.Points;
                        for (int i = 1; i < pt.Length; i++)
                        {
                            if (MouseControls.CatchLine(pt[i - 1], pt[i], NotZoomPoint(_mouseP), _zBand))
                            {
                                // Here continue only skips this segment and moves to the next pair
                                // of points.
                                if (UiMath.LineK(_partsList[ln].Stp, _partsList[ln].Edp) == UiMath.LineK(pt[i - 1], pt[i])) continue;
                                PointF ps = UiMath.LineIntersectPoint(_partsList[ln].Stp, _partsList[ln].Edp, pt[i - 1], pt[i]);
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.ellipse:
                        // The ellipse is caught using Stp, Edp, Ctp, C1 and R; intersections are
                        // computed only when the mouse lies on it.
                        if (MouseControls.CatchEllipse(kv.Value.Stp, kv.Value.Edp, kv.Value.Ctp, kv.Value.C1, kv.Value.R, NotZoomPoint(_mouseP), _zBand))
                        {
                            // As in the arc case, every returned point is a candidate, and a null
                            // result skips the part.
                            PointF[] px = UiMath.LineIntersectEllipse(_partsList[ln].Stp, _partsList[ln].Edp, kv.Value.Ctp, kv.Value.C1, kv.Value.R, 0.0001);
                            if (px == null) continue;
                            for (int i = 0; i < px.Length; i++)
                            {
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(px[i]), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        PointF ps = px[i];
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            // After the other parts, the start point of ln itself is offered; it wins only if
            // strictly closer than any intersection found.
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[ln].Stp), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = _partsList[ln].Stp;
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[ln].Edp), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = _partsList[ln].Edp;
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            // Midpoint of the line, for example Stp (0, 0) and Edp (10, 4) give (5, 2), which is
            // then zoomed and compared like the other candidates.
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint((_partsList[ln].Stp.X + _partsList[ln].Edp.X) / 2, (_partsList[ln].Stp.Y + _partsList[ln].Edp.Y) / 2), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = new PointF((_partsList[ln].Stp.X + _partsList[ln].Edp.X) / 2, (_partsList[ln].Stp.Y + _partsList[ln].Edp.Y) / 2);
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            // Runs only the winning candidate, if any passed both distance checks; otherwise
            // nothing is added and dist is left as it came in.
            if (linesAction != null) linesAction();
        }

        /// <summary> 多线交点 
        /// </summary>
        /// <param name="ln"></param>
        private void LineMouseDownMore(int ln, PointF st, PointF ed, int wi, List<int> lines, ref float tdist, ref float dist)
        {
            // Same search as LineMouseDown, but against the explicit segment st–ed instead of the
            // start and end of part ln; ln is only used to skip the part itself.
            float sz = _band;
            Action linesAction = null;
            foreach (var kv in _partsList)
            {
                if (ln.Equals(kv.Key)) continue;    //剔除本身
                switch (kv.Value.PartsKind)
                {
                    case Kind.line:
                        if (MouseControls.CatchLine(kv.Value.Stp, kv.Value.Edp, NotZoomPoint(_mouseP), _zBand))
                        {
                            if (UiMath.LineK(st, ed) == UiMath.LineK(kv.Value.Stp, kv.Value.Edp))
                            {
                                continue;
                            }
                            PointF ps = UiMath.LineIntersectPoint(st, ed, kv.Value.Stp, kv.Value.Edp);
                            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP)))
                            {
                                if (tdist < dist)
                                {
                                    dist = tdist;
                                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                }
                            }
                        } break;
                    case Kind.arc:
                        if (MouseControls.CatchSLArc(kv.Value.Edp, kv.Value.Stp, kv.Value.Ctp, NotZoomPoint(_mouseP),
                          kv.Value.IsLagArc, kv.Value.R, _zBand))
                        {
                            // Intersections are computed with st and ed, not with the stored
                            // points of part ln.
                            PointF[] pp = UiMath.LineIntersectArcPoint(st, ed, kv.Value.Ctp, kv.Value.R, 0.1);
                            if (pp == null) continue;
                            for (int i = 0; i < pp.Length; i++)
                            {
                                // Each intersection point is zoomed and measured separately, so
                                // the one nearest the mouse wins.
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(pp[i]), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        PointF pt = pp[i];
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.spline:
                        PointF[] pps = kv.Value.Points;
                        for (int i = 1; i < pps.Length; i++)
                        {
                            // Unlike the spline case in LineMouseDown, the segment is tested in
                            // screen coordinates: both points are zoomed and compared with the raw
                            // _mouseP using _band instead of _zBand.
                            if (MouseControls.CatchLine(ZoomPoint(pps[i - 1]), ZoomPoint(pps[i]), _mouseP, _band))
                            {
                                if (UiMath.LineK(st, ed) == UiMath.LineK(pps[i - 1], pps[i])) continue;
                                PointF ps = UiMath.LineIntersectPoint(st, ed, pps[i - 1], pps[i]);
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(ps), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, ps), ps));
                                    }
                                }
                            }
                        }
                        break;
                    case Kind.ellipse:
                        if (MouseControls.CatchEllipse(kv.Value.Stp, kv.Value.Edp, kv.Value.Ctp, kv.Value.C1, kv.Value.R, NotZoomPoint(_mouseP), _zBand))
                        {
                            PointF[] px = UiMath.LineIntersectEllipse(st, ed, kv.Value.Ctp, kv.Value.C1, kv.Value.R, 0.0001);
                            if (px == null) continue;
                            for (int i = 0; i < px.Length; i++)
                            {
                                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(px[i]), _mouseP)))
                                {
                                    if (tdist < dist)
                                    {
                                        dist = tdist;
                                        PointF pt = px[i];
                                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                                    }
                                }
                            }
                        }
                        break;
                }
            }
            // The start point st is a candidate only when wi is below 2; the end point and
            // midpoint below are checked for every wi.
            if (wi < 2)
                if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(st), _mouseP)))
                {
                    if (tdist < dist)
                    {
                        dist = tdist;
                        PointF pt = st;
                        linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                    }
                }
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(ed), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = ed;
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            // Midpoint of st–ed, computed the same way as in LineMouseDown; for st (2, 2) and ed
            // (6, 8) it is (4, 5).
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint((st.X + ed.X) / 2, (st.Y + ed.Y) / 2), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = new PointF((st.X + ed.X) / 2, (st.Y + ed.Y) / 2);
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            // As in LineMouseDown, at most one target point is added per call.
            if (linesAction != null) linesAction();
        }

        /// <summary> ★ 端点 ★
        /// </summary>
        private void EndPointMouseDown(int ln, List<int> lines, ref float tdist, ref float dist)
        {
            // Only the two end points of part ln are candidates here; no intersections or midpoint
            // are searched.
            float sz = _band;
            Action linesAction = null;
            // The start is checked first, so if both ends lie at equal distance the start is kept.
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[ln].Stp), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = _partsList[ln].Stp;
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            if (sz > (tdist = MouseControls.CatchPointDist(ZoomPoint(_partsList[ln].Edp), _mouseP)))
            {
                if (tdist < dist)
                {
                    dist = tdist;
                    PointF pt = _partsList[ln].Edp;
                    linesAction = () => AddTargetPoint(new TargetPoint(_name++, ListIn(lines, pt), pt));
                }
            }
            // dist still holds the best distance for any call that follows.
            if (linesAction != null) linesAction();
        }

    }
}
