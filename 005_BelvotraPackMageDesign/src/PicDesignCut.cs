/*
 * Picking step of the cut tool. A left click finds the line, arc or polyline nearest the cursor
 * within the catch band and adds it to _cutList. The new part and the parts already in _cutList
 * are split where they cross. Each _cutList entry holds Kids, sub-pieces bounded by the part's own
 * ends or by crossing points, so both sides of a crossing get the same split point. Picked keys
 * also go to _pickedList. CutKeyUp ends this step once at least one part is picked, replacing
 * Cut_MouseDown1 with Cut_MouseDown2 as the MouseDown handler.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Belvotra.PackMage.BaseForDraw;

namespace Belvotra.PackMage.Design
{
    public partial class PicDesign
    {
        #region 切割

        /// <summary>
        /// First-phase MouseDown handler. It scans _partsList for the part closest to the mouse and
        /// builds an action that cuts that part. The action runs only after the scan, so at most
        /// one part, the nearest, is added per click.
        /// </summary>
        private void Cut_MouseDown1(object sender, MouseEventArgs e)
        {
            // Only the left button picks; other buttons leave the lists, status bar and repaint
            // state untouched.
            if (e.Button != MouseButtons.Left) return;

            // Holds the cut action for the closest part found so far. A later, closer part
            // replaces it; it stays null if nothing is within _band, and then nothing is added.
            Action ac = null;
            // Running best distance in screen units. A part must be both under _band and strictly
            // below this value to become the candidate.
            float minDist = Band;
            float dist = 0;

            // Model-space tolerance for "point lies on this piece" and "point equals this
            // endpoint" checks. It is much tighter than the screen catch band, which is only used
            // for picking.
            const float inLBand = 0.001f;

            // Parts of any kind other than Line, Arc and PolyLine fall through the switch and can
            // never be picked here.
            foreach (KeyValuePair<int, Parts> kv in _partsList)
            {
                switch (kv.Value.PartsKind)
                {
                    case Kind.Line:
                        // Endpoints are zoomed into screen coordinates so the distance is compared
                        // with the screen-space _band. The distance is stored in dist by the
                        // assignment inside the condition.
                        if (_band > (dist = MouseControls.CatchLineDist(ZoomPoint(kv.Value.Stp), ZoomPoint(kv.Value.Edp), _mouseP, _band)))
                        {
                            // Strict comparison: when two parts are equally close, the one reached
                            // first in the dictionary's enumeration keeps the pick.
                            if (dist < minDist)
                            {
                                minDist = dist;

                                // The key is copied into a local so the lambda cuts this part, not
                                // whatever kv holds when the action finally runs.
                                int ptlKey = kv.Key;
                                ac = () =>
                                {
                                    // A part already in _cutList is not added twice. Clicking it
                                    // again does nothing, not even a second _pickedList entry.
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        if (ptlKey.Equals(_cutList[i].Name)) return;
                                    }
                                    // If the key is no longer in _partsList, the action exits
                                    // without adding anything. The lookups below index _partsList
                                    // directly and would throw otherwise.
                                    if (!_partsList.ContainsKey(ptlKey)) return;

                                    // The new entry starts from the line's two endpoints. Its Kids
                                    // are the pieces that the splits below subdivide.
                                    CutStruct cl = new CutStruct(ptlKey, _partsList[ptlKey].Stp, _partsList[ptlKey].Edp);

                                    // The new part is crossed with every entry already cut. Each
                                    // pair is thus handled once, when the later of the two is
                                    // picked.
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        // The crossing test depends on the kind of the part
                                        // already in the list; the new part here is a line.
                                        switch (_partsList[_cutList[i].Name].PartsKind)
                                        {
                                            case Kind.Line:
                                                // A point returned here may lie off either segment.
                                                // The two CatchLine checks below keep only a point
                                                // within inLBand of both segments.
                                                PointF p = UiMath.LineIntersectPoint(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, _partsList[ptlKey].Stp, _partsList[ptlKey].Edp);

                                                if (MouseControls.CatchLine(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, p, inLBand) && //交点判断
                                                    MouseControls.CatchLine(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, p, inLBand))
                                                {
                                                    #region 添加交点

                                                    // Splits the one kid of the new line that contains p
                                                    // into two kids meeting at p. Example: a kid
                                                    // (0,0)-(10,0) with p=(4,0) becomes (0,0)-(4,0) and
                                                    // (4,0)-(10,0), and MaxCount becomes 2.
                                                    for (int j = 0; j < cl.Kids.Count; j++)
                                                    {
                                                        // Kids that do not pass within inLBand of p are
                                                        // skipped, so the split lands on the piece that
                                                        // actually contains the crossing.
                                                        if (!MouseControls.CatchLine(cl.Kids[j].Stp, cl.Kids[j].Edp, p, inLBand)) continue;
                                                        // If p already equals an end of this kid, the point
                                                        // was split before (for example, where three parts
                                                        // meet). Stopping here avoids a zero-length kid.
                                                        if (StaticClasses.Equals2(p, cl.Kids[j].Stp, inLBand) || StaticClasses.Equals2(p, cl.Kids[j].Edp, inLBand)) break;

                                                        // Both inserts go after index j while the original
                                                        // kid is still at j. Each insert reads its Stp/Edp
                                                        // and Sn/En, and the new inner ends get the flag
                                                        // true.
                                                        cl.Kids.Insert(j + 1, new CutKid(cl.Kids[j].Stp, p, cl.Kids[j].Sn, true));
                                                        cl.Kids.Insert(j + 2, new CutKid(p, cl.Kids[j].Edp, true, cl.Kids[j].En));

                                                        // The original kid is removed only after both halves
                                                        // are built from it; removing it first would make
                                                        // cl.Kids[j] refer to the new first half.
                                                        cl.Kids.RemoveAt(j);
                                                        // MaxCount is set to the new kid count after every
                                                        // split.
                                                        cl.MaxCount = cl.Kids.Count;
                                                        // One crossing point splits only one kid, so the
                                                        // scan stops after the first split.
                                                        break;
                                                    }

                                                    // The same split is applied to the existing entry,
                                                    // working on cl2 taken from slot i.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int j = 0; j < cl2.Kids.Count; j++)
                                                    {
                                                        if (!MouseControls.CatchLine(cl2.Kids[j].Stp, cl2.Kids[j].Edp, p, inLBand)) continue;
                                                        if (StaticClasses.Equals2(p, cl2.Kids[j].Stp, inLBand) || StaticClasses.Equals2(p, cl2.Kids[j].Edp, inLBand)) break;

                                                        cl2.Kids.Insert(j + 1, new CutKid(cl2.Kids[j].Stp, p, cl2.Kids[j].Sn, true));
                                                        cl2.Kids.Insert(j + 2, new CutKid(p, cl2.Kids[j].Edp, true, cl2.Kids[j].En));

                                                        cl2.Kids.RemoveAt(j);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // The split entry is assigned back to slot i so
                                                    // _cutList holds its new kids.
                                                    _cutList[i] = cl2;

                                                    #endregion
                                                }
                                                // Exits the switch for this existing entry and moves
                                                // on to the next entry in _cutList.
                                                break;
                                            case Kind.Arc:
                                                // Crossing points of the new line with the full
                                                // circle of the existing arc, using the tolerance
                                                // passed. Points off either part are removed by the
                                                // checks below.
                                                PointF[] ftp = UiMath.LineIntersectArcPoint(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, _partsList[_cutList[i].Name].Ctp, _partsList[_cutList[i].Name].R, 0.1);
                                                // null means no crossing, and this existing arc is
                                                // left unchanged.
                                                if (ftp == null) break;

                                                #region 添加交点

                                                for (int j = 0; j < ftp.Length; j++)
                                                {
                                                    // A point is kept only if it lies on the arc's
                                                    // actual span (with its large-arc flag) and on the
                                                    // new segment. Circle points outside either part are
                                                    // skipped.
                                                    if (!MouseControls.CatchSLArc(_partsList[_cutList[i].Name].Edp, _partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Ctp, ftp[j], _partsList[_cutList[i].Name].IsLagArc, _partsList[_cutList[i].Name].R, inLBand) ||
                                                        !MouseControls.CatchLine(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, ftp[j], inLBand))
                                                        continue;

                                                    // The new line's kids are plain segments, so
                                                    // containment is tested with CatchLine.
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        if (!MouseControls.CatchLine(cl.Kids[l].Stp, cl.Kids[l].Edp, ftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(ftp[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ftp[j], cl.Kids[l].Edp, inLBand)) break;

                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, ftp[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(ftp[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }

                                                    // The existing arc gets the same point so both parts
                                                    // share the crossing.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Each kid of an arc is a sub-arc on the same centre
                                                        // and radius. Its large-arc flag is recomputed from
                                                        // the kid's own ends via IsItLargeArc, because a
                                                        // piece of a large arc can itself be small.
                                                        if (!MouseControls.CatchSLArc(cl2.Kids[l].Edp, cl2.Kids[l].Stp, _partsList[_cutList[i].Name].Ctp, ftp[j], UiMath.IsItLargeArc(_partsList[_cutList[i].Name].Ctp, cl2.Kids[l].Stp, cl2.Kids[l].Edp, _partsList[_cutList[i].Name].IsLagArc), _partsList[_cutList[i].Name].R, inLBand)) continue;
                                                        if (StaticClasses.Equals2(ftp[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ftp[j], cl2.Kids[l].Edp, inLBand)) break;

                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, ftp[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(ftp[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));

                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i, one write per crossing
                                                    // point.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                            case Kind.PolyLine:
                                                // Crossings of the new line with the existing
                                                // polyline's points, using the tolerance passed. No
                                                // extra on-both-parts filter is applied here, unlike
                                                // the line and arc cases.
                                                PointF[] pftp = UiMath.LineIntersectPolyLinePoint(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, _partsList[_cutList[i].Name].Points, 1E-4f);
                                                // null leaves this polyline entry unchanged.
                                                if (pftp == null) break;

                                                #region 添加交点

                                                // Each crossing point splits at most one kid in each
                                                // of the two entries.
                                                for (int j = 0; j < pftp.Length; j++)
                                                {
                                                    // Kids of the new line are searched with CatchLine
                                                    // for the piece holding the point.
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        if (!MouseControls.CatchLine(cl.Kids[l].Stp, cl.Kids[l].Edp, pftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl.Kids[l].Edp, inLBand)) break;
                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, pftp[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(pftp[j], cl.Kids[l].Edp, true, cl.Kids[l].En));
                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }
                                                    // The polyline entry's kids are straight pieces too,
                                                    // so it uses the same segment test.
                                                    CutStruct cl2 = _cutList[i];
                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Points already at a kid end pass this test but hit
                                                        // the break on the next line, so no piece is split
                                                        // twice at the same place.
                                                        if (!MouseControls.CatchLine(cl2.Kids[l].Stp, cl2.Kids[l].Edp, pftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl2.Kids[l].Edp, inLBand)) break;
                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, pftp[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(pftp[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));
                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i so _cutList holds the
                                                    // polyline's new kids.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                        }
                                    }

                                    // The new entry is added only after all crossings are split,
                                    // so the loop above never meets the new part itself.
                                    _cutList.Add(cl);
                                    // The picked key is recorded; CutKeyUp needs at least one
                                    // entry here before it can move to the next phase.
                                    _pickedList.Add(cl.Name);
                                };
                            }
                        }
                        // Ends the Line case of the pick scan; the candidate, if any, is now in
                        // ac.
                        break;
                    case Kind.Arc:
                        // Arc distance in screen space: ends and centre are zoomed, and the radius
                        // is scaled by _zoom. For example, R=10 at _zoom=2 is tested as 20.
                        if (_band > (dist = MouseControls.CatchSLArcDist(ZoomPoint(kv.Value.Edp), ZoomPoint(kv.Value.Stp), ZoomPoint(kv.Value.Ctp), _mouseP, kv.Value.IsLagArc, kv.Value.R * _zoom, _band)))
                        {
                            // Same strict tie rule as for lines, so arcs and lines compete for one
                            // nearest pick.
                            if (dist < minDist)
                            {
                                minDist = dist;

                                // Captured key for the arc's cut action.
                                int ptlKey = kv.Key;
                                // Same flow as the line action, but the new part is an arc, so its
                                // own kids are tested as sub-arcs.
                                ac = () =>
                                {
                                    // An arc that is already cut is skipped.
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        if (ptlKey.Equals(_cutList[i].Name)) return;
                                    }
                                    // Guard against a key no longer in _partsList before indexing
                                    // into it.
                                    if (!_partsList.ContainsKey(ptlKey)) return;

                                    // The arc entry is built from its end points; centre, radius
                                    // and large-arc flag are read from _partsList when needed.
                                    CutStruct cl = new CutStruct(ptlKey, _partsList[ptlKey].Stp, _partsList[ptlKey].Edp);

                                    // Every existing cut entry is crossed with the new arc.
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        switch (_partsList[_cutList[i].Name].PartsKind)
                                        {
                                            case Kind.Line:
                                                // Here the existing entry is the line and the new
                                                // part the arc, so the line's ends and the arc's
                                                // circle are passed, the reverse of the line-pick
                                                // case.
                                                PointF[] p = UiMath.LineIntersectArcPoint(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, _partsList[ptlKey].Ctp, _partsList[ptlKey].R, 0.1);
                                                // A null result leaves this line entry unchanged.
                                                if (p == null) break;

                                                #region 添加交点

                                                for (int j = 0; j < p.Length; j++)
                                                {
                                                    // A circle point is kept only if it is on the new
                                                    // arc's span and on the existing segment.
                                                    if (!MouseControls.CatchSLArc(_partsList[ptlKey].Edp, _partsList[ptlKey].Stp, _partsList[ptlKey].Ctp, p[j], _partsList[ptlKey].IsLagArc, _partsList[ptlKey].R, inLBand) ||
                                                        !MouseControls.CatchLine(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, p[j], inLBand))
                                                        continue;

                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // The new arc's kids are sub-arcs of one circle,
                                                        // tested with a large-arc flag recomputed for each
                                                        // kid's ends.
                                                        if (!MouseControls.CatchSLArc(cl.Kids[l].Edp, cl.Kids[l].Stp, _partsList[ptlKey].Ctp, p[j], UiMath.IsItLargeArc(_partsList[ptlKey].Ctp, cl.Kids[l].Stp, cl.Kids[l].Edp, _partsList[ptlKey].IsLagArc), _partsList[ptlKey].R, inLBand)) continue;
                                                        // A point equal to a kid end splits nothing.
                                                        if (StaticClasses.Equals2(p[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(p[j], cl.Kids[l].Edp, inLBand)) break;

                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, p[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(p[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }

                                                    // The existing line is split at the same point.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // The existing entry is a line, so its pieces are
                                                        // tested as segments.
                                                        if (!MouseControls.CatchLine(cl2.Kids[l].Stp, cl2.Kids[l].Edp, p[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(p[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(p[j], cl2.Kids[l].Edp, inLBand)) break;

                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, p[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(p[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));

                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i after each point.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                            // Both parts are arcs. The circles are crossed first,
                                            // then each point is checked against both spans.
                                            case Kind.Arc:
                                                #region 添加交点

                                                // Circle-circle crossings, with no tolerance
                                                // argument. A null result means the circles do not
                                                // cross.
                                                PointF[] ft = UiMath.ArcIntersectPoint(_partsList[_cutList[i].Name].Ctp, _partsList[_cutList[i].Name].R, _partsList[ptlKey].Ctp, _partsList[ptlKey].R);
                                                if (ft == null) break;

                                                for (int j = 0; j < ft.Length; j++)
                                                {
                                                    // A point must lie on both arc spans; points on only
                                                    // one circle's unused part are dropped.
                                                    if (!MouseControls.CatchSLArc(_partsList[_cutList[i].Name].Edp, _partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Ctp, ft[j], _partsList[_cutList[i].Name].IsLagArc, _partsList[_cutList[i].Name].R, inLBand) ||
                                                         !MouseControls.CatchSLArc(_partsList[ptlKey].Edp, _partsList[ptlKey].Stp, _partsList[ptlKey].Ctp, ft[j], _partsList[ptlKey].IsLagArc, _partsList[ptlKey].R, inLBand))
                                                        continue;

                                                    // The new arc's kids are searched for the sub-arc
                                                    // holding the point.
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // The flag is recomputed per kid, because cutting a
                                                        // large arc can leave both small and large pieces.
                                                        if (!MouseControls.CatchSLArc(cl.Kids[l].Edp, cl.Kids[l].Stp, _partsList[ptlKey].Ctp, ft[j], UiMath.IsItLargeArc(_partsList[ptlKey].Ctp, cl.Kids[l].Stp, cl.Kids[l].Edp, _partsList[ptlKey].IsLagArc), _partsList[ptlKey].R, inLBand)) continue;
                                                        if (StaticClasses.Equals2(ft[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ft[j], cl.Kids[l].Edp, inLBand)) break;
                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, ft[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(ft[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }

                                                    // The existing arc entry receives the same point.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Uses the existing arc's centre, radius and flag,
                                                        // not the new arc's.
                                                        if (!MouseControls.CatchSLArc(cl2.Kids[l].Edp, cl2.Kids[l].Stp, _partsList[_cutList[i].Name].Ctp, ft[j], UiMath.IsItLargeArc(_partsList[_cutList[i].Name].Ctp, cl2.Kids[l].Stp, cl2.Kids[l].Edp, _partsList[_cutList[i].Name].IsLagArc), _partsList[_cutList[i].Name].R, inLBand)) continue;
                                                        if (StaticClasses.Equals2(ft[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ft[j], cl2.Kids[l].Edp, inLBand)) break;

                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, ft[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(ft[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));

                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i after each shared point.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                            case Kind.PolyLine:
                                                // Crossings of the new arc with the existing
                                                // polyline's points, using the tolerance passed.
                                                PointF[] pftp = UiMath.ArcIntersectPolyLinePoint(_partsList[ptlKey].Stp, _partsList[ptlKey].Edp, _partsList[ptlKey].Ctp, _partsList[ptlKey].R, _partsList[_cutList[i].Name].Points, 1E-4f);
                                                if (pftp == null) break;

                                                #region 添加交点

                                                // Each point is placed on the arc kids first, then
                                                // on the polyline kids.
                                                for (int j = 0; j < pftp.Length; j++)
                                                {
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // New arc kids tested as sub-arcs with per-kid
                                                        // large-arc flags.
                                                        if (!MouseControls.CatchSLArc(cl.Kids[l].Edp, cl.Kids[l].Stp, _partsList[ptlKey].Ctp, pftp[j], UiMath.IsItLargeArc(_partsList[ptlKey].Ctp, cl.Kids[l].Stp, cl.Kids[l].Edp, _partsList[ptlKey].IsLagArc), _partsList[ptlKey].R, inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl.Kids[l].Edp, inLBand)) break;
                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, pftp[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(pftp[j], cl.Kids[l].Edp, true, cl.Kids[l].En));
                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }
                                                    // The existing polyline entry receives the same
                                                    // point.
                                                    CutStruct cl2 = _cutList[i];
                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Polyline pieces are straight, so CatchLine decides
                                                        // which kid holds the point.
                                                        if (!MouseControls.CatchLine(cl2.Kids[l].Stp, cl2.Kids[l].Edp, pftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl2.Kids[l].Edp, inLBand)) break;
                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, pftp[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(pftp[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));
                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                        }
                                    }

                                    _cutList.Add(cl);
                                    _pickedList.Add(cl.Name);
                                };
                            }
                        }
                        // Ends the Arc case of the pick scan.
                        break;
                    case Kind.PolyLine:
                        // Polyline distance is found in model space: the mouse is unzoomed,
                        // compared with _zBand, and the result multiplied by _zoom to compare with
                        // _band. Example: model distance 1.5 at _zoom 2 gives 3.
                        if (_band > (dist = MouseControls.CatchPolyLineDist(kv.Value.Points, NotZoomPoint(_mouseP), _zBand) * _zoom))
                        {
                            if (dist < minDist)
                            {
                                // Polylines take part in the same nearest-part contest as lines
                                // and arcs.
                                minDist = dist;

                                // Captured key for the polyline's cut action.
                                int ptlKey = kv.Key;
                                ac = () =>
                                {
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        if (ptlKey.Equals(_cutList[i].Name)) return;
                                    }
                                    if (!_partsList.ContainsKey(ptlKey)) return;

                                    // The polyline entry is built from its point list instead of
                                    // two ends; its kids are straight pieces.
                                    CutStruct cl = new CutStruct(ptlKey, _partsList[ptlKey].Points);

                                    // Every existing cut entry is crossed with the new polyline.
                                    for (int i = 0; i < _cutList.Count; i++)
                                    {
                                        switch (_partsList[_cutList[i].Name].PartsKind)
                                        {
                                            case Kind.Line:
                                                // The existing line is crossed with the new
                                                // polyline's points.
                                                PointF[] pftp = UiMath.LineIntersectPolyLinePoint(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, _partsList[ptlKey].Points, 1E-4f);
                                                // null leaves the line entry unchanged.
                                                if (pftp == null) break;

                                                #region 添加交点

                                                // Each point goes first into the polyline's kids,
                                                // then into the line's kids.
                                                for (int j = 0; j < pftp.Length; j++)
                                                {
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // Polyline kids are segments, so a plain on-segment
                                                        // test finds the one to split.
                                                        if (!MouseControls.CatchLine(cl.Kids[l].Stp, cl.Kids[l].Edp, pftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl.Kids[l].Edp, inLBand)) break;

                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, pftp[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(pftp[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }

                                                    // The existing line entry receives the same point.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Line kids are segments too; a point at a kid end
                                                        // stops the search without splitting.
                                                        if (!MouseControls.CatchLine(cl2.Kids[l].Stp, cl2.Kids[l].Edp, pftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp[j], cl2.Kids[l].Edp, inLBand)) break;
                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, pftp[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(pftp[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));
                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                            case Kind.Arc:
                                                // The existing arc is crossed with the new
                                                // polyline's points.
                                                PointF[] ftp = UiMath.ArcIntersectPolyLinePoint(_partsList[_cutList[i].Name].Stp, _partsList[_cutList[i].Name].Edp, _partsList[_cutList[i].Name].Ctp, _partsList[_cutList[i].Name].R, _partsList[ptlKey].Points, 1E-4f);
                                                // A null result leaves the arc entry unchanged.
                                                if (ftp == null) break;

                                                #region 添加交点
                                                for (int j = 0; j < ftp.Length; j++)
                                                {
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // Polyline kids tested with CatchLine, since they
                                                        // are straight.
                                                        if (!MouseControls.CatchLine(cl.Kids[l].Stp, cl.Kids[l].Edp, ftp[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(ftp[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ftp[j], cl.Kids[l].Edp, inLBand)) break;
                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, ftp[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(ftp[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }
                                                    // The existing arc entry receives the same point.
                                                    CutStruct cl2 = _cutList[i];
                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // Arc kids tested as sub-arcs of the existing arc,
                                                        // with flags recomputed from each kid's ends.
                                                        if (!MouseControls.CatchSLArc(cl2.Kids[l].Edp, cl2.Kids[l].Stp, _partsList[_cutList[i].Name].Ctp, ftp[j], UiMath.IsItLargeArc(_partsList[_cutList[i].Name].Ctp, cl2.Kids[l].Stp, cl2.Kids[l].Edp, _partsList[_cutList[i].Name].IsLagArc), _partsList[_cutList[i].Name].R, inLBand)) continue;
                                                        if (StaticClasses.Equals2(ftp[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(ftp[j], cl2.Kids[l].Edp, inLBand)) break;
                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, ftp[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(ftp[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));
                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i.
                                                    _cutList[i] = cl2;
                                                }

                                                #endregion
                                                break;
                                            case Kind.PolyLine:
                                                // Crossings between the existing polyline and the
                                                // new one.
                                                PointF[] pftp2 = UiMath.PolyLineIntersectPoint(_partsList[_cutList[i].Name].Points, _partsList[ptlKey].Points, 1E-4f);
                                                // A null result means no shared points with this
                                                // polyline.
                                                if (pftp2 == null) break;

                                                #region 添加交点
                                                // Each point is applied to both polylines' kids.
                                                for (int j = 0; j < pftp2.Length; j++)
                                                {
                                                    for (int l = 0; l < cl.Kids.Count; l++)
                                                    {
                                                        // New polyline kids, straight-piece test.
                                                        if (!MouseControls.CatchLine(cl.Kids[l].Stp, cl.Kids[l].Edp, pftp2[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp2[j], cl.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp2[j], cl.Kids[l].Edp, inLBand)) break;

                                                        cl.Kids.Insert(l + 1, new CutKid(cl.Kids[l].Stp, pftp2[j], cl.Kids[l].Sn, true));
                                                        cl.Kids.Insert(l + 2, new CutKid(pftp2[j], cl.Kids[l].Edp, true, cl.Kids[l].En));

                                                        cl.Kids.RemoveAt(l);
                                                        cl.MaxCount = cl.Kids.Count;
                                                        break;
                                                    }

                                                    // The existing polyline entry receives the same
                                                    // point.
                                                    CutStruct cl2 = _cutList[i];

                                                    for (int l = 0; l < cl2.Kids.Count; l++)
                                                    {
                                                        // A point at an existing kid end is left as it is.
                                                        if (!MouseControls.CatchLine(cl2.Kids[l].Stp, cl2.Kids[l].Edp, pftp2[j], inLBand)) continue;
                                                        if (StaticClasses.Equals2(pftp2[j], cl2.Kids[l].Stp, inLBand) || StaticClasses.Equals2(pftp2[j], cl2.Kids[l].Edp, inLBand)) break;

                                                        cl2.Kids.Insert(l + 1, new CutKid(cl2.Kids[l].Stp, pftp2[j], cl2.Kids[l].Sn, true));
                                                        cl2.Kids.Insert(l + 2, new CutKid(pftp2[j], cl2.Kids[l].Edp, true, cl2.Kids[l].En));

                                                        cl2.Kids.RemoveAt(l);
                                                        cl2.MaxCount = cl2.Kids.Count;
                                                        break;
                                                    }
                                                    // Assigned back to slot i.
                                                    _cutList[i] = cl2;
                                                }
                                                #endregion
                                                break;
                                        }
                                    }

                                    // Added after all crossings are applied, as in the other two
                                    // actions.
                                    _cutList.Add(cl);
                                    // The key is recorded for the phase change in CutKeyUp.
                                    _pickedList.Add(cl.Name);
                                };
                            }
                        }
                        // Ends the PolyLine case of the pick scan.
                        break;
                }
            }

            // The msg4 status is shown on every left click, even when no part was within reach.
            if (null != StatusBarVisible) StatusBarVisible.Invoke(msg4);
            // Only the nearest part's action runs. It changes _cutList, never _partsList, and runs
            // after the foreach finishes.
            if (null != ac) ac.Invoke();

            // Marks the view state for the code that reacts to mouse moves.
            _isMove = true;
            // Repaints so the newly cut part and its split points are drawn.
            Invalidate();
        }

        /// <summary>
        /// Ends the picking phase once at least one part has been cut and switches the control to
        /// the second cut phase.
        /// </summary>
        private void CutKeyUp()
        {
            // With nothing picked the phase does not change, and Cut_MouseDown1 stays attached.
            if (_pickedList.Count < 1) return;
            // Removing a handler that is not attached does nothing. Delegates made from the same
            // method on the same instance compare equal, so a new delegate instance removes the
            // attached one.
            MouseDown -= new MouseEventHandler(Cut_MouseDown1);
            // Removing Cut_MouseDown2 before adding it keeps it from being attached twice if
            // CutKeyUp runs again.
            MouseDown -= new MouseEventHandler(Cut_MouseDown2);
            MouseDown += new MouseEventHandler(Cut_MouseDown2);

            // Clears EnterUp so this method is not called again from that hook while in the second
            // phase.
            EnterUp = null;

            // Switches the flags for the second phase; _isMove is reset after being set by each
            // pick click.
            _isCreate = true;
            _isMove = false;

            // Shows the second-phase status message, if a status handler is attached.
            if (null != StatusBarVisible) StatusBarVisible.Invoke(msg5);
        }

        #endregion
    }
}
