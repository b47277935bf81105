/*
 * Snapping helpers for a PicDesign canvas pick the single catch point nearest the mouse for the
 * part keyed ln, plus one undo-aware part replacement. Each CatchByCatMouse variant gathers
 * candidates from part ln: its intersections with other parts the cursor is over, its end points
 * and, in the first variant, its midpoint. A candidate must lie within picOld._band of
 * picOld._mouseP and strictly closer than asd.dist. asd.dist is lowered as a running minimum, and
 * only the last winning candidate is turned into a TargetPoint through picOld.AddTargetPoint.
 * Because the caller passes asd in, several calls can compete: a call adds nothing when an earlier
 * one already holds a smaller distance.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GraphCSV;
using Belvotra.Packmage.Blood;
using Belvotra.PackMage.BaseForDraw;
using Belvotra.PackMage.Common.DictionaryForK3M;
using Belvotra.PackMage.Common.GridTools;
using Belvotra.PackMage.Common.PicParameter;
using Belvotra.PackMage.Common.SortWayPoint;
using Belvotra.PackMage.Design.Message;
using Belvotra.PackMage.Design.UICAD;
using Belvotra.PackMage.Environment;
using Belvotra.PackMage.ExtendMethod;
using Belvotra.PackMage.MesControler;
using Belvotra.PackMage.Resolution;
using Belvotra.PackMage.Show3D;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign : PictureBox
    {
        /// <summary>
        /// Treats part ln as a straight line from Stp to Edp and offers its crossings with other
        /// parts, then its ends and midpoint, as snap candidates.
        /// </summary>
        public void CatchByCatMouse( int ln, PicDesign picOld, object sender, ASD asd )
        {
            var pl = picOld._partsList;
            {
                // Holds the deferred add for the best candidate so far; each closer candidate
                // replaces it, so one call adds at most one TargetPoint.
                Action actionBelow = null;
                foreach ( var c in pl )
                {
                    // Part ln cannot intersect itself, so it is skipped here and only its own end
                    // and midpoint checks below apply to it.
                    if ( ln.Equals( c.Key ) )
                        continue;
                    switch ( c.Value.PartsKind )
                    {
                        case Kind.Line:
                            // The mouse is mapped by NotZoomPoint into the parts' coordinate space
                            // and tested against _zBand, so only parts under the cursor are
                            // intersected.
                            if ( MouseControls.CatchLine( c.Value.Stp, c.Value.Edp, picOld.NotZoomPoint(picOld._mouseP), picOld._zBand) )
                            {
                                // Lines with equal LineK values are treated as parallel and give
                                // no intersection; break leaves the switch, moving on to the next
                                // part.
                                if ( UiMath.LineK(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp) == UiMath.LineK(c.Value.Stp, c.Value.Edp) )
                                    break;
                                var ps = UiMath.LineIntersectPoint(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp, c.Value.Stp,
                                    c.Value.Edp);
                                var dist = picOld._band;
                                float tdist;
                                // The intersection is mapped by ZoomPoint back to the mouse's
                                // space and must lie strictly within _band; for example, with
                                // _band 8, a point 5 away passes and one 8 away does not.
                                if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(ps), picOld._mouseP) ) )
                                {
                                    // The strict test means that on a tie the earlier candidate
                                    // keeps the slot, so among equally near points the part
                                    // visited first wins.
                                    if ( tdist < asd.dist )
                                    {
                                        asd.dist = tdist;
                                        // _name is incremented inside the lambda, so a name is
                                        // used up only when this candidate is the one finally
                                        // added.
                                        actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                    }
                                }
                            }
                            break;
                        case Kind.Arc:
                            // The arc's end point is passed before its start point, together with
                            // IsLagArc and R, to select the arc span for the hit test.
                            if ( MouseControls.CatchSLArc( c.Value.Edp, c.Value.Stp, c.Value.Ctp, picOld.NotZoomPoint(picOld._mouseP), c.Value.IsLagArc, c.Value.R, picOld._zBand) )
                            {
                                // The intersection uses the arc's centre and radius with a
                                // tolerance of 0.1; a null result means no crossing and ends this
                                // case.
                                var pt = UiMath.LineIntersectArcPoint(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp, c.Value.Ctp, c.Value.R, 0.1);
                                if ( pt == null )
                                    break;
                                // Each returned crossing competes on its own, so when the line
                                // cuts the arc twice only the one nearer the mouse can win.
                                for ( int i = 0; i < pt.Length; i++ )
                                {
                                    var dist = picOld._band;
                                    float tdist;
                                    if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(pt[i]), picOld._mouseP)) )
                                    {
                                        if ( tdist < asd.dist )
                                        {
                                            asd.dist = tdist;
                                            // pt[i] is copied into a local because a for-loop
                                            // variable is shared across iterations; capturing it
                                            // would read i as pt.Length when the lambda runs,
                                            // which is out of range.
                                            var ps = pt[i];
                                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.Pline:
                            var pPoint = c.Value.Points;
                            // A polyline is checked segment by segment from Points; with fewer
                            // than two points the loop does not run and the part offers nothing.
                            for ( var i = 1; i < pPoint.Length; i++ )
                            {
                                if ( MouseControls.CatchLine(pPoint[i - 1], pPoint[i], picOld.NotZoomPoint(picOld._mouseP), picOld._zBand) )
                                {
                                    // Here continue skips only this parallel segment, so the
                                    // remaining segments of the same polyline are still tested.
                                    if ( UiMath.LineK(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp) == UiMath.LineK(pPoint[i - 1], 
                                            pPoint[i]) )
                                        continue;
                                    var ps = UiMath.LineIntersectPoint(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp, pPoint[i - 1],
                                        pPoint[i]);
                                    var dist = picOld._band;
                                    float tdist;
                                    if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(ps), picOld._mouseP) ) )
                                    {
                                        if ( tdist < asd.dist )
                                        {
                                            asd.dist = tdist;
                                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.Circle:
                            // Circle parts are hit-tested and intersected as ellipses described by
                            // Stp, Edp, Ctp, C1 and R.
                            if ( MouseControls.CatchEllipse( c.Value.Stp, c.Value.Edp, c.Value.Ctp, c.Value.C1, c.Value.R, picOld.NotZoomPoint(picOld._mouseP), picOld._zBand) )
                            {
                                // The much tighter tolerance of 0.0001 is used for ellipse
                                // crossings than the 0.1 used for arcs; null means no crossing.
                                var pt = UiMath.LineIntersectEllipse(picOld._partsList[ln].Stp, picOld._partsList[ln].Edp, c.Value.Ctp, c.Value.C1,
                                    c.Value.R, 0.0001);
                                if ( pt == null )
                                    break;
                                for ( var i = 0; i < pt.Length; i++ )
                                {
                                    var dist = picOld._band;
                                    float tdist;
                                    if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(pt[i]), picOld._mouseP) ) )
                                    {
                                        if ( tdist < asd.dist )
                                        {
                                            asd.dist = tdist;
                                            var ps = pt[i];
                                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                        }
                                    }
                                }
                            }
                            break;
                    }
                }
                {
                    // After all crossings are scored, part ln's start point competes under the
                    // same band and running-minimum rules.
                    var dist = picOld._band;
                    float tdist;
                    if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Stp), picOld._mouseP)) )
                    {
                        if ( tdist < asd.dist )
                        {
                            asd.dist = tdist;
                            var pt = picOld._partsList[ln].Stp;
                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                        }
                    }
                }
                {
                    var dist = picOld._band;
                    float tdist;
                    if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Edp), picOld._mouseP)) )
                    {
                        if ( tdist < asd.dist )
                        {
                            asd.dist = tdist;
                            var pt = picOld._partsList[ln].Edp;
                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                        }
                    }
                }
                {
                    var dist = picOld._band;
                    float tdist;
                    // The midpoint is the average of the two ends; for Stp (0,0) and Edp (10,4) it
                    // is (5,2), which is then zoomed and measured against the mouse.
                    if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(( picOld._partsList[ln].Stp.X + picOld._partsList[ln].Edp.X )
                                                                                         / 2f,
                                        ( picOld._partsList[ln].Stp.Y + picOld._partsList[ln].Edp.Y ) / 2f), picOld._mouseP) ) )
                    {
                        if ( tdist < asd.dist )
                        {
                            asd.dist = tdist;
                            // The midpoint is computed again unzoomed because the TargetPoint must
                            // hold model coordinates, not the zoomed point used for the distance
                            // test.
                            var pt = new PointF(( picOld._partsList[ln].Stp.X + picOld._partsList[ln].Edp.X ) / 2f, ( picOld._partsList[ln].Stp.Y + picOld._partsList[ln].Edp.Y ) / 2f );
                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                        }
                    }
                }
                // Only now is the single winning candidate added, which keeps lower-ranked
                // candidates from creating target points.
                if ( actionBelow != null ) actionBelow();
            }
        }
        /// <summary>
        /// Offers only the start and end points of part ln as snap candidates, with no
        /// intersections or midpoint.
        /// </summary>
        public void CatchByCatMouse2( int ln, PicDesign picOld, object sender, ASD asd)
        {
            // As above, a later, closer end point replaces an earlier one, so at most one point is
            // added; when the ends tie, Stp is kept.
            Action actionBelow = null;
            {
                var dist = picOld._band;
                float tdist;
                if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Stp), picOld._mouseP)) )
                {
                    if ( tdist < asd.dist )
                    {
                        asd.dist = tdist;
                        var pt = picOld._partsList[ln].Stp;
                        actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                    }
                }
            }
            {
                var dist = picOld._band;
                float tdist;
                if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Edp), picOld._mouseP)) )
                {
                    if (tdist < asd.dist)
                    {
                        asd.dist = tdist;
                        var pt = picOld._partsList[ln].Edp;
                        actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                    }
                }
            }

            // Nothing is added when neither end lies within the band or when asd already holds a
            // nearer distance.
            if ( actionBelow != null ) actionBelow();
        }
        /// <summary>
        /// Treats part ln as an ellipse given by Ctp, C1 and R, with Points as its polyline
        /// outline, and offers its crossings with other parts and then its ends.
        /// </summary>
        public void CatchByCatMouse3( int ln, PicDesign picOld, object sender, ASD asd)
        {
            var pl = picOld._partsList;
            {
                Action actionBelow = null;
                foreach ( var c in pl )
                {
                    if ( ln.Equals( c.Key ) )
                        continue;
                    switch ( c.Value.PartsKind )
                    {
                        case Kind.Line:
                            // A line part under the cursor is intersected with part ln's ellipse
                            // instead of with a line, as in the first variant.
                            if ( MouseControls.CatchLine(c.Value.Stp, c.Value.Edp, picOld.NotZoomPoint(picOld._mouseP), picOld._zBand) )
                            {
                                // The other part's line comes first and part ln's ellipse data
                                // second; a null result means no crossing and leaves the switch.
                                var pt = UiMath.LineIntersectEllipse(c.Value.Stp, c.Value.Edp, picOld._partsList[ln].Ctp,
                                    picOld._partsList[ln].C1, picOld._partsList[ln].R, 0.0001);
                                if (pt == null)
                                    break;
                                for (int i = 0; i < pt.Length; i++)
                                {
                                    var dist = picOld._band;
                                    float tdist;
                                    if (dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(pt[i]), picOld._mouseP)))
                                    {
                                        if (tdist < asd.dist)
                                        {
                                            asd.dist = tdist;
                                            var ps = pt[i];
                                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.Arc:
                            if (MouseControls.CatchSLArc(c.Value.Edp, c.Value.Stp, c.Value.Ctp, picOld.NotZoomPoint(picOld._mouseP), c.Value.IsLagArc, c.Value.R, picOld._zBand ))
                            {
                                // An arc cannot be intersected with the ellipse directly here, so
                                // each segment of part ln's Points outline is intersected with the
                                // arc's circle in turn.
                                for ( int k = 1; k < picOld._partsList[ln].Points.Length; k++ )
                                {
                                    var nStp = picOld._partsList[ln].Points[k - 1];
                                    var nEdp = picOld._partsList[ln].Points[k];
                                    // A null result only skips this outline segment; the rest of
                                    // the outline is still tried against the arc.
                                    var pt = UiMath.LineIntersectArcPoint(nStp, nEdp, c.Value.Ctp, c.Value.R, 0.1);
                                    if ( pt == null )
                                        continue;
                                    for ( int i = 0; i < pt.Length; i++ )
                                    {
                                        var dist = picOld._band;
                                        float tdist;
                                        if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(pt[i]), picOld._mouseP) ) )
                                        {
                                            if ( tdist < asd.dist )
                                            {
                                                asd.dist = tdist;
                                                var ps = pt[i];
                                                actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                            }
                                        }
                                    }
                                }
                            }
                            break;
                        case Kind.Pline:
                            // Each polyline segment under the cursor is intersected with part ln's
                            // ellipse; segments the mouse is not near are ignored.
                            var pPoint = c.Value.Points;
                            for ( var i = 1; i < pPoint.Length; i++ )
                            {
                                if ( MouseControls.CatchLine(pPoint[i - 1], pPoint[i], picOld.NotZoomPoint(picOld._mouseP), picOld._zBand) )
                                {
                                    var pt = UiMath.LineIntersectEllipse(pPoint[i-1], pPoint[i], picOld._partsList[ln].Ctp,
                                    picOld._partsList[ln].C1, picOld._partsList[ln].R, 0.0001);
                                    // With no crossing for this segment, continue moves on to the
                                    // next segment rather than ending the part.
                                    if (pt == null)
                                        continue;
                                    for (int l = 0; l < pt.Length; l++)
                                    {
                                        var dist = picOld._band;
                                        float tdist;
                                        if (dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(pt[l]), picOld._mouseP)))
                                        {
                                            if (tdist < asd.dist)
                                            {
                                                asd.dist = tdist;
                                                var ps = pt[l];
                                                actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, ps), ps));
                                            }
                                        }
                                    }
                                    
                                }
                            }
                            break;
                        case Kind.Circle:
                            // Ellipse against ellipse is approximated by crossing the two Points
                            // outlines segment by segment.
                            var pPoints = c.Value.Points;
                            for ( var j = 1; j < pPoints.Length; j++ )
                            {
                                // Unlike the other cases, this hit test converts the outline
                                // points with ZoomPoint and compares them with the raw mouse
                                // position using _band.
                                if ( MouseControls.CatchLine(picOld.ZoomPoint(pPoints[j - 1]), picOld.ZoomPoint(pPoints[j]),
                                    picOld._mouseP, picOld._band) )
                                {
                                    // Only segment pairs where the cursor lies near both the other
                                    // part's segment and part ln's segment are intersected, which
                                    // limits the work to the local crossing.
                                    for ( int i = 1; i < picOld._partsList[ln].Points.Length; i++ )
                                    {
                                        var nStp = picOld._partsList[ln].Points[i - 1];
                                        var nEdp = picOld._partsList[ln].Points[i];
                                        if ( !MouseControls.CatchLine(picOld.ZoomPoint(nStp), picOld.ZoomPoint(nEdp),
                                            picOld._mouseP, picOld._band) )
                                            continue;
                                        // Segment pairs with equal LineK values are treated as
                                        // parallel and skipped, since they give no single crossing
                                        // point.
                                        if ( UiMath.LineK(nStp, nEdp) == UiMath.LineK(pPoints[j - 1], pPoints[j]) )
                                            continue;
                                        var ps = UiMath.LineIntersectPoint(nStp, nEdp, pPoints[j - 1], pPoints[j]);
                                        var dist = picOld._band;
                                        float tdist;
                                        if ( dist > ( tdist = MouseControls.CatchPointDist( picOld.ZoomPoint(ps), picOld._mouseP) ) )
                                        {
                                            if ( tdist < asd.dist )
                                            {
                                                asd.dist = tdist;
                                                // The centre, C1 and R of part ln are copied into
                                                // locals before the lambda is built, so it uses the
                                                // values read when this candidate won.
                                                var ptcp = picOld._partsList[ln].Ctp;
                                                var ptlp = picOld._partsList[ln].C1;
                                                var ptr = picOld._partsList[ln].R; actionBelow = () =>
                                                {
                                                    // The outline crossing ps goes through
                                                    // UiMath.EllipsePoint with part ln's ellipse data,
                                                    // and the returned point is added instead of ps; the
                                                    // distance test above used ps.
                                                    var newPs = UiMath.EllipsePoint(ptcp, ptlp, ptr, ps);
                                                    picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, newPs), newPs));
                                                };
                                            }
                                        }
                                    }
                                }

                            }
                            break;
                    }
                }
                {
                    // Part ln's start and end points compete last under the same rules; no
                    // midpoint is offered for this variant.
                    var dist = picOld._band;
                    float tdist;
                    if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Stp), picOld._mouseP)) )
                    {
                        if (tdist < asd.dist)
                        {
                            asd.dist = tdist;
                            var pt = picOld._partsList[ln].Stp;
                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                        }
                    }
                }
                {
                    var dist = picOld._band;
                    float tdist;
                    if ( dist > (tdist = MouseControls.CatchPointDist(picOld.ZoomPoint(picOld._partsList[ln].Edp), picOld._mouseP)) )
                    {
                        if (tdist < asd.dist)
                        {
                            asd.dist = tdist;
                            var pt = picOld._partsList[ln].Edp;
                            actionBelow = () => picOld.AddTargetPoint(new TargetPoint(picOld._name++, picOld.ListIn(asd.lines, pt), pt));
                        }
                    }
                }
                // As in the other variants, only the closest candidate found across crossings and
                // ends is added.
                if ( actionBelow != null ) actionBelow();
            }
        }

        /// <summary>
        /// Replaces the stored part having ps.ID with ps and records the change as a Delete and a
        /// Paste pair in _undo, both stamped with dt.
        /// </summary>
        public void RepairUndo(Parts ps, double dt)
        {
            // The Delete entry holds the result of NewParts() on the part being replaced, so it is
            // recorded before that part leaves _partsList; ps.ID must already be a key here.
            _undo.Add(new OpsCAD(EOperationCAD.Delete, _partsList[ps.ID].NewParts(), dt));
            // The old entry is removed before ps is added under the same ID, because adding to a
            // key that is still present would collide.
            _partsList.Remove(ps.ID);
            _partsList.Add(ps.ID, ps);
            // The Paste entry, recorded after the Delete, refers to ps itself, the part now stored
            // under the ID.
            _undo.Add(new OpsCAD(EOperationCAD.Paste, ps, dt));
        }
    }
}
